/*
 * Error codes for the exceptions of each area. Each is paired with a ...ParamEnum whose members
 * name the entries of the parameter dictionary passed with the exception, as DiskBatch does with
 * BatchName and JobName.
 */
namespace Galtarix.Eclipse.CommonException
{
    // An exception's ErrorCode is the value of its enum member. Each enum starts at its own
    // thousand, so codes of different enums never meet: (int)BatchExceptionEnum.X never equals a
    // JobExceptionEnum code.

    public enum ReleaseExceptionEnum
    {
        /// <summary>
        /// The members after it count up by one: ReleaseScriptCantBeFound is 1001 and
        /// NotifyActionEventFailed is 1010. Inserting a member in the middle changes the code of
        /// every member after it.
        /// </summary>
        UnknownScript = 1000,
        ReleaseScriptCantBeFound,
        AutoExportWithInvalidImage,
        BatchClassAssociated,
        ErrorUnRegisterConnectorInUse,
        KC_IS_RUNNING,
        EXPRESS_IS_RUNNING,
        CANNOT_OPEN_SETUP_SCREEN,
        RUN_SETUP_DIALOG_FAILED,
        CloseSetupFailed,
        NotifyActionEventFailed
    }

    /// <summary>
    /// Parameter enums start at 0 and serve only as dictionary keys, so their values are not error
    /// codes.
    /// </summary>
    public enum ReleaseExceptionParamEnum { JOB, CONNECTOR, BatchName }

    public enum JobExceptionEnum
    {
        /// <summary>
        /// JobNotFound is 2000, so ScanStatusFailure, the ninth member, is 2008.
        /// </summary>
        JobNotFound = 2000,
        JobNotEmpty,
        JobNameEmpty,
        Existing,
        JobNotExistsOrNoAccess,
        JOB_IS_NOT_OPENED,
        INVALID_JOB_NAME,
        ScanStatusErrNoSources,
        ScanStatusFailure
    }

    public enum JobExceptionParamEnum { JobName }

    public enum BatchExceptionEnum
    {
        /// <summary>
        /// InvalidBatchName, the twelfth member, is 3011, well under the 4000 where document codes
        /// begin.
        /// </summary>
        UnknownBatch = 3000,
        NoMorePossibleBatchNames,
        DuplicatedNewBatchName,
        BatchAlreadyExists,
        BatchCounterAlreadyXhausted,
        BatchNotFound,
        CannotCreateNullBatch,
        BatchMustBeSpecified,
        BatchExceedsDemoVersionLimits,
        BatchHasZeroPages,
        BatchHasInvalidIndexField,
        InvalidBatchName
    }

    public enum BatchExceptionParamEnum { BatchName, JobName, DocumentLimit, PageLimit }

    public enum DocumentExceptionEnum
    {
        DOCUMENT_IS_ABSENT = 4000,
        DocumentIsNotReady,
        DocumentCannotBeSavedAsFile,
        eDiskDocumentCurrentIsNull
    }

    public enum DocumentExceptionParamEnum { DocNumber, ExceptionMessage }

    public enum ImageExceptionEnum
    {
        PASTE_TIF = 5000,
        INVALID_NEW_DOC_NUMBER,
        SAVING_PAGE_FAILED,
        eInvalidPageValueStartAt1
    }

    public enum ImageExceptionParamEnum { ParamIndex, File_Names, Failed_Delete_File_Names, Detailed_Reason, DOCUMENT_NUMBER, PAGE_NUMBER, DETAILS }

    public enum IndexingExceptionEnum
    {
        eIndexFieldNotRecognized = 6000,
        IndexFieldDataNotFound,
        IndexNameFieldExisted,
        InvalidFieldName,
        RequiredValueMissing,
        ValueTooShort,
        ValueNotInList,
        ValueDoesNotMatchFormat
    }

    public enum IndexingExceptionParamEnum { ParamFieldID, FieldName, MinimumLength, Format }

    public enum ValidationScriptExceptionEnum
    {
        Save_Fail = 7000,
        Edit_Fail,
        Delete_Fail,
        CompileScriptRequired,
        ErrorOfRefreshBUFile
    }

    public enum ValidationScriptExceptionParamEnum { Message, ErrorOfRefreshBUFile }

    /// <summary>
    /// Faults the storage server reports.
    /// </summary>
    public enum StorageException
    {
        /// <summary>
        /// This is an enum of codes, not an exception type. DiskBatch throws InvalidBatchDef, 8001,
        /// through ExceptionFactory when Batch.dat can't be deserialized.
        /// </summary>
        JobDoesNotExist = 8000,
        InvalidBatchDef
    }

    /// <summary>
    /// Faults about a batch definition file the storage server reports.
    /// </summary>
    public enum BatchDefinitionErrors
    {
        /// <summary>
        /// This is the only member, so this area uses just code 9000.
        /// </summary>
        BatchFileLocked = 9000
    }
}
