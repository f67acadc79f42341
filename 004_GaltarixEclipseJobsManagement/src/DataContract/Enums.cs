namespace Galtarix.Eclipse.DataContract
{
    public enum BatchHeaderState { Unknown, Unavailable, Ready, Indexing, Verifying, ReadyForExport }
    public enum RoleType { Administrator, ScanOperator, IndexOperator, QAOperator, Viewer, Index, EclipseExport, NewBatch_Verification, NewBatch_QCVerification }
}
