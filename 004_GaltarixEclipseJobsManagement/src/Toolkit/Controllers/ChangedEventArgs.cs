namespace Galtarix.Eclipse.Toolkit.Controllers
{
    public class ChangedEventArgs : System.EventArgs { }
}
