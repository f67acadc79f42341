namespace Galtarix.Eclipse.Toolkit.Pages
{
    public class BarCodeResult { }
}
