namespace Galtarix.Eclipse.EclipseStorage
{
    public interface IJobStorage { }
}
