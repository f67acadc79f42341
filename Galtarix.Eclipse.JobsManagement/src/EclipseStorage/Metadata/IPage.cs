/*
 * Marker interface for a page; it declares no members.
 */
namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    public interface IPage { }
}
