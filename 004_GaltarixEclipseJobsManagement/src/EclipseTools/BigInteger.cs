namespace Galtarix.Eclipse.EclipseTools
{
    public class BigInteger { }
}
