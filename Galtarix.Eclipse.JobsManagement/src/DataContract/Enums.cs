/*
 * The states a batch header can be in; Unknown is 0, the default.
 */
namespace Galtarix.Eclipse.DataContract
{
    public enum BatchHeaderState { Unknown, Unavailable, Ready, Indexing, Verifying, ReadyForExport }
}
