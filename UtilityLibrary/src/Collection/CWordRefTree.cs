/*
 * Counts how often each sequence of words was added, storing the sequences as a tree of word
 * nodes. Each node's RefCount is the number of added sequences that pass through it. AddRef walks
 * or creates the path and increments every node on it, and Contains walks it and returns the last
 * node's count. RemoveRef decrements along the path, cutting off the first node that drops to zero
 * together with everything below it. Print renders the tree as indented lines with box-drawing
 * connectors.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection
{
	public class CWordRefTree
	{
        /// <summary>
        /// Used for the root and the child dictionaries.
        /// </summary>
        private readonly IEqualityComparer<string> m_comparer;

        public int RootCount => m_root.Count;

        public CWordRefTree() 
            : this(EqualityComparer<string>.Default)
        {
        }

        private Dictionary<string, CNode> m_root = new Dictionary<string, CNode>();

        public CWordRefTree(IEqualityComparer<string> comparer)
        {
            m_comparer = comparer;
            m_root = new Dictionary<string, CNode>(comparer);
        }

        public void AddRef(IEnumerable<string> key)
        {
            CNode last = null;
            foreach (var word in key)
            {
                if (last == null)
                {
                    if (!m_root.TryGetValue(word, out var childNode))
                    {
                        childNode = new CNode(word, m_comparer);
                        m_root.Add(word, childNode);
                    }

                    last = childNode;
                    ++last.RefCount;
                }
                else
                {
                    last = AddItem(word, last);
                    ++last.RefCount;
                }
            }
        }

        public void Clear()
        {
            m_root.Clear();
        }

        /// <summary>
        /// Returns the number of added sequences that start with key; e.g. after AddRef(a,b) and
        /// AddRef(a,c), Contains(a) is 2, Contains(a,b) is 1, and Contains(a,d) or an empty key
        /// gives 0.
        /// </summary>
        public int Contains(IEnumerable<string> key)
        {
            CNode last = null;
            foreach (var word in key)
            {
                if (last == null)
                {
                    if (!m_root.TryGetValue(word, out var childNode))
                    {
                        return 0;
                    }

                    last = childNode;
                }
                else if (!last.Children.TryGetValue(word, out last))
                    return 0;
            }

            return last?.RefCount ?? 0;
        }

        /// <summary>
        /// A node that reaches zero has no sequence passing through it, so its whole subtree is
        /// removed at once and the nodes below it are not decremented.
        /// </summary>
        public void RemoveRef(IEnumerable<string> key)
        {
            var it = key.GetEnumerator();
            if (!it.MoveNext())
                return;

            if (!m_root.TryGetValue(it.Current, out var childNode))
                return;

            --childNode.RefCount;
            if (childNode.RefCount == 0)
            {
                m_root.Remove(childNode.Key);
            }
            else
            {
                while (it.MoveNext())
                {
                    if (!childNode.Children.TryGetValue(it.Current, out var nextNode))
                         return;

                    --nextNode.RefCount;
                    if (nextNode.RefCount == 0)
                    {
                        childNode.Children.Remove(nextNode.Key);
                        return;
                    }

                    childNode = nextNode;
                }
            }
        }

        /// <summary>
        /// Recursive form of the same walk: it decrements the child that matches the next word,
        /// recurses into it, and afterwards removes that child if its count is zero.
        /// </summary>
        private void RemoveItem(IEnumerator<string> it, CNode node)
        {
            if (!it.MoveNext())
                return;

            if (!node.Children.TryGetValue(it.Current, out var childNode))
                return;

            --childNode.RefCount;

            RemoveItem(it, childNode);

            if (childNode.RefCount != 0)
                return;

            node.Children.Remove(childNode.Key);
        }

        /// <summary>
        /// Returns the child for key, creating it with a count of zero; the caller does the
        /// increment.
        /// </summary>
        private CNode AddItem(string key, CNode node)
        {
            if (!node.Children.TryGetValue(key, out var childNode))
            {
                childNode = new CNode(key, m_comparer);
                node.Children.Add(key, childNode);
            }

            return childNode; 
        }

        public void Print(StringBuilder sb)
        {
            var it = m_root.GetEnumerator();
            if (!it.MoveNext()) 
                return;

            var first = it.Current.Value;
            // Reads one entry ahead so that the final sibling is drawn with the closing corner
            // instead of a tee.
            while (true)
            {
                if (!it.MoveNext()) 
                {
                    PrintNode(sb, first, "", true);
                    break;
                }

                PrintNode(sb, first, "", false);
                first = it.Current.Value;
            }
        }

        private void PrintNode(StringBuilder sb, CNode node, string prefix, bool last)
        {
            sb.Append(prefix);
            if (last)
            {
                sb.Append("└ ");
                // Children continue the vertical bar only under a sibling that is not last, so
                // finished branches leave blank space in the indentation.
                prefix += "  ";
            }
            else
            {
                sb.Append("├ ");
                prefix += "│ ";
            }

            sb.Append(node.Key);

            var it = node.Children.GetEnumerator();
            if (!it.MoveNext()) 
            {
                // Counts appear only on leaves, and only above 1; e.g. a leaf whose sequence was
                // added twice prints as "b use:2".
                if (node.RefCount > 1)
                {
                    sb.Append(string.Format(" use:{0}",node.RefCount));
                }
                sb.AppendLine();
                return;
            }
            sb.AppendLine();

            var first = it.Current.Value;
            while (true)
            {
                if (!it.MoveNext()) 
                {
                    PrintNode(sb, first, prefix, true);
                    break;
                }

                PrintNode(sb, first, prefix, false);
                first = it.Current.Value;
            }
        }

        protected class CNode
		{
            public string Key { get; private set; }

            public Dictionary<string, CNode> Children { get; private set; }
            public int RefCount { get; set; }

            /// <summary>
            /// A null comparer gives the children default string equality.
            /// </summary>
            public CNode(string key, IEqualityComparer<string> comparer)
            {
                Key = key;
                if (comparer == null)
                    Children = new Dictionary<string, CNode>();
                else
                    Children = new Dictionary<string, CNode>(comparer);
            }
        }
    }
}
