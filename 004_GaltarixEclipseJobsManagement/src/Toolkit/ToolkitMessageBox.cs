namespace Galtarix.Eclipse.Toolkit
{
    public static class ToolkitMessageBox { }
}
