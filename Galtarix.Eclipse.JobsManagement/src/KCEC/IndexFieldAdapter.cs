namespace Galtarix.Eclipse.KCEC.Adapter
{
    /// <summary>
    /// An index field of the job as the release host's setup script sees it: its id, name and the
    /// SQL type, length, precision and scale its values are released as.
    /// </summary>
    public class IndexFieldAdapter
    {
        public int FieldID { get; set; }

        public string Name { get; set; }

        public short Type { get; set; }

        public short FieldTypeLength { get; set; }

        public short FieldTypePrecision { get; set; }

        public short FieldTypeScale { get; set; }
    }
}
