namespace Galtarix.EclipseModule
{
    /// <summary>
    /// An index field as a validation script and the release host see it: its name and the SQL
    /// type, size, precision and scale under which its values are released.
    /// </summary>
    public interface IndexField
    {
        string Name { get; }

        int SqlType { get; }

        int Length { get; }

        int NumericPrecision { get; }

        int NumericScale { get; }
    }
}
