// Stand-in for the test-control server (CTI) that SoltaDor.Core talks to. The real server commands test equipment and
// cannot be had here. This one listens on 127.0.0.1, reads the frames SoltaDor.Core sends (token, length, command,
// payload, check code) and answers every request with its reply, worked out from the request and its own state:
// its users, its channels (CtiChannel) and the files under its root folder.
using SoltaDor.Core;
using SoltaDor.Core.Commom;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using static SoltaDor.Core.Commom.VelnorioStruct;
using Code = SoltaDor.Core.VelnorioCommandCode;

namespace CtiStub
{
    public unsafe class CtiServer
    {
        class Connection
        {
            public TcpClient Tcp;
            public string User;
        }

        readonly Dictionary<string, string> m_Users;
        readonly object m_Lock = new object();
        readonly List<Connection> m_Connections = new List<Connection>();
        Connection m_Controller;
        TcpListener m_Listener;
        Thread m_AcceptThread;

        public CtiServer(IDictionary<string, string> users, string root, int channels, int serialNumber)
        {
            m_Users = new Dictionary<string, string>(users);
            Directory.CreateDirectory(root);
            Root = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar);
            Channels = Enumerable.Range(0, channels).Select(i => new CtiChannel(i)).ToArray();
            SerialNumber = serialNumber;
        }

        public int Port { get; private set; }
        public string Root { get; }
        public int SerialNumber { get; }
        public CtiChannel[] Channels { get; }
        /// <summary>Messages sent to the CTI, in order.</summary>
        public List<string> Messages { get; } = new List<string>();
        public int Calibrations { get; private set; }
        public float LogDataInterval { get; private set; } = 1f;
        /// <summary>UDP report subscriptions: "ip:port" → the channel and meta code of each item.</summary>
        public Dictionary<string, List<KeyValuePair<int, int>>> UdpReports { get; } = new Dictionary<string, List<KeyValuePair<int, int>>>();
        /// <summary>Where each request and its reply is written (null: nowhere).</summary>
        public TextWriter Log { get; set; }

        /// <summary>Listens on 127.0.0.1 at the port (0: a free one) and returns the port.</summary>
        public int Start(int port)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, port);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            m_AcceptThread = new Thread(AcceptLoop) { IsBackground = true };
            m_AcceptThread.Start();
            return Port;
        }

        public void Stop()
        {
            m_Listener?.Stop();
            lock (m_Lock)
            {
                foreach (Connection c in m_Connections.ToArray())
                    c.Tcp.Close();
            }
            m_AcceptThread?.Join(2000);
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var conn = new Connection { Tcp = m_Listener.AcceptTcpClient() };
                    lock (m_Lock)
                        m_Connections.Add(conn);
                    new Thread(() => Serve(conn)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        // reads frames until the client leaves or sends something that is not a frame
        void Serve(Connection conn)
        {
            try
            {
                NetworkStream stream = conn.Tcp.GetStream();
                var head = new byte[VelnorioHeadProtocol.THIRD_PARTY_HEADER_SIZE];
                while (Read(stream, head, 0, head.Length))
                {
                    uint len = BitConverter.ToUInt32(head, 8);
                    if (BitConverter.ToUInt64(head, 0) != VelnorioHeadProtocol.Token || len < VelnorioHeadProtocol.GetPackBaseLength() || len > 64 << 20)
                        break;
                    // zero padding after the frame, so a short payload reads as zeros
                    var frame = new byte[head.Length + len + 4096];
                    Buffer.BlockCopy(head, 0, frame, 0, head.Length);
                    int end = head.Length + (int)len - VelnorioHeadProtocol.CHECK_CODE_LENGTH;
                    if (!Read(stream, frame, head.Length, (int)len))
                        break;
                    byte[] reply;
                    fixed (byte* p = frame)
                    {
                        if (*(ushort*)(p + end) != VelnorioHeadProtocol.GetCalcCheckCode((THIRD_PARTY_HEADER*)p, end))
                            break;
                        var code = (Code)((THIRD_PARTY_CMD*)(p + head.Length))->dwCmd;
                        int at = head.Length + sizeof(THIRD_PARTY_CMD);
                        lock (m_Lock)
                            reply = Answer(conn, code, p + at, end - at);
                        Log?.WriteLine("{0} -> {1}", code, reply == null ? "no reply" : ((Code)BitConverter.ToUInt32(reply, 12)).ToString());
                    }
                    if (reply != null)
                        stream.Write(reply, 0, reply.Length);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
            finally
            {
                conn.Tcp.Close();
                lock (m_Lock)
                {
                    m_Connections.Remove(conn);
                    if (m_Controller == conn)
                        m_Controller = null;
                }
            }
        }

        static bool Read(Stream s, byte[] buf, int offset, int count)
        {
            while (count > 0)
            {
                int n = s.Read(buf, offset, count);
                if (n <= 0)
                    return false;
                offset += n;
                count -= n;
            }
            return true;
        }

        #region frames and payloads
        static byte[] Frame(Code code, params byte[][] payload)
        {
            byte[] body = Cat(payload);
            var buf = new byte[VelnorioHeadProtocol.THIRD_PARTY_HEADER_SIZE + VelnorioHeadProtocol.GetPackBaseLength() + body.Length];
            Buffer.BlockCopy(VelnorioHeadProtocol.TokenBytes, 0, buf, 0, 8);
            Buffer.BlockCopy(BitConverter.GetBytes(VelnorioHeadProtocol.GetPackBaseLength() + (uint)body.Length), 0, buf, 8, 4);
            Buffer.BlockCopy(BitConverter.GetBytes((uint)code), 0, buf, 12, 4);
            Buffer.BlockCopy(body, 0, buf, 20, body.Length);
            int end = buf.Length - VelnorioHeadProtocol.CHECK_CODE_LENGTH;
            fixed (byte* p = buf)
                *(ushort*)(p + end) = VelnorioHeadProtocol.GetCalcCheckCode((THIRD_PARTY_HEADER*)p, end);
            return buf;
        }

        static byte[] Cat(IEnumerable<byte[]> parts) => parts.SelectMany(b => b).ToArray();

        static byte[] Bytes<T>(T value) where T : unmanaged
        {
            var b = new byte[sizeof(T)];
            fixed (byte* p = b)
                *(T*)p = value;
            return b;
        }

        static byte[] Many<T>(IEnumerable<T> items) where T : unmanaged => Cat(items.Select(Bytes));

        static T[] Items<T>(byte* p, long count, int available) where T : unmanaged
        {
            var items = new T[Math.Max(0, Math.Min(count, available / sizeof(T)))];
            for (int i = 0; i < items.Length; i++)
                items[i] = ((T*)p)[i];
            return items;
        }

        static string Text(char* p, int size) => VelnorioCommandFactory.WszBufToString(p, (uint)size);

        static void Text(char* dst, int size, string s)
        {
            for (int i = 0; i < s.Length && i < size - 1; i++)
                dst[i] = s[i];
        }

        static void Ascii(byte* dst, int size, string s)
        {
            for (int i = 0; i < s.Length && i < size - 1; i++)
                dst[i] = (byte)s[i];
        }

        static string Utf8(byte* p, int size)
        {
            int n = 0;
            while (n < size && p[n] != 0)
                n++;
            return new string((sbyte*)p, 0, n, Encoding.UTF8);
        }
        #endregion

        CtiChannel Channel(long index) => index >= 0 && index < Channels.Length ? Channels[index] : null;

        IEnumerable<CtiChannel> Select(int only, int infoType) => Channels.Where(c => (only < 0 || c.Index == only)
            && (infoType != 2 || c.Running) && (infoType != 3 || c.Status == VelnorioCommandGetChannelDataFeed.ChannelStatus.Unsafe));

        // the first refusal of a rule over the channels, and its channel; 0 and the first channel when none refuses
        static byte Refusal(IList<int> channels, Func<int, byte> rule, out int channel)
        {
            channel = channels.Count > 0 ? channels[0] : -1;
            if (channels.Count == 0)
                return 0x10;
            foreach (int ch in channels)
            {
                byte r = rule(ch);
                if (r != 0)
                {
                    channel = ch;
                    return r;
                }
            }
            return 0;
        }

        byte[] Answer(Connection conn, Code code, byte* p, int n)
        {
            switch (code)
            {
                case Code.THIRD_PARTY_LOGIN_CODE: return Login(conn, (THIRD_PARTY_USER_LOGIN_CMD*)p);
                case Code.THIRD_PARTY_CMD_CONNECT_CODE:
                    {
                        uint kickOut = ((THIRD_PARTY_CONNECT*)p)->dwSetKickOut;
                        bool take = kickOut != 0 || m_Controller == null || m_Controller == conn;
                        if (take)
                        {
                            if (m_Controller != null && m_Controller != conn)
                                m_Controller.Tcp.Close();
                            m_Controller = conn;
                        }
                        return Frame(Code.THIRD_PARTY_CMD_CONNECT_FEED_CODE, Bytes(new THIRD_PARTY_CONNECT_FEEDBACK { dwSetKickOut = kickOut, dwConnectResult = take ? 1u : 0u }));
                    }
                case Code.THIRD_PARTY_GET_SERIAL_CODE:
                    return Frame(Code.THIRD_PARTY_GET_SERIAL_FEED_CODE, Bytes(new THIRD_PARTY_GET_SERIAL_FEED_BACK { m_dwGetSerialNum = SerialNumber }));
                case Code.THIRD_PARTY_CMD_GET_CHANNELS_INFO: return ChannelData();
                case Code.THIRD_PARTY_CMD_GET_CHANNELS_INFO_SIMPLE_MODE:
                    {
                        var q = (THIRD_PARTY_GET_CHANNELS_INFO_SIMPLE_MODE*)p;
                        var list = Select(q->OnlyChannel, q->InfoType).ToList();
                        return Frame(Code.THIRD_PARTY_CMD_GET_CHANNELS_INFO_SIMPLE_MODE_FEED_CODE, Bytes((uint)list.Count),
                            Many(list.Select(c => new THIRD_PARTY_STATUS_INFOMATION_SIMPLE_MODE
                            {
                                ChannelIndex = (uint)c.Index, MasterChannel = (ushort)c.Index, StepNumber = (ushort)c.Step, Status = (short)c.Status,
                                TestTime = c.TestTime, StepTime = c.StepTime, Voltage = c.Voltage, Current = c.Current
                            })));
                    }
                case Code.THIRD_PARTY_CMD_GET_CHANNELS_MINIMALIST_MODE_INFO:
                    {
                        var list = Select(((THIRD_PARTY_GET_CHANNELS_INFO_SIMPLE_MODE*)p)->OnlyChannel, 1).ToList();
                        return Frame(Code.THIRD_PARTY_CMD_GET_CHANNELS_MINIMALIST_MODE_INFO_FEED_CODE,
                            Bytes(new THIRD_PARTY_THIRD_PARTY_GET_META_VARIABLES_CODE_FEED_CODE { m_nMV_Total = (ushort)(2 * list.Count) }),
                            Many(list.SelectMany(c => new[] { MetaRecord(c.Index, (int)ETE_METAVARIABLE_CODE.MetaCode_PV_Voltage), MetaRecord(c.Index, (int)ETE_METAVARIABLE_CODE.MetaCode_PV_Current) })));
                    }
                case Code.THIRD_PARTY_CMD_GET_CHANNELS_INFO_EX: return ChannelInfoEx((THIRD_PARTY_GET_CHANNELS_EXTEND_INFO*)p);
                case Code.THIRD_PARTY_STOP_CODE:
                    {
                        var q = (THIRD_PARTY_STOP*)p;
                        byte result = 0;
                        if (q->m_btStopAll != 0)
                        {
                            foreach (CtiChannel c in Channels.Where(c => c.Running))
                                c.Halt("stopped by user");
                        }
                        else
                        {
                            CtiChannel c = Channel(q->m_dwIvChannelGlobalIndex);
                            result = (byte)(c == null ? 16 : !c.Running ? 18 : 0);
                            if (result == 0)
                                c.Halt("stopped by user");
                        }
                        return Frame(Code.THIRD_PARTY_STOP_FEED_CODE, Bytes(new THIRD_PARTY_SCHEDULE_STOP_FEED_BACK { m_dwIvChannelGlobalIndex = (int)q->m_dwIvChannelGlobalIndex, m_btResult = result }));
                    }
                case Code.THIRD_PARTY_JUMP_CHANNEL_CODE:
                    {
                        var q = (THIRD_PARTY_JUMP_CHANNEL*)p;
                        CtiChannel c = Channel(q->m_channelIndex);
                        byte result = (byte)(c == null ? 0x10 : c.Schedule == "" ? 0x15 : !c.Running ? 0x11 : q->m_stepNum < 1 ? 0x24 : 0);
                        if (result == 0)
                            c.Jump((uint)q->m_stepNum);
                        return Frame(Code.THIRD_PARTY_JUMP_CHANNEL_FEED_CODE, Bytes(new THIRD_PARTY_JUMP_CHANNEL_FEED_BACK { dwIvChannelGlobalIndex = q->m_channelIndex, m_btResult = result }));
                    }
                case Code.THIRD_PARTY_CMD_SCHEDULE_START:
                    {
                        var q = (THIRD_PARTY_START*)p;
                        string name = Text(q->TestName, TEST_NAME_MAX_LENGHT_CONTAIN_ZERO);
                        int[] list = Items<ushort>((byte*)(q + 1), q->ChannelNum, n - sizeof(THIRD_PARTY_START)).Select(x => (int)x).ToArray();
                        byte result = Refusal(list, ch => (byte)(Channel(ch) == null ? 0x10 : Channel(ch).Schedule == "" ? 0x15 : Channel(ch).Running ? 0x12 : name == "" ? 0x11 : 0), out int at);
                        if (result == 0)
                        {
                            foreach (int ch in list)
                                Channels[ch].Begin(name, 1, 1, 0, 0, 0);
                        }
                        return Frame(Code.THIRD_PARTY_CMD_SCHEDULE_START_FEED, Bytes(new THIRD_PARTY_START_FEED_BACK { dwIvChannelGlobalIndex = at, btResult = result }));
                    }
                case Code.THIRD_PARTY_CMD_SCHEDULE_CONTINUE:
                    {
                        int[] list = Items<ushort>(p + sizeof(THIRD_PARTY_CONTINUE), ((THIRD_PARTY_CONTINUE*)p)->ChannelNum, n - sizeof(THIRD_PARTY_CONTINUE)).Select(x => (int)x).ToArray();
                        byte result = Refusal(list, ch => (byte)(Channel(ch) == null ? 0x10 : Channel(ch).Running ? 0x12 : Channel(ch).TestName == "" ? 0x15 : 0), out int at);
                        if (result == 0)
                        {
                            foreach (int ch in list)
                                Channels[ch].Run();
                        }
                        return Frame(Code.THIRD_PARTY_CMD_SCHEDULE_CONTINUE_FEED, Bytes(new THIRD_PARTY_CONTINUE_FEED_BACK { dwIvChannelGlobalIndex = at, btResult = result }));
                    }
                case Code.THIRD_PARTY_CMD_SCHEDULE_RESUME:
                    {
                        var q = (THIRD_PARTY_RESUME*)p;
                        Func<int, byte> rule = ch => (byte)(Channel(ch) == null ? 0x10 : Channel(ch).Running ? 0x12 : Channel(ch).Schedule == "" ? 0x15 : Channel(ch).TestName == "" ? 0x23 : 0);
                        int[] list = q->ResumeAll != 0 ? Channels.Where(c => rule(c.Index) == 0).Select(c => c.Index).ToArray() : new[] { q->dwIvChannelGlobalIndex };
                        byte result = q->ResumeAll != 0 ? (byte)0 : Refusal(list, rule, out int _);
                        if (result == 0)
                        {
                            foreach (int ch in list)
                                Channels[ch].Run();
                        }
                        return Frame(Code.THIRD_PARTY_CMD_SCHEDULE_RESUME_FEED, Bytes(new THIRD_PARTY_RESUME_FEED_BACK { dwIvChannelGlobalIndex = q->dwIvChannelGlobalIndex, btResult = result }));
                    }
                case Code.THIRD_PARTY_CMD_ASSIGN_SDU: return AssignSchedule((THIRD_PARTY_ASSIGN_SDU*)p);
                case Code.THIRD_PARTY_CMD_ASSIGN_FILE: return AssignFile((THIRD_PARTY_ASSIGN_FILE*)p, n);
                case Code.THIRD_PARTY_CMD_SET_MV_VAULE_CODE:
                    {
                        var q = (THIRD_PARTY_SET_MV_VALUE*)p;
                        byte result = SetMeta((int)q->m_dwIvChannelGlobalIndex, q->MV_MetaCode, q->MV_Data.fMV_Data);
                        return Frame(Code.THIRD_PARTY_CMD_SET_MV_VAULE_FEED_CODE, Bytes(new THIRD_PARTY_SET_MV_Value_FEED_BACK { m_dwIvChannelGlobalIndex = (int)q->m_dwIvChannelGlobalIndex, m_btResult = result }));
                    }
                case Code.THIRD_PARTY_CMD_UPDATE_MV_ADVANCED_CODE:
                    {
                        var items = Items<METAVARIABLE_DATA_CH_CODE>(p + sizeof(THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_CODE),
                            ((THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_CODE*)p)->m_nMV_Total, n - sizeof(THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_CODE));
                        var reply = new THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_FEED_CODE { m_dwIvChannelGlobalIndex = items.Length > 0 ? items[0].m_ChannelIndexInGlobal : -1, m_btResult = (byte)(items.Length > 0 ? 0 : 0x10) };
                        foreach (var item in items)
                        {
                            byte result = SetMeta(item.m_ChannelIndexInGlobal, item.m_MV_MetaCode, item.fMV_Value);
                            if (result != 0 && reply.m_btResult == 0)
                            {
                                reply.m_btResult = result;
                                reply.m_dwIvChannelGlobalIndex = item.m_ChannelIndexInGlobal;
                            }
                        }
                        return Frame(Code.THIRD_PARTY_CMD_UPDATE_MV_ADVANCED_FEED_CODE, Bytes(reply));
                    }
                case Code.THIRD_PARTY_CMD_GET_MV_VAULE_CODE:
                    {
                        var items = Items<METAVARIABLE_DATA_CODE>(p + sizeof(THIRD_PARTY_GET_META_VARIABLES_CODE),
                            ((THIRD_PARTY_GET_META_VARIABLES_CODE*)p)->m_nMV_Total, n - sizeof(THIRD_PARTY_GET_META_VARIABLES_CODE));
                        return Frame(Code.THIRD_PARTY_CMD_GET_MV_VAULE_FEED_CODE,
                            Bytes(new THIRD_PARTY_THIRD_PARTY_GET_META_VARIABLES_CODE_FEED_CODE { m_nMV_Total = (ushort)items.Length }),
                            Many(items.Select(i => MetaRecord(i.m_Channel, i.m_MV_MetaCode))));
                    }
                case Code.THIRD_PARTY_CMD_UPDATE_PARAMETERS: return UpdateParameters((THIRD_PARTY_UPDATE_PARAMETER*)p, n);
                case Code.THIRD_PARTY_CMD_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT: return Convert((THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT*)p, n);
                case Code.THIRD_PARTY_CMD_BROWSE_DIRECTORY: return Browse(Text(((THIRD_PARTY_BROWSE_DIRECTORY*)p)->DirectoryPath, THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO));
                case Code.THIRD_PARTY_CMD_DOWNLOAD_CODE: return Download((THIRD_PARTY_DOWNLOAD_CODE*)p);
                case Code.THIRD_PARTY_CMD_UPLOAD_CODE: return Upload((THIRD_PARTY_UPLOAD_CODE*)p, n);
                case Code.THIRD_PARTY_CMD_NEW_OR_DELETE_CODE:
                    {
                        var q = (THIRD_PARTY_NEW_OR_DELETE_CODE*)p;
                        string path = Text(q->FilePath, THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO);
                        return Frame(Code.THIRD_PARTY_CMD_NEW_OR_DELETE_FEED_CODE, Bytes(new THIRD_PARTY_NEW_OR_DELETE_FEED_CODE { Result = q->Type == 1 ? NewFolder(path) : Delete(path) }));
                    }
                case Code.THIRD_PARTY_CMD_NEW_FOLDER_CODE:
                    return Frame(Code.HIRD_PARTY_CMD_NEW_FOLDER_FEED_CODE, Bytes(new THIRD_PARTY_NEW_FOLDER_FEED_CODE { Result = NewFolder(Text(((THIRD_PARTY_NEW_FOLDER_CODE*)p)->FilePath, THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO)) }));
                case Code.THIRD_PARTY_CMD_DELETE_FOLDER_CODE:
                    return Frame(Code.THIRD_PARTY_CMD_DELETE_FOLDER_FEED_CODE, Bytes(new THIRD_PARTY_DELETE_FOLDER_FEED_CODE { Result = Delete(Text(((THIRD_PARTY_DELETE_FOLDER_CODE*)p)->FilePath, THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO)) }));
                case Code.THIRD_PARTY_CMD_CHECK_FILE:
                    {
                        string name = Text(((THIRD_PARTY_CHECK_FILE*)p)->FileName, FILE_NAME_MAX_LENGHT_CONTAIN_ZERO);
                        string full = Resolve(name);
                        bool exists = full != null && File.Exists(full);
                        var reply = new THIRD_PARTY_CHECK_FILE_FEED { Result = (byte)(exists ? 0 : 1) };
                        Text(reply.FilePath, THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO, exists ? full : name);
                        Text(reply.Reason, REASON_MAX_LENGHT_CONTAIN_ZERO, exists ? "" : full == null ? "path outside the root folder" : "file not found");
                        return Frame(Code.THIRD_PARTY_CMD_CHECK_FILE_FEED, Bytes(reply));
                    }
                case Code.THIRD_PARTY_CMD_GET_START_DATA_CODE: return StartData(ChannelList(p, n));
                case Code.THIRD_PARTY_CMD_GET_RESUME_DATA_CODE: return ResumeData(ChannelList(p, n));
                case Code.THIRD_PARTY_CMD_GET_RESUME_DATA_BY_METAVARIABLES_CODE: return ResumeDataByMetaVariables(ChannelList(p, n));
                case Code.THIRD_PARTY_CMD_START_EX_CODE:
                case Code.THIRD_PARTY_CMD_RESUME_EX_CODE:
                    return StartOrResumeEx(code == Code.THIRD_PARTY_CMD_START_EX_CODE, p, n);
                case Code.THIRD_PARTY_CMD_RESUME_BY_METAVARIABLES_CODE: return ResumeByMetaVariables(p, n);
                case Code.THIRD_PARTY_CMD_AUTOCALI_START_CODE:
                    {
                        // the equipment is calibrated only while no channel runs a test
                        bool idle = !Channels.Any(c => c.Running);
                        if (idle)
                            Calibrations++;
                        return Frame(Code.THIRD_PARTY_CMD_AUTOCALI_START_FEED_BACK_CODE, Bytes(new THIRD_PARTY_AUTOCALI_START_FEED_CODE { Result = idle ? 1u : 2u }));
                    }
                case Code.THIRD_PARTY_CMD_SEND_MSG_TO_CTI_CODE:
                    {
                        string msg = Text(((THIRD_PARTY_SEND_MSG_TO_CTI_CODE*)p)->Msg, THIRD_PARTY_SEND_MSG_MAX_LENGHT_CONTAIN_ZERO);
                        if (msg != "")
                            Messages.Add(msg);
                        return Frame(Code.THIRD_PARTY_CMD_SEND_MSG_TO_CTI_FEED_BACK_CODE, Bytes(new THIRD_PARTY_SEND_MSG_TO_CTI_FEED_CODE { Result = msg != "" ? 1u : 2u }));
                    }
                case Code.THIRD_PARTY_CMD_APPLY_UDP_COMMUNICATION:
                    {
                        var q = (THIRD_PARTY_APPLY_UDP_COMMUNICATION_CODE*)p;
                        var items = Items<METAVARIABLE_DATA_CH_CODE_APPLY>((byte*)(q + 1), q->m_MV_Total, n - sizeof(THIRD_PARTY_APPLY_UDP_COMMUNICATION_CODE));
                        var map = items.Select(MapMetaVariable).ToArray();
                        return Frame(Code.THIRD_PARTY_APPLY_UDP_COMMUNICATION_FEED_BACK,
                            Bytes(new THIRD_PARTY_APPLY_UDP_COMMUNICATION_FEED_BACK { m_Map_MV_Total = (uint)map.Length, m_btResult = (byte)(map.All(m => m.m_Result == 0) ? 0 : 0x10) }), Many(map));
                    }
                case Code.THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME:
                    {
                        var q = (THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME_UDP_COMMUNICATION_CODE*)p;
                        string client = q->m_UDP_Client_IP[0] + "." + q->m_UDP_Client_IP[1] + "." + q->m_UDP_Client_IP[2] + "." + q->m_UDP_Client_IP[3] + ":" + q->m_UDP_ClientPort;
                        var map = Items<METAVARIABLE_DATA_CH_CODE_APPLY>((byte*)(q + 1), q->m_MV_Total, n - sizeof(THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME_UDP_COMMUNICATION_CODE)).Select(MapMetaVariable).ToArray();
                        if (q->m_btCancelAllLogData != 0)
                            UdpReports.Remove(client);
                        else
                            UdpReports[client] = map.Where(m => m.m_Result == 0).Select(m => new KeyValuePair<int, int>(m.m_IV_Channel_Global, m.m_MV_MetaCode)).ToList();
                        return Frame(Code.THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME_FEEDBACK, Bytes(new THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME_FEED_BACK { m_Map_MV_Total = (uint)map.Length }), Many(map));
                    }
                case Code.THIRD_PARTY_SET_INTERVALTIME_LOGDATA:
                    {
                        float interval = ((THIRD_PARTY_SET_INTERVALTIME_LOGDATA*)p)->m_fSetIntervalTimeLog;
                        var reply = new THIRD_PARTY_SET_INTERVALTIME_LOGDATA_FEED_BACK { m_btResult = (byte)(interval <= 0 ? 2 : interval > 3600 ? 3 : 0) };
                        if (reply.m_btResult == 0)
                            LogDataInterval = interval;
                        Text(reply.m_strReason, 220, reply.m_btResult == 0 ? "log data interval set to " + interval + " s" : "interval must be above 0 and at most 3600 s, not " + interval);
                        return Frame(Code.THIRD_PARTY_SET_INTERVALTIME_LOGDATA_FEEDBACK, Bytes(reply));
                    }
                default:
                    return null;
            }
        }

        byte[] Login(Connection conn, THIRD_PARTY_USER_LOGIN_CMD* q)
        {
            string user = Utf8(q->UserInfo.User, USER_MAX_LENGHT_CONTAIN_ZERO);
            bool ok = m_Users.TryGetValue(user, out string password) && password == Utf8(q->UserInfo.Password, PASSWORD_MAX_LENGHT_CONTAIN_ZERO);
            conn.User = ok ? user : null;
            var reply = new THIRD_PARTY_USER_LOGIN_FEEDBACK { Result = ok ? 1u : 2u };
            if (ok)
            {
                Ascii(reply.SN, SN_MAX_LENGHT_CONTAIN_ZERO, SerialNumber.ToString());
                Text(reply.NickName, NICKNAME_MAX_LENGHT_CONTAIN_ZERO, user);
                reply.Version = (uint)VelnorioCommandLoginFeed.CTI_VERSION.Pro8_2;
                reply.IsAllowToControl = 1;
                reply.dwChannelLength = (uint)Channels.Length;
            }
            return Frame(Code.THIRD_PARTY_LOGIN_FEED_CODE, Bytes(reply));
        }

        // every channel in index order: the record carries no channel index, the client counts them
        byte[] ChannelData()
        {
            var records = new List<byte[]> { Bytes((uint)Channels.Length) };
            foreach (CtiChannel c in Channels)
            {
                var s = new THIRD_PARTY_STATUS_INFOMATION
                {
                    Status = (short)c.Status, MasterChannel = (ushort)c.Index, TestTime = c.TestTime, StepTime = c.StepTime,
                    Voltage = c.Voltage, Current = c.Current, Power = c.Voltage * c.Current, ChargeCapacity = (float)c.ChargeCapacity,
                    InternalResistance = c.Parameter((int)VelnorioCommandUpdateParameterFeed.EParameterDataType.NIR)
                };
                Text(s.Schedule, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO, c.Schedule);
                Text(s.Testname, TEST_NAME_MAX_LENGHT_CONTAIN_ZERO, c.TestName);
                Text(s.Barcode, BARCODE_MAX_LENGHT_CONTAIN_ZERO, c.Barcode);
                Text(s.CANCfgName, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO, c.CanConfig);
                Text(s.SMBCfgName, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO, c.SmbConfig);
                Ascii(s.ExitCondition, EXIT_CONDITION_MAX_LENGHT_CONTAIN_ZERO, c.ExitCondition);
                Ascii(s.StepAndCycleformat, STEP_CYCLE_MAX_LENGHT_CONTAIN_ZERO, c.TestName == "" ? "" : "Step " + c.Step + " Cycle " + c.Cycle);
                records.Add(Bytes(s));
            }
            return Frame(Code.THIRD_PARTY_CMD_GET_CHANNELS_INFO_FEED_CODE, records.ToArray());
        }

        byte[] ChannelInfoEx(THIRD_PARTY_GET_CHANNELS_EXTEND_INFO* q)
        {
            var list = Select(q->OnlyChannel, q->InfoType).ToList();
            var records = new List<byte[]> { Bytes(new THIRD_PARTY_GET_CHANNELS_EXTEND_INFO_FEED { ChannelCount = list.Count }) };
            foreach (CtiChannel c in list)
            {
                var s = new THIRD_PARTY_STATUS_EXTEND_INFOMATION
                {
                    ChannelIndex = (ushort)c.Index, NorminalCapacity = c.Parameter(0), MaxCurrentCharge = c.Parameter(1), MaxVoltageCharge = c.Parameter(2),
                    MinVoltageCharge = c.Parameter(3), Mass = c.Parameter(4), SpecificCapacity = c.Parameter(5), NominalIR = c.Parameter(6),
                    NominalVoltage = c.Parameter(7), NominalCapacitance = c.Parameter(8), AutoCalculate = (byte)(c.Parameter(9) != 0 ? 1 : 0)
                };
                Text(s.TestObjectName, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO, c.Anonymous ? "" : c.TestObject);
                Text(s.ChartName, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO, c.Chart);
                records.Add(Bytes(s));
            }
            return Frame(Code.THIRD_PARTY_CMD_GET_CHANNELS_INFO_EX_FEED, records.ToArray());
        }

        static readonly int[] UserDefinedCodes = { 52, 53, 54, 55, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 115, 116 };

        byte[] AssignSchedule(THIRD_PARTY_ASSIGN_SDU* q)
        {
            string name = Text(q->ScheduleName, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO);
            Func<int, byte> rule = ch => (byte)(Channel(ch) == null ? 0x10 : name == "" ? 0x12 : Channel(ch).Running ? 0x14 : 0);
            int[] list = q->AssignSduAll != 0 ? Channels.Where(c => !c.Running).Select(c => c.Index).ToArray() : new[] { q->dwIvChannelGlobalIndex };
            byte result = Refusal(list, rule, out int _);
            if (result == 0)
            {
                float* ud = &q->fMV_UD1;
                foreach (int ch in list)
                {
                    CtiChannel c = Channels[ch];
                    c.Schedule = name;
                    c.Barcode = Text(q->ItemId, TEST_NAME_MAX_LENGHT_CONTAIN_ZERO);
                    c.Capacity = q->flCapacity;
                    for (int i = 0; i < UserDefinedCodes.Length; i++)
                        c.Meta[UserDefinedCodes[i]] = ud[i];
                }
            }
            return Frame(Code.THIRD_PARTY_CMD_ASSIGN_SDU_FEED, Bytes(new THIRD_PARTY_ASSIGN_SDU_FEED_BACK { dwIvChannelGlobalIndex = q->dwIvChannelGlobalIndex, btResult = result }));
        }

        byte[] AssignFile(THIRD_PARTY_ASSIGN_FILE* q, int n)
        {
            string name = Text(q->FileName, FILE_NAME_MAX_LENGHT_CONTAIN_ZERO);
            string full = Resolve(name);
            int[] list = q->IsForAllChans != 0 ? Channels.Select(c => c.Index).ToArray()
                : Items<ushort>((byte*)(q + 1), q->ChannelCount, n - sizeof(THIRD_PARTY_ASSIGN_FILE)).Select(x => (int)x).ToArray();
            var kind = (VelnorioCommandAssignFileFeed.EFileKind)q->FileType;
            var results = new List<CHANNEL_RESULT>();
            string reason = "";
            foreach (int ch in list)
            {
                CtiChannel c = Channel(ch);
                byte result = (byte)(c == null ? 0x10 : name == "" ? 0x12 : full == null || !File.Exists(full) ? 0x13 : c.Running ? 0x14
                    : kind < VelnorioCommandAssignFileFeed.EFileKind.Schedule || kind > VelnorioCommandAssignFileFeed.EFileKind.Chart ? 0x11 : 0);
                if (result == 0)
                {
                    switch (kind)
                    {
                        case VelnorioCommandAssignFileFeed.EFileKind.Schedule: c.Schedule = name; break;
                        case VelnorioCommandAssignFileFeed.EFileKind.CANBMS: c.CanConfig = name; break;
                        case VelnorioCommandAssignFileFeed.EFileKind.SMB: c.SmbConfig = name; break;
                        case VelnorioCommandAssignFileFeed.EFileKind.TestObject: c.TestObject = name; c.Anonymous = false; break;
                        case VelnorioCommandAssignFileFeed.EFileKind.Chart: c.Chart = name; break;
                    }
                }
                else if (reason == "")
                {
                    reason = "channel " + ch + ": " + (VelnorioCommandAssignFileFeed.ASSIGN_TOKEN)result;
                }
                results.Add(new CHANNEL_RESULT { ChannelIndex = ch, Result = result });
            }
            var reply = new THIRD_PARTY_ASSIGN_FILE_FEED { ChannelCount = results.Count };
            Text(reply.Reason, REASON_MAX_LENGHT_CONTAIN_ZERO, reason);
            return Frame(Code.THIRD_PARTY_CMD_ASSIGN_FILE_FEED, Bytes(reply), Many(results));
        }

        static bool IsMetaCode(int code) => Enum.IsDefined(typeof(ETE_METAVARIABLE_CODE), code);

        byte SetMeta(int ch, int code, float value)
        {
            CtiChannel c = Channel(ch);
            if (c == null)
                return 0x10;
            if (!IsMetaCode(code))
                return 0x11;
            c.Meta[code] = value;
            return 0;
        }

        // the value of a meta variable: live values from the channel's test, the others as set
        METAVARIABLE_DATA_CODE MetaRecord(int ch, int code)
        {
            var r = new METAVARIABLE_DATA_CODE { m_Channel = (ushort)ch, m_MV_MetaCode = (ushort)code, m_MV_DataType = (byte)TE_DATA_TYPE.MP_DATA_TYPE_METAVALUE };
            CtiChannel c = Channel(ch);
            if (c == null)
                r.m_MV_Error = (byte)VelnorioCommandGetMetaVariablesFeed.GET_MV_RESULT.CTI_GET_MV_CHANNEL_INDEX_ERROR;
            else if (!IsMetaCode(code))
                r.m_MV_Error = (byte)VelnorioCommandGetMetaVariablesFeed.GET_MV_RESULT.CTI_GET_MV_METACODE_NOTEXIST;
            else
            {
                switch ((ETE_METAVARIABLE_CODE)code)
                {
                    case ETE_METAVARIABLE_CODE.MetaCode_PV_StepIndex: r.m_Value = c.Step; break;
                    case ETE_METAVARIABLE_CODE.MetaCode_PV_CycleIndex: r.m_Value = c.Cycle; break;
                    case ETE_METAVARIABLE_CODE.MetaCode_PV_Steptime: r.m_Value = (float)c.StepTime; break;
                    case ETE_METAVARIABLE_CODE.MetaCode_PV_TestTime: r.m_Value = (float)c.TestTime; break;
                    case ETE_METAVARIABLE_CODE.MetaCode_PV_Voltage: r.m_Value = c.Voltage; break;
                    case ETE_METAVARIABLE_CODE.MetaCode_PV_Current: r.m_Value = c.Current; break;
                    case ETE_METAVARIABLE_CODE.MetaCode_PV_ChargeCapacity: r.m_Value = (float)c.ChargeCapacity; break;
                    default: r.m_Value = c.MetaValue(code); break;
                }
            }
            return r;
        }

        byte[] UpdateParameters(THIRD_PARTY_UPDATE_PARAMETER* q, int n)
        {
            var parameters = Items<ParameterData>((byte*)(q + 1), q->ParameterCount, n - sizeof(THIRD_PARTY_UPDATE_PARAMETER));
            int at = sizeof(THIRD_PARTY_UPDATE_PARAMETER) + parameters.Length * sizeof(ParameterData);
            int[] list = q->IsForAllChans != 0 ? Channels.Select(c => c.Index).ToArray() : Items<int>((byte*)q + at, q->ChannelCount, n - at);
            byte result = Refusal(list, ch => (byte)(Channel(ch) == null ? 0x10 : Channel(ch).Running ? 0x14 : parameters.Any(d => d.Datatype > 9) ? 0x11 : 0), out int failed);
            if (result == 0)
            {
                foreach (int ch in list)
                {
                    foreach (ParameterData d in parameters)
                        Channels[ch].Parameters[d.Datatype] = d.Value;
                }
            }
            var reply = new THIRD_PARTY_UPDATE_PARAMETER_FEED { ChannelCount = list.Length, Result = result, IsForAllChans = q->IsForAllChans };
            Text(reply.Reason, REASON_MAX_LENGHT_CONTAIN_ZERO, result == 0 ? parameters.Length + " parameters on " + list.Length + " channels"
                : "channel " + failed + ": " + (VelnorioCommandUpdateParameterFeed.UPDATE_TOKEN)result);
            return Frame(Code.THIRD_PARTY_CMD_UPDATE_PARAMETER_FEED, Bytes(reply));
        }

        byte[] Convert(THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT* q, int n)
        {
            int[] list = q->IsForAllChans != 0 ? Channels.Select(c => c.Index).ToArray()
                : Items<ushort>((byte*)(q + 1), q->ChannelCount, n - sizeof(THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT)).Select(x => (int)x).ToArray();
            var results = new List<CHANNEL_RESULT>();
            string reason = "";
            foreach (int ch in list)
            {
                CtiChannel c = Channel(ch);
                // a channel converts to named only when a test object is assigned to it
                string why = c == null ? "no such channel" : c.Running ? "test running" : q->IsToAnonymous == 0 && c.TestObject == "" ? "no test object assigned" : "";
                if (why == "")
                    c.Anonymous = q->IsToAnonymous != 0;
                else if (reason == "")
                    reason = "channel " + ch + ": " + why;
                results.Add(new CHANNEL_RESULT { ChannelIndex = ch, Result = (byte)(why == "" ? 0 : 1) });
            }
            var reply = new THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT_FEED_CODE { ChannelCount = results.Count };
            Text(reply.Reason, REASON_MAX_LENGHT_CONTAIN_ZERO, reason);
            return Frame(Code.THIRD_PARTY_CMD_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT_FEED, Bytes(reply), Many(results));
        }

        #region files under the root folder
        /// <summary>The full path of a path under the root ('\' or '/' separated), or null when it leads outside the root.</summary>
        public string Resolve(string path)
        {
            string full = Path.GetFullPath(Path.Combine(Root, path.Replace('\\', '/').TrimStart('/')));
            return full == Root || full.StartsWith(Root + Path.DirectorySeparatorChar) ? full : null;
        }

        // a file or folder a running test uses
        bool InUse(string full) => Channels.Any(c => c.Running && c.Schedule != "" && Resolve(c.Schedule) is string s
            && (s == full || s.StartsWith(full + Path.DirectorySeparatorChar)));

        byte[] Browse(string path)
        {
            string dir = Resolve(path);
            if (dir == null || !Directory.Exists(dir))
                return Frame(Code.THIRD_PARTY_CMD_BROWSE_DIRECTORY_FEED, Bytes(new THIRD_PARTY_BROWSE_DIRECTORY_FEED { Result = 4 }));
            var entries = new List<DirFileInfo>();
            foreach (FileSystemInfo e in new DirectoryInfo(dir).GetDirectories().OrderBy(d => d.Name).Cast<FileSystemInfo>()
                .Concat(new DirectoryInfo(dir).GetFiles().OrderBy(f => f.Name)))
            {
                var info = new DirFileInfo { Type = (uint)(e is DirectoryInfo ? 1 : 0), dwSize = e is FileInfo f ? (int)f.Length : 0 };
                Text(info.DirFileName, THIRD_PARTY_FILENAME_MAX_LENGHT_CONTAIN_ZERO, e.Name);
                Text(info.wcModified, THIRD_PARTY_MODIFIED_MAX_LENGHT_CONTAIN_ZERO, e.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss"));
                entries.Add(info);
            }
            return Frame(Code.THIRD_PARTY_CMD_BROWSE_DIRECTORY_FEED, Bytes(new THIRD_PARTY_BROWSE_DIRECTORY_FEED { Result = 1, nDirFileCount = (uint)entries.Count }), Many(entries));
        }

        byte[] Download(THIRD_PARTY_DOWNLOAD_CODE* q)
        {
            string full = Resolve(Text(q->FilePath, THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO));
            var reply = new THIRD_PARTY_DOWNLOAD_FEED_CODE { Result = 2, DownloadTime = q->DownloadTime, uGeneralPackage = 1 };
            byte[] data = new byte[0];
            // the whole file goes in one frame, which the client takes up to its receive buffer
            int max = VelnorioSocketData.RECV_BUFFER_SIZE - sizeof(THIRD_PARTY_DOWNLOAD_FEED_CODE) - (int)VelnorioHeadProtocol.GetPackBaseLength();
            if (full != null && File.Exists(full))
            {
                reply.Result = new FileInfo(full).Length > max ? 4u : 1u;
                if (reply.Result == 1)
                    data = File.ReadAllBytes(full);
            }
            reply.ulFileLength = (ulong)data.Length;
            byte[] md5 = Util.GetMD5HashByte(data);
            for (int i = 0; i < 16; i++)
                reply.m_MD5[i] = md5[i];
            return Frame(Code.THIRD_PARTY_CMD_DOWNLOAD_FEED_CODE, Bytes(reply), data);
        }

        // package 0 writes the file, the next packages add to it
        byte[] Upload(THIRD_PARTY_UPLOAD_CODE* q, int n)
        {
            string full = Resolve(Text(q->FilePath, THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO));
            byte[] data = Items<byte>((byte*)(q + 1), (long)Math.Min(q->ulFileLength, int.MaxValue), n - sizeof(THIRD_PARTY_UPLOAD_CODE));
            byte[] md5 = Util.GetMD5HashByte(data);
            bool md5Ok = Enumerable.Range(0, 16).All(i => md5[i] == q->m_MD5[i]);
            uint result = (uint)(full == null || Directory.Exists(full) ? 2 : !md5Ok || (ulong)data.Length != q->ulFileLength ? 3 : InUse(full) ? 4 : 1);
            if (result == 1)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(full));
                using (var f = new FileStream(full, q->uPackageIndex == 0 ? FileMode.Create : FileMode.Append))
                    f.Write(data, 0, data.Length);
            }
            return Frame(Code.THIRD_PARTY_CMD_UPLOAD_FEED_CODE, Bytes(new THIRD_PARTY_UPLOAD_FEED_CODE
            {
                UploadTime = q->UploadTime, uGeneralPackage = q->uGeneralPackage, uPackageIndex = q->uPackageIndex, Result = result
            }));
        }

        uint NewFolder(string path)
        {
            string full = Resolve(path);
            if (full == null)
                return (uint)NEW_OR_DELETE_RESULT.CTI_NEW_FAILED;
            if (Directory.Exists(full) || File.Exists(full))
                return (uint)NEW_OR_DELETE_RESULT.CTI_NEW_FAILED_ADD_FOLDER;
            Directory.CreateDirectory(full);
            return (uint)NEW_OR_DELETE_RESULT.CTI_NEW_SUCCESS;
        }

        uint Delete(string path)
        {
            string full = Resolve(path);
            if (full == null || full == Root)
                return (uint)NEW_OR_DELETE_RESULT.CTI_DELETE_FAILED;
            if (!Directory.Exists(full) && !File.Exists(full))
                return (uint)NEW_OR_DELETE_RESULT.CTI_DELETE_FAILED_EXIST;
            if (InUse(full))
                return (uint)NEW_OR_DELETE_RESULT.CTI_DELETE_FAILED_TEXT_RUNNING;
            if (Directory.Exists(full))
                Directory.Delete(full, true);
            else
                File.Delete(full);
            return (uint)NEW_OR_DELETE_RESULT.CTI_DELETE_SUCCESS;
        }
        #endregion

        #region start and resume data
        static List<int> ChannelList(byte* p, int n) =>
            Items<ushort>(p + sizeof(uint), *(uint*)p, n - sizeof(uint)).Select(x => (int)x).ToList();

        byte[] StartData(List<int> list)
        {
            var records = new List<byte[]>();
            foreach (CtiChannel c in list.Select(ch => Channel(ch)).Where(c => c != null))
            {
                var d = new THIRD_PARTY_CHANNEL_START_DATA_DESC { Channel = (uint)c.Index, channelCode = (uint)c.Index, StepNum = c.Step };
                Text(d.Schedule, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO, c.Schedule);
                float* ud = &d.fMV_UD1;
                for (int i = 0; i < UserDefinedCodes.Length; i++)
                    ud[i] = c.MetaValue(UserDefinedCodes[i]);
                records.Add(Bytes(d));
            }
            records.Insert(0, Bytes(new THIRD_PARTY_GET_START_DATA_FEED_BACK { ChannelNum = (uint)records.Count }));
            return Frame(Code.THIRD_PARTY_CMD_GET_START_DATA_FEED_CODE, records.ToArray());
        }

        byte[] ResumeData(List<int> list)
        {
            var records = new List<byte[]>();
            foreach (CtiChannel c in list.Select(ch => Channel(ch)).Where(c => c != null))
            {
                var d = new THIRD_PARTY_CHANNEL_RESUME_DATA_DESC { Channel = (uint)c.Index, channelCode = (uint)c.Index, StepNum = c.Step };
                Text(d.TestName, TEST_NAME_MAX_LENGHT_CONTAIN_ZERO, c.TestName);
                Text(d.Schedule, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO, c.Schedule);
                Text(d.Createor, CREATE_MAX_LENGHT_CONTAIN_ZERO, c.Creator);
                Text(d.Comment, COMMENT_MAX_LENGHT_CONTAIN_ZERO, c.Comment);
                Text(d.StartTime, 64, c.TestName == "" ? "" : c.StartTime.ToString("yyyy-MM-dd HH:mm:ss"));
                d.ResumeData = new THIRD_PARTY_RESUME_DATA { Cycle = c.Cycle, TestTime = c.TestTime, StepTime = c.StepTime, CCapacity = c.ChargeCapacity };
                float* ud = &d.ResumeData.MVUD1;
                for (int i = 0; i < UserDefinedCodes.Length; i++)
                    ud[i] = c.MetaValue(UserDefinedCodes[i]);
                records.Add(Bytes(d));
            }
            records.Insert(0, Bytes(new THIRD_PARTY_GET_RESUME_DATA_FEED_BACK { ChannelNum = (uint)records.Count }));
            return Frame(Code.THIRD_PARTY_CMD_GET_RESUME_DATA_FEED_CODE, records.ToArray());
        }

        // each channel's struct with its meta variables behind it: step and cycle, the ones set as floats, then the times
        byte[] ResumeDataByMetaVariables(List<int> list)
        {
            var records = new List<byte[]>();
            foreach (CtiChannel c in list.Select(ch => Channel(ch)).Where(c => c != null))
            {
                var dwords = new List<METAVARIABLE_DWORD>
                {
                    new METAVARIABLE_DWORD { MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_StepIndex, u32Value = c.Step },
                    new METAVARIABLE_DWORD { MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_CycleIndex, u32Value = c.Cycle }
                };
                dwords.AddRange(c.Meta.Select(m => new METAVARIABLE_DWORD { MetaCode = (ETE_METAVARIABLE_CODE)m.Key, fValue = (float)m.Value }));
                var qwords = new[]
                {
                    new METAVARIABLE_QWORD { MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_Steptime, dValue = c.StepTime },
                    new METAVARIABLE_QWORD { MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_TestTime, dValue = c.TestTime },
                    new METAVARIABLE_QWORD { MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_ChargeCapacity, dValue = c.ChargeCapacity }
                };
                var d = new THIRD_PARTY_CHANNEL_RESUME_DATA_BY_META_VARIABLES { Channel = (uint)c.Index, channelCode = (uint)c.Index, StepNum = c.Step, testID = c.TestID };
                d.metaVariables.dwordCount = (ushort)dwords.Count;
                d.metaVariables.qwordCount = (ushort)qwords.Length;
                Text(d.TestName, TEST_NAME_MAX_LENGHT_CONTAIN_ZERO, c.TestName);
                Text(d.Schedule, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO, c.Schedule);
                Text(d.Createor, CREATE_MAX_LENGHT_CONTAIN_ZERO, c.Creator);
                Text(d.Comment, COMMENT_MAX_LENGHT_CONTAIN_ZERO, c.Comment);
                Text(d.StartTime, 64, c.TestName == "" ? "" : c.StartTime.ToString("yyyy-MM-dd HH:mm:ss"));
                records.Add(Cat(new[] { Bytes(d), Many(dwords), Many(qwords) }));
            }
            records.Insert(0, Bytes(new THIRD_PARTY_GET_RESUME_DATA_BY_META_VARIABLES_FEED_BACK { ChannelNum = (uint)records.Count }));
            return Frame(Code.THIRD_PARTY_CMD_GET_RESUME_DATA_BY_METAVARIABLES_FEED_CODE, records.ToArray());
        }

        // start ex and resume ex: each channel gets its schedule and test and runs on from the step and data given
        byte[] StartOrResumeEx(bool start, byte* p, int n)
        {
            var runs = new List<KeyValuePair<int, Action>>();
            uint count = *(uint*)p;
            byte* item = p + sizeof(uint);
            int size = start ? sizeof(THIRD_PARTY_CHANNEL_START_DATA_EX) : sizeof(THIRD_PARTY_CHANNEL_RESUME_DATA_EX);
            for (uint i = 0; i < count && item + size <= p + n; i++, item += size)
            {
                uint ch;
                string test, schedule, creator = null, comment = null;
                uint step;
                THIRD_PARTY_RESUME_DATA data;
                if (start)
                {
                    var s = (THIRD_PARTY_CHANNEL_START_DATA_EX*)item;
                    ch = s->Channel; test = Text(s->TestName, TEST_NAME_MAX_LENGHT_CONTAIN_ZERO); schedule = Text(s->Schedule, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO);
                    creator = Text(s->Createor, CREATE_MAX_LENGHT_CONTAIN_ZERO); comment = Text(s->Comment, COMMENT_MAX_LENGHT_CONTAIN_ZERO);
                    step = s->nSelectStep; data = s->ResumeData;
                }
                else
                {
                    var s = (THIRD_PARTY_CHANNEL_RESUME_DATA_EX*)item;
                    ch = s->Channel; test = Text(s->TestName, TEST_NAME_MAX_LENGHT_CONTAIN_ZERO); schedule = Text(s->Schedule, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO);
                    step = s->nSelectStep; data = s->ResumeData;
                }
                THIRD_PARTY_RESUME_DATA copy = data;
                float[] ud = Items<float>((byte*)&copy.MVUD1, UserDefinedCodes.Length, UserDefinedCodes.Length * sizeof(float));
                runs.Add(new KeyValuePair<int, Action>((int)ch, () =>
                {
                    CtiChannel c = Channels[ch];
                    c.Schedule = schedule;
                    c.Creator = creator ?? c.Creator;
                    c.Comment = comment ?? c.Comment;
                    for (int k = 0; k < UserDefinedCodes.Length; k++)
                        c.Meta[UserDefinedCodes[k]] = ud[k];
                    c.Begin(test, step, data.Cycle, data.TestTime, data.StepTime, data.CCapacity);
                }));
            }
            return RunAll(runs, start ? Code.THIRD_PARTY_CMD_START_EX_FEED_CODE : Code.THIRD_PARTY_CMD_RESUME_EX_FEED_BACK_CODE);
        }

        byte[] ResumeByMetaVariables(byte* p, int n)
        {
            var runs = new List<KeyValuePair<int, Action>>();
            uint count = *(uint*)p;
            byte* item = p + sizeof(uint);
            for (uint i = 0; i < count && item + sizeof(THIRD_PARTY_RESUME_BY_METAVARIABLES_DATA) <= p + n; i++)
            {
                var s = (THIRD_PARTY_RESUME_BY_METAVARIABLES_DATA*)item;
                int ch = (int)s->Channel, testID = s->testID;
                string test = Text(s->TestName, TEST_NAME_MAX_LENGHT_CONTAIN_ZERO), schedule = Text(s->Schedule, SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO);
                var dwords = Items<METAVARIABLE_DWORD>((byte*)(s + 1), s->metaVariables.dwordCount, (int)(p + n - (byte*)(s + 1)));
                byte* q = (byte*)(s + 1) + dwords.Length * sizeof(METAVARIABLE_DWORD);
                var qwords = Items<METAVARIABLE_QWORD>(q, s->metaVariables.qwordCount, (int)(p + n - q));
                item = q + qwords.Length * sizeof(METAVARIABLE_QWORD);
                runs.Add(new KeyValuePair<int, Action>(ch, () =>
                {
                    CtiChannel c = Channels[ch];
                    uint step = 1, cycle = 1;
                    double testTime = 0, stepTime = 0, capacity = 0;
                    foreach (METAVARIABLE_DWORD d in dwords)
                    {
                        if (d.MetaCode == ETE_METAVARIABLE_CODE.MetaCode_PV_StepIndex) step = d.u32Value;
                        else if (d.MetaCode == ETE_METAVARIABLE_CODE.MetaCode_PV_CycleIndex) cycle = d.u32Value;
                        else c.Meta[(int)d.MetaCode] = d.fValue;
                    }
                    foreach (METAVARIABLE_QWORD d in qwords)
                    {
                        if (d.MetaCode == ETE_METAVARIABLE_CODE.MetaCode_PV_TestTime) testTime = d.dValue;
                        else if (d.MetaCode == ETE_METAVARIABLE_CODE.MetaCode_PV_Steptime) stepTime = d.dValue;
                        else if (d.MetaCode == ETE_METAVARIABLE_CODE.MetaCode_PV_ChargeCapacity) capacity = d.dValue;
                        else c.Meta[(int)d.MetaCode] = d.dValue;
                    }
                    c.Schedule = schedule;
                    c.TestID = testID;
                    c.Begin(test, step, cycle, testTime, stepTime, capacity);
                }));
            }
            return RunAll(runs, Code.THIRD_PARTY_CMD_RESUME_BY_METAVARIABLES_FEED_CODE);
        }

        // runs every channel when none is refused; the reply (ch, result) has the same layout for the three codes
        byte[] RunAll(List<KeyValuePair<int, Action>> runs, Code reply)
        {
            byte result = Refusal(runs.Select(r => r.Key).ToList(), ch => (byte)(Channel(ch) == null ? 0x10 : Channel(ch).Running ? 0x12 : 0), out int at);
            if (result == 0)
                runs.ForEach(r => r.Value());
            return Frame(reply, Bytes(new THIRD_PARTY_START_EX_FEED_BACK { dwIvChannelGlobalIndex = at, btResult = result }));
        }
        #endregion

        MAP_MV_CODE MapMetaVariable(METAVARIABLE_DATA_CH_CODE_APPLY a)
        {
            var m = new MAP_MV_CODE
            {
                m_MV_MetaCode = a.m_MV_MetaCode, m_IV_Channel_Global = a.m_ChannelIndexInGlobal, m_IV_Channel_Physical = a.m_ChannelIndexInGlobal,
                m_IfAux = a.m_IfAux, m_Aux_Type = a.m_Aux_Type, m_AuxiliaryVirtualIndex = a.m_AuxiliaryVirtualIndex,
                m_AuxiliaryPhysicalIndex = a.m_AuxiliaryVirtualIndex, m_MV_ValueType = a.m_MV_ValueType,
                // the stand-in has no auxiliary channels
                m_Result = (byte)(Channel(a.m_ChannelIndexInGlobal) == null ? 0x14 : a.m_IfAux != 0 ? 0x15 : !IsMetaCode(a.m_MV_MetaCode) ? 0x13 : 0)
            };
            byte[] ip = IPAddress.Loopback.GetAddressBytes();
            for (int i = 0; i < ip.Length; i++)
                m.m_btUDP_MCU_IP[i] = ip[i];
            return m;
        }
    }
}
