namespace SoltaDor.Core
{
    /// <summary>
    /// 指定Schedule命令
    /// </summary>
    public class VelnorioCommandAssignScheduleFeed : VelnorioCommand
    {


        /// <summary>
        /// 結果
        /// </summary>
        public ASSIGN_TOKEN Result;

        public enum ASSIGN_TOKEN
        {
            /// <summary>
            /// 成功
            /// </summary>
            CTI_ASSIGN_SUCCESS = 0x00000000,
            /// <summary>
            /// 索引錯誤
            /// </summary>
            CTI_ASSIGN_INDEX = 0x00000010, // 16
            /// <summary>
            /// 其他錯誤
            /// </summary>
            CTI_ASSIGN_ERROR = 0x00000011, // 17
            /// <summary>
            /// 文件名爲空
            /// </summary>
            CTI_ASSIGN_SCHEDULE_NAME_EMPTY_ERROR = 0x00000012, // 18
            /// <summary>
            /// 文件不存在
            /// </summary>
            CTI_ASSIGN_SCHEDULE_NOT_FIND_ERROR = 0x00000013, // 19
            /// <summary>
            /// 當前通道已經在測試
            /// </summary>
            CTI_ASSIGN_CHANNEL_RUNNING_ERROR = 0x00000014, // 20
            /// <summary>
            /// 當前通道已經在下載中
            /// </summary>
            CTI_ASSIGN_CHANNEL_DOWNLOAD_ERROR = 0x00000015, // 21
            /// <summary>
            /// 批處理文件中，指定Schedule
            /// </summary>
            CTI_ASSIGN_BACTH_FILE_OPENED = 0x00000016, // 22
            /// <summary>
            /// 安全漏洞通道
            /// </summary>
            CTI_ASSIGN_SDU_CANNOT_ASSIGN_SCHEDULE = 0x00000017, // 23
            /// <summary>
            /// 保存Schedule文件失敗
            /// </summary>
            CTI_ASSIGN_SDU_SAVE_FAILED = 0x00000018, // 24

        }
    }
}
