// A caller of SoltaDor.Core: connects a VelnorioClient to the test-control server (CTI), listens on it with a
// VelnorioControlLabView and walks the requests, printing the fields of each reply its event brings.
using SoltaDor.Core;
using SoltaDor.Core.Control;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace SoltaDorCoreExample
{
    static class Program
    {
        static readonly AutoResetEvent Replied = new AutoResetEvent(false);

        static void Show(string line) => Show(new[] { line });

        // the lines of one reply, printed before the next request
        static void Show(IEnumerable<string> lines)
        {
            foreach (string line in lines)
                Console.WriteLine("  " + line);
            Replied.Set();
        }

        // sends one request and waits for the reply its event prints
        static void Ask(string what, Func<bool> post)
        {
            Console.WriteLine("> " + what);
            Replied.Reset();
            if (!post())
                Console.WriteLine("  not sent");
            else if (!Replied.WaitOne(5000))
                Console.WriteLine("  no reply");
        }

        static string Channels<T>(IDictionary<T, List<int>> pairs) =>
            string.Join("; ", pairs.Select(p => p.Key + ": channels " + string.Join(",", p.Value)));

        static int Main(string[] args)
        {
            if (args.Length != 8 || !int.TryParse(args[1], out int port) || !ushort.TryParse(args[4], out ushort ch) || !float.TryParse(args[7], out float capacity))
            {
                Console.Error.WriteLine("usage: SoltaDorCoreExample <address> <port> <user> <password> <channel> <schedule> <test name> <capacity Ah>");
                return 2;
            }
            string address = args[0], user = args[2], password = args[3], schedule = "Schedules/" + args[5], testName = args[6];
            var channels = new List<ushort> { ch };

            // 11. connect, with OnConnectionChanged
            var client = new VelnorioClient();
            var connection = new AutoResetEvent(false);
            client.OnConnectionChanged += (s, e) => { Console.WriteLine("  connection changed: connected {0}, {1}", e.Connected, e.addr); connection.Set(); };
            Console.WriteLine("> connect to {0}:{1}", address, port);
            int rc = client.ConnectAsync(address, port, 5000, out int error);
            if (rc != 0 || !connection.WaitOne(5000) || !client.IsConnected())
            {
                Console.WriteLine("  not connected: {0}, socket error {1}", rc, error);
                return 1;
            }

            var lab = new VelnorioControlLabView();
            VelnorioCommandLoginFeed login = null;
            byte[] uploaded = Encoding.UTF8.GetBytes("schedule " + args[5] + " for test " + testName + ", " + capacity + " Ah\n");
            lab.LoginFeedEvent += c => { login = c; Show(string.Format("login {0}: SN {1}, nick name {2}, {3} channels, version {4}, allowed to control {5}", c.Result, c.SN, c.NickName, c.ChannelNum, c.Version, c.IsAllowToControl)); };
            lab.LogicConnectFeedEvent += c => Show(string.Format("logic connect: kick out {0}, result {1}", c.dwSetKickOut, c.dwConnectResult));
            lab.GetSerialNumFeedEvent += c => Show(string.Format("serial number {0}: {1}", c.SerialNum, c.Result));
            lab.GetChannelFeedEvent += c => Show(c.m_Channels.Select(i => string.Format("channel {0}: {1}, schedule '{2}', test '{3}', '{4}', barcode '{5}', {6:0.000} V, {7:0.000} A, {8:0.0} s, exit '{9}'",
                i.Channel, i.Status, i.Schedule, i.Testname, i.StepAndCycle, i.Barcode, i.Voltage, i.Current, i.TestTime, i.ExitCondition)));
            lab.GetChannelsDataSimpleModeFeedBackEvent += c => Show(c.m_Channels.Select(i => string.Format("channel {0} (simple): {1}, {2:0.000} V, {3:0.000} A, test time {4:0.0} s, step time {5:0.0} s", i.Channel, i.Status, i.Voltage, i.Current, i.TestTime, i.StepTime)));
            lab.GetChannelsDataMinimalistModeFeedBackEvent += c => Show(c.m_Channels.Select(i => string.Format("channel {0} (minimalist): {1:0.000} V, {2:0.000} A", i.Channel, i.Voltage, i.Current)));
            lab.GetStatusExtendInformationFeedEvent += c => Show(c.m_Channels.Select(i => string.Format("channel {0} (extended): chart '{1}', test object '{2}', nominal capacity {3:0.###}, max voltage {4:0.###}, auto calculate {5}",
                i.ChannelIndex, i.ChartName, i.TestObjectInfo.TestObjectName, i.TestObjectInfo.NorminalCapacity, i.TestObjectInfo.MaxVoltageCharge, i.TestObjectInfo.IsAutoCalculate)));
            lab.AssignSchFeedBackEvent += c => Show(string.Format("assign schedule, channel {0}: {1}", c.Channel, c.Result));
            lab.AssignFileFeedBackEvent += c => Show(string.Format("assign file: {0} ({1}) '{2}'", c.Result, Channels(c.ChanListResultPairs), c.Reason));
            lab.StartFeedEvent += c => Show(string.Format("start, channel {0}: {1}", c.Channel, c.Result));
            lab.StopFeedEvent += c => Show(string.Format("stop, channel {0}: {1}", c.Channel, c.Result));
            lab.JumpChannelFeedEvent += c => Show(string.Format("jump, channel {0}: {1}", c.errorChannel, c.Result));
            lab.ContinueFeedEvent += c => Show(string.Format("continue, channel {0}: {1}", c.Channel, c.Result));
            lab.ResumeFeedEvent += c => Show(string.Format("resume, channel {0}: {1}", c.Channel, c.Result));
            lab.GetStartDataFeedEvent += c => Show(c.m_Channels.Select(i => string.Format("start data, channel {0}: schedule '{1}', UD1 {2}, UD2 {3}", i.Channel, i.Schedule, i.fMV_UD1, i.fMV_UD2)));
            lab.GetResumeDataFeedEvent += c => Show(c.m_Channels.Select(i => string.Format("resume data, channel {0}: test '{1}', schedule '{2}', creator '{3}', step {4}, cycle {5}, test time {6:0.0} s, UD1 {7}, UD3 {8}",
                i.Channel, i.TestName, i.Schedule, i.Createor, i.ResumeData.StepIndex, i.ResumeData.Cycle, i.ResumeData.TestTime, i.ResumeData.MVUD1, i.ResumeData.MVUD3)));
            lab.SetMVEvent += c => Show(string.Format("set meta variable, channel {0}: {1}", c.Channel, c.Result));
            lab.UpdateMVADVEvent += c => Show(string.Format("update meta variables, channel {0}: {1}", c.Channel, c.Result));
            lab.GetMetaVariablesFeedBackEvent += c => Show(c.MetaVariableInfos.Select(i => string.Format("meta variable {0} of channel {1}: {2} ({3})", i.m_MV_MetaCode, i.m_Channel, i.m_Value, i.m_MV_Error)));
            lab.UpdateParameterFeedEvent += c => Show(string.Format("update parameters: {0} '{1}'", c.Result, c.Reason));
            lab.ConvertToAnonymousOrNamedTOFeedEvent += c => Show(string.Format("convert test object: {0} ({1}) '{2}'", c.Result, Channels(c.ResultChanListPairs), c.Reason));
            lab.NewFolderFeedEvent += c => Show("new folder: " + c.Result);
            lab.NewOrDeleteFeedEvent += c => Show("new or delete: " + c.Result);
            lab.DeleteFileFeedEvent += c => Show("delete: " + c.Result);
            lab.UpLoadFeedEvent += c => Show(string.Format("upload: {0}, package {1} of {2}, time {3}", c.Result, c.uPackageIndex, c.uGeneralPackage, c.UploadTime));
            lab.BrowseFeedEvent += c => Show(string.Format("browse: {0}: {1}", c.Result, string.Join(", ", c.DirFileInfoList.Select(f => (f.Type == 1 ? "folder " : "file ") + f.DirFileName + " " + f.dwSize + " bytes"))));
            lab.CheckFileFeedEvent += c => Show(string.Format("check file: {0} '{1}' '{2}'", c.Result, c.FilePath, c.Reason));
            lab.DownLoadFeedEvent += c => Show(string.Format("download: {0}, {1} bytes, MD5 {2}, same bytes as uploaded: {3}", c.Result, c.dwFileLength, c.m_MD5, c.byData.SequenceEqual(uploaded)));
            lab.AutomaticCalibrationFeedEvent += c => Show("automatic calibration: " + c.Result);
            lab.SendMsgToCTIFeedEvent += c => Show("message: " + c.Result);
            lab.ApplyForUDPCommunicationFeedBackEvent += c => Show(c.MetaVariableInfos.Select(i => string.Format("UDP meta variable {0} of channel {1}: {2} from {3}", i.MetaCode, i.IVChannelGlobal, i.Error, i.MCUIP)));
            lab.SetIntervalTimeLogDataFeedBackEvent += c => Show(string.Format("log data interval: {0} '{1}'", c.Result, c.Message));
            lab.Start();
            lab.ListenSocketRecv(client);

            // 12. login (a wrong password first), logic connect, serial number
            Ask("login as " + user + " with a wrong password", () => lab.PostUserLogin(client, user, password + "?"));
            Ask("login as " + user, () => lab.PostUserLogin(client, user, password));
            if (login == null || login.Result != VelnorioCommandLoginFeed.LOGIN_RESULT.CTI_LOGIN_SUCCESS)
                return 1;
            Ask("logic connect, kicking out others", () => lab.PostLogicConnect(client, true));
            Ask("serial number", () => lab.PostGetSerialNumber(client));

            // 16. files on the server
            Ask("new folder Schedules", () => lab.PostNewFolder(client, "Schedules"));
            Ask("upload " + schedule, () => lab.PostUpLoadFile(client, schedule, uploaded, 1.5, 1, 0));
            Ask("browse Schedules", () => lab.PostBrowseDirectory(client, "Schedules"));
            Ask("check file " + schedule, () => lab.PostCheckFile(client, schedule));
            Ask("download " + schedule, () => lab.PostDownLoadFile(client, schedule, 2.5));
            Ask("new Scratch", () => lab.PostNewOrDelete(client, "Scratch", VelnorioCommandNewOrDeleteFeed.NEW_OR_DELETE_TYPE.CTI_NEW));
            Ask("delete Scratch", () => lab.PostDeleteFile(client, "Scratch"));
            Ask("delete Scratch again", () => lab.PostNewOrDelete(client, "Scratch", VelnorioCommandNewOrDeleteFeed.NEW_OR_DELETE_TYPE.CTI_DELETE));
            Ask("browse ../ (outside the root)", () => lab.PostBrowseDirectory(client, "../"));

            // 14. schedule control; 13. channel data; 15. meta variables and parameters
            Ask("start channel " + ch + " before a schedule is assigned", () => lab.PostStartChannel(client, testName, channels));
            Ask("assign schedule " + schedule + " to channel " + ch, () => lab.PostAssignSchedule(client, schedule, "Cell-" + ch, capacity, capacity, 0f, 0f, 0f, false, ch));
            Ask("assign file " + schedule + " as the schedule of channel " + ch, () => lab.PostAssignFile(client, schedule, false, VelnorioCommandAssignFileFeed.EFileKind.Schedule, channels));
            Ask("update parameters of channel " + ch + ": nominal capacity " + capacity + ", max voltage 4.2",
                () => lab.PostUpdateParameters(client, channels, false, new SortedDictionary<ushort, double> { { 0, capacity }, { 2, 4.2 } }));
            Ask("convert channel " + ch + " to an anonymous test object", () => lab.PostConvertToAnonymousOrNamedTO(client, true, false, channels));
            Ask("extended info of channel " + ch, () => lab.PostGetChannelInfoEx(client, ch, VelnorioCommandGetChannelInfoExFeed.GET_CHANNEL_TYPE.ALLCHANNEL));
            Ask("automatic calibration while no channel runs", () => lab.PostStartAutomaticCalibration(client));
            Ask("start '" + testName + "' on channel " + ch, () => lab.PostStartChannel(client, testName, channels));
            Thread.Sleep(1000);
            Ask("channel data (full)", () => lab.PostGetAllChannels(client));
            Ask("jump channel " + ch + " to step 2", () => lab.PostJumpChannel(client, 2, ch));
            Ask("set UD2 of channel " + ch + " to " + (2 * capacity), () => lab.PostSetMetaVariable(client, ch, 1, 53, 1, 2 * capacity));
            Ask("update UD3 and UD4 of channel " + ch, () => lab.PostUpdateMetaVariableAdvanced(client, new List<MetaVariableInfo>
            {
                new MetaVariableInfo { m_ChannelIndexInGlobal = ch, m_MV_MetaCode = 54, m_fMV_Value = 3 * capacity },
                new MetaVariableInfo { m_ChannelIndexInGlobal = ch, m_MV_MetaCode = 55, m_fMV_Value = 4 * capacity }
            }, out int _));
            Ask("get UD1-UD4, voltage and the unknown code 999 of channel " + ch, () => lab.PostGetMetaVariables(client,
                new ushort[] { 52, 53, 54, 55, 21, 999 }.Select(code => new VelnorioCommandGetMetaVariablesFeed.MetaVariableInfo { m_Channel = ch, m_MV_MetaCode = code, m_MV_DataType = TE_DATA_TYPE.MP_DATA_TYPE_METAVALUE }).ToList(), out int _));
            Ask("start data of channel " + ch, () => lab.PostGetStartData(client, channels));
            Ask("channel data (simple mode)", () => lab.PostGetChannelsDataSimpleMode(client));
            Ask("stop channel " + ch, () => lab.PostStopChannel(client, ch, false));
            Ask("stop channel " + ch + " again", () => lab.PostStopChannel(client, ch, false));
            Ask("resume channel " + ch, () => lab.PostResumeChannel(client, false, ch));
            Ask("stop channel " + ch, () => lab.PostStopChannel(client, ch, false));
            Ask("continue channel " + ch, () => lab.PostContinueChannel(client, channels));
            Ask("resume channel " + ch + " while it runs", () => lab.PostResumeChannel(client, false, ch));
            Ask("resume data of channel " + ch, () => lab.PostGetResumeData(client, channels));
            Ask("channel data (minimalist mode)", () => lab.PostGetChannelsDataMminimalistMode(client));
            Ask("automatic calibration while channel " + ch + " runs", () => lab.PostStartAutomaticCalibration(client));

            // start ex, resume ex and resume by meta variables bring no reply event: the channel data shows them
            var ex = new StartResumeEx { channelIndex = ch, TestNames = testName + "-ex", Schedules = schedule, nSelectSteps = 3, Cycle = 2, TestTime = 100, MVUD1 = capacity };
            Ask("stop channel " + ch, () => lab.PostStopChannel(client, ch, false));
            Console.WriteLine("> start ex on channel {0} at step 3, cycle 2, 100 s", ch);
            lab.PostStartChannelEx(client, new List<StartResumeEx> { ex }, user, "started at step 3");
            Ask("channel data (simple mode) of channel " + ch, () => lab.PostGetChannelsDataSimpleMode(client, (short)ch));
            Ask("stop channel " + ch, () => lab.PostStopChannel(client, ch, false));
            ex.nSelectSteps = 4; ex.TestTime = 200;
            Console.WriteLine("> resume ex on channel {0} at step 4, 200 s", ch);
            lab.PostResumeChannelEx(client, new List<StartResumeEx> { ex });
            Ask("channel data (simple mode) of channel " + ch, () => lab.PostGetChannelsDataSimpleMode(client, (short)ch));
            Ask("stop channel " + ch, () => lab.PostStopChannel(client, ch, false));
            ex.nSelectSteps = 5; ex.Cycle = 3; ex.MVUD3 = 5 * capacity; ex.TestTime = 300;
            Console.WriteLine("> resume channel {0} by meta variables at step 5, cycle 3, UD3 {1}", ch, ex.MVUD3);
            lab.PostResumeChannelByMetaVariables(client, new List<StartResumeEx> { ex });
            Ask("resume data by meta variables of channel " + ch, () => lab.PostGetResumeData(client, channels, login.Version));

            // 17. calibration (above), message, UDP, log data interval
            Ask("send message", () => lab.PostSendMsgToCTI(client, testName + " runs on channel " + ch));
            var apply = new List<CMetavariableDataCodeApply>
            {
                new CMetavariableDataCodeApply { m_ChannelIndexInGlobal = ch, m_MV_MetaCode = 21 },
                new CMetavariableDataCodeApply { m_ChannelIndexInGlobal = (ushort)(login.ChannelNum + 1), m_MV_MetaCode = 21 }
            };
            Ask("apply for UDP communication to 127.0.0.1:9000", () => lab.PostApplyForUDPCommunication(client, 9000, "127.0.0.1", apply));
            Console.WriteLine("> UDP report of the meta variables every 0.5 s (no reply event)");
            lab.PostUDPReportMetavariables(client, 9000, "127.0.0.1", false, 0.5, apply);
            Ask("log data interval 0.5 s", () => lab.PostSetIntervalTimeLogData(client, 0.5f));
            Ask("log data interval 0 s", () => lab.PostSetIntervalTimeLogData(client, 0f));
            Ask("stop all channels", () => lab.PostStopChannel(client, ch, true));
            Ask("channel data (full)", () => lab.PostGetAllChannels(client));

            // 11. shut down, with OnConnectionChanged
            Console.WriteLine("> shut down");
            client.ShutDown();
            connection.WaitOne(5000);
            lab.Exit();
            return 0;
        }
    }
}
