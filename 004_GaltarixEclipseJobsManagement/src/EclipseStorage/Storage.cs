namespace Galtarix.Eclipse.EclipseStorage
{
    public static class Storage { }
}
