namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// 继承UUID
    /// </summary>
    public interface IUUID
    {
        /// <summary>
        /// UUID
        /// </summary> 
        uint UUID { get; set; }
    }
}
