/*
 * Turns the content of a received feedback packet into a typed command object. CreateCommand
 * switches on the code in the THIRD_PARTY_CMD header and passes the raw content pointer to a
 * matching Create method. Each Create method casts the content to a fixed-layout feedback struct
 * and copies its fields into a new feed object. Variable-length payloads are walked by advancing a
 * pointer by struct sizes, using counts read from the content itself. Only the download parser
 * receives the content length. CreateCommand then stamps the command code, the extended code and
 * the socket onto whatever non-null object comes back.
 */
namespace SoltaDor.Core.Commom
{
    using SoltaDor.Core.Inteface;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    internal class VelnorioCommandFactory
    {
        /// <summary>
        /// Reads the serial-number feedback struct at the start of the content and copies the
        /// serial number as is. The byte result is cast straight to ASSIGN_TOKEN, so a byte that
        /// matches no defined member is kept as a raw enum value.
        /// </summary>
        public static unsafe VelnorioCommand CreateGetSerialNum(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetSerialNumberFeed cmd = new VelnorioCommandGetSerialNumberFeed();
            VelnorioStruct.THIRD_PARTY_GET_SERIAL_FEED_BACK* psGetSerialNumFeedBack = (VelnorioStruct.THIRD_PARTY_GET_SERIAL_FEED_BACK*)pContent;
            cmd.SerialNum = psGetSerialNumFeedBack->m_dwGetSerialNum;
            cmd.Result = (VelnorioCommandGetSerialNumberFeed.ASSIGN_TOKEN) psGetSerialNumFeedBack->m_btResult;
            return cmd;
        }

        /// <summary>
        /// Copies the jump result and the channel index from the jump feedback struct. The index is
        /// stored in errorChannel as it arrives, whatever the result is.
        /// </summary>
        public static unsafe VelnorioCommand CreateJumpChannel(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandJumpChannelFeed feed = new VelnorioCommandJumpChannelFeed();
            VelnorioStruct.THIRD_PARTY_JUMP_CHANNEL_FEED_BACK* pJump = (VelnorioStruct.THIRD_PARTY_JUMP_CHANNEL_FEED_BACK*) pContent;
            feed.Result = (VelnorioCommandJumpChannelFeed.JUMP_TOKEN) pJump->m_btResult;
            feed.errorChannel = pJump->dwIvChannelGlobalIndex;
            return feed;
        }

        /// <summary>
        /// Copies the kick-out setting and the connect result from the connect feedback struct
        /// without interpreting them.
        /// </summary>
        public static unsafe VelnorioCommand CreateLogicConnect(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandLogicConnectFeed feed = new VelnorioCommandLogicConnectFeed();
            VelnorioStruct.THIRD_PARTY_CONNECT_FEEDBACK* pConnect = (VelnorioStruct.THIRD_PARTY_CONNECT_FEEDBACK*) pContent;
            feed.dwSetKickOut = pConnect->dwSetKickOut;
            feed.dwConnectResult = pConnect->dwConnectResult;
            return feed;
        }

        /// <summary>
        /// Copies the resumed channel index, and the result byte as a RESUME_TOKEN.
        /// </summary>
        public static unsafe VelnorioCommand CreateResume(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandResumChanneleFeed feed = new VelnorioCommandResumChanneleFeed();
            VelnorioStruct.THIRD_PARTY_RESUME_FEED_BACK* pResumeContent = (VelnorioStruct.THIRD_PARTY_RESUME_FEED_BACK*) pContent;
            feed.Channel = pResumeContent->dwIvChannelGlobalIndex;
            feed.Result = (VelnorioCommandResumChanneleFeed.RESUME_TOKEN) pResumeContent->btResult;
            return feed;
        }

        /// <summary>
        /// Copies the channel index, and the assign result byte as an ASSIGN_TOKEN.
        /// </summary>
        public static unsafe VelnorioCommand CreateAssign(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandAssignScheduleFeed feed = new VelnorioCommandAssignScheduleFeed();
            VelnorioStruct.THIRD_PARTY_ASSIGN_SDU_FEED_BACK* pAssignScheduleFeedBackContent = (VelnorioStruct.THIRD_PARTY_ASSIGN_SDU_FEED_BACK*) pContent;
            feed.Channel = pAssignScheduleFeedBackContent->dwIvChannelGlobalIndex;
            feed.Result = (VelnorioCommandAssignScheduleFeed.ASSIGN_TOKEN) pAssignScheduleFeedBackContent->btResult;
            return feed;
        }

        /// <summary>
        /// Decodes a zero-terminated UTF-16 buffer of at most maxLength code units. It reads each
        /// 16-bit unit at byte offset i*2 and stops at the first zero unit or after maxLength
        /// units, whichever comes first. For units 'A','B',0 and maxLength 64 it returns "AB". With
        /// maxLength 1 it returns "A", because no terminator is needed once the limit is hit. With
        /// maxLength 0 it returns an empty string.
        /// </summary>
        public static unsafe string WszBufToString(char* chars, uint maxLength)
        {
            StringBuilder builder = new StringBuilder();
            // The limit is checked before the unit is read, so no memory past maxLength units is
            // touched even when the buffer has no terminator.
            for (uint i = 0; (i < maxLength) && (*((ushort*) ((byte*) chars + (i * 2))) != 0); i++)
            {
                builder.Append((char) *((ushort*) ((byte*) chars + (i * 2))));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Copies the started channel index, and the start result byte as a START_TOKEN.
        /// </summary>
        public static unsafe VelnorioCommand CreateStart(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandStartChannelFeed feed = new VelnorioCommandStartChannelFeed();
            VelnorioStruct.THIRD_PARTY_START_FEED_BACK* pStartFeedBackContent = (VelnorioStruct.THIRD_PARTY_START_FEED_BACK*) pContent;
            feed.Channel = pStartFeedBackContent->dwIvChannelGlobalIndex;
            feed.Result = (VelnorioCommandStartChannelFeed.START_TOKEN) pStartFeedBackContent->btResult;
            return feed;
        }

        /// <summary>
        /// Parses the simple-mode channel list. The layout is a uint channel count, then for each
        /// channel one THIRD_PARTY_STATUS_INFOMATION_SIMPLE_MODE struct followed by its aux values,
        /// grouped by aux type in the order the struct lists its counts. The pointer ptemp must end
        /// each channel exactly past its last aux value, because the next channel is read from
        /// there.
        /// </summary>
        public static unsafe VelnorioCommand CreateGetChannelsSimpleMode(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetChannelDataSimpleModeFeed feed = new VelnorioCommandGetChannelDataSimpleModeFeed();
            byte* ptemp = pContent;
            uint nChannelCount = 0;
            nChannelCount = *((uint*) ptemp);
            ptemp += sizeof(uint);
            // The count is capped at 0x800. A packet claiming 5000 channels is therefore parsed as
            // 2048 channels, and anything after them is ignored.
            if (nChannelCount >= 0x800)
            {
                nChannelCount = 0x800;
            }
            while (nChannelCount != 0)
            {
                // These locals are reassigned on every iteration. The twelve counts are copied out
                // so that each one can be decremented as its values are read.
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
                // A channel index of 0x800 or more abandons the whole packet. Channels already
                // parsed are discarded, null is returned, and CreateCommand passes that null
                // through without stamping a code or socket on it.
                if (channel.Channel >= 0x800)
                {
                    return null;
                }
                channel.Status = (VelnorioCommandGetChannelDataFeed.ChannelStatus) pTemp->Status;
                // Any non-zero byte counts as a communication failure.
                channel.CommFailure = (pTemp->m_bCommFailure == 0) ? false : true;
                channel.StepTime = pTemp->StepTime;
                channel.Voltage = pTemp->Voltage;
                channel.Current = pTemp->Current;
                channel.TestTime = pTemp->TestTime;
                channel.MasterChannel = pTemp->MasterChannel;
                // ptemp moves past the status struct before the aux values are read. The counts
                // below are still read through pTemp, which keeps pointing at the struct.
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
                // The twelve blocks below must stay in this order, because the aux values appear
                // in the payload in the same order. The slots used are voltage 0, temperature 1,
                // pressure 2, external 8, flow 4, ao 11, di 6, do 7, humidity 10, safety 9, ph 3
                // and density 5. This is the same mapping as AuxCountToAuxType. A type with a zero
                // count neither allocates its slot nor advances the pointer.
                if (m_nAuxVoltageCount != 0)
                {
                    channel.Auxs[0] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                    while (m_nAuxVoltageCount != 0)
                    {
                        m_nAuxVoltageCount--;
                        // Each aux value occupies sizeof(THIRD_PARTY_AUX_VALUE) bytes. The pointer
                        // is advanced before the fields are copied, but item still points at the
                        // value being read.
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
                // The channel is added only after all of its aux values have been consumed, so a
                // channel that triggers the early return above is never added.
                feed.m_Channels.Add(channel);
            }
            return feed;
        }

        /// <summary>
        /// Copies the upload time, the package fields and the result straight from the upload
        /// feedback struct.
        /// </summary>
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

        /// <summary>
        /// Copies only the result byte of the new-or-delete feedback as a NEW_OR_DELETE_RESULT.
        /// </summary>
        public static unsafe VelnorioCommand CreateNewOrDelete(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandNewOrDeleteFeed feed = new VelnorioCommandNewOrDeleteFeed();
            VelnorioStruct.THIRD_PARTY_NEW_OR_DELETE_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_NEW_OR_DELETE_FEED_CODE*) pContent;
            feed.Result = (VelnorioCommandNewOrDeleteFeed.NEW_OR_DELETE_RESULT) pFeedContent->Result;
            return feed;
        }

        /// <summary>
        /// Stores one 32-bit meta variable into the ResumeData field named by its meta code. Step
        /// index and cycle take the unsigned u32Value, and every other handled code takes fValue. A
        /// code not listed here is ignored, so that field keeps whatever value it already had.
        /// </summary>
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

        /// <summary>
        /// Stores one 64-bit meta variable, read as the double dValue, into the ResumeData field
        /// named by its meta code. This covers step and test time, the counter timers, and the
        /// capacity and energy totals. Codes not listed here are ignored.
        /// </summary>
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

        /// <summary>
        /// Copies only the result of the automatic-calibration start feedback.
        /// </summary>
        public static unsafe VelnorioCommand CreateAutomaticCalibration(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandStartAutomaticCalibrationFeed feed = new VelnorioCommandStartAutomaticCalibrationFeed();
            VelnorioStruct.THIRD_PARTY_AUTOCALI_START_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_AUTOCALI_START_FEED_CODE*) pContent;
            feed.Result = (VelnorioCommandStartAutomaticCalibrationFeed.AUTOCALI_START_RESULT) pFeedContent->Result;
            return feed;
        }

        /// <summary>
        /// Copies only the result of the send-message feedback.
        /// </summary>
        public static unsafe VelnorioCommand CreateSendMsgToCTI(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandSendMsgToCTIFeed feed = new VelnorioCommandSendMsgToCTIFeed();
            VelnorioStruct.THIRD_PARTY_SEND_MSG_TO_CTI_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_SEND_MSG_TO_CTI_FEED_CODE*) pContent;
            feed.Result = (VelnorioCommandSendMsgToCTIFeed.SEND_MSG_TO_CTI_RESULT) pFeedContent->Result;
            return feed;
        }

        /// <summary>
        /// Copies the continued channel index, and the result byte as a CONTINUE_TOKEN.
        /// </summary>
        private static unsafe VelnorioCommand CreateContinue(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandContinueChannelFeed feed = new VelnorioCommandContinueChannelFeed();
            VelnorioStruct.THIRD_PARTY_CONTINUE_FEED_BACK* pContinueContent = (VelnorioStruct.THIRD_PARTY_CONTINUE_FEED_BACK*) pContent;
            feed.Channel = pContinueContent->dwIvChannelGlobalIndex;
            feed.Result = (VelnorioCommandContinueChannelFeed.CONTINUE_TOKEN) pContinueContent->btResult;
            return feed;
        }

        /// <summary>
        /// Copies the result byte and the channel index from the advanced meta-variable update
        /// feedback.
        /// </summary>
        private static unsafe VelnorioCommand CreateUpdateMetaVariableAdvanced(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandUpdateMetaVariableAdvancedFeed feed = new VelnorioCommandUpdateMetaVariableAdvancedFeed();
            VelnorioStruct.THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_FEED_CODE*) pContent;
            feed.Result = (VelnorioCommandUpdateMetaVariableAdvancedFeed.SET_MV_RESULT) pFeedContent->m_btResult;
            feed.Channel = pFeedContent->m_dwIvChannelGlobalIndex;
            return feed;
        }

        /// <summary>
        /// Parses a header struct holding m_nMV_Total, followed directly by that many
        /// METAVARIABLE_DATA_CODE records. Every record becomes one MetaVariableInfo, in payload
        /// order, with its own channel, data type, error code, meta code and value. Each entry
        /// keeps its own error code, so a failed entry is still listed. A total of 0 gives an empty
        /// list.
        /// </summary>
        private static unsafe VelnorioCommand CreateGetMetaVariables(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetMetaVariablesFeed retCmd = new VelnorioCommandGetMetaVariablesFeed();
            VelnorioStruct.THIRD_PARTY_THIRD_PARTY_GET_META_VARIABLES_CODE_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_THIRD_PARTY_GET_META_VARIABLES_CODE_FEED_CODE*) pContent;
            ushort MvTotal = pFeedContent->m_nMV_Total;
            // Incrementing the typed header pointer skips exactly sizeof(header) bytes, which
            // lands on the first record.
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

        /// <summary>
        /// Reads the same header-plus-records layout as CreateGetMetaVariables, but folds the
        /// records into one ChannelInfo per channel. Channels appear in the order they first occur.
        /// Only the PV_Current and PV_Voltage codes set values; a non-zero error code stores 0
        /// instead of the value, and a later record for the same channel and code overwrites an
        /// earlier one. For example, (ch3 Current 1.5 err 0), (ch3 Voltage err 2), (ch7 other code)
        /// gives ch3 with Current 1.5 and Voltage 0, plus ch7 with neither value set.
        /// </summary>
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
                    // Find scans the channels already built, so the cost grows with the number of
                    // records times the number of distinct channels.
                    VelnorioCommandGetChannelDataMinimalistModeFeed.ChannelInfo channelInfo = retCmd.m_Channels.Find(temp => temp.Channel == pMetaData->m_Channel);
                    // The first record for a channel creates its entry whatever its meta code is.
                    // A channel whose records carry only other codes is therefore still listed.
                    if (channelInfo == null)
                    {
                        channelInfo = new VelnorioCommandGetChannelDataMinimalistModeFeed.ChannelInfo {
                            Channel = pMetaData->m_Channel
                        };
                        if (pMetaData->m_MV_MetaCode == (ushort)VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_Current)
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
                        else if (pMetaData->m_MV_MetaCode == (ushort)VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_Voltage)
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
                    else if (pMetaData->m_MV_MetaCode == (ushort)VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_Current)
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
                    else if (pMetaData->m_MV_MetaCode == (ushort)VelnorioStruct.ETE_METAVARIABLE_CODE.MetaCode_PV_Voltage)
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
                    // The pointer advances on every record, including those whose code is ignored,
                    // so that later records stay aligned.
                    pMetaData++;
                }
            }
            return retCmd;
        }

        /// <summary>
        /// 按回传命令码创建命令，并填入命令码和socket；未知命令码返回不带内容的VelnorioCommand
        /// </summary>
        public static unsafe VelnorioCommand CreateCommand(IVelnorioSocket socket, VelnorioStruct.THIRD_PARTY_CMD* pCmd, byte* pContent, int nContentLength)
        {
            // nContentLength is forwarded only to the download parser. Every other parser relies
            // on counts read from the content itself.
            VelnorioCommand cmd;
            switch ((VelnorioCommandCode) pCmd->dwCmd)
            {
                case VelnorioCommandCode.THIRD_PARTY_STOP_FEED_CODE: cmd = CreateStop(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_LOGIN_FEED_CODE: cmd = CreateLogin(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_CONNECT_FEED_CODE: cmd = CreateLogicConnect(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_GET_SERIAL_FEED_CODE: cmd = CreateGetSerialNum(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_JUMP_CHANNEL_FEED_CODE: cmd = CreateJumpChannel(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_FEED_CODE: cmd = CreateGetChannels(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_SIMPLE_MODE_FEED_CODE: cmd = CreateGetChannelsSimpleMode(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_MINIMALIST_MODE_INFO_FEED_CODE: cmd = CreateGetChannelsMinimalistMode(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_EX_FEED: cmd = CreateGetChannelInfoEx(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_START_FEED: cmd = CreateStart(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_RESUME_FEED: cmd = CreateResume(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_CONTINUE_FEED: cmd = CreateContinue(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_SET_MV_VAULE_FEED_CODE: cmd = CreateSetMetaVariable(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_UPDATE_MV_ADVANCED_FEED_CODE: cmd = CreateUpdateMetaVariableAdvanced(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_MV_VAULE_FEED_CODE: cmd = CreateGetMetaVariables(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_ASSIGN_SDU_FEED: cmd = CreateAssign(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_ASSIGN_FILE_FEED: cmd = CreateAssignFile(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_BROWSE_DIRECTORY_FEED: cmd = CreateBrowseDirectory(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_DOWNLOAD_FEED_CODE: cmd = CreateDownLoad(socket, pContent, nContentLength); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_UPLOAD_FEED_CODE: cmd = CreateUpLoad(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_NEW_OR_DELETE_FEED_CODE: cmd = CreateNewOrDelete(socket, pContent); break;
                case VelnorioCommandCode.HIRD_PARTY_CMD_NEW_FOLDER_FEED_CODE: cmd = CreateNewFolder(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_DELETE_FOLDER_FEED_CODE: cmd = CreateDeleteFolder(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_UPDATE_PARAMETER_FEED: cmd = CreateUpdateParameter(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT_FEED: cmd = CreateConvertToAnonymousOrNamedTO(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_CHECK_FILE_FEED: cmd = CreateCheckFile(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_START_DATA_FEED_CODE: cmd = CreateGetStartData(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_RESUME_DATA_FEED_CODE: cmd = CreateGetResumeData(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_RESUME_DATA_BY_METAVARIABLES_FEED_CODE: cmd = CreateGetResumeDataByMetaVariables(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_AUTOCALI_START_FEED_BACK_CODE: cmd = CreateAutomaticCalibration(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_SEND_MSG_TO_CTI_FEED_BACK_CODE: cmd = CreateSendMsgToCTI(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_SET_INTERVALTIME_LOGDATA_FEEDBACK: cmd = CreateSetIntervalTimeLogData(socket, pContent); break;
                case VelnorioCommandCode.THIRD_PARTY_APPLY_UDP_COMMUNICATION_FEED_BACK: cmd = CreateApplyForUDPCommunication(socket, pContent); break;
                // Any unlisted code yields a bare VelnorioCommand. The header fields below are
                // still stamped on it, so the caller can see which code arrived.
                default: cmd = new VelnorioCommand(); break;
            }
            // Null can come back from the simple-mode parser when a channel index is out of range.
            // In that case nothing is stamped and null is returned to the caller.
            if (cmd != null)
            {
                cmd.dwCmd = (VelnorioCommandCode) pCmd->dwCmd;
                cmd.dwCmd_Extend = pCmd->dwCmd_Extend;
                cmd.socket = socket;
            }
            return cmd;
        }

        /// <summary>
        /// Copies the stopped channel index, and the result byte as a STOP_TOKEN.
        /// </summary>
        private static unsafe VelnorioCommand CreateStop(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandStopChannelFeed feed = new VelnorioCommandStopChannelFeed();
            VelnorioStruct.THIRD_PARTY_SCHEDULE_STOP_FEED_BACK* pStop = (VelnorioStruct.THIRD_PARTY_SCHEDULE_STOP_FEED_BACK*) pContent;
            feed.Channel = pStop->m_dwIvChannelGlobalIndex;
            feed.Result = (VelnorioCommandStopChannelFeed.STOP_TOKEN) pStop->m_btResult;
            return feed;
        }

        /// <summary>
        /// Parses the login feedback. SN and Note are single-byte strings decoded by
        /// Util.szBufToString. The other text fields are UTF-16 buffers decoded by WszBufToString,
        /// each bounded by its own length constant. The numeric fields are copied, with Version
        /// cast to CTI_VERSION and dwUserType cast to int.
        /// </summary>
        private static unsafe VelnorioCommand CreateLogin(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandLoginFeed feed = new VelnorioCommandLoginFeed();
            VelnorioStruct.THIRD_PARTY_USER_LOGIN_FEEDBACK* pLogin = (VelnorioStruct.THIRD_PARTY_USER_LOGIN_FEEDBACK*) pContent;
            feed.Result = (VelnorioCommandLoginFeed.LOGIN_RESULT) pLogin->Result;
            feed.SN = Util.szBufToString(pLogin->SN, VelnorioStruct.SN_MAX_LENGHT_CONTAIN_ZERO);
            feed.Note = Util.szBufToString(pLogin->Note, VelnorioStruct.NOTE_MAX_LENGHT_CONTAIN_ZERO);
            feed.NickName = WszBufToString(pLogin->NickName, VelnorioStruct.NICKNAME_MAX_LENGHT_CONTAIN_ZERO);
            feed.Location = WszBufToString(pLogin->Location, VelnorioStruct.LOCATION_MAX_LENGHT_CONTAIN_ZERO);
            feed.EmergencyContactNameAndPhoneNumber = WszBufToString(pLogin->EmergencyContactNameAndPhoneNumber, VelnorioStruct.EMERGENCYCONTACT_MAX_LENGHT_CONTAIN_ZERO);
            feed.OtherComments = WszBufToString(pLogin->OtherComments, VelnorioStruct.OTHERCOMMENTS_MAX_LENGHT_CONTAIN_ZERO);
            feed.Email = WszBufToString(pLogin->Email, VelnorioStruct.EMAIL_MAX_LENGHT_CONTAIN_ZERO);
            feed.CALL = WszBufToString(pLogin->Call, VelnorioStruct.CALL_MAX_LENGHT_CONTAIN_ZERO);
            feed.ITAC = pLogin->ITAC;
            feed.Version = (VelnorioCommandLoginFeed.CTI_VERSION) pLogin->Version;
            feed.IsAllowToControl = pLogin->IsAllowToControl;
            feed.ChannelNum = pLogin->dwChannelLength;
            feed.UserType = (int) pLogin->dwUserType;
            // An image of dwPicLength bytes follows directly after the login struct (pLogin + 1).
            // When the length is 0, Img is not assigned at all.
            if (pLogin->dwPicLength != 0)
            {
                byte[] picture = new byte[pLogin->dwPicLength];
                System.Runtime.InteropServices.Marshal.Copy((IntPtr) (pLogin + 1), picture, 0, picture.Length);
                try
                {
                    // The MemoryStream is left open. A System.Drawing image built from a stream
                    // keeps reading from that stream, so disposing it here would break the image.
                    feed.Img = System.Drawing.Image.FromStream(new MemoryStream(picture));
                }
                catch (ArgumentException)
                {
                    feed.Img = null;
                }
            }
            return feed;
        }

        // 辅助通道值按结构中计数的顺序排列，对应到ChannelInfo.Auxs的位置（同CreateGetChannelsSimpleMode）
        private static readonly int[] AuxCountToAuxType = { 0, 1, 2, 8, 4, 11, 6, 7, 10, 9, 3, 5 };

        /// <summary>
        /// Walks the aux values that follow a status struct and returns the pointer just past the
        /// last one. pAuxCounts must point at twelve consecutive ushort counts. For counts {2, 0,
        /// 1, 0, …} and a value size S, slot 0 gets 2 values, slot 2 gets 1 value, and the result
        /// is ptemp + 3S. A zero count leaves its slot untouched.
        /// </summary>
        private static unsafe byte* ReadAuxValues(byte* ptemp, ushort* pAuxCounts, List<VelnorioCommandGetChannelDataFeed.AuxData>[] auxs)
        {
            for (int i = 0; i < AuxCountToAuxType.Length; i++)
            {
                if (pAuxCounts[i] == 0)
                {
                    continue;
                }
                List<VelnorioCommandGetChannelDataFeed.AuxData> list = auxs[AuxCountToAuxType[i]] = new List<VelnorioCommandGetChannelDataFeed.AuxData>();
                VelnorioStruct.THIRD_PARTY_AUX_VALUE* item = (VelnorioStruct.THIRD_PARTY_AUX_VALUE*) ptemp;
                for (int n = 0; n < pAuxCounts[i]; n++, item++)
                {
                    list.Add(new VelnorioCommandGetChannelDataFeed.AuxData { Value = item->Value, dtValue = item->dtValue });
                }
                // The inner loop leaves item one past the last value of this type, and that is
                // where the next type's values begin.
                ptemp = (byte*) item;
            }
            return ptemp;
        }

        /// <summary>
        /// Parses the full channel list. The layout is a uint count capped at 0x800, then for each
        /// channel a THIRD_PARTY_STATUS_INFOMATION struct, its aux values, BMSNum CAN entries and
        /// SMBNum SMB entries, in that order. Unlike simple mode, the channel number is the
        /// position in the list and is not read from the payload.
        /// </summary>
        private static unsafe VelnorioCommand CreateGetChannels(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetChannelDataFeed feed = new VelnorioCommandGetChannelDataFeed();
            byte* ptemp = pContent;
            uint nChannelCount = *((uint*) ptemp);
            ptemp += sizeof(uint);
            if (nChannelCount >= 0x800)
            {
                nChannelCount = 0x800;
            }
            for (uint i = 0; i < nChannelCount; i++)
            {
                VelnorioStruct.THIRD_PARTY_STATUS_INFOMATION* pTemp = (VelnorioStruct.THIRD_PARTY_STATUS_INFOMATION*) ptemp;
                VelnorioCommandGetChannelDataFeed.ChannelInfo channel = new VelnorioCommandGetChannelDataFeed.ChannelInfo();
                channel.Channel = i;
                channel.Status = (VelnorioCommandGetChannelDataFeed.ChannelStatus) pTemp->Status;
                channel.CommFailure = pTemp->m_bCommFailure != 0;
                // Schedule, test name, barcode and the CAN and SMB config names are UTF-16
                // buffers. Exit condition and step/cycle are single-byte strings with their own
                // limits.
                channel.Schedule = WszBufToString(pTemp->Schedule, VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO);
                channel.Testname = WszBufToString(pTemp->Testname, VelnorioStruct.TEST_NAME_MAX_LENGHT_CONTAIN_ZERO);
                channel.ExitCondition = Util.szBufToString(pTemp->ExitCondition, VelnorioStruct.EXIT_CONDITION_MAX_LENGHT_CONTAIN_ZERO);
                channel.StepAndCycle = Util.szBufToString(pTemp->StepAndCycleformat, VelnorioStruct.STEP_CYCLE_MAX_LENGHT_CONTAIN_ZERO);
                channel.Barcode = WszBufToString(pTemp->Barcode, VelnorioStruct.BARCODE_MAX_LENGHT_CONTAIN_ZERO);
                channel.CANCfg = WszBufToString(pTemp->CANCfgName, VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO);
                channel.SMBCfg = WszBufToString(pTemp->SMBCfgName, VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO);
                channel.MasterChannel = pTemp->MasterChannel;
                channel.TestTime = pTemp->TestTime;
                channel.StepTime = pTemp->StepTime;
                channel.Voltage = pTemp->Voltage;
                channel.Current = pTemp->Current;
                channel.Power = pTemp->Power;
                channel.ChargeCapacity = pTemp->ChargeCapacity;
                channel.DischargeCapacity = pTemp->DischargeCapacity;
                channel.ChargeEnergy = pTemp->ChargeEnergy;
                channel.DishargeEnergy = pTemp->DishargeEnergy;
                channel.InternalResistance = pTemp->InternalResistance;
                channel.dvdt = pTemp->dvdt;
                channel.ACR = pTemp->ACR;
                channel.ACI = pTemp->ACI;
                channel.ACIPhase = pTemp->ACIPhase;
                // The aux values start right after the struct (pTemp + 1). The address of
                // nAuxVoltageCount serves as the start of the twelve counts. The returned pointer
                // is where the CAN entries begin.
                ptemp = ReadAuxValues((byte*) (pTemp + 1), &pTemp->nAuxVoltageCount, channel.Auxs);
                // CAN and SMB lists are allocated only when their count is non-zero, and each
                // block moves ptemp past itself so the next channel starts after it.
                if (pTemp->BMSNum != 0)
                {
                    channel.CAN = new List<VelnorioCommandGetChannelDataFeed.CANInfo>();
                    VelnorioStruct.THIRD_PARTY_BMS_VALUE* pBms = (VelnorioStruct.THIRD_PARTY_BMS_VALUE*) ptemp;
                    for (int n = 0; n < pTemp->BMSNum; n++, pBms++)
                    {
                        channel.CAN.Add(new VelnorioCommandGetChannelDataFeed.CANInfo { nIndex = pBms->Index, Value = pBms->Value });
                    }
                    ptemp = (byte*) pBms;
                }
                if (pTemp->SMBNum != 0)
                {
                    channel.SMB = new List<VelnorioCommandGetChannelDataFeed.SMBInfo>();
                    VelnorioStruct.THIRD_PARTY_SMB_VALUE* pSmb = (VelnorioStruct.THIRD_PARTY_SMB_VALUE*) ptemp;
                    for (int n = 0; n < pTemp->SMBNum; n++, pSmb++)
                    {
                        channel.SMB.Add(new VelnorioCommandGetChannelDataFeed.SMBInfo { nIndex = pSmb->Index, nType = pSmb->nType });
                    }
                    ptemp = (byte*) pSmb;
                }
                feed.m_Channels.Add(channel);
            }
            return feed;
        }

        /// <summary>
        /// Parses an extended-info header followed directly by ChannelCount fixed-size records. For
        /// each record it copies the channel index, chart name and test-object limits. A non-zero
        /// AutoCalculate byte becomes true.
        /// </summary>
        private static unsafe VelnorioCommand CreateGetChannelInfoEx(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetChannelInfoExFeed feed = new VelnorioCommandGetChannelInfoExFeed();
            VelnorioStruct.THIRD_PARTY_GET_CHANNELS_EXTEND_INFO_FEED* pFeedContent = (VelnorioStruct.THIRD_PARTY_GET_CHANNELS_EXTEND_INFO_FEED*) pContent;
            VelnorioStruct.THIRD_PARTY_STATUS_EXTEND_INFOMATION* pItem = (VelnorioStruct.THIRD_PARTY_STATUS_EXTEND_INFOMATION*) (pFeedContent + 1);
            for (int i = 0; i < pFeedContent->ChannelCount; i++, pItem++)
            {
                VelnorioCommandGetChannelInfoExFeed.ChannelInfo channel = new VelnorioCommandGetChannelInfoExFeed.ChannelInfo();
                channel.ChannelIndex = pItem->ChannelIndex;
                channel.ChartName = WszBufToString(pItem->ChartName, VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO);
                channel.TestObjectInfo.TestObjectName = WszBufToString(pItem->TestObjectName, VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO);
                channel.TestObjectInfo.MinVoltageCharge = pItem->MinVoltageCharge;
                channel.TestObjectInfo.MaxVoltageCharge = pItem->MaxVoltageCharge;
                channel.TestObjectInfo.MaxCurrentCharge = pItem->MaxCurrentCharge;
                channel.TestObjectInfo.NorminalCapacity = pItem->NorminalCapacity;
                channel.TestObjectInfo.Mass = pItem->Mass;
                channel.TestObjectInfo.NominalVoltage = pItem->NominalVoltage;
                channel.TestObjectInfo.NominalCapacitance = pItem->NominalCapacitance;
                channel.TestObjectInfo.NominalIR = pItem->NominalIR;
                channel.TestObjectInfo.SpecificCapacity = pItem->SpecificCapacity;
                channel.TestObjectInfo.IsAutoCalculate = pItem->AutoCalculate != 0;
                feed.m_Channels.Add(channel);
            }
            return feed;
        }

        /// <summary>
        /// Copies the channel index, and the set result byte as a SET_MV_RESULT.
        /// </summary>
        private static unsafe VelnorioCommand CreateSetMetaVariable(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandSetMetaVariableFeed feed = new VelnorioCommandSetMetaVariableFeed();
            VelnorioStruct.THIRD_PARTY_SET_MV_Value_FEED_BACK* pFeedContent = (VelnorioStruct.THIRD_PARTY_SET_MV_Value_FEED_BACK*) pContent;
            feed.Channel = pFeedContent->m_dwIvChannelGlobalIndex;
            feed.Result = (VelnorioCommandSetMetaVariableFeed.SET_MV_RESULT) pFeedContent->m_btResult;
            return feed;
        }

        // 各通道结果按结果分组；有一个通道失败则总结果为失败
        private static unsafe bool ReadChannelResults<T>(VelnorioStruct.CHANNEL_RESULT* pItem, int nCount, SortedDictionary<T, List<int>> pairs)
        {
            bool allSuccess = true;
            for (int i = 0; i < nCount; i++, pItem++)
            {
                T result = (T) Enum.ToObject(typeof(T), (int) pItem->Result);
                if (!pairs.ContainsKey(result))
                {
                    pairs[result] = new List<int>();
                }
                pairs[result].Add(pItem->ChannelIndex);
                allSuccess &= pItem->Result == 0;
            }
            return allSuccess;
        }

        /// <summary>
        /// Parses a header holding a Reason text and a channel count, followed by CHANNEL_RESULT
        /// records. The overall Result is CTI_ASSIGN_SUCCESS only when every channel's raw result
        /// is 0. The per-channel codes stay available in ChanListResultPairs.
        /// </summary>
        private static unsafe VelnorioCommand CreateAssignFile(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandAssignFileFeed feed = new VelnorioCommandAssignFileFeed();
            VelnorioStruct.THIRD_PARTY_ASSIGN_FILE_FEED* pFeedContent = (VelnorioStruct.THIRD_PARTY_ASSIGN_FILE_FEED*) pContent;
            feed.Reason = WszBufToString(pFeedContent->Reason, VelnorioStruct.REASON_MAX_LENGHT_CONTAIN_ZERO);
            feed.ChanListResultPairs = new SortedDictionary<VelnorioCommandAssignFileFeed.ASSIGN_TOKEN, List<int>>();
            feed.Result = ReadChannelResults((VelnorioStruct.CHANNEL_RESULT*) (pFeedContent + 1), pFeedContent->ChannelCount, feed.ChanListResultPairs)
                ? VelnorioCommandAssignFileFeed.ASSIGN_TOKEN.CTI_ASSIGN_SUCCESS : VelnorioCommandAssignFileFeed.ASSIGN_TOKEN.CTI_ASSIGN_FAILED;
            return feed;
        }

        /// <summary>
        /// Same layout and success rule as CreateAssignFile, but the per-channel codes are grouped
        /// under CONVERTTESTOBJECT_RESULT.
        /// </summary>
        private static unsafe VelnorioCommand CreateConvertToAnonymousOrNamedTO(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandConvertToAnonymousOrNamedTOFeed feed = new VelnorioCommandConvertToAnonymousOrNamedTOFeed();
            VelnorioStruct.THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT_FEED_CODE*) pContent;
            feed.Reason = WszBufToString(pFeedContent->Reason, VelnorioStruct.REASON_MAX_LENGHT_CONTAIN_ZERO);
            feed.ResultChanListPairs = new SortedDictionary<VelnorioCommandConvertToAnonymousOrNamedTOFeed.CONVERTTESTOBJECT_RESULT, List<int>>();
            feed.Result = ReadChannelResults((VelnorioStruct.CHANNEL_RESULT*) (pFeedContent + 1), pFeedContent->ChannelCount, feed.ResultChanListPairs)
                ? VelnorioCommandConvertToAnonymousOrNamedTOFeed.CONVERTTESTOBJECT_RESULT.CTI_CONVERT_SUCCESS : VelnorioCommandConvertToAnonymousOrNamedTOFeed.CONVERTTESTOBJECT_RESULT.CTI_CONVERT_FAILED;
            return feed;
        }

        /// <summary>
        /// Parses a result and a count nDirFileCount, followed by that many fixed-size DirFileInfo
        /// records. For each record it decodes the name and the modified text as UTF-16 within
        /// their limits, and copies the type and size.
        /// </summary>
        private static unsafe VelnorioCommand CreateBrowseDirectory(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandBrowseDirectoryFeed feed = new VelnorioCommandBrowseDirectoryFeed();
            VelnorioStruct.THIRD_PARTY_BROWSE_DIRECTORY_FEED* pFeedContent = (VelnorioStruct.THIRD_PARTY_BROWSE_DIRECTORY_FEED*) pContent;
            feed.Result = (VelnorioCommandBrowseDirectoryFeed.BROWSE_DIRECTORY_RESULT) pFeedContent->Result;
            feed.DirFileInfoList = new List<VelnorioCommandBrowseDirectoryFeed.DirFileInfo>();
            VelnorioStruct.DirFileInfo* pItem = (VelnorioStruct.DirFileInfo*) (pFeedContent + 1);
            for (uint i = 0; i < pFeedContent->nDirFileCount; i++, pItem++)
            {
                feed.DirFileInfoList.Add(new VelnorioCommandBrowseDirectoryFeed.DirFileInfo {
                    Type = pItem->Type,
                    DirFileName = WszBufToString(pItem->DirFileName, VelnorioStruct.THIRD_PARTY_FILENAME_MAX_LENGHT_CONTAIN_ZERO),
                    dwSize = pItem->dwSize,
                    wcModified = WszBufToString(pItem->wcModified, VelnorioStruct.THIRD_PARTY_MODIFIED_MAX_LENGHT_CONTAIN_ZERO)
                });
            }
            return feed;
        }

        // 文件内容紧跟在结构之后，直到包的内容结束
        private static unsafe VelnorioCommand CreateDownLoad(IVelnorioSocket socket, byte* pContent, int nContentLength)
        {
            // The copied length is nContentLength minus the struct size, floored at 0. With a
            // content length of 1000 and a 100-byte struct, 900 data bytes are copied. When the
            // content is shorter than the struct, byData is empty and the copy moves nothing.
            VelnorioCommandDownLoadFileFeed feed = new VelnorioCommandDownLoadFileFeed();
            VelnorioStruct.THIRD_PARTY_DOWNLOAD_FEED_CODE* pFeedContent = (VelnorioStruct.THIRD_PARTY_DOWNLOAD_FEED_CODE*) pContent;
            feed.Result = (VelnorioCommandDownLoadFileFeed.DOWNLOAD_RESULT) pFeedContent->Result;
            feed.DownloadTime = pFeedContent->DownloadTime;
            feed.uGeneralPackage = pFeedContent->uGeneralPackage;
            feed.uPackageIndex = pFeedContent->uPackageIndex;
            StringBuilder md5 = new StringBuilder();
            // Formats the 16 digest bytes as 32 lowercase hex digits, two per byte, so that 0x0A
            // becomes "0a".
            for (int i = 0; i < 16; i++)
            {
                md5.Append(pFeedContent->m_MD5[i].ToString("x2"));
            }
            feed.m_MD5 = md5.ToString();
            feed.dwFileLength = pFeedContent->ulFileLength;
            feed.byData = new byte[Math.Max(0, nContentLength - sizeof(VelnorioStruct.THIRD_PARTY_DOWNLOAD_FEED_CODE))];
            System.Runtime.InteropServices.Marshal.Copy((IntPtr) (pFeedContent + 1), feed.byData, 0, feed.byData.Length);
            return feed;
        }

        /// <summary>
        /// Reads only the result of the new-folder feedback and casts it to RESULT_TYPE.
        /// </summary>
        private static unsafe VelnorioCommand CreateNewFolder(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandNewFolderFeed feed = new VelnorioCommandNewFolderFeed();
            feed.Result = (VelnorioCommandNewFolderFeed.RESULT_TYPE) ((VelnorioStruct.THIRD_PARTY_NEW_FOLDER_FEED_CODE*) pContent)->Result;
            return feed;
        }

        /// <summary>
        /// Reads only the result of the delete-folder feedback and casts it to DELETE_RESULT.
        /// </summary>
        private static unsafe VelnorioCommand CreateDeleteFolder(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandDeleteFileFeed feed = new VelnorioCommandDeleteFileFeed();
            feed.Result = (VelnorioCommandDeleteFileFeed.DELETE_RESULT) ((VelnorioStruct.THIRD_PARTY_DELETE_FOLDER_FEED_CODE*) pContent)->Result;
            return feed;
        }

        /// <summary>
        /// Copies the update result and its Reason text.
        /// </summary>
        private static unsafe VelnorioCommand CreateUpdateParameter(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandUpdateParameterFeed feed = new VelnorioCommandUpdateParameterFeed();
            VelnorioStruct.THIRD_PARTY_UPDATE_PARAMETER_FEED* pFeedContent = (VelnorioStruct.THIRD_PARTY_UPDATE_PARAMETER_FEED*) pContent;
            feed.Result = (VelnorioCommandUpdateParameterFeed.UPDATE_TOKEN) pFeedContent->Result;
            feed.Reason = WszBufToString(pFeedContent->Reason, VelnorioStruct.REASON_MAX_LENGHT_CONTAIN_ZERO);
            return feed;
        }

        /// <summary>
        /// Copies the check result, the Reason text and the file path, each decoded within its own
        /// UTF-16 limit.
        /// </summary>
        private static unsafe VelnorioCommand CreateCheckFile(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandCheckFileFeed feed = new VelnorioCommandCheckFileFeed();
            VelnorioStruct.THIRD_PARTY_CHECK_FILE_FEED* pFeedContent = (VelnorioStruct.THIRD_PARTY_CHECK_FILE_FEED*) pContent;
            feed.Result = (VelnorioCommandCheckFileFeed.CHECKFILE_TOKEN) pFeedContent->Result;
            feed.Reason = WszBufToString(pFeedContent->Reason, VelnorioStruct.REASON_MAX_LENGHT_CONTAIN_ZERO);
            feed.FilePath = WszBufToString(pFeedContent->FilePath, VelnorioStruct.THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO);
            return feed;
        }

        /// <summary>
        /// Parses ChannelNum fixed-size start-data records that follow the header. Each record
        /// gives one StartDatalInfo with the channel, the channel code, the schedule name and
        /// sixteen user-defined values, in payload order.
        /// </summary>
        private static unsafe VelnorioCommand CreateGetStartData(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetStartDataFeed feed = new VelnorioCommandGetStartDataFeed();
            VelnorioStruct.THIRD_PARTY_GET_START_DATA_FEED_BACK* pFeedContent = (VelnorioStruct.THIRD_PARTY_GET_START_DATA_FEED_BACK*) pContent;
            VelnorioStruct.THIRD_PARTY_CHANNEL_START_DATA_DESC* pItem = (VelnorioStruct.THIRD_PARTY_CHANNEL_START_DATA_DESC*) (pFeedContent + 1);
            for (uint i = 0; i < pFeedContent->ChannelNum; i++, pItem++)
            {
                feed.m_Channels.Add(new VelnorioCommandGetStartDataFeed.StartDatalInfo {
                    Channel = pItem->Channel,
                    channelCode = pItem->channelCode,
                    Schedule = WszBufToString(pItem->Schedule, VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO),
                    fMV_UD1 = pItem->fMV_UD1,
                    fMV_UD2 = pItem->fMV_UD2,
                    fMV_UD3 = pItem->fMV_UD3,
                    fMV_UD4 = pItem->fMV_UD4,
                    fMV_UD5 = pItem->fMV_UD5,
                    fMV_UD6 = pItem->fMV_UD6,
                    fMV_UD7 = pItem->fMV_UD7,
                    fMV_UD8 = pItem->fMV_UD8,
                    fMV_UD9 = pItem->fMV_UD9,
                    fMV_UD10 = pItem->fMV_UD10,
                    fMV_UD11 = pItem->fMV_UD11,
                    fMV_UD12 = pItem->fMV_UD12,
                    fMV_UD13 = pItem->fMV_UD13,
                    fMV_UD14 = pItem->fMV_UD14,
                    fMV_UD15 = pItem->fMV_UD15,
                    fMV_UD16 = pItem->fMV_UD16
                });
            }
            return feed;
        }

        /// <summary>
        /// Parses ChannelNum fixed-size resume records that follow the header. The text fields are
        /// decoded as UTF-16, and StartTime is bounded at 64 units. The step index is taken from
        /// StepNum in the record, not from the nested resume struct. The MV_Counter fields fill
        /// TC_Counter1 to TC_Counter4.
        /// </summary>
        private static unsafe VelnorioCommand CreateGetResumeData(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetResumeDataFeed feed = new VelnorioCommandGetResumeDataFeed();
            VelnorioStruct.THIRD_PARTY_GET_RESUME_DATA_FEED_BACK* pFeedContent = (VelnorioStruct.THIRD_PARTY_GET_RESUME_DATA_FEED_BACK*) pContent;
            VelnorioStruct.THIRD_PARTY_CHANNEL_RESUME_DATA_DESC* pItem = (VelnorioStruct.THIRD_PARTY_CHANNEL_RESUME_DATA_DESC*) (pFeedContent + 1);
            for (uint i = 0; i < pFeedContent->ChannelNum; i++, pItem++)
            {
                VelnorioCommandGetResumeDataFeed.ResumeDatalInfo info = new VelnorioCommandGetResumeDataFeed.ResumeDatalInfo();
                info.Channel = pItem->Channel;
                info.channelCode = pItem->channelCode;
                info.TestName = WszBufToString(pItem->TestName, VelnorioStruct.TEST_NAME_MAX_LENGHT_CONTAIN_ZERO);
                info.Schedule = WszBufToString(pItem->Schedule, VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO);
                info.Createor = WszBufToString(pItem->Createor, VelnorioStruct.CREATE_MAX_LENGHT_CONTAIN_ZERO);
                info.Comment = WszBufToString(pItem->Comment, VelnorioStruct.COMMENT_MAX_LENGHT_CONTAIN_ZERO);
                info.StartTime = WszBufToString(pItem->StartTime, 64);
                VelnorioStruct.THIRD_PARTY_RESUME_DATA* pData = &pItem->ResumeData;
                info.ResumeData.StepIndex = pItem->StepNum;
                info.ResumeData.Cycle = pData->Cycle;
                info.ResumeData.TestTime = pData->TestTime;
                info.ResumeData.StepTime = pData->StepTime;
                info.ResumeData.CCapacity = pData->CCapacity;
                info.ResumeData.DCapacity = pData->DCapacity;
                info.ResumeData.CEnergy = pData->CEnergy;
                info.ResumeData.DEnergy = pData->DEnergy;
                info.ResumeData.TC_Time1 = pData->TC_Time1;
                info.ResumeData.TC_Time2 = pData->TC_Time2;
                info.ResumeData.TC_Time3 = pData->TC_Time3;
                info.ResumeData.TC_Time4 = pData->TC_Time4;
                info.ResumeData.TC_CCapacity1 = pData->TC_CCapacity1;
                info.ResumeData.TC_CCapacity2 = pData->TC_CCapacity2;
                info.ResumeData.TC_DCapacity1 = pData->TC_DCapacity1;
                info.ResumeData.TC_DCapacity2 = pData->TC_DCapacity2;
                info.ResumeData.TC_CEnergy1 = pData->TC_CEnergy1;
                info.ResumeData.TC_CEnergy2 = pData->TC_CEnergy2;
                info.ResumeData.TC_DEnergy1 = pData->TC_DEnergy1;
                info.ResumeData.TC_DEnergy2 = pData->TC_DEnergy2;
                info.ResumeData.TC_Counter1 = pData->MV_Counter1;
                info.ResumeData.TC_Counter2 = pData->MV_Counter2;
                info.ResumeData.TC_Counter3 = pData->MV_Counter3;
                info.ResumeData.TC_Counter4 = pData->MV_Counter4;
                info.ResumeData.ChargeCapacityTime = pData->ChargeCapacityTime;
                info.ResumeData.DischargeCapacityTime = pData->DischargeCapacityTime;
                info.ResumeData.MVUD1 = pData->MVUD1;
                info.ResumeData.MVUD2 = pData->MVUD2;
                info.ResumeData.MVUD3 = pData->MVUD3;
                info.ResumeData.MVUD4 = pData->MVUD4;
                info.ResumeData.MVUD5 = pData->MVUD5;
                info.ResumeData.MVUD6 = pData->MVUD6;
                info.ResumeData.MVUD7 = pData->MVUD7;
                info.ResumeData.MVUD8 = pData->MVUD8;
                info.ResumeData.MVUD9 = pData->MVUD9;
                info.ResumeData.MVUD10 = pData->MVUD10;
                info.ResumeData.MVUD11 = pData->MVUD11;
                info.ResumeData.MVUD12 = pData->MVUD12;
                info.ResumeData.MVUD13 = pData->MVUD13;
                info.ResumeData.MVUD14 = pData->MVUD14;
                info.ResumeData.MVUD15 = pData->MVUD15;
                info.ResumeData.MVUD16 = pData->MVUD16;
                feed.m_Channels.Add(info);
            }
            return feed;
        }

        /// <summary>
        /// Parses resume records of varying length. Each record holds text fields, a test ID, a
        /// step number and a meta-variable list. The list's 32-bit items come first, followed by
        /// its 64-bit items. Each item goes to the ResumeData field named by its meta code through
        /// the FromItemWriteResumeData overloads. Fields that no item names keep their default
        /// values.
        /// </summary>
        private static unsafe VelnorioCommand CreateGetResumeDataByMetaVariables(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandGetResumeDataFeed feed = new VelnorioCommandGetResumeDataFeed();
            VelnorioStruct.THIRD_PARTY_GET_RESUME_DATA_BY_META_VARIABLES_FEED_BACK* pFeedContent = (VelnorioStruct.THIRD_PARTY_GET_RESUME_DATA_BY_META_VARIABLES_FEED_BACK*) pContent;
            byte* ptemp = (byte*) (pFeedContent + 1);
            for (uint i = 0; i < pFeedContent->ChannelNum; i++)
            {
                VelnorioStruct.THIRD_PARTY_CHANNEL_RESUME_DATA_BY_META_VARIABLES* pItem = (VelnorioStruct.THIRD_PARTY_CHANNEL_RESUME_DATA_BY_META_VARIABLES*) ptemp;
                VelnorioCommandGetResumeDataFeed.ResumeDatalInfo info = new VelnorioCommandGetResumeDataFeed.ResumeDatalInfo();
                info.Channel = pItem->Channel;
                info.channelCode = pItem->channelCode;
                info.TestName = WszBufToString(pItem->TestName, VelnorioStruct.TEST_NAME_MAX_LENGHT_CONTAIN_ZERO);
                info.Schedule = WszBufToString(pItem->Schedule, VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO);
                info.Createor = WszBufToString(pItem->Createor, VelnorioStruct.CREATE_MAX_LENGHT_CONTAIN_ZERO);
                info.Comment = WszBufToString(pItem->Comment, VelnorioStruct.COMMENT_MAX_LENGHT_CONTAIN_ZERO);
                info.StartTime = WszBufToString(pItem->StartTime, 64);
                info.ResumeData.TestID = pItem->testID;
                info.ResumeData.StepIndex = pItem->StepNum;
                VelnorioStruct.THIRD_PARTY_METAVARIABLES_LIST* pList = &pItem->metaVariables;
                // The 32-bit items start right after the list header. Both loops stop only when
                // the pointer equals the end pointer, so each end pointer must lie a whole number
                // of items past its start.
                for (VelnorioStruct.METAVARIABLE_DWORD* pDWord = (VelnorioStruct.METAVARIABLE_DWORD*) (pList + 1); pDWord != VelnorioStruct.THIRD_PARTY_METAVARIABLES_LIST.GetDWordEndPtr(pList); pDWord++)
                {
                    FromItemWriteResumeData(pDWord, info);
                }
                for (VelnorioStruct.METAVARIABLE_QWORD* pQWord = VelnorioStruct.THIRD_PARTY_METAVARIABLES_LIST.GetQWordBeginPtr(pList); pQWord != VelnorioStruct.THIRD_PARTY_METAVARIABLES_LIST.GetQWordEndPtr(pList); pQWord++)
                {
                    FromItemWriteResumeData(pQWord, info);
                }
                // The next record starts GetSizeNotIncludedLabels bytes after this one. The
                // pointer must be moved by that size and not by sizeof the record, because the
                // lists vary in length.
                ptemp += pItem->GetSizeNotIncludedLabels();
                feed.m_Channels.Add(info);
            }
            return feed;
        }

        private static unsafe VelnorioCommand CreateSetIntervalTimeLogData(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandSetIntervalTimeLogDataFeed feed = new VelnorioCommandSetIntervalTimeLogDataFeed();
            VelnorioStruct.THIRD_PARTY_SET_INTERVALTIME_LOGDATA_FEED_BACK* pFeedContent = (VelnorioStruct.THIRD_PARTY_SET_INTERVALTIME_LOGDATA_FEED_BACK*) pContent;
            // The byte is reinterpreted as signed before the enum cast, so 0xFF becomes -1 and
            // values 128 to 255 map to negative members.
            feed.Result = (VelnorioCommandSetIntervalTimeLogDataFeed.SET_INTERVAL_TIME_LOG_DATA_RESULT) (sbyte) pFeedContent->m_btResult;
            // The reason text is read as UTF-16 up to 220 units.
            feed.Message = WszBufToString(pFeedContent->m_strReason, 220);
            return feed;
        }

        /// <summary>
        /// Parses m_Map_MV_Total MAP_MV_CODE records that follow the header. Each record becomes
        /// one MetaVariableInfo, with its result, meta code, channel indices, aux flags, value type
        /// and aux indices.
        /// </summary>
        private static unsafe VelnorioCommand CreateApplyForUDPCommunication(IVelnorioSocket socket, byte* pContent)
        {
            VelnorioCommandApplyForUDPCommunicationFeed feed = new VelnorioCommandApplyForUDPCommunicationFeed();
            VelnorioStruct.THIRD_PARTY_APPLY_UDP_COMMUNICATION_FEED_BACK* pFeedContent = (VelnorioStruct.THIRD_PARTY_APPLY_UDP_COMMUNICATION_FEED_BACK*) pContent;
            VelnorioStruct.MAP_MV_CODE* pItem = (VelnorioStruct.MAP_MV_CODE*) (pFeedContent + 1);
            for (uint i = 0; i < pFeedContent->m_Map_MV_Total; i++, pItem++)
            {
                feed.MetaVariableInfos.Add(new VelnorioCommandApplyForUDPCommunicationFeed.MetaVariableInfo {
                    Error = (VelnorioCommandApplyForUDPCommunicationFeed.APPLY_UDP_COMMUNICATIO_RESULT) pItem->m_Result,
                    MetaCode = pItem->m_MV_MetaCode,
                    MCUIP = pItem->m_btUDP_MCU_IP[0] + "." + pItem->m_btUDP_MCU_IP[1] + "." + pItem->m_btUDP_MCU_IP[2] + "." + pItem->m_btUDP_MCU_IP[3],
                    IVChannelGlobal = pItem->m_IV_Channel_Global,
                    IVChannelPhysical = pItem->m_IV_Channel_Physical,
                    IfAux = pItem->m_IfAux,
                    AuxType = pItem->m_Aux_Type,
                    MVType = (TE_DATA_TYPE) pItem->m_MV_ValueType,
                    AuxiliaryPhysicalIndex = pItem->m_AuxiliaryPhysicalIndex,
                    AuxiliaryVirtualIndex = pItem->m_AuxiliaryVirtualIndex
                });
            }
            return feed;
        }
    }
}
