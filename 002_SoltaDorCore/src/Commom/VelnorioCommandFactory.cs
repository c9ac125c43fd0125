namespace SoltaDor.Core.Commom
{
    using SoltaDor.Core.Inteface;
    using System.Collections.Generic;
    using System.Text;

    internal class VelnorioCommandFactory
    {
        public static unsafe VelnorioCommand CreateGetSerialNum(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetSerialNumberFeed cmd = new VelnorioCommandGetSerialNumberFeed();
            VelnorioStruct.THIRD_PARTY_GET_SERIAL_FEED_BACK* psGetSerialNumFeedBack = (VelnorioStruct.THIRD_PARTY_GET_SERIAL_FEED_BACK*)pContent;
            cmd.SerialNum = psGetSerialNumFeedBack->m_dwGetSerialNum;
            return cmd;
        }

        public static unsafe VelnorioCommand CreateJumpChannel(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandJumpChannelFeed feed = new VelnorioCommandJumpChannelFeed();
            VelnorioStruct.THIRD_PARTY_JUMP_CHANNEL_FEED_BACK* pJump = (VelnorioStruct.THIRD_PARTY_JUMP_CHANNEL_FEED_BACK*) pContent;
            feed.Result = (VelnorioCommandJumpChannelFeed.JUMP_TOKEN) pJump->m_btResult;
            feed.errorChannel = pJump->dwIvChannelGlobalIndex;
            return feed;
        }

        public static unsafe VelnorioCommand CreateLogicConnect(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandLogicConnectFeed feed = new VelnorioCommandLogicConnectFeed();
            VelnorioStruct.THIRD_PARTY_CONNECT_FEEDBACK* pConnect = (VelnorioStruct.THIRD_PARTY_CONNECT_FEEDBACK*) pContent;
            feed.dwSetKickOut = pConnect->dwSetKickOut;
            feed.dwConnectResult = pConnect->dwConnectResult;
            return feed;
        }

        public static unsafe VelnorioCommand CreateResume(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandResumChanneleFeed feed = new VelnorioCommandResumChanneleFeed();
            VelnorioStruct.THIRD_PARTY_RESUME_FEED_BACK* pResumeContent = (VelnorioStruct.THIRD_PARTY_RESUME_FEED_BACK*) pContent;
            feed.Channel = pResumeContent->dwIvChannelGlobalIndex;
            feed.Result = (VelnorioCommandResumChanneleFeed.RESUME_TOKEN) pResumeContent->btResult;
            return feed;
        }

        public static unsafe VelnorioCommand CreateAssign(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandAssignScheduleFeed feed = new VelnorioCommandAssignScheduleFeed();
            VelnorioStruct.THIRD_PARTY_ASSIGN_SDU_FEED_BACK* pAssignScheduleFeedBackContent = (VelnorioStruct.THIRD_PARTY_ASSIGN_SDU_FEED_BACK*) pContent;
            feed.Channel = pAssignScheduleFeedBackContent->dwIvChannelGlobalIndex;
            feed.Result = (VelnorioCommandAssignScheduleFeed.ASSIGN_TOKEN) pAssignScheduleFeedBackContent->btResult;
            return feed;
        }

        public static unsafe string WszBufToString(char* chars, uint maxLength)
        {
            StringBuilder builder = new StringBuilder();
            for (uint i = 0; (i < maxLength) && (*((ushort*) ((byte*) chars + (i * 2))) != 0); i++)
            {
                builder.Append((char) *((ushort*) ((byte*) chars + (i * 2))));
            }
            return builder.ToString();
        }

        public static unsafe VelnorioCommand CreateStart(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandStartChannelFeed feed = new VelnorioCommandStartChannelFeed();
            VelnorioStruct.THIRD_PARTY_START_FEED_BACK* pStartFeedBackContent = (VelnorioStruct.THIRD_PARTY_START_FEED_BACK*) pContent;
            feed.Channel = pStartFeedBackContent->dwIvChannelGlobalIndex;
            feed.Result = (VelnorioCommandStartChannelFeed.START_TOKEN) pStartFeedBackContent->btResult;
            return feed;
        }

        public static unsafe VelnorioCommand CreateGetChannelsSimpleMode(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetChannelDataSimpleModeFeed feed = new VelnorioCommandGetChannelDataSimpleModeFeed();
            byte* ptemp = pContent;
            uint nChannelCount = 0;
            nChannelCount = *((uint*) ptemp);
            ptemp += sizeof(uint);
            if (nChannelCount >= 0x800)
            {
                nChannelCount = 0x800;
            }
            while (nChannelCount != 0)
            {
                VelnorioStruct.THIRD_PARTY_AUX_VALUE* item;
                VelnorioCommandGetChannelDataFeed.AuxData auxData;
                ushort m_nAuxVoltageCount;
                ushort m_nAuxTemperatureCount;
                ushort m_nAuxPressureCount;
                ushort m_nAuxExternalCount;
                ushort m_nAuxFlowCount;
                ushort m_nAuxAoCount;
                ushort m_nAuxDiCount;
                ushort m_nAuxDoCount;
                ushort m_nAuxHumidityCount;
                ushort m_nAuxSafetyCount;
                ushort m_nAuxPhCount;
                ushort m_nAuxDensityCount;
                nChannelCount--;
                VelnorioCommandGetChannelDataSimpleModeFeed.ChannelInfo channel = new VelnorioCommandGetChannelDataSimpleModeFeed.ChannelInfo();
                VelnorioStruct.THIRD_PARTY_STATUS_INFOMATION_SIMPLE_MODE* pTemp = (VelnorioStruct.THIRD_PARTY_STATUS_INFOMATION_SIMPLE_MODE*) ptemp;
                channel.Channel = pTemp->ChannelIndex;
                if (channel.Channel >= 0x800)
                {
                    return null;
                }
                channel.Status = (VelnorioCommandGetChannelDataFeed.ChannelStatus) pTemp->Status;
                channel.CommFailure = (pTemp->m_bCommFailure == 0) ? false : true;
                channel.StepTime = pTemp->StepTime;
                channel.Voltage = pTemp->Voltage;
                channel.Current = pTemp->Current;
                channel.TestTime = pTemp->TestTime;
                channel.MasterChannel = pTemp->MasterChannel;
                ptemp += sizeof(VelnorioStruct.THIRD_PARTY_STATUS_INFOMATION_SIMPLE_MODE);
                m_nAuxVoltageCount = pTemp->nAuxVoltageCount;
                m_nAuxTemperatureCount = pTemp->nAuxTemperatureCount;
                m_nAuxPressureCount = pTemp->nAuxPressureCount;
                m_nAuxExternalCount = pTemp->nAuxExternalCount;
                m_nAuxFlowCount = pTemp->nAuxFlowCount;
                m_nAuxAoCount = pTemp->nAuxAoCount;
                m_nAuxDiCount = pTemp->nAuxDiCount;
                m_nAuxDoCount = pTemp->nAuxDoCount;
                m_nAuxHumidityCount = pTemp->nAuxHumidityCount;
                m_nAuxSafetyCount = pTemp->nAuxSafetyCount;
                m_nAuxPhCount = pTemp->nAuxPhCount;
                m_nAuxDensityCount = pTemp->nAuxDensityCount;
                if (m_nAuxVoltageCount != 0)
                {
                    channel.Auxs[0] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxVoltageCount != 0)
                    {
                        m_nAuxVoltageCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[0].Add(auxData);
                    }
                }
                if (m_nAuxTemperatureCount != 0)
                {
                    channel.Auxs[1] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxTemperatureCount != 0)
                    {
                        m_nAuxTemperatureCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[1].Add(auxData);
                    }
                }
                if (m_nAuxPressureCount != 0)
                {
                    channel.Auxs[2] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxPressureCount != 0)
                    {
                        m_nAuxPressureCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[2].Add(auxData);
                    }
                }
                if (m_nAuxExternalCount != 0)
                {
                    channel.Auxs[8] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxExternalCount != 0)
                    {
                        m_nAuxExternalCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[8].Add(auxData);
                    }
                }
                if (m_nAuxFlowCount != 0)
                {
                    channel.Auxs[4] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxFlowCount != 0)
                    {
                        m_nAuxFlowCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[4].Add(auxData);
                    }
                }
                if (m_nAuxAoCount != 0)
                {
                    channel.Auxs[11] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxAoCount != 0)
                    {
                        m_nAuxAoCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[11].Add(auxData);
                    }
                }
                if (m_nAuxDiCount != 0)
                {
                    channel.Auxs[6] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxDiCount != 0)
                    {
                        m_nAuxDiCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[6].Add(auxData);
                    }
                }
                if (m_nAuxDoCount != 0)
                {
                    channel.Auxs[7] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxDoCount != 0)
                    {
                        m_nAuxDoCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[7].Add(auxData);
                    }
                }
                if (m_nAuxHumidityCount != 0)
                {
                    channel.Auxs[10] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxHumidityCount != 0)
                    {
                        m_nAuxHumidityCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[10].Add(auxData);
                    }
                }
                if (m_nAuxSafetyCount != 0)
                {
                    channel.Auxs[9] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxSafetyCount != 0)
                    {
                        m_nAuxSafetyCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[9].Add(auxData);
                    }
                }
                if (m_nAuxPhCount != 0)
                {
                    channel.Auxs[3] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxPhCount != 0)
                    {
                        m_nAuxPhCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[3].Add(auxData);
                    }
                }
                if (m_nAuxDensityCount != 0)
                {
                    channel.Auxs[5] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxDensityCount != 0)
                    {
                        m_nAuxDensityCount--;
                        item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                        ptemp += sizeof(VelnorioStruct.THIRD_PARTY_AUX_VALUE);
                        auxData.Value = item->Value;
                        auxData.dtValue = item->dtValue;
                        channel.Auxs[5].Add(auxData);
                    }
                }
                feed.m_Channels.Add(channel);
            }
            return feed;
        }

        public static unsafe VelnorioCommand CreateUpLoad(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandUpLoadFileFeed feed = new VelnorioCommandUpLoadFileFeed();
            VelnorioStruct.THIRD_PARTY_UPLOAD_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_UPLOAD_FEED_CODE*) pContent;
            feed.UploadTime = pFeedContent->UploadTime;
            feed.uGeneralPackage = pFeedContent->uGeneralPackage;
            feed.uPackageIndex = pFeedContent->uPackageIndex;
            feed.Result = (VelnorioCommandUpLoadFileFeed.UPLOAD_RESULT) pFeedContent->Result;
            return feed;
        }

        public static unsafe VelnorioCommand CreateNewOrDelete(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandNewOrDeleteFeed feed = new VelnorioCommandNewOrDeleteFeed();
            VelnorioStruct.THIRD_PARTY_NEW_OR_DELETE_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_NEW_OR_DELETE_FEED_CODE*) pContent;
            feed.Result = (VelnorioCommandNewOrDeleteFeed.NEW_OR_DELETE_RESULT) pFeedContent->Result;
            return feed;
        }

        private static unsafe void FromItemWriteResumeData(VelnorioStruct.METAVARIABLE_DWORD* item, VelnorioCommandGetResumeDataFeed.ResumeDatalInfo resumeData)
        {
            switch (item->MetaCode)
            {
                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_StepIndex:
                    resumeData.ResumeData.StepIndex = item->u32Value;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_CycleIndex:
                    resumeData.ResumeData.Cycle = item->u32Value;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD1:
                    resumeData.ResumeData.MVUD1 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD2:
                    resumeData.ResumeData.MVUD2 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD3:
                    resumeData.ResumeData.MVUD3 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD4:
                    resumeData.ResumeData.MVUD4 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Counter1:
                    resumeData.ResumeData.TC_Counter1 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Counter2:
                    resumeData.ResumeData.TC_Counter2 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Counter3:
                    resumeData.ResumeData.TC_Counter3 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Counter4:
                    resumeData.ResumeData.TC_Counter4 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD5:
                    resumeData.ResumeData.MVUD5 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD6:
                    resumeData.ResumeData.MVUD6 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD7:
                    resumeData.ResumeData.MVUD7 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD8:
                    resumeData.ResumeData.MVUD8 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD9:
                    resumeData.ResumeData.MVUD9 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD10:
                    resumeData.ResumeData.MVUD10 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD11:
                    resumeData.ResumeData.MVUD11 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD12:
                    resumeData.ResumeData.MVUD12 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD13:
                    resumeData.ResumeData.MVUD13 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD14:
                    resumeData.ResumeData.MVUD14 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD15:
                    resumeData.ResumeData.MVUD15 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_MV_UD16:
                    resumeData.ResumeData.MVUD16 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Counter5:
                    resumeData.ResumeData.TC_Counter5 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Counter6:
                    resumeData.ResumeData.TC_Counter6 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Counter7:
                    resumeData.ResumeData.TC_Counter7 = item->fValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Counter8:
                    resumeData.ResumeData.TC_Counter8 = item->fValue;
                    return;
            }
        }

        private static unsafe void FromItemWriteResumeData(VelnorioStruct.METAVARIABLE_QWORD* item, VelnorioCommandGetResumeDataFeed.ResumeDatalInfo resumeData)
        {
            switch (item->MetaCode)
            {
                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_Steptime:
                    resumeData.ResumeData.StepTime = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_TestTime:
                    resumeData.ResumeData.TestTime = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Timer1:
                    resumeData.ResumeData.TC_Time1 = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Timer2:
                    resumeData.ResumeData.TC_Time2 = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Timer3:
                    resumeData.ResumeData.TC_Time3 = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_Timer4:
                    resumeData.ResumeData.TC_Time4 = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_ChargeCapacityTime:
                    resumeData.ResumeData.ChargeCapacityTime = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_DischargeCapacityTime:
                    resumeData.ResumeData.DischargeCapacityTime = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_ChargeCapacity:
                    resumeData.ResumeData.CCapacity = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_DischargeCapacity:
                    resumeData.ResumeData.DCapacity = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_ChargeEnergy:
                    resumeData.ResumeData.CEnergy = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_DischargeEnergy:
                    resumeData.ResumeData.DEnergy = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_ChargeCapacity1:
                    resumeData.ResumeData.TC_CCapacity1 = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_ChargeCapacity2:
                    resumeData.ResumeData.TC_CCapacity2 = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_ChargeEnergy1:
                    resumeData.ResumeData.TC_CEnergy1 = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_ChargeEnergy2:
                    resumeData.ResumeData.TC_CEnergy2 = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_DischargeCapacity1:
                    resumeData.ResumeData.TC_DCapacity1 = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_DischargeCapacity2:
                    resumeData.ResumeData.TC_DCapacity2 = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_DischargeEnergy1:
                    resumeData.ResumeData.TC_DEnergy1 = item->dValue;
                    return;

                case VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_TC_DischargeEnergy2:
                    resumeData.ResumeData.TC_DEnergy2 = item->dValue;
                    return;
            }
        }

        public static unsafe VelnorioCommand CreateAutomaticCalibration(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandStartAutomaticCalibrationFeed feed = new VelnorioCommandStartAutomaticCalibrationFeed();
            VelnorioStruct.THIRD_PARTY_AUTOCALI_START_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_AUTOCALI_START_FEED_CODE*) pContent;
            feed.Result = (VelnorioCommandStartAutomaticCalibrationFeed.AUTOCALI_START_RESULT) pFeedContent->Result;
            return feed;
        }

        public static unsafe VelnorioCommand CreateSendMsgToCTI(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandSendMsgToCTIFeed feed = new VelnorioCommandSendMsgToCTIFeed();
            VelnorioStruct.THIRD_PARTY_SEND_MSG_TO_CTI_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_SEND_MSG_TO_CTI_FEED_CODE*) pContent;
            feed.Result = (VelnorioCommandSendMsgToCTIFeed.SEND_MSG_TO_CTI_RESULT) pFeedContent->Result;
            return feed;
        }

        private static unsafe VelnorioCommand CreateContinue(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandContinueChannelFeed feed = new VelnorioCommandContinueChannelFeed();
            VelnorioStruct.THIRD_PARTY_CONTINUE_FEED_BACK* pContinueContent = (VelnorioStruct.THIRD_PARTY_CONTINUE_FEED_BACK*) pContent;
            feed.Channel = pContinueContent->dwIvChannelGlobalIndex;
            feed.Result = (VelnorioCommandContinueChannelFeed.CONTINUE_TOKEN) pContinueContent->btResult;
            return feed;
        }

        private static unsafe VelnorioCommand CreateUpdateMetaVariableAdvanced(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandUpdateMetaVariableAdvancedFeed feed = new VelnorioCommandUpdateMetaVariableAdvancedFeed();
            VelnorioStruct.THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_FEED_CODE*) pContent;
            feed.Result = (VelnorioCommandUpdateMetaVariableAdvancedFeed.SET_MV_RESULT) pFeedContent->m_btResult;
            feed.Channel = pFeedContent->m_dwIvChannelGlobalIndex;
            return feed;
        }

        private static unsafe VelnorioCommand CreateGetMetaVariables(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetMetaVariablesFeed retCmd = new VelnorioCommandGetMetaVariablesFeed();
            VelnorioStruct.THIRD_PARTY_THIRD_PARTY_GET_META_VARIABLES_CODE_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_THIRD_PARTY_GET_META_VARIABLES_CODE_FEED_CODE*) pContent;
            ushort MvTotal = pFeedContent->m_nMV_Total;
            pFeedContent++;
            VelnorioStruct.METAVARIABLE_DATA_CODE* pCur = (VelnorioStruct.METAVARIABLE_DATA_CODE*) pFeedContent;
            if (MvTotal > 0)
            {
                while (MvTotal != 0)
                {
                    MvTotal = (ushort) (MvTotal - 1);
                    VelnorioCommandGetMetaVariablesFeed.MetaVariableInfo info = new VelnorioCommandGetMetaVariablesFeed.MetaVariableInfo {
                        m_Channel = pCur->m_Channel,
                        m_MV_DataType = (TE_DATA_TYPE) pCur->m_MV_DataType,
                        m_MV_Error = (VelnorioCommandGetMetaVariablesFeed.GET_MV_RESULT) pCur->m_MV_Error,
                        m_MV_MetaCode = pCur->m_MV_MetaCode,
                        m_Value = pCur->m_Value
                    };
                    retCmd.MetaVariableInfos.Add(info);
                    pCur++;
                }
            }
            return retCmd;
        }

        private static unsafe VelnorioCommand CreateGetChannelsMinimalistMode(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetChannelDataMinimalistModeFeed retCmd = new VelnorioCommandGetChannelDataMinimalistModeFeed();
            VelnorioStruct.THIRD_PARTY_THIRD_PARTY_GET_META_VARIABLES_CODE_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_THIRD_PARTY_GET_META_VARIABLES_CODE_FEED_CODE*) pContent;
            ushort MvTotal = pFeedContent->m_nMV_Total;
            pFeedContent++;
            VelnorioStruct.METAVARIABLE_DATA_CODE* pMetaData = (VelnorioStruct.METAVARIABLE_DATA_CODE*) pFeedContent;
            if (MvTotal > 0)
            {
                while (MvTotal != 0)
                {
                    MvTotal = (ushort) (MvTotal - 1);
                    VelnorioCommandGetChannelDataMinimalistModeFeed.ChannelInfo channelInfo = retCmd.m_Channels.Find(temp => temp.Channel == pMetaData->m_Channel);
                    if (channelInfo == null)
                    {
                        channelInfo = new VelnorioCommandGetChannelDataMinimalistModeFeed.ChannelInfo {
                            Channel = pMetaData->m_Channel
                        };
                        if (pMetaData->m_MV_MetaCode == 22)
                        {
                            if (pMetaData->m_MV_Error == 0)
                            {
                                channelInfo.Current = pMetaData->m_Value;
                            }
                            else
                            {
                                channelInfo.Current = 0f;
                            }
                        }
                        else if (pMetaData->m_MV_MetaCode == 0x15)
                        {
                            if (pMetaData->m_MV_Error == 0)
                            {
                                channelInfo.Voltage = pMetaData->m_Value;
                            }
                            else
                            {
                                channelInfo.Voltage = 0f;
                            }
                        }
                        retCmd.m_Channels.Add(channelInfo);
                    }
                    else if (pMetaData->m_MV_MetaCode == 22)
                    {
                        if (pMetaData->m_MV_Error == 0)
                        {
                            channelInfo.Current = pMetaData->m_Value;
                        }
                        else
                        {
                            channelInfo.Current = 0f;
                        }
                    }
                    else if (pMetaData->m_MV_MetaCode == 0x15)
                    {
                        if (pMetaData->m_MV_Error == 0)
                        {
                            channelInfo.Voltage = pMetaData->m_Value;
                        }
                        else
                        {
                            channelInfo.Voltage = 0f;
                        }
                    }
                    pMetaData++;
                }
            }
            return retCmd;
        }
    }
}
