namespace Galtarix.EclipseModule
{
    /// <summary>
    /// The suggested values of an index field, as a validation script sees them.
    /// </summary>
    public interface SuggestedValues
    {
        int Count { get; }

        /// <summary>
        /// Gets a suggested value by the value object itself or by its 1-based order number.
        /// </summary>
        SuggestedValue this[object vntIndexKey] { get; }

        SuggestedValue Add(object Item);

        void Remove(object vntIndexKey);

        void RemoveAll();
    }
}
