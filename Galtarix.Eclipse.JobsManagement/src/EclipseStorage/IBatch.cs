/*
 * Marker interface for a batch; it declares no members.
 */
namespace Galtarix.Eclipse.EclipseStorage
{
    public interface IBatch { }
}
