namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    public class OCRZoneInfo { }
}
