/*
 * Holds one key and one value in public fields, set through the constructor or directly.
 */
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection
{
    class CCacheItem<K, V>
    {
        public K key;
        public V value;

        public CCacheItem()
        {
        }

        public CCacheItem(K _k, V _v)
        {
            key = _k;
            value = _v;
        }
    }
}
