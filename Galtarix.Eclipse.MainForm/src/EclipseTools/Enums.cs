namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The dock panels of the main window.
    /// </summary>
    public enum EclipseDockPanelID
    {
        SideBar,
        KeyFromImage,
        LookAndFeel
    }

    /// <summary>
    /// Where the application is in its life: loading, then, when it ends, exiting and exited (or
    /// failed to exit).
    /// </summary>
    public enum InitStatus
    {
        Loading,
        IS_ExitingUp,
        IS_Exited,
        IS_ExitingUpFailed
    }

    /// <summary>
    /// Where a shortcut key works: in the main window only, or in every window.
    /// </summary>
    public enum EclipseKeysActionScope
    {
        AS_General,
        AS_Main
    }

    /// <summary>
    /// The commands a shortcut key can be given to.
    /// </summary>
    public enum EclipseKeysAction
    {
        AS_Main_Release_FileExit,
        AS_Main_Release_FileOpen,
        AS_Main_Batch_Refresh,
        AS_Main_Batch_Scan,
        AS_Main_Batch_New,
        AS_Main_Help_ShowAboutDialog,
        AS_General_Edit_Redo,
        AS_General_Edit_Undo,
        AS_General_Page_Delete,
        AS_General_Page_InsertBefore,
        AS_General_Page_InsertAfter,
        AS_General_Page_MoveLeft,
        AS_General_Page_MoveRight,
        AS_General_Page_CopyImageBatch,
        AS_General_Page_MoveImageBatch,
        AS_General_Document_Delete,
        AS_General_Document_Merge,
        AS_General_Document_Split
    }

    /// <summary>
    /// What a command line switch says of the export confirmation: nothing, turn it off, or
    /// bring it back.
    /// </summary>
    public enum EnumDisableExportConfirmation
    {
        NotSpecified,
        Disable,
        ResetDisableOption
    }
}
