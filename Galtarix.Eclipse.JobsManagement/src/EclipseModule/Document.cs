namespace Galtarix.EclipseModule
{
    /// <summary>
    /// A document as a validation script and the release host see it.
    /// </summary>
    public interface Document
    {
        /// <summary>
        /// The name of the job (document class) the document belongs to.
        /// </summary>
        string ClassName { get; }

        int IndexFieldCount { get; }
    }
}
