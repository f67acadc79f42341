namespace Galtarix.Eclipse.CommonException
{
    public static class ExceptionFactory { }
}
