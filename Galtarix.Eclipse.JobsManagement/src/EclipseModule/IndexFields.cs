using System;
using System.Collections;
using System.Collections.Generic;

namespace Galtarix.EclipseModule
{
    /// <summary>
    /// The index fields of a document or job, in job order, as a validation script and the release
    /// host see them.
    /// </summary>
    public class IndexFields : MarshalByRefObject, IEnumerable<IndexField>
    {
        private readonly List<IndexField> m_IndexFields = new List<IndexField>();

        public int Count
        {
            get { return m_IndexFields.Count; }
        }

        /// <summary>
        /// Gets the index field at a 0-based position.
        /// </summary>
        public IndexField this[int index]
        {
            get { return m_IndexFields[index]; }
        }

        public void Add(IndexField indexField)
        {
            m_IndexFields.Add(indexField);
        }

        public IEnumerator<IndexField> GetEnumerator()
        {
            return m_IndexFields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// A null lease keeps the collection alive while a script holds a remote reference.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
