namespace Galtarix.Eclipse.Toolkit
{
    public class DeserializationVersionMismatchException : System.Exception { }
}
