using System;

using DevExpress.XtraBars;

using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace Galtarix.Eclipse.EclipseTools
{
    public partial class RibbonBarManager
    {
        /// <summary>
        /// The scan settings of the current job that the jobs manager acts on: the sides and the
        /// colour mode scanned, document separation every N sheets, at a blank sheet or at a patch
        /// code (its type, and whether the patch code sheet is deleted), and the feeder rescans
        /// come from. Each item shows its setting, which is kept with the job.
        /// </summary>
        partial void AddScanCommands()
        {
            AddScanSetting(EclipseRibbonItemID.barButtonItemScanSettingsOneSide, settings => settings.Sides, Sides.Single);
            AddScanSetting(EclipseRibbonItemID.barButtonItemScanSettingsBothSides, settings => settings.Sides, Sides.Duplex);
            AddScanSetting(EclipseRibbonItemID.barButtonItemScanSettingsColorModeColor, settings => settings.ScanColorMode, ColorMode.Color);
            AddScanSetting(EclipseRibbonItemID.barButtonItemScanSettingsColorModeGrayscale, settings => settings.ScanColorMode, ColorMode.Gray);
            AddScanSetting(EclipseRibbonItemID.barButtonItemScanSettingsColorModeBW, settings => settings.ScanColorMode, ColorMode.Bw);
            AddSeparation(EclipseRibbonItemID.barButtonItemDocumentSeparationEveryNSheets, DocumentSeparationMode.NumbersOfSheets);
            AddSeparation(EclipseRibbonItemID.barButtonItemDocumentSeparationBlankSheet, DocumentSeparationMode.NoMoreImage);
            AddSeparation(EclipseRibbonItemID.barButtonItemDocumentSeparationPatchCodes, DocumentSeparationMode.PatchCode);
            AddScanSetting(EclipseRibbonItemID.barButtonItemDocumentSeparationPatchII, settings => settings.PatchCodeType, PatchCodeType.Patch2);
            AddScanSetting(EclipseRibbonItemID.barButtonItemDocumentSeparationPatchIII, settings => settings.PatchCodeType, PatchCodeType.Patch3);
            AddScanSetting(EclipseRibbonItemID.barButtonItemDocumentSeparationPatchT, settings => settings.PatchCodeType, PatchCodeType.PatchT);
            // The front feeder is the ADF (Feeder); off, rescans come from the rear feeder, the default.
            AddScanSetting(EclipseRibbonItemID.barButtonItemRescanSettingsADF, settings => settings.RescanFeeder, Feeder.Front, Feeder.Rear);
            AddScanSetting(EclipseRibbonItemID.barCheckItemDocumentSeparationDeletePatchCodeSeparator, settings => settings.DeleteSheetWithPatchCode, true, false);
            AddJobSetting(EclipseRibbonItemID.barEditItemDocumentSeparationSheetCount, value => ScanSettings.SetValue(ScanSettingsID.DocumentSeparationSheetCount, value), () => ScanSettings.DocumentSeparationSheetCount.Value);
        }

        private static EScanSettingsManager ScanSettings
        {
            get { return EclipseScanManager.GetInstance().EScanSettingsManager; }
        }

        /// <summary>
        /// An item that gives a scan setting of the current job its value, shown checked while the
        /// setting has it; where the item is a switch, a click while it is checked gives the
        /// setting the value off.
        /// </summary>
        private void AddScanSetting<T>(EclipseRibbonItemID ribbonItemID, Func<EScanSettingsManager, Setting<T>> setting, T value, params T[] off)
        {
            Func<bool> isSet = () => JobsManager.CurrentJob != null && Equals(setting(ScanSettings).Value, value);
            Add(ribbonItemID, () => ChangeJob(() => setting(ScanSettings).Value = isSet() && off.Length > 0 ? off[0] : value), () => JobsManager.CurrentJob != null);
            AddUpdate(() => SetChecked(ribbonItemID, isSet()));
        }

        /// <summary>
        /// An item that separates documents in its mode, or no longer when they are separated so,
        /// shown checked while they are.
        /// </summary>
        private void AddSeparation(EclipseRibbonItemID ribbonItemID, DocumentSeparationMode mode)
        {
            Func<bool> isSet = () => JobsManager.CurrentJob != null && ScanSettings.DocumentSeparationEnable.Value && ScanSettings.DocumentSeparationMode.Value == mode;
            Add(ribbonItemID, () => ChangeJob(() =>
            {
                bool separate = !isSet();
                ScanSettings.DocumentSeparationMode.Value = mode;
                ScanSettings.DocumentSeparationEnable.Value = separate;
            }), () => JobsManager.CurrentJob != null);
            AddUpdate(() => SetChecked(ribbonItemID, isSet()));
        }

        private void SetChecked(EclipseRibbonItemID ribbonItemID, bool check)
        {
            if (_ribbonForm.GetRibbonItem(ribbonItemID) is BarCheckItem)
                _ribbonForm.SetCheck(ribbonItemID, check);
            else
                SetDown(ribbonItemID, check);
        }
    }
}
