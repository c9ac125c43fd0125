/*
 * Declares integer codes for the MCU layer: bit masks that tag a data point, board model and
 * auxiliary board numbers, aux function bits, FRAM sector indices, calibration board kinds, relay
 * modes, voltage sources and ranges, config kinds, and formula operator kinds. Most members also
 * carry an EnumDescription text, so each has both a number and a display string. The file declares
 * only types, with no methods or shared state. Where no value is written, declaration order fixes
 * each number, so the order of the lines matters.
 */
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes;
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{
    public static partial class CMCUStruct
    {

        /* DataFlag */
        public enum DataFlag
        {
            /// <summary>
            /// Each member after this one is a single power of two, so several can be OR-ed into
            /// one int. NORMAL_POINT is the empty mask: FIRST_POINT | LAST_POINT gives 0x3, and
            /// HasFlag(NORMAL_POINT) returns true for any value.
            /// </summary>
            NORMAL_POINT = 0,
            FIRST_POINT = 0x00000001,
            LAST_POINT = 0x00000002,
            CC2CV_POINT = 0x00000004,
            UNSAFE_POINT = 0x00000008,
            WARNING_POINT = 0x00000010,
            BMS_CONTORL_POINT = 0x00000020,
            SMB_CONTORL_POINT = 0x00000040,
            SIMLATION_POINT = 0x00000080,
            PLUSE_POINT = 0x00000100,
            SDL_POINT = 0x00000200,
            IR_POINT = 0x00000400,
            BURSTMODE_POINT = 0x00000800,
            RESUME_POINT = 0x00001000,
            SET_VALUABLE_POINT = 0x00002000,
            SET_VALUE_POINT = 0x00004000,
            STOP_POINT = 0x00008000,
            /// <summary>
            /// From here on the members are named as ON/OFF settings rather than point kinds. They
            /// share the same int with the point bits, so both kinds of information are read from
            /// one mask.
            /// </summary>
            DYNAMIC_CONTROL_ON = 0x00010000,
            CURRENT_FILTER_OFF = 0x00020000,
            POWER_MANAGE_FUNCTION_ON = 0x00040000,
            CURRENT_COARSETUNE_OFF = 0x00080000,
            CURRENT_FINETUNE_OFF = 0x00100000,
            IR_VALUE_NULL = 0x00200000,
            SIMU_CLAMPDIGITVOLT_ON = 0x00400000,
            CURRENT_SOFTWARECLAMP_ON = 0x00800000,
            /// <summary>
            /// The highest bit in use is bit 24 (0x01000000). The enum has no [Flags], so calling
            /// ToString on a combined mask such as 0x3 gives the number rather than member names.
            /// </summary>
            POWER_SOFTWARECLAMP_ON = 0x01000000,

        }


        /// <summary>
        /// BTA_0 through BTA_39 have no explicit value, so each takes its position: BTA_0 is 0 and
        /// BTA_39 is 39.
        /// </summary>
        public enum EBoardType
        {
            [EnumDescription(Desc = "AUTO_CALI")]
            BTA_0,
            [EnumDescription(Desc = "IBT")]
            BTA_1,
            [EnumDescription(Desc = "TESLA_PWM")]
            BTA_2,
            [EnumDescription(Desc = "BT2208")]
            BTA_3,
            [EnumDescription(Desc = "BT2401")]
            BTA_4,
            [EnumDescription(Desc = "BT11")]
            BTA_5,
            [EnumDescription(Desc = "BT2204")]
            BTA_6,
            [EnumDescription(Desc = "PWM")]
            BTA_7,
            [EnumDescription(Desc = "LBT21024")]
            BTA_8,
            [EnumDescription(Desc = "LBT2108")]
            BTA_9,
            [EnumDescription(Desc = "LBT22043")]
            BTA_10,
            [EnumDescription(Desc = "LBT21164")]
            BTA_11,
            [EnumDescription(Desc = "LBT22013")]
            BTA_12,
            [EnumDescription(Desc = "LBT20083")]
            BTA_13,
            [EnumDescription(Desc = "HPT200")]
            BTA_14,
            [EnumDescription(Desc = "")]
            BTA_15,
            [EnumDescription(Desc = "LBT22024")]
            BTA_16,
            [EnumDescription(Desc = "MSTAT21044")]
            BTA_17,
            [EnumDescription(Desc = "LBT22013FR")]
            BTA_18,
            [EnumDescription(Desc = "HS21044")]
            BTA_19,
            [EnumDescription(Desc = "LBT22044")]
            BTA_20,
            [EnumDescription(Desc = "HPM4")]
            BTA_21,
            [EnumDescription(Desc = "LBT21084VB")]
            BTA_22,
            [EnumDescription(Desc = "LBT21024FR")]
            BTA_23,
            [EnumDescription(Desc = "IBT31162")]
            BTA_24,
            [EnumDescription(Desc = "LBT20083VB")]
            BTA_25,
            [EnumDescription(Desc = "LBT21024FRVB")]
            BTA_26,
            [EnumDescription(Desc = "LBT21162")]
            BTA_27,
            [EnumDescription(Desc = "LBT21044")]
            BTA_28,
            [EnumDescription(Desc = "LBT21014FRVB")]
            BTA_29,
            [EnumDescription(Desc = "LBT20084")]
            BTA_30,
            [EnumDescription(Desc = "LBT20162")]
            BTA_31,
            [EnumDescription(Desc = "")]
            BTA_32,
            [EnumDescription(Desc = "")]
            BTA_33,
            [EnumDescription(Desc = "")]
            BTA_34,
            [EnumDescription(Desc = "")]
            BTA_35,
            [EnumDescription(Desc = "")]
            BTA_36,
            [EnumDescription(Desc = "")]
            BTA_37,
            [EnumDescription(Desc = "")]
            BTA_38,
            [EnumDescription(Desc = "")]
            BTA_39,
            /// <summary>
            /// Explicit numbering starts at 40, directly after the implicit BTA_39, so values 40 to
            /// 62 follow with no gap or overlap. Several of these members reuse a description
            /// already held by a member below 40, so a description alone does not identify one
            /// value.
            /// </summary>
            [EnumDescription(Desc = "TESLA_PWM")]
            BTA_TESLA_PWM = 40,
            [EnumDescription(Desc = "LBT20083")]
            BTA_LBT20083 = 41,
            [EnumDescription(Desc = "LBT20084")]
            BTA_LBT20084 = 42,
            [EnumDescription(Desc = "LBT20162")]
            BTA_LBT20162 = 43,
            [EnumDescription(Desc = "LBT21014")]
            BTA_LBT21014 = 44,
            [EnumDescription(Desc = "LBT21024")]
            BTA_LBT21024 = 45,
            [EnumDescription(Desc = "HS21044")]
            BTA_HS21044 = 46,
            [EnumDescription(Desc = "MSTAT21044")]
            BTA_MSTAT21044 = 47,
            [EnumDescription(Desc = "LBT21084")]
            BTA_LBT21084 = 48,
            [EnumDescription(Desc = "LBT21162")]
            BTA_LBT21162 = 49,
            [EnumDescription(Desc = "LBT22013")]
            BTA_LBT22013 = 50,
            [EnumDescription(Desc = "LBT22023")]
            BTA_LBT22023 = 51,
            [EnumDescription(Desc = "LBT22043")]
            BTA_LBT22043 = 52,
            [EnumDescription(Desc = "HPT200")]
            BTA_HPT200 = 53,
            [EnumDescription(Desc = "HPM4")]
            BTA_HPM4 = 54,
            [EnumDescription(Desc = "PWM")]
            BTA_PWM = 55,
            [EnumDescription(Desc = "LBT21044")]
            BTA_LBT21044 = 56,
            [EnumDescription(Desc = "HPS21024")]
            BTA_HPS21024 = 57,
            [EnumDescription(Desc = "RBT3X")]
            BTA_RBT3X = 58,
            [EnumDescription(Desc = "RBT4104")]
            BTA_RBT4104 = 59,
            [EnumDescription(Desc = "LBT21322")]
            BTA_LBT21322 = 60,
            [EnumDescription(Desc = "LBT21164")]
            BTA_LBT21164 = 61,
            [EnumDescription(Desc = "LBT21642")]
            BTA_LBT21642 = 62

        }

        /// <summary>
        /// Marked [Flags], with None as the empty mask. ADC | DO gives 0x5, and its ToString is
        /// "ADC, DO", so several function kinds fit in one value.
        /// </summary>
        [Flags]
        public enum EAuxFuncType
        {
            None = 0,
            [EnumDescription(Desc = "ADC")]
            ADC = 0x00000001,
            [EnumDescription(Desc = "DI")]
            DI = 0x00000002,
            [EnumDescription(Desc = "DO")]
            DO = 0x00000004,
            [EnumDescription(Desc = "CANBMS")]
            CANBMS = 0x00000008,
            /// <summary>
            /// For UART and I2C the Desc text differs from the member name, so Enum.Parse, which
            /// matches names, cannot turn these display strings back into members.
            /// </summary>
            [EnumDescription(Desc = "VART_Ports")]
            UART = 0x00000010,
            [EnumDescription(Desc = "I2C_Ports")]
            I2C = 0x00000020
        };

        /// <summary>
        /// No member has an explicit value, so the 55 members are numbered 0 to 54 in declaration
        /// order. Inserting or moving a member renumbers every member after it. Appending at the
        /// end keeps the existing numbers.
        /// </summary>
        public enum EAuxBoardtype
        {
            [EnumDescription(Desc = "Aux_2ndV_TR_509146")]
            AuxBTA2ndV_TR_509146,
            [EnumDescription(Desc = "Aux_pH_TC_507074")]
            AuxBTApH_TC_507074,
            [EnumDescription(Desc = "Aux_MultiFunc_514194")]
            AuxBTAMultiFunc_514194,
            [EnumDescription(Desc = "Aux_P_TC_509130")]
            AuxBTAP_TC_509130,
            [EnumDescription(Desc = "Aux_2ndV_HIR_511898")]
            AuxBTA2ndV_HIR_511898,
            [EnumDescription(Desc = "Aux_2ndV_BS_601440")]
            AuxBTA2ndV_BS_601440,
            [EnumDescription(Desc = "Aux_Redun_2ndV_TC_601082")]
            AuxBTARedun_2ndV_TC_601082,
            [EnumDescription(Desc = "Aux_ExtCharge_601618")]
            AuxBTAExtCharge_601618,
            [EnumDescription(Desc = "Aux_Monitor_601618")]
            AuxBTAMonitor_601618,
            [EnumDescription(Desc = "Aux_2ndV_LC_601310")]
            AuxBTA2ndV_LC_601310,
            [EnumDescription(Desc = "Aux_TR_PT100_601314")]
            AuxBTATR_PT100_601314,
            [EnumDescription(Desc = "Aux_DIDO_601196")]
            AuxBTADIDO_601196,
            [EnumDescription(Desc = "Aux_OnlineRSM_602026")]
            AuxBTAOnlineRSM_602026,
            [EnumDescription(Desc = "Aux_AIO_DIO_602178")]
            AuxBTAAIO_DIO_602178,
            [EnumDescription(Desc = "Aux_MADC_TC_602280")]
            AuxBTAMDC_TC_602280,
            [EnumDescription(Desc = "Aux_TEC_Chamber_601932")]
            AuxBTTChamber_601932,
            [EnumDescription(Desc = "Aux_MADC_TC_HS_602176")]
            AuxBTAMADC_TC_HS_602176,
            [EnumDescription(Desc = "Aux_WMADC_TC_HS_602484")]
            AuxBTAWMADC_TC_HS_602484,
            [EnumDescription(Desc = "Aux_WMADC_TC_602524")]
            AuxBTAWMADC_TC_602524,
            [EnumDescription(Desc = "Aux_WMADC_DIDO_602518")]
            AuxBTAWMADC_DIDO_602518,
            [EnumDescription(Desc = "Aux_WMADC_PT100_602532")]
            AuxBTAWMADC_PT100_602532,
            [EnumDescription(Desc = "Aux_WMADC_2ndV_TR_602536")]
            AuxBTAWMADC_2ndV_TR_602536,
            [EnumDescription(Desc = "Aux_WMADC_AIO_DIO_602548")]
            AuxBTAWMADC_AIO_DIO_602548,
            [EnumDescription(Desc = "Aux_WMADC_2ndV_HIR_602540")]
            AuxBTAWMADC_2ndV_HIR_602540,
            [EnumDescription(Desc = "Aux_WMADC_2ndV_LC_602528")]
            AuxBTAWMADC_2ndV_LC_602528,
            [EnumDescription(Desc = "Aux_WMADC_2ndVM_LC_603072")]
            AuxBTAWMADC_2ndVM_LC_603072,
            [EnumDescription(Desc = "Aux_WMADC_2ndVL_LC_603130")]
            AuxBTAWMADC_2ndVL_LC_603130,
            [EnumDescription(Desc = "Aux_DDS_ACIM_ACR_408888")]
            AuxBTADDS_ACIM_ACR_408888,
            [EnumDescription(Desc = "Aux_BulitIn_16V_409386")]
            AuxBTABulitIn_16V_409386,
            [EnumDescription(Desc = "Aux_BulitIn_16T_409920")]
            AuxBTABulitIn_16T_409920,
            [EnumDescription(Desc = "Aux_BuiltIn_8V8T_409924")]
            AuxBTABuiltIn_8V8T_409924,
            [EnumDescription(Desc = "Aux_DDS_ACIM_ACR_603612")]
            AuxBTADDS_ACIM_ACR_603612,
            [EnumDescription(Desc = "Aux_WMADC_PT100_603616")]
            AuxBTADDS_WMADC_PT100_603616,
            [EnumDescription(Desc = "Aux_MTC_Control_Board_415132")]
            AuxBTADDS_MTC_Control_Board_415132,
            [EnumDescription(Desc = "Aux_Sys_Control_PWM_416326")]
            AuxBTSys_Control_PWM_416326,
            [EnumDescription(Desc = "Aux_Sys_Control_Liner_416326")]
            AuxBTSys_Control_Liner_416326,
            [EnumDescription(Desc = "Aux_WMADC_TC_415088")]
            AuxBTWMADC_TC_415088,
            [EnumDescription(Desc = "Aux_AOAI_ConstantVoltageSource")]
            AuxBTAOAI_ConstantVoltageSource,
            [EnumDescription(Desc = "Aux_DDS_ACIM_415466")]
            AuxBTDDS_ACIM_415466,
            [EnumDescription(Desc = "Aux_WMADC_PT100_416772")]
            AuxBTWMADC_PT100_416772,
            [EnumDescription(Desc = "Aux_WMADC_DIDO_416714")]
            AuxBTWMADC_DIDO_416714,
            [EnumDescription(Desc = "Aux_WMultiFunc_415088")]
            AuxBTWMultiFunc_415088,
            [EnumDescription(Desc = "Aux_PowerADJ_200A_412206")]
            AuxBTPowerADJ_200A_412206,
            [EnumDescription(Desc = "Aux_DDS_Sinwave_Current_Source_604700")]
            AuxBTDDS_Sinwave_Current_Source_604700,
            [EnumDescription(Desc = "Aux_MZTC_Control_Board_417118")]
            AuxBTMZTC_Control_Board_417118,
            /// <summary>
            /// From this member on, names drop the AuxBT prefix used above. Implicit numbering
            /// continues unchanged, so this member is 45.
            /// </summary>
            [EnumDescription(Desc = "Aux_PowerADJ_2US6K_422108")]
            Aux_PowerADJ_2US6K_422108,
            [EnumDescription(Desc = "Aux_PowerADJ_2UD300A_422206")]
            Aux_PowerADJ_2UD300A_422206,
            [EnumDescription(Desc = "Aux_WMADC_2ndV_VL_430834")]
            Aux_WMADC_2ndV_VL_430834,
            [EnumDescription(Desc = "Aux_WMultiFunc_430938")]
            Aux_WMultiFunc_430938,
            [EnumDescription(Desc = "Aux_WMADC_2ndV_HIR_441518")]
            Aux_WMADC_2ndV_HIR_441518,
            [EnumDescription(Desc = "Aux_WMultiFunc_441518")]
            Aux_WMultiFunc_441518,
            [EnumDescription(Desc = "Aux_PowerADJ_D300A_4_CHAN")]
            Aux_PowerADJ_D300A_4_CHAN,
            [EnumDescription(Desc = "Aux_BuiltIn_64_X")]
            Aux_BuiltIn_64_X,
            [EnumDescription(Desc = "Aux_MZTC_Control_Board_441324")]
            Aux_MZTC_Control_Board_441324,
            /// <summary>
            /// This is the last member, value 54. A new board type added after it leaves all
            /// earlier numbers as they are.
            /// </summary>
            [EnumDescription(Desc = "Aux_WMADC_PT100_443948")]
            Aux_WMADC_PT100_443948,

        }

        /// <summary>
        /// Sector indices 0 to 9 run without gaps. The last member stands apart at 63, so a loop
        /// over 0 to 9 never reaches it.
        /// </summary>
        public enum EAux_FRAM_SECTOR
        {
            [EnumDescription(Desc = "FramSector_AuxFRAM_Global")]
            FramSector_AuxFRAM_Global = 0,
            [EnumDescription(Desc = "FramSector_AuxRTC")]
            FramSector_AuxRTC = 1,
            [EnumDescription(Desc = "FramSector_AuxI2CRSN")]
            FramSector_AuxI2CRSN = 2,
            [EnumDescription(Desc = "FramSector_AuxI2CRSN_STATUS")]
            FramSector_AuxI2CRSN_STATUS = 3,
            [EnumDescription(Desc = "FramSector_AuxCANBMS_MAP")]
            FramSector_AuxCANBMS_MAP = 4,
            [EnumDescription(Desc = "FramSector_AuxTEC")]
            FramSector_AuxTEC = 5,
            [EnumDescription(Desc = "FramSector_AuxMTC")]
            FramSector_AuxMTC = 6,
            [EnumDescription(Desc = "FramSector_AuxMAP")]
            FramSector_AuxMAP = 7,
            [EnumDescription(Desc = "FramSector_AuxPowerMgr")]
            FramSector_AuxPowerMgr = 8,
            [EnumDescription(Desc = "FramSector_AuxREMAIN")]
            FramSector_AuxREMAIN = 9,
            [EnumDescription(Desc = "FramSector_ERRORAuxNotFM25V10")]
            FramSector_ERRORAuxNotFM25V10 = 63
        }

        /// <summary>
        /// Values are explicit, 0 to 2. A field of this type left unassigned reads as IV_BOARD.
        /// </summary>
        public enum EBOARD_SORT
        {
            IV_BOARD = 0,
            AUX_BOARD = 1,
            Cali_BOARD = 2
        }

        /// <summary>
        /// Values are explicit, 0 to 2. A field of this type left unassigned reads as
        /// VOLTAGE_BOARD.
        /// </summary>
        public enum EAuxCaliBoardType
        {
            VOLTAGE_BOARD = 0,
            CURRENT_BOARD = 1,
            VCM_BOARD = 2
        }

        /// <summary>
        /// Aux校准使用的继电器类型
        /// </summary>
        public enum EAUTOCALI_MODE_TYPE
        {
            /// <summary>
            /// Values are written explicitly, so reordering these lines does not change any
            /// member's number.
            /// </summary>
            RELAY_MODE_HP_V = 0,
            RELAY_MODE_HP_I = 1,
            RELAY_MODE_ADC = 2
        }

        /// <summary>
        /// Aux校准使用的电压源类型
        /// </summary>
        public enum EAUTOCALI_VOLTAGE_SOURCE
        {
            /// <summary>
            /// None takes 0, so an unassigned field or default(EAUTOCALI_VOLTAGE_SOURCE) reads as
            /// None. The three sources that follow are 1, 2 and 3.
            /// </summary>
            None,
            IV_ANALOG_CIR_OUT_VOLTAGE,
            AUTOCALI_DAC_OUT_VOLTAGE,
            IV_CURRENT_REISISTOR_VOLTAGE
        }

        public enum EAutoCalibrationRangeType
        {

            /// <summary>
            /// CAL_USING_NONE is -1, which keeps it outside the 0-based range indices. The default
            /// of this type is 0, which is I1 and not CAL_USING_NONE, so a field left unset reads
            /// as the first current range.
            /// </summary>
            CAL_USING_NONE = -1,
            /// <summary>
            /// Each current range has the value of its number minus one: I1 is 0, I16 is 15, I32 is
            /// 31. So range number n is (EAutoCalibrationRangeType)(n - 1).
            /// </summary>
            I1 = 0x00,
            I2,
            I3,
            I4,
            I5,
            I6,
            I7,
            I8,
            I9,
            I10,
            I11,
            I12,
            I13,
            I14,
            I15,
            I16,
            I17,
            I18,
            I19,
            I20,
            I21,
            I22,
            I23,
            I24,
            I25,
            I26,
            I27,
            I28,
            I29,
            I30,
            I31,
            I32,

            /// <summary>
            /// V follows I32 implicitly at 32, then VC is 33 and TP is 34. Adding a current range
            /// above this line would shift these members and R1 to R3.
            /// </summary>
            V,
            VC,
            TP,

            /// <summary>
            /// R1, R2 and R3 take 35, 36 and 37, continuing the implicit count after TP.
            /// </summary>
            R1,
            R2,
            R3,
        }

        /// <summary>
        /// Values are explicit, 0 to 2. An unassigned field reads as CAN_CONFIG.
        /// </summary>
        public enum EConfigSortType
        {
            CAN_CONFIG = 0,
            BMS_CONFIG = 1,
            SMB_CONFIG = 2
        }

        /// <summary>
        /// Values are implicit, 0 to 11 in the order listed: Number is 0, Add is 1, and Variable is
        /// 11. A default value of this type is Number, and inserting a member renumbers everything
        /// after it.
        /// </summary>
        public enum EAdvFormulaOperator
        {
            Number,
            Add,
            Sub,
            Neg,
            Mul,
            Div,
            Pow,
            Mod,
            Max,
            Min,
            Func,
            Variable


        }
    }
}
