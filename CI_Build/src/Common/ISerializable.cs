/*
 * Objects with a type id, label and category, written through TextSerializer and read through
 * TextDeserializer.
 */
using System;

namespace CI_Build.Common {
    public interface ISerializable {
        Guid TypeId { get; }
        string Label { get; }
        string Category { get; }
        ISerializable Deserialize(TextDeserializer reader);
        void Serialize(TextSerializer writer);
    }
}
