/*
 * Defines the command codes and fixed-layout frame structs for messages exchanged with the MCU, so
 * frames can be marshaled to and from raw bytes. Most frames open with a 4-byte MP_HEADER_PRO7 or
 * with the pair of a 4-byte MCU_COMMAND and a 4-byte extension word, follow with a
 * command-specific payload, and end with two checksum bytes. Reply structs mirror their request
 * structs and usually add returned data in place of reserved or padding bytes. Field order, widths
 * and array sizes are the wire contract, so reordering or resizing a field shifts every later
 * offset.
 */
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{
    using System;
    using System.Runtime.InteropServices;

    public static partial class CMCUStruct
    {
        /// <summary>
        /// The uint backing type makes every MCU_COMMAND field 4 bytes wide with 4-byte alignment
        /// in the structs below. Most request codes start with 0x59 or 0x69, and their replies swap
        /// that top byte for 0xA9 or 0xB9 and keep the low three bytes.
        /// </summary>
        public enum MCU_COMMAND : uint
        {
            /// <summary>
            /// Unlike the other members, this value fits in one byte, and it has no feedback
            /// member.
            /// </summary>
            CMD_UNIT_RESET_STATUS = 0x2C,
            CMD_SET_SYSTEMTIME = 0x5912A100,
            /// <summary>
            /// Follows the pairing pattern: 0x5912A100 becomes 0xA912A100, with the top byte
            /// changed from 0x59 to 0xA9.
            /// </summary>
            CMD_SET_SYSTEMTIME_FEEDBACK = 0xA912A100,
            CMD_SET_CHANNEL_BOARD = 0x5981A100,
            CMD_SET_CHANNEL_BOARD_FEEDBACK = 0xA981A100,
            CMD_SET_CHANNEL_BOARD_CALIB = 0x5981C600,
            CMD_SET_CHANNEL_BOARD_CALIB_FEEDBACK = 0xA981C600,
            CMD_SET_BUILTIN_CHANNEL_BOARD = 0x5981A110,
            CMD_SET_BUILTIN_CHANNEL_BOARD_FEEDBACK = 0xA981A110,
            CMD_SET_CHANNEL_MAP = 0x5981A300,
            CMD_SET_CHANNEL_MAP_FEEDBACK = 0xA981A300,
            CMD_SET_CHANNEL_CALIBRATE = 0x5981B100,
            CMD_SET_CHANNEL_CALIBRATE_FEEDBACK = 0xA981B100,
            CMD_SET_M0_CHANNEL_CALIBRATE = 0x5981B101,
            CMD_SET_M0_CHANNEL_CALIBRATE_FEEDBACK = 0xA981B101,
            CMD_SET_CHANNEL_PID = 0x5981A200,
            CMD_SET_CHANNEL_PID_FEEDBACK = 0xA981A200,
            CMD_SET_CAN_CONFIG = 0x5981A400,
            /// <summary>
            /// The BELBETEC variants of the CAN config and CAN map requests have no feedback
            /// members of their own.
            /// </summary>
            CMD_SET_CAN_CONFIG_BELBETEC = 0x5981C100,
            CMD_SET_CAN_CONFIG_FEEDBACK = 0xA981A400,
            CMD_SET_CAN_MAP = 0x5981A500,
            CMD_SET_CAN_MAP_BELBETEC = 0x5981C500,
            CMD_SET_CAN_MAP_FEEDBACK = 0xA981A500,
            CMD_SET_CAN_MESSAGE = 0x5981A600,
            CMD_SET_CAN_MESSAGE_FEEDBACK = 0xA981A600,
            CMD_ASSIGN_CAN_CONFIG = 0x5981A700,
            CMD_ASSIGN_CAN_CONFIG_FEEDBACK = 0xA981A700,
            CMD_SET_MULTI_CAN_MESSAGE = 0x5981A900,
            CMD_SET_MULTI_CAN_MESSAGE_FEEDBACK = 0xA981A900,
            CMD_SET_SMB_CONFIG = 0x5981AA00,
            CMD_SET_SMB_CONFIG_FEEDBACK = 0xA981AA00,
            CMD_ASSIGN_SMB_CONFIG = 0x5981AB00,
            CMD_ASSIGN_SMB_CONFIG_FEEDBACK = 0xA981AB00,
            CMD_GET_CHANNEL_BOARD = 0x5982A100,
            CMD_GET_CHANNEL_BOARD_FEEDBACK = 0xA982A100,
            CMD_GET_BUILTIN_CHANNEL_BOARD = 0x5982A110,
            CMD_GET_BUILTIN_CHANNEL_BOARD_FEEDBACK = 0xA982A110,
            CMD_INDEPENDENT_READ_BOARD_DETAIL = 0x5982A300,
            CMD_INDEPENDENT_READ_BOARD_DETAIL_FEEDBACK = 0xA982A300,
            /// <summary>
            /// This reply has no request with the matching low bytes 0x82A301; its low byte differs
            /// by one from the feedback code above it.
            /// </summary>
            CMD_INDEPENDENT_READ_BOARD_DETAIL_BELBETEC_FEEDBACK = 0xA982A301,
            CMD_GET_CHANNEL_BOARD_CALIB = 0x5982C600,
            CMD_GET_CHANNEL_BOARD_CALIB_FEEDBACK = 0xA982C600,
            /// <summary>
            /// Step-limit, error-ack and M0 action-switch requests use the 0x59A1 range, and their
            /// replies use 0xA9A1.
            /// </summary>
            CMD_STEPLIMIT_UPDATE = 0x59A18100,
            CMD_STEPLIMIT_UPDATE_FEEDBACK = 0xA9A18100,
            CMD_RSN_ERROR_ACK_EVENT = 0x59A18200,
            CMD_RSN_ERROR_ACK_EVENT_FEEDBACK = 0xA9A18200,
            CMD_SET_M0_ACTIONSWITCH = 0x59A18201,
            CMD_SET_M0_ACTIONSWITCH_FEEDBACK = 0xA9A18201,
            /// <summary>
            /// Independent-channel requests use the 0x59ED range, and their replies use 0xA9ED.
            /// </summary>
            CMD_INDEPENDENT_ACTIONSWITCH = 0x59EDA100,
            CMD_INDEPENDENT_ACTIONSWITCH_FEEDBACK = 0xA9EDA100,
            CMD_INDEPENDENT_ACTION = 0x59EDA200,
            CMD_INDEPENDENT_ACTION_FEEDBACK = 0xA9EDA200,
            CMD_INDEPENDENT_EMERGENCYSTOP = 0x59EDA300,
            CMD_INDEPENDENT_EMERGENCYSTOP_FEEDBACK = 0xA9EDA300,
            CMD_INDEPENDENT_READDATAORSTATE = 0x59EDA400,
            CMD_INDEPENDENT_READDATAORSTATE_FEEDBACK = 0xA9EDA400,
            CMD_M0_READDATAORSTATE = 0x59EDA401,
            CMD_M0_READDATAORSTATE_FEEDBACK = 0xA9EDA401,
            CMD_Read_M0_CalibPara = 0x59EDA402,
            CMD_Read_M0_CalibPara_FEEDBACK = 0xA9EDA402,
            CMD_INDEPENDENT_READ_CFG = 0x59EDA700,
            CMD_INDEPENDENT_READ_CFG_FEEDBACK = 0xA9EDA700,
            CMD_INDEPENDENT_ACTION_AUTOCALIBRATE = 0x59EDE200,
            CMD_INDEPENDENT_ACTION_AUTOCALIBRATE_FEEDBACK = 0xA9EDE200,
            /// <summary>
            /// Schedule requests start with 0x69, and their replies start with 0xB9 with the same
            /// low three bytes.
            /// </summary>
            CMD_SCHEDULE_SET_SETTING = 0x69A18100,
            CMD_SCHEDULE_SET_SETTING_FEEDBACK = 0xB9A18100,
            CMD_SYNCHRO_METAVARIABLE = 0x69A18200,
            CMD_SYNCHRO_METAVARIABLE_FEEDBACK = 0xB9A18200,
            CMD_SCHEDULE_GET_STATUS = 0x69A23100,
            CMD_SCHEDULE_GET_STATUS_FEEDBACK = 0xB9A23100,
            CMD_SET_META_VARIABLE = 0x69A46300,
            CMD_SET_META_VARIABLE_FEEDBACK = 0xB9A46300,
            CMD_UPDATE_META_VARIABLE_ADVANCED = 0x69A46303,
            CMD_UPDATE_META_VARIABLE_ADVANCED_FEEDBACK = 0xB9A46303,
            /// <summary>
            /// The schedule event acknowledgement has no feedback member.
            /// </summary>
            CMD_SCHEDULE_ACK_EVENT = 0x69A23200,
            CMD_SCHEDULE_DOWNLOAD = 0x69A36100,
            CMD_SCHEDULE_DOWNLOAD_FEEDBACK = 0xB9A36100,
            CMD_STEP_DOWNLOAD = 0x69A36200,
            CMD_STEP_DOWNLOAD_FEEDBACK = 0xB9A36200,
            CMD_SIMULATION_DOWNLOAD = 0x69A36900,
            CMD_SIMULATION_DOWNLOAD_FEEDBACK = 0xB9A36900,
            CMD_BATTERY_SIMULATION_DOWNLOAD = 0x69A36300,
            CMD_BATTERY_SIMULATION_DOWNLOAD_FEEDBACK = 0xB9A36300,
            CMD_PULSE_DOWNLOAD = 0x69A36400,
            CMD_PULSE_DOWNLOAD_FEEDBACK = 0xB9A36400,
            CMD_SCHEDULE_ONLINEUPDATE = 0x69A39100,
            CMD_SCHEDULE_ONLINEUPDATE_FEEDBACK = 0xB9A39100,
            CMD_SCHEDULE_START = 0x69A45100,
            CMD_SCHEDULE_START_FEEDBACK = 0xB9A45100,
            CMD_SCHEDULE_STOP = 0x69A45200,
            CMD_SCHEDULE_STOP_FEEDBACK = 0xB9A45200,
            /// <summary>
            /// Continue and the ACIM on/off codes extend the stop code 0x69A45200 by incrementing
            /// the low byte, 0x...01 to 0x...03.
            /// </summary>
            CMD_SCHEDULE_CONTINUE = 0x69A45201,
            CMD_SCHEDULE_CONTINUE_FEEDBACK = 0xB9A45201,
            CMD_SCHEDULE_ACIM_ON = 0x69A45202,
            CMD_SCHEDULE_ACIM_ON_FEEDBACK = 0xB9A45202,
            CMD_SCHEDULE_ACIM_OFF = 0x69A45203,
            CMD_SCHEDULE_ACIM_OFF_FEEDBACK = 0xB9A45203,
            CMD_SCHEDULE_JUMP = 0x69A45300,
            CMD_SCHEDULE_JUMP_FEEDBACK = 0xB9A45300,
            CMD_SCHEDULE_ASSIGN = 0x69A45400,
            CMD_SCHEDULE_ASSIGN_FEEDBACK = 0xB9A45400,
            CMD_SCHEDULE_PAUSE = 0x69A45500,
            CMD_SCHEDULE_PAUSE_FEEDBACK = 0xB9A45500,
            CMD_SCHEDULE_RESUME = 0x69A45600,
            CMD_SCHEDULE_RESUME_FEEDBACK = 0xB9A45600,
            CMD_SIMULATION_ASSIGN = 0x69A45900,
            CMD_SIMULATION_ASSIGN_FEEDBACK = 0xB9A45900,
            /// <summary>
            /// The report codes from here on use the top bytes 0xE9, 0xD9 and 0xF6, and none of
            /// them has a paired _FEEDBACK member.
            /// </summary>
            CMD_SCHEDULE_REPORT_EVENT = 0xE931A100,
            CMD_SCHEDULE_REPORT_METAVARIABLESYNCH = 0xE931A200,
            CMD_SCHEDULE_REPORT_LOGDATA = 0xD9418100,
            CMD_SCHEDULE_REPORT_LOGDATA_TC_Counter = 0xD9418400,
            CMD_SCHEDULE_REPORT_LOGDATA_CYCLE = 0xD9418500,
            CMD_SCHEDULE_REPORT_SDL = 0xD9418200,
            CMD_SCHEDULE_REPORT_GROUPLOGDATA = 0xD9418600,
            CMD_SCHEDULE_REPORT_PULSE_LOGDATA = 0xD9418300,
            CMD_REPORT_REQUEST_SYSTEMTIME = 0XF612A100,
            CMD_REPORT_WRITE_FRAM = 0XF612A200,
            CMD_REPORT_GET_CHANNEL_BOARD = 0XF612A300,
            CMD_REPORT_TOPC_ERROR = 0XF612A400,
            CMD_REPORT_GET_SCHSTATUS = 0XF612A500,
            CMD_REPORT_CANBMS_DATA = 0XF612A600,
            CMD_REPORT_SMB_DATA = 0XF612A900,
            CMD_REPORT_SMB_STRING = 0XF612AA00,
            CMD_REPORT_BUILDINAUX_LOGDATA = 0XF612A700,
            /// <summary>
            /// This value, 0xF612A800, is also assigned to CMD_REPORT_GET_IV_BOARDTYPE, so a switch
            /// on MCU_COMMAND cannot use both names as case labels, and ToString on that value may
            /// return either name.
            /// </summary>
            CMD_REPORT_SIMULATION_REQUESTDATA = 0XF612A800,
            CMD_SET_VOLTAGE_RANGE = 0X5912E100,
            /// <summary>
            /// ACIM test start, data report and stop continue the low-byte sequence 0x...04 to
            /// 0x...06 after the schedule ACIM codes.
            /// </summary>
            CMD_SENT_ACIMTEST_START = 0X69A45204,
            CMD_SENT_ACIMTEST_START_FEEDBACK = 0XB9A45204,
            CMD_REPORT_ACIM_DATA = 0X69A45205,
            CMD_REPORT_ACIM_DATA_FEEDBACK = 0XB9A45205,
            CMD_SENT_ACIMTEST_STOP = 0X69A45206,
            CMD_SENT_ACIMTEST_STOP_FEEDBACK = 0XB9A45206,
            CMD_BATCH_GROUP = 0x69A88800,
            CMD_BATCH_GROUP_FEEDBACK = 0xB9A88800,
            CMD_SET_IV_BOARDTYPE = 0x5981A800,
            CMD_SET_IV_BOARDTYPE_FEEDBACK = 0xA981A800,
            CMD_GET_IV_BOARDTYPE = 0x5982A200,
            CMD_GET_IV_BOARDTYPE_FEEDBACK = 0xA982A200,
            /// <summary>
            /// Same numeric value as CMD_REPORT_SIMULATION_REQUESTDATA.
            /// </summary>
            CMD_REPORT_GET_IV_BOARDTYPE = 0XF612A800,
            CMD_WRITE_SERIESBOOSTER_MODE = 0XF612A801,
            /// <summary>
            /// This feedback does not follow the top-byte pattern; it is the request value plus
            /// one.
            /// </summary>
            CMD_WRITE_SERIESBOOSTER_MODE_FEEDBACK = 0XF612A802,
            CMD_SET_CANAUX_BROADCAST_CONFIG = 0x5983A800,
            /// <summary>
            /// The request starts with 0x59, but this reply starts with 0xB9 rather than the 0xA9
            /// used by the other 0x59 requests.
            /// </summary>
            CMD_SET_CANAUX_BROADCAST_CONFIG_FEEDBACK = 0XB983A800,
            CMD_SET_DSP_BASIC_PARA = 0x5983A100,
            CMD_SET_DSP_BASIC_PARA_FEEDBACK = 0xA983A100,
            CMD_SET_DSP_ADJUST_PARA = 0x5983A200,
            CMD_SET_DSP_ADJUST_PARA_FEEDBACK = 0xA983A200,
            CMD_READ_DSP_BASIC_PARA = 0x5983A300,
            CMD_READ_DSP_BASIC_PARA_FEEDBACK = 0xA983A300,
            CMD_READ_DSP_ADJUST_PARA = 0x5983A400,
            CMD_READ_DSP_ADJUST_PARA_FEEDBACK = 0xA983A400,
            CMD_OFFLINE_MODE = 0x69A24100,
            CMD_OFFLINE_MODE_FEEDBACK = 0xB9A24100,
            /// <summary>
            /// The basic-table report codes use top byte 0xDA. The BELBETEC variants differ from
            /// the plain ones only in the third nibble from the right.
            /// </summary>
            CMD_REPORT_BASIC_TABLE = 0xDA418100,
            CMD_REPORT_BASIC_TABLE_4BYTES_CYCLE_IDX = 0xDA418300,
            CMD_REPORT_BASIC_TABLE_FOR_BELBETEC = 0xDA418200,
            CMD_REPORT_BASIC_TABLE_4BYTES_CYCLE_IDX_FOR_BELBETEC = 0xDA418400,
            CMD_SCHEDULE_REPORT_EVENT_FOR_BELBETEC = 0xE931B100,
            CMD_GET_DEBUG_DATA = 0x5983A700,
            CMD_GET_DEBUG_DATA_FEEDBACK = 0xA983A700,
            CMD_SET_CHANNEL_BOARD_MISTX = 0x5981AD00,
            CMD_SET_CHANNEL_BOARD_FEEDBACK_MISTX = 0xA981AD00,
            /// <summary>
            /// This feedback has no request member with the low bytes 0x82A800.
            /// </summary>
            CMD_GET_CHANNEL_BOARD_FEEDBACK_MISTX = 0xA982A800,
            CMD_REPORT_FRAM_STATUS = 0xF612AB00,
            CMD_REPORT_REQUEST_NTPCALIB = 0XF614A100,
            /// <summary>
            /// Of the RTC smooth-calibration codes, only the read has a feedback member.
            /// </summary>
            CMD_START_STOP_RTCSMOOTHCALIB = 0x5981B301,
            CMD_SET_RTCSMOOTHCALIB = 0x5981B302,
            CMD_READ_RTCSMOOTHCALIB = 0x5981B303,
            CMD_READ_RTCSMOOTHCALIB_FEEDBACK = 0xA981B303,
            CMD_READ_DCDC_SYS_STATE = 0x5983A900,
            CMD_READ_DCDC_SYS_STATE_FEEDBACK = 0xA983A900,
            CMD_READ_DCDC_RECORD_ERROR = 0x5983AA00,
            CMD_READ_DCDC_RECORD_ERROR_FEEDBACK = 0xA983AA00,
            CMD_SET_POWERMANAGE_CFG = 0x5982A120,
            CMD_SET_POWERMANAGE_CFG_FEEDBACK = 0xA982A120,
            /// <summary>
            /// Its value is the NTP-calibration request code plus one.
            /// </summary>
            CMD_CONFIRM_FEEDBACK = 0XF614A101,
            /// <summary>
            /// The expendable-channel codes sit beside their non-expendable counterparts, differing
            /// only in the second-lowest byte, as 0xA300 becomes 0xA340.
            /// </summary>
            CMD_SET_EXPENDABLE_CHANNEL_MAP = 0x5981A340,
            CMD_SET_EXPENDABLE_CHANNEL_MAP_FEEDBACK = 0xA981A340,
            CMD_SET_CAN_MAP_BELBETEC_EXPENDABLE = 0x5981C700,
            CMD_BATCH_GROUP_EXPENDABLE_CHN = 0x69A88840,
            CMD_BATCH_GROUP_EXPENDABLE_CHN_FEEDBACK = 0xB9A88840,
            CMD_SET_POWERMANAGE_CFG_EXPENDABLE = 0x5982A220,
            CMD_SET_POWERMANAGE_CFG_FEEDBACK_EXPENDABLE = 0xA982A220,
            CMD_SCHEDULE_ONLINEUPDATE_EXPENDABLE_CHN = 0x69A39200,
            CMD_SCHEDULE_ONLINEUPDATE_FEEDBACK_EXPENDABLE_CHN = 0xB9A39200,
            CMD_SET_CHANNEL_BOARD_MISTX_NONLINEAR = 0x5981AD40,
            CMD_SET_CHANNEL_BOARD_FEEDBACK_MISTX_NONLINEAR = 0xA981AD40,
            /// <summary>
            /// Like the non-NONLINEAR MISTX get feedback, it has no request member with the same
            /// low bytes.
            /// </summary>
            CMD_GET_CHANNEL_BOARD_FEEDBACK_MISTX_NONLINEAR = 0xA982A840,
        }

        // CMD_SCHEDULE_SET_METAVARIABLE 
        #region MP_METAVARIABLE_DATA
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
        public struct METAVARIABLE_DATA
        {
            /// <summary>
            /// The whole payload is one 4-byte float, and Pack = 4 leaves it unpadded.
            /// </summary>
            public float fValue;
        }
        #endregion

        // CMD_SET_META_VARIABLE
        #region MP_METAVARIABLE_DATA_CH_CODE
        public struct METAVARIABLE_DATA_CH_CODE
        {
            /// <summary>
            /// No StructLayout attribute is present, but C# structs are sequential by default, so
            /// the layout is channel at offset 0, code at offset 2 and value at offset 4, 8 bytes
            /// with no padding.
            /// </summary>
            public UInt16 m_Channel;
            public UInt16 m_MV_MetaCode;
            public float fMV_Value;
        }
        #endregion

        #region MP_CPS_GROUP_INFO_CMD
        // 需要跟底层的对应起来，不然会出现解析不了的情况
        // MP_CPS_GROUP_INFO_CMD
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public unsafe struct MP_CPS_GROUP_INFO_CMD
        {
            /// BYTE->unsigned char
            public byte m_PowerManageEnable;

            /// BYTE->unsigned char
            public byte m_IVUnitsCount;

            /// BYTE->unsigned char
            public byte m_PowerUnitsCnt;

            /// BYTE->unsigned char
            public byte m_ManageType;

            /// <summary>
            /// ByValArray makes Marshal copy exactly 4 St_PowerUnitPara elements inline. Because
            /// this struct mixes managed arrays with fixed buffers, it is not blittable and must be
            /// converted with Marshal rather than by pointer casting.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public St_PowerUnitPara[] m_CPS_Info;

            /// <summary>
            /// Inline block of 32 IV-unit records, placed after the 4 power-unit records, so any
            /// size change to either element type moves the reserved and checksum bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public ST_CPS_IVUNIT_INFO[] m_Units_Info;

            /// BYTE[10]
            public fixed byte m_btReserved2[10];

            /// BYTE[2]
            public fixed byte m_btCheckSum[2];
        }
        #endregion

        //v2.0.0 获取接口板信息（上位机-》MCU）
        #region MP_GET_CHANNEL_BOARD
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_GET_CHANNEL_BOARD_CMD
        {
            /// <summary>
            /// This is the sole field, so the marshaled size equals that of MP_GET_CHANNEL_BOARD;
            /// no header or checksum is added here.
            /// </summary>
            public MP_GET_CHANNEL_BOARD m_GetChannelBoard;
        }
        #endregion

        #region MP_HEADER
        /// <summary>
        /// Two single bytes with no padding: the unit id at offset 0 and a one-byte command at
        /// offset 1, which is narrower than MCU_COMMAND.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_HEADER
        {
            public Byte m_btUnitId;

            /// BYTE->unsigned char
            public Byte m_btCmd;
        }
        #endregion

        #region MP_HEADER_PRO7
        /// <summary>
        /// Four single bytes and therefore 4 bytes with alignment 1. Structs that place a uint or
        /// MCU_COMMAND right after it need no padding, because that field starts at offset 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_HEADER_PRO7
        {
            /// BYTE->unsigned char
            public Byte m_btUnitId;

            /// BYTE->unsigned char
            public Byte m_btCmd;

            /// BYTE->unsigned char
            public Byte m_btCmd_Reserved1;

            /// BYTE->unsigned char
            public Byte m_btCmd_Reserved2;
        }
        #endregion

        // v2.0.0 Cal命令
        #region MP_CALI_SET_CMD
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_CALI_SET_CMD
        {
            /// <summary>
            /// Because the header is 4 bytes, a payload whose alignment is 4 or less starts at
            /// offset 4 with no gap.
            /// </summary>
            public MP_HEADER_PRO7 header;
            //v2.0.0  cal命令
            public MP_SET_CHANNEL_CALIBRATE m_SetChannelCalibrate;
        }
        #endregion

        #region MP_CANCONFIG_ASSIGN
        /// <summary>
        /// Command and extension take offsets 0 to 7. The multi-pack and assign payloads follow,
        /// and the two checksum bytes close the frame.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_CANCONFIG_ASSIGN
        {
            /// MCU_COMMAND->MCU_COMMAND
            public MCU_COMMAND m_dwCmd;

            /// DWORD->unsigned int
            public uint m_dwCmd_Extend;

            /// <summary>
            /// Multi-pack fields precede the CAN assignment data, as in other multi-pack frames.
            /// </summary>
            public ST_MultPack m_stMPack;

            public St_AssignCAN m_st_AssignCAN;

            /// BYTE->unsigned char
            public byte m_btCheckSum1;

            /// BYTE->unsigned char
            public byte m_btCheckSum2;
        }
        #endregion

        #region MP_CANCONFIG_ASSIGN_CMD
        /// <summary>
        /// The frame is the 4-byte header followed by the CAN config assign body. The body's first
        /// field is a 4-byte command, so it begins at offset 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_CANCONFIG_ASSIGN_CMD
        {
            /// MP_HEADER_PRO7->MP_HEADER_PRO7
            public MP_HEADER_PRO7 header;

            /// MP_CANCONFIG_ASSIGN->_MP_CANCONFIG_ASSIGN
            public MP_CANCONFIG_ASSIGN m_CanConfig_Assign;
        }
        #endregion

        // 独立通道 v2.1.0 给通道设置特殊功能开关
        #region MP_MCU_OFF_LINE_MODE
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_MCU_OFF_LINE_MODE
        {
            /// MCU_COMMAND->MCU_COMMAND
            public MCU_COMMAND m_dwCmd;

            /// DWORD->unsigned int
            public uint m_dwCmd_Extend;

            /// WORD->unsigned short
            public UInt16 m_Channel_Number;

            /// BYTE->unsigned char
            public byte m_btMcuOffLineFlg;

            /// <summary>
            /// The two filler bytes keep the checksum bytes at offsets 12 and 13. Channel number
            /// sits at 8 and the offline flag at 10.
            /// </summary>
            public byte m_btNone_1;

            /// <summary>
            /// The fields total 15 bytes, but the 4-byte command fields give the struct 4-byte
            /// alignment, so Marshal.SizeOf rounds it up to 16.
            /// </summary>
            public byte m_btNone_2;

            /// <summary>
            /// The checksum comes last, after the command, channel, flag and fillers.
            /// </summary>
            public byte m_btCheckSum1;

            public byte m_btCheckSum2;
        }
        #endregion

        #region MP_MCU_OFF_LINE_MODE_CMD
        /// <summary>
        /// Header at offset 0 and body at offset 4, so the marshaled frame is 20 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_MCU_OFF_LINE_MODE_CMD
        {
            /// MP_HEADER_PRO7->MP_HEADER_PRO7
            public MP_HEADER_PRO7 header;

            /// MP_MCU_OFF_LINE_MODE->MP_MCU_OFF_LINE_MODE
            public MP_MCU_OFF_LINE_MODE m_MCU_Offline;
        }
        #endregion

        #region MP_ASSIGN_FEEDBACK
        /// <summary>
        /// Four filler bytes sit between the second multi-pack field and the assign data, keeping
        /// the assign data away from the second field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_ASSIGN_FEEDBACK
        {
            /// MCU_COMMAND->MCU_COMMAND
            public MCU_COMMAND m_dwCmd;

            /// DWORD->unsigned int
            public uint m_dwCmd_Extend;

            /// ST_MultPack_SecondField->ST_MultPack_SecondField
            public ST_MultPack_SecondField m_stMSecondField;

            /// BYTE->unsigned char
            public byte m_btNone_11;

            /// BYTE->unsigned char
            public byte m_btNone_12;

            /// BYTE->unsigned char
            public byte m_btNone_13;

            /// BYTE->unsigned char
            public byte m_btNone_14;

            /// St_Assign->St_Assign
            public St_Assign m_st_Assign;

            /// BYTE->unsigned char
            public byte m_btCheckSum1;

            /// BYTE->unsigned char
            public byte m_btCheckSum2;
        }
        #endregion

        #region MP_MULT_PACK_HEADER
        /// <summary>
        /// Only the leading part of a multi-packet frame is defined here: the 4-byte header, then
        /// the command and extension at offsets 4 and 8, then the pack bookkeeping. There are no
        /// checksum fields, so the payload and checksum are handled outside this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_MULT_PACK_HEADER
        {
            /// <summary>
            /// The base header comes first, so the MCU command starts at offset 4.
            /// </summary>
            public MP_HEADER_PRO7 m_baseHeader;

            /// MCU_COMMAND->MCU_COMMAND
            public MCU_COMMAND m_dwCmd;

            /// DWORD->unsigned int
            public uint m_dwCmd_Extend;

            /// MP_MULT_PACK_HEADER->_MP_MULT_PACK_HEADER
            public ST_Unsafe_MultPack m_stMPack;

        }
        #endregion

        #region MP_INDEPENDENT_ACTIONSWITCH_CONTENT
        /// <summary>
        /// Offsets: channel 0, total 2, calibration board 4, two filler bytes 5 to 6, on-switch 7,
        /// operate type 8, battery module 9, COM module 10, filler 11. That gives 12 bytes with
        /// 2-byte alignment and no hidden padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public unsafe struct MP_INDEPENDENT_ACTIONSWITCH_CONTENT
        {
            /// WORD->unsigned short
            public UInt16 m_wChannelNumber;

            /// unsigned shortt
            public UInt16 m_wTotalChannelNumber;

            /// BYTE->unsigned char，校准板通道号
            public Byte m_bCaliBoard;

            /// BYTE[2]
            public fixed byte m_btNone_11[2];

            /// BYTE->unsigned char
            public Byte m_btOnSwitch;
         
            ///新增操作类型参数，控制控制板
            public Byte m_ucBoardOperateType;

            ///新增电池模拟功能，用于控制BatteryModule
            public Byte m_ucBattery_Module;

            /// <summary>
            /// One switch byte per module, like the battery module byte before it. The struct ends
            /// with the filler byte that completes the 12 bytes.
            /// </summary>
            public Byte m_ucCOM_Module;

            /// BYTE->unsigned char
            public Byte m_btNone_12;

        }
        #endregion

        #region MP_INDEPENDENT_ACTION_CONTENT
        // MP_INDEPENDENT_ACTION_CONTENT
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_INDEPENDENT_ACTION_CONTENT
        {
            /// WORD->unsigned short
            public UInt16 m_wChannelNumber;

            /// unsigned shortt
            public UInt16 m_wTotalChannelNumber;

            /// unsigned shortt
            public UInt16 m_wStep_ID;

            /// <summary>
            /// The four 16-bit fields fill offsets 0 to 7 ahead of the control data.
            /// </summary>
            public UInt16 m_w41;

            /// ST_STEPCONTROL_DATA->ST_STEPCONTROL_DATA
            public ST_STEPCONTROL_DATA m_st_CtrlData;

            /// IA_INFO->IA_INFO
            public IA_INFO m_IAInfo;

            /// BYTE->unsigned char
            public Byte m_btAutoCali;

            /// BYTE->unsigned char
            public Byte m_btIfResetStepTime;

            /// <summary>
            /// The floats have 4-byte alignment, so Marshal may insert up to 3 padding bytes after
            /// the two single-byte flags, depending on the sizes of the control data and IA info
            /// before them.
            /// </summary>
            public float m_fPreSetStepTime;

            /// <summary>
            /// The voltage clamp pair closes the content; the checksum lives in the enclosing
            /// MP_ACTION_CMD, not here.
            /// </summary>
            public float m_fVclampHigh;

            public float m_fVclampLow;

        }
        #endregion

        #region MP_INDEPENDENT_READDATAORSTATE_CONTENT
        /// <summary>
        /// Offsets: channel 0, total 2, two fillers 4 to 5, read-data flag 6, state flag 7, for 8
        /// bytes in all. The filler is a managed array, so the struct must go through Marshal,
        /// which writes 2 bytes inline for it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_INDEPENDENT_READDATAORSTATE_CONTENT
        {
            /// WORD->unsigned short
            public UInt16 m_wChannelNumber;

            /// unsigned shortt
            public UInt16 m_wTotalChannelNumber;

            /// BYTE[2]
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btNone_11;

            /// BYTE->unsigned char
            public byte m_btIsReadData;

            /// BYTE->unsigned char
            public byte m_btIsState;
        }
        #endregion

        #region MP_INDEPENDENT_READDATAORSTATE_FEEDBACK
        /// <summary>
        /// The first 16 bytes mirror the request with the command and extension prepended. They are
        /// followed by 16 read-value records and the two checksum bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_INDEPENDENT_READDATAORSTATE_FEEDBACK
        {
            /// MCU_COMMAND->MCU_COMMAND
            public MCU_COMMAND m_dwCmd;

            /// DWORD->unsigned int
            public uint m_dwCmd_Extend;

            /// WORD->unsigned short
            public UInt16 m_wChannelNumber;

            /// unsigned shortt
            public UInt16 m_wTotalChannelNumber;

            /// BYTE->unsigned char
            public byte m_btNone_11_1;

            /// BYTE->unsigned char
            public byte m_btNone_11_2;

            /// BYTE->unsigned char
            public byte m_btIsReadData;

            /// BYTE->unsigned char
            public byte m_btIsState;

            /// ST_READDATAORSTATE_VARIABLE[]
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 16)]
            public ST_READDATAORSTATE_VARIABLE[] m_st_Read_Value;

            /// BYTE->unsigned char
            public byte m_btCheckSum1;

            /// BYTE->unsigned char
            public byte m_btCheckSum2;
        }
        #endregion

        #region MP_INDEPENDENT_READ_BOARD_VERSION
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public unsafe struct MP_INDEPENDENT_READ_BOARD_VERSION
        {

            /// <summary>
            /// The request carries the same leading fields as its feedback. The 256 reserved bytes
            /// occupy the place where the feedback returns board information.
            /// </summary>
            public MCU_COMMAND m_dwCmd;

            public uint m_dwCmd_Extend;

            /// UNIT_VER_INFO->UNIT_VER_INFO
            public UNIT_VER_INFO m_unitVerInfo;

            /// <summary>
            /// The board type is one byte, and the 7 reserved bytes after it continue the frame
            /// before the larger reserved block.
            /// </summary>
            public byte m_boardType;

            /// BYTE[7]
            public fixed byte m_reserved[7];

            /// BYTE[256]
            public fixed byte m_reserved2[256];

            /// BYTE->unsigned char
            public byte m_btCheckSum1;

            /// BYTE->unsigned char
            public byte m_btCheckSum2;
        }
        #endregion

        #region MP_INDEPENDENT_READ_BOARD_VERSION_FEEDBACK
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public unsafe struct MP_INDEPENDENT_READ_BOARD_VERSION_FEEDBACK
        {

            /// <summary>
            /// The feedback starts with command and extension, like the request; the board
            /// information follows the board type and the 7 reserved bytes.
            /// </summary>
            public MCU_COMMAND m_dwCmd;

            public uint m_dwCmd_Extend;
            /// UNIT_VER_INFO->UNIT_VER_INFO
            public UNIT_VER_INFO m_unitVerInfo;
            /// <summary>
            /// The reserved bytes here are followed by the board info union instead of the
            /// request's 256-byte block.
            /// </summary>
            public byte m_boardType;

            /// BYTE[7]
            public fixed byte m_reserved[7];
            /// Un_BOARDInfo->Un_BOARDInfo
            public Un_BOARDInfo BoardInfo;

            /// BYTE->unsigned char
            public byte m_btCheckSum1;

            /// BYTE->unsigned char
            public byte m_btCheckSum2;
        }
        #endregion

        //new add for 非扩容通道
        #region MP_ACTION_CMD
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public unsafe struct MP_ACTION_CMD
        {
            /// MP_HEADER_PRO7->MP_HEADER_PRO7
            public MP_HEADER_PRO7 header;

            /// MP_INDEPENDENT_ACTION_CONTENT->MP_INDEPENDENT_ACTION_CONTENT
            public MP_INDEPENDENT_ACTION_CONTENT action;

            /// BYTE[2]
            public fixed byte m_btCheckSum[2];
        }
        #endregion

        //new add for Tyes Read CFG
        #region MP_INDEPENDENT_READ_CFG_CONTENT
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
        public unsafe struct MP_INDEPENDENT_READ_CFG_CONTENT
        {
            /// BYTE[2]
            private fixed byte m_btNone_11[2];
        }
        #endregion

        #region MP_GET_DEBUG_DATA
        /// <summary>
        /// Offsets: command 0, extension 4, source address 8, length 12, data type 16, filler 17,
        /// checksums 18 to 19, for 20 bytes with no padding.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public struct MP_GET_DEBUG_DATA
        {
            /// MCU_COMMAND->MCU_COMMAND
            public MCU_COMMAND m_dwCmd;

            /// DWORD->unsigned int
            public uint m_dwCmd_Extend;

            /// DWORD->unsigned int
            public uint m_src_addr;

            /// DWORD->unsigned int
            public uint m_src_addr_len;

            /// BYTE->unsigned char
            public byte m_src_data_type;

            /// BYTE->unsigned char
            public byte m_btNone_11;

            /// BYTE->unsigned char
            public byte m_btCheckSum1;

            /// BYTE->unsigned char
            public byte m_btCheckSum2;
        }
        #endregion

        #region MP_GET_DEBUG_DATA_CMD
        /// <summary>
        /// A 4-byte header plus the 20-byte debug body, so the frame is 24 bytes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public struct MP_GET_DEBUG_DATA_CMD
        {
            /// MP_HEADER_PRO7->MP_HEADER_PRO7
            public MP_HEADER_PRO7 header;

            /// MP_GET_DEBUG_DATA->MP_GET_DEBUG_DATA
            public MP_GET_DEBUG_DATA m_debugData;
        }
        #endregion

        #region MP_GET_DEBUG_DATA_FEEDBACK
        /// <summary>
        /// Offsets: command 0, extension 4, address 8, length 12, data type 16, error code 17,
        /// filler word 18, data 20 to 1419, filler word 1420, checksums 1422 to 1423, for 1424
        /// bytes. The data block holds 1400 bytes whatever m_src_addr_len says, so copies out of it
        /// must be bounded by both values.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public unsafe struct MP_GET_DEBUG_DATA_FEEDBACK
        {
            /// MCU_COMMAND->MCU_COMMAND
            public MCU_COMMAND m_dwCmd;

            /// DWORD->unsigned int
            public uint m_dwCmd_Extend;

            /// DWORD->unsigned int
            public uint m_src_addr;

            /// DWORD->unsigned int
            public uint m_src_addr_len;

            /// BYTE->unsigned char
            public byte m_src_data_type;

            /// BYTE->unsigned char
            public byte m_error_code;

            /// WORD->unsigned short
            public ushort m_wNone_21;

            /// BYTE[1400]
            public fixed byte m_btPackData[1400];

            /// WORD->unsigned short
            public ushort m_wNone_22;

            /// BYTE->unsigned char
            public byte m_btCheckSum1;

            /// BYTE->unsigned char
            public byte m_btCheckSum2;
        }
        #endregion

        #region MP_REPORT_CANBMS_Data
        /// <summary>
        /// Here the two checksum bytes and two fillers come right after command and extension, at
        /// offsets 8 to 11, ahead of the pack and CAN data rather than at the end.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public struct MP_REPORT_CANBMS_Data
        {
            /// MCU_COMMAND->MCU_COMMAND
            public MCU_COMMAND m_dwCmd;

            /// DWORD->unsigned int
            public uint m_dwCmd_Extend;

            /// BYTE->unsigned char
            public byte m_wCheckSum_1;

            /// BYTE->unsigned char
            public byte m_wCheckSum_2;

            /// BYTE->unsigned char
            public byte m_wNone_1;

            /// BYTE->unsigned char
            public byte m_wNone_2;

            /// ST_MultPack_RptData->ST_MultPack_RptData
            public ST_MultPack m_stMPack;

            /// ST_CANBMS_RptData->ST_CANBMS_RptData
            public ST_CANBMS_RptData m_CANData;
        }
        #endregion

        #region MP_AllIVMap_EXPENDABLE_CHN_HEAD
        //服务器->MCU 辅助通道和IV通道映射关系(expendable)
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_AllIVMap_EXPENDABLE_CHN_HEAD
        {
            /// <summary>
            /// A 4-byte count heading the expendable IV map.
            /// </summary>
            public UInt32 m_TotalIn_AllIVMap;
        }
        #endregion

        #region MP_READ_DCDC_SYS_STATE
        // v2.1.0 上位机 读取DCDC各模块状态数据
        /* 2p,9bytes(CMD+Extend+MineType*9bytes+checkSum*2bytes) */
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_READ_DCDC_SYS_STATE
        {
            /// <summary>
            /// The command is a plain UInt32 here rather than MCU_COMMAND. The width is the same,
            /// but assigning CMD_READ_DCDC_SYS_STATE needs an explicit cast. The struct marshals to
            /// 12 bytes: 4 + 4 + 2 + 2.
            /// </summary>
            public UInt32 m_dwCmd;
            public UInt32 m_dwCmd_Extend;
            //check 
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btNone_11;

            //check
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btCheckSum;
        }
        #endregion

        #region MP_READ_DCDC_SYS_STATE_FEEDBACK
        // v2.1.0 MCU 返回的DCDC各模块状态数据，Bit=CMD_REPORT_WRITE_FRAM
        /* MCU(1p)->S(16p,75bytes) */
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_READ_DCDC_SYS_STATE_FEEDBACK
        {
            /// <summary>
            /// 16 inline state records follow command and extension, then a 16-bit
            /// monitor-connection word and two checksum bytes.
            /// </summary>
            public UInt32 m_dwCmd;
            public UInt32 m_dwCmd_Extend;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 16)]
            public ST_DCDC_State[] m_ReadDCDCSysState;

            /// <summary>
            /// This word sits after the last of the 16 state records, so its offset moves if
            /// ST_DCDC_State changes size.
            /// </summary>
            public UInt16 m_wMonitorSysConnect;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btCheckSum;
        }
        #endregion

        #region MP_READ_DCDC_SYS_RECORD_ERRORS
        // v2.1.0 上位机 读取DCDC各模块存储的错误数据
        /* 2p,181bytes(CMD+Extend+MineType*58bytes+checkSum*2bytes) */
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_READ_DCDC_SYS_RECORD_ERRORS
        {

            // v2.3.0  新的上位机发 读取DCDC各模块状态数据
            /* 2p,9bytes(CMD+Extend+MineType*9bytes+checkSum*2bytes) */
            public UInt32 m_dwCmd;
            /// <summary>
            /// The layout matches MP_READ_DCDC_SYS_STATE exactly, 12 bytes. Only the command value,
            /// CMD_READ_DCDC_RECORD_ERROR, tells the two requests apart.
            /// </summary>
            public UInt32 m_dwCmd_Extend;
            //check 
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btNone_11;

            //check
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btCheckSum;
        }
        #endregion

        #region MP_READ_DCDC_SYS_RECORD_ERRORS_FEEDBACK
        // v2.1.0 MCU 返回的DCDC各模块存储的错误数据，Bit=CMD_RC_CMDRESEND
        /* MCU(2p,174bytes)->S(20p,174bytes) */
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_READ_DCDC_SYS_RECORD_ERRORS_FEEDBACK
        {
            /// <summary>
            /// Like the state feedback, but it carries 160 error records instead of 16 state
            /// records.
            /// </summary>
            public UInt32 m_dwCmd;
            public UInt32 m_dwCmd_Extend;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 160)]
            public ST_DCDC_Error[] m_DCDCSysErrors;

            /// <summary>
            /// Placed after the 160 error records; it precedes the checksum.
            /// </summary>
            public UInt16 m_wMonitorSysConnect;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] m_btCheckSum;
        }
        #endregion

        #region MP_IVUnit4AuxMap_EXPENDABLE_CHN_HEAD
        //服务器->MCU 辅助通道和IV通道映射关系(expendable)
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_IVUnit4AuxMap_EXPENDABLE_CHN_HEAD
        {
            /// <summary>
            /// Together with the following 16-bit field, this header is 4 bytes.
            /// </summary>
            public UInt16 m_u16ChannelCount;    //当前结构体内含有的处理了的IV通道数
            public UInt16 m_uAuxMapState;       //AuxMap状态，用于反馈辅助组状态
        }
        #endregion

        #region MP_BATCH_GROUP_EXPENDABLE_CHN_HEAD
        //服务器->MCU batch命令
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MP_BATCH_GROUP_EXPENDABLE_CHN_HEAD
        {
            /// <summary>
            /// Offsets: group counter 0, booster level 2, reserved 3, for 4 bytes.
            /// </summary>
            public Int16 m_GroupCounter;    //0(ForControl)/1(ForAuxiliary)

            public byte m_BoosterLevel;     //boost倍数/级数

            /// <summary>
            /// The field is private, so only code inside the struct can set it; a default instance
            /// marshals it as zero.
            /// </summary>
            private byte m_reserved;
        }
        #endregion

        #region MP_READ_RTCSMOOTHCALIB
        //RTC平滑校准工具逻辑之读取CALP的值
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public unsafe struct MP_READ_RTCSMOOTHCALIB
        {
            /// <summary>
            /// Offsets: command 0, extension 4, reserved 8 to 17, checksums 18 to 19, for 20 bytes
            /// with no padding.
            /// </summary>
            public MCU_COMMAND m_dwCmd;                 //指令
            public UInt32 m_dwCmd_Extend;               //指令扩展段
            public fixed byte reserved[10];             //保留段

            //发送端接收端这两个字段必须得有，但是发送端不需要填写该字段的内容，接收端需要读取，最后计算checksum
            public Byte checkSum1;
            public Byte checkSum2;
        }
        #endregion

        #region MP_READ_RTCSMOOTHCALIB_FEEDBACK
        //RTC平滑校准工具逻辑之读取CALP的值
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public unsafe struct MP_READ_RTCSMOOTHCALIB_FEEDBACK
        {
            public MCU_COMMAND m_dwCmd;                 //指令
            public UInt32 m_dwCmd_Extend;               //指令扩展段

            /// <summary>
            /// Offsets: command 0, extension 4, reserved1 8, CALP 9, CALM 10.
            /// </summary>
            public Byte reserved1;                      //reserved
            public Byte CALPReg;                        //读出的CALP的值
            public Byte CALMReg;                        //读出的CALM的值
            /// <summary>
            /// This 16-bit field needs 2-byte alignment, so one padding byte is placed at offset 11
            /// and result lands at 12 to 13.
            /// </summary>
            public UInt16 result;                        //读出的top_val的值

            /// <summary>
            /// After the padding, the reserved block spans offsets 14 to 19.
            /// </summary>
            public fixed byte reserved[6];              //保留段

            //发送端接收端这两个字段必须得有，但是发送端不需要填写该字段的内容，接收端需要读取，最后计算checksum
            public Byte checkSum1;
            /// <summary>
            /// The checksums end at offset 21, and 4-byte alignment pads the struct to 24 bytes, so
            /// this feedback marshals 4 bytes larger than the 20-byte request even though both
            /// declare 22 bytes of fields.
            /// </summary>
            public Byte checkSum2;
        }
        #endregion
    }
}
