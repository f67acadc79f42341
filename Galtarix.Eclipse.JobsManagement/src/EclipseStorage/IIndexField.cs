/*
 * Marker interface for an index field; it declares no members.
 */
namespace Galtarix.Eclipse.EclipseStorage
{
    public interface IIndexField { }
}
