namespace SoltaDor.Core
{
    /// <summary>
    /// 繼續通道命令
    /// </summary>
    public class VelnorioCommandResumChanneleFeed : VelnorioCommand
    {
        /// <summary>
        /// 結果
        /// </summary>
        public RESUME_TOKEN Result;

        public enum RESUME_TOKEN
        {
            //成功
            RESUME_SUCCESS = 0x00000000,

            RESUME_INDEX = 0x00000010,// 16 索引錯誤

            RESUME_ERROR = 0x00000011, // 17 其他錯誤

            RESUME_CHANNEL_RUNNING = 0x00000012, // 18 當前通道已經在執行中

            RESUME_CHANNEL_NOT_CONNECT = 0x00000013, // 19 當前通道沒有跟駕駛人建立實際有效的連接

            RESUME_SCHEDULE_VALID = 0x00000014, // 20 有效因爲與當前版本不符

            RESUME_NO_SCHEDULE_ASSIGNED = 0x00000015, // 21 沒有指定通道Schedule

            RESUME_SCHEDULE_VERSION = 0x00000016,   // 22 Schedule版本錯誤

            RESUME_POWER_PROTECTED = 0x00000017, // 23 ZERO PowerBox

            RESUME_RESULTS_FILE_SIZE_LIMIT = 0x00000018, // 24 no diskspace for result file

            RESUME_STEP_NUMBER = 0x00000019, // 25 too many steps in this UIC file

            RESUME_NO_CAN_CONFIGURATON_ASSIGNED = 0x0000001A, // 26 No CAN configuration file assigned


            RESUME_AUX_CHANNEL_MAP = 0x0000001B, // 27 Auxiliary channel groups error
            RESUME_BUILD_AUX_COUNT= 0x0000001C, // 28 build auxiliary count failed  0x0000001c //

            RESUME_POWER_CLAMP_CHECK = 0x0000001D, // 29 Check 3 quadrant clamp when starting test

            RESUME_AI =0x0000001E, // 30 AI channel had set e 0x0000001E  30

            RESUME_SAFOR_GROUPCHAN = 0x0000001F,  // 31

            RESUME_BT6000RUNNINGGROUP = 0x00000020, // 32

            RESUME_CHANNEL_DOWNLOADING_SCHEDULE = 0x00000021,  //33

            RESUME_DATABASE_QUERY_TEST_NAME_ERROR = 0x00000022, //34

            RESUME_NO_TEST_NAME = 0x00000023,

            RESUME_LOAD_RESUME = 0x00000024,

            RESUME_MAX_MULTIPLE_RESULT = 0x00000025,

            CTI_RESUME_SAFETY = 0x00000026, 

            CTI_RESUME_BATTERYSIMULATION_NOT_PARALLEL = 0x00000027,
            CTI_RESUME_CHANNEL_SUSPENT = 0x00000028,

        }



    

    }

   



}
