namespace Galtarix.Eclipse.KCEC.Adapter
{
    /// <summary>
    /// The batch variables the release host's setup script may offer as values to release. The
    /// host's connector asks for none, so there is nothing to offer.
    /// </summary>
    public class VariableInterfaceAdapter
    {
    }
}
