/*
 * Declares a job that exposes its index fields and finds a batch by its name.
 */
namespace Galtarix.Eclipse.EclipseStorage
{
    public interface IJob { IIndexField[] IndexFields { get; } IBatch GetBatch(string batchName); }
}
