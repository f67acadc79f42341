namespace Galtarix.Eclipse.KCEC.Adapter
{
    public enum KfxActionValue { KfxQuery, KfxQueryDone, KfxDelete, KfxFieldDelete, KfxFieldRename, KfxRedefine, KfxRename }
    public enum KfxReturnValue { KfxOk, KfxNew, KfxCancel }
}
