namespace Galtarix.Eclipse.EclipseStorage
{
    public class Cab : ICab { }
}
