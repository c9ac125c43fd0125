using System;
using System.Collections.Generic;

namespace SoltaDor.Core
{
    /// <summary>
    /// SN到自己,因爲有兩種Channel的系統,1最常用的方式,即主通道WG index,2從通道的SN index,這些是通道DLL必須轉換好的
    /// </summary>
    public class VelnorioCommandGetChannelDataFeed : VelnorioCommand
    {
        /// <summary>
        /// 取得最新通道資訊
        /// </summary>
        public List<ChannelInfo> m_Channels = new List<ChannelInfo>();

        public enum GET_CHANNELS_INFO_NEED_TYPE
        {
            //"1"
            THIRD_PARTY_GET_CHANNELS_INFO_NEED_TYPE_BMS = 0x00000100,
            //"2"
            THIRD_PARTY_GET_CHANNELS_INFO_NEED_TYPE_SMB = 0x00000200,
            //"3"
            THIRD_PARTY_GET_CHANNELS_INFO_NEED_TYPE_AUX = 0x00000400
        };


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
            public ChannelStatus Status = ChannelStatus.Idle; //new
            /// <summary>
            /// 當前通道通訊失敗
            /// </summary>
            public bool CommFailure = true;  //new
            /// <summary>
            /// 當前Schedule
            /// </summary>
            public string Schedule;
            /// <summary>
            /// CAN配置
            /// </summary>
            public string CANCfg;
            /// <summary>
            /// SMB配置
            /// </summary>
            public string SMBCfg;
            /// <summary>
            /// 當前Chart文件
            /// </summary>
            public string Chart;
            /// <summary>
            /// 當前Test文件名
            /// </summary>
            public string Testname;
            /// <summary>
            /// 當前Step退出狀況
            /// </summary>
            public string ExitCondition;
            /// <summary>
            /// 當前Cycle進度
            /// </summary>
            public string StepAndCycle;

            /// <summary>
            /// CAN data
            /// </summary>
            public List<CANInfo> CAN = null;

            /// <summary>
            /// SMB data
            /// </summary>
            public List<SMBInfo> SMB = null;

            /// <summary>
            /// 測試前設置StartChannelFeed的Barcode 
            /// </summary>
            public string Barcode;
            /// <summary>
            /// 從屬通道配置,通道的值為編號偏移值不是WG系統中的值,值為0到WG從通道編號不含0其值為1-31要用wg index轉換
            /// </summary>
            public UInt32 MasterChannel;
 

            public float Voltage;
            /// <summary>
            /// Amp
            /// </summary>
            public float Current;
            /// <summary>
            /// Watt
            /// </summary>
            public float Power;
            /// <summary>
            /// for MVUD, Data calculated by software, specimen
            /// </summary>
            public string TestObject;
            public float NominalCapacity;
            public float Imax;
            public float Vmax;
            public float Vmin;
            public float NominalVoltage;
            public float NominalCapacitance;
            public float NominalIR;
            /// <summary>
            /// for MVUD, Data calculated by software, Unit:nominal capacity
            /// </summary>
            public float SpecificCapacity;
            public bool IsAutoCalculate;
            public float Mass;
            public float ChargeCapacity;
            public float DischargeCapacity;
            public float ChargeEnergy;
            public float DishargeEnergy;
            public float InternalResistance;
            /// <summary>
            /// for MVUD, Data calculated by software, Unit:SOC
            /// </summary>
            public float dvdt;
            public double TestTime;
            public double StepTime;

            /// <summary>
            /// Feed 返回結果時才有效,如何更新MVUD欄位需要呼叫ArbinCommandAssignFileFeed
            /// </summary>
            public float ACR;
            /// <summary>
            /// A<單位
            /// </summary>
            public float ACI;
            /// <summary>
            /// 相位角 °
            /// </summary>
            public float ACIPhase;


            //aux
            //12個組每個aux組大小爲ARBIN_AUX_MAX_NUMBER_PER_GROUP 12
            public List<AuxData>[] Auxs = new List<AuxData>[(int)AUX_TYPE.MAX_NUM];
        }


        /// <summary>
        /// 獲取通道狀態
        /// </summary>
        public enum ChannelStatus   //ChannelState
        {
            /// <summary>
            /// 未發動
            /// </summary>
            Idle,  
            /// <summary>
            /// 正在轉化
            /// </summary>
            Transition, 
            Charge, 
            /// <summary>
            /// 放電
            /// </summary>
            Discharge,  
            /// <summary>
            /// 靜置
            /// </summary>
            Rest,   
            /// <summary>
            /// 等待
            /// </summary>
            Wait,    
            External_Charge,
            Calibration,
            Unsafe,
            Pulse,
            Internal_Resistance,
            AC_Impedance,
            ACI_Cell,
            Test_Settings,
            Error,
            Finished,
            Volt_Meter,
            Waiting_for_ACS,
            Pause,
            EMPTY,
            Idle_from_MCU,
            /// <summary>
            /// 等待 從wait轉換到Channel_RUNNING
            /// </summary>
            Start,
            /// <summary>
            /// 測試中
            /// </summary>
            Runing,
            Step_Transfer,

            /// <summary>
            /// 恢復
            /// </summary>
            Resume,
            Go_Pause,
            Go_Stop,
            Go_Next_Step,
            /// <summary>
            /// MCU 更新Schedule時 Online
            /// </summary>
            Online_Update,
            Daq_Memory_Unsafe,
            ACR,
            /// <summary>
            /// suspent狀態(mits)
            /// </summary>
            CS_SUSPENT
        };

        /// <summary>
        /// CAN data
        /// </summary>
        public struct CANInfo
        {
            public UInt32 nIndex;
            public double Value;
            public string Unit;
        };
        /// <summary>
        /// SMB data
        /// </summary>
        public struct SMBInfo
        {
            public UInt32 nIndex;
            public UInt32 nType;
            public string Unit;
            public object Value;  //其他上有一個UNION決定FLoat或者String方式
        };


        /// <summary>
        /// aux data
        /// </summary>
        public struct AuxData
        {
            public float Value;
            /// <summary>
            /// 变化率
            /// </summary>
            public float dtValue;
        };
    }
}
