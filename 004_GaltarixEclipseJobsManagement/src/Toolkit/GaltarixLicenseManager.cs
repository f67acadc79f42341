namespace Galtarix.Eclipse.Toolkit
{
    public class GaltarixLicenseManager { }
}
