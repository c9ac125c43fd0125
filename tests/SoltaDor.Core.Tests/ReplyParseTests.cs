using SoltaDor.Core.Commom;
using SoltaDor.Core.Control;
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;
using static SoltaDor.Core.Commom.VelnorioStruct;

namespace SoltaDor.Core.Tests
{
    public unsafe class ReplyParseTests
    {
        [Fact]
        public void ChannelDataReadsEachChannelWithItsAuxBmsAndSmbValues()
        {
            var ch0 = new THIRD_PARTY_STATUS_INFOMATION { Status = 2, Voltage = 3.5f, Current = 1.25f, TestTime = 60, nAuxVoltageCount = 2, nAuxTemperatureCount = 1, BMSNum = 1, SMBNum = 1 };
            Wire.Text(ch0.Schedule, "a.sdx");
            Wire.Text(ch0.Testname, "t1");
            var ch1 = new THIRD_PARTY_STATUS_INFOMATION { Status = 4, Voltage = 4f, nAuxPressureCount = 1 };

            var feed = Wire.Parse<VelnorioCommandGetChannelDataFeed>(VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_FEED_CODE,
                Wire.Bytes(2u), Wire.Bytes(ch0),
                Wire.Bytes(new THIRD_PARTY_AUX_VALUE { Value = 1, dtValue = 0.5f }, new THIRD_PARTY_AUX_VALUE { Value = 2 }, new THIRD_PARTY_AUX_VALUE { Value = 25 }),
                Wire.Bytes(new THIRD_PARTY_BMS_VALUE { Index = 7, Value = 4.5 }), Wire.Bytes(new THIRD_PARTY_SMB_VALUE { Index = 3, nType = 1 }),
                Wire.Bytes(ch1), Wire.Bytes(new THIRD_PARTY_AUX_VALUE { Value = 101.5f }));

            Assert.Equal(2, feed.m_Channels.Count);
            var a = feed.m_Channels[0];
            Assert.Equal(0u, a.Channel);
            Assert.Equal(VelnorioCommandGetChannelDataFeed.ChannelStatus.Charge, a.Status);
            Assert.Equal("a.sdx", a.Schedule);
            Assert.Equal("t1", a.Testname);
            Assert.Equal(3.5f, a.Voltage);
            Assert.Equal(1.25f, a.Current);
            Assert.Equal(60, a.TestTime);
            Assert.Equal(new[] { 1f, 2f }, a.Auxs[0].Select(x => x.Value));
            Assert.Equal(0.5f, a.Auxs[0][0].dtValue);
            Assert.Equal(25f, a.Auxs[1].Single().Value);
            Assert.Null(a.Auxs[2]);
            Assert.Equal(7u, a.CAN.Single().nIndex);
            Assert.Equal(4.5, a.CAN.Single().Value);
            Assert.Equal(3u, a.SMB.Single().nIndex);
            Assert.Equal(1u, a.SMB.Single().nType);
            var b = feed.m_Channels[1];
            Assert.Equal(1u, b.Channel);
            Assert.Equal(VelnorioCommandGetChannelDataFeed.ChannelStatus.Rest, b.Status);
            Assert.Equal(4f, b.Voltage);
            Assert.Equal(101.5f, b.Auxs[2].Single().Value);
            Assert.Null(b.CAN);
        }

        [Fact]
        public void BrowseDirectoryReadsEveryEntry()
        {
            var folder = new DirFileInfo { Type = 1 };
            Wire.Text(folder.DirFileName, "Schedules");
            Wire.Text(folder.wcModified, "2024-01-02 03:04");
            var file = new DirFileInfo { Type = 0, dwSize = 1234 };
            Wire.Text(file.DirFileName, "a.sdx");

            var feed = Wire.Parse<VelnorioCommandBrowseDirectoryFeed>(VelnorioCommandCode.THIRD_PARTY_CMD_BROWSE_DIRECTORY_FEED,
                Wire.Bytes(new THIRD_PARTY_BROWSE_DIRECTORY_FEED { Result = 1, nDirFileCount = 2 }), Wire.Bytes(folder, file));

            Assert.Equal(VelnorioCommandBrowseDirectoryFeed.BROWSE_DIRECTORY_RESULT.CTI_BROWSE_DIRECTORY_SUCCESS, feed.Result);
            Assert.Equal(new[] { "Schedules", "a.sdx" }, feed.DirFileInfoList.Select(f => f.DirFileName));
            Assert.Equal(new uint[] { 1, 0 }, feed.DirFileInfoList.Select(f => f.Type));
            Assert.Equal("2024-01-02 03:04", feed.DirFileInfoList[0].wcModified);
            Assert.Equal(1234, feed.DirFileInfoList[1].dwSize);
        }

        [Fact]
        public void DownloadCarriesTheFileBytesAndTheirMd5()
        {
            byte[] data = Encoding.ASCII.GetBytes("line1\r\nline2\r\n");
            byte[] md5 = MD5.Create().ComputeHash(data);
            var head = new THIRD_PARTY_DOWNLOAD_FEED_CODE { Result = 1, DownloadTime = 12.5, uGeneralPackage = 1, ulFileLength = (ulong)data.Length };
            for (int i = 0; i < 16; i++)
                head.m_MD5[i] = md5[i];

            var feed = Wire.Parse<VelnorioCommandDownLoadFileFeed>(VelnorioCommandCode.THIRD_PARTY_CMD_DOWNLOAD_FEED_CODE, Wire.Bytes(head), data);

            Assert.Equal(VelnorioCommandDownLoadFileFeed.DOWNLOAD_RESULT.CTI_DOWNLOAD_SUCCESS, feed.Result);
            Assert.Equal(data, feed.byData);
            Assert.Equal(BitConverter.ToString(md5).Replace("-", "").ToLowerInvariant(), feed.m_MD5);
            Assert.Equal((ulong)data.Length, feed.dwFileLength);
            Assert.Equal(12.5, feed.DownloadTime);
        }

        [Fact]
        public void MetaVariablesAndMinimalistModeReadTheSameRecords()
        {
            byte[] payload = Wire.Concat(Wire.Bytes(new THIRD_PARTY_THIRD_PARTY_GET_META_VARIABLES_CODE_FEED_CODE { m_nMV_Total = 3 }),
                Wire.Bytes(new METAVARIABLE_DATA_CODE { m_Channel = 0, m_MV_MetaCode = 21, m_Value = 3.5f, m_MV_DataType = 1 },
                           new METAVARIABLE_DATA_CODE { m_Channel = 0, m_MV_MetaCode = 22, m_Value = 1.5f, m_MV_DataType = 1 },
                           new METAVARIABLE_DATA_CODE { m_Channel = 1, m_MV_MetaCode = 21, m_Value = 9f, m_MV_Error = 0x12 }));

            var mv = Wire.Parse<VelnorioCommandGetMetaVariablesFeed>(VelnorioCommandCode.THIRD_PARTY_CMD_GET_MV_VAULE_FEED_CODE, payload);
            Assert.Equal(new[] { 3.5f, 1.5f, 9f }, mv.MetaVariableInfos.Select(m => m.m_Value));
            Assert.Equal(new ushort[] { 0, 0, 1 }, mv.MetaVariableInfos.Select(m => m.m_Channel));
            Assert.Equal(new ushort[] { 21, 22, 21 }, mv.MetaVariableInfos.Select(m => m.m_MV_MetaCode));
            Assert.Equal(TE_DATA_TYPE.MP_DATA_TYPE_METAVALUE, mv.MetaVariableInfos[0].m_MV_DataType);
            Assert.Equal(VelnorioCommandGetMetaVariablesFeed.GET_MV_RESULT.CTI_GET_MV_METACODE_NOTEXIST, mv.MetaVariableInfos[2].m_MV_Error);

            var mini = Wire.Parse<VelnorioCommandGetChannelDataMinimalistModeFeed>(VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_MINIMALIST_MODE_INFO_FEED_CODE, payload);
            Assert.Equal(new uint[] { 0, 1 }, mini.m_Channels.Select(c => c.Channel));
            Assert.Equal(3.5f, mini.m_Channels[0].Voltage);
            Assert.Equal(1.5f, mini.m_Channels[0].Current);
            Assert.Equal(0f, mini.m_Channels[1].Voltage);
        }

        [Fact]
        public void ResumeDataByMetaVariablesWritesEachItemIntoItsField()
        {
            var r0 = new THIRD_PARTY_CHANNEL_RESUME_DATA_BY_META_VARIABLES { Channel = 2, channelCode = 9, StepNum = 4, testID = 77 };
            Wire.Text(r0.TestName, "run7");
            Wire.Text(r0.Schedule, "s.sdx");
            r0.metaVariables.dwordCount = 2;
            r0.metaVariables.qwordCount = 1;
            var r1 = new THIRD_PARTY_CHANNEL_RESUME_DATA_BY_META_VARIABLES { Channel = 5 };
            r1.metaVariables.qwordCount = 1;

            var feed = Wire.Parse<VelnorioCommandGetResumeDataFeed>(VelnorioCommandCode.THIRD_PARTY_CMD_GET_RESUME_DATA_BY_METAVARIABLES_FEED_CODE,
                Wire.Bytes(2u), Wire.Bytes(r0),
                Wire.Bytes(new METAVARIABLE_DWORD { MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_CycleIndex, u32Value = 12 },
                           new METAVARIABLE_DWORD { MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD1, fValue = 1.5f }),
                Wire.Bytes(new METAVARIABLE_QWORD { MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_TestTime, dValue = 3600.5 }),
                Wire.Bytes(r1),
                Wire.Bytes(new METAVARIABLE_QWORD { MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_ChargeCapacity, dValue = 2.25 }));

            Assert.Equal(new uint[] { 2, 5 }, feed.m_Channels.Select(c => c.Channel));
            var a = feed.m_Channels[0];
            Assert.Equal(9u, a.channelCode);
            Assert.Equal("run7", a.TestName);
            Assert.Equal("s.sdx", a.Schedule);
            Assert.Equal(77, a.ResumeData.TestID);
            Assert.Equal(4u, a.ResumeData.StepIndex);
            Assert.Equal(12u, a.ResumeData.Cycle);
            Assert.Equal(1.5f, a.ResumeData.MVUD1);
            Assert.Equal(3600.5, a.ResumeData.TestTime);
            Assert.Equal(2.25, feed.m_Channels[1].ResumeData.CCapacity);
            Assert.Equal(0, feed.m_Channels[1].ResumeData.TestTime);
        }

        [Fact]
        public void SerialNumberReplyCarriesItsResult()
        {
            var feed = Wire.Parse<VelnorioCommandGetSerialNumberFeed>(VelnorioCommandCode.THIRD_PARTY_GET_SERIAL_FEED_CODE,
                Wire.Bytes(new THIRD_PARTY_GET_SERIAL_FEED_BACK { m_dwGetSerialNum = 123456, m_btResult = 0x10 }));
            Assert.Equal(123456d, feed.SerialNum);
            Assert.Equal(VelnorioCommandGetSerialNumberFeed.ASSIGN_TOKEN.CTI_ASSIGN_ERROR, feed.Result);
        }

        [Fact]
        public void EveryReplyCodeReachesItsHandler()
        {
            VelnorioCommandCode[] codes =
            {
                VelnorioCommandCode.THIRD_PARTY_STOP_FEED_CODE, VelnorioCommandCode.THIRD_PARTY_LOGIN_FEED_CODE,
                VelnorioCommandCode.THIRD_PARTY_CMD_CONNECT_FEED_CODE, VelnorioCommandCode.THIRD_PARTY_GET_SERIAL_FEED_CODE,
                VelnorioCommandCode.THIRD_PARTY_JUMP_CHANNEL_FEED_CODE, VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_FEED_CODE,
                VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_SIMPLE_MODE_FEED_CODE, VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_MINIMALIST_MODE_INFO_FEED_CODE,
                VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_EX_FEED, VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_START_FEED,
                VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_RESUME_FEED, VelnorioCommandCode.THIRD_PARTY_CMD_SET_MV_VAULE_FEED_CODE,
                VelnorioCommandCode.THIRD_PARTY_CMD_ASSIGN_SDU_FEED, VelnorioCommandCode.THIRD_PARTY_CMD_ASSIGN_FILE_FEED,
                VelnorioCommandCode.THIRD_PARTY_CMD_BROWSE_DIRECTORY_FEED, VelnorioCommandCode.THIRD_PARTY_CMD_DOWNLOAD_FEED_CODE,
                VelnorioCommandCode.THIRD_PARTY_CMD_UPLOAD_FEED_CODE, VelnorioCommandCode.THIRD_PARTY_CMD_NEW_OR_DELETE_FEED_CODE,
                VelnorioCommandCode.HIRD_PARTY_CMD_NEW_FOLDER_FEED_CODE, VelnorioCommandCode.THIRD_PARTY_CMD_DELETE_FOLDER_FEED_CODE,
                VelnorioCommandCode.THIRD_PARTY_CMD_UPDATE_PARAMETER_FEED, VelnorioCommandCode.THIRD_PARTY_CMD_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT_FEED,
                VelnorioCommandCode.THIRD_PARTY_CMD_CHECK_FILE_FEED, VelnorioCommandCode.THIRD_PARTY_CMD_GET_START_DATA_FEED_CODE,
                VelnorioCommandCode.THIRD_PARTY_CMD_GET_RESUME_DATA_FEED_CODE, VelnorioCommandCode.THIRD_PARTY_CMD_GET_RESUME_DATA_BY_METAVARIABLES_FEED_CODE,
                VelnorioCommandCode.THIRD_PARTY_CMD_AUTOCALI_START_FEED_BACK_CODE, VelnorioCommandCode.THIRD_PARTY_CMD_SEND_MSG_TO_CTI_FEED_BACK_CODE,
                VelnorioCommandCode.THIRD_PARTY_CMD_UPDATE_MV_ADVANCED_FEED_CODE, VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_CONTINUE_FEED,
                VelnorioCommandCode.THIRD_PARTY_CMD_GET_MV_VAULE_FEED_CODE, VelnorioCommandCode.THIRD_PARTY_SET_INTERVALTIME_LOGDATA_FEEDBACK,
                VelnorioCommandCode.THIRD_PARTY_APPLY_UDP_COMMUNICATION_FEED_BACK,
            };
            var recorder = new Recorder();
            // ProcessCmd hands the get-meta-variables reply on only while PostGetMetaVariables waits for it
            typeof(VelnorioControl).GetField("m_waitUpdateAutoResetEvent", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(recorder, new AutoResetEvent(false));
            foreach (var code in codes)
            {
                recorder.Got = null;
                var cmd = Assert.Single(Wire.Read(new VelnorioMarshalProtocol(), Wire.Frame(code, new byte[16384])));
                recorder.ProcessCmd(cmd);
                Assert.True(recorder.Got != null && recorder.Got.dwCmd == code, code.ToString());
            }
        }

        class Recorder : VelnorioControl
        {
            public VelnorioCommand Got;
            public override void OnStopChannelFeedBack(VelnorioCommandStopChannelFeed cmd) => Got = cmd;
            public override void OnGetSerialNumberFeedBack(VelnorioCommandGetSerialNumberFeed cmd) => Got = cmd;
            public override void OnJumpChannelFeedBack(VelnorioCommandJumpChannelFeed cmd) => Got = cmd;
            public override void OnUserLoginFeedBack(VelnorioCommandLoginFeed cmd) => Got = cmd;
            public override void OnLogicConnectFeedBack(VelnorioCommandLogicConnectFeed cmd) => Got = cmd;
            public override void OnGetChannelsDataFeedBack(VelnorioCommandGetChannelDataFeed cmd) => Got = cmd;
            public override void OnGetStatusExtendInformationBack(VelnorioCommandGetChannelInfoExFeed cmd) => Got = cmd;
            public override void OnStartChannelFeedBack(VelnorioCommandStartChannelFeed cmd) => Got = cmd;
            public override void OnContinueChannelFeedBack(VelnorioCommandContinueChannelFeed cmd) => Got = cmd;
            public override void OnResumeChannelFeedBack(VelnorioCommandResumChanneleFeed cmd) => Got = cmd;
            public override void OnSetMetaVariableFeedBack(VelnorioCommandSetMetaVariableFeed cmd) => Got = cmd;
            public override void OnUpdateMetaVariableAdvancedFeedBack(VelnorioCommandUpdateMetaVariableAdvancedFeed cmd) => Got = cmd;
            public override void OnAssignScheduleFeedBack(VelnorioCommandAssignScheduleFeed cmd) => Got = cmd;
            public override void OnAssignFileFeedBack(VelnorioCommandAssignFileFeed cmd) => Got = cmd;
            public override void OnBrowseDirectoryBack(VelnorioCommandBrowseDirectoryFeed cmd) => Got = cmd;
            public override void OnDownLoadFileBack(VelnorioCommandDownLoadFileFeed cmd) => Got = cmd;
            public override void OnUpLoadFileBack(VelnorioCommandUpLoadFileFeed cmd) => Got = cmd;
            public override void OnCheckFileBack(VelnorioCommandCheckFileFeed cmd) => Got = cmd;
            public override void OnConvertToAnonymousOrNamedTOBack(VelnorioCommandConvertToAnonymousOrNamedTOFeed cmd) => Got = cmd;
            public override void OnUpdateParametersBack(VelnorioCommandUpdateParameterFeed cmd) => Got = cmd;
            public override void OnNewOrDeleteBack(VelnorioCommandNewOrDeleteFeed cmd) => Got = cmd;
            public override void OnNewFolderBack(VelnorioCommandNewFolderFeed cmd) => Got = cmd;
            public override void OnDeleteFileBack(VelnorioCommandDeleteFileFeed cmd) => Got = cmd;
            public override void OnGetStartDataBack(VelnorioCommandGetStartDataFeed cmd) => Got = cmd;
            public override void OnGetResumeDataBack(VelnorioCommandGetResumeDataFeed cmd) => Got = cmd;
            public override void OnStartAutomaticCalibrationBack(VelnorioCommandStartAutomaticCalibrationFeed cmd) => Got = cmd;
            public override void OnSendMsgToCTIBack(VelnorioCommandSendMsgToCTIFeed cmd) => Got = cmd;
            public override void OnGetMetaVariablesFeedBack(VelnorioCommandGetMetaVariablesFeed cmd) => Got = cmd;
            public override void OnGetChannelsDataSimpleModeFeedBack(VelnorioCommandGetChannelDataSimpleModeFeed cmd) => Got = cmd;
            public override void OnGetChannelsDataMinimalistModeFeedBack(VelnorioCommandGetChannelDataMinimalistModeFeed cmd) => Got = cmd;
            public override void OnApplyForUDPCommunicationFeedBack(VelnorioCommandApplyForUDPCommunicationFeed cmd) => Got = cmd;
            public override void OnSetIntervalTimeLogDataFeedBack(VelnorioCommandSetIntervalTimeLogDataFeed cmd) => Got = cmd;
        }
    }
}
