/*
 * StringSize returns the decimal digit count of a non-negative int as one plus the index of the
 * first SizeNumber bound it does not exceed, so 123 gives 3.
 */
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static partial class CUtil
    {
        private static readonly int[] SizeNumber = new int[] { 9, 99, 999, 9999, 99999, 999999, 9999999, 99999999, 999999999, int.MaxValue };

        public static int StringSize(int x)
        {
            for (int i = 0; ; i++)
            {
                if (x <= SizeNumber[i])
                    return i + 1;
            }
        }


    }
}
