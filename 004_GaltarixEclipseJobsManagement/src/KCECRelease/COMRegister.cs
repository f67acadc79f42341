namespace Galtarix.Eclipse.JobsManagement.KCECRelease
{
    public static class COMRegister { }
}
