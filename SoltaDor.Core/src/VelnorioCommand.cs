using SoltaDor.Core.Inteface;
using System;
using System.Collections.Generic;

namespace SoltaDor.Core
{
    /// <summary>
    /// 共通命令傳輸結構
    /// </summary>
    public class VelnorioCommand
    {
        public VelnorioCommandCode dwCmd;
        public UInt32 dwCmd_Extend;
        public List<UInt16> ChannelIndexList;
        public IVelnorioSocket socket = null;


        /// <summary>
        /// 這個命令是在當前通道讀出來的
        /// </summary>
        public int Channel = -1;


    }
}
