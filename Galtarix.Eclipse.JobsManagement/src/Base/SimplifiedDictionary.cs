using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Galtarix.Eclipse.Base
{
    /// <summary>
    /// A plain dictionary that can be kept with the document data.
    /// </summary>
    [Serializable]
    public class SimplifiedDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public SimplifiedDictionary()
        {
        }

        protected SimplifiedDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
