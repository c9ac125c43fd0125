using SoltaDor.Core.Commom;
using SoltaDor.Core.Inteface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace SoltaDor.Core
{
    class NamespaceDoc
    {
    }

    public class VelnorioClient : IVelnorioSocket
    {



        /// <summary>
        /// 連線通道結果,會走直接過
        /// Exp == Null 斷線是正常E login解除埠
        /// Exp == ArgDispose 通道斷線
        /// Exp != Null 不正常連線
        /// </summary>
        public event VelnorioSocketDelegateSet.EventHandler<VelnorioSocketEventArgSet.SocketConnectionEventArgs> OnConnectionChanged;
        /// <summary>
        /// 驅動當前通道dll模塊觸發一個新執行流程,同時會遍歷所有dll模塊使其結果一致
        /// 可信通道
        /// </summary>
        public event VelnorioSocketDelegateSet.ExecuteCmdEventHandler ExecuteProtocolCmd;
        /// <summary>
        /// [驅動] 事件記錄,可用於跟踪socket事件
        /// 事件記錄 目前已經支持 異步發送，接收，連接，斷線
        /// 登錄 ， 登出 ， 連接分發 ， 開通道 ， 關通道 ， 停止 ，得到數據等session流程會在dll
        /// </summary>
        [Obsolete]
        public event VelnorioSocketDelegateSet.EventHandler<VelnorioSocketEventArgSet.SocketEventArgs> OnSocketEventCall;
        /// <summary>
        /// 驅動當前通道dll模塊將自已的實時日誌給予
        /// 不可信通道
        /// </summary>
        public event VelnorioSocketDelegateSet.EventHandler<VelnorioSocketEventArgSet.SocketErrorEventArgs> OnSocketInfoLogCall;


        /// <summary>
        /// 連線時間
        /// </summary>
        public DateTime ConnectTime { get; set; }
        /// <summary>
        /// 活躍時間
        /// </summary>
        public DateTime ActivateTime { get; set; }

        /// <summary>
        /// 連線中..
        /// </summary>
        public bool Connecting { get { return m_bConnecting; } }
        /// <summary>
        /// 是否可以建立新的Socket
        /// </summary>
        public bool CanNewSocketConnect
        {
            get { return !m_bOnlyConnectOne; }
        }
        /// <summary>
        /// 取得當前連線IP Port 否則爲Null
        /// </summary>
        public System.Net.IPEndPoint RemoteAddr
        {
            get { return m_RemoteAddr; }
        }

        //TCP未掛載交換解包器解析TCP流量
        VelnorioMarshalProtocol m_Marsha = null;
        //Client Socket
        Socket m_Client = null;
        //只連線一組Client虛擬
        bool m_bOnlyConnectOne = false;
        //指示是否在異步建立連接中
        bool m_bConnecting = false;
        //IPEndPoint,封裝遠程IP位址和端口號
        System.Net.IPEndPoint m_RemoteAddr = null;

        /// <summary>
        ///當前建立Socket(IPEndPoint)
        /// </summary>
        public VelnorioClient()
        {


        }

        /// <summary>
        /// TCP/IP服務是否啓動異步物件請求連線
        /// </summary>
        /// <param name="strIPV4"></param>
        /// <param name="Port"></param>
        /// <param name="TimeOut"></param>
        public int ConnectAsync(string strIPV4, int Port, int TimeOut, out int ErrorCode)
        {
            int iRet = 0;
            ErrorCode = 0;
            //是否已重複請求了同一組連線
            if (!m_bOnlyConnectOne)
            {
                m_bOnlyConnectOne = true;
            }
            else//重複需要重啓新的Session
            {
                throw new Exception("Please New VelnorioClienct");
            }

            m_RemoteAddr = new System.Net.IPEndPoint(IPAddress.Parse(strIPV4), Port);

            try
            {
                //有實例
                if (m_Client != null && m_Client.Connected)
                {
                    return -1; //已經存在連線
                }
                //允許創建而不是強制不創建
                ConnectTime = ActivateTime = DateTime.Now;
                m_Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                m_Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                m_bConnecting = true;
                IAsyncResult asyn = m_Client.BeginConnect(strIPV4, Port, new AsyncCallback(AsyncConnectCallback), m_Client);
                if (TimeOut > 0 && !asyn.AsyncWaitHandle.WaitOne(TimeOut))
                {
                    m_Client.Close();
                    m_Client = null;
                    SetConnection(false, null, true);
                    iRet = -4; //連線超時
                }
            }
            catch (SocketException se)
            {
                ErrorCode = se.ErrorCode;
                m_bConnecting = false;
                iRet = -2; //Socket異常
            }
            catch (Exception)
            {
                m_bConnecting = false;
                iRet = -3; //未知錯誤
            }

            if (iRet != 0)
            {
                m_RemoteAddr = null;
            }

            return iRet;
        }

        public void WriteLog(Exception exp, string s)
        {
            if (OnSocketInfoLogCall != null)
            {
                OnSocketInfoLogCall(this, new VelnorioSocketEventArgSet.SocketErrorEventArgs { Exp = exp, Msg = s });
            }
        }

        public virtual void MarkEventOuput(string s)
        {
            int iThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
            if (OnSocketEventCall != null)
            {
                OnSocketEventCall(this, new VelnorioSocketEventArgSet.SocketEventArgs { Msg = string.Format("[ThreadID:{0}] {1}", iThreadID, s) });
            }
        }


        //接收對方主機傳來的數目
        private void AsyncConnectCallback(IAsyncResult ar)
        {
            Socket client = (Socket)ar.AsyncState;
            try
            {
                //結束了異步調用之前掛起的異步調用
                client.EndConnect(ar);
                // 創建狀態( VELNORIO_CHANNEL_PACKAGE )收發 用來服務DLL內部使用
                var state = new VelnorioSocketData();
                state.SocketMain = client;

                //工作中....
                ActivateTime = DateTime.Now;
                //5)連接爲非阻塞模式, 連接成功返回CONNECT_SUCCESS之後中即可進行數據交換
                MarkEventOuput(string.Format("Connect OK"));

                SetConnection(true, null);
                //創建
                m_Marsha = new VelnorioMarshalProtocol();

                //開始非阻塞接收
                //在創建一個異步接受狀態的( VELNORIO_CHANNEL_PACKAGE )收發 
                client.BeginReceive(state.RecvBuffer, 0, state.RecvBuffer.Length, SocketFlags.None, new AsyncCallback(AsyncReceivedCallback), state);
            }
            catch (SocketException SocketExp)
            {
                SetConnection(false, SocketExp);
            }
            catch (ObjectDisposedException)
            {
                //自行斷線,非通常事件
            }
            catch (Exception)
            {
            }
            finally
            {
                //釋放信號量
                m_bConnecting = false;
            }
        }

        //異步發送數據給遠程服務器,使用網絡方式給予數據
        public bool PostSendMessage(byte[] bytes)
        {
            try
            {
                if (IsConnected() && bytes != null)
                {
                    m_Client.BeginSend(bytes, 0, bytes.Length, SocketFlags.None, new AsyncCallback(AsyncSendCallback), m_Client);
                    return true;
                }
            }
            catch (SocketException SocketExp)
            {
                SetConnection(false, SocketExp);
            }
            catch (ObjectDisposedException)
            {
                //自行斷線,非通常事件
            }
            catch (Exception)
            {
            }

            return false;
        }

        private void AsyncSendCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = ar.AsyncState as Socket;
                int iSend = client.EndSend(ar);
                if (iSend > 0)
                {
                    ActivateTime = DateTime.Now;
                }
                else
                {
                    SocketException se = new SocketException(10036);
                    // 異常離線,立即刷新
                    SetConnection(false, se);
                }
            }
            catch (SocketException SocketExp)
            {
                SetConnection(false, SocketExp);
            }
            catch (ObjectDisposedException)
            {
                //自行斷線,非通常事件
            }
            catch (Exception)
            {
            }
        }

        private void AsyncReceivedCallback(IAsyncResult ar)
        {
            try
            {
                VelnorioSocketData state = (VelnorioSocketData)ar.AsyncState;
                //取得SocketHandle值
                Socket client = state.SocketMain;
                //最後完成異步讀的操作
                int iRecv = client.EndReceive(ar);
                if (iRecv > 0)
                {
                    ActivateTime = DateTime.Now;
                    try
                    {
                        List<VelnorioCommand> commands = m_Marsha.RecvData(this, state.RecvBuffer, iRecv);
                        if (ExecuteProtocolCmd != null && commands != null && commands.Count > 0)
                        {
                            ExecuteProtocolCmd(this, commands);
                        }
                    }
                    catch (Exception ex)
                    {
                        string strEx = "RecvData ExecuteProtocolCmd " + ex.ToString();
                        Debug.WriteLine(strEx);
                        WriteLog(ex,strEx);
                    }

                    //再次創建異步讀信號
                    client.BeginReceive(state.RecvBuffer, 0, state.RecvBuffer.Length, 0, new AsyncCallback(AsyncReceivedCallback), state);
                }
                else
                {
                    SocketException se = new SocketException(10036);
                    // 異常離線,立即刷新
                    SetConnection(false, se);
                }
            }
            catch (SocketException SocketExp)
            {
                SetConnection(false, SocketExp);
            }
            catch (ObjectDisposedException)
            {
                //自行斷線,非通常事件
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 設置連接狀態
        /// </summary>
        /// <param name="IsConnected"></param>
        /// <param name="exp"></param>
        /// <param name="CallConnctChange">是否觸發連線狀態變更事件</param>
        private void SetConnection(bool IsConnected, Exception exp, bool CallConnctChange = true)
        {
            var connectTime = ConnectTime;
            var addr = m_RemoteAddr;

            try
            {
                if (!IsConnected)
                {
                    if (m_Client != null)
                    {
                        var client = m_Client;
                        m_Client = null;

                        if (client.Connected)
                        {
                            client.Shutdown(SocketShutdown.Both);
                        }

                        client.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (OnConnectionChanged != null && CallConnctChange)
                {
                    OnConnectionChanged(this, new VelnorioSocketEventArgSet.SocketConnectionEventArgs
                    {
                        Exp = exp,
                        addr = addr,
                        ConnectTime = connectTime,
                        Connected = IsConnected
                    });
                }
            }
        }

        /// <summary>
        /// 關閉Socket
        /// </summary>
        public void ShutDown()
        {
            SetConnection(false, null, IsConnected());
        }

        /// <summary>
        /// 返回狀態
        /// </summary>
        public bool IsConnected()
        {
            return m_Client != null && m_Client.Connected;
        }
    }
}
