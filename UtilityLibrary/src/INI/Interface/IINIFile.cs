/*
 * Contract: implementers receive a CINIParser, a load-or-save flag, and optional section and key
 * names.
 */
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI.Interface
{
    public interface IINIFile
    {
        void DoINI( CINIParser file, bool bIsLoad, string strSection = null, string strKeyName = null );
    }
}
