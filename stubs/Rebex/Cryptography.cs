// Stand-in for Rebex (a paid library, not to be used): MainForm.cs names the namespace
// Rebex.Security.Cryptography but none of its types, so it only has to exist.
namespace Rebex.Security.Cryptography
{
    internal static class NamespaceMarker
    {
    }
}
