namespace Galtarix.Eclipse.Toolkit.Controllers
{
    public class EclipseController<T> { }
}
