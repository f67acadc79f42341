namespace Galtarix.Eclipse.EclipseStorage
{
    public class DefaultIndexValue { }
}
