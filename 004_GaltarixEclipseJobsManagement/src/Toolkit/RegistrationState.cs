namespace Galtarix.Eclipse.Toolkit
{
    public class RegistrationState { }
}
