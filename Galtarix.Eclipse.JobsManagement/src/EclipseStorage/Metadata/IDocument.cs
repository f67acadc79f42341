/*
 * Declares a document that returns one of its pages by page number.
 */
namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    public interface IDocument { IPage GetPage(int pageNumber); }
}
