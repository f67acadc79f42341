namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class ValueChangedArgs : System.EventArgs { }
}
