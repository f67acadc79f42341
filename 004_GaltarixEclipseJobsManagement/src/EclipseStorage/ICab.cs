namespace Galtarix.Eclipse.EclipseStorage
{
    public interface ICab { }
}
