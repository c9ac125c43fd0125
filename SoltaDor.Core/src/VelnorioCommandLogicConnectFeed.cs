using System;

namespace SoltaDor.Core
{
    /// <summary>
    /// 通道檢測連接CMD
    /// </summary>
    public class VelnorioCommandLogicConnectFeed : VelnorioCommand
    {
        /// <summary>
        /// 是否登出,除非呼叫UnInit,否則通道DLL維持一直有效,不然檢測狀態會不準
        ///  未使用
        /// </summary>
        public UInt32 dwSetKickOut;

        /// <summary>
        /// 連線結果
        /// </summary>
        public UInt32 dwConnectResult;

    }
}
