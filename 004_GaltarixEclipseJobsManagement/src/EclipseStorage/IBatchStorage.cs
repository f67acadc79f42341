namespace Galtarix.Eclipse.EclipseStorage
{
    public interface IBatchStorage { }
}
