/*
 * Contract for objects identified by type id, label and category that are written to and read from
 * text.
 */
using System;

namespace CreateInstaller.Common
{
    public interface ISerializable
    {
        Guid TypeId { get; }
        string Label { get; }
        string Category { get; }
        ISerializable Deserialize(TextDeserializer reader);
        void Serialize(TextSerializer writer);
    }
}
