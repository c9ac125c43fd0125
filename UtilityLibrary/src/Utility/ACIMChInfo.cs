namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// ACIM通道信息结构
    /// </summary>
    public struct ACIMChInfo
    {
        /// <summary>
        /// 通道序号
        /// </summary>
        public int ChannelID;

        /// <summary>
        /// 状态（是否结束等）
        /// </summary>
        public int Status;

        /// <summary>
        /// 当前循环
        /// </summary>
        public int Cycle;

        /// <summary>
        /// 当前步
        /// </summary>
        public int Step;
    }
}
