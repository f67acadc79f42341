namespace Galtarix.Eclipse.KCEC.Adapter
{
    /// <summary>
    /// Drives a connector's setup script in the release host: open it on a job's setup data, show
    /// its dialog, tell it what happened to the job, close it.
    /// </summary>
    public interface ReleaseSetupController
    {
        /// <summary>
        /// Opens the setup script named by the data's ProgID. KfxNew when the job has no settings
        /// for it yet, KfxError when the host has no such script.
        /// </summary>
        KfxReturnValue OpenSetupScript(string userID, string password, string stationID, ReleaseSetupDataAdapter setupData);

        /// <summary>
        /// KfxOk when the user applied the dialog, KfxCancel when not.
        /// </summary>
        KfxReturnValue RunUI();

        KfxReturnValue ActionEvent(KfxActionValue Action, string Data1, string Data2);

        KfxReturnValue CloseSetupScript();
    }
}
