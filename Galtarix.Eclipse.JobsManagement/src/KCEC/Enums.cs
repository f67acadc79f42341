namespace Galtarix.Eclipse.KCEC.Adapter
{
    /// <summary>
    /// What a setup script is told has happened to its batch class (job) or an index field.
    /// </summary>
    public enum KfxActionValue { KfxQuery, KfxQueryDone, KfxDelete, KfxFieldDelete, KfxFieldRename, KfxRedefine, KfxRename }

    /// <summary>
    /// A setup script call's outcome; KfxError when the script could not do it.
    /// </summary>
    public enum KfxReturnValue { KfxOk, KfxNew, KfxCancel, KfxError }
}
