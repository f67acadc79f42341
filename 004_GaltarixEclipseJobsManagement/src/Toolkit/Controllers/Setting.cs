namespace Galtarix.Eclipse.Toolkit.Controllers
{
    public class Setting<T> { }
}
