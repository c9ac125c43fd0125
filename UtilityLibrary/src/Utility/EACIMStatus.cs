namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// ACIM 状态
    /// </summary>
    public enum EACIMStatus : int
    {
        /// <summary>
        /// 空
        /// </summary>
        ACIM_EMPTY = 0,

        /// <summary>
        /// 等待
        /// </summary>
        ACIM_WAIT,

        /// <summary>
        /// 等待阻抗继电器打开
        /// </summary>
        ACIM_WAIT_RELAY_ON,

        /// <summary>
        /// 阻抗测试
        /// </summary>
        ACIM_TEST,

        /// <summary>
        /// 等待阻抗继电器关闭
        /// </summary>
        ACIM_WAIT_RELAY_OFF,

        /// <summary>
        /// 阻抗测试准备
        /// </summary>
        ACIM_READY,

        /// <summary>
        /// 阻抗继电器关闭
        /// </summary>
        ACIR_WAIT_OFF,
    };


}
