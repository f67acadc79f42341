namespace Galtarix.Eclipse.CommonException
{
    public enum ReleaseExceptionEnum { UnknownScript, ReleaseScriptCantBeFound }
    public enum JobExceptionEnum { JobNotFound, JobNotEmpty, JobNameEmpty, JobAlreadyExists, Existing, NonExisting, ScanStatusErrNoSources, ScanStatusFailure }
    public enum JobExceptionParamEnum { JobName }
    public enum BatchExceptionEnum { UnknownBatch, NoMorePossibleBatchNames }
    public enum BatchExceptionParamEnum { BatchName, JobName }
    public enum DocumentExceptionEnum { DOCUMENT_IS_ABSENT }
    public enum DocumentExceptionParamEnum { DocNumber, ExceptionMessage }
    public enum ImageExceptionEnum { PASTE_TIF }
    public enum ImageExceptionParamEnum { ParamIndex }
    public enum IndexingExceptionEnum { eIndexFieldNotRecognized }
    public enum IndexingExceptionParamEnum { ParamFieldID }
    public enum ValidationScriptExceptionEnum { Save_Fail }
    public enum ValidationScriptExceptionParamEnum { Message }
    public enum ReleaseExceptionParamEnum { JOB, CONNECTOR }
    public enum StorageException { JobDoesNotExist, InvalidBatchDef }
    public enum BatchDefinitionErrors { BatchFileLocked }
}
