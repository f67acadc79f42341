namespace Galtarix.Eclipse.Toolkit.Controllers
{
    public class ControllerState { }
}
