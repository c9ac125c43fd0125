using static SoltaDor.Core.Inteface.VelnorioSocketDelegateSet;
using static SoltaDor.Core.Inteface.VelnorioSocketEventArgSet;
using System;
using System.Net;

namespace SoltaDor.Core.Inteface
{
    /// <summary>
    /// Socket的接口定义
    /// </summary>
    public interface IVelnorioSocket
    {
        /// <summary>
        /// Socket连接状态变化事件
        /// </summary>
        event VelnorioSocketDelegateSet.EventHandler<SocketConnectionEventArgs> OnConnectionChanged;

        /// <summary>
        /// 处理Log的回调事件
        /// </summary>
        [Obsolete]
        event VelnorioSocketDelegateSet.EventHandler<SocketEventArgs> OnSocketEventCall;

        /// <summary>
        /// 执行协议命令的回调事件
        /// </summary>
        event ExecuteCmdEventHandler ExecuteProtocolCmd;

        /// <summary>
        /// Error Info Log写入日志的回调事件
        /// </summary>
        event VelnorioSocketDelegateSet.EventHandler<SocketErrorEventArgs> OnSocketInfoLogCall;

        #region Socket连接Server端函数实现
        /// <summary>
        /// 连接Server方法
        /// </summary>
        /// <param name="strIPV4"></param>
        /// <param name="Port"></param>
        /// <param name="TimeOut"></param>
        /// <param name="ErrorCode"></param>
        /// <returns></returns>
        int ConnectAsync(string strIPV4, int Port, int TimeOut, out int ErrorCode);

        /// <summary>
        /// Socket是否连接Server端
        /// </summary>
        /// <returns></returns>
        bool IsConnected();

        /// <summary>
        /// 关闭Socket连接
        /// </summary>
        void ShutDown();
        #endregion


        /// <summary>
        /// 发送数据方法
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        bool PostSendMessage(byte[] bytes);

        /// <summary>
        /// 日志事件的回调
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="s"></param>
        void WriteLog(Exception exp, String s);

        #region IVelnorioSocket接口属性实现
        /// <summary>
        /// 远程Server端的IPEndPoint对象
        /// </summary>
        IPEndPoint RemoteAddr
        {
            get;
        }

        /// <summary>
        /// Socket连接的时间
        /// </summary>
        DateTime ConnectTime
        {
            get;
        }

        /// <summary>
        /// Socket活动的时间
        /// </summary>
        DateTime ActivateTime
        {
            get;
        }
        #endregion
    }
}
