namespace SoltaDor.Core
{
    /// <summary>
    /// 繼續通道命令
    /// </summary>
    public class VelnorioCommandContinueChannelFeed : VelnorioCommand
    {
        /// <summary>
        /// 結果
        /// </summary>
        public CONTINUE_TOKEN Result;

        public enum CONTINUE_TOKEN
        {
            //成功
            CTI_CONTINUE_SUCCESS  = 0x00000000,
            //索引錯誤
            CTI_CONTINUE_INDEX = 0x00000010,  //16
            //其他錯誤
            CTI_CONTINUE_ERROR =  0x00000011, //17
            //當前通道已經在執行中
            CTI_CONTINUE_CHANNEL_RUNNING =  0x00000012, //18
            //當前通道沒有跟駕駛人建立實際有效的連接
            CTI_CONTINUE_CHANNEL_NOT_CONNECT = 0x00000013, //19
            //正在校準中
            CTI_CONTINUE_CHANNEL_CALIBRATING = 0x00000014, //20
            //指令相關當前手動操作
            CTI_CONTINUE_NOT_PAUSE_NORMAL = 0x00000015, //21
            //不安全通道
            CTI_CONTINUE_CHANNEL_UNSAFE = 0x00000016 //22
        }



    

    }
}
