namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// A file object saved through CINIParser.BelbeTecFileWriteObject, stamped with the UUID of the
    /// application that wrote it.
    /// </summary>
    public interface IBaseBelbeTecFile : IUUID
    {
    }
}
