namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// EBool
    /// </summary>
    public enum EBool : int
    {
        /// <summary>
        /// 空值
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 假值
        /// </summary>
        False,

        /// <summary>
        /// 真值
        /// </summary>
        True,
    };

}
