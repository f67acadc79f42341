/*
 * Marker interface with no members; any class may implement it.
 */
namespace Galtarix.Eclipse.Base
{
    public interface IApplication { }
}
