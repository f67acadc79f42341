namespace Galtarix.Eclipse.Tools
{
    public class UndoRedoManager { }
}
