/*
 * Defines, inside the partial CMCUStruct class, fixed-layout structs and enums for binary blocks:
 * CAN-BMS and SMBus BMS configuration, CAN bit timing, ACIM and pulse reports, parallel battery
 * groups, advanced formula terms, auxiliary channel maps and debug reads. Sequential layout plus
 * MarshalAs ByValArray counts fixes every inline array length, so a struct's byte image follows
 * from field order, element counts and packing. Array fields are null in a default struct; each
 * InitArray allocates only its own struct's arrays and calls no other InitArray, so nested structs
 * must be initialized level by level. The enums give numeric codes and bit flags for channel
 * types, unsafe conditions, ranks, boards and debug reads.
 */
using System.Runtime.InteropServices;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{
    public static partial class CMCUStruct
    {
        #region CANBMS_Property
        /// <summary>
        /// Global CAN-BMS settings for one BMS unit, held as m_GlobalCfg in ST_CANBMS_CfgUnit.
        /// Several scalars are declared as one-element arrays; with ByValArray SizeConst = 1 each
        /// marshals inline as a single byte or uint, the same bytes as a plain field, but they hold
        /// nothing until InitArray allocates them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_CAN_GlobalCfg
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] m_IsCANFD;	//1
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] m_BitRate;	//1
            public byte m_CANBMS_Count;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] m_BaudRate;	//波特率	1
            public ST_CANBMS_ITEMS m_ItemCount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public uint[] m_UnsafeTimeout;		//单位：ms
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public ST_CAN_BroadcastInfo[] m_BrocastInfo;
            public uint m_Reqst_MsgID;	//上位机下发的CAN-BMS命令的ID 4
            public uint m_Ans_MsgID;		//电池应答通道状态查询命令的ID 4 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public St_FormulaData[] m_FormulaData;

            /// <summary>
            /// These counts are bytes, so they top out at 255, while the unit arrays of outbound
            /// signals and messages hold 32 entries each.
            /// </summary>
            public byte m_BMS_OutboundSignal_Count;
            public byte m_BMS_OutboundMessage_Count;
            /// <summary>
            /// 28 + 2 reserves 30 bytes inline after the two counts.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28 + 2)]
            public byte[] m_rvd;	//预留 

            /// <summary>
            /// m_rvd is allocated with MAX_PULSE_STAGE_NUM elements rather than the literal 30
            /// written in its SizeConst. The broadcast and formula arrays come back as default
            /// structs; their own InitArray, where they have one, is not run here.
            /// </summary>
            public void InitArray()
            {
                m_IsCANFD = new byte[1];
                m_BitRate = new byte[1];
                m_BaudRate = new byte[1];
                m_UnsafeTimeout = new uint[1];
                m_BrocastInfo = new ST_CAN_BroadcastInfo[3];
                m_FormulaData = new St_FormulaData[16];
                m_rvd = new byte[MAX_PULSE_STAGE_NUM];
            }
        };
        /// <summary>
        /// Each entry is 16 bytes with no padding under any packing: ushort at 0, two bytes at 2
        /// and 3, m_fValue at 4, and the two reserved floats at 8 to 15.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_BMS_CFG_OutboundSignal
        {
            /// <summary>
            /// 暂未使用
            /// </summary>
            public ushort m_u16OutboundSignalIndex;

            /// <summary>
            /// 参考 EBMSOutboundSignalValueType
            /// </summary>
            public byte m_u8ValueType;	//VALUE_TYPE1   
            public byte m_u8Rvd;//4
            /// <summary>
            /// 设置 InboundSignal 对应的值
            /// 若 m_u8ValueType = VALUE_TYPE2 则该值为具体值
            /// </summary>
            public float m_fValue;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public float[] m_fRvd;//flaot 8

            /// <summary>
            /// Only m_fRvd needs allocating; every other field is a value type.
            /// </summary>
            public void InitArray()
            {
                m_fRvd = new float[2];
            }
        };
        /// <summary>
        /// One BMS channel's full CAN configuration: the global block, then 32 outbound signals, 32
        /// outbound messages and 2500 signal rows, all inline, so the 2500-row signal table makes
        /// up most of the struct's size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_CANBMS_CfgUnit
        {
            public ST_CAN_GlobalCfg m_GlobalCfg;
            //以下数据与 TBO XSL 顺序一致
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public ST_BMS_CFG_OutboundSignal[] m_CAN_OutboundSignals;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public St_BMS_CFG_OutboundMessage[] m_CAN_OutboundMessages;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2500)]
            public ST_CAN_BMS_SIGNAL[] m_CAN_Signals;//表格数据

            /// <summary>
            /// Array lengths here come from the MAX_CAN_BMS_* constants rather than the literals in
            /// SizeConst. m_GlobalCfg is left as a default struct, so its arrays stay null until
            /// m_GlobalCfg.InitArray is called.
            /// </summary>
            public void InitArray()
            {
                m_CAN_OutboundSignals = new ST_BMS_CFG_OutboundSignal[MAX_CAN_BMS_OUTBOUNDSIGNAL];
                m_CAN_OutboundMessages = new St_BMS_CFG_OutboundMessage[MAX_CAN_BMS_OUTBOUNDMESSAGE];
                m_CAN_Signals = new ST_CAN_BMS_SIGNAL[MAX_CAN_BMS_SIGNAL];
            }
        };
        /// <summary>
        /// Top-level CAN-BMS block for one IV channel index, with 16 item counts and 16 complete
        /// configuration units inline, so its marshaled size is the small header plus sixteen times
        /// a whole ST_CANBMS_CfgUnit.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_CANBMS_CONFIG
        {
            public uint m_IVChnIdx;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public ushort[] m_ItemCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public ST_CANBMS_CfgUnit[] m_BMS_Chn;
            /// <summary>
            /// InitArray
            /// </summary>
            public void InitArray()
            {
                m_ItemCount = new ushort[16];
                // Creates 16 default units; each unit's arrays remain null until its own InitArray
                // runs.
                m_BMS_Chn = new ST_CANBMS_CfgUnit[16];
            }
        };
        #endregion

        #region CAN_Setting
        /// <summary>
        /// CAN bit-timing block. Fields fall on natural boundaries without padding: three flag
        /// bytes and m_NominalSjw fill offsets 0 to 3, the ushort prescaler sits at 4, the nominal
        /// segments at 6 and 7, the four data-phase bytes at 8 to 11 and m_reserved at 12 to 19, 20
        /// bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_CAN_BAUD
        {
            public byte m_IsCANFD;	//CAN报文类型
            public byte m_IsBRS;	//波特率转换
            public byte m_ClockDivider;	//CAN1时钟频率0:不分频 1:2分频 2:3分频 3-7:N分频

            public byte m_NominalSjw;	//缺省位通信中的再同步偏移	0-127
            public ushort m_NominalPrescaler;	//缺省位通讯中的分频系数	0-5:16分频 6-7:12分频 8-0x3ff:8分频
            public byte m_NominalTseg1;	//缺省位通讯中的 采样点前段时相	1-31
            public byte m_NominalTseg2;	//缺省位通讯中的 采样点后段时相	1-31

            public byte m_DataSjw;		//数据位通信中的再同步偏移最大值	0-15
            public byte m_DataPrescaler;	//数据位通讯中的分频系数		0-31
            public byte m_DataTseg1;		//数据位通讯中的 采样点前段时相	4-15
            public byte m_DataTseg2;		//数据位通讯中的 采样点后段时相	1-8

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] m_reserved;//预留8Bytes
            /// <summary>
            /// A fresh byte array is already all zeros, so the Initialize call that follows leaves
            /// it unchanged.
            /// </summary>
            public void InitArray()
            {
                m_reserved = new byte[8];
                m_reserved.Initialize();
            }
            /// <summary>
            /// Copies the eight timing values straight into the fields without checking them
            /// against the ranges in the field comments. m_IsCANFD, m_IsBRS, m_ClockDivider and
            /// m_reserved are not touched. Every parameter defaults to 0, so SetCANBaud() zeroes
            /// all eight, and a call such as SetCANBaud(_NominalPrescaler: 8, _NominalTseg1: 13,
            /// _NominalTseg2: 2) also resets the data-phase values and the nominal Sjw to 0.
            /// </summary>
            public void SetCANBaud(ushort _NominalPrescaler = 0, byte _NominalTseg1 = 0, byte _NominalTseg2 = 0, byte _NominalSjw = 0,
                byte _DataPrescaler = 0, byte _DataTseg1 = 0, byte _DataTseg2 = 0, byte _DataSjw = 0)
            {
                m_NominalPrescaler = _NominalPrescaler;
                m_NominalTseg1 = _NominalTseg1;
                m_NominalTseg2 = _NominalTseg2;
                m_NominalSjw = _NominalSjw;
                m_DataPrescaler = _DataPrescaler;
                m_DataTseg1 = _DataTseg1;
                m_DataTseg2 = _DataTseg2;
                m_DataSjw = _DataSjw;

            }
        };

        /// <summary>
        /// Has no StructLayout attribute, so C# gives it sequential layout with default packing
        /// rather than MPack. InitArray allocates only m_Reserved; the nested
        /// m_stCAN_Baud.m_reserved stays null until m_stCAN_Baud.InitArray is called.
        /// </summary>
        public struct ST_CAN_Setting_BelbeTec
        {
            public uint m_UnsafeTimeout;		//BMS unsafe超时单位：ms
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] m_Reserved;		//预留
            public ST_CAN_BAUD m_stCAN_Baud;		//CAN波特率设置

            public void InitArray()
            {
                m_Reserved = new byte[4];
            }
        };
        /// <summary>
        /// Variant of ST_CAN_GlobalCfg that drops the one-element CAN mode and rate arrays and
        /// carries CAN timing in five ST_CAN_Setting_BelbeTec entries. It also has no StructLayout
        /// attribute, so default packing applies.
        /// </summary>
        public struct ST_CAN_GlobalCfg_BelbeTec
        {
            //1桢
            public byte m_BMS_OutboundSignal_Count;//XSL中有效outboud可见数量
            public byte m_BMS_OutboundMessage_Count;//暂未使用
            public byte m_CANBMS_Count;
            public byte m_Reserved;
            public ST_CANBMS_ITEMS m_ItemCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public ST_CAN_BroadcastInfo_BelbeTec[] m_BrocastInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public St_FormulaData[] m_FormulaData;
            /// <summary>
            /// Five setting entries inline; each embeds a full ST_CAN_BAUD and a 4-byte reserved
            /// array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public ST_CAN_Setting_BelbeTec[] m_SettingParameter;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2 + 28)]
            public byte[] m_rvd;	//预留 30Bytes

            /// <summary>
            /// As in ST_CAN_GlobalCfg, m_rvd takes its length from MAX_PULSE_STAGE_NUM, not from
            /// the 2 + 28 in SizeConst. The broadcast and setting entries are default structs whose
            /// own arrays stay null until each InitArray runs.
            /// </summary>
            public void InitArray()
            {
                m_BrocastInfo = new ST_CAN_BroadcastInfo_BelbeTec[3];
                m_FormulaData = new St_FormulaData[16];
                m_SettingParameter = new ST_CAN_Setting_BelbeTec[5];
                m_rvd = new byte[MAX_PULSE_STAGE_NUM];
            }
        };
        /// <summary>
        /// Broadcast entry laid out as 40 bytes: the two uints at 0 and 4, the two bytes at 8 and
        /// 9, m_DataMode at 10, the two floats at 12 to 19, m_rvd at 20, CAN_IsSelectPort at 28 to
        /// 32 and m_Rserved at 33 to 39. The floats land on a 4-byte boundary, so no padding is
        /// needed.
        /// </summary>
        public struct ST_CAN_BroadcastInfo_BelbeTec
        {
            public uint m_BrdCst_ID;
            public uint m_BrdCst_interval;
            public byte m_FrameType;//保留
            public byte m_Endian;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_DataMode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public float[] m_BrdCstData;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] m_rvd;	//预留
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] CAN_IsSelectPort;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] m_Rserved;
            /// <summary>
            /// Every array gets exactly its SizeConst length, so none of them needs a later resize.
            /// </summary>
            public void InitArray()
            {
                m_DataMode = new byte[2];
                m_BrdCstData = new float[2];
                m_rvd = new byte[8];
                CAN_IsSelectPort = new byte[5];
                m_Rserved = new byte[7];
            }
        };


        /// <summary>
        /// Same shape as ST_CANBMS_CfgUnit but built on the BelbeTec global block. Its InitArray
        /// sizes the outbound arrays with literal 32s and the signal table with MAX_CAN_BMS_SIGNAL,
        /// and leaves m_GlobalCfg uninitialized.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_CANBMS_CfgUnit_BelbeTec
        {
            public ST_CAN_GlobalCfg_BelbeTec m_GlobalCfg;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public ST_BMS_CFG_OutboundSignal[] m_CAN_OutboundSignals;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public St_BMS_CFG_OutboundMessage[] m_CAN_OutboundMessages;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2500)]
            public ST_CAN_BMS_SIGNAL[] m_CAN_Signals;//表格数据
            public void InitArray()
            {
                m_CAN_OutboundSignals = new ST_BMS_CFG_OutboundSignal[32];
                m_CAN_OutboundMessages = new St_BMS_CFG_OutboundMessage[32];
                m_CAN_Signals = new ST_CAN_BMS_SIGNAL[MAX_CAN_BMS_SIGNAL];
            }
        };
        /// <summary>
        /// Unlike ST_CANBMS_CONFIG, this block carries only one configuration unit inline, while
        /// m_ItemCount still reserves 16 entries.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_CANBMS_CONFIG_BelbeTec
        {
            public uint m_IVChnIdx;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public ushort[] m_ItemCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public ST_CANBMS_CfgUnit_BelbeTec[] m_BMS_Chn;
            /// <summary>
            /// InitArray
            /// </summary>
            public void InitArray()
            {
                m_ItemCount = new ushort[16];
                m_BMS_Chn = new ST_CANBMS_CfgUnit_BelbeTec[1];
            }
        };
        #endregion

        #region SMBBMS
        /// <summary>
        /// One SMBus block command: enable flag, device address, SBS command, data length and a
        /// 128-byte data area. m_Smb_BlockByteLen gives how many leading bytes of m_BlockByte
        /// matter, and nothing here keeps it at or below 128. There is no StructLayout attribute,
        /// so default packing applies.
        /// </summary>
        public struct ST_SMB_BLOCK_BUF
        {
            public byte m_Enable;		//1-开启 0-未开启
            public byte m_Smb_OptionAddress;	//BMS地址
            public byte m_Smb_SBSCommand;	//SBS命令 16进制，8 bit
            public byte m_Smb_BlockByteLen;	//块命令的数据长度， 也就是后面字节的个数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] m_BlockByte;		//预留
            public void InitArray()
            {
                m_BlockByte = new byte[128];
            }
        };
        /// <summary>
        /// One SMBus BMS unit: its global block followed by 128 signal entries inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_SMBBMS_CfgUnit
        {
            public ST_SMB_GlobalCfg m_GlobalCfg;
                                                //以下数据与 TBO XSL 顺序一致
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public ST_SMB_BMS_SIGNAL[] m_SMB_Signals;
            public void InitArray()
            {
                m_SMB_Signals = new ST_SMB_BMS_SIGNAL[128];
            }
        };
        /// <summary>
        /// Holds a single SMBus unit inline, unlike the 16-unit CAN configuration, after the
        /// channel index and 16 reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_SMBBMS_CONFIG
        {
            public uint m_IVChnIdx;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] m_reserved;
            public ST_SMBBMS_CfgUnit m_BMS_Chn;
            /// <summary>
            /// Allocates nothing, so m_reserved and m_BMS_Chn.m_SMB_Signals stay null until they
            /// are set directly or through m_BMS_Chn.InitArray.
            /// </summary>
            public void InitArray()
            { }
        };
        #endregion

        #region PulseFeedbackMessages
        /// <summary>
        /// ACIM result report: command words, checksum bytes, send counter, last-point flag and 61
        /// result points inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct MP_REPORT_ACIM_DATA
        {
            public uint m_dwCmd;			// MCU_REPORT_ACIM_DATA 
            public uint m_dwCmd_Extend;

            // Bit0-Bit15	 ：CheckSum；     // Bit16-Bit19 ：;
            // Bit20		 ：Run/Stop；     // Bit21-Bit22 ：Charge/Discharge/Rest/END； 
            // Bit23  		 ：末尾包指示位；
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btCheckSum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btNone_11;
            public uint m_dwSendSN;		// MCU报文发送设备自增加变量
            public byte m_lastPoint;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public St_ACIM_Result_data[] m_Point;

            public void InitArray()
            {
                m_btCheckSum = new byte[2];
                m_btNone_11 = new byte[2];
                // The point array length comes from MAX_ACIM_DATA_POINT_NUM, while the layout
                // declares 61 slots.
                m_Point = new St_ACIM_Result_data[MAX_ACIM_DATA_POINT_NUM];
            }
        };

        /// <summary>
        /// ACIM test start request. It begins with a full MP_HEADER_PRO7 before the command words
        /// and has no StructLayout attribute. Its field list matches MP_SENT_ACIMTEST_STOP exactly,
        /// so both requests share one layout and size.
        /// </summary>
        public struct MP_SENT_ACIMTEST_START
        {
            public MP_HEADER_PRO7 header;

            public uint m_dwCmd;
            public uint m_dwCmd_Extend;

            public ushort m_ChannelID;
            public ushort m_Cycle;
            public byte m_Status;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] m_TestName;
            public float m_FREQINIT;
            public float m_FREQFINAL;
            public float m_Point_Decade;
            public float m_IACValue;
            public float m_IDCValue;
            public float m_Estimated_ZValue;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_None;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btCheckSum;			// MCU 报文CheckSum
            public void InitArray()
            {
                m_TestName = new byte[3];
                m_None = new byte[2];
                m_btCheckSum = new byte[2];
            }
        };

        /// <summary>
        /// ACIM test stop request with the same fields and order as the start request, so the two
        /// differ only in the values written into them.
        /// </summary>
        public struct MP_SENT_ACIMTEST_STOP
        {
            public MP_HEADER_PRO7 header;

            public uint m_dwCmd;
            public uint m_dwCmd_Extend;

            public ushort m_ChannelID;
            public ushort m_Cycle;
            public byte m_Status;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] m_TestName;
            public float m_FREQINIT;
            public float m_FREQFINAL;
            public float m_Point_Decade;
            public float m_IACValue;
            public float m_IDCValue;
            public float m_Estimated_ZValue;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_None;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btCheckSum;			// MCU 报文CheckSum
            public void InitArray()
            {
                m_TestName = new byte[3];
                m_None = new byte[2];
                m_btCheckSum = new byte[2];
            }
        };

        /// <summary>
        /// Pack = 1 is set explicitly, so this struct takes exactly 4 + 2 + 6 = 12 bytes whatever
        /// MPack is.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MsTime_Pack
        {
            public uint Second;
            public ushort Us100;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] ucReserved;
            public void InitArray()
            {
                ucReserved = new byte[6];
            }
        };

        /// <summary>
        /// Pulse log report: command words, checksums, token and channel, test, step and cycle
        /// identifiers, several timestamps, per-upload point bookkeeping, four built-in voltages,
        /// cumulative capacity and energy of the latest point, then the point array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct MP_REPORT_PULSE_LOGDATA
        {
            public uint m_dwCmd;			// MCU_REPORT_PULSE_DATA_LOG 
            public uint m_dwCmd_Extend;

            public byte m_btCheckSum1;
            public byte m_btCheckSum2;
            public ushort m_u16Token;		// 哪个测试的数据，这个值始终为本地的测试ID
            public ushort m_wChannelNumber;

            public byte m_btNone_11;
            public byte m_btIfPartialPusle;
            public ushort m_Reservedx;

            public uint u32TestID; /* 保留此行 */
            public ushort m_wStepID;
            public uint m_dwCycleID;
            public MsTime m_Time;
            public MsTime_Unsafe_Pack m_TestStartTime;
            public MsTime_Unsafe_Pack m_StepStartTime;
            public uint m_dwPulseCycleID;		// 第一次CYCLE为0 
            public MsTime_Unsafe_Pack m_stPulseBeginTime;
            public uint u32DataPoint;
            public byte m_btPointCount;		// 本次上传共几个点数据 
            public byte m_btFirstPointID;		// 本次上传的数据是第几点
            public byte m_btIfHaveCapEng;
            public byte m_ucLimitIndex;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public float[] m_fBuildInVolt;

            public float m_fCCapOfLastPoint;//最新的一个点的累积电量
            public float m_fDCapOfLastPoint;//最新的一个点的累积电量
            public float m_fCEngOfLastPoint;//最新的一个点的累积电能
            public float m_fDEngOfLastPoint;//最新的一个点的累积电能

            /// <summary>
            /// The layout reserves 110 point slots, and InitArray allocates PACK_MAX_PULSE_POINT of
            /// them; m_btPointCount is a byte that tells how many slots this upload fills.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 110)]
            public St_PULSE_VCT[] m_fV_C_T;		// 数据记录点

            public void InitArray()
            {
                m_fBuildInVolt = new float[4];
                m_fV_C_T = new St_PULSE_VCT[PACK_MAX_PULSE_POINT];
            }
        };

        #endregion

        #region Parallel Battery group
        /// <summary>
        /// One parallel battery group: head channel and its rank, a supervisor block, three size
        /// counters and 16 sub-master entries inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_UNIT_GROUP_INFO
        {
            public byte m_HeadChn;
            public byte m_HeadChnRank;//参见 MCUCommonDefine.CHANNEL_TYPE2 中定义的类型值：Run_Chennel/Run_Channel/IV_Magnification；
            public ST_SUPERVIOSR m_Supervisor;
            public byte m_InUnitGroupSize;
            public byte m_uGroupUnitCount;
            public byte m_WholeGroupSize;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public ST_UNIT_N_CHN[] m_SubMasterChannels;
            public void InitArray()
            {
                m_SubMasterChannels = new ST_UNIT_N_CHN[16];
            }
        };

        //电池并联群构建  MCU_SET_GROUP_INFO--130
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct MP_BATCH_GROUP
        {
            /// <summary>
            /// The command word is typed as MCU_COMMAND rather than uint, so it is read and written
            /// as that enum while taking its underlying size in the layout.
            /// </summary>
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public ST_UNIT_GROUP_INFO[] m_UnitGroupInfo; // 并联群结构体数组
            public byte m_GroupCounter;		// 并联群构建包总次数
            public void InitArray()
            {
                // Creates 16 default group entries; each entry's m_SubMasterChannels stays null
                // until its own InitArray is called.
                m_UnitGroupInfo = new ST_UNIT_GROUP_INFO[16];
            }
        }

        /// <summary>
        /// Two-byte entry. rawData1 packs a 7-bit head-channel rank into bits 0 to 6 and a
        /// first-booster flag into bit 7; the two properties only view that byte and add nothing to
        /// the marshaled size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_UNIT_N_CHN_BELBETEC
        {
            //在并联群中的模块IP地址	1
            public byte m_UnitIP;

            //并联群中的headchannel序号-MASTER:0x40;SUBMASTER:0x80;Slave:0xC0;0表示serial
            //并联群中的是否是 DCDC first booster 标记			
            public byte rawData1;
            /// <summary>
            /// The getter masks off bit 7; the setter keeps the current bit 7 and replaces the low
            /// seven bits. Example: with rawData1 = 0x80, setting 3 gives 0x03 + 0x80 = 0x83, and
            /// the getter then returns 3.
            /// </summary>
            public byte m_HeadChnRank
            {
                get => (byte)(rawData1 & 0b0111_1111);
                set => rawData1 = (byte)((value & 0b0111_1111) + (rawData1 & 0b1000_0000));
            }
            public bool m_IsFirstBoosterOrSeriesInDCDC
            {
                // 第一位标记本组是作为booster的开始
                get => (rawData1 & 0b1000_0000) != 0;
                // Turns the bool into 0 or 1, shifts it to bit 7 and adds the preserved low seven
                // bits. Example: rawData1 = 0x03 and value true give 0x03 + 0x80 = 0x83; setting
                // false on 0x83 gives back 0x03.
                set
                {
                    var v = (byte)(value ? 1 : 0);
                    rawData1 = (byte)((rawData1 & 0b0111_1111) + (v << 7));
                }
            }
        }


        /// <summary>
        /// MaxChannelCount is a const, not an instance field, so it takes no space in the marshaled
        /// layout; the struct holds only the general block and 16 sub-master entries.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct ST_UNIT_GROUP_INFO_BELBETEC
        {
            // to indicate original size for compatibility with other parallel structure
            // 255 is the number of channels supported in one IV unit, not hardware support
            public const int MaxChannelCount = 255;
            public ST_GENERAL_GROUP_INFO_BELBETEC m_General_Group_Info;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public ST_UNIT_N_CHN_BELBETEC[] m_SubMasterInfo;
            public void InitArray()
            {
                m_SubMasterInfo = new ST_UNIT_N_CHN_BELBETEC[16];
            }
        };


        // 电池并联群构建  MCU_SET_GROUP_INFO--130
        public struct MP_BATCH_GROUP_BELBETEC
        {
            /// <summary>
            /// This struct has no StructLayout attribute, so it uses default packing, unlike
            /// MP_BATCH_GROUP.
            /// </summary>
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public ST_UNIT_GROUP_INFO_BELBETEC[] m_UnitGroupInfo; // 并联群结构体数组
            public byte m_GroupCounter;		// 并联群构建包总次数
            /// <summary>
            /// m_BoosterLevel and the two reserved bytes follow the counter, so four single bytes
            /// end the packet.
            /// </summary>
            public byte m_BoosterLevel;
            public byte m_btRvd1;
            public byte m_btRvd2;

            public void InitArray()
            {
                m_UnitGroupInfo = new ST_UNIT_GROUP_INFO_BELBETEC[16];
            }
        }
        #endregion

        #region ADV Formula Common
        /// <summary>
        /// Pack = 4 places the four byte codes at offsets 0 to 3 and the float at 4, 8 bytes per
        /// term. The properties only cast: a stored byte outside an enum's named values comes back
        /// as an unnamed enum value without error, and in an unchecked context an enum value above
        /// 255 keeps only its low byte when set.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct St_AdvFormulaData
        {
            private byte op;
            private byte dataType;
            private byte funcID;
            private byte paramCount;
            private float vaule;

            public EAdvFormulaOperator Operator
            {
                get => (EAdvFormulaOperator)op;
                set => op = (byte)value;
            }

            public EDataType DataType
            {
                get => (EDataType)dataType;
                set => dataType = (byte)value;
            }

            public EMathFunctionEx Func
            {
                get => (EMathFunctionEx)funcID;
                set => funcID = (byte)value;
            }

            public byte FuncParamCount
            {
                get => paramCount;
                set => paramCount = value;
            }

            public float Value
            {
                get => vaule;
                set => vaule = value;
            }
        }
        #endregion
        #region EXPENDABLE CHN
        /// <summary>
        /// Aux mapping for one IV unit: channel count and map state, 256 per-channel totals, then
        /// 512 aux channel entries inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct MP_IVUnit4AuxMap_EXPENDABLE_CHN
        {
            public ushort m_u16ChannelCount;
            /// <summary>
            /// The inline codes 0, 1 and 2 equal the first three AUX_MAP_STATE values; that enum
            /// also defines 3 for normal plus built-in.
            /// </summary>
            public ushort m_uAuxMapState;//0:NA,1:normal, 2:builtIn
            //在caibraiton板卡上可扩通道的通道的数目
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public ushort[] m_Total_In_OneIVCh;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public St_OneAuxChInfo[] m_AuxInfo_In_OneIVCh;

            public void InitArray()
            {
                m_Total_In_OneIVCh = new ushort[256];
                m_AuxInfo_In_OneIVCh = new St_OneAuxChInfo[512];
            }
        };



        /// <summary>
        /// Carries a total count followed by 512 downloaded map entries; m_TotalIn_AllIVMap is a
        /// uint, while the array never holds more than 512.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct MP_AllIVMap_EXPENDABLE_CHN
        {
            public uint m_TotalIn_AllIVMap;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public St_DOWNLOAD_MAP_FROM_PC[] m_AuxInfo_In_OneIVCh;
            public void InitArray()
            {
                m_AuxInfo_In_OneIVCh = new St_DOWNLOAD_MAP_FROM_PC[512];
            }
        };
        #endregion


        /// <summary>
        /// IVUnitAddressOffset is a const and takes no space in the layout, which is four single
        /// bytes followed by four power-unit entries.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = MPack)]
        public struct MP_CPS_GROUP_INFO_CMD_HEAD
        {
            public const int IVUnitAddressOffset = 1;
            public byte m_PowerManageEnable;//0｜1｜2｜'E'
            public byte m_IVUnitsCount;
            //此处应该保存的是power manage组中路的个数
            public byte m_PowerUnitsCnt;
            public byte m_ManageType;//根据m_PowerManageEnable的值决定

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public St_PowerUnitPara[] m_CPS_Info;

            public void InitArray()
            {
                m_CPS_Info = new St_PowerUnitPara[4];
            }
        }

        /// <summary>
        /// Debug address range with no StructLayout attribute; under default packing two uints and
        /// a byte give 9 bytes, rounded up to 12.
        /// </summary>
        public struct ADDR_ST
        {
            public uint m_start_addr;		/*调试的开始地址*/
            public uint m_end_addr;			/*调试的结束地址*/
            public byte m_addr_type;		/*存储区的类型：IRAM,SRAM*/
        }

        /*aux volt type*/
        public enum AUX_CHAN_TYPE
        {
            /// <summary>
            /// Each member adds 1 to the previous one, so the values run from 0 to 11 and
            /// NUM_OF_AUX_CHAN_TYPE = 12 gives the count of aux types.
            /// </summary>
            ACT_VOLTAGE = 0,
            ACT_TEMPERATURE = ACT_VOLTAGE + 1,
            ACT_PRESSURE = ACT_TEMPERATURE + 1,
            ACT_PH = ACT_PRESSURE + 1,
            ACT_FLOW_RATE = ACT_PH + 1,
            ACT_DENSITY = ACT_FLOW_RATE + 1,
            ACT_DI = ACT_DENSITY + 1,
            ACT_DO = ACT_DI + 1,
            ACT_EXTERNAL_CHARGE = ACT_DO + 1,
            ACT_SAFETY = ACT_EXTERNAL_CHARGE + 1,
            ACT_HUMIDITY = ACT_SAFETY + 1,
            ACT_AO = ACT_HUMIDITY + 1,
            NUM_OF_AUX_CHAN_TYPE = ACT_AO + 1,
        }

        /// <summary>
        /// Same order and count as AUX_CHAN_TYPE, so the numbers line up member for member, for
        /// example ACT_PH = 3 and pH = 3, and ACT_AO = 11 and AO = 11.
        /// </summary>
        public enum AUX_CHAN_TYPE_BRIEF
        {
            AuxV,
            AuxT,
            P,
            pH,
            FR,
            Conc,
            DI,
            DO,
            AuxEC,
            Safety,
            Humidity,
            AO,
        }

        /// <summary>
        /// Not marked Flags, yet AUX_MAP_NORMAL_AND_BUILT_IN = 3 is numerically AUX_MAP_NORMAL |
        /// AUX_MAP_BUILT_IN.
        /// </summary>
        public enum AUX_MAP_STATE
        {
            AUX_MAP_NA = 0,
            AUX_MAP_NORMAL = 1,				/*normal E mapping*/
            AUX_MAP_BUILT_IN = 2,			/*built in aux mapping*/
            AUX_MAP_NORMAL_AND_BUILT_IN = 3,	/*normal & built in aux mapping*/
        }

        /**************UnsafeType type************/
        [System.Flags]
        public enum AUX_UnsafeCode : int
        {
            /// <summary>
            /// Each code is one bit, so several can be set together; for example AUX_CAN_LOST |
            /// MTC_FAN_UNSAFE = 8 | 16 = 24, and 0 means no bit is set.
            /// </summary>
            AUX_ALL_SAFE = 0,
            AUX_UNSAFE = 1 << 0,
            AUX_ACK_FAILED = 1 << 1,
            AUX_STATUS_ERROR = 1 << 2,
            AUX_CAN_LOST = 1 << 3,
            MTC_FAN_UNSAFE = 1 << 4,
            MTC_TEMPERATURE_UNSAFE = 1 << 5,
            MTCI_RUN_FAIL = 1 << 6,
            MTCI_SET_FAIL = 1 << 7,
            MTCI_STOP_FAIL = 1 << 8,
            MTCI_READ_FAIL = 1 << 9,
        };

        /// <summary>
        /// Board kinds numbered 0 to 2.
        /// </summary>
        public enum BOARD_SORT
        {
            IV_BOARD = 0,
            AUX_BOARD = 1,
            Cali_BOARD = 2,
        }

        /// <summary>
        /// Four single bytes with no layout attribute.
        /// </summary>
        public struct CANBMS_Chans_In_IVChan
        {
            public byte m_IVChnNo;
            public byte m_bIVActive;
            public byte m_AuxUnitID;
            public byte m_CANBMSChnIdx;
        }

        /// <summary>
        /// The two private ints still take layout space: the ushort at 0, two bytes at 2 and 3,
        /// then m_rvd1 at 4 and m_rvd2 at 8, 12 bytes in all.
        /// </summary>
        public struct CANBMS_PROT
        {
            public ushort m_IVChnNo; /* IV channel number on which protection occurred */
            public byte m_IsBuiltinCAN;//flag，已安置CAN
            public byte m_unitID;
            private int m_rvd1;
            private int m_rvd2;
        }

        /**************UnsafeType type************/
        [System.Flags]
        public enum CANBMS_UnsafeCode : int
        {
            /// <summary>
            /// Only bit 0 is defined, so a value is either 0 or 1.
            /// </summary>
            CANBMS_ALL_SAFE = 0,
            CAN_BMS_UNSAFE = 1 << 0,
        };

        /// <summary>
        /// Ordinals run Master = 0 through Booster = 4.
        /// </summary>
        public enum ChanRankType
        {
            Master,
            SubMaster,
            Slave,
            Serial,
            Booster
        }

        /**************UnsafeType type************/
        [System.Flags]
        public enum DCDC_UnsafeCode : int
        {
            /// <summary>
            /// Single-bit codes from bit 0 to bit 20, then bits 25 and 27; bits 21 to 24 and 26
            /// have no member. Example: DCDC_DRIVER_ERROR | DCDC_FUSE_ERROR = 1 | 8 = 9, and
            /// IGBT_DRIVER_ERROR alone is 0x02000000.
            /// </summary>
            DCDC_ALL_SAFE = 0,
            DCDC_DRIVER_ERROR = 1 << 0,//Driver error
            HARDWARE_UNSAFE = 1 << 1,//Boost board is unsafe
            DCLINK_OVERVOLTAGE_ERROR = 1 << 2,
            DCDC_FUSE_ERROR = 1 << 3,
            DCDC_SysConnectErr = 1 << 4,
            DCDC_LeftTempreture = 1 << 5,
            DCDC_RightTempreture = 1 << 6,
            DCDC_LeftDCDC_Current = 1 << 7,
            DCDC_RightDCDC_Current = 1 << 8,
            DCDC_EnvironmentTempreture = 1 << 9,
            DCDC_LeftDirver_Err = 1 << 10,
            DCDC_RightDirver_Err = 1 << 11,
            DCDC_LeftOverVoltage_Err = 1 << 12,
            DCDC_RightOverVoltage_Err = 1 << 13,
            DCDC_LeftFuse_Err = 1 << 14,
            DCDC_RightFuse_Err = 1 << 15,
            DCDC_LeftOverCurrent_Err = 1 << 16,
            DCDC_RightOverCurrent_Err = 1 << 17,
            DCDC_LeftInverter_Err = 1 << 18,
            DCDC_RightInverter_Err = 1 << 19,
            DCDC_Fan_Err = 1 << 20,
            IGBT_DRIVER_ERROR = 1 << 25,
            /**************change to inverter************/
            INVERTER_FUSE_ERROR = 1 << 27,
        };

        public enum DEBUG_DATA_TYPE
        {
            /// <summary>
            /// Values run 0 to 7 by chaining +1, and each EnumDescription attribute attaches a
            /// short type name as text.
            /// </summary>
            [Enumerate.Attributes.EnumDescription(Desc = "char")]
            DATA_TYPE_CHAR = 0,

            [Enumerate.Attributes.EnumDescription(Desc = "uchar")]
            DATA_TYPE_UCHAR = DATA_TYPE_CHAR + 1,

            [Enumerate.Attributes.EnumDescription(Desc = "short")]
            DATA_TYPE_SHORT = DATA_TYPE_UCHAR + 1,

            [Enumerate.Attributes.EnumDescription(Desc = "ushort")]
            DATA_TYPE_USHORT = DATA_TYPE_SHORT + 1,

            [Enumerate.Attributes.EnumDescription(Desc = "int")]
            DATA_TYPE_INT = DATA_TYPE_USHORT + 1,

            [Enumerate.Attributes.EnumDescription(Desc = "uint")]
            DATA_TYPE_UINT = DATA_TYPE_INT + 1,

            [Enumerate.Attributes.EnumDescription(Desc = "float")]
            DATA_TYPE_FLOAT = DATA_TYPE_UINT + 1,

            [Enumerate.Attributes.EnumDescription(Desc = "double")]
            DATA_TYPE_DOUBLE = DATA_TYPE_FLOAT + 1,

            /// <summary>
            /// Equals 8, one past the last real type, so it works as the count of data types.
            /// </summary>
            DEBUG_DATA_TYPE_MAX = DATA_TYPE_DOUBLE + 1,
        }

        /// <summary>
        /// Flags, so errors combine: 5 = DEBUG_ADDR_ERROR | DEBUG_TYPE_ERROR, and 0 means none.
        /// </summary>
        [System.Flags]
        public enum DEBUG_ERROR_TYPE
        {
            DEBUG_NONE_ERROR = 0,

            [Enumerate.Attributes.EnumDescription(Desc = "addr")]
            DEBUG_ADDR_ERROR = 1,

            [Enumerate.Attributes.EnumDescription(Desc = "range")]
            DEBUG_RANG_ERROR = 2,

            [Enumerate.Attributes.EnumDescription(Desc = "type")]
            DEBUG_TYPE_ERROR = 4,

        }

        public enum DEBUG_SECTION_TYPE
        {
            /// <summary>
            /// Sections numbered 0 to 2; DEBUG_SECTION_MAX = 3 is their count.
            /// </summary>
            IRRAM1 = 0,
            IRRAM2 = IRRAM1 + 1,
            SRAM = IRRAM2 + 1,

            DEBUG_SECTION_MAX = SRAM + 1,
        }
    }
}
