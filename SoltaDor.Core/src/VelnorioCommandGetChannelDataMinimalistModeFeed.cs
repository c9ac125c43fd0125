using System.Collections.Generic;

namespace SoltaDor.Core
{
    /// <summary>
    /// Way 10 極簡式
    /// </summary>
    public class VelnorioCommandGetChannelDataMinimalistModeFeed : VelnorioCommand
    {

        /// <summary>
        /// 取得最新通道資訊
        /// </summary>
        public List<ChannelInfo> m_Channels = new List<ChannelInfo>();
  
        /// <summary>
        /// 每個登錄通道信息
        /// HAS_VALID 有效的私有訪問
        /// HAS_COMMFAILURE 連接通道失敗
        /// </summary>
        public class ChannelInfo
        {

          
            /// <summary>
            /// 結構初始化
            /// </summary>
            public static readonly ChannelInfo Empty = new ChannelInfo();

            /// <summary>
            /// 該通道的index,如果發送到master通道則爲wg從0 開始 1 33 17 49指向對應的通道索引
            /// 如果訪問從通道發送則爲0與對應通道的da(DataBase)從1開始
            /// </summary>
            public uint Channel = 0xFFFFFFFF;  //index
        

            /// <summary>
            /// V
            /// </summary>
            public float Voltage;
            /// <summary>
            /// Amp
            /// </summary>
            public float Current;
        

          
            }


           
        }

     
}
