namespace Galtarix.Eclipse.Tools
{
    public class UndoSession { }
}
