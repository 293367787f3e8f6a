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
            foreach ((int start, string key) in Matches(text))
            {
                return key;
            }
            return null;
        }

        /// <summary>
        /// Every distinct key found in the text, in the order they are met.
        /// </summary>
        public IEnumerable<string> FindAll(string text)
        {
            List<string> result = new List<string>();
            foreach ((int start, string key) in Matches(text))
            {
                if (!result.Contains(key))
                {
                    result.Add(key);
                }
            }
            return result;
        }

        /// <summary>
        /// Masks with c every character of every key found, so overlapping keys are all masked.
        /// </summary>
        public string Replace(string text, char c)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            char[] chars = text.ToCharArray();
            foreach ((int start, string key) in Matches(text))
            {
                for (int k = start; k < start + key.Length; k++)
                {
                    chars[k] = c;
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// Each key in the text with the position it starts at, by position and then by length.
        /// </summary>
        private IEnumerable<(int, string)> Matches(string text)
        {
            for (int i = 0; text != null && i < text.Length; i++)
            {
                Node node = m_root;
                for (int j = i; j < text.Length && node.m_children.TryGetValue(text[j], out node); j++)
                {
                    if (node.m_key != null)
                    {
                        yield return (i, node.m_key);
                    }
                }
            }
        }
    }
}
