namespace Galtarix.Eclipse.Base
{
    public class ObservableList<T> : System.Collections.Generic.List<T> { }
}
