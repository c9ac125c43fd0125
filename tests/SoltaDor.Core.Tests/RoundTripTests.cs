using CtiStub;
using SoltaDor.Core.Control;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;
using ChannelStatus = SoltaDor.Core.VelnorioCommandGetChannelDataFeed.ChannelStatus;

namespace SoltaDor.Core.Tests
{
    /// <summary>
    /// A caller's session as the program joins it: a VelnorioClient connected to the CTI stand-in on a free loopback port,
    /// a VelnorioControlLabView listening on it, every reply its events bring queued in order.
    /// </summary>
    sealed class Session : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "cti-" + Guid.NewGuid().ToString("N"));
        public readonly CtiServer Server;
        public readonly VelnorioClient Client = new VelnorioClient();
        public readonly VelnorioControlLabView Lab = new VelnorioControlLabView();
        public readonly BlockingCollection<ConnectionChange> Connection = new BlockingCollection<ConnectionChange>();
        readonly BlockingCollection<VelnorioCommand> m_Replies = new BlockingCollection<VelnorioCommand>();

        public Session(bool login = true)
        {
            Server = new CtiServer(new Dictionary<string, string> { { "admin", "secret" } }, Root, 3, 4711);
            int port = Server.Start(0);
            Client.OnConnectionChanged += (s, e) => Connection.Add(new ConnectionChange(e.Connected, e.Exp));
            Lab.LoginFeedEvent += Add; Lab.LogicConnectFeedEvent += Add; Lab.GetSerialNumFeedEvent += Add;
            Lab.GetChannelFeedEvent += Add; Lab.GetChannelsDataSimpleModeFeedBackEvent += Add; Lab.GetChannelsDataMinimalistModeFeedBackEvent += Add;
            Lab.GetStatusExtendInformationFeedEvent += Add; Lab.AssignSchFeedBackEvent += Add; Lab.AssignFileFeedBackEvent += Add;
            Lab.StartFeedEvent += Add; Lab.StopFeedEvent += Add; Lab.JumpChannelFeedEvent += Add; Lab.ResumeFeedEvent += Add; Lab.ContinueFeedEvent += Add;
            Lab.GetStartDataFeedEvent += Add; Lab.GetResumeDataFeedEvent += Add; Lab.SetMVEvent += Add; Lab.UpdateMVADVEvent += Add;
            Lab.GetMetaVariablesFeedBackEvent += Add; Lab.UpdateParameterFeedEvent += Add; Lab.UpLoadFeedEvent += Add; Lab.BrowseFeedEvent += Add;
            Lab.DownLoadFeedEvent += Add; Lab.CheckFileFeedEvent += Add; Lab.NewFolderFeedEvent += Add; Lab.NewOrDeleteFeedEvent += Add;
            Lab.DeleteFileFeedEvent += Add; Lab.AutomaticCalibrationFeedEvent += Add; Lab.SendMsgToCTIFeedEvent += Add;
            Lab.ApplyForUDPCommunicationFeedBackEvent += Add; Lab.SetIntervalTimeLogDataFeedBackEvent += Add;
            Lab.Start();
            Lab.ListenSocketRecv(Client);
            Assert.Equal(0, Client.ConnectAsync("127.0.0.1", port, 3000, out int _));
            Assert.True(NextConnection().Connected);
            if (login)
                Assert.Equal(VelnorioCommandLoginFeed.LOGIN_RESULT.CTI_LOGIN_SUCCESS, Reply<VelnorioCommandLoginFeed>(() => Lab.PostUserLogin(Client, "admin", "secret")).Result);
        }

        void Add<T>(T cmd) where T : VelnorioCommand => m_Replies.Add(cmd);

        public ConnectionChange NextConnection()
        {
            Assert.True(Connection.TryTake(out ConnectionChange e, 5000), "no OnConnectionChanged");
            return e;
        }

        /// <summary>Sends a request and returns the reply its event brought.</summary>
        public T Reply<T>(Func<bool> post) where T : VelnorioCommand
        {
            Assert.True(post(), "not sent");
            Assert.True(m_Replies.TryTake(out VelnorioCommand cmd, 5000), "no reply");
            return Assert.IsType<T>(cmd);
        }

        /// <summary>Assigns a schedule with a capacity to a channel and starts a test on it.</summary>
        public void StartTest(ushort ch, string schedule, float capacity, string test)
        {
            Assert.Equal(VelnorioCommandAssignScheduleFeed.ASSIGN_TOKEN.CTI_ASSIGN_SUCCESS,
                Reply<VelnorioCommandAssignScheduleFeed>(() => Lab.PostAssignSchedule(Client, schedule, "bc", capacity, 1.5f, 0, 0, 0, false, ch)).Result);
            Assert.Equal(VelnorioCommandStartChannelFeed.START_TOKEN.CTI_START_SUCCESS,
                Reply<VelnorioCommandStartChannelFeed>(() => Lab.PostStartChannel(Client, test, new List<ushort> { ch })).Result);
        }

        public void Dispose()
        {
            Client.ShutDown();
            Lab.Exit();
            Server.Stop();
            Directory.Delete(Root, true);
        }
    }

    struct ConnectionChange
    {
        public readonly bool Connected;
        public readonly Exception Exp;
        public ConnectionChange(bool connected, Exception exp) { Connected = connected; Exp = exp; }
    }

    /// <summary>Connection, login, channel data, schedule control, meta variables, files, calibration and UDP through VelnorioClient and VelnorioControlLabView against the CTI stand-in.</summary>
    public class RoundTripTests
    {
        [Fact]
        public void ConnectAndShutDownRaiseOnConnectionChanged()
        {
            using (var s = new Session(login: false))
            {
                s.Client.ShutDown();
                // under Mono the closed socket's pending receive may report its own disconnection first
                ConnectionChange e;
                do
                {
                    e = s.NextConnection();
                    Assert.False(e.Connected);
                } while (e.Exp != null);
                Assert.False(s.Client.IsConnected());
            }

            // nobody listens on a port the stand-in had and gave back
            var server = new CtiServer(new Dictionary<string, string>(), Path.GetTempPath(), 0, 0);
            int port = server.Start(0);
            server.Stop();
            var client = new VelnorioClient();
            var changes = new BlockingCollection<ConnectionChange>();
            client.OnConnectionChanged += (c, e) => changes.Add(new ConnectionChange(e.Connected, e.Exp));
            Assert.Equal(0, client.ConnectAsync("127.0.0.1", port, 3000, out int _));
            Assert.True(changes.TryTake(out var refused, 5000));
            Assert.False(refused.Connected);
            Assert.NotNull(refused.Exp);
        }

        [Fact]
        public void LoginRefusesAWrongPasswordThenLogicConnectAndSerialNumber()
        {
            using (var s = new Session(login: false))
            {
                Assert.Equal(VelnorioCommandLoginFeed.LOGIN_RESULT.CTI_LOGIN_FAILED,
                    s.Reply<VelnorioCommandLoginFeed>(() => s.Lab.PostUserLogin(s.Client, "admin", "wrong")).Result);
                var login = s.Reply<VelnorioCommandLoginFeed>(() => s.Lab.PostUserLogin(s.Client, "admin", "secret"));
                Assert.Equal(VelnorioCommandLoginFeed.LOGIN_RESULT.CTI_LOGIN_SUCCESS, login.Result);
                Assert.Equal(3u, login.ChannelNum);
                Assert.Equal("4711", login.SN);
                Assert.Equal("admin", login.NickName);

                var connect = s.Reply<VelnorioCommandLogicConnectFeed>(() => s.Lab.PostLogicConnect(s.Client, true));
                Assert.Equal(1u, connect.dwSetKickOut);
                Assert.Equal(1u, connect.dwConnectResult);
                var serial = s.Reply<VelnorioCommandGetSerialNumberFeed>(() => s.Lab.PostGetSerialNumber(s.Client));
                Assert.Equal(4711d, serial.SerialNum);
                Assert.Equal(VelnorioCommandGetSerialNumberFeed.ASSIGN_TOKEN.CTI_GET_SERIAL_SUCCESS, serial.Result);
            }
        }

        [Fact]
        public void ChannelDataInEveryModeShowsTheRunningChannel()
        {
            using (var s = new Session())
            {
                Assert.Equal(VelnorioCommandUpdateParameterFeed.UPDATE_TOKEN.CTI_UPDATE_SUCCESS, s.Reply<VelnorioCommandUpdateParameterFeed>(() =>
                    s.Lab.PostUpdateParameters(s.Client, new List<ushort> { 1 }, false, new SortedDictionary<ushort, double> { { 0, 2.5 }, { 2, 4.2 } })).Result);
                s.StartTest(1, "a.sdx", 2f, "t1");

                var full = s.Reply<VelnorioCommandGetChannelDataFeed>(() => s.Lab.PostGetAllChannels(s.Client)).m_Channels;
                Assert.Equal(new uint[] { 0, 1, 2 }, full.Select(c => c.Channel));
                Assert.Equal(new[] { ChannelStatus.Idle, ChannelStatus.Charge, ChannelStatus.Idle }, full.Select(c => c.Status).ToArray());
                Assert.Equal("a.sdx", full[1].Schedule);
                Assert.Equal("t1", full[1].Testname);
                Assert.Equal("bc", full[1].Barcode);
                Assert.Equal("Step 1 Cycle 1", full[1].StepAndCycle);
                Assert.Equal(new[] { 0f, 2f, 0f }, full.Select(c => c.Current));
                Assert.Equal(3.2f, full[1].Voltage, 3);

                var simple = s.Reply<VelnorioCommandGetChannelDataSimpleModeFeed>(() =>
                    s.Lab.PostGetChannelsDataSimpleMode(s.Client, -1, VelnorioCommandGetChannelDataSimpleModeFeed.GET_CHANNEL_TYPE.RUNNING)).m_Channels;
                Assert.Equal(1u, simple.Single().Channel);
                Assert.Equal(2f, simple.Single().Current);

                var minimalist = s.Reply<VelnorioCommandGetChannelDataMinimalistModeFeed>(() => s.Lab.PostGetChannelsDataMminimalistMode(s.Client)).m_Channels;
                Assert.Equal(new uint[] { 0, 1, 2 }, minimalist.Select(c => c.Channel));
                Assert.Equal(new[] { 3f, 3.2f, 3.2f }, minimalist.Select(c => c.Voltage).Select(v => (float)Math.Round(v, 3)));
                Assert.Equal(2f, minimalist[1].Current);

                var ex = s.Reply<VelnorioCommandGetChannelInfoExFeed>(() => s.Lab.PostGetChannelInfoEx(s.Client, 1)).m_Channels.Single();
                Assert.Equal(1, ex.ChannelIndex);
                Assert.Equal(2.5, ex.TestObjectInfo.NorminalCapacity);
                Assert.Equal(4.2, ex.TestObjectInfo.MaxVoltageCharge, 5);
            }
        }

        [Fact]
        public void ScheduleControlStartsOnlyAnAssignedChannelAndStopsResumesAndJumpsIt()
        {
            using (var s = new Session())
            {
                var channels = new List<ushort> { 2 };
                var refused = s.Reply<VelnorioCommandStartChannelFeed>(() => s.Lab.PostStartChannel(s.Client, "t2", channels));
                Assert.Equal(2, refused.Channel);
                Assert.Equal(VelnorioCommandStartChannelFeed.START_TOKEN.CTI_START_NO_SCHEDULE_ASSIGNED, refused.Result);
                var file = s.Reply<VelnorioCommandAssignFileFeed>(() => s.Lab.PostAssignFile(s.Client, "none.sdx", false, VelnorioCommandAssignFileFeed.EFileKind.Schedule, channels));
                Assert.Equal(VelnorioCommandAssignFileFeed.ASSIGN_TOKEN.CTI_ASSIGN_FAILED, file.Result);
                Assert.Equal(new List<int> { 2 }, file.ChanListResultPairs[VelnorioCommandAssignFileFeed.ASSIGN_TOKEN.CTI_ASSIGN_FILE_NOT_FIND_ERROR]);

                s.StartTest(2, "b.sdx", 1f, "t2");
                Assert.Equal(VelnorioCommandJumpChannelFeed.JUMP_TOKEN.CTI_JUMP_SUCCESS, s.Reply<VelnorioCommandJumpChannelFeed>(() => s.Lab.PostJumpChannel(s.Client, 3, 2)).Result);
                Assert.Equal(VelnorioCommandStopChannelFeed.STOP_TOKEN.SUCCESS, s.Reply<VelnorioCommandStopChannelFeed>(() => s.Lab.PostStopChannel(s.Client, 2, false)).Result);
                Assert.Equal(VelnorioCommandStopChannelFeed.STOP_TOKEN.STOP_NOT_RUNNING, s.Reply<VelnorioCommandStopChannelFeed>(() => s.Lab.PostStopChannel(s.Client, 2, false)).Result);
                Assert.Equal(VelnorioCommandResumChanneleFeed.RESUME_TOKEN.RESUME_SUCCESS, s.Reply<VelnorioCommandResumChanneleFeed>(() => s.Lab.PostResumeChannel(s.Client, false, 2)).Result);
                Assert.Equal(VelnorioCommandContinueChannelFeed.CONTINUE_TOKEN.CTI_CONTINUE_CHANNEL_RUNNING,
                    s.Reply<VelnorioCommandContinueChannelFeed>(() => s.Lab.PostContinueChannel(s.Client, channels)).Result);

                var start = s.Reply<VelnorioCommandGetStartDataFeed>(() => s.Lab.PostGetStartData(s.Client, channels)).m_Channels.Single();
                Assert.Equal("b.sdx", start.Schedule);
                Assert.Equal(1.5f, start.fMV_UD1);
                var resume = s.Reply<VelnorioCommandGetResumeDataFeed>(() => s.Lab.PostGetResumeData(s.Client, channels)).m_Channels.Single();
                Assert.Equal("t2", resume.TestName);
                Assert.Equal(3u, resume.ResumeData.StepIndex);

                // start ex has no reply event: the channel data shows it
                Assert.Equal(VelnorioCommandStopChannelFeed.STOP_TOKEN.SUCCESS, s.Reply<VelnorioCommandStopChannelFeed>(() => s.Lab.PostStopChannel(s.Client, 2, true)).Result);
                Assert.True(s.Lab.PostStartChannelEx(s.Client, new List<StartResumeEx> { new StartResumeEx { channelIndex = 2, TestNames = "t3", Schedules = "c.sdx", nSelectSteps = 4, Cycle = 2, TestTime = 100 } }, "me", ""));
                var byMetaVariables = s.Reply<VelnorioCommandGetResumeDataFeed>(() => s.Lab.PostGetResumeData(s.Client, channels, VelnorioCommandLoginFeed.CTI_VERSION.Pro8_2)).m_Channels.Single();
                Assert.Equal("t3", byMetaVariables.TestName);
                Assert.Equal("me", byMetaVariables.Createor);
                Assert.Equal(4u, byMetaVariables.ResumeData.StepIndex);
                Assert.Equal(2u, byMetaVariables.ResumeData.Cycle);
                Assert.InRange(byMetaVariables.ResumeData.TestTime, 100, 110);
            }
        }

        [Fact]
        public void MetaVariablesSetAndUpdatedAreReadBack()
        {
            using (var s = new Session())
            {
                Assert.Equal(VelnorioCommandSetMetaVariableFeed.SET_MV_RESULT.CTI_SET_MV_SUCCESS,
                    s.Reply<VelnorioCommandSetMetaVariableFeed>(() => s.Lab.PostSetMetaVariable(s.Client, 1, 1, 52, 1, 2.5f)).Result);
                var update = s.Reply<VelnorioCommandUpdateMetaVariableAdvancedFeed>(() => s.Lab.PostUpdateMetaVariableAdvanced(s.Client,
                    new List<MetaVariableInfo> { new MetaVariableInfo { m_ChannelIndexInGlobal = 1, m_MV_MetaCode = 53, m_fMV_Value = 7f } }, out int _));
                Assert.Equal(VelnorioCommandUpdateMetaVariableAdvancedFeed.SET_MV_RESULT.CTI_SET_MV_SUCCESS, update.Result);

                var asked = new ushort[] { 52, 53, 999 }.Select(code => new VelnorioCommandGetMetaVariablesFeed.MetaVariableInfo { m_Channel = 1, m_MV_MetaCode = code }).ToList();
                var got = s.Reply<VelnorioCommandGetMetaVariablesFeed>(() => s.Lab.PostGetMetaVariables(s.Client, asked, out int error) && error == 0).MetaVariableInfos;
                Assert.Equal(new[] { 2.5f, 7f, 0f }, got.Select(m => m.m_Value));
                Assert.Equal(new[] { VelnorioCommandGetMetaVariablesFeed.GET_MV_RESULT.CTI_GET_MV_SUCCESS, VelnorioCommandGetMetaVariablesFeed.GET_MV_RESULT.CTI_GET_MV_SUCCESS,
                    VelnorioCommandGetMetaVariablesFeed.GET_MV_RESULT.CTI_GET_MV_METACODE_NOTEXIST }, got.Select(m => m.m_MV_Error).ToArray());
            }
        }

        [Fact]
        public void AnUploadedFileIsBrowsedDownloadedCheckedAndDeleted()
        {
            using (var s = new Session())
            {
                byte[] data = Encoding.UTF8.GetBytes("step 1: charge 1C to 4.2 V\nstep 2: rest 10 min\n");
                Assert.Equal(VelnorioCommandNewFolderFeed.RESULT_TYPE.CTI_NEW_SUCCESS, s.Reply<VelnorioCommandNewFolderFeed>(() => s.Lab.PostNewFolder(s.Client, "Sch")).Result);
                Assert.Equal(VelnorioCommandUpLoadFileFeed.UPLOAD_RESULT.CTI_UPLOAD_SUCCESS,
                    s.Reply<VelnorioCommandUpLoadFileFeed>(() => s.Lab.PostUpLoadFile(s.Client, "Sch\\a.sdx", data, 1, 1, 0)).Result);

                var browse = s.Reply<VelnorioCommandBrowseDirectoryFeed>(() => s.Lab.PostBrowseDirectory(s.Client, "Sch"));
                Assert.Equal(VelnorioCommandBrowseDirectoryFeed.BROWSE_DIRECTORY_RESULT.CTI_BROWSE_DIRECTORY_SUCCESS, browse.Result);
                Assert.Equal("a.sdx", browse.DirFileInfoList.Single().DirFileName);
                Assert.Equal(data.Length, browse.DirFileInfoList.Single().dwSize);

                var download = s.Reply<VelnorioCommandDownLoadFileFeed>(() => s.Lab.PostDownLoadFile(s.Client, "Sch/a.sdx", 2));
                Assert.Equal(VelnorioCommandDownLoadFileFeed.DOWNLOAD_RESULT.CTI_DOWNLOAD_SUCCESS, download.Result);
                Assert.Equal(data, download.byData);
                Assert.Equal(string.Concat(MD5.Create().ComputeHash(data).Select(b => b.ToString("x2"))), download.m_MD5);
                Assert.Equal(VelnorioCommandCheckFileFeed.CHECKFILE_TOKEN.CTI_FILE_EXISTS, s.Reply<VelnorioCommandCheckFileFeed>(() => s.Lab.PostCheckFile(s.Client, "Sch/a.sdx")).Result);

                Assert.Equal(VelnorioCommandDeleteFileFeed.DELETE_RESULT.CTI_DELETE_SUCCESS, s.Reply<VelnorioCommandDeleteFileFeed>(() => s.Lab.PostDeleteFile(s.Client, "Sch/a.sdx")).Result);
                Assert.Equal(VelnorioCommandCheckFileFeed.CHECKFILE_TOKEN.CTI_FILE_NONEXISTS, s.Reply<VelnorioCommandCheckFileFeed>(() => s.Lab.PostCheckFile(s.Client, "Sch/a.sdx")).Result);
                Assert.Equal(VelnorioCommandNewOrDeleteFeed.NEW_OR_DELETE_RESULT.CTI_DELETE_SUCCESS,
                    s.Reply<VelnorioCommandNewOrDeleteFeed>(() => s.Lab.PostNewOrDelete(s.Client, "Sch", VelnorioCommandNewOrDeleteFeed.NEW_OR_DELETE_TYPE.CTI_DELETE)).Result);
                Assert.Equal(VelnorioCommandBrowseDirectoryFeed.BROWSE_DIRECTORY_RESULT.CTI_BROWSE_DIRECTORY_FAILED,
                    s.Reply<VelnorioCommandBrowseDirectoryFeed>(() => s.Lab.PostBrowseDirectory(s.Client, "..")).Result);
            }
        }

        [Fact]
        public void CalibrationMessageUdpAndIntervalAnswerForTheValuesGiven()
        {
            using (var s = new Session())
            {
                Assert.Equal(VelnorioCommandStartAutomaticCalibrationFeed.AUTOCALI_START_RESULT.CTI_AUTOCALI_START_SUCCESS,
                    s.Reply<VelnorioCommandStartAutomaticCalibrationFeed>(() => s.Lab.PostStartAutomaticCalibration(s.Client)).Result);
                Assert.Equal(VelnorioCommandSendMsgToCTIFeed.SEND_MSG_TO_CTI_RESULT.SEND_MSG_TO_CTI_SUCCESS,
                    s.Reply<VelnorioCommandSendMsgToCTIFeed>(() => s.Lab.PostSendMsgToCTI(s.Client, "hello CTI")).Result);
                Assert.Equal("hello CTI", s.Server.Messages.Single());

                var apply = new List<CMetavariableDataCodeApply>
                {
                    new CMetavariableDataCodeApply { m_ChannelIndexInGlobal = 0, m_MV_MetaCode = 21 },
                    new CMetavariableDataCodeApply { m_ChannelIndexInGlobal = 9, m_MV_MetaCode = 22 }
                };
                var udp = s.Reply<VelnorioCommandApplyForUDPCommunicationFeed>(() => s.Lab.PostApplyForUDPCommunication(s.Client, 9000, "127.0.0.1", apply)).MetaVariableInfos;
                Assert.Equal(new ushort[] { 0, 9 }, udp.Select(m => m.IVChannelGlobal));
                Assert.Equal(new ushort[] { 21, 22 }, udp.Select(m => m.MetaCode));
                Assert.Equal(new[] { VelnorioCommandApplyForUDPCommunicationFeed.APPLY_UDP_COMMUNICATIO_RESULT.CTI_APPLY_UDP_COMMUNICATIO_SUCCESS,
                    VelnorioCommandApplyForUDPCommunicationFeed.APPLY_UDP_COMMUNICATIO_RESULT.CTI_APPLY_UDP_COMMUNICATIO_CHANNEL_INDEX_ERROR }, udp.Select(m => m.Error).ToArray());
                Assert.Equal("127.0.0.1", udp[0].MCUIP);

                var interval = s.Reply<VelnorioCommandSetIntervalTimeLogDataFeed>(() => s.Lab.PostSetIntervalTimeLogData(s.Client, 0.5f));
                Assert.Equal(VelnorioCommandSetIntervalTimeLogDataFeed.SET_INTERVAL_TIME_LOG_DATA_RESULT.SET_INTERVALTIME_LOGDATA_SUCCESS, interval.Result);
                Assert.Contains("0.5", interval.Message);
                Assert.Equal(VelnorioCommandSetIntervalTimeLogDataFeed.SET_INTERVAL_TIME_LOG_DATA_RESULT.SET_INTERVALTIME_LOGDATA_FAILED,
                    s.Reply<VelnorioCommandSetIntervalTimeLogDataFeed>(() => s.Lab.PostSetIntervalTimeLogData(s.Client, 0f)).Result);
            }
        }
    }
}
