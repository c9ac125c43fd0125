/*
 * Declares byte-packed structures whose sequential fields, with no padding between them, match
 * fixed binary layouts, so that values can be marshalled to and from raw byte buffers. Outer
 * message and report structs embed inner blocks inline: a global board block, per-channel arrays,
 * and range, PID or CAN message tables, each sized by its SizeConst. A struct needs InitArray
 * called before it is filled or marshalled, because that method allocates its arrays at their
 * declared lengths; it does not call InitArray on nested elements. UN_CHN_CORE_INFO keeps one
 * 32-byte block that CStructTransform reads and writes as one of several layouts. Several bool
 * properties keep their flag in bit 0 of a private byte and leave the other bits unchanged.
 */
using System;

using System.Runtime.InteropServices;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{
    public static partial class CMCUStruct
    {
        //------------------------MCU结构体定义 Begin------------------------------
        #region  CaliBoard相关数据结构
        [Obsolete]
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_CaliBoardGlobal
        {
            /// <summary>
            /// With Pack = 1 there is no padding, so this block is 4 bytes for BoardType, eleven
            /// 4-byte floats (44) and 94 reserved floats (376), 424 bytes in all; changing any
            /// field or the reserved count shifts every layout that embeds it, such as
            /// St_CaliBoardCfg.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 BoardType;
            [MarshalAs(UnmanagedType.R4)]
            public float fBoosterSafetyHigh;
            [MarshalAs(UnmanagedType.R4)]
            public float fBoosterSafetyLow;
            [MarshalAs(UnmanagedType.R4)]
            public float fBoosterWorkingHigh;
            [MarshalAs(UnmanagedType.R4)]
            public float fBoosterWorkingPoint;
            [MarshalAs(UnmanagedType.R4)]
            public float fBoosterWorkingLow;
            [MarshalAs(UnmanagedType.R4)]
            public float fResistance;
            [MarshalAs(UnmanagedType.R4)]
            public float fResSafetyPower;
            [MarshalAs(UnmanagedType.R4)]
            public float fVoltCalibGain;
            [MarshalAs(UnmanagedType.R4)]
            public float fVoltCalibOffset;
            [MarshalAs(UnmanagedType.R4)]
            public float fVoltDacGain;
            [MarshalAs(UnmanagedType.R4)]
            public float fVoltDacOffset;

            /// <summary>
            /// The reserved floats hold the block at its fixed size; the SizeConst here and the
            /// length allocated in InitArray are both 94 and are changed together.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 94)]
            public float[] reserved;
            /// <summary>
            /// A default instance holds a null reserved array; this allocates it at the declared
            /// length before the struct is filled or marshalled.
            /// </summary>
            public void InitArray()
            {
                reserved = new float[94];
            }
        }
        
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_CaliBoardCfg
        {
            /// <summary>
            /// The global block is laid out inline first, then 32 current ranges, 16 voltage ranges
            /// and 10 reserved floats, each array inline at its SizeConst count.
            /// </summary>
            public St_CaliBoardGlobal global;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public St_CaliBoardRange[] CurrentRange;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public St_CaliBoardRange[] VoltageRange;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public float[] reserved;

            /// <summary>
            /// Allocates only the three arrays at this level; global.reserved and any arrays inside
            /// the range elements are not touched, so callers that need them call the nested
            /// InitArray methods as well.
            /// </summary>
            public void InitArray()
            {
                CurrentRange = new St_CaliBoardRange[32];
                VoltageRange = new St_CaliBoardRange[16];
                reserved = new float[10];
            }
        }
        #endregion


        #region  AuxBoard相关数据结构

      
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_AuxBoardGlobalCFG
        {
            public UInt32 m_u32VelnorioID;
            public byte m_btCtrl_Type;

            public ST_ABI_ASSEMBLE m_assemble;
            public byte m_valid;
            public ST_ABI_GLOBLE m_abi_globe;
            public ushort m_u16Board_RSN;

            public byte m_btNone_13;
            /// <summary>
            /// The marshalled field is fixed at 12 bytes by SizeConst, whatever length InitArray
            /// allocates.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public byte[] m_u8ChCountPerType;

            /// <summary>
            /// Allocates the per-type count array with MAXAUXTYPE elements; that constant and the
            /// SizeConst of 12 are changed together, as St_IVAuxUnitProperty uses the same pair.
            /// </summary>
            public void InitArray()
            {
                m_u8ChCountPerType = new byte[MAXAUXTYPE];
            }
        }
        //---------------------------通道板辅助通道配置相关 End-----------------------
        #endregion

        [StructLayout(LayoutKind.Explicit, Pack = 1, CharSet = CharSet.Ansi)]
        public struct UN_CHN_CORE_INFO
        {
            /// <summary>
            /// Explicit layout puts this 32-byte array at offset 0 and nothing else, so the whole
            /// struct is one raw block; being private, it is only read or replaced through the
            /// typed Get and Set pairs below, which act as views over the same bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            [FieldOffset(0)]
            byte[] m_arr; //数组，用于定长结构体的转换，不开放对外访问

            /// <summary>
            /// Builds a typed value by passing the whole raw block and its length to
            /// CStructTransform.BytesToStructMarshal at offset 0. m_arr must already be set, by a
            /// Set call or by marshalling the enclosing struct from bytes, because its Length is
            /// read here.
            /// </summary>
            public ST_AUX_SENSOR_CORE_INFO GetAuxSensorCoreInfo()
            {//获取辅助路温度传感器信息
                return (ST_AUX_SENSOR_CORE_INFO)CStructTransform.BytesToStructMarshal(
                    m_arr,
                    (uint)m_arr.Length,
                    typeof(ST_AUX_SENSOR_CORE_INFO), 0);
            }
            /// <summary>
            /// The UART layout is eight single bytes, one 4-byte float and 20 padding bytes, 32
            /// bytes in all, so it covers the raw block exactly.
            /// </summary>
            public ST_UART_CHN_CORE_INFO GetUartChannelCoreInfo()
            {//获取辅助路串口信息
                return (ST_UART_CHN_CORE_INFO)CStructTransform.BytesToStructMarshal(
                    m_arr,
                    (uint)m_arr.Length,
                    typeof(ST_UART_CHN_CORE_INFO), 0);
            }
            /// <summary>
            /// The I2C layout is four bytes, three 4-byte floats and 16 padding bytes, again 32 in
            /// total; the same bytes can be read as either layout, so the caller has to know which
            /// kind was stored last.
            /// </summary>
            public ST_I2C_CHN_CORE_INFO GetI2ChannelCoreInfo()
            {//获取辅助路I2C信息
                return (ST_I2C_CHN_CORE_INFO)CStructTransform.BytesToStructMarshal(
                    m_arr,
                    (uint)m_arr.Length,
                    typeof(ST_I2C_CHN_CORE_INFO), 0);
            }

            /// <summary>
            /// Each setter replaces m_arr with the array returned by StructToBytesMarshal instead
            /// of writing into the old one, so the previous content is dropped and the next Get of
            /// any kind reads these bytes.
            /// </summary>
            public void SetAuxSensorCoreInfo(ST_AUX_SENSOR_CORE_INFO info)
            {//设置辅助路温度传感器信息
                m_arr = CStructTransform.StructToBytesMarshal(info);
            }

            public void SetUartChannelCoreInfo(ST_UART_CHN_CORE_INFO info)
            {//设置辅助路串口信息
                m_arr = CStructTransform.StructToBytesMarshal(info);
            }

            public void SetI2ChannelCoreInfo(ST_I2C_CHN_CORE_INFO info)
            {//设置辅助路I2C信息
                m_arr = CStructTransform.StructToBytesMarshal(info);
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ST_UART_CHN_CORE_INFO
        {//串口信息
            [MarshalAs(UnmanagedType.U1)]
            public byte m_UART_Port;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_Work_Mode;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_Device_Add;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_Device_Type;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_Baud_Rate;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_COM_DataBit;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_COM_Parity;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_COM_StopBit;
            /// <summary>
            /// m_Set_Value starts at offset 8, right after the eight byte fields; with Pack = 1 no
            /// gap is inserted, so adding or removing a byte field moves the float.
            /// </summary>
            [MarshalAs(UnmanagedType.R4)]
            public float m_Set_Value;
            /// <summary>
            /// The 20-byte tail pads the struct to 32 bytes, the size of the UN_CHN_CORE_INFO
            /// block; resizing it breaks that fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public byte[] m_None;


            /// <summary>
            /// Call this before passing the value to SetUartChannelCoreInfo so the padding array
            /// exists at its declared length when it is marshalled.
            /// </summary>
            public void InitArray()
            {
                m_None = new byte[20];
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ST_I2C_CHN_CORE_INFO
        {//I2C信息
            [MarshalAs(UnmanagedType.U1)]
            public byte m_Aux_Type;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_I2C_Port;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_Device_Add;
            /// <summary>
            /// This spare byte completes the first four bytes, so the three floats start at offset
            /// 4.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public byte m_Reserve;
            [MarshalAs(UnmanagedType.R4)]
            public float m_Raw_Data;
            [MarshalAs(UnmanagedType.R4)]
            public float m_Physical_Value;
            [MarshalAs(UnmanagedType.R4)]
            public float m_Read_Value;
            /// <summary>
            /// The 16 tail bytes bring the I2C layout to 32 bytes, the same size as the UART
            /// layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] m_None;


            public void InitArray()
            {
                m_None = new byte[16];
            }
        }

        #region  channelBoard相关数据结构
        
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_BoardGlobalCFG
        {
            /// <summary>
            /// The fields before m_bUseSDL take 4 + 10 + 2 + 2 + 2 = 20 bytes, so that flag byte
            /// sits at offset 20; private fields still keep their place in the sequential layout.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_u32VelnorioID;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] m_ucPCA;

            public UInt16 m_u16BoardType;
            public UInt16 m_u16ChannelType;
            public UInt16 m_u16IVChannelCount;

            /// <summary>
            /// The whole byte goes on the wire; only bit 0 is read or written through IsUseSDL.
            /// </summary>
            private byte m_bUseSDL;//保存一个boolean类型变量，保留其他bit位

            /// <summary>
            /// Reads and writes only bit 0 of m_bUseSDL and keeps bits 1 to 7 as received. For a
            /// stored 0x06, setting true gives (0x06 &amp; 0xFE) | 1 = 0x07, and the getter then
            /// sees 0x07 &amp; 0x01 = 1, true; setting false on 0x07 gives 0x06 back.
            /// </summary>
            public bool IsUseSDL
            {
                get
                {
                    return (m_bUseSDL & 0x01) == 0 ? false : true;
                }
                set
                {
                    byte V_bit = (byte)(value ? 1 : 0);
                    m_bUseSDL = (byte)((m_bUseSDL & 0xFE) | V_bit);
                }
            }
            public byte m_uBuildInVoltCount;
            public byte m_uFilterDepth_I;
            public byte m_uFilterDepth_V;
            public UInt16 m_u16Reserved1;

            /// <summary>
            /// This byte sits at offset 26, after the flag at 20, three single bytes and the 2-byte
            /// reserved word.
            /// </summary>
            public byte m_u8AuxUnitCount;//表示辅助端口板的数量，也可以用来表示端口板为辅助板卡，起着"板卡类型"的标志位作用，不能擅自修改

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public St_IVAuxUnitProperty[] m_AuxUnits;
            /// <summary>
            /// The eight aux unit entries are 28 bytes each (224 bytes) starting at offset 27, so
            /// this float lands at offset 251, off a four-byte boundary, which Pack = 1 allows.
            /// </summary>
            [MarshalAs(UnmanagedType.R4)]
            public float m_fSdlTime;
            
            

            public byte m_bHaveVoltLowRng;
            public byte m_bCAN1PortUsedAsCANBMS;
            public byte m_bCAN2PortUsedAsCANBMS;
            public byte m_bCAN1PortCANBMSChnIdx;
            public byte m_bCAN2PortCANBMSChnIdx;
            /// <summary>
            /// Private flag byte kept between the CAN index bytes and m_PowerCrlBoardUnits; only
            /// bit 0 is used, through IsPowerRegulation.
            /// </summary>
            private byte m_PowerRegulation;
            public byte m_PowerCrlBoardUnits;

            /// <summary>
            /// Same bit 0 pattern as IsUseSDL: the setter masks with 0xFE and ORs in 0 or 1, so the
            /// other seven bits of m_PowerRegulation pass through unchanged.
            /// </summary>
            public bool IsPowerRegulation
            {
                get
                {
                    return (m_PowerRegulation & 0x01) == 0 ? false : true;
                }
                set
                {
                    byte V_bit = (byte)(value ? 1 : 0);
                    m_PowerRegulation = (byte)((m_PowerRegulation & 0xFE) | V_bit);
                }
            }

            public byte m_bAutoRangeEnable;
            public byte m_bOne2TwoWay;

            [MarshalAs(UnmanagedType.R4)]
            public float m_VoltageAdj;

            public byte m_PowerManageUnitIP;
            public byte m_PowerManageEnable;

            /// <summary>
            /// Two-byte signed field closing the block; its size matches the field at the same
            /// place in St_BoardGlobalCFG_BelbeTec.
            /// </summary>
            public Int16 m_fReserved;

            /// <summary>
            /// Allocates the PCA bytes and the eight aux unit entries; each entry's m_ucReserved
            /// and m_AuxChCount arrays stay null until that element's own InitArray is called.
            /// </summary>
            public void InitArray()
            {
                m_ucPCA = new byte[10];
                m_AuxUnits = new St_IVAuxUnitProperty[8];
            }
        }
        //----------------------- unit端chamber功率调节保护相关 End----------------------
        #endregion


        //------------------------强制下发校准试验参数 Begin------------------------------
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_REPORT_FRAM_STATUS
        {
            /// <summary>
            /// The command enum is marshalled as a 4-byte unsigned value. With the extend word, two
            /// checksum bytes, two spare bytes and the 2-byte type word, the head is 14 bytes,
            /// followed by two 128-byte arrays and 512 reserved bytes, 782 bytes in all.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public MCU_COMMAND m_dwCmd; // Command Type
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_dwCmd_Extend;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btCheckSum1;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btCheckSum2;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btNone_11;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btNone_12;
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 m_wFramType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] m_bFRAM_OutOfSector;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] m_bFRAM_DataError;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] m_Rsvd;

            /// <summary>
            /// Allocates all three arrays at their SizeConst lengths; any one left null does not
            /// match its fixed marshalled field.
            /// </summary>
            public void InitArray()
            {
                m_bFRAM_OutOfSector = new byte[128];
                m_bFRAM_DataError = new byte[128];
                m_Rsvd = new byte[512];
            }
        }
        //------------------------强制下发校准试验参数 End---------------------------------------
        #region  channelBoard相关数据结构
        
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_BoardGlobalCFG_BelbeTec
        {
            /// <summary>
            /// The first 20 bytes match St_BoardGlobalCFG field for field, and the byte at offset
            /// 20 is kept as a private reserved byte, so both layouts still agree in size at that
            /// point.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_u32VelnorioID;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] m_ucPCA;

            public UInt16 m_u16BoardType;
            public UInt16 m_u16ChannelType;
            public UInt16 m_u16IVChannelCount;

            /// <summary>
            /// 原来代表是否使用SDL，现在不使用该参数
            /// </summary>
            private byte m_bRsvd;

            /// <summary>
            /// Same bit 0 pattern as the other flag properties: only bit 0 of m_bRsvd changes, the
            /// other bits are kept.
            /// </summary>
            public bool IsRsvd
            {
                get { return ( m_bRsvd & 0x01) != 0; }
                set { byte bit = (byte)(value ? 1 : 0); m_bRsvd = (byte)((m_bRsvd & 0xFE) | bit); }
            }

            public byte m_uBuildInVoltCount;
            public byte m_uFilterDepth_I;
            public byte m_uFilterDepth_V;
            public UInt16 m_u16Reserved1;

            /// <summary>
            /// 表示辅助端口板的数量，也可以用来表示端口板为辅助板卡，起着"板卡类型"的标志位作用，不能擅自修改
            /// </summary>
            public byte m_bRsvd2;

            /// <summary>
            /// Still eight 28-byte St_IVAuxUnitProperty entries, so the float after them stays at
            /// offset 251, as in St_BoardGlobalCFG.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public St_IVAuxUnitProperty[] m_bRsvd3;

            /// <summary>
            /// 保留空闲时的采样时间间隔，单位S
            /// </summary>
            [MarshalAs(UnmanagedType.R4)]
            public float m_IdleDataUpdateInterval;


            /// <summary>
            /// These seven bytes line up in size with the seven single bytes at the same place in
            /// St_BoardGlobalCFG; the two reserved bytes stand where that struct has its power
            /// regulation bytes.
            /// </summary>
            public byte m_bHaveVoltLowRng;
            public byte m_bCAN1PortUsedAsCANBMS;
            public byte m_bCAN2PortUsedAsCANBMS;
            public byte m_bCAN1PortCANBMSChnIdx;
            public byte m_bCAN2PortCANBMSChnIdx;
            public byte m_btReserved1;
            public byte m_btReserved2;
            public byte m_bAutoRangeEnable;
            public byte m_bOne2TwoWay;
            [MarshalAs(UnmanagedType.R4)]
            public float m_fReserved1;
            public byte m_PowerManageUnitIP;
            public byte m_PowerManageEnable;

            public Int16 m_fReserved;

            /// <summary>
            /// Up to m_fReserved this layout matches St_BoardGlobalCFG byte for byte in size and
            /// type: 251 + 4 + 7 + 2 + 4 + 2 + 2 puts this count byte at offset 272, where the
            /// appended fields begin.
            /// </summary>
            public byte m_ucIRangeCount;
            public byte m_ucVRangeCount;
            [MarshalAs(UnmanagedType.R4)]
            public float fBoosterSafetyHigh;
            [MarshalAs(UnmanagedType.R4)]
            public float fBoosterSafetyLow;
            [MarshalAs(UnmanagedType.R4)]
            public float fBoosterWorkingHigh;
            [MarshalAs(UnmanagedType.R4)]
            public float fBoosterWorkingPoint;
            [MarshalAs(UnmanagedType.R4)]
            public float fBoosterWorkingLow;
            [MarshalAs(UnmanagedType.R4)]
            public float fResistance;
            [MarshalAs(UnmanagedType.R4)]
            public float fResSafetyPower;
            /// <summary>
            /// The seven booster and resistance floats, these two reserved floats and the two DAC
            /// floats below follow the same order of eleven floats as St_CaliBoardGlobal, with the
            /// two calibration floats turned into reserved slots.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public float[] m_bRsvd4;
            /// <summary>
            /// Private fields still take 4 bytes each in the sequential layout; removing them would
            /// move the 256-int reserved block and change the total size.
            /// </summary>
            [MarshalAs(UnmanagedType.R4)]
            private float fVoltDacGain;//不再使用，保留给Unit使用
            [MarshalAs(UnmanagedType.R4)]
            private float fVoltDacOffset;//不再使用，保留给Unit使用

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public int[] reserved;

            /// <summary>
            /// Allocates the PCA bytes, the eight aux entries and the 256 reserved ints (1024
            /// bytes); the aux entries' inner arrays still need their own InitArray.
            /// </summary>
            public void InitArray()
            {
                m_ucPCA = new byte[10];
                m_bRsvd3 = new St_IVAuxUnitProperty[8];
                reserved = new int[256];
            }
        }
        //----------------------- unit端chamber功率调节保护相关 End----------------------
        #endregion


        #region  channelBoard相关数据结构
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_FitChannelCFG_BelbeTec
        {
            /// <summary>
            /// Four built-in voltage calibration entries come first, then six 4-byte limits, four
            /// reserved floats and three reserved calibration entries.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public St_RangeCali[] m_BuildInV;

            [MarshalAs(UnmanagedType.R4)]
            public float m_fPowerSaftyLimitLow;
            [MarshalAs(UnmanagedType.R4)]
            public float m_fPowerSaftyLimitHigh;
            [MarshalAs(UnmanagedType.R4)]
            public float m_fCurrentSaftyLimitLow;
            [MarshalAs(UnmanagedType.R4)]
            public float m_fCurrentSaftyLimitHigh;
            [MarshalAs(UnmanagedType.R4)]
            public float m_fVpp;
            [MarshalAs(UnmanagedType.R4)]
            public float m_fVmm;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public float[] m_Rvd1; // Rvd = reserved

            /// <summary>
            /// Having no access modifier, this field is private, yet it still takes three
            /// St_RangeCali slots in the layout and is allocated by InitArray.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            St_RangeCali[] m_Rvd2; // Rvd = reserved


            /// <summary>
            /// Allocates all three arrays, the private one included, so that every fixed field has
            /// its declared length.
            /// </summary>
            public void InitArray()
            {
                m_Rvd1 = new float[4];
                m_Rvd2 = new St_RangeCali[3];
                m_BuildInV = new St_RangeCali[4];
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_FatChannelCFG_BelbeTec
        {
            /// <summary>
            /// One fit channel block followed by 32 current and 32 voltage range entries, each an
            /// St_RangeCFG_BelbeTec, all laid out inline.
            /// </summary>
            public St_FitChannelCFG_BelbeTec m_FitChannelCFG;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public St_RangeCFG_BelbeTec[] m_IRange;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public St_RangeCFG_BelbeTec[] m_VRange;
            /// <summary>
            /// Allocates the two range tables with default elements; each element's padding arrays
            /// need that element's InitArray.
            /// </summary>
            public void InitArray()
            {
                m_IRange = new St_RangeCFG_BelbeTec[32];
                m_VRange = new St_RangeCFG_BelbeTec[32];
            }
        }


        #endregion

        #region  channelBoard相关数据结构
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_UnitConfigDownload_BelbeTec
        {
            /// <summary>
            /// Global block followed by 16 fit channel entries; unlike
            /// MP_REPORT_GET_CHANNEL_BOARD_BelbeTec it holds no range table.
            /// </summary>
            public St_BoardGlobalCFG_BelbeTec m_Global;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public St_FitChannelCFG_BelbeTec[] m_Channel;
            /// <summary>
            /// Allocates only the channel array; m_Global.InitArray and each channel's InitArray
            /// are called separately.
            /// </summary>
            public void InitArray()
            {
                m_Channel = new St_FitChannelCFG_BelbeTec[16];
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_RangeCFG_BelbeTec
        {
            /// <summary>
            /// Eight leading reserved bytes put m_Bound at offset 8 of each range entry.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] m_rsvd;

            public St_RangeBound m_Bound;
            public St_RangeCali m_Adc;
            public St_RangeCali m_Dac;
            //Adc/Dac参数为统一格式，有电流电压使用PID的通道，电流电压标定的值，是根据PID计算得到的系数
            public St_PID m_CurrentPID;

            public St_RangeCali m_ClampDac;
            public St_RangeCali m_LowClampDac;

            //每个Range只使用一个字段用于描述是否有效，之前的模式会额外增加M_bHasADC和m_bHasDAC两个字段描述，但采样和输出相关字段均已经存在
            //如果量程无效，则均不能下发任何针对改量程的设置，可能导致对有效USR造成污染

            /// <summary>
            /// 量程是否有效，如果有效，才能使用其他字段
            /// </summary>
            public byte bValid;
            /// <summary>
            /// The three bytes after bValid pad the flag to four bytes before fShuntValue.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] m_Reserved1;

            public float fShuntValue;
            public St_RangeCali ADC_HP;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] m_Reserved2;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public St_RangeCali[] m_ReservedRangeCali;

            /// <summary>
            /// Allocates the four array fields; the calibration, bound and PID members are plain
            /// struct fields laid out inline.
            /// </summary>
            public void InitArray()
            {
                m_rsvd = new byte[8];
                m_Reserved1 = new byte[3];
                m_Reserved2 = new byte[8];
                m_ReservedRangeCali = new St_RangeCali[2];
            }
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_IVAuxUnitProperty
        {
            /// <summary>
            /// One CAN id byte and three reserved bytes put the twelve 2-byte channel counts at
            /// offset 4, giving 28 bytes per entry; both global board layouts carry eight of these
            /// inline.
            /// </summary>
            public byte m_AuxUnitCANID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]

            public byte[] m_ucReserved;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public UInt16[] m_AuxChCount;

            public void InitArray()
            {
                m_ucReserved = new byte[3];
                // MAXAUXTYPE elements are allocated against a SizeConst of 12, the same pair used
                // in St_AuxBoardGlobalCFG.
                m_AuxChCount = new UInt16[MAXAUXTYPE];
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_ChannelCFG
        {
            /// <summary>
            /// Two count bytes and two reserved bytes form a 4-byte head before the 8 current-range
            /// and 4 voltage-range entries.
            /// </summary>
            public byte m_ucIRangeCount;
            public byte m_ucVRangeCount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_ucReserved;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public St_IRangeCFG[] m_IRange;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public St_VRangeCFG[] m_VRange;

            public St_RangeCali m_ACR_R;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public St_RangeCali[] m_BuildInV;

            //-----------------------添加对功率的保护--------Begin------------
            [MarshalAs(UnmanagedType.R4)]
            public float m_fPowerSaftyLimitLow;
            [MarshalAs(UnmanagedType.R4)]
            public float m_fPowerSaftyLimitHigh;
            [MarshalAs(UnmanagedType.R4)]
            public float m_fCurrentSaftyLimitLow;
            [MarshalAs(UnmanagedType.R4)]
            public float m_fCurrentSaftyLimitHigh;


            [MarshalAs(UnmanagedType.R4)]
            public float m_fVpp;
            [MarshalAs(UnmanagedType.R4)]
            public float m_fVmm;

            [MarshalAs(UnmanagedType.R4)]
            public float m_fSdlFactor_I;

            [MarshalAs(UnmanagedType.R4)]
            public float m_fSdlFactor_V;

            //---------------------添加对功率的保护------------End-------------
            [MarshalAs(UnmanagedType.R4)]
            public float m_fSdlFactor_Capacity;
            [MarshalAs(UnmanagedType.R4)]
            public float m_fSdlFactor_Energy;
            /// <summary>
            /// Allocates the top-level arrays; each St_IRangeCFG and St_VRangeCFG element's
            /// m_Reserved stays null until its own InitArray runs.
            /// </summary>
            public void InitArray()
            {
                m_ucReserved = new byte[2];
                m_IRange = new St_IRangeCFG[8];
                m_VRange = new St_VRangeCFG[4];
                m_BuildInV = new St_RangeCali[4];
            }
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_IRangeCFG
        {
            public St_RangeBound m_Bound;
            public St_RangeCali m_Adc;
            public St_RangeCali m_Dac;
            /// <summary>
            /// The flag byte and the three reserved bytes form a four-byte group ahead of the
            /// 32-bit delay and the two ramp floats.
            /// </summary>
            public byte m_bHasDAC;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] m_Reserved;

            [MarshalAs(UnmanagedType.U4)]
            public uint m_u32DacRampZeroDelayInUs;

            [MarshalAs(UnmanagedType.R4)]
            public float m_fDacRampZeroOutput;

            [MarshalAs(UnmanagedType.R4)]
            public float m_fDacRampRate;

            public void InitArray()
            {
                m_Reserved = new byte[3];
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_VRangeCFG
        {
            public St_RangeBound m_Bound;
            public St_RangeCali m_Adc;
            public St_RangeCali m_Dac;
            public St_RangeCali m_ClampDac;
            public St_RangeCali m_LowClampDac;
            /// <summary>
            /// As in St_IRangeCFG, the flag and three reserved bytes close the entry on a four-byte
            /// group.
            /// </summary>
            public byte m_bHasDAC;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] m_Reserved;

            public void InitArray()
            {
                m_Reserved = new byte[3];
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_GET_CHANNEL_BOARD
        {
            /// <summary>
            /// The request is 2 + 1 + 1 + 16 + 1 + 1 = 22 bytes, with the two checksum bytes at the
            /// end rather than in a head as in the report structs.
            /// </summary>
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 m_u16ChannelCount;  //通道的数量
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btCtrl_Type;  // Ctrl Type
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btBoradID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] m_ucChannelIdx;  //通道的索引号，实际在本地的通道号
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btCheckSum1;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btCheckSum2;


            /// <summary>
            /// Allocates the 16 index bytes so the array matches its fixed field.
            /// </summary>
            public void InitArray()
            {
                m_ucChannelIdx = new byte[16];
            }
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_REPORT_GET_CHANNEL_BOARD
        {
            /// <summary>
            /// Command, extend word, two checksum bytes and two spare bytes make a 12-byte head;
            /// the same head opens the other report structs below, followed by m_stMPack.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public MCU_COMMAND m_dwCmd; // Command Type
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_dwCmd_Extend;  // Command Extend: CMD_EXTEND_Report_GET_CHANNEL_BOARD
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btCheckSum1;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btCheckSum2;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btNone_11;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btNone_12;

            public ST_MultPack m_stMPack;
            [MarshalAs(UnmanagedType.U2)]
            public ushort m_u16ChannelCount;

            [MarshalAs(UnmanagedType.U2)]
            public ushort m_u16Reserved;

            /// <summary>
            /// Sixteen index bytes, the same count as the 16 channel entries and 16 PID entries
            /// below.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] m_ucChannelIdx;

            /// <summary>
            /// This report carries the St_BoardGlobalCFG layout; the BelbeTec report carries
            /// St_BoardGlobalCFG_BelbeTec in the same position.
            /// </summary>
            public St_BoardGlobalCFG m_Global;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public St_ChannelCFG[] m_Channel;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public St_IV_ChannelPID[] m_stChannelPID;
            //-------------------------携带PID------------End




            public void InitArray()
            {
                // Allocates the index bytes, 16 channel configs and 16 PID entries; m_Global and
                // each element keep their inner arrays unallocated until their own InitArray runs.
                m_ucChannelIdx = new byte[16];
                m_Channel = new St_ChannelCFG[16];
                //-------------------------携带PID------------Begin
                m_stChannelPID = new St_IV_ChannelPID[16];

                //-------------------------携带PID------------End
            }
        }

        /// <summary>
        /// 新型电池测试系统定义，设置通道配置信息，使用新的通道测试配置结构体定义
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_REPORT_GET_CHANNEL_BOARD_BelbeTec
        {
            /// <summary>
            /// Same 12-byte head and the same fields through m_ucChannelIdx as
            /// MP_REPORT_GET_CHANNEL_BOARD; from m_Global on, the two reports differ.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public MCU_COMMAND m_dwCmd; // Command Type
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_dwCmd_Extend;  // Command Extend: CMD_EXTEND_Report_GET_CHANNEL_BOARD
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btCheckSum1;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btCheckSum2;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btNone_11;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btNone_12;

            public ST_MultPack m_stMPack;
            [MarshalAs(UnmanagedType.U2)]
            public ushort m_u16ChannelCount;

            [MarshalAs(UnmanagedType.U2)]
            public ushort m_u16Reserved;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] m_ucChannelIdx;

            public St_BoardGlobalCFG_BelbeTec m_Global;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public St_FitChannelCFG_BelbeTec[] m_Channel;
            /// <summary>
            /// Flat table of 384 range entries after the 16 channels; the struct holds no mapping
            /// from an entry to a channel.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 384)]
            public St_RangeCFG_BelbeTec[] m_Ranges;
            //-------------------------携带PD------------End




            public void InitArray()
            {
                // Allocates the index bytes, channel array and range table, but not m_Global's
                // arrays or the elements' own arrays.
                m_ucChannelIdx = new byte[16];
                m_Channel = new St_FitChannelCFG_BelbeTec[16];
                //-------------------------携带PD------------Begin
                m_Ranges = new St_RangeCFG_BelbeTec[384];

                //-------------------------携带PD------------End

            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_REPORT_GET_AUX_CHANNEL_BOARD
        {
            [MarshalAs(UnmanagedType.U4)]
            public MCU_COMMAND m_dwCmd; // Command Type
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_dwCmd_Extend;  // Command Extend: CMD_EXTEND_Report_GET_CHANNEL_BOARD
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btCheckSum1;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btCheckSum2;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btNone_11;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_btNone_12;

            public ST_MultPack m_stMPack;
            [MarshalAs(UnmanagedType.U2)]
            public ushort m_u16ChannelCount;

            [MarshalAs(UnmanagedType.U2)]
            public ushort m_u16Reserved;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] m_ucChannelIdx;

            /// <summary>
            /// The aux board global block replaces the channel board one, and the channel table
            /// below holds aux channel entries.
            /// </summary>
            public St_AuxBoardGlobalCFG m_Global;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
            public St_AUXChannelCFG[] m_Channel;

            public void InitArray()
            {
                m_ucChannelIdx = new byte[16];
                // The marshalled table is fixed at 96 entries by SizeConst; MAX_CH_IN_AUX_UNIT is
                // the length allocated here.
                m_Channel = new St_AUXChannelCFG[MAX_CH_IN_AUX_UNIT];
            }
        }


        //---------------------------携带PID------------Begin
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_IV_ChannelPID
        {
            ///<summary>
            ///新增加的保护电压占空比PID
            ///</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public St_PID[] m_VoltagePID;
            /// <summary>
            /// Allocates the eight PID entries at their fixed count.
            /// </summary>
            public void InitArray()
            {
                m_VoltagePID = new St_PID[8];
            }
        }
        /// <summary>
        /// Holds the same single field of eight St_PID as St_IV_ChannelPID, so the two types
        /// marshal to identical bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct St_IV_ChannelPID_BelbeTec
        {

            ///<summary>
            ///新增加的保护电压占空比PID
            ///</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public St_PID[] m_VoltagePID;
            public void InitArray()
            {
                m_VoltagePID = new St_PID[8];
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_UnitPIDDownload
        {
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 m_u16ChannelCount;
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 m_u16Reserved;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] m_ucChannelIdx;

            /// <summary>
            /// After a 20-byte head (two 2-byte words and 16 index bytes) come 128 PID entries;
            /// MP_UnitPIDDownload_BelbeTec holds 128 of the other PID type, and since both element
            /// types share one layout the two download structs produce the same bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public St_IV_ChannelPID_BelbeTec[] m_stChannelPID;//配合m_btCountInCommand使用

            public void InitArray()
            {
                // Allocates the index bytes and the 128 PID entries; each entry's m_VoltagePID
                // stays null until its InitArray runs.
                m_ucChannelIdx = new byte[16];
                m_stChannelPID = new St_IV_ChannelPID_BelbeTec[128];
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_UnitPIDDownload_BelbeTec
        {
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 m_u16ChannelCount;
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 m_u16Reserved;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] m_ucChannelIdx;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public St_IV_ChannelPID[] m_stChannelPID;//配合m_btCountInCommand使用

            public void InitArray()
            {
                // Same allocation as MP_UnitPIDDownload, with the other PID element type.
                m_ucChannelIdx = new byte[16];
                m_stChannelPID = new St_IV_ChannelPID[128];
            }
        }
        //---------------------------携带PID------------End
        #endregion

        #region  Schedule_Jump中间结构数据结构
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_SCHEDULE_JUMP_CONTENT
        {
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_dwDataPoint; //Data Points Number in One Package

            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_dwTestID;  // The Result will show if the Test ID don't consist
            //------------------------standard format-----------------
            public ST_Schedule_Jump m_stStart;
            /// <summary>
            /// Sixteen floats by SizeConst, while InitArray allocates MAX_UD elements; the two are
            /// changed together.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public float[] m_fUD;//16

            /// <summary>
            /// 本步骤变量赋值结构里赋值数量
            /// </summary>
            public ushort m_wVariableValueCount;

            /// <summary>
            /// Private byte whose bit 0 carries SyncStop; the other bits are kept through the
            /// property.
            /// </summary>
            byte m_rawByte;

            /// <summary>
            /// For a stored 0xF0, setting true gives (0xF0 &amp; 0xFE) | 1 = 0xF1, and setting
            /// false on 0xF1 gives 0xF0 again.
            /// </summary>
            public bool SyncStop
            {
                get
                {
                    return (m_rawByte & 0x01) == 0 ? false : true;
                }
                set
                {
                    byte V_bit = (byte)(value ? 1 : 0);
                    m_rawByte = (byte)((m_rawByte & 0xFE) | V_bit);
                }
            }

            // "连续采样模式的参数"[结束]
            public ushort uw16_BurstModeDelayTime; //相邻两组之间的时间间隔，即采样周期，ms为单位	(2)
            /// <summary>
            /// After the flag byte, the 2-byte delay and the two 4-byte fields here add 10 bytes,
            /// as the (2) and (4) notes show.
            /// </summary>
            public UInt32 uw32_BurstModePointNum;//整个Burst模式下采集的总记录点数 (4)
            public UInt32 uw32_BurstModeSampleSpeed;/*连续采样模式下采样时间点的间隔，ms为单位，采到完整记录点的时刻与内部连续采样之前最近的时刻之间的差值。	(4)*/


            /* SDL */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
            public ST_SCHEDULE_VARIABLE[] m_mvReset; // 80

            /// <summary>
            /// 在MCS中，不在ST_Schedule_Jump中，因为在UniteMCU的timerdone中，会根据影子控制模式直接进行测量，
            /// 返回的时候也不在MP_REPORT_SCHEDJUMP_LX_CONTENT同级，而是在其内的ST_BND_DATA_INFO中
            /// 务必将本段与MCS中同步 
            /// </summary>
            public St_SchTestObject m_datTestObject;

            /// <summary>
            /// Allocates both arrays; the embedded jump, variable and test object structs keep any
            /// inner arrays they have unallocated.
            /// </summary>
            public void InitArray()
            {
                m_fUD = new float[MAX_UD];
                m_mvReset = new ST_SCHEDULE_VARIABLE[MAX_SEND_METAVARIABLE];
            }
        }
        #endregion

        #region  同步数据定义相关数据结构
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_SCHEDULE_CONTINUE
        {
            /// <summary>
            /// The header struct comes first, then the command as a plain UInt32 rather than
            /// MCU_COMMAND, then m_stMPack, a 2-byte field and a 2-byte checksum array at the end.
            /// </summary>
            public MP_HEADER_PRO7 header;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_dwCmd; // Command Type
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_dwCmd_Extend;
            public ST_MultPack m_stMPack;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 m_shRev;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btCheckSum;// 变为非标准请求 

            public void InitArray()
            {
                // Allocates the two checksum bytes so the trailing field has its declared length.
                m_btCheckSum = new byte[2];
            }
        }
        #endregion
        #region  Global Channel数据结构
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_SET_CANAUX_BROADCAST_CONFIG_TEMP
        {
            /// <summary>
            /// 160 messages come first, then a count byte, three spare bytes, two baud bytes and
            /// two checksum bytes, an 8-byte tail after the message table.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 160)]
            public St_CANAUX_Broadcast_TEMP[] m_AuxBroadcast_Message;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_Total_Message;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] m_btNone_12;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_CAN2FrontBaudRate;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_CAN1RearBaudRate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btCheckSum;

            /// <summary>
            /// Allocates the message table and both small byte arrays; each message element's own
            /// arrays, if any, are left as they are.
            /// </summary>
            public void InitArray()
            {
                m_AuxBroadcast_Message = new St_CANAUX_Broadcast_TEMP[160];
                m_btNone_12 = new byte[3];
                m_btCheckSum = new byte[2];
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_SET_CANAUX_BROADCAST_CONFIG
        {
            /// <summary>
            /// Same 8-byte tail as the TEMP form, but after 48 St_CANAUX_Broadcast_MSG entries
            /// instead of 160.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public St_CANAUX_Broadcast_MSG[] m_AuxBroadcast_Message;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_Total_Message;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] m_btNone_12;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_CAN2FrontBaudRate;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_CAN1RearBaudRate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btCheckSum;

            public void InitArray()
            {
                m_AuxBroadcast_Message = new St_CANAUX_Broadcast_MSG[48];
                m_btNone_12 = new byte[3];
                m_btCheckSum = new byte[2];
            }
        }

        /// <summary>
        /// 新型电池测试系统定义，设置CAN广播消息
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MP_SET_CANAUX_BROADCAST_CONFIG_BelbeTec
        {
            /// <summary>
            /// The count and three spare bytes come first as a 4-byte head, the messages follow,
            /// and ST_CAN_BAUD takes the place of the two baud bytes; with this order it cannot be
            /// read as MP_SET_CANAUX_BROADCAST_CONFIG.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public byte m_Total_Message;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] m_btNone_12;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public St_CANAUX_Broadcast_MSG[] m_AuxBroadcast_Message;
            public ST_CAN_BAUD m_stAuxCANBaud;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btCheckSum;

            /// <summary>
            /// Allocates the message table, spare bytes and checksum bytes; m_stAuxCANBaud is a
            /// plain struct field.
            /// </summary>
            public void InitArray()
            {
                m_AuxBroadcast_Message = new St_CANAUX_Broadcast_MSG[48];
                m_btNone_12 = new byte[3];
                m_btCheckSum = new byte[2];
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ST_CAN_BroadcastInfo
        {
            /// <summary>
            /// A one-element byte array marshals as a single byte; the whole entry is 1 + 4 + 1 + 1
            /// + 4 + 2 + 8 = 21 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CAN_IsSelectPort;         //选择CAN通道
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_BrdCst_ID;
            [MarshalAs(UnmanagedType.U1)]
            public byte m_FrameType;//reserve
            [MarshalAs(UnmanagedType.U1)]
            public byte m_Endian;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 m_BrdCst_interval;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_DataMode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public float[] m_BrdCstData;  // real broadcast data
            /// <summary>
            /// Allocates all three arrays at their SizeConst lengths of 1, 2 and 2.
            /// </summary>
            public void InitArray()
            {
                CAN_IsSelectPort = new byte[1];
                m_DataMode = new byte[2];
                m_BrdCstData = new float[2];
            }
        }
        #endregion
        //------------------------MCU结构体定义 End------------------------------

    }
}
