namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// The look and feel panel's settings; the main form starts with a new one. The panel has
    /// no settings the application reads.
    /// </summary>
    public class LookAndFeelProperties
    {
    }
}
