using System;

namespace Galtarix.Eclipse.DataContract
{
    /// <summary>
    /// The transaction a storage write belongs to; a standalone program writes outside any.
    /// </summary>
    [Serializable]
    public class TransactionInfo
    {
        public static readonly TransactionInfo Default = new TransactionInfo();
    }
}
