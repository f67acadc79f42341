namespace Galtarix.Eclipse.Tools
{
    public class UndoableAction { protected virtual string CreateDescription() { return null; } }
}
