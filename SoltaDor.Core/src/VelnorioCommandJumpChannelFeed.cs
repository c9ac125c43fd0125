namespace SoltaDor.Core
{
    /// <summary>
    /// 跳通道命令
    /// </summary>
    public class VelnorioCommandJumpChannelFeed : VelnorioCommand
    {
        /// <summary>
        /// 結果
        /// </summary>
        public JUMP_TOKEN Result;

        public int errorChannel ;

        public enum JUMP_TOKEN
        {
            //成功
            CTI_JUMP_SUCCESS = 0x00000000,
            CTI_JUMP_INDEX = 0x00000010,// 16 索引錯誤
            CTI_JUMP_ERROR = 0x00000011, // 17 其他錯誤
            CTI_JUMP_CHANNEL_RUNNING = 0x00000012, // 18 當前通道已經在執行中
            CTI_JUMP_CHANNEL_NOT_CONNECT = 0x00000013, // 19 當前通道沒有跟駕駛人建立實際有效的連接
            CTI_JUMP_SCHEDULE_VALID = 0x00000014, // 20 有效因爲與當前版本不符
            CTI_JUMP_NO_SCHEDULE_ASSIGNED = 0x00000015, // 21 沒有指定通道Schedule
            CTI_JUMP_SCHEDULE_VERSION = 0x00000016,   // 22 Schedule版本錯誤
            CTI_JUMP_POWER_PROTECTED = 0x00000017, // 23 ZERO PowerBox
            CTI_JUMP_RESULTS_FILE_SIZE_LIMIT = 0x00000018, // 24 no diskspace for result file
            CTI_JUMP_STEP_NUMBER = 0x00000019, // 25 too many steps in this UIC file
            CTI_JUMP_NO_CAN_CONFIGURATON_ASSIGNED = 0x0000001A, // 26 No CAN configuration file assigned
            CTI_JUMP_AUX_CHANNEL_MAP = 0x0000001B, // 27 Auxiliary channel groups error
            CTI_JUMP_BUILD_AUX_COUNT = 0x0000001C, // 28 build auxiliary count failed  0x0000001c //
            CTI_JUMP_POWER_CLAMP_CHECK = 0x0000001D, // 29 Check 3 quadrant clamp when starting test
            CTI_JUMP_AI =0x0000001E, // 30 AI channel had set e 0x0000001E  30
            CTI_JUMP_SAFOR_GROUPCHAN = 0x0000001F,  // 31
            CTI_JUMP_BT6000RUNNINGGROUP = 0x00000020, // 32
            CTI_JUMP_CHANNEL_DOWNLOADING_SCHEDULE = 0x00000021,  //33
            CTI_JUMP_DATABASE_QUERY_TEST_NAME_ERROR = 0x00000022, //34
            CTI_JUMP_TEXTNAME_EXITS = 0x00000023,  //35
            CTI_JUMP_GO_STEP = 0x00000024,  //36
            CTI_JUMP_INVALID_PARALLEL = 0x00000025, //37
            CTI_JUMP_SAFETY = 0x00000026, //38
            CTI_JUMP_SECHEDULE_NAME_DIFFERENT = 0x00000027, //39
            CTI_JUMP_BATTERYSIMULATION_NOT_PARALLEL = 0x00000028, //40
            CTI_JUMP_CHANNEL_SUSPENT = 0x00000029,
        }
    }
}
