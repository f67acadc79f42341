namespace Galtarix.Eclipse.EclipseStorage
{
    public class LocalScannersSettings { }
}
