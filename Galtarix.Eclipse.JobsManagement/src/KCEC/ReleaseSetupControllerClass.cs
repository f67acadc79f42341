/*
 * Adapts the release host's setup calls to a single setup script created from its ProgID.
 * OpenSetupScript creates and opens the script and must come first. RunUI and ActionEvent then
 * pass through to the script, and CloseSetupScript closes it and clears it. Any call made while no
 * script is open returns KfxError.
 */
using KCECReleaseHost;

namespace Galtarix.Eclipse.KCEC.Adapter
{
    /// <summary>
    /// The release host's setup controller: hands each call on to the connector's setup script.
    /// </summary>
    public class ReleaseSetupControllerClass : ReleaseSetupController
    {
        private SetupScript m_Script;

        public KfxReturnValue OpenSetupScript(string userID, string password, string stationID, ReleaseSetupDataAdapter setupData)
        {
            m_Script = ScriptHost.CreateSetupScript(setupData.ProgID);
            if (m_Script == null)
            {
                return KfxReturnValue.KfxError;
            }
            m_Script.Open(setupData);
            // Returns KfxNew when the setup data is new, and KfxOk otherwise.
            return setupData.New ? KfxReturnValue.KfxNew : KfxReturnValue.KfxOk;
        }

        public KfxReturnValue RunUI()
        {
            if (m_Script == null)
            {
                return KfxReturnValue.KfxError;
            }
            // A false result from the script's UI maps to KfxCancel.
            return m_Script.RunUI() ? KfxReturnValue.KfxOk : KfxReturnValue.KfxCancel;
        }

        public KfxReturnValue ActionEvent(KfxActionValue Action, string Data1, string Data2)
        {
            if (m_Script == null)
            {
                return KfxReturnValue.KfxError;
            }
            // The action is passed by its enum name as text, not as a number.
            m_Script.ActionEvent(Action.ToString(), Data1, Data2);
            return KfxReturnValue.KfxOk;
        }

        public KfxReturnValue CloseSetupScript()
        {
            if (m_Script == null)
            {
                return KfxReturnValue.KfxError;
            }
            m_Script.Close();
            // The script is cleared, so calls after closing get KfxError until another script is
            // opened.
            m_Script = null;
            return KfxReturnValue.KfxOk;
        }
    }
}
