/*
 * Describes one list column: Name is the display name callers ask for, InternalName the name used
 * in queries and batch updates, and DataType the .NET type chosen for the column's kind.
 * Constructors given no internal name use Name for both; the empty constructor gives blank names,
 * no type and Blob false.
 */
using System;

namespace CreateInstaller.Database {
  public class Field {
    public readonly string Name;
    public readonly string InternalName;
    public readonly Type DataType;
    internal readonly bool Blob;

    public Field() : this("", null, 0, false) {}

    public Field(string name, Type dataType) {
      Name = InternalName = name;
      DataType = dataType;
    }

    public Field(string name, string internalName, Type dataType) {
      Name = name;
      InternalName = internalName;
      DataType = dataType;
    }

    public Field(string name, Type dataType, long size, bool blob) {
      Name = InternalName = name;
      DataType = dataType;
      Blob = blob;
    }

    public override string ToString() {
      return Name;
    }
  }
}
