namespace SoltaDor.Core
{
    /// <summary>
    /// 停止通道命令
    /// </summary>
    public class VelnorioCommandStopChannelFeed : VelnorioCommand
    {
        /// <summary>
        /// 結果
        /// </summary>
        public STOP_TOKEN Result;

        public enum STOP_TOKEN
        {
            SUCCESS = 0,
            STOP_INDEX = 16,
            STOP_ERROR = 17,
            STOP_NOT_RUNNING = 18,
            STOP_CHANNEL_NOT_CONNECT = 19
        }
    }
}
