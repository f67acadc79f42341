namespace Galtarix.Eclipse.Toolkit
{
    public interface IPageOutputConverter { }
}
