/*
 * Declares value types and enum codes whose field order, packing and sizes fix byte layouts for
 * marshaling through System.Runtime.InteropServices. CMCUStruct is a static partial class with no
 * methods or static state here; each member shown is a struct or an enum. Several structs embed
 * others by value, so changing the size of one nested type moves every later offset in the types
 * that contain it. Structs without a StructLayout attribute use the default sequential layout with
 * natural alignment, so padding appears where a narrow field precedes a wider one. In each enum
 * marked Flags, every code has its own bit, codes combine with OR, and zero is the all-clear
 * value.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{
    /// <summary>
    /// the class that all mcu structs
    /// </summary>
    public static partial class CMCUStruct
    {
        /// <summary>
        /// Multipack structure
        /// </summary>
        public struct MultPackStructInfo
        {
            public MP_MULT_PACK_HEADER m_header;
        }
        /// <summary>
        /// Sampling struct
        /// </summary>
        public partial struct MultPackStructData
        {
            /// <summary>
            /// Size = 5 * 256 reserves 1280 bytes even though only one byte field is declared; the
            /// bytes after FixedElementField are reached only through a pointer to that field, so
            /// the named field alone does not describe the struct's contents.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 5 * 256)]
            [System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct ck
            {
                public byte FixedElementField;
            }
        }
        /// <summary>
        /// Each error occupies its own bit, so several can be reported at once: ERR_FAN |
        /// ERR_CURRENT_P is 0x08 | 0x20 = 0x28. A test such as (code &amp; ERR_FAN) != 0 picks out
        /// one fault whatever the other bits are. POWER_ADJ_ALL_SAFE is zero, which means no bit is
        /// set.
        /// </summary>
        [Flags]
        public enum POWER_ADJ_UnsafeCode : int
        {
            POWER_ADJ_ALL_SAFE = 0,
            ERR_VOLTAGE_P = 1,
            ERR_VOLTAGE_N = 2,
            ERR_DC_VOLTAGE = 4,
            ERR_FAN = 8,
            ERR_INV = 0x10,
            ERR_CURRENT_P = 0x20,
            ERR_CURRENT_N = 0X40,
            ERR_START_ERR = 0x80
        }

        /// <summary>
        /// This enum is not marked Flags and starts at 1, so its values are alternatives rather
        /// than bits, and the default value 0 of a field of this type matches neither member.
        /// </summary>
        public enum PowerManage_Type : int
        {
            CurrentTypeForLinear = 1,
            PowerTypeForPWM = 2
        }

        /// <summary>
        /// With Flags, the value 3 is Power_Insufficient | Power_Communication_fail.
        /// Power_Sufficient is 0, so it only describes a value with no bits set, and
        /// HasFlag(Power_Sufficient) returns true for every value.
        /// </summary>
        [Flags]
        public enum PowerManage_UnsafeCode : int
        {
            Power_Sufficient = 0,
            Power_Insufficient = 1,
            Power_Communication_fail = 2
        }

        [Flags]
        public enum SMB_UnsafeCode : int
        {
            SMB_ALL_SAFE = 0,
            SMB_LOST_UNSAFE = 1
        }

        public struct ST_ABI_ASSEMBLE
        {
            public byte m_ConsistentOrder;
            public byte m_SlaveGoesFirst;
            public byte m_WithSlave;
        }

        /// <summary>
        /// Thirteen single-byte fields occupy 13 bytes with no padding, because every member has
        /// 1-byte alignment.
        /// </summary>
        public struct ST_ABI_GLOBLE
        {
            public byte m_BID;
            public byte m_BoardType;
            public byte m_AuxFuncType;
            public byte m_Total_Channels;
            public byte m_Max_Channels;
            public byte m_Total_ADC;
            public byte m_Total_CANBMS;
            public byte m_Total_UART;
            public byte m_Total_DI;
            public byte m_Total_DO;
            public byte m_SlaveBoardType;
            public byte m_Total_Safety;
            public byte m_Total_DAC;
        }

        /// <summary>
        /// Holds eight independent floats (32 bytes). The struct itself enforces no relation
        /// between them, such as m_PHY_RangeL being below m_PHY_RangeH or m_Min_Output being below
        /// m_Max_Output.
        /// </summary>
        public struct ST_AUX_SENSOR_CORE_INFO
        {
            public float m_PHY_RangeL;
            public float m_PHY_RangeH;
            public float m_ADC_Gain;
            public float m_ADC_Offset;
            public float m_PHY_Gain;
            public float m_PHY_Offset;
            public float m_Max_Output;
            public float m_Min_Output;
        }
        /// <summary>
        /// Under natural alignment, m_Bound takes 8 bytes, m_Adc 28 and m_Dac 8. bValid sits at
        /// offset 44 and is followed by three padding bytes, fShuntValue is at 48 and ADC_HP at 52,
        /// giving 60 bytes. Moving bValid would change every offset after it.
        /// </summary>
        public struct ST_CALIB_RANGE_EXPENDABLE
        {
            public CMCUStruct.St_RangeBound m_Bound;
            public CMCUStruct.St_RangeCali_Nonlinear m_Adc;
            public CMCUStruct.St_RangeCali m_Dac;
            public byte bValid;
            public float fShuntValue;
            public CMCUStruct.St_RangeCali ADC_HP;
        }
        public struct ST_CANBMS_ITEMS
        {
            public ushort TotalItems;
            public ushort FastItems;
            public ushort MidItems;
            public ushort SlowItems;
        }
        /// <summary>
        /// Begins with the same 2-byte count as ST_CANBMS_MAP_BELBETEC_EXPENDABLE_CHN_HEAD, so that
        /// head type matches the leading bytes of this one.
        /// </summary>
        public struct ST_CANBMS_MAP_BELBETEC_EXPENDABLE_CHN
        {
            public ushort m_TotalCANPortCount;
            /// <summary>
            /// SizeConst = 32 * 8 makes the marshaled port array 256 CANBMS_PROT elements long,
            /// stored inline after the count rather than as a pointer. An array shorter than 256
            /// elements cannot be marshaled out.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32 * 8)]
            private CMCUStruct.CANBMS_PROT[] m_CANBMS_Port;
        }
        public struct ST_CANBMS_MAP_BELBETEC_EXPENDABLE_CHN_HEAD
        {
            public ushort m_TotalCANPortCount;
        }
        /// <summary>
        /// Layout: the ushort is at 0, four bytes at 2–5, then two padding bytes. The index uints
        /// are at 8 and 12, m_ByteOrder and m_CanPort at 16–17, then two more padding bytes.
        /// m_CANMessageID is at 20 and the four floats at 24–39, for 40 bytes in all.
        /// </summary>
        public struct ST_CAN_BMS_SIGNAL
        {
            public ushort m_CAN_RX_Meta;
            public byte m_Enable;
            public byte m_DataLog;
            public byte m_DataType;
            public byte m_DLC;
            public uint m_StartDataIndex;
            public uint m_EndDataIndex;
            public byte m_ByteOrder;
            public byte m_CanPort;
            public uint m_CANMessageID;
            public float m_MinValue;
            public float m_MaxValue;
            public float m_Offset;
            public float m_ScaleFactor;
        }

        /// <summary>
        /// A uint followed by four bytes packs into 8 bytes with no padding; m_Reserved fills the
        /// last slot.
        /// </summary>
        public struct ST_CAN_Setting
        {
            public uint m_UnsafeTimeout;
            public byte m_IsCANFD;
            public byte m_BitRate;
            public byte m_BaudRate;
            public byte m_Reserved;
        }

        /// <summary>
        /// Natural alignment puts three padding bytes after m_BeUsed, so m_WriteHeader lands at
        /// offset 4. The four uints end at 20, CtrlByteNum sits at 20, and the struct is rounded up
        /// to 24 bytes. That is also its size when it is embedded as the first field of
        /// ST_SMB_BMS_SIGNAL.
        /// </summary>
        public struct ST_COMMHEADER
        {
            public byte m_BeUsed;
            public uint m_WriteHeader;
            public uint m_COMM1;
            public uint m_COMM2;
            public uint m_ReadAddr;
            //extend to support SMBus PEC (CRC8) PEC is the last read byte.
            public byte CtrlByteNum;
        }
        /// <summary>
        /// Six 4-byte bounds take 24 bytes and the reserved block adds 16, so each channel entry is
        /// 40 bytes.
        /// </summary>
        public struct ST_CPS_CHAN_INFO
        {
            public float m_fVminusminus;
            public float m_fVplusplus;
            public float m_fCurrentLow;
            public float m_fCurrentHigh;
            public float m_fPowerLow;
            public float m_fPowerHigh;
            public CMCUStruct.ST_CPS_CHAN_INFO.ReservedBuffer m_fReserved;
            /// <summary>
            /// Size = 4 * 4 gives 16 bytes, room for four floats of which only the first is named;
            /// the rest are reached through a pointer to FixedElementField.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 4 * 4)]
            [System.Runtime.CompilerServices.UnsafeValueType]
            public struct ReservedBuffer
            {
                public float FixedElementField;
            }
        }

        /// <summary>
        /// The marshaled size is four single bytes, the 8-byte reserved block and 16 inline
        /// ST_CPS_CHAN_INFO entries of 40 bytes each: 4 + 8 + 640 = 652 bytes. The channel array
        /// starts at offset 12, which is already 4-byte aligned.
        /// </summary>
        public struct ST_CPS_IVUNIT_INFO
        {
            public byte m_Unit_IP;
            public byte m_TotalChannelCnt;
            public byte m_StartChannelNo;
            public byte m_PowerUnitUsedNo;
            public CMCUStruct.ST_CPS_IVUNIT_INFO.ReservedBuffer m_btReserved;
            /// <summary>
            /// Entries are copied inline, 16 of them, not as a reference. An array with fewer than
            /// 16 entries cannot be marshaled out.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public CMCUStruct.ST_CPS_CHAN_INFO[] m_ChannelInfo;
            /// <summary>
            /// Size = 8 reserves eight bytes, of which only the first is named.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 8)]
            [System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct ReservedBuffer
            {
                public byte FixedElementField;
            }
        }

        /// <summary>
        /// Unlike ST_CPS_IVUNIT_INFO, the start channel and the channel count are ushorts here and
        /// m_PowerUnitUsedNo comes second, so the two types cannot be read from the same bytes. The
        /// private last ushort brings the struct to 8 bytes.
        /// </summary>
        public struct ST_CPS_IVUNIT_INFO_EXPNDABLE_HEAD
        {
            public byte m_Unit_IP;
            public byte m_PowerUnitUsedNo;
            public ushort m_StartChannelNo;
            public ushort m_TotalChannelCnt;
            private ushort m_reversed;
        }

        /// <summary>
        /// 8 + 28 + 8 + 12 = 56 bytes. Every field is made of 4-byte floats, so no padding is
        /// added.
        /// </summary>
        public struct ST_CURRENT_RANGE_EXPENDABLE
        {
            public CMCUStruct.St_RangeBound m_Bound;
            public CMCUStruct.St_RangeCali_Nonlinear m_Adc;
            public CMCUStruct.St_RangeCali m_Dac;
            public CMCUStruct.St_PID m_CurrentPID;
        }
        /// <summary>
        /// Two bytes and a short fill offsets 0–3, so m_ErrorHappenTime lands on offset 4 without
        /// padding, for 8 bytes in total.
        /// </summary>
        public struct ST_DCDC_Error
        {
            public byte m_btErrorType;
            public byte m_btReserve;
            public short m_ErrorValue;
            public uint m_ErrorHappenTime;
        }
        public struct ST_DCDC_State
        {
            /// <summary>
            /// SizeConst = 8 marshals eight bytes inline; the managed array must hold at least
            /// eight.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] data;
        }
        /// <summary>
        /// Layout: a ushort at 0, two bytes at 2–3, a ushort at 4, the 2-byte NoneBuffer at 6–7 and
        /// the 12-byte float block at 8, for 20 bytes. NoneBuffer keeps the float block 4-byte
        /// aligned without implicit padding.
        /// </summary>
        public struct ST_EVENT_SCHEDULE_LIMITREACH
        {
            public ushort m_wLimit_Index;
            public byte m_btEquation_Index;
            public byte m_btIfReached;
            public ushort m_wNextStep_Index;
            public CMCUStruct.ST_EVENT_SCHEDULE_LIMITREACH.NoneBuffer m_btNone_12;
            public CMCUStruct.ST_EVENT_SCHEDULE_LIMITREACH.LimitReserveBuffer f_LimitReserve;
            /// <summary>
            /// Size = 3 * 4 gives three float slots; only the first is named.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 3 * 4)]
            [System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct LimitReserveBuffer
            {
                public float FixedElementField;
            }
            [StructLayout(LayoutKind.Sequential, Size = 1 * 2)]
            [System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct NoneBuffer
            {
                public byte FixedElementField;
            }
        }

        /// <summary>
        /// The first six bytes and the ushort at 6–7 fill eight bytes, and the next three bytes sit
        /// at 8–10. One padding byte follows, so m_uw32Safe_Code starts at 12 and m_Value begins at
        /// 16.
        /// </summary>
        public struct ST_EVENT_SCHEDULE_RUNNING
        {
            public byte m_btStopped_Status;
            public byte m_btCMD_Source; //Indicates End By schedule
            public byte m_btCMD_Result; //EOC EOD etc
            public byte m_btErrorCode;
            public byte m_btSafe_Type;
            public byte m_btSafetyUD_DataType;
            public ushort m_btSafetyUD_MetaCode;
            public byte m_btSubCode;
            public byte m_btLost_Unit;
            public byte m_bUnsafeType;
            public uint m_uw32Safe_Code;
            public CMCUStruct.St_UnsafeValue m_Value;
        }
        public struct ST_GENERAL_GROUP_INFO_BELBETEC
        {
            public byte m_HeadChn;
            public byte m_HeadChnRank;
            public byte m_Superior_UnitIP;
            public byte m_Superior_Chn;
            public byte m_InUnitChannelCounter;
            public byte m_InGroupUnitCounter;
            public byte m_WholeGroupChannelCounter;
        }
        public struct ST_GETTIME_DATA
        {
            public ulong m_U64Time;
        }
        public struct ST_MultPack
        {
            public CMCUStruct.ST_MultPack_FirstField m_stMFirstField;
            public CMCUStruct.ST_MultPack_SecondField m_stMSecondField;
        }
        /// <summary>
        /// Four ushorts followed by four uints take 24 bytes with no padding; m_wNone_21 brings the
        /// first uint to offset 8.
        /// </summary>
        public struct ST_MultPack_FirstField
        {
            public ushort m_wMultPackFlag;
            public ushort m_wPackTotal;
            public ushort m_wPackNo;
            public ushort m_wNone_21;
            public uint m_dwTotalLength;
            public uint m_dwPack_BufferArrayAddress;
            public uint m_dwPackLength;
            public uint m_dwNone_41;
        }
        public struct ST_MultPack_SecondField
        {
            public CMCUStruct.St_MD5 m_StMD5Code;
            public ushort m_wChannelNumber;
            public ushort m_wTotalChannelNumber;
        }
        /// <summary>
        /// The three unnamed bytes after m_btControlState place the floats at offset 4. The total
        /// is 4 + 4 + 4 + 16 = 28 bytes.
        /// </summary>
        public struct ST_READDATAORSTATE_VARIABLE
        {
            public byte m_btControlState;
            public byte m_btNone_11_1;
            public byte m_btNone_11_2;
            public byte m_btNone_11_3;
            public float m_fCurrent;
            public float m_fVoltage;
            /// <summary>
            /// Marshaled as four floats inline; a shorter array cannot be marshaled out.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public float[] m_fBuildInVolt;
        }
        public struct ST_SCHEDULE_VARIABLE
        {
            public ushort m_wVariable_Code;
            public ushort m_wNone_21;
            public float m_fVariable_Value;
        }
        /// <summary>
        /// m_HeaderBuf takes 24 bytes, and the eight single bytes follow at 24–31. The index uints
        /// are at 32 and 36, the four byte and bit indices at 40–43, and the three floats at 44–55.
        /// m_PECEnable is at 56, followed by three padding bytes, and m_Logging_Interval is at 60,
        /// for 64 bytes.
        /// </summary>
        public struct ST_SMB_BMS_SIGNAL
        {
            public CMCUStruct.ST_COMMHEADER m_HeaderBuf;
            public byte m_SignalID;
            public byte m_SMB_Meta;
            public byte m_Enable;
            public byte m_DataLog;
            public byte m_DataType;
            public byte m_Sign;
            public byte m_DataLen;
            public byte m_Endian;
            public uint m_StartDataIndex;
            public uint m_EndDataIndex;
            public byte m_StartByteIndex;
            public byte m_EndByteIndex;
            public byte m_StartBitIndex;
            public byte m_EndBitIndex;
            public float m_Gain;
            public float m_Offset;
            public float m_Refresh;
            public byte m_PECEnable;
            public uint m_Logging_Interval;
        }
        /// <summary>
        /// One uint, four bytes and five uints pack into 28 bytes with no padding.
        /// </summary>
        public struct ST_SMB_GlobalCfg
        {
            public uint m_BaudRate;
            public byte m_ucReserved;
            public byte m_FrameType;
            public byte m_Endian;
            public byte m_ItemCount;
            public uint m_UnsafeTimeout;
            public uint m_Reqst_MsgID;
            public uint m_Ans_MsgID;
            public uint m_Refresh_Fast;
            public uint m_Refresh_Slow;
        }
        /// <summary>
        /// Offsets: m_wCtrlType is at 0, four bytes at 2–5, m_wNone_21 at 6, m_fCtrlVal at 8–23,
        /// m_dwNone_41 at 24 and m_wCtrlVal_Type at 28–35. Two bytes sit at 36–37, m_btNone_11 at
        /// 38–39, m_fDelayTime at 40, and the last two uints at 44 and 48, for 52 bytes. The None
        /// fields fill what would otherwise be padding, so every wider field lands on its natural
        /// boundary.
        /// </summary>
        public struct ST_STEPCONTROL_DATA
        {
            public ushort m_wCtrlType;
            public byte m_btCurrentRange;
            public byte m_btVoltageRange;
            public byte m_btExtend_Def0;
            public byte m_btExtend_Def1;
            public ushort m_wNone_21;
            public CMCUStruct.ST_STEPCONTROL_DATA.CtrlValBuffer m_fCtrlVal;
            public uint m_dwNone_41;
            public CMCUStruct.ST_STEPCONTROL_DATA.CtrlValTypeBuffer m_wCtrlVal_Type;
            public byte m_btDataCollectMode;
            public byte m_btIsNeedOutVoltage;
            public CMCUStruct.ST_STEPCONTROL_DATA.NoneBuffer m_btNone_11;
            public float m_fDelayTime;
            public uint m_dwNone_42;
            public uint m_dwNone_43;
            /// <summary>
            /// Size = 1 * 2 reserves two bytes, of which only the first is named.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 1 * 2)]
            [System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct NoneBuffer
            {
                public byte FixedElementField;
            }
            /// <summary>
            /// Size = 4 * 4 gives four float slots, 16 bytes; only the first is named.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 4 * 4)]
            [System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct CtrlValBuffer
            {
                public float FixedElementField;
            }
            /// <summary>
            /// Size = 2 * 4 is 8 bytes, or four ushort slots. That is the same count as the four
            /// float slots in CtrlValBuffer. In both buffers only the first slot is named and the
            /// others need pointer access.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 2 * 4)]
            [System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct CtrlValTypeBuffer
            {
                public ushort FixedElementField;
            }
        }
        public struct ST_SUPERVIOSR
        {
            public byte m_Unit_Idx;
            public byte m_Chn_Idx;
        }
        public struct ST_Schedule_Jump
        {
            /// <summary>
            /// The ushort and the two unnamed bytes fill offsets 0–3 ahead of the MD5 wrapper.
            /// </summary>
            public ushort m_wTotalChannelNumber;
            public byte m_btNone_11;
            public byte m_btNone_12;
            public CMCUStruct.St_MD5 m_St_LastMD5Code;
            public ushort m_wLast_StepID;
            public ushort m_wTarget_StepID;
            public uint m_dwLast_CycleID;
            public uint m_dwNew_CycleID;
            public byte m_btForceFlag;
            public byte m_bt_Start_and_Pause;
            public byte m_bt_ShareSchedule;
            public byte m_btNone_13;
            public uint m_dwNone_41;
            public uint m_dwNone_42;
        }
        public struct ST_UNIT_N_CHN
        {
            public byte m_Unit_Idx;
            public byte m_beSlaveUnit;
        }
        public struct ST_Unsafe_MultPack
        {
            public CMCUStruct.ST_MultPack_FirstField m_stMFirstField;
            public CMCUStruct.ST_Unsafe_MultPack_SecondField m_stMSecondField;
        }
        /// <summary>
        /// St_UNSAFEMD5 and St_MD5 each wrap a single Utility.MD5SimpleValue under Pack = 1. This
        /// second field therefore lays out like ST_MultPack_SecondField, and ST_Unsafe_MultPack
        /// matches ST_MultPack byte for byte.
        /// </summary>
        public struct ST_Unsafe_MultPack_SecondField
        {
            public CMCUStruct.St_UNSAFEMD5 m_StMD5Code;
            public ushort m_wChannelNumber;
            public ushort m_wTotalChannelNumber;
        }
        public struct ST_VOLTAGE_RANGE_EXPENDABLE
        {
            /// <summary>
            /// Five 8-byte float pairs give 40 bytes with no padding.
            /// </summary>
            public CMCUStruct.St_RangeBound m_Bound;
            public CMCUStruct.St_RangeCali m_Adc;
            public CMCUStruct.St_RangeCali m_Dac;
            public CMCUStruct.St_RangeCali m_ClampDac;
            public CMCUStruct.St_RangeCali m_LowClampDac;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SampleDataType
        {
            /// <summary>
            /// Pack = 1 removes the three padding bytes that natural alignment would put after
            /// ucType. The struct is therefore 1 + 4 = 5 bytes rather than 8, and fValue starts at
            /// the unaligned offset 1.
            /// </summary>
            public byte ucType;
            public float fValue;
        }
        public struct St_ACIM_Result_data
        {
            public float m_Frequency;
            public float m_Zmod;
            public float m_Zphase;
        }
        public struct St_AUXBOARD_ERROR
        {
            public byte m_btBoard_ID;
            public byte m_btAuxType;
            public byte m_btAux_SubType;
            public byte m_u8ChCount;
        }
        public struct St_AUXChannelCFG
        {
            /// <summary>
            /// Four bytes, a ushort at 4 and two bytes at 6–7 fill the first eight bytes without
            /// padding before m_ChnCoreInfo.
            /// </summary>
            public byte m_valid;
            public byte m_ChannelNumber;
            public byte m_AuxType;
            public byte m_None;
            public ushort m_AuxSubType;
            public byte m_AVG_num;
            public byte m_Controllable;
            public CMCUStruct.UN_CHN_CORE_INFO m_ChnCoreInfo;
        }
        public struct St_AbnormalCheck
        {
            /// <summary>
            /// Layout: the float at 0 and the int at 4, the two check bytes at 8–9, then two
            /// padding bytes. The IIR floats are at 12 and 16, and VTL_IsNeedCheck is at 20,
            /// followed by three padding bytes. The threshold is at 24 and the count at 28, for 32
            /// bytes.
            /// </summary>
            public float CRM_Deviation;
            public int CRM_CheckCount;
            public byte CRM_IsNeedCheck;        // Consecutively repeated measurement
            public byte IIR_IsNeedCheck;        // Irreproducible impedance resistance
            public float IIR_MaxIR;
            public float IIR_MinIR;
            public byte VTL_IsNeedCheck;        // Voltage test Limit
            public float VTL_Threshold;
            public int VTL_CheckCount;
        }
        /// <summary>
        /// Velnorio Advanced Formula Description
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct St_AdvFormulaDesc
        {
            /// <summary>
            /// With Pack = 4, four UInt16 fields need no padding: 8 bytes, with itemCount at 0 and
            /// the three private reserved words after it.
            /// </summary>
            public UInt16 itemCount;

            private UInt16 reserved1;
            private UInt16 reserved2;
            private UInt16 reserved3;
        }
        public struct St_AssignCAN
        {
            public ushort m_u16ChannelIdx;
            public byte m_ucMD5Count;
            public byte m_ucReserved;
            public CMCUStruct.St_MD5Assign m_MD5Assign;
        }
        /// <summary>
        /// Field for field identical to St_AssignCAN, so either type can be read from the other's
        /// bytes. The ushort and the two bytes fill offsets 0–3 before m_MD5Assign.
        /// </summary>
        public struct St_AssignSMB
        {
            public ushort m_u16ChannelIdx;
            public byte m_ucMD5Count;
            public byte m_ucReserved;
            public CMCUStruct.St_MD5Assign m_MD5Assign;
        }
        public struct St_BMS_CFG_OutboundMessage
        {
            /// <summary>
            /// Layout: the uint at 0 and the ushort at 4, then two padding bytes. The four floats
            /// are at 8–23 and the eight byte fields at 24–31. The two linear-transform floats are
            /// at 32 and 36, for 40 bytes.
            /// </summary>
            public uint m_u32CANID;
            public ushort m_u16OutboundSignalIndex;
            public float m_fGain;
            public float m_fOffset;
            public float m_fMinValue;
            public float m_fMaxValue;
            public byte m_u8DLC;
            public byte m_u8ByteOrder;
            public byte m_u8DataType;
            public byte m_u8RVD;
            public byte m_u8StartByte;
            public byte m_u8StartBit;
            public byte m_u8EndByte;
            public byte m_u8EndBit;
            public float m_lineTranGain;
            public float m_lineTranOffset;
        }

        public struct St_BoardGlobalCFG_EXPENDABLE
        {
            /// <summary>
            /// Three UInt16 values take offsets 0–5, and the fourteen single-byte fields fill 6–19,
            /// so m_IdleDataUpdateInterval lands at 20 with no padding. The five booster floats
            /// follow at 24–43, then fResistance at 44, fResSafetyPower at 48, fVoltDacGain at 52
            /// and fVoltDacOffset at 56, for 60 bytes. Adding or removing one byte field shifts
            /// every float after it.
            /// </summary>
            public UInt16 m_u16BoardType; //Type of the board
            public UInt16 m_u16ChannelType; //Type of the channel
            public UInt16 m_u16TotalIVChannel;
            public byte m_ucTotalIRange;
            public byte m_ucTotalVRange;
            public byte m_uBuildInVoltCount;
            public byte m_uFilterDepth_I;
            public byte m_uFilterDepth_V;
            public byte m_bHaveVoltLowRng;
            public byte m_bCAN1PortUsedAsCANBMS; 
            public byte m_bCAN2PortUsedAsCANBMS; 
            public byte m_bCAN1PortCANBMSChnIdx; 
            public byte m_bCAN2PortCANBMSChnIdx; 
            public byte m_PowerManageUnitIP;
            public byte m_PowerManageEnable;   
            public byte m_bAutoRangeEnable;
            public byte m_bOne2TwoWay;           //For one to Two mode
            /// <summary>
            /// In seconds, the 200 ms to 2000 ms span is stored as values from 0.2 to 2.0.
            /// </summary>
            public float m_IdleDataUpdateInterval; // in seconds, sync time, 200ms -> 2000ms

            // PowerReg parameters for DCDC Boost
            public float fBoosterSafetyHigh;//WF feature
            public float fBoosterSafetyLow;//WF feature
            public float fBoosterWorkingHigh;//WF feature
            public float fBoosterWorkingPoint;//WF feature
            public float fBoosterWorkingLow;//WF feature
            public float fResistance;
            public float fResSafetyPower;//WF feature

            public float fVoltDacGain;
            public float fVoltDacOffset;
        }
        public struct St_CANAUX_Broadcast_MSG
        {
            /// <summary>
            /// Layout: two bytes, then two padding bytes, then the uints at 4 and 8. The six byte
            /// fields sit at 12–17, and the struct is rounded up to 20 bytes.
            /// </summary>
            public byte m_CAN_Port;
            public byte m_FrameType;
            public UInt32 m_U32ID;        
            public UInt32 m_Period;      
            public Byte m_Endian;        
            public Byte m_DLC;            
            public Byte m_Aux_Type1;    
            public Byte m_Channel_Index1; 
            public Byte m_Aux_type2;    
            public Byte m_Channel_Index2; 
              
        }
        public struct St_CANAUX_Broadcast_TEMP
        {
            /// <summary>
            /// The first 14 bytes match St_CANAUX_Broadcast_MSG, but offsets 14 and 15 hold the
            /// channel index and then the aux type, the reverse of that type. Bytes therefore
            /// cannot be reinterpreted between the two. Two padding bytes follow at 18–19, then
            /// m_UnitId at 20 and m_baudRate at 24, for 28 bytes.
            /// </summary>
            public byte m_CAN_Port;
            public byte m_FrameType;
            public UInt32 m_U32ID;      
            public UInt32 m_Period;     
            public Byte m_Endian;        
            public Byte m_DLC;             
            public Byte m_Channel_Index1; 
            public Byte m_Aux_Type1;     
            public Byte m_Aux_type2;     
            public Byte m_Channel_Index2; 

            public UInt32 m_UnitId;   
            public UInt32 m_baudRate;
        }
        public struct St_CvCtrl
        {
            /// <summary>
            /// Four bytes, a uint and a float pack into 12 bytes.
            /// </summary>
            public byte m_ucStageCount;
            public byte m_ucReserved1;
            public byte m_ucReserved2;
            public byte m_ucReserved3;
            public uint m_ucRepeatNumber;
            public float m_fBase;
        }
        public struct St_CvData
        {
            /// <summary>
            /// m_Ctrl takes 12 bytes and is followed by ten inline 12-byte stages: 12 + 120 = 132
            /// bytes.
            /// </summary>
            private CMCUStruct.St_CvCtrl m_Ctrl;
            /// <summary>
            /// An array with fewer than 10 stages cannot be marshaled out.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            private CMCUStruct.St_CvStage[] m_Stages;
        }
        public struct St_CvStage
        {
            public float m_fStart;
            public float m_fEnd;
            public float m_fScanRate;
        }
        public struct St_DOWNLOAD_MAP_FROM_PC
        {
            /// <summary>
            /// Six single bytes give 6 bytes with no padding.
            /// </summary>
            public byte m_valid;
            public byte m_IVUnit;
            public byte m_IVCh;
            public byte m_AuxType;
            public byte m_Index_InIVCh;
            public byte m_Index_InAuxUnit;
        }

        /// <summary>
        /// BELBETEC: Data Packaging
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct St_Data_Pairs
        {
            /// <summary>
            /// Pack = 1 places un_data directly after the header, with no gap whatever the header's
            /// size.
            /// </summary>
            public Data_Pairs_Header header;
            public UN_DATA_POINT un_data;
        }

        /// <summary>
        /// BELBETEC: Data Packaging
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct St_Data_Pairs_4BytesCycleIdx
        {
            public Data_Pairs_4BytesCycleIdx_Header header;
            public UN_DATA_POINT un_data;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct St_Data_Pairs_4BytesCycleIdx_BelbeTec
        {
            /// <summary>
            /// Matches St_Data_Pairs_4BytesCycleIdx except that seven one-byte fields sit between
            /// the header and un_data. Under Pack = 1, un_data therefore starts exactly 7 bytes
            /// later than in that type.
            /// </summary>
            public Data_Pairs_4BytesCycleIdx_Header header;
            public byte ucChannelState;
            public byte ucLimitIdx;
            public byte ucReserved;
            public byte ucReserved1;
            public byte ucReserved2;
            public byte ucReserved3;
            public byte ucReserved4;
            public UN_DATA_POINT un_data;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct St_Data_Pairs_BelbeTec
        {
            /// <summary>
            /// Matches St_Data_Pairs except for the seven one-byte fields before un_data, which
            /// move it 7 bytes further in with no padding.
            /// </summary>
            public Data_Pairs_Header header;
            public byte ucChannelState;
            public byte ucLimitIdx;
            public byte ucReserved;
            public byte ucReserved1;
            public byte ucReserved2;
            public byte ucReserved3;
            public byte ucReserved4;
            public UN_DATA_POINT un_data;
        }
        public struct St_FitChannelCFG_BODY_EXPENDABLE
        {
            /// <summary>
            /// Six floats give 24 bytes.
            /// </summary>
            public float m_fPowerSaftyLimitLow;
            public float m_fPowerSaftyLimitHigh;
            public float m_fCurrentSaftyLimitLow;
            public float m_fCurrentSaftyLimitHigh;
            public float m_fVpp;
            public float m_fVmm;
        }
        public struct St_IV_ERROR
        {
            /// <summary>
            /// Four bytes followed by a float give 8 bytes with no padding.
            /// </summary>
            public byte m_btChannel_ID;
            public byte m_btCode_Type;  //0x01 I or V, 0x02 OHM
            public byte m_btType_ErrorNum;
            public byte m_btSubCode;
            public float m_fIR_Value;
        }
        public struct St_JumpLimitValue
        {
            /// <summary>
            /// St_UnsafeLimit has this same six-float layout, 24 bytes in left/right pairs.
            /// </summary>
            public float m_fLeft_Value1;
            public float m_fRight_Value1;
            public float m_fLeft_Value2;
            public float m_fRight_Value2;
            public float m_fLeft_Value3;
            public float m_fRight_Value3;
        }

        /// <summary>
        /// MD5 control message
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct St_MD5
        {
            /// <summary>
            /// Pack = 1 gives the wrapper 1-byte alignment, so it adds no padding around m_ucData
            /// wherever it is embedded.
            /// </summary>
            public Utility.MD5SimpleValue m_ucData;
        }

        public struct St_MD5Assign
        {
            public CMCUStruct.St_MD5 m_MD5;
            public byte m_ucType;
            public byte m_bOk;
            public byte m_bError;
            public byte m_bReserved;
        }

        public struct St_MTCSafetyCheck
        {
            /// <summary>
            /// Layout: a byte at 0, one padding byte, the ushort at 2–3 and the byte at 4, then a
            /// trailing padding byte, for 6 bytes.
            /// </summary>
            public byte m_bMTCTempNeedCheck;     // MTC:MaximuM Individual Cell Temperature
            public ushort m_uMTCSafetyTimeValue; // MTC:MaximuM Individual Cell Temperature
            public byte m_MTCTempSafetyGoto;     // MTC:MaximuM Individual Cell Temperature
        }

        public struct St_McuVerDescription
        {
            /// <summary>
            /// The length byte sits at 0 and the text block at 1; every part has byte alignment, so
            /// the struct is 101 bytes.
            /// </summary>
            public byte ByteCountVerDescrip;
            public CMCUStruct.St_McuVerDescription.VerDescripBuffer sVerDescrip; // Viu file path(full path) "2.36.70.4.5.viu"
            /// <summary>
            /// Size = 100 * 1 reserves 100 bytes, of which only the first is named; the rest need
            /// pointer access.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 100 * 1)]
            [System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct VerDescripBuffer
            {
                public byte FixedElementField;
            }
        }
        public struct St_OneAuxChInfo
        {
            public CMCUStruct.St_MAP_AuxCh2IVCh m_Map;
            public byte m_Aux_UnitID;
            public byte m_CAN_Port;
            public byte m_AuxType;
            public byte m_IVCh_Index;
        }
        public struct St_PID
        {
            public float m_fKp;
            public float m_fKi;
            public float m_fKd;
        }
        public struct St_PULSE_VCT
        {
            /// <summary>
            /// Two floats and a uint give 12 bytes.
            /// </summary>
            public float m_fCurrent;
            public float m_fVoltage;
            public uint m_dwPointTime;
        }

        public struct St_PowerUnitPara
        {
            public byte m_SourceIP;
            public byte m_StartChannelNo;
            public byte m_ChannelTotal;
            public byte m_Reserve;
        }

        public struct St_RangeBound
        {
            public float m_High;
            public float m_Low;
        }

        public struct St_RangeCali
        {
            public float m_Gain;
            public float m_Offset;
        }
        public struct St_RangeCali_2
        {
            public CMCUStruct.St_RangeCali m_adc;
            public CMCUStruct.St_RangeCali m_dac;
        }
        public struct St_RangeCali_2_NonLinear
        {
            public CMCUStruct.St_RangeCali m_adc;
            public CMCUStruct.St_RangeCali m_dac;
            public CMCUStruct.St_RangeCali_Nonlinear m_ADCNonLinear;
        }
        public struct St_RangeCali_Nonlinear
        {
            /// <summary>
            /// Seven floats give 28 bytes, with separate charge and discharge sets followed by the
            /// zero point.
            /// </summary>
            public float m_Gain2_Charge;
            public float m_Gain1_Charge;
            public float m_Offset_Charge;
            public float m_Gain2_Discharge;
            public float m_Gain1_Discharge;
            public float m_Offset_Discharge;
            public float m_Zero_Point;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct St_SDL_OnePoint
        {
            /// <summary>
            /// Pack = 1 gives 1 + 4 + 1 = 6 bytes with fValue at offset 1; natural alignment would
            /// make it 12.
            /// </summary>
            public byte ucValueType;
            public float fValue;
            public byte ucChanneldx;
        }
        [StructLayout(LayoutKind.Explicit)]
        public struct St_SMB_SendMsg
        {
            /// <summary>
            /// Both members start at offset 0, so they share the same bytes. Writing one overwrites
            /// the other, and the struct is as large as the larger member. Reading the member that
            /// was not written last reinterprets the other's bytes.
            /// </summary>
            [FieldOffset(0)]
            public CMCUStruct.St_SMB_SendMsgShort m_SMB_SendMsShort;
            [FieldOffset(0)]
            public CMCUStruct.St_SMB_SendMsgString m_SMB_SendMsString;
        }
        public struct St_SMB_SendMsgShort
        {
            /// <summary>
            /// One padding byte follows m_Register, so m_Data sits at offset 2 and the struct is 4
            /// bytes.
            /// </summary>
            public byte m_Register;
            public ushort m_Data;
        }
        public struct St_SafetyRedundantVotlage
        {
            /// <summary>
            /// The four byte fields fill offsets 0–3, so the float lands at 4 and the struct is 8
            /// bytes.
            /// </summary>
            public byte bNeedCheck;
            public byte m_Rvdbyte1;
            public byte m_Rvdbyte2;
            public byte m_Rvdbyte3;
            public float m_Safety_RedundantVoltage;
        }
        public struct St_Safety_UD
        {
            /// <summary>
            /// Offsets: the two type bytes are at 0–1, m_fRvd at 2–3, two bytes at 4–5, m_MetaCode
            /// at 6–7 and m_uRvd at 8. Three padding bytes follow, and the floats are at 12 and 16,
            /// for 20 bytes.
            /// </summary>
            public byte m_ucDataTypeLow;
            public byte m_ucDataTypeHigh;
            public short m_fRvd; // Min/Max Temp, and Min/Max Capacity. ver2828
            public byte m_bValid;    
            public byte m_DataType;  
            public short m_MetaCode; 
            public byte m_uRvd;      
            public float m_fLow;
            public float m_fHigh;
        }
        public struct St_SchAux_Glb
        {
            /// <summary>
            /// The float at 0, the bytes at 4–5, the short at 6 and the ushorts at 8 and 10 give 12
            /// bytes.
            /// </summary>
            public float m_fDelta;
            public byte m_bEnabled;
            public byte m_bByPercentage;
            public short m_RVD;
            public ushort m_SafetyStartIndex;
            public ushort m_SafetyChanCount;
        }
        public struct St_SchClamp
        {
            /// <summary>
            /// Two floats, two bytes and a short give 12 bytes.
            /// </summary>
            public float m_fHigh;
            public float m_fLow;
            public byte m_ucDataTypeHigh;
            public byte m_ucDataTypeLow;
            public short rvd;
        }
        public struct St_SchGlbLogLimit
        {
            public float m_fDelta;
            public byte m_bEnabled;
            public byte m_bByPercentage;
            public byte m_ucDataType;
            public byte rvd1;
        }
        public struct St_SchPowerAdj
        {
            /// <summary>
            /// Three padding bytes follow IsCheckPowerAdj, so m_ResistorValue sits at offset 4 and
            /// the struct is 8 bytes.
            /// </summary>
            public byte IsCheckPowerAdj;
            public float m_ResistorValue;
        }
        public struct St_SchTestObject
        {
            public float m_fMass;
            public float m_fSpecificCapacity;
            public float m_fNorminalCapacity;
            public float m_fNorminalIR;
            public float m_fNorminalVoltage;
            public float m_fNorminalCapacitor;

            public float m_fMaxCurrentCharge;
            public float m_fMinAllowVoltage;
            public float m_fMaxAllowVoltage;
        }
        public struct St_SchdXdt
        {
            public float m_fDeltaTimeMax;
            public float m_fDeltaTimeMin;
            public float m_fDeltaXMin;
        }
        public struct St_Sche_Onlineupdata
        {
            public int uw32_Channelbit;
            public CMCUStruct.St_Onlineupdata_Step st_updata;
        }
        public struct St_Sche_Onlineupdate_EXPENDABLE_CHN_HEAD
        {
            public CMCUStruct.St_Onlineupdata_Step st_update;
            public short TotalUpdateChn;
        }
        public struct St_TestSettingElement
        {
            /// <summary>
            /// Layout: three bytes at 0–2, one padding byte, the ushort at 4–5, then two padding
            /// bytes. m_nCtrlValue3Type is at 8, two bytes sit at 12–13, two padding bytes follow,
            /// and the eight floats occupy 16–47, for 48 bytes. Bit 10 of m_nCtrlValue3Type is mask
            /// 1 &lt;&lt; 10 = 0x400. So 0x400 tests set for the uA and mOhm reading, while 0x3FF
            /// does not.
            /// </summary>
            public byte m_ucType;
            public byte m_ucTurnOn;
            public byte m_ucWaitUntilHit;
            public ushort m_uwAuxVirtIndx; // pointing to AuxFuncVirt[].

            // PID control:
            public int m_nCtrlValue3Type; // Bit 10: 0: A and Ohm; 1: uA and mOhm. 
            public byte m_ucCtrlValue_DataType;
            public byte m_CtrlValueOperator;
            public float m_CtrlValueCoefficients;

            public float m_fCtrlValue1;
            public float m_fCtrlValue2;
            public float m_fCtrlValue3;
            public float m_fTolerance;
            public float m_fP;
            public float m_fI;
            public float m_fD;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct St_UNSAFEMD5
        {
            public Utility.MD5SimpleValue m_ucData;
        }
        public struct St_UnsafeInfo
        {
            /// <summary>
            /// Three floats give 12 bytes.
            /// </summary>
            public float f_UnsafeValue;
            public float f_UnsafeChnID;
            public float rsv;
        }
        public struct St_UnsafeLimit
        {
            public float m_fLeft_Value1;
            public float m_fRight_Value1;
            public float m_fLeft_Value2;
            public float m_fRight_Value2;
            public float m_fLeft_Value3;
            public float m_fRight_Value3;
        }
        public struct St_UnsafeUD_Value
        {
            public float f_Value;
            public float f_Rvd;
        }
        public struct St_UnsafeValue
        {
            /// <summary>
            /// The 24-byte limit block comes first and the 8-byte UD value comes last, with the
            /// meta value between them.
            /// </summary>
            public CMCUStruct.St_UnsafeLimit st_UnsafeLimit;
            public CMCUStruct.St_UnsafeMetaValue st_UnsafeMetaValue;
            public CMCUStruct.St_UnsafeUD_Value st_UnsafeUD_Value;
        }
        public enum TEST_SETTING_ELEMENT_VALUE_TYPE : int
        {
            /// <summary>
            /// Consecutive values 0–3, not bits, so they are alternatives and cannot be combined.
            /// </summary>
            TSEVT_NUMERICAL = 0,
            TSEVT_AI_V = 1,
            TSEVT_AI_T = 2,
            TSEVT_AI_P = 3
        }

        // CPC and ACAuxBoard Types
        public enum TE_AUX_OTHER_TYPE : int
        {
            /// <summary>
            /// TAOT_NONE through TAOT_DAC are distinct single bits, 0x01 through 0x80, so they can
            /// be combined with OR even though the enum lacks Flags. TAOT_NONE is 1 rather than 0,
            /// so a value of zero matches no member.
            /// </summary>
            TAOT_NONE = 0x00000001,
            TAOT_DI = 0x00000002,
            TAOT_DO = 0x00000004,
            TAOT_CANBMS = 0x00000008, // CAN BMS devices
            TAOT_UART = 0x00000010,   // UART devices
            TAOT_I2C = 0x00000020,
            TAOT_SAFETY = 0x00000040,
            TAOT_DAC = 0x00000080,
            NUM_OF_TAOT = 129
        }

        public enum TE_BOARD_PC_CONTROLTYPE : int
        {
            /// <summary>
            /// Consecutive values 0–4, not bits, so only one control type applies at a time.
            /// </summary>
            CONTROLTYPE_USE_ALL = 0,
            CONTROLTYPE_USE_BOARD = 1,
            CONTROLTYPE_USE_CHANNEL = 2,
            CONTROLTYPE_USE_MAP = 3,
            CONTROLTYPE_USE_CALIBRATE = 4
        }
    }
}
