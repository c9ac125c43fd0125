/*
 * Declares numeric codes for channel states, meta variables, stop reasons, schedule events,
 * logging formats, auxiliary subtypes, unit types and inverter conditions, along with structs
 * whose byte layout is fixed by attributes or by field order. There is no executable logic, so the
 * numbers and byte positions are the entire content. Renumbering a member or reordering a field
 * changes what any code that stores or reads these values gets. FixedData4 and IA_INFO give
 * several views of the same bytes. The two board-info structs hold fixed byte buffers that can
 * only be read or written in an unsafe context.
 */
using System;
using System.Runtime.InteropServices;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{
    public static partial class CMCUStruct
    {
        /// <summary>
        /// Members take implicit values 0 through 4 in declaration order, and
        /// default(MCU_CHN_STATE_TYPE) is CHN_IDLE. Inserting a member before CHN_SUSPEND would
        /// renumber every member after it.
        /// </summary>
        public enum MCU_CHN_STATE_TYPE
        {
            CHN_IDLE = 0,
            CHN_RUNNING,
            CHN_CALIBRATE,
            CHN_UNSAFE,
            CHN_SUSPEND,
        };

        #region Meta Variable Code
        /// <summary>
        /// Every value is explicit and none repeats, so Enum.GetName maps each number back to a
        /// single name. A number with no member, such as 0, 57 or 93, still casts to this type but
        /// has no name, and default(ETE_METAVARIABLE_CODE) is one such number. All codes lie
        /// between 1 and 255, so each fits in one unsigned byte. Enum.GetValues returns them sorted
        /// by value, not in the order declared here.
        /// </summary>
        public enum ETE_METAVARIABLE_CODE
        {
            MetaCode_PV_StepIndex						= 1,
            MetaCode_PV_CycleIndex						= 2,
            MetaCode_PV_Steptime						= 3,
            MetaCode_PV_TestTime						= 4,
            MetaCode_PV_AC_Impedance					= 5,
            MetaCode_PV_ACR								= 6,
            MetaCode_PV_VmaxOnCycle						= 7,
            MetaCode_MV_SpecificCapacity				= 8,
            MetaCode_MV_NorminalCapacity				= 9,
            MetaCode_LS_dVdt							= 10,
            MetaCode_LS_dIdt							= 11,
            MetaCode_LS_AC_Impedance					= 12,
            MetaCode_LS_VmaxOnCycle						= 13,
            MetaCode_PV_PulseStageAveVol				= 14,
            MetaCode_PV_PulseAveVol						= 15,
            MetaCode_DV_Time							= 16,
            MetaCode_DV_Current							= 17,
            MetaCode_DV_Voltage							= 18,
            MetaCode_DV_PulseCycle						= 19,
            MetaCode_LC_dVdt							= 20,
            MetaCode_PV_Voltage							= 21,
            MetaCode_PV_Current							= 22,
            MetaCode_PV_ChargeCapacity					= 23,
            MetaCode_PV_DischargeCapacity				= 24,
            MetaCode_PV_ChargeEnergy					= 25,
            MetaCode_PV_DischargeEnergy					= 26,
            MetaCode_PV_dVdt							= 27,
            MetaCode_PV_dIdt							= 28,
            MetaCode_MV_Mass							= 29,
            MetaCode_PV_InternalResistance				= 30,
            MetaCode_PV_PulseCycle						= 31,
            MetaCode_LC_dIdt							= 32,
            MetaCode_MV_IHmin							= 33,
            MetaCode_MV_IHmax							= 34,
            MetaCode_MV_IMmin							= 35,
            MetaCode_MV_IMmax							= 36,
            MetaCode_MV_ILmin							= 37,
            MetaCode_MV_ILmax							= 38,
            MetaCode_MV_VHmin							= 39,
            MetaCode_MV_VHmax							= 40,
            MetaCode_LC_AC_Impedance					= 41,
            MetaCode_LC_VmaxOnCycle						= 42,
            MetaCode_MV_VLmin							= 43,
            MetaCode_MV_VLmax							= 44,
            MetaCode_PV_d2Vd2t							= 45,
            MetaCode_MV_NorminalVoltage					= 46,
            MetaCode_MV_NorminalIR						= 47,
            MetaCode_PV_BuildIn_V1						= 48,
            MetaCode_PV_BuildIn_V2						= 49,
            MetaCode_PV_BuildIn_V3						= 50,
            MetaCode_PV_BuildIn_V4						= 51,
            MetaCode_MV_UD1								= 52,
            MetaCode_MV_UD2								= 53,
            MetaCode_MV_UD3								= 54,
            MetaCode_MV_UD4								= 55,
            MetaCode_MV_NorminalCapacitor               = 56,
            /// <summary>
            /// Numbering jumps from 56 to 77 here. Codes 61 through 76 are declared further down,
            /// and 57 through 60 belong to no member, so a new code has to be checked against the
            /// whole enum and not just the line above it.
            /// </summary>
            MetaCode_PV_CV_StageTime                    = 77,
            MetaCode_PV_CV_StageCurrent                 = 78,
            MetaCode_PV_ChargeCapacityTime              = 79,
            MetaCode_PV_DischargeCapacityTime           = 80,
            MetaCode_DV_CCCV_TB_PulseInterval           = 81,
            MetaCode_PV_dQdV                            = 82,
            MetaCode_PV_dVdQ                            = 83,
            MetaCode_PV_DataPoints                      = 84,
            MetaCode_PV_BuiltIn_Data1                   = 85,
            MetaCode_PV_BuiltIn_Data2                   = 86,
            MetaCode_PV_BuiltIn_Data3                   = 87,
            MetaCode_PV_BuiltIn_Data4                   = 88,
            MetaCode_PV_BuiltIn_Data5                   = 89,
            MetaCode_PV_BuiltIn_Data6                   = 90,
            MetaCode_PV_BuiltIn_Data7                   = 91,
            MetaCode_PV_BuiltIn_Data8                   = 92,

            // Global Information.
            MetaCode_TC_Timer1							= 61,
            MetaCode_TC_Timer2							= 62,
            MetaCode_TC_Timer3							= 63,
            MetaCode_TC_Timer4							= 64,
            MetaCode_TC_ChargeCapacity1					= 65,
            MetaCode_TC_ChargeCapacity2					= 66,
            MetaCode_TC_DischargeCapacity1				= 67,
            MetaCode_TC_DischargeCapacity2				= 68,
            MetaCode_TC_ChargeEnergy1					= 69,
            MetaCode_TC_ChargeEnergy2					= 70,
            MetaCode_TC_DischargeEnergy1				= 71,
            MetaCode_TC_DischargeEnergy2				= 72,
            MetaCode_TC_Counter1						= 73,
            MetaCode_TC_Counter2						= 74,
            MetaCode_TC_Counter3						= 75,
            MetaCode_TC_Counter4						= 76,

            // Error code monitor data.
            MetaCode_PV_Error_IV                        = 94,
            MetaCode_PV_Error_AUX                       = 95,
            MetaCode_PV_Error_DCDC                      = 96,
            MetaCode_PV_Error_CANBMS                    = 97,
            MetaCode_PV_Error_SMB                       = 98,
            MetaCode_PV_Error_INVERTER                  = 99,

            MetaCode_LS_StepIndex                       = 100,
            MetaCode_LS_CycleIndex                      = 101,

            /// <summary>
            /// Value 102 follows the two 100-range members above, because 101 is already
            /// MetaCode_LS_CycleIndex. As a result the error codes run from 94 to 99 and then jump
            /// to 102.
            /// </summary>
            MetaCode_PV_Error_POWER_ADJ                 = 102,
            MetaCode_LS_StepTime                        = 103,
            MetaCode_LS_TestTime                        = 104,
            MetaCode_MV_UD5								= 105,
            MetaCode_MV_UD6								= 106,
            MetaCode_MV_UD7								= 107,
            MetaCode_MV_UD8								= 108,
            MetaCode_MV_UD9								= 109,
            MetaCode_MV_UD10							= 110,
            MetaCode_MV_UD11							= 111,
            MetaCode_MV_UD12							= 112,
            MetaCode_MV_UD13							= 113,
            MetaCode_MV_UD14							= 114,
            MetaCode_MV_UD15							= 115,
            MetaCode_MV_UD16							= 116,
            /// <summary>
            /// Value 120 leaves 117 through 119 without a member, and the block below restarts at
            /// 121.
            /// </summary>
            MetaCode_MV_C_Rate						    = 120,

            MetaCode_LS_Voltage                         = 121,
            MetaCode_LS_Current                         = 122,
            MetaCode_LS_ChargeCapacity                  = 123,
            MetaCode_LS_DischargeCapacity               = 124,
            MetaCode_LS_ChargeEnergy                    = 125,
            MetaCode_LS_DischargeEnergy                 = 126,
            MetaCode_LS_InternalResistance              = 130,
            MetaCode_LS_ACR                             = 131,

            MetaCode_Debug1								= 150,
            MetaCode_Debug2								= 151,
            MetaCode_Debug3								= 152,
            MetaCode_Debug4								= 153,
            MetaCode_Debug5								= 154,
            MetaCode_Debug6								= 155,

            /// <summary>
            /// Codes jump from 155 to 216 and then continue without gaps up to 235.
            /// </summary>
            MetaCode_LC_StepIndex                       = 216,
            MetaCode_LC_CycleIndex                      = 217,
            MetaCode_LC_TestTime                        = 218,
            MetaCode_LC_InternalResistance              = 219,
            MetaCode_LC_ACR                             = 220,
            MetaCode_LC_Voltage                         = 221,
            MetaCode_LC_Current                         = 222,
            MetaCode_LC_ChargeCapacity                  = 223,
            MetaCode_LC_DischargeCapacity               = 224,
            MetaCode_LC_ChargeEnergy                    = 225,
            MetaCode_LC_DischargeEnergy                 = 226,
            MetaCode_PV_EISTestID						= 227,
            MetaCode_PV_EISZmod							= 228,
            MetaCode_PV_EISZphz							= 229,
            MetaCode_PV_EISZreal						= 230,
            MetaCode_PV_EISZimg							= 231,
            MetaCode_TC_Counter5				        = 232,
            MetaCode_TC_Counter6				        = 233,
            MetaCode_TC_Counter7				        = 234,
            MetaCode_TC_Counter8				        = 235,

            // Linear Dataset
            MetaCode_LC_StepTime						= 252,
            MetaCode_PV_UNIT_DI1						= 253,
            MetaCode_PV_UNIT_DI2						= 254,
            /// <summary>
            /// The value is fixed at 255, which is both the largest code and the largest value a
            /// byte can hold. It is not computed from the members before it, so adding codes does
            /// not change it.
            /// </summary>
            MetaCode_MV_COUNT							= 255,
        };

        #endregion

        #region Test Variable
        /// <summary>
        /// Implicit values run from 0 (STOP_UNKNOWN, also the default) to 14
        /// (STOP_POWER_Insufficient). Appending a new reason at the end keeps existing numbers,
        /// while inserting one shifts every later value.
        /// </summary>
        public enum ETE_STATUS_CHANNEL_STOP
        {
            STOP_UNKNOWN = 0,
            STOP_FINISHED,
            STOP_MANUAL,
            STOP_UNSAFE,
            STOP_EMERGENCY,
            STOP_NOTSFTOSTART,
            STOP_POWER_OFF,
            STOP_AUXUNSAFE,
            STOP_AUXACKFAIL,
            STOP_AUXACKFAILINSTART,
            STOP_CHANNELABNORMAL,
            STOP_CAN_BMS_LOST,
            STOP_ACR_OVERTIME,
            STOP_SMBUS_LOST,
            STOP_POWER_Insufficient,
        };

        /// <summary>
        /// Values are explicit but not consecutive: 3 through 7 and 9 through 19 have no member, so
        /// casting an arbitrary integer can produce an unnamed value.
        /// </summary>
        public enum ETE_SCHEDULE_EVENT_RUNNING
        {
            ST_EVENT_UNKNOWN		= 0,
            ST_EVENT_STARTED		= 1,    // Same with EQUIPMENTS_STARTED
            ST_EVENT_STOPPED		= 2,    // Same with EQUIPMENTS_STOPPED
            ST_EVENT_LIMITREACH		= 8,    // Same with EQUIPMENTS_LIMITREACH
            ST_EVENT_BACKTONORMAL	= 20,   // Same with EQUIPMENTS_BACKTONORMAL
            ST_EVENT_JUMP			= 21,   // Same with EQUIPMENTS_JUMP
            ST_EVENT_GOSTOP			= 22,   // Same with EQUIPMENTS_GOSTOP
            ST_EVENT_LIMITCHANGE    = 23,   // Same with EQUIPMENTS_LIMITCHANGE
            ST_EVENT_ACIMRELAYON    = 24, 	// When slow charge start, ACIM relay turn on
            ST_EVENT_ACIMRELAYOFF   = 25, 	// When system stop charging, ACIM relay turn off
        };

        /// <summary>
        /// Values are explicit and consecutive from 0 to 5, so any format number above 5 matches no
        /// member.
        /// </summary>
        public enum ETE_SDL_DATA_LOG_FORMAT
        {
            SDL_DATA_TYPE_LOG_C_V_CAP_ENG           = 0,
            SDL_DATA_TYPE_LOG_3_META_VAR            = 1,
            SDL_DATA_TYPE_LOG_6_DEBUG_VAR           = 2,
            SDL_DATA_TYPE_LOG_CT_DT_DVDT_DVDQ_DIDT  = 3,
            SDL_DATA_TYPE_LOG_BuildInAux            = 4,
            SDL_DATA_TYPE_LOG_TCCOUNT_ACCESS        = 5,
        };

        public enum ETE_SDL_DATA_PURPOSE
        {
            SDL_DATA_FOR_LOG        = 0,
            SDL_DATA_FOR_DISPLAY    = 1,
            SDL_DATA_FOR_IDLE       = 2,
        };

        /// <summary>
        /// Every member except WHATEVER is a single bit (1, 2 or 4), so places can be combined with
        /// |, for example IV | PC = 5. The enum has no [Flags] attribute, so ToString on 5 yields
        /// "5" rather than member names. WHATEVER is 0, so testing for it with &amp; never finds a
        /// set bit.
        /// </summary>
        public enum ETE_VALUE_CHECKPLACE_ENUM
        {
            ValueCheckPlace_WHATEVER = 0,
            ValueCheckPlace_IV       = 0x01,
            ValueCheckPlace_AUXI     = 0x02,
            ValueCheckPlace_PC       = 0x04
        };
        #endregion

        /// <summary>
        /// Explicit layout puts every field in the same four bytes. f32, u32 and i32 each cover all
        /// four; x, y, z and w are bytes 0 to 3; x2, y2 and z2 are two-byte windows starting at
        /// bytes 0, 1 and 2, so y2 overlaps both neighbours. Writing any field changes what all the
        /// others read. On a little-endian machine, u32 = 0x04030201 reads back as x = 0x01, w =
        /// 0x04, x2 = 0x0201, y2 = 0x0302 and z2 = 0x0403, and f32 = 1.0f reads back as u32 =
        /// 0x3F800000.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1)]
		public struct	FixedData4
		{
			// float, short, char
			[FieldOffset(0)]
            public Single f32;
			[FieldOffset(0)]
			public UInt32 u32;
			[FieldOffset(0)]			     
			public Int32 i32;	// Implicit Size: 4
			[FieldOffset(0)]			     
			public Byte x;      // Implicit Size: 1
			[FieldOffset(1)]			     
			public Byte y;
			[FieldOffset(2)]			     
			public Byte z;
			[FieldOffset(3)]			     
			public Byte w;
			[FieldOffset(0)]			     
			public UInt16 x2;	// Implicit Size: 2
			[FieldOffset(1)]			     
			public UInt16 y2;
			[FieldOffset(2)]			     
			public UInt16 z2;
		};

        #region Auxiliary-Related

        /// <summary>
        /// Subtypes are grouped by hundreds, so integer division by 100 gives a distinct group
        /// number. For example, K_ThermoCouple gives 201 / 100 = 2 and DAC_Pressure gives 1101 /
        /// 100 = 11. A subtype added outside its group's hundred would break that arithmetic.
        /// </summary>
        public enum En_AuxSubType
        {
            // Voltage Types
            Regular_2ndV = 100,
            HIM_2ndV = 101,
            BatteryPack_2ndV = 102,		// For MITS-PRO only.
            Monitor_Vol = 103,
            LC_HIM_2ndV = 104,
            ADC_Power_Vol = 105,
            //
            // Temerature Types
            J_ThermoCouple = 200,
            K_ThermoCouple = 201,
            T_ThermoCouple = 202,
            E_Thermocouple = 203,
            Pt100_Thermistor = 204,
            UART_TC_WF4 = 205,
            UART_TC_SCP200 = 206,
            TC_2ndV = 207,
            Omega44006_Thermistor = 208,
            T_Aux_Input = 209,
            RTH44BS103F_Thermistor = 210,
            //
            // Pressure Type
            Regular_Pressure = 300,
            P_Aux_Input = 301,
            //
            // Current Type
            EC_Current = 400,
            Monitor_Current = 401,
            //
            // ACIM Type
            ACIM_Cur = 500,
            ACIM_Vol = 501,
            ACIM_RMS = 502,
            //
            // UART Type
            UART = 1000,
            //
            // DAC Type
            DAC_Flowrate = 1100,
            DAC_Pressure = 1101,
            DAC_Temperature = 1102,
            DAC_ACIM_Vol = 1103,
            DAC_Power_Vol = 1104
        };

        /// <summary>
        /// None is -1, so default(EUnitType) and any uninitialized field hold IV (0), not None.
        /// Code that means "no unit" has to assign None explicitly.
        /// </summary>
        public enum EUnitType
        {
            None = -1,
            IV = 0,
            Aux = 1,
            AutoCalibration = 2,
        };

        /// <summary>
        /// No StructLayout is given, so the default sequential layout with natural alignment
        /// applies. m_u16BoardType sits at offset 0, the two bytes at 2 and 3, m_wOutOf_FRAM_error
        /// at 4, m_btIsMapIRange at 6, and the eight-byte map at 7 through 14. Any padding before
        /// m_McuVerDsecrip depends on that struct's own alignment. Reordering fields moves every
        /// later offset, and m_IRangeVir2PhyMap can only be accessed in an unsafe context.
        /// </summary>
        public struct IV_BOARDInfo
        {
            public UInt16 m_u16BoardType;
            public Byte m_btBoardTypeVersion;
            public Byte m_btIs32M_SDRAM;
            public UInt16 m_wOutOf_FRAM_error;
            public Byte m_btIsMapIRange;
            public unsafe fixed Byte m_IRangeVir2PhyMap[8];
            public St_McuVerDescription m_McuVerDsecrip;
        };

        public partial struct IV_BOARDInfo_BELBETEC
        {
            /// <summary>
            /// Compared with IV_BOARDInfo, this layout drops m_wOutOf_FRAM_error, adds range counts
            /// and reserve bytes, and widens the map to 32 entries. The six single bytes fill
            /// offsets 2 through 7, m_reserved2 covers 8 through 71, and the map covers 72 through
            /// 103, followed by m_McuVerDsecrip. Because the struct is partial, any fields declared
            /// in another part would have no defined order relative to these.
            /// </summary>
            public ushort m_u16BoardType;
            public byte m_btBoardTypeVersion;
            public byte m_btIs32M_SDRAM;
            public byte m_btIsMapIRange;
            public byte m_ucIRangeCount;
            public byte m_ucVRangeCount;
            public byte m_reserved1;
            public unsafe fixed byte m_reserved2[64];
            public unsafe fixed byte m_IRangeVir2PhyMap[32];
            public St_McuVerDescription m_McuVerDsecrip;
        }

        #endregion

        #region Unsafe Code
        /// <summary>
        /// The eight members from IV_UNSAFE_TYPE to POWER_ADJ_UNSAFE_TYPE take 0 through 7, so
        /// TOTAL_UNSAFE_TYPE equals 8, their count, and can size an array indexed by the others. No
        /// fixed offset links them to the MetaCode_PV_Error_* codes: IV is 0 against 94, but
        /// POWER_ADJ is 7 against 102.
        /// </summary>
        public enum EUnsafeType
        {
            IV_UNSAFE_TYPE = 0,
            AUX_UNSAFE_TYPE = 1,
            DCDC_UNSAFE_TYPE = 2,
            CANBMS_UNSAFE_TYPE = 3,
            SMB_UNSAFE_TYPE = 4,
            INVERTER_UNSAFE_TYPE = 5,
            PowerManage_UNSAFE_TYPE = 6,
            POWER_ADJ_UNSAFE_TYPE = 7,
            TOTAL_UNSAFE_TYPE = 8
        };

        /// <summary>
        /// Two bytes in sequential order. Inside IA_INFO they share the start of the same storage
        /// as the IV member.
        /// </summary>
        public struct INDEPENDENT_ACTION_AUX_INFO
        {
            public byte m_AuxType;
            public byte m_MessageSource;
        };

        /// <summary>
        /// Both members start at offset 0, so writing one overwrites the beginning of the other,
        /// and the struct is as large as its larger member. Nothing in the struct records which
        /// member currently holds the data.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct IA_INFO
        {
            [FieldOffset(0)]
            public INDEPENDENT_ACTION_IV_INFO IA_IvInfo;
            [FieldOffset(0)]
            public INDEPENDENT_ACTION_AUX_INFO IA_AuxInfo;
        };

        /// <summary>
        /// Each nonzero member is a single bit, so several conditions can be combined in one value.
        /// For example, DcVoltOver_SW | CurrAOver_SW = 0x00000500, which ToString prints as
        /// "DcVoltOver_SW, CurrAOver_SW". Bits named _SW or _Err lie below 0x01000000, and bits
        /// named _HW are at 0x01000000 and above. INVERTER_ALL_SAFE is 0, so
        /// HasFlag(INVERTER_ALL_SAFE) is true for any value; test for it with equality instead.
        /// </summary>
        [Flags]
        public enum INVERTER_UnsafeCode
        {
            INVERTER_ALL_SAFE	= 0x00000000,
            FreqUnder_SW		= 0x00000001,
            PhaseSeqRev_SW		= 0x00000002,
            NoPll_SW			= 0x00000004,
            DcVoltOver_SW		= 0x00000100,
            DcVoltUnder_SW		= 0x00000200,
            CurrAOver_SW		= 0x00000400,
            CurrBOver_SW		= 0x00000800,
            CurrCOver_SW		= 0x00001000,
            LineVoltOver_SW		= 0x00002000,
            LineVoltUnder_SW	= 0x00004000,
            FreqOver_SW			= 0x00008000,
            Contactor_Err		= 0x00010000,
            Start_Err			= 0x00020000,
            PowerOver_SW		= 0x00040000,
            Cap_Error			= 0x00080000,
            PhaseLoss_SW		= 0x00100000,
            ErrAll_HW			= 0x01000000,
            DcVoltOver_HW		= 0x02000000,
            LineVoltUnder_HW	= 0x04000000,
            CurrOver_HW			= 0x08000000,
            TemperatureOver_HW	= 0x10000000,
            FanStop_HW			= 0x20000000,
            NoFreq_HW			= 0x40000000
        };
        #endregion
    }
}
