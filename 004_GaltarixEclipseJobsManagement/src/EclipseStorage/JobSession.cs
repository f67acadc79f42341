namespace Galtarix.Eclipse.EclipseStorage
{
    public class JobSession { }
}
