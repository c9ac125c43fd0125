namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// A mutable pair of values.
    /// </summary>
    public class CPair<T1, T2>
    {
        public T1 First { get; set; }

        public T2 Second { get; set; }

        public CPair()
        {
        }

        public CPair(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }
    }
}
