namespace Galtarix.Eclipse.Toolkit
{
    public class ToolkitException : System.Exception { }
}
