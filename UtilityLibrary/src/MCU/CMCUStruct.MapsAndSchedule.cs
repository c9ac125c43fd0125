/*
 * Declares value types for marshalling fixed binary records to and from unmanaged memory: CAN BMS
 * and SMB report frames, auxiliary-to-IV channel maps, schedule safety settings, step control
 * data, limits and outgoing CAN and SMB messages. Each fixed-size array carries a MarshalAs
 * ByValArray SizeConst, so the marshaller lays out that many elements inline. The matching
 * InitArray methods allocate those arrays, because a default struct leaves them null. Flag bits
 * live in raw byte or word fields and are exposed through properties that mask and shift them;
 * properties take no storage, so field declaration order alone fixes each record. Where an outer
 * InitArray does not walk its elements, the nested InitArray calls must be made separately.
 */
using System;
using System.Runtime.InteropServices;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{
    public static partial class CMCUStruct
    {
        #region IVC Development ( For cyclelife run )
        public partial struct St_Onlineupdata_Step
        {
            /// <summary>
            /// Allocates one-element arrays for the step number and step data, then initialises
            /// that single element in place through the array index so its own arrays exist before
            /// the record is filled or marshalled.
            /// </summary>
            public void InitArray()
            {
                this.m_ucStepNum = new byte[1];
                this.m_Step_UpData = new St_StepData_Onlineupdata[1];
                for(uint i = 0;i < 1 ;i++)
                {
                    this.m_Step_UpData[i].InitArray();
                }
            }
        }
        #endregion
        #region CAN BMS
        /// <summary>
        /// One metadata entry of a CAN BMS report; rawData1 packs a log flag in bit 0 and a 7-bit
        /// log interval in bits 1–7.
        /// </summary>
        public struct CAN_BMS_Meta
        {
            public byte rawData1;

            /// <summary>
            /// Bit 0 of rawData1, returned as 0 or 1.
            /// </summary>
            public byte b_IsLogData {
                get {
                    return (byte)(rawData1 & 0x01);
                }
            }
            /// <summary>
            /// Bits 1–7 shifted down, giving 0 to 127; for rawData1 = 0x0B this yields (0x0A
            /// &gt;&gt; 1) = 5, while b_IsLogData is 1.
            /// </summary>
            public byte m_LogDataInterval {
                get {
                    return (byte)((rawData1 & 0xfe) >> 1);
                }
            }
            public UInt16 m_MetaCode;
            public float m_Value;
        }

        /// <summary>
        /// CAN BMS report for one IV channel, with status bits packed in rawData1 and a fixed
        /// inline block of metadata entries.
        /// </summary>
        public struct ST_CANBMS_RptData
        {
            public byte m_IVChnNo;
            public byte rawData1;

            public byte bBmsLost
            {
                get
                {
                    return (byte)(rawData1 & 0x01);
                }
            }
            /// <summary>
            /// Bit 1 is masked but not shifted, so this yields 0 or 2; compare it with zero rather
            /// than with 1.
            /// </summary>
            public byte bStepLastPoint
            {
                get
                {
                    return (byte)(rawData1 & 0x02);
                }
            }
            /// <summary>
            /// Bits 2–7 shifted down, a value from 0 to 63.
            /// </summary>
            public byte bSensor
            {
                get
                {
                    return (byte)((rawData1 & 0xFC) >> 2);
                }
            }
            public UInt16 m_Us100;
            public uint m_Second;
            public UInt16 m_DataCnt;
            public UInt16 m_DataType;
            /// <summary>
            /// 25 * 100 = 2500 entries laid out inline; m_DataCnt is a separate field and does not
            /// change this size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25 * 100)]
            public CAN_BMS_Meta[] m_Meta;
        }
        #endregion

        #region SMB
        /// <summary>
        /// One SMB reading; the three error properties decode m_bErrorBit, which sits after
        /// m_DateTime in the layout because properties occupy no storage.
        /// </summary>
        public struct SMB_Meta_Data
        {
            public byte m_bError
            {
                get {
                    return (byte)(m_bErrorBit & 0x01);
                }
            }
            public byte m_bError_Offlinebit
            {
                get {
                    return (byte)((m_bErrorBit & 0x02) >> 1);
                }
            }
            /// <summary>
            /// Bits 2–7 shifted down, 0 to 63.
            /// </summary>
            public byte m_bError_rvd
            {
                get {
                    return (byte)((m_bErrorBit & 0xfc) >> 2);
                }
            }
            public MsTime m_DateTime;
            public byte m_bErrorBit;
            public UInt16 m_bLogData;
            public UInt16 m_MetaCode;
            public float m_fData;
        }

        /// <summary>
        /// SMB report carrying string data in a 512-byte inline buffer; unlike SMB_Meta_Data, its
        /// flag byte also holds a step-last-point bit, which moves the reserved bits to 3–7.
        /// </summary>
        public struct St_SMB_RptData_String {
            public byte m_IVChnNo;
            public byte m_IVUnitID;
            public MsTime m_DateTime;

            /// <summary>
            /// Private, so callers read the flags only through the properties below; it is still
            /// marshalled in sequence right after m_DateTime.
            /// </summary>
            private byte m_bErrorBit;

            public byte m_bError {
                get {
                    return (byte)(m_bErrorBit & 0x01);
                }
            }
            public byte m_bError_Offlinebit {
                get {
                    return (byte)((m_bErrorBit & 0x02) >> 1);
                }
            }
            public byte m_StepLastPoint {
                get {
                    return (byte)((m_bErrorBit & 0x04) >> 2);
                }
            }
            /// <summary>
            /// Bits 3–7 shifted down, 0 to 31.
            /// </summary>
            public byte m_bError_rvd {
                get {
                    return (byte)((m_bErrorBit & 0xf8) >> 3);
                }
            }

            public UInt16 m_bLogData;
            public UInt16 m_MetaCode;
            public UInt16 m_DataLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] m_sData;
        }

        /// <summary>
        /// SMB float report whose 16-bit m_Data word packs an entry count in bits 0–14 and a
        /// step-last-point flag in bit 15.
        /// </summary>
        public struct ST_SMB_RptData_Float {
            public byte m_IVChnNo;
            public byte m_IVUnitID;
            private UInt16 m_Data;

            /// <summary>
            /// Clears bit 15; for m_Data = 0x8005, DataCount is 5 and StepLastPoint is true.
            /// </summary>
            public UInt16 DataCount {
                get { return (UInt16)(m_Data & ~0x8000); }
            }
            public bool StepLastPoint {
                get { return (m_Data & 0x8000) != 0; }
            }

            /// <summary>
            /// 64 * 2 = 128 entries are laid out inline, whatever DataCount holds.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64 * 2)]
            public SMB_Meta_Data[] m_Meta;
        }
        #endregion
        #region IV related

        /// <summary>
        /// Holds per-IV flags in m_data_11, of which only bit 0 is decoded here.
        /// </summary>
        public struct INDEPENDENT_ACTION_IV_INFO {
            public byte m_btNone_11; // m_data_11에 안 들어가고 생략되는 bit를 채우기 위한 byte
            public byte m_data_11;
            public bool FineTuning {
                get { return (m_data_11 & 0x01) != 0; }
                // Clears bit 0 and ORs in the new value, leaving bits 1–7 untouched; setting true
                // on 0x06 gives 0x07.
                set
                {
                    int nValue = value ? 1 : 0; 
                    m_data_11 = (byte)((m_data_11 & ~0x01) | (nValue & 0x01));
                }

            }
        }

        /// <summary>
        /// Maps one auxiliary channel to its IV channel; m_rawData1 packs a valid flag in bit 0 and
        /// a used flag in bit 1.
        /// </summary>
        public struct St_MAP_AuxCh2IVCh {
            public UInt16 m_Index_InIVCh;
            public byte m_Index_InAuxUnit;
            public byte m_rawData1;
            public byte m_Index_InLongSnakeBuf;
            public byte m_data_group_idx; // eq to group unit #
            public byte m_chn; // eq to group chn index

            public bool m_valid { get { return ((m_rawData1 & 0x01) != 0); } }
            public bool m_used { get { return (((m_rawData1 & 0x02) >> 1) != 0); } }
        }
        #endregion



        /// <summary>
        /// Auxiliary map for one IV unit: 16 channel indices and 16 totals, then 512 inline aux
        /// channel entries.
        /// </summary>
        public struct MP_IVUnit4AuxMap {
            public UInt16 m_u16ChannelCount;
            public UInt16 m_uAuxMapState; //Support map to different channel	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] m_ucChannelIdx;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public UInt16[] m_Total_In_OneIVCh;
            public byte m_btNone_11; // m_data_11에 안 들어가고 생략되는 bit를 채우기 위한 byte
            public byte m_btNone_12; // m_data_11에 안 들어가고 생략되는 bit를 채우기 위한 byte
            public byte m_btNone_13; // m_data_11에 안 들어가고 생략되는 bit를 채우기 위한 byte
            public byte m_btNone_14; // m_data_11에 안 들어가고 생략되는 bit를 채우기 위한 byte

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public St_OneAuxChInfo[] m_AuxInfo_In_OneIVCh;

            /// <summary>
            /// Allocates each array at its SizeConst length (512, 16, 16) so the managed arrays
            /// match the inline layout; default(MP_IVUnit4AuxMap) leaves all three null.
            /// </summary>
            public void InitArray() {
                this.m_AuxInfo_In_OneIVCh = new St_OneAuxChInfo[512];
                this.m_Total_In_OneIVCh = new UInt16[16];
                this.m_ucChannelIdx = new byte[16];
            }
        }
        /// <summary>
        /// Map of all IV units: per-unit channel counts and totals for up to 32 units, followed by
        /// 512 downloaded map entries.
        /// </summary>
        public struct MP_AllIVMap {
            public byte m_ucUnitCount;
            public byte m_btNone_11;
            public byte m_btNone_12;
            public byte m_btNone_13;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] m_ucIVChCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Total_In_ThisIVCh_Unit[] m_Total_In_ThisIVCh_Unit;

            public byte m_btNone_14; // m_data_11에 안 들어가고 생략되는 bit를 채우기 위한 byte
            public byte m_btNone_15; // m_data_11에 안 들어가고 생략되는 bit를 채우기 위한 byte
            public byte m_btNone_16; // m_data_11에 안 들어가고 생략되는 bit를 채우기 위한 byte
            public byte m_btNone_17; // m_data_11에 안 들어가고 생략되는 bit를 채우기 위한 byte

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public St_DOWNLOAD_MAP_FROM_PC[] m_AllIVMap;
            /// <summary>
            /// Allocates the 512 map entries and the 32 unit totals, then initialises each unit,
            /// which in turn initialises its 16 channels, so one call prepares 32 × 16 = 512
            /// per-channel aux arrays.
            /// </summary>
            public void InitArray() {
                this.m_AllIVMap = new St_DOWNLOAD_MAP_FROM_PC[512];
                this.m_Total_In_ThisIVCh_Unit = new Total_In_ThisIVCh_Unit[32];
                for (uint i = 0; i < 32; i++) {
                    // Called through the array index so the allocation lands on the stored struct
                    // element, not on a copy that would be discarded.
                    this.m_Total_In_ThisIVCh_Unit[i].InitArray();
                }
                this.m_ucIVChCount = new byte[32];
            }
        }
        /// <summary>
        /// Per-unit totals, one entry per channel, 16 in all.
        /// </summary>
        public struct Total_In_ThisIVCh_Unit {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Total_In_ThisIVCh_Chan[] m_Total_In_ThisIVCh_Chan;
            public void InitArray() {
                this.m_Total_In_ThisIVCh_Chan = new Total_In_ThisIVCh_Chan[16];
                for(uint i = 0; i < 16;i++)
                {
                    this.m_Total_In_ThisIVCh_Chan[i].InitArray();
                }
            }
        }
        /// <summary>
        /// Per-channel totals indexed by aux type.
        /// </summary>
        public struct Total_In_ThisIVCh_Chan {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public byte[] m_Total_In_ThisIVCh_Aux;
            /// <summary>
            /// Allocates MAXAUXTYPE entries; the marshalled layout reserves 12.
            /// </summary>
            public void InitArray() {
                this.m_Total_In_ThisIVCh_Aux = new byte[MAXAUXTYPE];
            }
        }

        /// <summary>
        /// Safety min/max pair; m_nType holds MinType in its low nibble and MaxType in its high
        /// nibble.
        /// </summary>
        public struct St_SchSafeData {

            public float m_fMin;
            public float m_fMax;
            private byte m_nType;
            public byte m_ucDataTypeLow;
            public byte m_ucDataTypeHigh;
            public byte rvd1;
            public byte MinType
            {
                get { return (byte)(m_nType & 0x0F); }
                // Masks value to 4 bits and keeps the high nibble; with MaxType 5 already set,
                // MinType = 3 gives m_nType 0x53.
                set { m_nType = (byte)((m_nType & ~0x0F) | (value & 0x0F)); }
            }
            public byte MaxType
            {
                get { return (byte)((m_nType & 0xF0) >> 4); }
                // value is shifted without a mask, but the byte cast drops bits above 7, so only
                // the low nibble of value survives: 0x1F is stored as MaxType 15.
                set { m_nType = (byte)((m_nType & ~0xF0) | (value << 4)); }
            }
        }
        /// <summary>
        /// Global schedule settings: safety ranges, clamps, user-defined safeties, per-aux-type
        /// global settings, 512 aux safety entries, derivative and log limits, and check blocks.
        /// </summary>
        public struct St_ScheduleSetting {

            public St_SchSafeData m_SafetyCurrent;
            public St_SchSafeData m_SafetyVoltage;
            public St_SchSafeData m_SafetyPower;
            public St_SchSafeData m_SafetyCapacity;
            public St_SchSafeData m_SafetyStepTime;

            public St_SchClamp m_ClampVoltage;
            public St_SchClamp m_ClampCurrent;
            public St_SchClamp m_ClampPower;
            public St_SchClamp m_ClampVoltage_Simulation;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public St_Safety_UD[] m_Safety_UD;

            public St_SafetyRedundantVotlage m_Safety_RedundantVoltage;

            /// <summary>
            /// Bit 0 of m_rawData1; the setter keeps the other bits.
            /// </summary>
            public bool m_bUseGroupTChamber
            {
                get { return (m_rawData1 & 0x01) != 0; }
                set
                {
                    byte nValue = (byte)(value ? 1 : 0);
                    m_rawData1 = (byte)((m_rawData1 & ~0x01) | nValue);
                }
            }
            /// <summary>
            /// Declared after the property but laid out between m_Safety_RedundantVoltage and
            /// m_Rvdbyte, since only fields take space.
            /// </summary>
            byte m_rawData1;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 248)]
            public byte[] m_Rvdbyte;

            public St_SchAux_Glb m_SchAux_Glb_Voltage;
            public St_SchAux_Glb m_SchAux_Glb_Temperature;
            public St_SchAux_Glb m_SchAux_Glb_Pressure;
            public St_SchAux_Glb m_SchAux_Glb_ExtCurrent;

            public St_SchAux_Glb m_SchAux_Glb_FlowRate;
            public St_SchAux_Glb m_SchAux_Glb_Humidity;
            public St_SchAux_Glb m_SchAux_Glb_Condensity;
            public St_SchAux_Glb m_SchAux_Glb_PH;
            public St_SchAux_Glb m_SchAux_Glb_SafetyVoltage;
            public St_SchAux_Glb m_SchAux_Glb_SaftyCurrent;
            public St_SchAux_Glb m_SchAux_Glb_SafetyTemperature;
            public St_SchAux_Glb m_SchAux_Glb_AO;
            public St_SchAux_Glb m_SchAux_Glb_DI;
            public St_SchAux_Glb m_SchAux_Glb_DO;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            St_SchAux_Glb[] m_SchAux_Glb_RVD;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public St_SchSafeData[] m_AuxSafty;

            public St_SchdXdt m_dVdt;
            public St_SchdXdt m_dQdV;
            public St_SchdXdt m_dVdQ;

            public St_SchGlbLogLimit m_DV_Voltage;
            public St_SchGlbLogLimit m_DV_Current;

            public float m_DV_Time_Max;
            public float m_DV_Time_Min;

            public byte m_bAllowCurrentRngAutoSwitch;

            public St_AbnormalCheck m_AbnormalCheck;
            public St_MTCSafetyCheck m_MTCSafetyCheck;

            public St_SchPowerAdj m_PowerAdjPara;

            /// <summary>
            /// Allocates the 16 user-defined safety entries and the 512 aux safety entries at their
            /// SizeConst lengths.
            /// </summary>
            public void InitArray()
            {
                this.m_Safety_UD = new St_Safety_UD[16];

                this.m_AuxSafty = new St_SchSafeData[512];
            }
        }

        public struct St_ScheduleItemCount {

            public Int16 m_u16StepCount;
            public Int16 m_u16FormulaCount;
            public Int16 m_u16PulseCount;
            public Int16 m_u16TestSettingCount;
            public Int16 m_u16SMBBlockCount;
            public Int16 m_u16CvCount;

            private UInt16 m_u16AdvFormulaCount;
            /// <summary>
            /// The getter ANDs the stored word with MAXAUXUNIT before the byte cast; the setter
            /// writes value into both bytes, so 3 is stored as 0x0303.
            /// </summary>
            public byte AdvFormulaCount
            {
                get { return (byte)(m_u16AdvFormulaCount & MAXAUXUNIT); }
                set { m_u16AdvFormulaCount = (UInt16)(value | (value << 8)); }
            }

            public Int16 m_u16Reserved1;
            public Int16 m_u16Reserved2;
            public Int16 m_u16Reserved3;
        }

        /// <summary>
        /// Outgoing CAN message: eight payload bytes kept as separate private fields so they
        /// marshal as one contiguous inline block, plus a 16-bit port selection mask.
        /// </summary>
        public struct St_CAN_SendMsg {
            public const int DataCount = 8;
            public const int CANPortCount = 5; // CAN port # supported at IVC-T 14 : BELBETEC

            public byte m_bOutboundMsg;
            public byte m_Reserved;
            /// <summary>
            /// Bit n enables CAN port n for n from 0 to CANPortCount - 1; enabling ports 0 and 2
            /// gives 0x0005.
            /// </summary>
            public UInt16 bIsSelectedPort_bitField;
            public uint m_Period;
            public uint m_ID;

            private byte m_Data1;
            private byte m_Data2;
            private byte m_Data3;
            private byte m_Data4;
            private byte m_Data5;
            private byte m_Data6;
            private byte m_Data7;
            private byte m_Data8;

            /// <summary>
            /// Maps index 0–7 to the matching payload byte; any other index throws
            /// IndexOutOfRangeException.
            /// </summary>
            public byte GetData(int index)
            {
                switch (index)
                {
                    case 0: return m_Data1;
                    case 1: return m_Data2;
                    case 2: return m_Data3;
                    case 3: return m_Data4;
                    case 4: return m_Data5;
                    case 5: return m_Data6;
                    case 6: return m_Data7;
                    case 7: return m_Data8;
                    default: throw new IndexOutOfRangeException("index");
                }
            }
            /// <summary>
            /// Follows the same index rule as GetData and throws on anything outside 0–7.
            /// </summary>
            public void SetData(int index, byte value)
            {
                switch (index)
                {
                    case 0: m_Data1 = value; break;
                    case 1: m_Data2 = value; break;
                    case 2: m_Data3 = value; break;
                    case 3: m_Data4 = value; break;
                    case 4: m_Data5 = value; break;
                    case 5: m_Data6 = value; break;
                    case 6: m_Data7 = value; break;
                    case 7: m_Data8 = value; break;
                    default: throw new IndexOutOfRangeException("index");
                }
            }

            public byte m_FrameType;
            public byte m_Length;
            public byte m_SignalStop;
            public byte m_AllStop;

            /// <summary>
            /// Accepts only 0–4, matching CANPortCount, and tests that bit of the mask; other
            /// indices throw.
            /// </summary>
            public bool GetCANPortEnable(int index)
            {
                switch (index)
                { 
                    case 0:
                    case 1: 
                    case 2:
                    case 3: 
                    case 4: return (bIsSelectedPort_bitField & (1 << index)) != 0;
                    default: throw new IndexOutOfRangeException("index");
                }
            }
            /// <summary>
            /// Rejects index &gt;= CANPortCount, then sets or clears the single bit; clearing port
            /// 2 on 0x0005 leaves 0x0001.
            /// </summary>
            public void SetCANProtEnable(int index, bool value)
            {
                if (index >= CANPortCount) throw new IndexOutOfRangeException("index");
                if (value) bIsSelectedPort_bitField |= (UInt16)(1 << index);
                else bIsSelectedPort_bitField &= (UInt16)(~(1 << index));
            }

            
        }

        /// <summary>
        /// Pack = 1 removes padding, so the fields sit at offsets 0, 1, 2, 3, 4, 8 and 16, and the
        /// 256 messages start at offset 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct ST_CANBMS_AuxMultiMsg {
            public byte m_AllStop;
            public byte rawData1;
            public byte rawData2;
            public byte rawData3;
            public Int32 m_validMsgCnt;
            public UInt64 m_set_SendInterval;
            public UInt64 m_set_FrameInterval;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public ST_SEND_MULTI_CANBMS_MSG[] m_Msg;
            /// <summary>
            /// Allocates the 256 message slots; each message keeps its payload in plain byte
            /// fields, so it has no arrays of its own to allocate.
            /// </summary>
            public void InitArray() {
                this.m_Msg = new ST_SEND_MULTI_CANBMS_MSG[256];
            }
        }

        /// <summary>
        /// Same fields, packing and offsets as ST_CANBMS_AuxMultiMsg.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct ST_CANBMS_AuxMultiMsg_BelbeTec {
            public byte m_AllStop;
            public byte rawData1;
            public byte rawData2;
            public byte rawData3;
            public Int32 m_validMsgCnt;
            public UInt64 m_set_SendInterval;
            public UInt64 m_set_FrameInterval;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public ST_SEND_MULTI_CANBMS_MSG[] m_Msg;
            public void InitArray() {
                this.m_Msg = new ST_SEND_MULTI_CANBMS_MSG[256];
            }
        }

        /// <summary>
        /// One CAN frame in a multi-message send list; its eight payload bytes are the private
        /// fields declared after the methods, and they follow m_CANID in the layout.
        /// </summary>
        public struct ST_SEND_MULTI_CANBMS_MSG {

            public byte FrameType;
            public byte DLC;

            public uint m_CANID;			// CAN ID 

            public int DataCount { get { return 8; } }

            /// <summary>
            /// Index 0–7 maps to m_CANData1 through m_CANData8; any other index throws
            /// IndexOutOfRangeException.
            /// </summary>
            public byte GetData(int index)
            {
                switch (index)
                {
                    case 0: return m_CANData1;
                    case 1: return m_CANData2;
                    case 2: return m_CANData3;
                    case 3: return m_CANData4;
                    case 4: return m_CANData5;
                    case 5: return m_CANData6;
                    case 6: return m_CANData7;
                    case 7: return m_CANData8;
                    default: throw new IndexOutOfRangeException("index");
                }
            }
            /// <summary>
            /// Uses the same mapping and exception rule as GetData.
            /// </summary>
            public void SetData(int index, byte value)
            {
                switch (index)
                {
                    case 0: m_CANData1 = value; break;
                    case 1: m_CANData2 = value; break;
                    case 2: m_CANData3 = value; break;
                    case 3: m_CANData4 = value; break;
                    case 4: m_CANData5 = value; break;
                    case 5: m_CANData6 = value; break;
                    case 6: m_CANData7 = value; break;
                    case 7: m_CANData8 = value; break;
                    default: throw new IndexOutOfRangeException("index");
                }
            }


            private byte m_CANData1;
            private byte m_CANData2;
            private byte m_CANData3;
            private byte m_CANData4;
            private byte m_CANData5;
            private byte m_CANData6;
            private byte m_CANData7;
            private byte m_CANData8;

        }

        /// <summary>
        /// CAN BMS map with one entry per IV channel, 16 in all.
        /// </summary>
        public struct ST_CANBMS_MAP {
            public UInt32 m_AllChnNum; //Total ACTIVATED chn num
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public CANBMS_Chans_In_IVChan[] m_CANmap;
            public void InitArray() {
                this.m_CANmap = new CANBMS_Chans_In_IVChan[16];
            }
        }
        /// <summary>
        /// Per-IV-channel CAN BMS mapping: five port entries placed after six reserved bytes.
        /// </summary>
        public struct ST_CANBMS_MAP_CHANNEL_INFO_BelbeTec {
            public byte m_IVChnNo;
            public byte m_bIVActive;
            //6
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] m_rvd;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public CANBMS_Chans_In_IVChan_BelbeTec[] m_CANBMS_Port;
            /// <summary>
            /// Allocates the five port entries and the reserved bytes but does not call each port's
            /// InitArray, so every port's m_rvd stays null until that call is made separately.
            /// </summary>
            public void InitArray() {
                this.m_CANBMS_Port = new CANBMS_Chans_In_IVChan_BelbeTec[5];
                this.m_rvd = new byte[6];
            }
        }

        public struct ST_CANBMS_MAP_BELBETEC {
            public UInt32 m_AllChnNum; //Total ACTIVATED chn num
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public ST_CANBMS_MAP_CHANNEL_INFO_BelbeTec[] m_CANmap;
            /// <summary>
            /// Allocates only the 16 channel entries; each entry's InitArray, and after it each
            /// port's, still has to be called before the nested arrays exist.
            /// </summary>
            public void InitArray() {
                this.m_CANmap = new ST_CANBMS_MAP_CHANNEL_INFO_BelbeTec[16];
            }
        }

        /// <summary>
        /// One CAN BMS port assignment for an IV channel, followed by eight reserved bytes.
        /// </summary>
        public struct CANBMS_Chans_In_IVChan_BelbeTec {
            public byte m_IsActive;
            public byte m_IsBuiltinCAN;
            public byte m_AuxUnitID;
            public byte m_CANBMSChnIdx;
            //8
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] m_rvd;
            public void InitArray() {
                this.m_rvd = new byte[8];
            }
        }

        /// <summary>
        /// SMB write message: register, length and 16 payload bytes held as separate fields to give
        /// an inline layout.
        /// </summary>
        public struct St_SMB_SendMsgString {
            public const int DataCount = 16;
            public byte m_Register;
            public byte m_Len;
            private byte m_Data1;
            private byte m_Data2;
            private byte m_Data3;
            private byte m_Data4;
            private byte m_Data5;
            private byte m_Data6;
            private byte m_Data7;
            private byte m_Data8;
            private byte m_Data9;
            private byte m_Data10;
            private byte m_Data11;
            private byte m_Data12;
            private byte m_Data13;
            private byte m_Data14;
            private byte m_Data15;
            private byte m_Data16;

            /// <summary>
            /// Index 0–15 maps to m_Data1 through m_Data16; any other index throws
            /// IndexOutOfRangeException.
            /// </summary>
            public byte GetDataValue(int index)
            {
                switch (index)
                {
                    case 0: return m_Data1;
                    case 1: return m_Data2;
                    case 2: return m_Data3;
                    case 3: return m_Data4;
                    case 4: return m_Data5;
                    case 5: return m_Data6;
                    case 6: return m_Data7;
                    case 7: return m_Data8;
                    case 8: return m_Data9;
                    case 9: return m_Data10;
                    case 10: return m_Data11;
                    case 11: return m_Data12;
                    case 12: return m_Data13;
                    case 13: return m_Data14;
                    case 14: return m_Data15;
                    case 15: return m_Data16;
                    default: throw new IndexOutOfRangeException("index");
                }
            }

            /// <summary>
            /// Unlike GetDataValue, an index outside 0–15 matches no case, and the call returns
            /// without writing anything.
            /// </summary>
            public void SetDataValue(int index, byte value)
            {
                switch (index)
                {
                    case 0: m_Data1 = value; break;
                    case 1: m_Data2 = value; break;
                    case 2: m_Data3 = value; break;
                    case 3: m_Data4 = value; break;
                    case 4: m_Data5 = value; break;
                    case 5: m_Data6 = value; break;
                    case 6: m_Data7 = value; break;
                    case 7: m_Data8 = value; break;
                    case 8: m_Data9 = value; break;
                    case 9: m_Data10 = value; break;
                    case 10: m_Data11 = value; break;
                    case 11: m_Data12 = value; break;
                    case 12: m_Data13 = value; break;
                    case 13: m_Data14 = value; break;
                    case 14: m_Data15 = value; break;
                    case 15: m_Data16 = value; break;
                }
            }
        }

        /// <summary>
        /// Overlays several views at offset 0: an MD5 record, five floats at offsets 0 through 16,
        /// a CAN message and an SMB message. Writing through one view changes the bytes the others
        /// read, so a record holds only one of them at a time.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 4)]
        public struct Un_CtrlValues {
            public int ControlValueCount { get { return 5; } }

            [FieldOffset(0)]
            public St_UNSAFEMD5 m_MD5;

            [FieldOffset(0)]
            float m_fControlValue1;
            [FieldOffset(4)]
            float m_fControlValue2;
            [FieldOffset(8)]
            float m_fControlValue3;
            [FieldOffset(12)]
            float m_fControlValue4;
            [FieldOffset(16)]
            float m_fControlValue5;

            [FieldOffset(0)]
            public St_CAN_SendMsg m_CANValue;

            [FieldOffset(0)]
            public St_SMB_SendMsg m_SMBValue;



            /// <summary>
            /// Index 0–4 selects the float at offset 4 × index; any other index throws
            /// IndexOutOfRangeException.
            /// </summary>
            public float GetControlValue(int index)
            {
                switch (index)
                {
                    case 0: return m_fControlValue1;
                    case 1: return m_fControlValue2;
                    case 2: return m_fControlValue3;
                    case 3: return m_fControlValue4;
                    case 4: return m_fControlValue5;
                    default: throw new IndexOutOfRangeException("index");
                }
            }
            /// <summary>
            /// Unlike GetControlValue, an index outside 0–4 is ignored without an exception.
            /// </summary>
            public void SetControlValue(int index, float value)
            {
                switch (index)
                {
                    case 0: m_fControlValue1 = value; break;
                    case 1: m_fControlValue2 = value; break;
                    case 2: m_fControlValue3 = value; break;
                    case 3: m_fControlValue4 = value; break;
                    case 4: m_fControlValue5 = value; break;
                }
            }
        }

        /// <summary>
        /// Step control header: IDs, control type, ranges, the overlaid control values, and
        /// per-value operator, data type and coefficient arrays.
        /// </summary>
        public struct St_StepCtrl {
            /// <summary>
            /// Bit 0 of m_rawData1, the last field in the layout; the setter keeps the other bits.
            /// </summary>
            public bool BurstModeSample {
                get { return (m_rawData1 & 0x01) != 0; }
                set {
                    byte nValue = (byte)(value ? 1 : 0);
                    m_rawData1 = (byte)((m_rawData1 & ~0x01) | nValue);
                }
            }

            public UInt16 m_u16StepID;
            public byte m_ucStepLimitNo;
            public byte m_ucLogLimitNo;
            public UInt16 m_u16ControlType;
            public byte m_ucCurrentRange;
            public byte m_ucVoltageRange;
            public float m_fMaxCurrent;
            public Un_CtrlValues m_CtrlValues;

            /// <summary>
            /// Five entries each, the same count as Un_CtrlValues.ControlValueCount.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] m_CtrlValueOperator;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] m_ucCtrlValue_DataType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public float[] m_CtrlValueCoefficients;

            public Int16 m_ucTestSettingIdx;
            public byte m_DampingOn;
            byte m_rawData1;

            /// <summary>
            /// Allocates the three five-entry arrays, which a default struct leaves null.
            /// </summary>
            public void InitArray()
            {
                this.m_CtrlValueOperator = new byte[5];
                this.m_ucCtrlValue_DataType = new byte[5];
                this.m_CtrlValueCoefficients = new float[5];
            }
        }


        /// <summary>
        /// One step or log limit: left and right operands with coefficients, operators and data
        /// types, a jump target, and flags packed in m_raw1.
        /// </summary>
        public struct St_Limit {
            public float m_fLeftValue;
            public float m_fRightValue;
            public float m_fLeftValueCoefficient;
            public float m_fRightValueCoefficient;
            public byte m_ucLeftValue_Operator;
            public byte m_ucRightValue_Operator;
            public byte m_ucLeftValue_DataType;
            public byte m_ucRightValue_DataType;
            public UInt16 m_u16GotoStepID;
            public byte m_ucCompareSign;
            byte m_raw1;
            /// <summary>
            /// Bit 0 of m_raw1.
            /// </summary>
            public bool IsStepLimit {
                get
                {
                    return ((byte)(m_raw1 & 0x01)) != 0;
                }
                set
                {
                    byte nValue = (byte)(value ? 1 : 0);
                    m_raw1 = (byte)((m_raw1 & ~0x01) | nValue);
                }
            }
            /// <summary>
            /// Bit 1; the setter shifts its 0 or 1 into place and clears only that bit.
            /// </summary>
            public bool IsReached
            {
                get
                {
                    return ((m_raw1 & 0x02) >> 1) != 0;
                }
                set
                {
                    byte nValue = (byte)((value ? 1 : 0) << 1);
                    m_raw1 = (byte)((m_raw1 & ~0x02) | nValue);
                }
            }
            /// <summary>
            /// Bit 2; with IsStepLimit and IsChecked both true and IsReached false, m_raw1 &amp;
            /// 0x07 is 0x05.
            /// </summary>
            public bool IsChecked
            {
                get
                {
                    return ((m_raw1 & 0x04) >> 2) != 0;
                }
                set
                {
                    byte nValue = (byte)((value ? 1 : 0) << 2);
                    m_raw1 = (byte)((m_raw1 & ~0x04) | nValue);
                }
            }
            public byte m_ucReserved1;
            public byte m_ucReserved2;
            public byte m_ucEquationID;
            public UInt16 m_u16LimitID;
            public byte m_uCheckPlace;
            public byte m_bLimitFormulaHasAux;
            public byte m_bAnyValid;


            public float m_fReserved;


            public float m_fLeft_Value;

            public float m_fRight_Value;

            /// <summary>
            /// Returns true only when the left data type is 1, m_fLeft_Value truncated to int is
            /// 16, m_fRightValue is at most 1000, and m_fRightValueCoefficient equals 1 within
            /// float.Epsilon, which is effectively an exact match. The left side is read from
            /// m_fLeft_Value, not m_fLeftValue. For example, type 1 with m_fLeft_Value 16.7, right
            /// value 500 and coefficient 1.0 gives true; a right value of 1000.5 gives false.
            /// </summary>
            public bool CheckNeedAuxSDL()
            {
                if (m_ucLeftValue_DataType == 1)
                {
                    if ((int)m_fLeft_Value == 16)
                    {
                        if (m_fRightValue <= 1000.0f && Math.Abs(m_fRightValueCoefficient - 1.0f) <= float.Epsilon)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// One step: a control block, 45 inline limits and three flag bytes.
        /// </summary>
        public struct St_StepData {

            public St_StepCtrl m_Ctrl;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 45)]
            public St_Limit[] m_Limits;


            public byte m_bAuxSDL;
            public byte m_bNoLogLimit;
            public byte m_bIRTestStep; //Test only

            /// <summary>
            /// Allocates IV_MAX_LIMIT_NUMBER limits; m_Ctrl.InitArray is not called here and needs
            /// its own call.
            /// </summary>
            public void InitArray()
            {
                this.m_Limits = new St_Limit[IV_MAX_LIMIT_NUMBER];
            }
        }

        /// <summary>
        /// Formula with function and operator codes, eight data types, and four X and four Y
        /// operands.
        /// </summary>
        public struct St_FormulaData {
            public byte m_ucFUNCTION1;
            public byte m_ucFUNCTION2;
            public byte m_ucFUNCTIONX;
            public byte m_ucFUNCTIONY;
            public byte m_ucOPERATOR;

            public byte m_ucReserved1;
            public byte m_ucReserved2;
            public byte m_ucReserved3;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] m_ucDataType;

            public float m_fX1;
            public float m_fX2;
            public float m_fX3;
            public float m_fX4;

            public float m_fY1;
            public float m_fY2;
            public float m_fY3;
            public float m_fY4;
            public void InitArray()
            {
                this.m_ucDataType = new byte[8];
            }
        }

        /// <summary>
        /// Pulse definition with an MD5 and up to 30 stages of width and amplitude.
        /// </summary>
        public struct St_PulseData {
            public St_MD5 m_MD5;
            public uint m_uStageNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public float[] m_StageWidth;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public float[] m_StageAmplitude;

            /// <summary>
            /// Both arrays get MAX_PULSE_STAGE_NUM entries; the marshalled layout reserves 30 for
            /// each.
            /// </summary>
            public void InitArray()
            {
                this.m_StageWidth = new float[MAX_PULSE_STAGE_NUM];
                this.m_StageAmplitude = new float[MAX_PULSE_STAGE_NUM];
            }
        }

        /// <summary>
        /// SMB block: an element count followed by a 128-byte inline element buffer.
        /// </summary>
        public struct St_SMBBlockData {
            public uint m_nElementNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] m_arrElement; // Register and value pair.
            public void InitArray()
            {
                this.m_arrElement = new byte[128];
            }
        }

      

        /// <summary>
        /// Assigns up to 16 MD5 entries to one channel.
        /// </summary>
        public struct St_Assign {

            public UInt16 m_u16ChannelIdx;
            public byte m_ucMD5Count;
            public byte m_ucReserved;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public St_MD5Assign[] m_MD5Assign;

            public void InitArray()
            {
                this.m_MD5Assign = new St_MD5Assign[16];
            }
        }

        /// <summary>
        /// One calibration board range: a validity byte, limits, a shunt value and ADC
        /// calibrations.
        /// </summary>
        public struct St_CaliBoardRange {
            public byte bValid;
            public float fMaxValue;
            public float fMinValue;
            public float fShuntValue;
            public St_RangeCali ADC_noHP;
            public St_RangeCali ADC_HP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public St_RangeCali[] reserved;

            /// <summary>
            /// Allocates the four reserved calibration entries.
            /// </summary>
            public void InitArray()
            {
                this.reserved = new St_RangeCali[4];
            }
        }
    }
}
