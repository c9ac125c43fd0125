namespace SoltaDor.Core
{
    /// <summary>
    /// 给自己发送的序列号是设备的编号,从别人那边发送会回该通道的编号
    /// 但要取得别人的编号Master会回通道的编号,Slave因為只連到Master不能Broadcast所有Channel來找(SN 是Master給對應的Index)
    /// 因為是驅動給予code,code使用enum 32bit,單位double ,因為浮點型所以給double拆成兩個int32轉乘double結果一定會變,不能直接使用
    /// </summary>
    public class VelnorioCommandGetSerialNumberFeed : VelnorioCommand
    {
        public double SerialNum = 0;

        /// <summary>
        /// 結果
        /// </summary>
        public ASSIGN_TOKEN Result;

        public enum ASSIGN_TOKEN
        {
            CTI_GET_SERIAL_SUCCESS = 0x00000000,
            /// <summary>
            /// 其他錯誤
            /// </summary>
            CTI_ASSIGN_ERROR = 0x00000010,

        }
    }
}
