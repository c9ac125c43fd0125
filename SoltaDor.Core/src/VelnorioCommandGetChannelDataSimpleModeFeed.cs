using System;
using System.Collections.Generic;

namespace SoltaDor.Core
{
    /// <summary>
    /// Way 9 簡潔式
    /// </summary>
    public class VelnorioCommandGetChannelDataSimpleModeFeed : VelnorioCommand
    {
        /// <summary>
        /// 取得最新通道資訊
        /// </summary>
        public List<ChannelInfo> m_Channels = new List<ChannelInfo>();

        public enum GET_CHANNEL_TYPE
        {
            /// <summary>
            /// 所有通道
            /// </summary>
            ALLCHANNEL = 1,
            /// <summary>
            /// 正在運行的通道
            /// </summary>
            RUNNING = 2,
            /// <summary>
            /// 不安全通道
            /// </summary>
            UNSAFE = 3  //error Channel
        }

        /// <summary>
        /// 每個登錄通道信息
        /// HAS_VALID 有效的私有訪問
        /// HAS_COMMFAILURE 連接通道失敗
        /// </summary>
        public class ChannelInfo
        {

            public enum AUX_TYPE
            {
                AuxV = 0,
                T = 1,
                P = 2,
                pH = 3,
                FR = 4,
                Conc = 5,
                DI = 6,
                DO = 7,
                EC = 8,
                Safety = 9,
                Humidity = 10,
                AO = 11,
                MAX_NUM = 12
            }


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
            /// Get Status 時當前通道狀態
            /// </summary>
            public VelnorioCommandGetChannelDataFeed.ChannelStatus Status = VelnorioCommandGetChannelDataFeed.ChannelStatus.Idle; //new
            /// <summary>
            /// 當前通道通訊失敗
            /// </summary>
            public bool CommFailure = true;  //new


            /// <summary>
            /// 從屬通道配置,通道的值為編號偏移值不是WG系統中的值,值為0到WG從通道編號不含0其值為1-31要用wg index轉換
            /// </summary>
            public UInt32 MasterChannel;


            /// <summary>
            /// V
            /// </summary>
            public float Voltage;
            /// <summary>
            /// Amp
            /// </summary>
            public float Current;
       

            public double TestTime;
            public double StepTime;
       

            //aux
            //12個組每個aux組大小爲ARBIN_AUX_MAX_NUMBER_PER_GROUP 12
            public List<VelnorioCommandGetChannelDataFeed.AuxData>[] Auxs = new List<VelnorioCommandGetChannelDataFeed.AuxData>[(int)AUX_TYPE.MAX_NUM];

         }


     
    }
}
