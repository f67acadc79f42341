/*
 * Adds a change event to List<T> by hiding its changing methods. Each new version calls the base
 * method and then raises the event, which carries no details of the change.
 */
using System;
using System.Collections.Generic;

namespace Galtarix.Eclipse.Base
{
    /// <summary>
    /// A list that raises CollectionChanged after every change made through it.
    /// </summary>
    [Serializable]
    public class ObservableList<T> : List<T>
    {
        /// <summary>
        /// The handlers are not serialized, so a deserialized list starts with none.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler CollectionChanged;

        public ObservableList()
        {
        }

        public ObservableList(IEnumerable<T> items) : base(items)
        {
        }

        private void OnCollectionChanged()
        {
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hiding is not overriding: a call made through a List&lt;T&gt; or IList&lt;T&gt;
        /// reference runs the base method and raises nothing.
        /// </summary>
        public new void Add(T item) { base.Add(item); OnCollectionChanged(); }
        public new void AddRange(IEnumerable<T> items) { base.AddRange(items); OnCollectionChanged(); }
        public new void Insert(int index, T item) { base.Insert(index, item); OnCollectionChanged(); }
        public new void InsertRange(int index, IEnumerable<T> items) { base.InsertRange(index, items); OnCollectionChanged(); }
        /// <summary>
        /// The event is raised even when the item was not found and nothing was removed.
        /// </summary>
        public new bool Remove(T item) { bool removed = base.Remove(item); OnCollectionChanged(); return removed; }
        public new void RemoveAt(int index) { base.RemoveAt(index); OnCollectionChanged(); }
        public new void RemoveRange(int index, int count) { base.RemoveRange(index, count); OnCollectionChanged(); }
        public new void Clear() { base.Clear(); OnCollectionChanged(); }
    }
}
