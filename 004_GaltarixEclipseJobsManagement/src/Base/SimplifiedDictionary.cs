namespace Galtarix.Eclipse.Base
{
    public class SimplifiedDictionary<TKey, TValue> : System.Collections.Generic.Dictionary<TKey, TValue> { }
}
