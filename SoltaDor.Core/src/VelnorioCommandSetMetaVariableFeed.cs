namespace SoltaDor.Core
{
    /// <summary>
    /// 呼叫Set Meta Variable命令
    /// </summary>
    public class VelnorioCommandSetMetaVariableFeed : VelnorioCommand
    {
        /// <summary>
        /// 結果
        /// </summary>
        public SET_MV_RESULT Result;

        public enum SET_MV_RESULT
        {
            /// <summary>
            /// 成功
            /// </summary>
            CTI_SET_MV_SUCCESS = 0x00000000,
            /// <summary>
            /// 失敗
            /// </summary>
            CTI_SET_MV_FAILED = 0x00000010,
            /// <summary>
            /// Meta Code不存在 Ver 8.x
            /// </summary>
            CTI_SET_MV_METACODE_NOTEXIST = 0x00000011,
            /// <summary>
            /// 通道沒有啓動 Ver 8.x
            /// </summary>
            CTI_SET_MV_CHANNEL_NOT_STARTED = 0x00000012,

            /// <summary>
            /// Meta Code不存在 Ver 7.1
            /// </summary>
            CTI_SET_MV_METACODE_NOTEXIST_Pro7 = 0x00000013,
        }

    }
}
