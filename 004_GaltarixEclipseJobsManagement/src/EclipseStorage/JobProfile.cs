namespace Galtarix.Eclipse.EclipseStorage
{
    public class JobProfile { }
}
