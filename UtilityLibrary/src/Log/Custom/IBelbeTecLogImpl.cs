/*
 * Exposes a read-only CBelbeTecLog instance through the Log property for implementers.
 */
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Custom
{
    public interface IBelbeTecLogImpl
    {
		CBelbeTecLog Log { get; }
	}
}
