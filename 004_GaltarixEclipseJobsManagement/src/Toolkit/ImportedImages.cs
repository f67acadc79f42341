namespace Galtarix.Eclipse.Toolkit
{
    public class ImportedImages { }
}
