namespace Galtarix.Eclipse.Scripting.NetScript
{
    public interface INetScriptGenerator { }
}
