using System.Collections;
using System.Collections.Generic;

namespace Galtarix.Eclipse.KCEC.Adapter
{
    /// <summary>
    /// The index fields handed to the release host's setup script, in job order, each under a
    /// key (its name) that must be unique.
    /// </summary>
    public class IndexFieldsAdapter : IEnumerable<IndexFieldAdapter>
    {
        private readonly List<IndexFieldAdapter> m_Items = new List<IndexFieldAdapter>();
        private readonly Dictionary<string, IndexFieldAdapter> m_ByKey = new Dictionary<string, IndexFieldAdapter>();

        public int Count
        {
            get { return m_Items.Count; }
        }

        public IndexFieldAdapter this[string key]
        {
            get { return m_ByKey[key]; }
        }

        /// <summary>
        /// Throws ArgumentException when the key is already used.
        /// </summary>
        public void Add(IndexFieldAdapter item, string key)
        {
            m_ByKey.Add(key, item);
            m_Items.Add(item);
        }

        public IEnumerator<IndexFieldAdapter> GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
