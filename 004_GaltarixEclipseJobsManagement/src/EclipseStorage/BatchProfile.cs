namespace Galtarix.Eclipse.EclipseStorage
{
    public class BatchProfile { }
}
