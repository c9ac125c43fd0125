/*
 * Gives schedule folders their own type, handing the base path unchanged to CDirCenter.
 */
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.PathUtil
{
    public class CScheduleDirCenter : CDirCenter
    {
        public CScheduleDirCenter(string basePath) : base(basePath) { }
    }
}
