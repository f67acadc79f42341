namespace Galtarix.Eclipse.Tools
{
    public class CompleteUndoableAction : UndoableAction { }
}
