/*
 * Defines the shared limits, packed structure layouts and byte sizes used to read and write MCU
 * command and data packets. It also has two helpers that turn a flag enum into a string of its set
 * bits' descriptions, joined by a separator. The readonly size fields are set once, in textual
 * order, when the class is first used. The static constructor then runs after them and, in debug
 * builds, checks two hand-written sizes against their marshalled layouts. The nested structs
 * expose packed bit fields through properties that mask and shift one raw byte. The board-info
 * structs cut 13-byte records out of a fixed byte buffer on request.
 */
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{
	public static partial class CMCUStruct
	{
		public const int    MPC_PRO7_CMD = 0x98;
		/// <summary>
		/// Same value as MAX_SIMU_PACK_BYTE_COUNT, but the two are separate literals, so changing
		/// one leaves the other as it is.
		/// </summary>
		public const int    IVCH_PACKUSERDATALENGTH = 1280;
		public const int REPORT_FRAM_EVENT = 1;
		public const int    SOFTWARE_DOG_ENABLE = 1;
		public const int    PC_SET_TIME_INTERVAL = (5);                //Pc set Time interval
        public const int    COM_CHANNEL1_TIMEOUT = (120);

        public const int MAX_PROTOCOL_CHN = 256;
        /// <summary>
        /// HALF_MINCHANNELNO is its own literal (8), not derived from this one, so a change here
        /// must be repeated there to keep the half relation.
        /// </summary>
        public const int    MINCHANNELNO = (16);
        public const int    HALF_MINCHANNELNO = (8);
        public const int    MAXADCHANNELNO = 8;

        // On board Digital Input Count
        public const int    MAX_BUILDIN_DI_COUNT = 2;

        // On board analog 2V input channel Count
        public const int    MAX_BUILDIN_2V_COUNT = 4;

        // On board CT channel count
        public const int    MAX_BUILTIN_COUNT = 8;

        public const int    MAXIV4AUXCHANNELNO = 16;
        public const int    MAXMCUUNIT = 100;
        public const int    MAXMTCCHAMBERNO = 8;

        public const int IV_MAX_LIMIT_NUMBER = 45;
        public const int IV_MAX_CV_STAGE_NUMBER = 10;
        /// <summary>
        /// The PRO8 step cap (200) is lower than the general cap (300). Only
        /// IV_MAX_SCHEDULE_STEP_NUMBER feeds IVCH_SCHEDULEMAXLENGTH below, so that buffer size is
        /// computed for 300 steps.
        /// </summary>
        public const int IV_MAX_SCHEDULE_STEP_NUMBER_PRO8 = 200;
        public const int IV_MAX_SCHEDULE_STEP_NUMBER = 300;
        public const int IV_MAX_SCHEDULE_CV_NUMBER = 10;
        public const int IV_MAX_SCHEDULE_FORMULA_NUMBER = 64;
        public const int IV_MAX_SCHEDULE_BUFFER_NUMBER = 20;
        public const int MAX_PULSE_STAGE_NUM = 30;
        public const int IV_MAX_PULSE_BUFFER_NUMBER = 20;
        public const int IV_MAX_ASSIGN_MD5_NUMBER = 16;

        /* Simu Test*/
        public const int MAX_SIMU_BUFFER_COUNT_PRO8    = 32;
        /// <summary>
        /// The PRO8 variant above allows half as many simulation buffers (32 against 64).
        /// </summary>
        public const int MAX_SIMU_BUFFER_COUNT         = 64;
        public const int MAX_SIMU_PACK_BYTE_COUNT      = 1280;
        /// <summary>
        /// 20480 equals MAX_SIMU_PACK_COUNT_PER_FRAGMENT times MAX_SIMU_POINT_COUNT_PER_PACK (128 ×
        /// 160). All three are literals, so keep them consistent by hand.
        /// </summary>
        public const int MAX_SIMU_FRAGMENT_POINT_COUNT = 20480;
        /// <summary>
        /// 1310720 equals MAX_SIMU_BUFFER_COUNT times MAX_SIMU_FRAGMENT_POINT_COUNT (64 × 20480).
        /// It is not recomputed if either of those changes.
        /// </summary>
        public const int MAX_SIMU_MAX_POINT_COUNT      = 1310720;
        public const int MAX_SIMU_PACK_COUNT_PER_FRAGMENT = 128;
        public const int MAX_SIMU_POINT_COUNT_PER_PACK = 160;
        public const int MAX_SIMU_REPORT_PACKINDEX = 600;

        public const int PACK_MAX_PULSE_POINT = 110;

        /* battery simulation test settings */
        public const int MAX_BATTERY_SIMU_BUFFER_COUNT = 64;
        /// <summary>
        /// Four bytes larger than MAX_SIMU_PACK_BYTE_COUNT (1284 against 1280). The battery and
        /// general simulation constants are independent of each other.
        /// </summary>
        public const int MAX_BATTERY_SIMU_PACK_BYTE_COUNT = 1284;
        public const int MAX_BATTERY_SIMU_FRAGMENT_POINT_COUNT = 2033;

        /// <summary>
        /// 2015/5/11 添加 用于SPI通信新增加的内容辅助上位机部分分析
        /// </summary>
        public const int MAXBYTENUM = 129;
        public const float IV_DEFAULT_DXDT_FACTOR_I = 0.01f;
        public const float IV_DEFAULT_DXDT_FACTOR_V = 0.01f;
        public const float IV_DEFAULT_SDL_FACTOR_I = 0.001f;
        public const float IV_DEFAULT_SDL_FACTOR_V = 0.001f;
        public const float IV_DEFAULT_SDL_FACTOR_CAPACITY = 0.01f;
        public const float IV_DEFAULT_SDL_FACTOR_ENERGY = 0.01f;
        public const float IV_DEFAULT_SDL_TIME = 60f;
        public const int IV_DEFAULT_SDL_NORMINAL_CAPACITY = 1;
        public const float IV_DEFAULT_SDL_NORMINAL_VOLTAGE = 4.20f;
        public const float AUX_DEFAULT_SDL_FACTOR_2ndV = 0.001f;
        public const float AUX_DEFAULT_SDL_FACTOR_T = 1.0f;
        public const float AUX_DEFAULT_SDL_FACTOR_H = 1.0f;
        public const float AUX_DEFAULT_SDL_FACTOR_EC_Current = 0.001f;
        public const float AUX_DEFAULT_SDL_FACTOR_PRESSURE = 0.1f;

        public const int MAX_BOARD_PER_AUXMCU = 8;
        public const int MAX_BOARD_PER_AUXMCU_BELBETEC = 8;
        public const float SAFTY_LOOSEN_FACTOR = 1.15f;
        /// <summary>
        /// A 24-bit converter spans 0 to 0xFFFFFF (16777215). CONVERTER_MID, 0x800000 (8388608), is
        /// 2^23, the first code of the upper half of that span.
        /// </summary>
        public const int CONVERTER_BIT_COUNT = 24;
        public const int CONVERTER_MAX = 0xFFFFFF;
        public const int CONVERTER_MID = 0x800000;
        public const int CONVERTER_MIN = 0;
        public const int NUM_OF_IV_RANGE_I = 8;
        public const int NUM_OF_IV_RANGE_V = 4;
        public const int NUM_OF_ACB_RANGE_I = 32;
        public const int NUM_OF_ACB_RANGE_V = 16;
        /// <summary>
        /// MAXIRANGE_COUNT and MAXVRANGE_COUNT repeat the ACB range counts (32 and 16) as separate
        /// literals. The IV range counts above are smaller (8 and 4).
        /// </summary>
        public const int MAXIRANGE_COUNT = 32;
        public const int MAXVRANGE_COUNT = 16;
        /// <summary>
        /// MAX_CMD_BUFFER_SIZE and MAX_CMD_BUFFER hold the same value, 1536, as two independent
        /// constants.
        /// </summary>
        public const int MAX_CMD_BUFFER_SIZE = 1536;
        public const int MAX_CMD_BUFFER = 1536;
        /// <summary>
        /// 1536000 is 1000 times MAX_CMD_BUFFER_SIZE, and MAX_MULTPACK_UPLOAD_SIZE below is exactly
        /// half of it (768000).
        /// </summary>
        public const int MAX_MULTPACK_SIZE = 1536000;
        public const int MAX_MULTPACK_UPLOAD_SIZE = 768000;
        public const int MAX_SEND_METAVARIABLE = 80;
        public const int MAX_USERDEFINED_SAFETY = 16;
        public const int MAX_USERDEFINED_AUX_CHAN_SAFETY = 512;
        public const int MULTI_CANMSG_COUNT = 256;

        //上位机端辅助MCU默认最大通道号;
        public const int MAX_CH_IN_AUX_UNIT = 96;

/** @brief AUX data type count. */
        public const int MAXAUXTYPE = 12; //CAN中不够再分配
        public const int MAX_AUX_TYPE_PER_MCU = 4;
/** @brief AUX MCU count. */
        public const int MAXAUXUNIT = 255;    //CAN中不够再分配  2012-08-07修改;
/** @brief AUX max count. */
        public const int MAX_AUXCH_INDEX = 512;
        /** @brief Virtual channel count. */
        public const int MAXVIRTUALCHANNEL = 512;
        /** @brief BuildinAuxMCU channel count */
        public const int MAX_BUILDIN_AUXCH = 8;
        /** @brief BuildinAuxMCU channel type count */
        public const int MAX_BUILDIN_AUXTYPE = MAX_BUILDIN_AUXCH;
        /** @brief max unit count  */
        public const int MAXUNIT = 64;
        /** @brief max unit count  */
        public const int MAX_IVUNIT = 32;
        /** @brief module digital value when module count equals to 99000.  */
        public const int MAX_VELNORIO_VALUE = 99000;
        /** @brief Max can bms signal count.*/
        public const int MAX_CAN_BMS_SIGNAL = 2500;
        /** @brief The count of bit byte for battery module config defintion. */
        public const int MAX_LEN_SMB_CONFIG = 20;
        /** @brief Max battery module signal count.*/
        public const int MAX_SMB_BMS_SIGNAL = 128;
        /** @brief Max battery module signal string length.*/
        public const int MAX_SMB_SIGNAL_STRING = 512;
        /** @brief max count of test setting element. */
        public const int MAX_TEST_SETTING_ELEMENT_COUNT = 32;
        /** @brief max count of test setting per cycle. */
        public const int MAX_TEST_SETTING_COUNT = 16;
        /** @brief max group count of per unit  */
        public const int MAX_GROUP_PER_UNIT = 16;
        /// <summary>
        /// The _BELBETEC group limit is sixteen times MAX_GROUP_PER_UNIT (256 against 16).
        /// </summary>
        public const int MAX_GROUP_PER_UNIT_BELBETEC = 256;
        /** @brief max unit count of per group  */
        public const int MAX_UNIT_PER_GROUP = 16;
        /** @brief max channel count(IV+ AUX) of per unit.  */
        public const int MAX_MAP_COUNT_PER_UNIT = 512;
        /** @brief max channel count(IV+ AUX) of per IV channel.  */
        public const int MAX_MAP_COUNT_PER_IV_CHAN = 512;
        /** @brief max channel of per aux mcu.  */
        public const int    MAXAUXMCUCHANNE = 512;
        /** @brief max slave unit count per super group.  */
        public const int MAX_SUPER_GROUP_PARALLEL_SLAVE_COUNT = 15; // 1+15 have max 16 parrallel units.

        /** @brief CST 数据约定字节数 */
        public const int BMS_BROAD_CST_COUNT = 3;
/** @brief Updata Max Step count. */
        public const int MAX_UPDATA_STEP_NUMBER = 1;
/** @brief Updata Max validation count. */
        public const int MAX_UPDATA_LIMIT_NUMBER = 1;

        // Max sdl pair number in one pack.
        // 24 bytes = 6 bytes(Type + IV + Data Count + Second + us100 with no point pairs) + 18 points * 1 Byte (each byte: datatype + ADbit.)
        public const int MAX_SDL_PAIRS_NUMBER_BelbeTec = 18; 
        /// <summary>
        /// The general pack allows 29 SDL pairs, against 18 for the _BelbeTec layout described
        /// above.
        /// </summary>
        public const int MAX_SDL_PAIRS_NUMBER = 29;

        public const int MAX_UD = 16;
        #region SMB
        /// <summary>
        /// IVCH_SCHEDULEMAXLENGTH reserves room for this many St_SMBBlockData entries, so raising
        /// it enlarges every schedule buffer sized from that field.
        /// </summary>
        public const int MAX_SMB_BLOCK_CONTENT_COUNT = 20;
        public const int MAX_SMB_COMMAND_CONTENT_COUNT = 128;
        #endregion

        public const int MAX_DETAIL = 100;
        public const int MAX_ACIM_DATA_POINT_NUM = 61;
        #region CAN_BMS
        public const int MAX_CANBMS_PORT = 5;
        public const int MAX_CANBMS_AUX_MESSAGES_PORT = 1;

        // PRO8/MITS8 only support one can module.
        public const int MAX_CANBMS_PORT_MITS8 = 1;
        #endregion
        public const int SEND_EVENT_MAX_NUM = 16;

        /// <summary>
        /// 3600000 milliseconds is one hour. It is declared float, unlike the nearby int and uint
        /// limits, so comparisons against it use floating-point arithmetic.
        /// </summary>
        public const float    MAX_PULSE_STAGE_MILLI_SECONDS = 3600000;
        /// <summary>
        /// Same value as IV_MAX_CV_STAGE_NUMBER, but typed uint.
        /// </summary>
        public const uint     MAX_CV_STAGE_NUM              = 10;
        public const int MAX_DEBUG_DATA_PACK_DATA = 1400;
        public const int MAX_CAN_BMS_OUTBOUNDSIGNAL = 32;
        public const int MAX_CAN_BMS_OUTBOUNDMESSAGE = 32;
#region Report state SDL
        public const int SEND_CAN_MESSAGE_INTERVAL_MAX_VALUE = 3600000;
#endregion Report state SDL
        public const int FORMULA_MAX_DEPTH = 16;
        public const int BATTERY_SIMULATION_MIN_COUNT = 2;

        public const int MAX_METAVARIABLE_SINGLE_PACK = 160;

        public const int MAX_ADVFORMULA_COUNT = 16;
        public const int MAX_ADV_NODE_COUNT = 64;

        #region Sizes

        /// <summary>
        /// These hand-written sizes are checked against Marshal.SizeOf of St_Data_Pairs_BelbeTec
        /// and St_Data_Pairs_4BytesCycleIdx_BelbeTec in the static constructor. A layout change to
        /// either struct must be mirrored here.
        /// </summary>
        public const int ST_DATA_PAIRS_BELBETEC_SIZE = 72;
        public const int ST_DATA_PAIRS_4BytesCycleIdx_BELBETEC_SIZE = 74;
        /// <summary>
        /// Uses the C# sizeof operator, which gives the in-memory size of an unmanaged struct. The
        /// sizes below use Marshal.SizeOf, which gives the marshalled size, and the two can differ
        /// when a struct carries marshalling attributes.
        /// </summary>
        public static unsafe readonly int MP_CONFIRM_FEEDBACK_SIZE = sizeof(MP_Unsafe_CONFIRM_FEEDBACK);
        
        /// <summary>
        /// Each readonly size here is evaluated once, in textual order, before the static
        /// constructor body runs, and then stays fixed.
        /// </summary>
        public static readonly int MP_ASSIGN_FEEDBACK_SIZE = Marshal.SizeOf(typeof(MP_ASSIGN_FEEDBACK));
        public static readonly int MP_MP_INDEPENDENT_READDATAORSTATE_FEEDBACK_SIZE = Marshal.SizeOf(typeof(MP_INDEPENDENT_READDATAORSTATE_FEEDBACK));
        public static readonly int MP_SCHEDULE_ASSIGN_CMD_SIZE = Marshal.SizeOf(typeof(MP_SCHEDULE_ASSIGN_CMD));
        public static readonly int MP_REPORT_SDL_PACK_SIZE = Marshal.SizeOf(typeof(MP_REPORT_SDL_PACK));
        public static readonly int ST_MD5ASSIGN_SIZE = Marshal.SizeOf(typeof(St_MD5Assign));
        public static readonly int ST_READDATAORSTATE_VARIABLE_SIZE = Marshal.SizeOf(typeof(ST_READDATAORSTATE_VARIABLE));
        public static readonly int ST_STEP_CTRL_SIZE = Marshal.SizeOf(typeof(St_StepCtrl));
        public static readonly int ST_LIMIT_SIZE = Marshal.SizeOf(typeof(St_Limit));

        public static readonly int ST_IV_AUX_UNIT_PROPERTY_SIZE = Marshal.SizeOf(typeof(St_IVAuxUnitProperty));

        public static readonly int MP_CAN_ASSIGN_CMD_SIZE = Marshal.SizeOf(typeof(MP_CANCONFIG_ASSIGN_CMD));

        public static readonly int MP_SMB_ASSIGN_CMD_SIZE = Marshal.SizeOf(typeof(MP_SMBCONFIG_ASSIGN_CMD));

        /// <summary>
        /// Upper bound of a full schedule image: the setting and item-count headers plus every
        /// array at its maximum count. For example, steps add Marshal.SizeOf(St_StepData) × 300,
        /// formulas × 64, pulses × 20, test settings × 16, CV entries × 10 and SMB blocks × 20.
        /// </summary>
        public static readonly int IVCH_SCHEDULEMAXLENGTH =
            Marshal.SizeOf(typeof(St_ScheduleSetting))
          + Marshal.SizeOf(typeof(St_ScheduleItemCount))
          + Marshal.SizeOf(typeof(St_StepData)) * IV_MAX_SCHEDULE_STEP_NUMBER
          + Marshal.SizeOf(typeof(St_FormulaData)) * IV_MAX_SCHEDULE_FORMULA_NUMBER
          + Marshal.SizeOf(typeof(St_PulseData)) * IV_MAX_SCHEDULE_BUFFER_NUMBER
          + Marshal.SizeOf(typeof(St_TestSettingElement)) * MAX_TEST_SETTING_COUNT
          + Marshal.SizeOf(typeof(St_CvData)) * IV_MAX_SCHEDULE_CV_NUMBER
          + Marshal.SizeOf(typeof(St_SMBBlockData)) * MAX_SMB_BLOCK_CONTENT_COUNT;

        public static readonly int ST_UNIT_GROUP_INFO_SIZE = Marshal.SizeOf(typeof(ST_UNIT_GROUP_INFO));
        public static readonly int MP_SET_BATCH_GROUP_INFO_CMD_SIZE = Marshal.SizeOf(typeof(MP_SET_BATCH_GROUP_INFO_CMD));
        public static readonly int ST_UNIT_GROUP_INFO_BELBETEC_SIZE = Marshal.SizeOf(typeof(ST_UNIT_GROUP_INFO_BELBETEC));
        public static readonly int MP_SET_BATCH_GROUP_INFO_BELBETEC_CMD_SIZE = Marshal.SizeOf(typeof(MP_SET_BATCH_GROUP_INFO_BELBETEC_CMD));
        public static readonly int MP_SIMULATION_ASSIGN_CMD_SIZE = Marshal.SizeOf(typeof(MP_SIMULATION_ASSIGN_CMD));
        public static readonly int MP_SIMULATION_ASSIGN_FEEDBACK_SIZE = Marshal.SizeOf(typeof(MP_SIMULATION_ASSIGN_FEEDBACK));

        public static readonly int ST_CANBMS_MAP_BELBETEC_SIZE = Marshal.SizeOf(typeof(ST_CANBMS_MAP_BELBETEC));

        public static readonly int MP_UNIT_RESET_STATUS_FEEDBACK_SIZE = Marshal.SizeOf(typeof(MP_UNIT_RESET_STATUS_FEEDBACK));

        public static readonly int MP_READ_DCDC_SYS_STATE_FEEDBACK_SIZE;

        /// <summary>
        /// sizeof requires St_AdvFormulaData to be an unmanaged struct, and the unsafe modifier on
        /// this field is what allows sizeof here.
        /// </summary>
        public static unsafe readonly int AdvFormulaDataSize = sizeof(St_AdvFormulaData);
        #endregion Sizes

        #region Tequila

        public const string TEMetaVariableCodePrefix = "MetaCode_";

        #endregion

        /// <summary>
        /// Stride of one board record inside the AuxBoard fixed buffers. GetGloble copies exactly
        /// this many bytes into an ST_ABI_GLOBLE local, so it must not exceed that struct's
        /// in-memory size.
        /// </summary>
        public const int ST_ABI_GLOBLE_SIZE = 13;

		public static string GetDebugErrorTypeFlagString(DEBUG_ERROR_TYPE debugErrorType, string splitText = "/")
		{
			// DEBUG_NONE_ERROR returns an empty string at once, without loading the description
			// table.
			if (debugErrorType == DEBUG_ERROR_TYPE.DEBUG_NONE_ERROR)
			{
				return string.Empty;
			}
			else
			{
				StringBuilder strBuilder = new StringBuilder(16);
				// Only bit positions 0 to Count − 1 are examined, where Count is the number of
				// dictionary entries. A set bit at a higher position is never reported.
				IReadOnlyDictionary<DEBUG_ERROR_TYPE, string> enumToDescDict = CEnumUtil.GetEnumToDescDictionary<DEBUG_ERROR_TYPE>();
				int maxValueCount = enumToDescDict.Count;

				for (int i = 0; i < maxValueCount; i++)
				{
					// Tests one bit at a time, so only single-bit enum values are looked up.
					// Descriptions of multi-bit members are never used.
					DEBUG_ERROR_TYPE iDeBbugErrorType = (DEBUG_ERROR_TYPE)(1 << i);

					if ((iDeBbugErrorType & debugErrorType) != 0)
					{
						string enumDesc = string.Empty;
						// A set bit with no entry, or with an empty description, is skipped
						// without adding a separator. Example: with bits 0 and 2 set and
						// descriptions "A" and "C", the loop appends "A" and then "/C", giving
						// "A/C".
						if (enumToDescDict.TryGetValue(iDeBbugErrorType, out enumDesc) && !string.IsNullOrEmpty(enumDesc))
						{
							// The separator goes before every item except the first, so the result
							// never starts or ends with splitText.
							if (strBuilder.Length != 0)
							{
								strBuilder.Append(splitText);
							}
							strBuilder.Append(enumDesc);
						}
					}
				}
				// Empty when none of the set bits had a description.
				return strBuilder.ToString();
			}
		}

        /// <summary>
        /// Same bit walk as GetDebugErrorTypeFlagString, applied to EAuxFuncType. None gives an
        /// empty string; other values give the descriptions of set bits below the dictionary count,
        /// in ascending bit order, joined by splitText.
        /// </summary>
        public static string GetAuxFuncTypeFlagString(EAuxFuncType auxFuncType, string splitText = "/")
        {
            if (auxFuncType == EAuxFuncType.None)
            {
                return string.Empty;
            }
            else
            {
                StringBuilder strBuilder = new StringBuilder(16);
                IReadOnlyDictionary<EAuxFuncType, string> enumToDescDict = CEnumUtil.GetEnumToDescDictionary<EAuxFuncType>();
                int maxValueCount = enumToDescDict.Count;

                for (int i = 0; i < maxValueCount; i++)
                {
                    EAuxFuncType auxFunc = (EAuxFuncType)(1 << i);

                    if ((auxFunc & auxFuncType) != 0)
                    {
                        string enumDesc = string.Empty;
                        if (enumToDescDict.TryGetValue(auxFunc, out enumDesc) && !string.IsNullOrEmpty(enumDesc))
                        {
                            if (strBuilder.Length != 0)
                            {
                                strBuilder.Append(splitText);
                            }
                            strBuilder.Append(enumDesc);
                        }
                    }
                }
                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// The static field initializers above run before this body, so the asserts compare
        /// finished values. Debug.Assert calls are compiled only when DEBUG is defined, so release
        /// builds skip the check.
        /// </summary>
        static CMCUStruct()
        {
            Debug.Assert(ST_DATA_PAIRS_BELBETEC_SIZE == Marshal.SizeOf(typeof(St_Data_Pairs_BelbeTec)));
            Debug.Assert(ST_DATA_PAIRS_4BytesCycleIdx_BELBETEC_SIZE == Marshal.SizeOf(typeof(St_Data_Pairs_4BytesCycleIdx_BelbeTec)));
        }

        /// <summary>
        /// Fields sit in declaration order, and the special-info member is private: it is read only
        /// through the three accessor methods below.
        /// </summary>
        public struct St_UnsafeMetaValue
        {
            public float                      f_UnsafeCurrent;
            public float                      f_UnsafeVoltage;
            public float            f_UnsafePower;
            public float              f_UnsafeCapacity;
            public float            f_UnsafeStepTime;
            public float                  f_UnsafeAmp;
            public ushort                f_UnsafeInverter_Fuse;
            /// <summary>
            /// This private ushort follows f_UnsafeInverter_Fuse and brings the fields before
            /// un_UnsafeSpecialInfo to 28 bytes: six 4-byte floats plus two ushorts.
            /// </summary>
            ushort                        rev1;
            Un_UnsafeSpecialInfo un_UnsafeSpecialInfo;
            public float            f_UnsafeSubmasterValue;

            /// <summary>
            /// Returns entry 0, 1 or 2 of the special-value buffer. Any other index gives 0.0f
            /// instead of reading outside the buffer.
            /// </summary>
            public unsafe float GetUnsafeSpecial(int index)
            {
                if (index < 0 || index >= 3)
                    return 0.0f;

                // Pins the buffer so pointer arithmetic can index it: p + index reads the float
                // index × 4 bytes from the start.
                fixed(float *p = &(un_UnsafeSpecialInfo.f_UnsafeSpecial[0]))
                {
                    return *(p + index);
                }
            }

            public float GetUnsafeValue()
            {
                return un_UnsafeSpecialInfo.st_UnsafeInfo.f_UnsafeValue;
            }

            /// <summary>
            /// The channel id is stored as a float, and the cast truncates toward zero: 3.9f gives
            /// 3 and -0.5f gives 0.
            /// </summary>
            public int GetUnsafeChannelID()
            {
                return (int)un_UnsafeSpecialInfo.st_UnsafeInfo.f_UnsafeChnID;
            }
        };

        /// <summary>
        /// The private m_btType byte packs two 4-bit fields: build number in the low nibble and
        /// version type in the high nibble. Each property's setter preserves the other nibble.
        /// </summary>
        public struct UNIT_VER_INFO
        {
            public byte m_btYear;
            public byte m_btMonth;
            public byte m_btDay;
            byte m_btType;
            public ushort m_wCircuitType;

            public byte m_btBuildNumber
            {
                set
                {
                    // Keeps the low 4 bits of value and the existing high nibble. Example: with
                    // m_btType 0x30, setting 0x1A stores 0x0A | 0x30 = 0x3A, and reading back
                    // gives 0x0A, so values above 15 lose their upper bits.
                    m_btType = (byte)((value & 0xf) | (m_btType & 0xf0));
                }
                get
                {
                    return (byte)((m_btType) & 0xf);
                }
            }

            public byte m_btVersionType
            {
                set
                {
                    // Moves the low 4 bits of value into the high nibble and keeps the build
                    // number. Example: with m_btType 0x0A, setting 3 stores 0x30 | 0x0A = 0x3A,
                    // and the getter returns (0x3A & 0xF0) >> 4 = 3.
                    m_btType = (byte)((((value & 0xf) << 4)) | (m_btType & 0x0f));
                }
                get
                {
                    return (byte)(((m_btType & 0xf0) >> 4));
                }
            }
        };

        /// <summary>
        /// A raw board count followed by a fixed buffer of MAX_BOARD_PER_AUXMCU records of
        /// ST_ABI_GLOBLE_SIZE bytes each (8 × 13 = 104 bytes). GetGloble decodes one record at a
        /// time.
        /// </summary>
        public unsafe struct AUX_BOARDInfo
        {
            /// <summary>
            /// Stored as received. It is private and read only through GlobleCount, which caps it.
            /// </summary>
            private byte m_boardCount;
            public byte m_btIs32M_SDRAM;
            public fixed byte AuxBoard[MAX_BOARD_PER_AUXMCU * ST_ABI_GLOBLE_SIZE];
            public St_McuVerDescription m_McuVerDsecrip;

            public int GlobleCount
            {
                // Caps the count at the buffer's record capacity. A received count of 200 yields
                // 8, so GetGloble never indexes past the 104-byte buffer.
                get { return Math.Min((int)m_boardCount, MAX_BOARD_PER_AUXMCU); }
            }

            public ST_ABI_GLOBLE GetGloble(int index)
            {
                ST_ABI_GLOBLE globle;
                // A negative index, or one at or above the count, returns a default ST_ABI_GLOBLE
                // instead of failing. Callers therefore cannot tell an all-default record from an
                // out-of-range request.
                if (index < 0 || index >= GlobleCount)
                {
                    globle = new ST_ABI_GLOBLE();                    
                }
                else
                {
                    // Pins AuxBoard and hands StructCopy the record start at ST_ABI_GLOBLE_SIZE ×
                    // index, the local's address and the 13-byte length for both sides. For index
                    // 2 the source is bytes 26 to 38.
                    fixed (byte* pByte = &AuxBoard[0])
                        CStructTransform.StructCopy(pByte + ST_ABI_GLOBLE_SIZE * index, (byte*)(&globle), (uint)ST_ABI_GLOBLE_SIZE, (uint)ST_ABI_GLOBLE_SIZE);
                }
                return globle;
            }            
        }

        public unsafe partial struct AUX_BOARDInfo_BELBETEC
        {
            /// <summary>
            /// Same layout and decoding as AUX_BOARDInfo, but its capacity comes from
            /// MAX_BOARD_PER_AUXMCU_BELBETEC. Both constants are 8, so the two structs diverge only
            /// if one of them changes.
            /// </summary>
            private byte m_boardCount;
            public byte m_btIs32M_SDRAM;
            public fixed byte AuxBoard[MAX_BOARD_PER_AUXMCU_BELBETEC * ST_ABI_GLOBLE_SIZE];
            public St_McuVerDescription m_McuVerDsecrip;

            public int GlobleCount
            {
                get { return Math.Min((int)m_boardCount, MAX_BOARD_PER_AUXMCU_BELBETEC); }
            }

            public ST_ABI_GLOBLE GetGloble(int index)
            {
                ST_ABI_GLOBLE globle;
                // Same out-of-range rule as AUX_BOARDInfo.GetGloble. The bound is GlobleCount, so
                // records beyond the received count read as default even if the buffer holds bytes
                // there.
                if (index < 0 || index >= GlobleCount)
                {
                    globle = new ST_ABI_GLOBLE();
                }
                else
                {
                    fixed (byte* pByte = &AuxBoard[0])
                        CStructTransform.StructCopy(pByte + ST_ABI_GLOBLE_SIZE * index, (byte*)(&globle), (uint)ST_ABI_GLOBLE_SIZE, (uint)ST_ABI_GLOBLE_SIZE);
                }
                return globle;
            }            
        }

        /// <summary>
        /// All three members start at offset 0, so they overlay the same bytes: writing through one
        /// view changes what the others read. The 256-byte Reserved buffer makes the union at least
        /// 256 bytes, whatever the size of the two views.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1)]
        public unsafe struct Un_BOARDInfo_BELBETEC
        {
            [FieldOffset(0)]
            public IV_BOARDInfo_BELBETEC iv;
            [FieldOffset(0)]
            public AUX_BOARDInfo_BELBETEC aux;
            [FieldOffset(0)]
            public fixed byte Reserved[256];

            /// <summary>
            /// Each Copy forwards to the matching view. Because the views share storage, either
            /// Copy overwrites the data seen through the other view.
            /// </summary>
            public void Copy(IV_BOARDInfo* ivBoardInfo) { iv.Copy(ivBoardInfo); }
            public void Copy(AUX_BOARDInfo* auxBoardInfo) { aux.Copy(auxBoardInfo); }
        }

        /// <summary>
        /// 
        /// 1. 增加 BELBETEC 相关属性;
        /// 
        /// /// </summary>
        public unsafe struct MP_INDEPENDENT_READ_BOARD_VERSION_BELBETEC_FEEDBACK
        {
            public MCU_COMMAND m_dwCmd;             // 命令代码
            public UInt32 m_dwCmd_Extend;           // 命令扩周
            public UNIT_VER_INFO m_unitVerInfo;     // MCU Version(Calibration) Information
            public byte m_boardType;
            public fixed byte m_reserved[3];
            public UInt16 m_Mcu_Comm_Protocol;
            /// <summary>
            /// Private, and read only through the SoftwareType and SoftwareVersionNumber properties
            /// below.
            /// </summary>
            UInt16 m_Mcu_PC_Comm_Protocol;
            public Un_BOARDInfo_BELBETEC BoardInfo;
            public byte m_btCheckSum1;
            public byte m_btCheckSum2;
            /// <summary>
            /// The low 4 bits give the software type and the remaining 12 bits the version number.
            /// Example: 0x0123 yields type 3 and version number 0x12 (18).
            /// </summary>
            public EBoardVersion SoftwareType => (EBoardVersion)(m_Mcu_PC_Comm_Protocol & 0xF);
            public ESoftwareVersionNumber SoftwareVersionNumber => (ESoftwareVersionNumber)(m_Mcu_PC_Comm_Protocol >> 4);
        }

        /// <summary>
        /// With Pack = 1 the fields sit back to back in 13 bytes (4 + 2 + 1 + 1 + 4 + 1), with no
        /// padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct St_SDL_Point_Pack
        {
            public uint u32Second;
            public ushort u16Us100;
            public byte rawData1;
            public byte ucValueType;
            public float fValue;
            public byte ucChannelIdx;
            /// <summary>
            /// rawData1 carries three fields: bits 0–4 are the type, bit 5 the IV flag and bits 6–7
            /// the sensor. Example: 0xA7 gives ucType 7, bIV true and ucSensor 2.
            /// </summary>
            public byte ucType { get { return (byte)(rawData1 & 0x1F); } }
            public bool bIV { get { byte rv = (byte)((rawData1 & 0x20) >> 5); return (rv & 0x01) != 0; } }
            public byte ucSensor { get { return (byte)((rawData1 & 0xC0) >> 6); } }
        };
        /// <summary>
        /// Same as St_SDL_Point_Pack plus one trailing byte, ucIVChIdxCaller, for 14 packed bytes.
        /// rawData1 decodes the same way.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct St_SDL_Point_Pack_BelbeTec
        {
            public uint u32Second;
            public ushort u16Us100;
            public byte rawData1;
            public byte ucValueType;
            public float fValue;
            public byte ucChannelIdx;
            public byte ucIVChIdxCaller;
            public byte ucType {
                get { return (byte)(rawData1 & 0x1F); } }
            public bool bIV {
                get { byte rv = (byte)((rawData1 & 0x20) >> 5); return (rv & 0x01) != 0; } }
            public byte ucSensor {
                get { return (byte)((rawData1 & 0xC0) >> 6); } }
        };

        /// <summary>
        /// Header fields are followed by a 32-entry St_SDL_OnePoint array marshalled inline.
        /// rawData1 is private here and read only through ucType and bIV.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct St_SDL_GroupPoints
        {
            public uint u32Second;
            public ushort u16Us100;
            byte rawData1;
            public byte ivUnitIP;
            public byte ivChannelIndex;
            public byte lastPoint;
            public byte itemCount;
            /// <summary>
            /// ByValArray declares exactly 32 elements, so the managed array must hold 32 entries
            /// when the struct is marshalled to native memory.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public St_SDL_OnePoint[] points;
            public byte ucType { get { return (byte)(rawData1 & 0x1F); } }
            /// <summary>
            /// Unlike the point-pack structs, bIV here returns the bit as a byte, 0 or 1, rather
            /// than a bool.
            /// </summary>
            public byte bIV { get { return (byte)((rawData1 & 0x20) >> 5); } }
        };

        /// <summary>
        /// Packed 41-byte header (4 + 2 + 1 + 1 + 4 + 4 + 8 + 8 + 2 + 2 + 4 + 1) with a 16-bit
        /// cycle index.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct Data_Pairs_Header
        {
            public uint u32Second;
            public ushort u16Us100;
            public byte rawData1;
            public byte ucChannelIdx;
            public uint u32TestID;
            public uint u32DataPoint;
            public double dTestTime;
            public double dStepTime;
            public ushort u16Cycle_Idx;
            public ushort u16Step_Idx;
            public uint u32DataBitFlag;
            public byte ucDataCount;
            /// <summary>
            /// This rawData1 layout differs from the SDL point packs: bits 0–1 are the type, bits
            /// 2–4 the data-log format, bit 5 the IV flag and bits 6–7 the sensor. Example: 0x6D
            /// gives ucType 1, ucDataLogFormat 3, bIV true and ucSensor 1.
            /// </summary>
            public byte ucType { get { return (byte)(rawData1 & 0x03); } }
            public byte ucDataLogFormat { get { return (byte)((rawData1 & 0x1C) >> 2); } }
            public bool bIV { get { byte rv = (byte)((rawData1 & 0x20) >> 5); return (rv & 0x01) != 0; } }
            public byte ucSensor { get { return (byte)((rawData1 & 0xC0) >> 6); } }
        };

        /// <summary>
        /// Same as Data_Pairs_Header, except the cycle index is a 32-bit uint. The header grows to
        /// 43 bytes and every later field shifts by 2, while rawData1 decodes the same way.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct Data_Pairs_4BytesCycleIdx_Header
        {
            public uint u32Second;
            public ushort u16Us100;
            public byte rawData1;
            public byte ucChannelIdx;
            public uint u32TestID;
            public uint u32DataPoint;
            public double dTestTime;
            public double dStepTime;
            public uint u32Cycle_Idx;
            public ushort u16Step_Idx;
            public uint u32DataBitFlag;
            public byte ucDataCount;
            public byte ucType { get { return (byte)(rawData1 & 0x03); } }
            public byte ucDataLogFormat { get { return (byte)((rawData1 & 0x1C) >> 2); } }
            public bool bIV { get { byte rv = (byte)((rawData1 & 0x20) >> 5); return (rv & 0x01) != 0; } }
            public byte ucSensor { get { return (byte)((rawData1 & 0xC0) >> 6); } }
        };


        /// <summary>
        /// rawData1 holds two validity fields. It is followed by a limit-count byte, the step
        /// control and one limit, and each array is declared with one element for marshalling.
        /// </summary>
        public struct St_StepData_Onlineupdata
        {
            public byte rawData1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] m_LimitsNum;
            public St_StepCtrl m_Ctrl;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public St_Limit[] m_Limits;
            /// <summary>
            /// Bit 0 is the step-control valid flag, and the setter keeps bits 1–7. Example: with
            /// rawData1 0x02, setting 1 gives 0x03.
            /// </summary>
            public byte m_ucValid_StepCtrl { set { rawData1 = (byte)((value & 0x01) | (rawData1 & 0xFE)); } get { return (byte)(rawData1 & 0x01); } }
            /// <summary>
            /// Bits 1–7 hold the limit valid value. The setter shifts value left one place and
            /// keeps bit 0. Example: with rawData1 0x01, setting 1 gives 0x02 | 0x01 = 0x03, and
            /// the getter returns (0x03 &amp; 0xFE) &gt;&gt; 1 = 1.
            /// </summary>
            public byte m_ucValid_Limit { set { rawData1 = (byte)((value << 1) | (rawData1 & 0x01)); } get { return (byte)((rawData1 & 0xFE) >> 1); } }

            /// <summary>
            /// A default-constructed struct leaves both array fields null. This allocates them with
            /// the one-element length their ByValArray attributes declare, so call it on a new
            /// value before filling or marshalling it.
            /// </summary>
            public void InitArray()
            {
                m_LimitsNum = new byte[1];
                m_Limits = new St_Limit[1];
            }
        }

        public partial struct St_Onlineupdata_Step
        {
            public St_MD5 m_OldID;
            public St_MD5 m_NewID;
            public byte rawData1;
            public byte m_ucStepCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] m_ucStepNum;
            public St_ScheduleSetting m_Setting;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public St_StepData_Onlineupdata[] m_Step_UpData;
            /// <summary>
            /// Same bit split as St_StepData_Onlineupdata: bit 0 is the setting valid flag and bits
            /// 1–7 the second value, and each setter keeps the other part.
            /// </summary>
            public byte m_ucValid_Stetting { set { rawData1 = (byte)((value & 0x01) | (rawData1 & 0xFE)); } get { return (byte)(rawData1 & 0x01); } }
            public byte m_ucValid_empty { set { rawData1 = (byte)((value << 1) | (rawData1 & 0x01)); } get { return (byte)((rawData1 & 0xFE) >> 1); } }
        };


	}
}
