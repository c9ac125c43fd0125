namespace SoltaDor.Core
{
    /// <summary>
    /// 開機通道命令
    /// </summary>
    public class VelnorioCommandStartChannelFeed : VelnorioCommand
    {
        /// <summary>
        /// 結果
        /// </summary>
        public START_TOKEN Result;

        public enum START_TOKEN
        {

            //成功
            CTI_START_SUCCESS = 0x00000000,
            

            CTI_START_INDEX = 0x00000010,// 16 索引錯誤

            CTI_START_ERROR = 0x00000011, // 17 其他錯誤
          
            CTI_START_CHANNEL_RUNNING = 0x00000012, // 18 當前通道已經在執行中
           
            CTI_START_CHANNEL_NOT_CONNECT = 0x00000013, // 19 當前通道沒有跟駕駛人建立實際有效的連接

            CTI_START_SCHEDULE_VALID = 0x00000014, // 20 有效因爲與當前版本不符

            CTI_START_NO_SCHEDULE_ASSIGNED = 0x00000015, // 21 沒有指定通道Schedule

            CTI_START_SCHEDULE_VERSION =0x00000016,   // 22 Schedule版本錯誤

            CTI_START_POWER_PROTECTED = 0x00000017, // 23 ZERO PowerBox

            CTI_START_RESULTS_FILE_SIZE_LIMIT = 0x00000018, // 24 no diskspace for result file

            CTI_START_STEP_NUMBER = 0x00000019, // 25 too many steps in this UIC file

            CTI_START_NO_CAN_CONFIGURATON_ASSIGNED = 0x0000001A, // 26 No CAN configuration file assigned
            CTI_START_AUX_CHANNEL_MAP = 0x0000001B, // 27 Auxiliary channel groups error
            CTI_START_BUILD_AUX_COUNT =0x0000001C, // 28 build auxiliary count failed  0x0000001c //


            CTI_START_POWER_CLAMP_CHECK = 0x0000001D, // 29 Check 3 quadrant clamp when starting test
            CTI_START_AI =0x0000001E, // 30 AI channel had set e 0x0000001E  30
            CTI_START_SAFOR_GROUPCHAN = 0x0000001F,  // 31
            CTI_START_BT6000RUNNINGGROUP = 0x00000020, // 32
            CTI_START_CHANNEL_DOWNLOADING_SCHEDULE = 0x00000021,  //33

            CTI_START_DATABASE_QUERY_TEST_NAME_ERROR = 0x00000022, //34

            CTI_START_TEXTNAME_EXITS = 0x00000023,  //35
            CTI_START_GO_STEP =0x00000024,  //36

            CTI_START_INVALID_PARALLEL =0x00000025, //37
            CTI_START_SAFETY =0x00000026, //38

            CTI_START_SECHEDULE_NAME_DIFFERENT =0x00000027, //39
            CTI_START_BATTERYSIMULATION_NOT_PARALLEL =0x00000028, //40
            CTI_START_CSV_WAIT_TIME =0x00000029, //41

            CTI_START_CHANNEL_SUSPENT = 0x0000002A,
        }
    }
}
