/*
 * Keeps up to a fixed number of key/value pairs and evicts the least recently used pair when a new
 * key arrives at capacity. A dictionary maps each key to its node in a linked list that runs from
 * least recently used at First to most recently used at Last. Every Get, Set or Add places the
 * touched node at Last. Both structures must always hold the same keys, so every removal updates
 * both.
 */
using System.Collections.Generic;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection
{
    public class CCacheTable<K, V>
    {
        private readonly LinkedList<CCacheItem<K, V>> m_list = new LinkedList<CCacheItem<K, V>>();
        private int m_capacity;
        private Dictionary<K, LinkedListNode<CCacheItem<K, V>>> m_cacheMap;
        /// <summary>
        /// Capacity also presizes the dictionary; the optional comparer decides key equality, for
        /// example a case-insensitive string comparer.
        /// </summary>
        public CCacheTable(int _nCapacity = 512, IEqualityComparer<K> _comparer = null)
        {
            m_capacity = _nCapacity;
            if (_comparer != null)
            {
                m_cacheMap = new Dictionary<K, LinkedListNode<CCacheItem<K, V>>>(_nCapacity, _comparer);
            }
            else
            {
                m_cacheMap = new Dictionary<K, LinkedListNode<CCacheItem<K, V>>>(_nCapacity);
            }
        }

        public bool Get(K _key, out V _value)
        {
            LinkedListNode<CCacheItem<K, V>> item;
            if (m_cacheMap.TryGetValue(_key, out item))
            {
                _value = item.Value.value;
                // The same node is unlinked and re-appended rather than replaced, so the node
                // stored in m_cacheMap stays valid.
                m_list.Remove(item);
                m_list.AddLast(item);

                return true;
            }

            _value = default;
            return false;
        }

        public void Set(K _key, V _value)
        {
            if (m_cacheMap.TryGetValue(_key, out var item))
            {
                item.Value.value = _value;
                m_list.Remove(item);
                m_list.AddLast(item);
            }
            else
            {
                Add(_key, _value);
            }

            return;
        }

        /// <summary>
        /// Expects a new key, since a duplicate makes m_cacheMap.Add throw; Set handles keys that
        /// may already exist.
        /// </summary>
        public void Add(K _key, V _value)
        {
            // Eviction happens before insertion: with capacity 2 holding A then B, adding C drops
            // A and leaves B, C.
            if (m_cacheMap.Count >= m_capacity)
            {
                RemoveFirst();
            }

            CCacheItem<K, V> cacheItem = new CCacheItem<K, V>(_key, _value);
            LinkedListNode<CCacheItem<K, V>> node = new LinkedListNode<CCacheItem<K, V>>(cacheItem);
            m_list.AddLast(node);
            m_cacheMap.Add(_key, node);
        }

        public bool Remove(K _key)
        {
            LinkedListNode<CCacheItem<K, V>> item;
            if (m_cacheMap.TryGetValue(_key, out item) == false)
                return false;

            m_list.Remove(item);
            m_cacheMap.Remove(_key);
            return true;
        }

        private void RemoveFirst()
        {
            // Remove from LinkedList
            LinkedListNode<CCacheItem<K, V>> node = m_list.First;
            // First is the least recently used node because every access re-appends at Last.
            m_list.RemoveFirst();

            // Remove from cache
            m_cacheMap.Remove(node.Value.key);
        }
    }
}
