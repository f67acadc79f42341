namespace Galtarix.Eclipse.Scripting.NetScript
{
    public class NetScriptGenerator : INetScriptGenerator { }
}
