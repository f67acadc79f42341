namespace Galtarix.EclipseModule
{
    /// <summary>
    /// One suggested value of an index field, as a validation script sees it.
    /// </summary>
    public interface SuggestedValue
    {
        /// <summary>
        /// 1-based position in the owning collection.
        /// </summary>
        int OrderNumber { get; }

        string Value { get; set; }
    }
}
