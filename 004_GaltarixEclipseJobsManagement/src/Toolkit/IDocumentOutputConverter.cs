namespace Galtarix.Eclipse.Toolkit
{
    public interface IDocumentOutputConverter { }
}
