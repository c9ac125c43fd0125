/*
 * Wraps a socket client and a command controller behind the IBridge interface, which carries a
 * fixed GUID for COM interop. Connect opens the socket asynchronously and blocks on eventConnect
 * until the connection callback reports the result, then Start logs in and scans the channels to
 * learn the circuit count. Later calls post a command through the controller and block for up to
 * 50000 ms on the controller's matching event before reading the reply it stored. Circuits are
 * numbered from 1 at this interface and from 0 toward the controller. The value getters read
 * fields of the latest channel snapshot by reflection under Globals.Lock.
 */
using SoltaDor.Core;
using SoltaDor.Core.Inteface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace DalteTix
{
    internal static class DefaultParams
    {
        internal const string ADDR = "10.10.4.229";
        internal const int PORT = 9031;
        internal const int CONNECT_TIMEOUT = 50;
    }

    [GuidAttribute("71653981-572A-46AC-A38F-6A8E091D6A21")]
    public interface IBridge
    {
        /// <summary>
        /// Returns true only when both the socket connection and the login have succeeded.
        /// </summary>
        bool Connect(
                    string address,
                    int port,
                    string user,
                    string password);

        bool Disconnect();

        bool IsConnected { get; }

        bool DoScan();

        /// <summary>
        /// iCircuit is 1-based; the result is -999 when sProperty names no channel field or its
        /// value cannot be converted.
        /// </summary>
        double GetNumericValue(int iCircuit, string sProperty);

        string GetStringValue(int iCircuit, string sProperty);

        int NumberOfCircuits { get; }

        /// <summary>
        /// cRate is passed as the rate argument of the schedule assignment.
        /// </summary>
        bool StartTest(
                    int iCircuit,
                    string sScheduleName,
                    string sDataName,
                    float cRate);
    }

    [GuidAttribute("8E54D5B4-FCE9-4FD3-9A87-FAECCAE8BE8D")]
    public class Bridge : IBridge
    {
        private VelnorioClient velnorioClient = null;
        private DalteTixControl velnorioControl = null;
        /// <summary>
        /// Written by the connection callback, and cleared by Disconnect.
        /// </summary>
        private bool m_bConnected = false; // connection established
        private bool m_bConnectedFile = false; // connection established
        private bool m_bLoggedIn = false; // logged in
        /// <summary>
        /// Signalled by velnorioClient_OnConnectionChanged; Connect resets it before each attempt
        /// and waits on it.
        /// </summary>
        private AutoResetEvent eventConnect = new AutoResetEvent(false);
        private AutoResetEvent eventConnectFile = new AutoResetEvent(false);

        /// <summary>
        /// Maps each public field name of ChannelInfo to its FieldInfo, so that the getters can
        /// resolve a caller's property name at run time.
        /// </summary>
        private Dictionary<string, FieldInfo> m_mapCircuitProps
                                = new Dictionary<string, FieldInfo>();

        /// <summary>
        /// Stays -1 until a scan after login succeeds; Disconnect does not reset it.
        /// </summary>
        int m_nCircuits = -1;

        public Bridge()
        {
            foreach (FieldInfo fi in
                        typeof(VelnorioCommandGetChannelDataFeed.ChannelInfo).GetFields())
            {
                m_mapCircuitProps.Add(fi.Name, fi);
            }
        }

        private void velnorioClient_OnConnectionChanged(IVelnorioSocket Socket,
                    VelnorioSocketEventArgSet.SocketConnectionEventArgs e)
        {
            // The state is stored before Set, so the thread woken in Connect reads the new value.
            m_bConnected = e.Connected;
            eventConnect.Set();
        }

        private void VelnorioClientFile_OnConnectionChanged(IVelnorioSocket Socket,
                                VelnorioSocketEventArgSet.SocketConnectionEventArgs e)
        {
            m_bConnectedFile = e.Connected;
            eventConnectFile.Set();
        }

        /// <summary>
        /// The members are explicit interface implementations, so inside the class they are reached
        /// through an ((IBridge)this) cast.
        /// </summary>
        bool IBridge.IsConnected => m_bConnected && m_bLoggedIn;

        int IBridge.NumberOfCircuits => m_nCircuits;

        bool IBridge.Connect(string address, int port, string user, string password)
        {
            int nError = 0;
            int nConn;

            // When the socket is already up, the socket setup is skipped and only the login below
            // is retried.
            if (!m_bConnected)
            {
                ((IBridge)this).Disconnect();
                velnorioClient = new VelnorioClient();
                velnorioClient.OnConnectionChanged
                            += velnorioClient_OnConnectionChanged;

                // Clears any leftover signal, so that the wait below returns only for this
                // attempt's callback.
                eventConnect.Reset();

                nConn = -1;
                try
                {
                    nConn = velnorioClient.ConnectAsync(
                                                address,
                                                port,
                                                50000,
                                                out nError);
                }
                catch (Exception)
                {

                }

                // Any non-zero return is treated as a failed start of the connection.
                if (0 != nConn)
                {
                     ((IBridge)this).Disconnect();
                     return false;
                }

                //Wait for Connection.
                if (!eventConnect.WaitOne(50000) || !m_bConnected)
                {
                    ((IBridge)this).Disconnect();
                    return false;
                }
            }

            // Reached both after a new connection and when an earlier connection exists but the
            // login has not succeeded.
            if (m_bConnected && !m_bLoggedIn)
            {
                m_bLoggedIn = Start(user, password);
                if (!m_bLoggedIn)
                {
                    ((IBridge)this).Disconnect();
                }
            }

            return m_bConnected && m_bLoggedIn;
        }

        bool IBridge.Disconnect()
        {
            if (velnorioControl != null)
            {
                velnorioControl.Exit();
                velnorioControl = null;
            }


            if (velnorioClient != null)
            {
                velnorioClient.OnConnectionChanged -= velnorioClient_OnConnectionChanged;
                velnorioClient.ShutDown();
                velnorioClient = null;
            }

            m_bConnected = false;
            m_bLoggedIn = false;

            return true;
        }

        /// <summary>
        /// The controller is started and attached to the client's receive side before the login is
        /// posted; the reply is then awaited on eUserLogin and judged by its Result.
        /// </summary>
        private bool Start(string sUser,string sPassword)
        {
            velnorioControl = new DalteTixControl();
            velnorioControl.Start();
            velnorioControl.ListenSocketRecv(velnorioClient);

            if (!velnorioControl.PostUserLogin(velnorioClient, sUser, sPassword))
            {
                return false;
            }

            // If no reply arrives within 50000 ms, the login counts as failed.
            if (velnorioControl.eUserLogin.WaitOne(50000))
            {
                m_bLoggedIn = VelnorioCommandLoginFeed.LOGIN_RESULT.CTI_LOGIN_SUCCESS
                            == velnorioControl.m_LoginLast.Result;
            }
            else
            {
                m_bLoggedIn = false;
            }

            // A failed scan does not fail the login; m_nCircuits then keeps its earlier value.
            if (m_bLoggedIn)
            {
                if (((IBridge)this).DoScan())
                {
                    m_nCircuits = velnorioControl.m_ChannelDataLast.m_Channels.Count;
                }
            }

            return m_bLoggedIn;
        }

        private bool Exit()
        {
            velnorioControl.Exit();
            return true;
        }

        /// <summary>
        /// Requests the data of all channels and succeeds only if the post succeeds and
        /// eDataCollected is signalled within 50000 ms, by which time the snapshot has been
        /// replaced.
        /// </summary>
        bool IBridge.DoScan()
        {
            if (!m_bConnected || !m_bLoggedIn)
            {
                return false;
            }

            bool bOK = velnorioControl.PostGetChannelsData(
                                            velnorioClient,
                                            0x700,
                                            -1,
                                            VelnorioCommandGetChannelDataFeed.GET_CHANNEL_TYPE.ALLCHANNEL);

            if (bOK)
            {
                bOK = velnorioControl.eDataCollected.WaitOne(50000);
            }

            return bOK;
        }

        /// <summary>
        /// Runs in two stages, assigning the schedule and then starting the channel; each stage
        /// needs a successful post, a signal within 50000 ms and a success token in the stored
        /// reply, and any failure skips the rest.
        /// </summary>
        bool IBridge.StartTest(int iCircuit, string sScheduleName, string sDataName, float flCRate)
        {
            bool bOK = velnorioControl.PostAssignSchedule(
                                            velnorioClient,
                                            sScheduleName,
                                            "Barcode",
                                            flCRate,
                                            0f,
                                            0f,
                                            0f,
                                            0f,
                                            false,
                                            iCircuit - 1);

            if (bOK)
            {
                bOK = velnorioControl.eScheduleAssigned.WaitOne(50000);
            }

            if (bOK)
            {
                bOK = VelnorioCommandAssignScheduleFeed.ASSIGN_TOKEN.CTI_ASSIGN_SUCCESS
                            == velnorioControl.m_AssignScheduleLast.Result;
            }

            if (bOK)
            {
                List<UInt16> vi = new List<UInt16>();
                // The 1-based circuit becomes a 0-based channel index; circuit 1 becomes index 0.
                vi.Add((UInt16)(iCircuit - 1));
                bOK = velnorioControl.PostStartChannel(velnorioClient, sDataName, vi);
                if (bOK)
                {
                    bOK = velnorioControl.eTestStarted.WaitOne(50000);
                }

                if (bOK)
                {
                    bOK = VelnorioCommandStartChannelFeed.START_TOKEN.CTI_START_SUCCESS
                                == velnorioControl.m_StartChannelLast.Result;
                }
            }

            return bOK;
        }

        double IBridge.GetNumericValue(int iCircuit, string sProperty)
        {
            double flValue = -999;
            // The lock keeps OnGetChannelsDataFeedBack from replacing the snapshot while it is
            // being read.
            lock (Globals.Lock)
            {
                var ci = velnorioControl.m_ChannelDataLast.m_Channels[iCircuit - 1];

                if (m_mapCircuitProps.Keys.Contains(sProperty))
                {
                    var val = m_mapCircuitProps[sProperty].GetValue(ci);
                    try
                    {
                        // A null field value converts to 0, while a value such as the string "abc"
                        // throws and yields -999.
                        flValue = Convert.ToDouble(val);
                    }
                    catch (Exception)
                    {
                        flValue = -999;
                    }
                }
            }

            return flValue;
        }

        string IBridge.GetStringValue(int iCircuit, string sProperty)
        {
            string sVal = "";
            lock (Globals.Lock)
            {
                var ci = velnorioControl.m_ChannelDataLast.m_Channels[iCircuit - 1];

                // An unknown property returns "" from inside the lock.
                if (!m_mapCircuitProps.Keys.Contains(sProperty))
                {
                    return "";
                }

                var val = m_mapCircuitProps[sProperty].GetValue(ci);
                try
                {
                    // A null field value becomes "".
                    sVal = Convert.ToString(val);
                }
                catch (Exception)
                {
                    sVal = "";
                }
            }

            return sVal;
        }
    }

}
