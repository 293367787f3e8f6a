using System.Collections.Generic;

namespace Framework
{
    /// <summary>
    /// Word filter over a character trie. Keys are matched exactly (ordinal, case kept).
    /// </summary>
    public class TrieFilter
    {
        private class Node
        {
            public Dictionary<char, Node> m_children = new Dictionary<char, Node>();
            /// <summary>The key that ends at this node, or null.</summary>
            public string m_key;
        }

        private Node m_root = new Node();

        public void AddKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            Node node = m_root;
            for (int i = 0; i < key.Length; i++)
            {
                Node next;
                if (!node.m_children.TryGetValue(key[i], out next))
                {
                    next = new Node();
                    node.m_children.Add(key[i], next);
                }
                node = next;
            }
            node.m_key = key;
        }

        public bool HasBadWord(string text)
        {
            return FindOne(text) != null;
        }

        /// <summary>
        /// The first key found, from the earliest position where one starts (the shortest there).
        /// </summary>
        public string FindOne(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            for (int i = 0; i < text.Length; i++)
            {
                Node node = m_root;
                for (int j = i; j < text.Length && node.m_children.TryGetValue(text[j], out node); j++)
                {
                    if (node.m_key != null)
                    {
                        return node.m_key;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Every distinct key found in the text, in the order they are met.
        /// </summary>
        public IEnumerable<string> FindAll(string text)
        {
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(text))
            {
                return result;
            }
            for (int i = 0; i < text.Length; i++)
            {
                Node node = m_root;
                for (int j = i; j < text.Length && node.m_children.TryGetValue(text[j], out node); j++)
                {
                    if (node.m_key != null && !result.Contains(node.m_key))
                    {
                        result.Add(node.m_key);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Masks with c every character of the longest key starting at each position, so
        /// overlapping keys are all masked.
        /// </summary>
        public string Replace(string text, char c)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            char[] chars = text.ToCharArray();
            for (int i = 0; i < text.Length; i++)
            {
                int length = 0;
                Node node = m_root;
                for (int j = i; j < text.Length && node.m_children.TryGetValue(text[j], out node); j++)
                {
                    if (node.m_key != null)
                    {
                        length = j - i + 1;
                    }
                }
                for (int k = i; k < i + length; k++)
                {
                    chars[k] = c;
                }
            }
            return new string(chars);
        }
    }
}
