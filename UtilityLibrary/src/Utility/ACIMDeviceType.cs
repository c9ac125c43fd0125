namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// 连接ACIM设备结构体
    /// </summary>
    public struct ACIMDeviceType
    {
        /// <summary>
        /// 设备类型
        /// </summary>
        public int DeviceType;

        /// <summary>
        /// 序列号
        /// </summary>
        public int DeviceID;
    }
}
