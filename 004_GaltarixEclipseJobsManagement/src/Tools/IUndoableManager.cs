namespace Galtarix.Eclipse.Tools
{
    public interface IUndoableManager { }
}
