using System;
using System.Net;
using System.Net.Sockets;

namespace SoltaDor.Core.Inteface
{
    public class VelnorioSocketEventArgSet
    {
        public VelnorioSocketEventArgSet() { }

        /// <summary>
        /// 连接状态事件类
        /// </summary>
        public class SocketConnectionEventArgs : EventArgs
        {
            /// <summary>
            /// 是否连接成功
            /// </summary>
            public bool Connected { get; set; } = false;

            /// <summary>
            /// 异常信息  连接出错的情况
            /// </summary>
            public Exception Exp { get; set; } = null;

            /// <summary>
            /// 连接时间
            /// </summary>
            public DateTime ConnectTime { get; set; }

            /// <summary>
            /// 连接地址
            /// </summary>
            public IPEndPoint addr { get; set; }
        }

        /// <summary>
        /// CTI事件公共类
        /// </summary>
        public class SocketEventArgs : EventArgs
        {
            /// <summary>
            /// Client 名  这样能判断是哪个客户端
            /// </summary>
            public string ClientName { get; set; }

            /// <summary>
            /// 是否连接
            /// </summary>
            public bool IsConnect { get; set; } = false;

            /// <summary>
            /// 接收或发送的数据消息
            /// </summary>
            public string Msg { get; set; }
        }

        /// <summary>
        /// 网络错误事件类
        /// </summary>
        public class SocketErrorEventArgs : EventArgs
        {
            /// <summary>
            ///  异常信息 网络错误的异常
            /// </summary>
            public Exception Exp { get; set; } = null;

            /// <summary>
            /// 错误信息 可能是逻辑错误 通讯错误都有可能
            /// </summary>
            public string Msg { get; set; }
        }
    }
}
