namespace Galtarix.Eclipse.EclipseStorage
{
    public class JobMetaDataArgs { }
}
