namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    using System;

    /// <summary>
    /// 依附于数据记录器的ACIM设备类型
    ///     从C++ Version 程序中直接翻译而来、少去转换
    /// </summary>
    public enum EATTACHED_ACIM_DEVICE_TYPE : int
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// Velnorio EIS
        /// </summary>
        Velnorio_ACIM = 1,

        /// <summary>
        /// Gamry EIS
        /// </summary>
        Gamry = 2,

        /// <summary>
        /// AutoLab EIS
        /// </summary>
        AutoLab = 3,

        /// <summary>
        /// 最大数量
        /// </summary>
        NUM_OF_ATTACHED_ACIM_DEVICE_TYPE = 4,
    };

}
