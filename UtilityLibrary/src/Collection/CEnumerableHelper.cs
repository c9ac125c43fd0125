/*
 * Copies any sequence into an array and reports through length how many leading slots hold
 * elements; for a non-collection source the array can be longer than that, so callers must use
 * length, not array.Length. A collection is copied in one step at its exact size. Any other
 * sequence is read once into a buffer that doubles as it fills. Empty input returns the shared
 * empty array with length zero.
 */
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection
{
    public static class CEnumerableHelper
	{
        public static T[] ToArray<T>(System.Collections.Generic.IEnumerable<T> source, out int length)
        {
            if (source is System.Collections.Generic.ICollection<T> collection)
            {
                int count = collection.Count;
                if (count > 0)
                {
                    var array = new T[count];
                    collection.CopyTo(array, 0);
                    length = count;
                    return array;
                }
            }
            else
            {
                using (var en = source.GetEnumerator())
                {
                    if (en.MoveNext())
                    {
                        const int DefaultCapacity = 4;
                        const int MaxArrayLength = 0x7FFFFFC7;
                        var array = new T[DefaultCapacity];
                        array[0] = en.Current;
                        int count = 1;

                        while (en.MoveNext())
                        {
                            if (count == array.Length)
                            {
                                // When the buffer is full it doubles, e.g. from 4 to 8 on the
                                // fifth element. The uint cast also catches a doubling that
                                // overflows to a negative int; such a size is cut back to
                                // MaxArrayLength, or to count + 1 if count has already reached it.
                                int newLength = count << 1;
                                if ((uint)newLength > MaxArrayLength)
                                {
                                    newLength = MaxArrayLength <= count ? count + 1 : MaxArrayLength;
                                }

                                System.Array.Resize(ref array, newLength);
                            }

                            array[count++] = en.Current;
                        }

                        length = count;
                        return array;
                    }
                }
            }
            length = 0;
            return System.Array.Empty<T>();
        }
    }
}
