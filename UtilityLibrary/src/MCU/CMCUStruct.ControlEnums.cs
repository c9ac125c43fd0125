using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{
    /// <summary>
    /// The static-struct for MCU constant-value.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", 
        "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Reviewed.")]
    public static partial class CMCUStruct
    {
        /// <summary>
        /// The middle-processor version number index.
        /// </summary>
        public enum ESoftwareVersionNumber
        {
            /// <summary>
            /// The Pro8 version.
            /// </summary>
            Pro8V00000000 = 0,

            /// <summary>
            /// The belbeTec version 20201212.
            /// </summary>
            BelbeTec20201212 = 0,

            /// <summary>
            /// The belbeTec version 20220302.
            /// </summary>
            BelbeTec20220302,

            /// <summary>
            /// The max software version number.
            /// </summary>
            BelbeTecMaxVersion = BelbeTec20220302
        }

        /// <summary>
        /// The type of board version.
        /// </summary>
        public enum EBoardTypeVersion
        {
            /// <summary>
            /// BVA_VER_A
            /// </summary>
            [EnumDescription(Desc = "VER_A")]
            BVA_VER_A = 0,

            /// <summary>
            /// BVA_VER_B
            /// </summary>
            [EnumDescription(Desc = "VER_B")]
            BVA_VER_B,

            /// <summary>
            /// BVA_VER_C
            /// </summary>
            [EnumDescription(Desc = "VER_C")]
            BVA_VER_C,

            /// <summary>
            /// BVA_VER_D
            /// </summary>
            [EnumDescription(Desc = "VER_D")]
            BVA_VER_D,

            /// <summary>
            /// BVA_VER_E
            /// </summary>
            [EnumDescription(Desc = "VER_E")]
            BVA_VER_E,

            /// <summary>
            /// BVA_VER_F
            /// </summary>
            [EnumDescription(Desc = "VER_F")]
            BVA_VER_F,

            /// <summary>
            /// BVA_VER_G
            /// </summary>
            [EnumDescription(Desc = "VER_G")]
            BVA_VER_G,

            /// <summary>
            /// BVA_VER_20
            /// </summary>
            [EnumDescription(Desc = "VER_20")]
            BVA_VER_20,

            /// <summary>
            /// BVA_VER_HC
            /// </summary>
            [EnumDescription(Desc = "VER_HC")]
            BVA_VER_HC
        }

        /// <summary>
        /// The board version enumerate.
        /// </summary>
        public enum EBoardVersion
        {
            None = -1,

            Pro8 = 0,

            BelbeTec,

            /// <summary>
            /// Note this must be the last one.
            /// </summary>
            MaxCount
        }

        /// <summary>
        /// The safety codes in IV Channel.
        /// </summary>
        [Flags]
        public enum EIV_UnsafeCode
        {
            /// <summary>
            /// IV_ALL_SAFE.
            /// </summary>
            IV_ALL_SAFE = 0,

            /// <summary>
            /// CURRENT_SYS_UNSAFE.
            /// </summary>
            CURRENT_SYS_UNSAFE = 1 << 0,

            /// <summary>
            /// CURRENT_SCH_UNSAFE.
            /// </summary>
            CURRENT_SCH_UNSAFE = 1 << 1,

            /// <summary>
            /// POWER_SYS_UNSAFE.
            /// </summary>
            POWER_SYS_UNSAFE = 1 << 2,

            /// <summary>
            /// POWER_SCH_UNSAFE.
            /// </summary>
            POWER_SCH_UNSAFE = 1 << 3,

            /// <summary>
            /// VOLTAGE_SYS_UNSAFE.
            /// </summary>
            VOLTAGE_SYS_UNSAFE = 1 << 4,

            /// <summary>
            /// VOLTAGE_SCH_UNSAFE.
            /// </summary>
            VOLTAGE_SCH_UNSAFE = 1 << 5,

            /// <summary>
            /// LIMIT_UNSAFE.
            /// </summary>
            LIMIT_UNSAFE = 1 << 6,

            /// <summary>
            /// IRREGULAR_UNSAFE.
            /// </summary>
            IRREGULAR_UNSAFE = 1 << 7,

            /// <summary>
            /// REDUNDANT_SAFETY.
            /// </summary>
            REDUNDANT_SAFETY = 1 << 8,

            /// <summary>
            /// VCLAMP_SAFETY.
            /// </summary>
            VCLAMP_SAFETY = 1 << 9,

            /// <summary>
            /// PARA_SUB_CUR_UNSAFE.
            /// </summary>
            PARA_SUB_CUR_UNSAFE = 1 << 10,

            /// <summary>
            /// PARA_SUB_VOL_UNSAFE.
            /// </summary>
            PARA_SUB_VOL_UNSAFE = 1 << 11,

            /// <summary>
            /// POWER_COMMUNICATION_FAIL.
            /// </summary>
            POWER_COMMUNICATION_FAIL = 1 << 12,

            /// <summary>
            /// CAN_PARA_ACK_UNSAFE.
            /// </summary>
            CAN_PARA_ACK_UNSAFE = 1 << 13,

            /// <summary>
            /// FAN_FAULT_UNSAFE.
            /// </summary>
            FAN_FAULT_UNSAFE = 1 << 14,

            /// <summary>
            /// ACR_OVERTIME_UNSAFE.
            /// </summary>
            ACR_OVERTIME_UNSAFE = 1 << 15,

            /// <summary>
            /// AMP_IR_UNSAFE.
            /// </summary>
            AMP_IR_UNSAFE = 1 << 16,

            /// <summary>
            /// SCH_UserDefined_UNSAFE.
            /// </summary>
            SCH_UserDefined_UNSAFE = 1 << 17,

            /// <summary>
            /// CTRL_VALUE_CHK_UNSAFE.
            /// </summary>
            CTRL_VALUE_CHK_UNSAFE = 1 << 18,

            /// <summary>
            /// IV_TEMPERATURE_UNSAFE.
            /// </summary>
            IV_TEMPERATURE_UNSAFE = 1 << 19,

            /// <summary>
            /// POWER_FEEDBACK_ERROR.
            /// </summary>
            POWER_FEEDBACK_ERROR = 1 << 20,

            /// <summary>
            /// PARA_SUB_IRREGULATION.
            /// </summary>
            PARA_SUB_IRREGULATION = 1 << 21,

            /// <summary>
            /// STEPTIME_SCH_UNSAFE.
            /// </summary>
            STEPTIME_SCH_UNSAFE = 1 << 22,

            /// <summary>
            /// CAPACITY_SCH_UNSAFE.
            /// </summary>
            CAPACITY_SCH_UNSAFE = 1 << 23,

            /// <summary>
            /// IV_CABLE_CONNECTION_UNSAFE.
            /// </summary>
            IV_CABLE_CONNECTION_UNSAFE = 1 << 24,
            
            /// <summary>
            /// IV_POWER_OFF_UNSAFE.
            /// </summary>
            IV_POWER_OFF_UNSAFE = 1 << 25,

            /// <summary>
            /// PARA_POWER_OFF_UNSAFE.
            /// </summary>
            PARA_POWER_OFF_UNSAFE = 1 << 26,

            /// <summary>
            /// PARA_FAN_FAULT_UNSAFE.
            /// </summary>
            PARA_FAN_FAULT_UNSAFE = 1 << 27,

            /// <summary>
            /// ILLEGAL_VALUE_UNSAFE.
            /// </summary>
            ILLEGAL_VALUE_UNSAFE = 1 << 28
        }

        /// <summary>
        /// Max Pro8 safety returning-code.
        /// </summary>
        private const ushort MAX_SAFETY_RETURN_CODE_PRO8 = 120;

        /// <summary>
        /// Max MitsCell safety returning-code.
        /// </summary>
        private const ushort MAX_SAFETY_RETURN_CODE_MitsCell = 335;

        /// <summary>
        /// Max safety returning-code.
        /// </summary>
        private const ushort MAX_SAFETY_RETURN_CODE = MAX_SAFETY_RETURN_CODE_MitsCell;

        /// <summary>
        /// The type of step go-to.
        /// 60000-60019, for Stop
        /// 60020-60029, for Warning
        /// 60030-60039, for possible error
        /// 60040-60049,
        /// 60050-60059, Group
        /// 60060-60070, Interrupt, Break, Bypass, timeout.
        /// </summary>
        public enum ETE_GOTO_STEP
        {
            /// <summary>
            /// MCU_GOTOSTOPSTEP
            /// </summary>
            MCU_GOTOSTOPSTEP = 60000,

            /// <summary>
            /// MCU_GOTONEXTSTEP
            /// </summary>
            MCU_GOTONEXTSTEP = 60001,

            /// <summary>
            /// MCU_GOTOSAMESTEP
            /// </summary>
            MCU_GOTOSAMESTEP = 60002,

            /// <summary>
            /// MCU_GOTOUNSAFE
            /// </summary>
            MCU_GOTOUNSAFE = 60010,

            /// <summary>
            /// MCU_GOTOWARNING
            /// </summary>
            MCU_GOTOWARNING = 60020,

            /// <summary>
            /// MCU_GOTOANDCONDICTION
            /// </summary>
            MCU_GOTOANDCONDICTION = 60029,

            /// <summary>
            /// MCU_GOTOGROUPWAITFORNEXT
            /// </summary>
            MCU_GOTOGROUPWAITFORNEXT = 60052,

            /// <summary>
            /// MCU_GOTOGROUPFOLLOWNEXT
            /// </summary>
            MCU_GOTOGROUPFOLLOWNEXT = 60053,

            /// <summary>
            /// MCU_GOTOLOG
            /// </summary>
            MCU_GOTOLOG = 60054,

            /// <summary>
            /// MCU_GOTOGLOBALUNSAFE
            /// </summary>
            MCU_GOTOGLOBALUNSAFE = 60051,

            /// <summary>
            /// MCU_GOTOGROUPUNSAFE
            /// </summary>
            MCU_GOTOGROUPUNSAFE = 60050
        }

        /// <summary>
        /// The specification of 802.1AS Quality of Service Type in multi-cell Cycler.
        /// </summary>
        public enum ETE_MTCC_QUALITY_SERVICE
        {
            /// <summary>
            /// Real-Time stream to GPTK.
            /// </summary>
            RT = 0,

            /// <summary>
            /// Voting-based RT stream for redundant processors.
            /// </summary>
            Vote = 1
        }

        /// <summary>
        /// Checkpoint type while Temperature-Unsafe happened.
        /// </summary>
        public enum EMTCSafetyGotoType
        {
            /// <summary>
            /// MTCTempSafetyGoto_Stop.
            /// </summary>
            MTCTempSafetyGoto_Stop = 0,

            /// <summary>
            /// MTCTempSafetyGoto_Warning.
            /// </summary>
            MTCTempSafetyGoto_Warning = 1
        }

        /// <summary>
        /// The type of schedule jump.
        /// </summary>
        public enum EMP_SCHEDULE_JUMP_TYPE
        {
            /// <summary>
            /// MP_SCHEDULE_FORCE_JUMP
            /// </summary>
            MP_SCHEDULE_FORCE_JUMP = 0,

            /// <summary>
            /// MP_SCHEDULE_MANUAL_JUMP
            /// </summary>
            MP_SCHEDULE_MANUAL_JUMP = 1
        }

        /// <summary>
        /// Test-String format encoder.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1310:Field should notCContain underscore",
            Justification = "The json file need to be consistent")]
        public static class CTestStringHead
        {
            /// <summary>
            /// 512-Byte Devices-Info for GPTK.
            /// </summary>
            private static readonly string StrDevInfo = "&DevInfo(";

            /// <summary>
            /// 496-Byte uuid for devices-info.
            /// </summary>
            private static readonly string StrMasterDevice = "&MasterDevice(";

            /// <summary>
            /// MD5 code, 16-Byte.
            /// </summary>
            private static readonly string StrMD5Code = "&MD5Code(";

            /// <summary>
            /// Net.Port, 4-Byte.
            /// </summary>
            private static readonly string StrNet = "&net(";

            /// <summary>
            /// 672-byte Channel network configuration.
            /// </summary>
            private static readonly string StrChnNetConfig = "&ChnNetConfig(";

            /// <summary>
            /// 1-byte Product Definitions.
            /// </summary>
            private static readonly string StrProdDefine = "&ProdDefine(";

            /// <summary>
            /// 1-byte Channel Type.
            /// </summary>
            private static readonly string StrChnType = "&ChnType(";

            /// <summary>
            /// 1-byte Sensor Type.
            /// </summary>
            private static readonly string StrSensorType = "&SensorType(";

            /// <summary>
            /// Network-Configuration Foramt Head.
            /// </summary>
            public static readonly string[] NetCfgFormat =
            {
                StrDevInfo,
                StrMasterDevice,
                StrMD5Code,
                StrNet,
                StrChnNetConfig,
                StrProdDefine,
                StrChnType,
                StrSensorType
            };
        }

        /// <summary>
        /// The type of data.
        /// </summary>
        public enum EDataType
        {
            MP_DATA_TYPE_FIGURE = 0,        //Data Type Figure data. 

            MP_DATA_TYPE_METAVALUE = 1,     //Data Type MetaValue data. 

            MP_DATA_TYPE_FORMULA = 2,       //Data Type Formula data.

            MP_DATA_TYPE_AUX_T = 10,        //Data Type TE temperature data.

            MP_DATA_TYPE_AUX_dTdt = 11,     //Data Type slope of TE temperature data.

            MP_DATA_TYPE_AUX_V = 12,        //Data Type TE voltage data.

            MP_DATA_TYPE_AUX_dVdt = 13,     //Data Type slope of TE voltage data.

            MP_DATA_TYPE_AUX_P = 14,        //Data Type TE pressure data.

            MP_DATA_TYPE_AUX_dPdt = 15,     //Data Type slope of TE pressure data.

            MP_DATA_TYPE_AUX_PhValue = 16,  //Data Type TE Ph value data.

            MP_DATA_TYPE_AUX_dPhVdt = 17,   //Data Type slope of TE Ph value data.

            MP_DATA_TYPE_AUX_FlowRate = 18, //Data Type TE flow rate data.

            MP_DATA_TYPE_AUX_dFRdt = 19,    //Data Type slope of TE flow rate data.

            MP_DATA_TYPE_AUX_Concentration = 20,    //Data Type TE concentration data.

            MP_DATA_TYPE_AUX_dConcentrationdt = 21, //Data Type slope of TE concentration data.

            MP_DATA_TYPE_AUX_DI = 22,       //Data Type TE digital input data.

            MP_DATA_TYPE_AUX_DO = 23,       //Data Type TE digital output data.

            MP_DATA_TYPE_CANBMS = 24,       //Data Type CAN raw data.

            MP_DATA_TYPE_EC = 25,           //Data Type EC data.

            MP_DATA_TYPE_AUX_Humidity = 26, //Data Type TE humidity data.

            MP_DATA_TYPE_AUX_dHumdt = 27,   //Data Type slope of TE humidity data.

            MP_DATA_TYPE_SMBBMS = 28,       //Data Type SMB raw data.

            MP_DATA_TYPE_ADVFORMULA = 29    //Data Type Advanced-Formula data.
        }

        /// <summary>
        /// FRAM Size
        /// </summary>
        public enum EFRAM_TYPE
        {
            /// <summary>
            /// Space 128K
            /// </summary>
            FRAM_128K = 1,
        }

        /// <summary>
        /// The FramSector_Board_CFG on-board Fram index.
        /// </summary>
        public enum EIV_FRAM_SECTOR
        {
            /// <summary>
            /// FramSector_FRAM_Global
            /// </summary>
            [EnumDescription(Desc = "None")]
            FramSector_FRAM_Global = 0,

            /// <summary>
            /// FramSector_RTC
            /// </summary>
            [EnumDescription(Desc = "FramSector_RTC")]
            FramSector_RTC = 1,

            /// <summary>
            /// FramSector_BOARDTYPE_CFG
            /// </summary>
            [EnumDescription(Desc = "FramSector_BOARDTYPE_CFG")]
            FramSector_BOARDTYPE_CFG = 2,

            /// <summary>
            /// FramSector_CANBMS_MAP
            /// </summary>
            [EnumDescription(Desc = "FramSector_CANBMS_MAP")]
            FramSector_CANBMS_MAP = 3,

            /// <summary>
            /// FramSector_PARALLEL_BATCH
            /// </summary>
            [EnumDescription(Desc = "FramSector_PARALLEL_BATCH")]
            FramSector_PARALLEL_BATCH = 4,

            /// <summary>
            /// FramSector_Board_CFG
            /// </summary>
            [EnumDescription(Desc = "FramSector_Board_CFG")]
            FramSector_Board_CFG = 5,

            /// <summary>
            /// FramSector_CHANNEL_CFG
            /// </summary>
            [EnumDescription(Desc = "FramSector_CHANNEL_CFG")]
            FramSector_CHANNEL_CFG = 6,

            /// <summary>
            /// FramSector_IV_AUXMAP
            /// </summary>
            [EnumDescription(Desc = "FramSector_IV_AUXMAP")]
            FramSector_IV_AUXMAP = 7,

            /// <summary>
            /// FramSector_POWER_ADJ_CFG
            /// </summary>
            [EnumDescription(Desc = "FramSector_POWER_ADJ_CFG")]
            FramSector_POWER_ADJ_CFG = 8,

            /// <summary>
            /// FramSector_REMAIN
            /// </summary>
            [EnumDescription(Desc = "FramSector_REMAIN")]
            FramSector_REMAIN = 9,

            /// <summary>
            /// FramSector_ERRORNotFM25V10
            /// </summary>
            [EnumDescription(Desc = "FramSector_ERRORNotFM25V10")]
            FramSector_ERRORNotFM25V10 = 63,
        }

        /// <summary>
        /// The formula-processor operator.
        /// </summary>
        public enum EFormulaOperator
        {
            /// <summary>
            /// MO_ADD
            /// </summary>
            [EnumDescription(Desc = "+")]
            MO_ADD = 0,

            /// <summary>
            /// MO_SUBTRACT
            /// </summary>
            [EnumDescription(Desc = "-")]
            MO_SUBTRACT,

            /// <summary>
            /// MO_MULTIPLY
            /// </summary>
            [EnumDescription(Desc = "*")]
            MO_MULTIPLY,

            /// <summary>
            /// MO_DIVIDE
            /// </summary>
            [EnumDescription(Desc = "/")]
            MO_DIVIDE,

            /// <summary>
            /// MO_MODULUS
            /// </summary>
            [EnumDescription(Desc = "%")]
            MO_MODULUS,

            /// <summary>
            /// NUMBER_OF_OPERATOR
            /// </summary>
            [EnumDescription(Desc = "")]
            NUMBER_OF_OPERATOR
        }

        /// <summary>
        /// The type of MITS-80 maths method with One Parameter.
        /// 
        /// Note that: it is the subset of <c>EMathFunctionEx</c>.
        /// </summary>
        [EnumInstructionAttribute(Comparison = StringComparison.OrdinalIgnoreCase)]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1310:Field should notC contain underscore",
            Justification = "The json file need to be consistent")]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1308:Variables Should Not Be Prefixed",
            Justification = "The json file need to be consistent")]
        public enum EMathFunction
        {
            /// <summary>
            /// MF_NONE
            /// </summary>
            [EnumDescription(Desc = "")]
            MF_NONE = 0,

            /// <summary>
            /// MF_ABS
            /// </summary>
            [EnumDescription(Desc = "ABS")]
            MF_ABS = 1,

            /// <summary>
            /// MF_ACOS
            /// </summary>
            [EnumDescription(Desc = "ACOS")]
            MF_ACOS = 2,

            /// <summary>
            /// MF_ASIN
            /// </summary>
            [EnumDescription(Desc = "ASIN")]
            MF_ASIN = 3,

            /// <summary>
            /// MF_ATAN
            /// </summary>
            [EnumDescription(Desc = "ATAN")]
            MF_ATAN = 4,

            /// <summary>
            /// MF_CEIL
            /// </summary>
            [EnumDescription(Desc = "CEILING")]
            MF_CEIL = 5,

            /// <summary>
            /// MF_COS
            /// </summary>
            [EnumDescription(Desc = "COS")]
            MF_COS = 6,

            /// <summary>
            /// MF_CUBIC
            /// </summary>
            [EnumDescription(Desc = "CUBIC")]
            MF_CUBIC = 7,

            /// <summary>
            /// MF_EVEN
            /// </summary>
            [EnumDescription(Desc = "EVEN")]
            MF_EVEN = 8,

            /// <summary>
            /// MF_EXP
            /// </summary>
            [EnumDescription(Desc = "EXP")]
            MF_EXP = 9,

            /// <summary>
            /// MF_FACT
            /// </summary>
            [EnumDescription(Desc = "FACTORIAL")]
            MF_FACT = 10,

            /// <summary>
            /// MF_FLOOR
            /// </summary>
            [EnumDescription(Desc = "FLOOR")]
            MF_FLOOR = 11,

            /// <summary>
            /// MF_INT
            /// </summary>
            [EnumDescription(Desc = "INT")]
            MF_INT = 12,

            /// <summary>
            /// MF_LN
            /// </summary>
            [EnumDescription(Desc = "LN")]
            MF_LN = 13,

            /// <summary>
            /// MF_LOG10
            /// </summary>
            [EnumDescription(Desc = "LOG10")]
            MF_LOG10 = 14,

            /// <summary>
            /// MF_ODD
            /// </summary>
            [EnumDescription(Desc = "ODD")]
            MF_ODD = 15,

            /// <summary>
            /// MF_RANDOM
            /// </summary>
            [EnumDescription(Desc = "RANDOM")]
            MF_RANDOM = 16,

            /// <summary>
            /// MF_SIGN
            /// </summary>
            [EnumDescription(Desc = "SIGN")]
            MF_SIGN = 17,

            /// <summary>
            /// MF_SIN
            /// </summary>
            [EnumDescription(Desc = "SIN")]
            MF_SIN = 18,

            /// <summary>
            /// MF_SQR
            /// </summary>
            [EnumDescription(Desc = "SQUARE")]
            MF_SQR = 19,

            /// <summary>
            /// MF_SQRT
            /// </summary>
            [EnumDescription(Desc = "SQRT")]
            MF_SQRT = 20,

            /// <summary>
            /// MF_TAN
            /// </summary>
            [EnumDescription(Desc = "TAN")]
            MF_TAN = 21,

            /// <summary>
            /// MF_TRUNC
            /// </summary>
            [EnumDescription(Desc = "TRUNC")]
            MF_TRUNC = 22,

            /// <summary>
            /// NUMBER_OF_MATH_FUNCTION
            /// </summary>
            [EnumDescription(Desc = "")]
            NUMBER_OF_MATH_FUNCTION = 23
        }

        /// <summary>
        /// The type of MITS-81 advance maths method with One Parameter.
        /// 
        /// Note that: it is a Superset of <c>EMathFunction</c>.
        /// </summary>
        [EnumInstructionAttribute(Comparison = StringComparison.OrdinalIgnoreCase)]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1310:Field should notC contain underscore",
            Justification = "The json file need to be consistent")]
        public enum EMathFunctionEx
        {
            #region original math method.

            /// <summary>
            /// None.
            /// </summary>
            [EnumDescription(Desc = "")]
            None = 0,

            /// <summary>
            /// Absolute.
            /// </summary>
            [EnumDescription(Desc = "ABS")]
            Abs = 1,

            /// <summary>
            /// Arc-Cosine.
            /// </summary>
            [EnumDescription(Desc = "ACOS")]
            ACos = 2,

            /// <summary>
            /// Arc-sinus.
            /// </summary>
            [EnumDescription(Desc = "ASIN")]
            ASin = 3,

            /// <summary>
            /// Arc-tangent.
            /// </summary>
            [EnumDescription(Desc = "ATAN")]
            ATan = 4,

            /// <summary>
            /// Round up.
            /// </summary>
            [EnumDescription(Desc = "CEILING")]
            Ceil = 5,

            /// <summary>
            /// Cosine.
            /// </summary>
            [EnumDescription(Desc = "COS")]
            Cos = 6,

            /// <summary>
            /// Cube.
            /// </summary>
            [EnumDescription(Desc = "CUBIC")]
            Cubic = 7,

            /// <summary>
            /// Even.
            /// </summary>
            [EnumDescription(Desc = "EVEN")]
            Even = 8,

            /// <summary>
            /// Exponential.
            /// </summary>
            [EnumDescription(Desc = "EXP")]
            Exp = 9,

            /// <summary>
            /// Factorial.
            /// </summary>
            [EnumDescription(Desc = "FACTORIAL")]
            Factorial = 10,

            /// <summary>
            /// Floor.
            /// </summary>
            [EnumDescription(Desc = "FLOOR")]
            Floor = 11,

            /// <summary>
            /// Integer.
            /// </summary>
            [EnumDescription(Desc = "INT")]
            Int = 12,

            /// <summary>
            /// Natural logarithm.
            /// </summary>
            [EnumDescription(Desc = "LN")]
            Ln = 13,

            /// <summary>
            /// Base 10 logarithm.
            /// </summary>
            [EnumDescription(Desc = "LOG10")]
            Log10 = 14,

            /// <summary>
            /// Odd.
            /// </summary>
            [EnumDescription(Desc = "ODD")]
            Odd = 15,

            /// <summary>
            /// Random.
            /// </summary>
            [EnumDescription(Desc = "RANDOM")]
            Random = 16,

            /// <summary>
            /// Sign.
            /// </summary>
            [EnumDescription(Desc = "SIGN")]
            Sign = 17,

            /// <summary>
            /// Sine.
            /// </summary>
            [EnumDescription(Desc = "SIN")]
            Sin = 18,

            /// <summary>
            /// Square.
            /// </summary>
            [EnumDescription(Desc = "SQUARE")]
            Square = 19,

            /// <summary>
            /// Square root.
            /// </summary>
            [EnumDescription(Desc = "SQRT")]
            Sqrt = 20,

            /// <summary>
            /// Tangent.
            /// </summary>
            [EnumDescription(Desc = "TAN")]
            Tan = 21,

            /// <summary>
            /// Truncate.
            /// </summary>
            [EnumDescription(Desc = "TRUNC")]
            Trunc = 22,
            #endregion

            #region Expand more method.

            /// <summary>
            /// Min
            /// </summary>
            [EnumDescription(Desc = "MIN")]
            Min,

            /// <summary>
            /// Max
            /// </summary>
            [EnumDescription(Desc = "MAX")]
            Max,
            #endregion

            /// <summary>
            /// The max number of supporting maths function.
            /// </summary>
            [EnumDescription(Desc = "")]
            MaxCount
        }

        /// <summary>
        /// The menta-variable type for TestString.
        /// </summary>
        public enum EMetaVariableType
        {
            /// <summary>
            /// IVMetaVariable
            /// </summary>
            IVMetaVariable = 1
        }

        /// <summary>
        /// The type of menta-variable.
        /// </summary>
        public enum EMetaVariableValueType
        {
            /// <summary>
            /// FloatType
            /// </summary>
            FloatType = 1
        }

        /// <summary>
        /// The extended step control type.
        /// </summary>
        public enum EStepCtrlTypeExt
        {
            /// <summary>
            /// None.
            /// </summary>
            None = 0,

            /// <summary>
            /// Cook.
            /// </summary>
            Cook = 1,

            /// <summary>
            /// Damping on.
            /// </summary>
            DampingOn = 2,

            /// <summary>
            /// Damping off.
            /// </summary>
            DampingOff = 3,

            /// <summary>
            /// Electronic load.
            /// </summary>
            ELoad = 4
        }

        /// <summary>
        ///  Auxiliary channel meter datatype
        /// </summary>
        public enum ETE_AUX_CHAN_METER_DATA
        {
            /// <summary>
            /// Auxiliary channel meter datatype - none
            /// </summary>
            NONE = -1,

            /// <summary>
            /// Auxiliary channel meter datatype - Voltage
            /// </summary>
            AUX_VOLTAGE_DATA = 0,

            /// <summary>
            /// Auxiliary channel meter datatype - Temperature
            /// </summary>
            AUX_TEMPERATURE_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - Pressure
            /// </summary>
            AUX_PRESSURE_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - External charge
            /// </summary>
            AUX_EXTERNALCHARGE_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - Flow rate
            /// </summary>
            AUX_FLOW_RATE_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - Software DAQ
            /// </summary>
            AUX_AO_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - Digital input
            /// </summary>
            AUX_DI_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - Digital output
            /// </summary>
            AUX_DO_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype -  Humidity
            /// </summary>
            AUX_HUMIDITY_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - Voltage slope
            /// </summary>
            AUX_VOLTAGE_DVDT_DATA = 30,

            /// <summary>
            /// Auxiliary channel meter datatype - Temperature slope
            /// </summary>
            AUX_TEMPERATURE_DTDT_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - Pressure slope
            /// </summary>
            AUX_PRESSURE_DPDT_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - External charge slope
            /// </summary>
            AUX_EXTERNALCHARGE_DXDT_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - Flow rate slope
            /// </summary>
            AUX_FLOW_RATE_DXDT_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - Software DAQ sloe
            /// </summary>
            AUX_AO_DXDT_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - Digital input slew-rate
            /// </summary>
            AUX_DI_DXDT_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype - Digital output slew-rate
            /// </summary>
            AUX_DO_DXDT_DATA,

            /// <summary>
            /// Auxiliary channel meter datatype -  Humidity slew-rate
            /// </summary>
            AUX_HUMIDITY_DXDT_DATA
        }

        /// <summary>
        /// Auxiliary channel type
        /// </summary>
        public enum ETE_AUX_CHAN_TYPE
        {
            /// <summary>
            /// Auxiliary channel type - none
            /// </summary>
            None = -1,

            /// <summary>
            /// Auxiliary channel type - voltage
            /// </summary>
            AUX_VOLTAGE = 0,

            /// <summary>
            /// Auxiliary channel type - temperature
            /// </summary>
            AUX_TEMPERATURE,

            /// <summary>
            /// Auxiliary channel type - pressure
            /// </summary>
            AUX_PRESSURE,

            /// <summary>
            /// Auxiliary channel type - external charge
            /// </summary>
            AUX_EXTERNALCHARGE,

            /// <summary>
            /// Auxiliary channel type - flow rate
            /// </summary>
            AUX_FLOW_RATE,

            /// <summary>
            /// Auxiliary channel type - software DAQ
            /// </summary>
            AUX_AO,

            /// <summary>
            /// Auxiliary channel type - digital input
            /// </summary>
            AUX_DI,

            /// <summary>
            /// Auxiliary channel type - digital output
            /// </summary>
            AUX_DO,

            /// <summary>
            /// Auxiliary channel type - humidity
            /// </summary>
            AUX_HUMIDITY,

            /// <summary>
            /// Auxiliary channel type - current
            /// </summary>
            AUX_CURRENT,

            /// <summary>
            /// Auxiliary channel type - safety
            /// </summary>
            AUX_SAFETY,

            /// <summary>
            /// Auxiliary channel type - ACIM
            /// </summary>
            AUX_ACIM,

            /// <summary>
            /// Auxiliary channel type - battery cells
            /// </summary>
            AUX_BATTERYCELLS,

            /// <summary>
            /// Auxiliary channel type - all
            /// </summary>
            ALLTYPE
        }

        /// <summary>
        /// Calibrate Control type.
        /// </summary>
        public enum ETE_CALIBRATE_CONTROLTYPE
        {
            /// <summary>
            /// Calibrate Control type - none
            /// </summary>
            None = -1,

            /// <summary>
            /// Calibrate Control type - current
            /// </summary>
            CALIBRATE_CONTROLTYPE_CURRENT = 1,

            /// <summary>
            /// Calibrate Control type -voltage
            /// </summary>
            CALIBRATE_CONTROLTYPE_VOLTAGE,

            /// <summary>
            /// Calibrate Control type -temperature
            /// </summary>
            CALIBRATE_CONTROLTYPE_TEMPERATURE,

            /// <summary>
            /// Calibrate Control type -2nd voltage
            /// </summary>
            CALIBRATE_CONTROLTYPE_2NDV,

            /// <summary>
            /// Calibrate Control type -Vclamp high
            /// </summary>
            CALIBRATE_CONTROLTYPE_VCLAMP_HIGH,

            /// <summary>
            /// Calibrate Control type -Vclamp low
            /// </summary>
            CALIBRATE_CONTROLTYPE_VCLAMP_LOW,

            /// <summary>
            /// Calibrate Control type -ACR gain
            /// </summary>
            CALIBRATE_CONTROLTYPE_ACR_GAIN,

            /// <summary>
            /// Calibrate Control type -external charge
            /// </summary>
            CALIBRATE_CONTROLTYPE_EXTCHARGE,

            /// <summary>
            /// Calibrate Control type -build-in voltage
            /// </summary>
            CALIBRATE_CONTROLTYPE_BUILDIN_VOLTAGE,

            /// <summary>
            /// Calibrate Control type -pressure
            /// </summary>
            CALIBRATE_CONTROLTYPE_PRESSURE,

            /// <summary>
            /// Calibrate Control type -other
            /// </summary>
            CALIBRATE_CONTROLTYPE_OTHER
        }

        /// <summary>
        /// Confirm Error Type
        /// </summary>
        public enum ETE_CONFIRM_ERROR_TYPE
        {
            /// <summary>
            /// Confirm Error Type - unknown
            /// </summary>
            MP_CONFIRM_ERROR_UNKNOWN = 0,

            /// <summary>
            /// Confirm Error Type - resend pack
            /// </summary>
            MP_CONFIRM_ERROR_PACK_RESEND = 1,

            /// <summary>
            /// Confirm Error Type - over max channel
            /// </summary>
            MP_CONFIRM_ERROR_OVER_MAXCH = 10,

            /// <summary>
            /// Confirm Error Type - empty range
            /// </summary>
            MP_CONFIRM_ERROR_IRANG_EMPTY = 11,

            /// <summary>
            /// Confirm Error Type - over max range
            /// </summary>
            MP_CONFIRM_ERROR_OVER_MAXIRANG = 12,

            /// <summary>
            /// Confirm Error Type - empty range
            /// </summary>
            MP_CONFIRM_ERROR_VRANG_EMPTY = 13,

            /// <summary>
            /// Confirm Error Type - over max range
            /// </summary>
            MP_CONFIRM_ERROR_OVER_MAXVRANG = 14,

            /// <summary>
            /// Confirm Error Type - over max save space
            /// </summary>
            MP_CONFIRM_ERROR_SAVESCH = 15,

            /// <summary>
            /// Confirm Error Type - assign fail because schedule running
            /// </summary>
            MP_CONFIRM_ERROR_ASSIGNFAIL_SCHEDULERUNNING = 16,

            /// <summary>
            /// Confirm Error Type - assign fail because schedule unsafe
            /// </summary>
            MP_CONFIRM_ERROR_ASSIGNFAIL_SCHEDULEUNSAGE = 17,

            /// <summary>
            /// Confirm Error Type - over max save simulation space
            /// </summary>
            MP_CONFIRM_ERROR_SAVESIMU = 18,

            /// <summary>
            /// Confirm Error Type - not land baord  data
            /// </summary>
            MP_CONFIRM_ERROR_AUX_WRITE_BOARD = 19,

            /// <summary>
            /// Confirm Error Type - not land baord channel data
            /// </summary>
            MP_CONFIRM_ERROR_AUX_WRITE_BOARD_CHANNEL = 20,

            /// <summary>
            /// Confirm Error Type - not land  board data
            /// </summary>
            MP_CONFIRM_ERROR_AUX_READ_BOARD = 21,

            /// <summary>
            /// Confirm Error Type - not land baord channel data
            /// </summary>
            MP_CONFIRM_ERROR_AUX_READ_BOARD_CHANNEL = 22,

            /// <summary>
            /// Confirm Error Type - getmappedsave space over
            /// </summary>
            MP_CONFIRM_ERROR_MAP_SAVESPACE_OVER = 23,

            /// <summary>
            /// Confirm Error Type -  sensor typematched
            /// </summary>
            MP_CONFIRM_ERROR_MAP_SENSOR_TYPE = 24
        }

        /// <summary>
        /// ETE_IV_CTRL_TYPE
        /// </summary>
        public enum ETE_IV_CTRL_TYPE
        {
            /// <summary>
            /// CT_IVCH_STOP
            /// </summary>
            CT_IVCH_STOP = 0,

            /// <summary>
            /// CT_IVCH_PAUSE
            /// </summary>
            CT_IVCH_PAUSE = 1,

            /// <summary>
            /// CT_IVCH_WRITECANOUTBOUND
            /// </summary>
            CT_IVCH_WRITECANOUTBOUND = 2,

            /// <summary>
            /// CT_IVCH_CURRENT
            /// </summary>
            CT_IVCH_CURRENT = 11,

            /// <summary>
            /// CT_IVCH_VOLTAGE
            /// </summary>
            CT_IVCH_VOLTAGE,

            /// <summary>
            /// CT_IVCH_CRATE
            /// </summary>
            CT_IVCH_CRATE,

            /// <summary>
            /// CT_IVCH_REST
            /// </summary>
            CT_IVCH_REST,

            /// <summary>
            /// CT_IVCH_POWER
            /// </summary>
            CT_IVCH_POWER,

            /// <summary>
            /// CT_IVCH_LOAD
            /// </summary>
            CT_IVCH_LOAD,

            /// <summary>
            /// CT_IVCH_SETVARIABLE
            /// </summary>
            CT_IVCH_SETVARIABLE,

            /// <summary>
            /// CT_IVCH_CRAMP
            /// </summary>
            CT_IVCH_CRAMP,

            /// <summary>
            /// CT_IVCH_VRAMP
            /// </summary>
            CT_IVCH_VRAMP,

            /// <summary>
            /// CT_IVCH_CSTAIRCASE
            /// </summary>
            CT_IVCH_CSTAIRCASE,

            /// <summary>
            /// CT_IVCH_VSTAIRCASE
            /// </summary>
            CT_IVCH_VSTAIRCASE,

            /// <summary>
            /// CT_IVCH_CPULSE
            /// </summary>
            CT_IVCH_CPULSE,

            /// <summary>
            /// CT_IVCH_VPULSE
            /// </summary>
            CT_IVCH_VPULSE,

            /// <summary>
            /// CT_IVCH_IR
            /// </summary>
            CT_IVCH_IR,

            /// <summary>
            /// CT_IVCH_ACI
            /// </summary>
            CT_IVCH_ACI,

            /// <summary>
            /// CT_IVCH_ACIM
            /// </summary>
            CT_IVCH_ACIM,

            /// <summary>
            /// CT_IVCH_CCCP
            /// </summary>
            CT_IVCH_CCCP,

            /// <summary>
            /// CT_IVCH_CCCV
            /// </summary>
            CT_IVCH_CCCV,

            /// <summary>
            /// CT_IVCH_CELLV
            /// </summary>
            CT_IVCH_CELLV,

            /// <summary>
            /// CT_IVCH_ANALOGOUTPUT
            /// </summary>
            CT_IVCH_ANALOGOUTPUT,

            /// <summary>
            /// CT_IVCH_DIGITALOUTPUT
            /// </summary>
            CT_IVCH_DIGITALOUTPUT,

            /// <summary>
            /// CT_IVCH_EXTCHARGE
            /// </summary>
            CT_IVCH_EXTCHARGE,

            /// <summary>
            /// CT_IVCH_EXTLOAD
            /// </summary>
            CT_IVCH_EXTLOAD,

            /// <summary>
            /// CT_IVCH_ACS
            /// </summary>
            CT_IVCH_ACS,

            /// <summary>
            /// CT_IVCH_DIGII
            /// </summary>
            CT_IVCH_DIGII,

            /// <summary>
            /// CT_IVCH_DIGIV
            /// </summary>
            CT_IVCH_DIGIV,

            /// <summary>
            /// CT_IVCH_DIGIPOWER
            /// </summary>
            CT_IVCH_DIGIPOWER,

            /// <summary>
            /// CT_IVCH_DIGILOAD
            /// </summary>
            CT_IVCH_DIGILOAD,

            /// <summary>
            /// CT_IVCH_PRAMP
            /// </summary>
            CT_IVCH_PRAMP,

            /// <summary>
            /// CT_IVCH_PSTAIRCASE
            /// </summary>
            CT_IVCH_PSTAIRCASE,

            /// <summary>
            /// CT_IVCH_ANALOG
            /// </summary>
            CT_IVCH_ANALOG,

            /// <summary>
            /// CT_IVCH_SIMU_I
            /// </summary>
            CT_IVCH_SIMU_I = 51,

            /// <summary>
            /// CT_IVCH_SIMU_V
            /// </summary>
            CT_IVCH_SIMU_V,

            /// <summary>
            /// CT_IVCH_SIMU_P
            /// </summary>
            CT_IVCH_SIMU_P,

            /// <summary>
            /// CT_IVCH_SIMU_L
            /// </summary>
            CT_IVCH_SIMU_L,

            /// <summary>
            /// CT_IVCH_SIMU_Battery
            /// </summary>
            CT_IVCH_SIMU_Battery = 55,

            /// <summary>
            /// CT_IVCH_C_CV
            /// </summary>
            CT_IVCH_C_CV = 60,

            /// <summary>
            /// CT_IVCH_V_CV
            /// </summary>
            CT_IVCH_V_CV,

            /// <summary>
            /// CT_IVCH_ACR
            /// </summary>
            CT_IVCH_ACR,

            /// <summary>
            /// CT_IVCH_ACIR
            /// </summary>
            CT_IVCH_ACIR,

            /// <summary>
            /// CT_IVCH_SETVALUE
            /// </summary>
            CT_IVCH_SETVALUE,

            /// <summary>
            /// CT_IVCH_CCCV_TB
            /// </summary>
            CT_IVCH_CCCV_TB,

            /// <summary>
            /// CT_IVCH_WRITE_SMB_BLOCK
            /// </summary>
            CT_IVCH_WRITE_SMB_BLOCK,

            /// <summary>
            /// CT_IVCH_CCCV_WRM
            /// </summary>
            CT_IVCH_CCCV_WRM,

            /// <summary>
            /// CT_IVCH_CURRENT_TB
            /// </summary>
            CT_IVCH_CURRENT_TB,

            /// <summary>
            /// CTRL_TYPE_MCELL_ACI
            /// </summary>
            CTRL_TYPE_MCELL_ACI = 80,

            /// <summary>
            /// CTRL_TYPE_VOLT_METER
            /// </summary>
            CTRL_TYPE_VOLT_METER = 81,

            /// <summary>
            /// CT_TYPE_CAN_SEND_MSG
            /// </summary>
            CT_TYPE_CAN_SEND_MSG,

            /// <summary>
            /// CT_SPECIAL_IRTEST
            /// </summary>
            CT_SPECIAL_IRTEST,

            /// <summary>
            /// CT_TYPE_DO_SETTING
            /// </summary>
            CT_TYPE_DO_SETTING,

            /// <summary>
            /// CT_CALI_CaliV_WithR
            /// </summary>
            CT_CALI_CaliV_WithR,

            /// <summary>
            /// CT_TYPE_SMB_WRITEREG_WORD
            /// </summary>
            CT_TYPE_SMB_WRITEREG_WORD,

            /// <summary>
            /// CT_TYPE_SMB_WRITEREG_STRING
            /// </summary>
            CT_TYPE_SMB_WRITEREG_STRING,

            /// <summary>
            /// CT_TYPE_SMB_OPTWORDADDRESS
            /// </summary>
            CT_TYPE_SMB_OPTWORDADDRESS,

            /// <summary>
            /// NUM_OF_MP_IV_CTRL_TYPE
            /// </summary>
            NUM_OF_MP_IV_CTRL_TYPE
        }

        /// <summary>
        /// IV Off line state type.
        /// </summary>
        public enum ETE_IV_OFF_LINE_STATE_TYPE
        {
            /// <summary>
            /// OFF LINE STATE IDLE
            /// </summary>
            IDLE = 0,

            /// <summary>
            /// OFF LINE STATE RUNNING
            /// </summary>
            RUNNING,

            /// <summary>
            /// OFF LINE STATE CALIBRATE
            /// </summary>
            CALIBRATE,

            /// <summary>
            /// OFF LINE STATE UNSAFE
            /// </summary>
            UNSAFE
        }

        /// <summary>
        /// The type of exchanging code for encryption.
        /// </summary>
        public enum ETE_MD5CODE_TYPE
        {
            /// <summary>
            /// Schedule.
            /// </summary>
            MD5CODE_TYPE_SCHEDULE = 0,

            /// <summary>
            /// Simulation.
            /// </summary>
            MD5CODE_TYPE_SIMULATION,

            /// <summary>
            /// Pulse.
            /// </summary>
            MD5CODE_TYPE_PULSE,

            /// <summary>
            /// Battery simulation.
            /// </summary>
            MD5CODE_TYPE_BATTERY_SIMULATION
        }
    }
}
