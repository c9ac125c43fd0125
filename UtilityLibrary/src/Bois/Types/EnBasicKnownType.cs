namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Bois.Types
{
    /// <summary>
    /// Used to represent a basic known type, beside <see cref="EnComplexKnownType"/>.
    /// </summary>
    public enum EnBasicKnownType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown,
    }
}
