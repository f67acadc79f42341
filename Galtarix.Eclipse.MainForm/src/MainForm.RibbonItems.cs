/*
 * Maps each EclipseRibbonItemID to the bar item that stands for it, through one switch in
 * GetRibbonItem. The field cases pair identifiers with members of the same name. The scan-profile
 * identifiers, and a few others, are handed to expressScanProfileToolbar.GetBarItem with the same
 * identifier, while reserved and some known identifiers return null. The method keeps no state and
 * reads the fields when called, so before they are assigned it returns null even for a mapped
 * identifier. Results are typed as the DevExpress base class BarItem, so a caller that needs an
 * edit, check or sub item's own members must cast the result.
 */
using System.Windows.Forms;

using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraBars.Alerter;

using Galtarix.Eclipse.EclipseTools;

using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.MainForm
{
   public partial class MainForm : RibbonForm, IRibbonForm, IMainForm, IMessageFilter
   {
      /// <summary>
      /// Returns the ribbon item for a command identifier, or null when there is none. Callers must
      /// check for null: unknown identifiers, reserved identifiers and several known identifiers
      /// deliberately produce no item. The method only looks items up and never creates one.
      /// </summary>
      public BarItem GetRibbonItem(EclipseRibbonItemID ribbonToolID)
      {
         // Starts as null so that cases ending in a bare break, and the default, all return null
         // without assigning it again.
         BarItem barItem = null;

         // Each enum value may appear only once as a case label, because C# rejects duplicate
         // labels. A new identifier added to the enum without a case here falls through to the
         // default and yields null, so a missing case shows up only as a null at run time.
         switch (ribbonToolID)
         {
            // Reserved identifiers have no item and always map to null.
            case EclipseRibbonItemID.reserved_8:                     barItem = null; break;
            // Case order has no effect on the result, because the switch jumps to the one label
            // that matches. The grouping of related identifiers is only for reading, and a new
            // case can go anywhere in the list.
            case EclipseRibbonItemID.barButtonItemAbout:             barItem = barButtonItemAbout; break;
            // The application-menu delete button is separate from the delete submenu further down;
            // each identifier returns its own item.
            case EclipseRibbonItemID.barButtonItemApplicationMenuDelete: barItem = barButtonItemApplicationMenuDelete; break;
            case EclipseRibbonItemID.barButtonItemApplicationMenuExit: barItem = barButtonItemApplicationMenuExit; break;
            // Each barcode symbology has two buttons. This group is one set, and the group ending
            // in DS is a second set with distinct items, so changing one set does not update the
            // other.
            case EclipseRibbonItemID.barButtonItemBarCode93:         barItem = barButtonItemBarCode93; break;
            case EclipseRibbonItemID.barButtonItemBarCode39:         barItem = barButtonItemBarCode39; break;
            case EclipseRibbonItemID.barButtonItemBarCodeAztec:      barItem = barButtonItemBarCodeAztec; break;
            case EclipseRibbonItemID.barButtonItemBarCodeCodabar:    barItem = barButtonItemBarCodeCodabar; break;
            case EclipseRibbonItemID.barButtonItemBarCodeCode128:    barItem = barButtonItemBarCodeCode128; break;
            case EclipseRibbonItemID.barButtonItemBarCodeDataMatrix: barItem = barButtonItemBarCodeDataMatrix; break;
            case EclipseRibbonItemID.barButtonItemBarCodeEAN:        barItem = barButtonItemBarCodeEAN; break;
            case EclipseRibbonItemID.barButtonItemBarCodeInterleaved25: barItem = barButtonItemBarCodeInterleaved25; break;
            case EclipseRibbonItemID.barButtonItemBarCodeMaxiCode:   barItem = barButtonItemBarCodeMaxiCode; break;
            case EclipseRibbonItemID.barButtonItemBarCodePDF417:     barItem = barButtonItemBarCodePDF417; break;
            case EclipseRibbonItemID.barButtonItemBarCodePostNet:    barItem = barButtonItemBarCodePostNet; break;
            case EclipseRibbonItemID.barButtonItemBarCodeQR:         barItem = barButtonItemBarCodeQR; break;
            case EclipseRibbonItemID.barButtonItemBarCodeUPCA:       barItem = barButtonItemBarCodeUPCA; break;
            // Both barcode sets list the same fourteen symbologies in the same order, from 93 to
            // UPCE, so a symbology added to one set and not the other shows as a gap when the two
            // lists are read side by side.
            case EclipseRibbonItemID.barButtonItemBarCodeUPCE:       barItem = barButtonItemBarCodeUPCE; break;
            // These DS variants are separate items from the matching names without the suffix
            // above.
            case EclipseRibbonItemID.barButtonItemBarCode93DS:       barItem = barButtonItemBarCode93DS; break;
            case EclipseRibbonItemID.barButtonItemBarCode39DS:       barItem = barButtonItemBarCode39DS; break;
            case EclipseRibbonItemID.barButtonItemBarCodeAztecDS:    barItem = barButtonItemBarCodeAztecDS; break;
            case EclipseRibbonItemID.barButtonItemBarCodeCodabarDS:  barItem = barButtonItemBarCodeCodabarDS; break;
            case EclipseRibbonItemID.barButtonItemBarCodeCode128DS:  barItem = barButtonItemBarCodeCode128DS; break;
            case EclipseRibbonItemID.barButtonItemBarCodeDataMatrixDS: barItem = barButtonItemBarCodeDataMatrixDS; break;
            case EclipseRibbonItemID.barButtonItemBarCodeEANDS:      barItem = barButtonItemBarCodeEANDS; break;
            case EclipseRibbonItemID.barButtonItemBarCodeInterleaved25DS: barItem = barButtonItemBarCodeInterleaved25DS; break;
            case EclipseRibbonItemID.barButtonItemBarCodeMaxiCodeDS: barItem = barButtonItemBarCodeMaxiCodeDS; break;
            case EclipseRibbonItemID.barButtonItemBarCodePDF417DS:   barItem = barButtonItemBarCodePDF417DS; break;
            case EclipseRibbonItemID.barButtonItemBarCodePostNetDS:  barItem = barButtonItemBarCodePostNetDS; break;
            case EclipseRibbonItemID.barButtonItemBarCodeQRDS:       barItem = barButtonItemBarCodeQRDS; break;
            case EclipseRibbonItemID.barButtonItemBarCodeUPCADS:     barItem = barButtonItemBarCodeUPCADS; break;
            case EclipseRibbonItemID.barButtonItemBarCodeUPCEDS:     barItem = barButtonItemBarCodeUPCEDS; break;
            // This blank-sensitivity option is separate from the five ScanSettingsBlankSensitivity
            // levels further down and from the document-separation blank-sensitivity submenu near
            // the end; each has its own identifier and item.
            case EclipseRibbonItemID.barButtonItemBlankSensitivityOnlyCheckBackSides: barItem = barButtonItemBlankSensitivityOnlyCheckBackSides; break;
            // Job and batch file items are spread through the switch: CloseJob, DeleteBatch,
            // DeleteJob and DeleteJobTemplate here, NewBatch, NewJob and OpenJob further down,
            // then RenameJob and SaveJobAs. barButtonItemCloseJob is a different item from
            // barButtonItemClose.
            case EclipseRibbonItemID.barButtonItemCloseJob:          barItem = barButtonItemCloseJob; break;
            // Cut and copy sit here, while paste, undo and redo are further down; RibbonBarManager
            // registers commands for all five under these identifiers.
            case EclipseRibbonItemID.barButtonItemCopy:              barItem = barButtonItemCopy; break;
            case EclipseRibbonItemID.barButtonItemCut:               barItem = barButtonItemCut; break;
            case EclipseRibbonItemID.barButtonItemDeleteBatch:       barItem = barButtonItemDeleteBatch; break;
            case EclipseRibbonItemID.barButtonItemDeleteJob:         barItem = barButtonItemDeleteJob; break;
            case EclipseRibbonItemID.barButtonItemDeleteJobTemplate: barItem = barButtonItemDeleteJobTemplate; break;
            // Scan-profile items belong to the express scan-profile toolbar, not to this form. The
            // lookup is passed on with the same identifier, so what comes back, including whether
            // it is null, depends on that toolbar.
            case EclipseRibbonItemID.barButtonItemDeleteScanProfile: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemDeleteScanProfile); break;
            // Passed to the scan-profile toolbar like the case above.
            case EclipseRibbonItemID.barButtonItemTemplateToScanProfile: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemTemplateToScanProfile); break;
            // The four document-navigation identifiers also go to the scan-profile toolbar rather
            // than to fields of this form. RibbonBarManager registers the first, previous, next
            // and last document commands under these same identifiers.
            case EclipseRibbonItemID.barButtonItemKFIFirstDocument: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemKFIFirstDocument); break;
            case EclipseRibbonItemID.barButtonItemKFIPreviousDocument: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemKFIPreviousDocument); break;
            case EclipseRibbonItemID.barButtonItemKFINextDocument: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemKFINextDocument); break;
            case EclipseRibbonItemID.barButtonItemKFILastDocument: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemKFILastDocument); break;
            // barButtonItemKFIRemoveZone, further down among the zone items, shares the KFI prefix
            // but is a field of this form, not a toolbar lookup.
            case EclipseRibbonItemID.barButtonItemKFINextIncompleteIndexField: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemKFINextIncompleteIndexField); break;
            // Delete, delete-end-of-document, the two merge-with-neighbour items, merge and split
            // are six separate items. RibbonBarManager enables the three merge items from one
            // AvailableMerges call, each reading a different one of its three results.
            case EclipseRibbonItemID.barButtonItemDocumentEditingDeleteDocument: barItem = barButtonItemDocumentEditingDeleteDocument; break;
            case EclipseRibbonItemID.barButtonItemDocumentEditingDeleteEndOfDocument: barItem = barButtonItemDocumentEditingDeleteEndOfDocument; break;
            case EclipseRibbonItemID.barButtonItemDocumentEditingMergeWithPreviousDocument: barItem = barButtonItemDocumentEditingMergeWithPreviousDocument; break;
            case EclipseRibbonItemID.barButtonItemDocumentEditingMergeWithNextDocument: barItem = barButtonItemDocumentEditingMergeWithNextDocument; break;
            case EclipseRibbonItemID.barButtonItemDocumentEditingMergeDocuments: barItem = barButtonItemDocumentEditingMergeDocuments; break;
            case EclipseRibbonItemID.barButtonItemDocumentEditingSplitDocument: barItem = barButtonItemDocumentEditingSplitDocument; break;
            // The singular DocumentSeparationBarCode and the plural DocumentSeparationBarCodes are
            // two identifiers with two items; the barcode-type submenu for document separation is
            // near the end, under the identifier spelled Seperation.
            case EclipseRibbonItemID.barButtonItemDocumentSeparationBarCode: barItem = barButtonItemDocumentSeparationBarCode; break;
            case EclipseRibbonItemID.barButtonItemDocumentSeparationBarCodes: barItem = barButtonItemDocumentSeparationBarCodes; break;
            // The two warning lines are separate static items, so each one must be fetched and set
            // on its own.
            case EclipseRibbonItemID.barStaticItemBarCodeSeparationOnWarningLine1: barItem = barStaticItemBarCodeSeparationOnWarningLine1; break;
            case EclipseRibbonItemID.barStaticItemBarCodeSeparationOnWarningLine2: barItem = barStaticItemBarCodeSeparationOnWarningLine2; break;
            // The blank-sheet separation button and its settings submenu on the next line are
            // separate items, so changing one has no effect on the other.
            case EclipseRibbonItemID.barButtonItemDocumentSeparationBlankSheet: barItem = barButtonItemDocumentSeparationBlankSheet; break;
            case EclipseRibbonItemID.barSubItemDocumentSeparationBlankSheetSettings: barItem = barSubItemDocumentSeparationBlankSheetSettings; break;
            // The sheet count for every-N-sheets separation is a separate edit item,
            // barEditItemDocumentSeparationSheetCount, listed among the edit items further down.
            case EclipseRibbonItemID.barButtonItemDocumentSeparationEveryNSheets: barItem = barButtonItemDocumentSeparationEveryNSheets; break;
            // The three patch-type buttons and the PatchCodes button are separate; the patch-code
            // settings submenu and the delete-separator check item appear further down under their
            // own identifiers.
            case EclipseRibbonItemID.barButtonItemDocumentSeparationPatchII: barItem = barButtonItemDocumentSeparationPatchII; break;
            case EclipseRibbonItemID.barButtonItemDocumentSeparationPatchIII: barItem = barButtonItemDocumentSeparationPatchIII; break;
            case EclipseRibbonItemID.barButtonItemDocumentSeparationPatchT: barItem = barButtonItemDocumentSeparationPatchT; break;
            case EclipseRibbonItemID.barButtonItemDocumentSeparationPatchCodes: barItem = barButtonItemDocumentSeparationPatchCodes; break;
            case EclipseRibbonItemID.barButtonItemDocumentSeparationSetup: barItem = barButtonItemDocumentSeparationSetup; break;
            case EclipseRibbonItemID.barButtonItemDropDownDefaultSetup: barItem = barButtonItemDropDownDefaultSetup; break;
            case EclipseRibbonItemID.barButtonItemDropDownMaskSetup: barItem = barButtonItemDropDownMaskSetup; break;
            case EclipseRibbonItemID.barButtonItemChoiceDefaultItems: barItem = barButtonItemChoiceDefaultItems; break;
            // Export and import each have a job item and a scanner-profiles item; the publish
            // items follow OpenJob further down, and the publish submenu is among the submenus
            // near the end.
            case EclipseRibbonItemID.barButtonItemExportJob:         barItem = barButtonItemExportJob; break;
            case EclipseRibbonItemID.barButtonItemExportScannerProfiles: barItem = barButtonItemExportScannerProfiles; break;
            // These four help items are distinct from barButtonItemImprintingHelp in the
            // imprinting group, which is a field of its own.
            case EclipseRibbonItemID.barButtonItemHelp:              barItem = barButtonItemHelp; break;
            case EclipseRibbonItemID.barButtonItemHelpContents:      barItem = barButtonItemHelpContents; break;
            case EclipseRibbonItemID.barButtonItemHelpIndex:         barItem = barButtonItemHelpIndex; break;
            case EclipseRibbonItemID.barButtonItemHelpSearch:        barItem = barButtonItemHelpSearch; break;
            case EclipseRibbonItemID.barButtonItemImportJob:         barItem = barButtonItemImportJob; break;
            case EclipseRibbonItemID.barButtonItemImportScannerProfiles: barItem = barButtonItemImportScannerProfiles; break;
            // This is the imprinter switch in the rescan settings, which is why it sits apart from
            // the imprinting group that follows.
            case EclipseRibbonItemID.barButtonItemRescanSettingsImprinterOnOff: barItem = barButtonItemRescanSettingsImprinterOnOff; break;
            // The imprinting identifiers run from here to YYYYMMDD in alphabetical order. The
            // annotation direction items number eight, Horizontal and Vertical each with Down,
            // Left, Right and Up, and the plain imprinting Down, Left, Right and Up items are a
            // further four. The imprinting editors, such as offset, start number, counter step and
            // counter length, are listed with the edit items further down.
            case EclipseRibbonItemID.barButtonItemImprinting:        barItem = barButtonItemImprinting; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotation: barItem = barButtonItemImprintingAnnotation; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationHorizontalDown: barItem = barButtonItemImprintingAnnotationHorizontalDown; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationHorizontalLeft: barItem = barButtonItemImprintingAnnotationHorizontalLeft; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationHorizontalRight: barItem = barButtonItemImprintingAnnotationHorizontalRight; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationHorizontalUp: barItem = barButtonItemImprintingAnnotationHorizontalUp; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationSansSerif: barItem = barButtonItemImprintingAnnotationSansSerif; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationSerif: barItem = barButtonItemImprintingAnnotationSerif; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationTransparent: barItem = barButtonItemImprintingAnnotationTransparent; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationVerticalDown: barItem = barButtonItemImprintingAnnotationVerticalDown; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationVerticalLeft: barItem = barButtonItemImprintingAnnotationVerticalLeft; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationVerticalRight: barItem = barButtonItemImprintingAnnotationVerticalRight; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationVerticalUp: barItem = barButtonItemImprintingAnnotationVerticalUp; break;
            case EclipseRibbonItemID.barButtonItemImprintingAnnotationWhite: barItem = barButtonItemImprintingAnnotationWhite; break;
            case EclipseRibbonItemID.barButtonItemImprintingBatchName: barItem = barButtonItemImprintingBatchName; break;
            case EclipseRibbonItemID.barButtonItemImprintingBold:    barItem = barButtonItemImprintingBold; break;
            // The counter button and its two padding variants, with leading spaces and with
            // leading zeroes, are three separate items.
            case EclipseRibbonItemID.barButtonItemImprintingCounter: barItem = barButtonItemImprintingCounter; break;
            case EclipseRibbonItemID.barButtonItemImprintingCounterWithLeadingSpaces: barItem = barButtonItemImprintingCounterWithLeadingSpaces; break;
            case EclipseRibbonItemID.barButtonItemImprintingCounterWithLeadingZeroes: barItem = barButtonItemImprintingCounterWithLeadingZeroes; break;
            // Each date and time format has its own identifier and item: DDMMMYYYY, HHMM, HHMMSS,
            // MMDDYY, YYMMDD and YYYYMMDD are spread through the alphabetical run rather than
            // grouped.
            case EclipseRibbonItemID.barButtonItemImprintingDDMMMYYYY: barItem = barButtonItemImprintingDDMMMYYYY; break;
            case EclipseRibbonItemID.barButtonItemImprintingDown:    barItem = barButtonItemImprintingDown; break;
            case EclipseRibbonItemID.barButtonItemImprintingHelp:    barItem = barButtonItemImprintingHelp; break;
            case EclipseRibbonItemID.barButtonItemImprintingHHMM:    barItem = barButtonItemImprintingHHMM; break;
            case EclipseRibbonItemID.barButtonItemImprintingHHMMSS:  barItem = barButtonItemImprintingHHMMSS; break;
            case EclipseRibbonItemID.barButtonItemImprintingIncrementCounterAcrossBatches: barItem = barButtonItemImprintingIncrementCounterAcrossBatches; break;
            case EclipseRibbonItemID.barButtonItemImprintingJobName: barItem = barButtonItemImprintingJobName; break;
            case EclipseRibbonItemID.barButtonItemImprintingLeft:    barItem = barButtonItemImprintingLeft; break;
            case EclipseRibbonItemID.barButtonItemImprintingMMDDYY:  barItem = barButtonItemImprintingMMDDYY; break;
            case EclipseRibbonItemID.barButtonItemImprintingRight:   barItem = barButtonItemImprintingRight; break;
            case EclipseRibbonItemID.barButtonItemImprintingUp:      barItem = barButtonItemImprintingUp; break;
            case EclipseRibbonItemID.barButtonItemImprintingUserName: barItem = barButtonItemImprintingUserName; break;
            case EclipseRibbonItemID.barButtonItemImprintingUserText: barItem = barButtonItemImprintingUserText; break;
            case EclipseRibbonItemID.barButtonItemImprintingYYMMDD:  barItem = barButtonItemImprintingYYMMDD; break;
            case EclipseRibbonItemID.barButtonItemImprintingYYYYMMDD: barItem = barButtonItemImprintingYYYYMMDD; break;
            // barButtonItemIndexKeyfromImage, spelled Keyfrom, is a different identifier from
            // barStaticItemKeyFromImageReadOnly, which returns null further down.
            case EclipseRibbonItemID.barButtonItemIndexKeyfromImage: barItem = barButtonItemIndexKeyfromImage; break;
            // Orientation values are degrees, and 0 is written as 000 in the identifier.
            case EclipseRibbonItemID.barButtonItemIndexSetupBarcodeOrientation000: barItem = barButtonItemIndexSetupBarcodeOrientation000; break;
            case EclipseRibbonItemID.barButtonItemIndexSetupBarcodeOrientation180: barItem = barButtonItemIndexSetupBarcodeOrientation180; break;
            case EclipseRibbonItemID.barButtonItemIndexSetupBarcodeOrientation270: barItem = barButtonItemIndexSetupBarcodeOrientation270; break;
            // The 90-degree barcode orientation identifier ends in 90, with two digits, while the
            // scan-settings rotation identifiers further down write the same quarter turn as 090.
            case EclipseRibbonItemID.barButtonItemIndexSetupBarcodeOrientation90: barItem = barButtonItemIndexSetupBarcodeOrientation90; break;
            // Barcode quality has three items, Good, Normal and Poor, one for each identifier.
            case EclipseRibbonItemID.barButtonItemIndexSetupBarCodeQualityGood: barItem = barButtonItemIndexSetupBarCodeQualityGood; break;
            case EclipseRibbonItemID.barButtonItemIndexSetupBarCodeQualityNormal: barItem = barButtonItemIndexSetupBarCodeQualityNormal; break;
            case EclipseRibbonItemID.barButtonItemIndexSetupBarCodeQualityPoor: barItem = barButtonItemIndexSetupBarCodeQualityPoor; break;
            // barButtonItemIndexSetupTypeSetup is distinct from the edit item
            // barEditItemIndexSetupType further down.
            case EclipseRibbonItemID.barButtonItemIndexSetupTypeSetup: barItem = barButtonItemIndexSetupTypeSetup; break;
            // The batch-path item here, spelled BrowBatchPath, is separate from the batch-path
            // edit item barEditItemJobSettingsBatchPath listed among the edit items.
            case EclipseRibbonItemID.barButtonItemJobSettingsBrowBatchPath: barItem = barButtonItemJobSettingsBrowBatchPath; break;
            case EclipseRibbonItemID.barButtonItemJobSettingsIndexFieldX: barItem = barButtonItemJobSettingsIndexFieldX; break;
            // The three master-image colour-mode items and the save-mode item sit together here,
            // and barSubItemMasterImageColorMode, which shares their prefix, is near the end.
            case EclipseRibbonItemID.barButtonItemMasterImageColorModeColor: barItem = barButtonItemMasterImageColorModeColor; break;
            case EclipseRibbonItemID.barButtonItemMasterImageColorModeGrayscale: barItem = barButtonItemMasterImageColorModeGrayscale; break;
            case EclipseRibbonItemID.barButtonItemMasterImageColorModeOff: barItem = barButtonItemMasterImageColorModeOff; break;
            case EclipseRibbonItemID.barButtonItemMasterImageSaveMode: barItem = barButtonItemMasterImageSaveMode; break;
            case EclipseRibbonItemID.barButtonItemNewBatch:          barItem = barButtonItemNewBatch; break;
            case EclipseRibbonItemID.barButtonItemSuspend:           barItem = barButtonItemSuspend; break;
            case EclipseRibbonItemID.barButtonItemClose:             barItem = barButtonItemClose; break;
            case EclipseRibbonItemID.barButtonItemNext:              barItem = barButtonItemNext; break;
            // RibbonBarManager gives these two identifiers the same command,
            // JobsManager.NewDocument, and the same enable test, yet each returns its own item.
            case EclipseRibbonItemID.barButtonItemNewDocument:       barItem = barButtonItemNewDocument; break;
            case EclipseRibbonItemID.barButtonItemNewDocumentSmallButton: barItem = barButtonItemNewDocumentSmallButton; break;
            case EclipseRibbonItemID.barButtonItemNewJob:            barItem = barButtonItemNewJob; break;
            // barButtonItemNewScanProfile is a field of this form, while
            // barButtonItemNewTemplatetoScanProfile two lines below is fetched from the
            // scan-profile toolbar.
            case EclipseRibbonItemID.barButtonItemNewScanProfile:    barItem = barButtonItemNewScanProfile; break;
            // Owned by the scan-profile toolbar. This identifier is spelled "Templateto", unlike
            // barButtonItemTemplateToScanProfile above, and the two are different identifiers.
            case EclipseRibbonItemID.barButtonItemNewTemplatetoScanProfile: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemNewTemplatetoScanProfile); break;
            case EclipseRibbonItemID.barButtonItemOpenJob:           barItem = barButtonItemOpenJob; break;
            case EclipseRibbonItemID.barButtonItemPublishJob:        barItem = barButtonItemPublishJob; break;
            case EclipseRibbonItemID.barButtonItemPublishJobAsTemplate: barItem = barButtonItemPublishJobAsTemplate; break;
            case EclipseRibbonItemID.barButtonItemPublishScanProfiles: barItem = barButtonItemPublishScanProfiles; break;
            // RibbonBarManager enables these crop items, and select-rectangle a few lines down,
            // from Viewers.SelectingRectangle: crop while it is false, and select-rectangle,
            // submit and cancel while it is true.
            case EclipseRibbonItemID.barButtonItemPageEditingCrop:   barItem = barButtonItemPageEditingCrop; break;
            case EclipseRibbonItemID.barButtonItemPageEditingCropSubmit: barItem = barButtonItemPageEditingCropSubmit; break;
            case EclipseRibbonItemID.barButtonItemPageEditingCropCancel: barItem = barButtonItemPageEditingCropCancel; break;
            // Rotate 180, left and right are three items; RibbonBarManager sends left as Rotate270
            // and right as Rotate90.
            case EclipseRibbonItemID.barButtonItemPageEditingRotate180: barItem = barButtonItemPageEditingRotate180; break;
            case EclipseRibbonItemID.barButtonItemPageEditingRotateLeft: barItem = barButtonItemPageEditingRotateLeft; break;
            case EclipseRibbonItemID.barButtonItemPageEditingRotateRight: barItem = barButtonItemPageEditingRotateRight; break;
            case EclipseRibbonItemID.barButtonItemPageEditingSelectRectangle: barItem = barButtonItemPageEditingSelectRectangle; break;
            case EclipseRibbonItemID.barButtonItemPaste:             barItem = barButtonItemPaste; break;
            case EclipseRibbonItemID.barButtonItemPrint:             barItem = barButtonItemPrint; break;
            case EclipseRibbonItemID.barButtonItemProperties:        barItem = barButtonItemProperties; break;
            // Redo is here and undo much further down, near the viewer-mode items;
            // RibbonBarManager enables each only while its list of descriptions is not empty.
            case EclipseRibbonItemID.barButtonItemRedo:              barItem = barButtonItemRedo; break;
            // RegisterNow, Activate, Deactivate and Register are four identifiers with four items.
            case EclipseRibbonItemID.barButtonItemRegisterNow:       barItem = barButtonItemRegisterNow; break;
            case EclipseRibbonItemID.barButtonItemActivate:          barItem = barButtonItemActivate; break;
            case EclipseRibbonItemID.barButtonItemDeactivate:        barItem = barButtonItemDeactivate; break;
            case EclipseRibbonItemID.barButtonItemRegister:          barItem = barButtonItemRegister; break;
            // ReleaseBatch, AutoExport and ReleaseScriptSetup are fields of this form; the
            // release-script edit item, barEditItemReleaseScript, is among the edit items further
            // down.
            case EclipseRibbonItemID.barButtonItemReleaseBatch:      barItem = barButtonItemReleaseBatch; break;
            case EclipseRibbonItemID.barButtonItemAutoExport:        barItem = barButtonItemAutoExport; break;
            case EclipseRibbonItemID.barButtonItemReleaseScriptSetup: barItem = barButtonItemReleaseScriptSetup; break;
            // No item is returned for this reserved identifier. The bare break leaves barItem at
            // its initial null.
            case EclipseRibbonItemID.reserved_165:                   break;
            case EclipseRibbonItemID.barButtonItemRenameJob:         barItem = barButtonItemRenameJob; break;
            // Rename is owned by the scan-profile toolbar, while renaming a job is handled on this
            // form.
            case EclipseRibbonItemID.barButtonItemRenameScanProfile: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemRenameScanProfile); break;
            // The rescan settings below mirror the scan settings further down. They are distinct
            // items, so a setting shown in both places has to be updated in both.
            case EclipseRibbonItemID.barButtonItemRescanMultifeed:   barItem = barButtonItemRescanMultifeed; break;
            // Rescan and rescan-insert, with rescan-multifeed just above, are the three commands
            // RibbonBarManager enables only when a scan could start and pages are selected.
            case EclipseRibbonItemID.barButtonItemRescan:            barItem = barButtonItemRescan; break;
            case EclipseRibbonItemID.barButtonItemRescanInsert:      barItem = barButtonItemRescanInsert; break;
            case EclipseRibbonItemID.barButtonItemRescanSettingsBothSides: barItem = barButtonItemRescanSettingsBothSides; break;
            case EclipseRibbonItemID.barButtonItemRescanSettingsFastFeeding: barItem = barButtonItemRescanSettingsFastFeeding; break;
            case EclipseRibbonItemID.barButtonItemRescanSettingsADF: barItem = barButtonItemRescanSettingsADF; break;
            case EclipseRibbonItemID.barButtonItemRescanSettingsFlatbed: barItem = barButtonItemRescanSettingsFlatbed; break;
            case EclipseRibbonItemID.barButtonItemRescanSettingsMultifeedDetect: barItem = barButtonItemRescanSettingsMultifeedDetect; break;
            case EclipseRibbonItemID.barButtonItemRescanSettingsOneSide: barItem = barButtonItemRescanSettingsOneSide; break;
            case EclipseRibbonItemID.barButtonItemRescanSettingsSlowFeeding: barItem = barButtonItemRescanSettingsSlowFeeding; break;
            // SaveJobAsTemplate here, PublishJobAsTemplate above and DeleteJobTemplate near the
            // top are three separate template items on this form.
            case EclipseRibbonItemID.barButtonItemSaveJobAs:         barItem = barButtonItemSaveJobAs; break;
            case EclipseRibbonItemID.barButtonItemSaveJobAsTemplate: barItem = barButtonItemSaveJobAsTemplate; break;
            case EclipseRibbonItemID.barButtonItemSaveScanProfile:   barItem = barButtonItemSaveScanProfile; break;
            // Owned by the scan-profile toolbar. This is not barButtonItemSaveScanProfile or
            // barButtonItemSaveScanProfileAs, which are items on this form.
            case EclipseRibbonItemID.barButtonItemTemplateToScanProfileUpdate: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemTemplateToScanProfileUpdate); break;
            case EclipseRibbonItemID.barButtonItemSaveScanProfileAs: barItem = barButtonItemSaveScanProfileAs; break;
            // Owned by the scan-profile toolbar, which is different from barButtonItemNewJob on
            // this form.
            case EclipseRibbonItemID.barButtonItemScanProfileCreateNewJob: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemScanProfileCreateNewJob); break;
            // Scan all and scan one are fetched here and stop scan further down; RibbonBarManager
            // enables the two scan items only while the scan mode is NONE, and stop only while it
            // is not.
            case EclipseRibbonItemID.barButtonItemScanAll:           barItem = barButtonItemScanAll; break;
            case EclipseRibbonItemID.barButtonItemScanOne:           barItem = barButtonItemScanOne; break;
            // The scan settings run from here through barButtonItemScanSettingsSlowFeeding, with
            // the colour drop-out and compression items inside the run. Their rescan counterparts
            // above exist only for ADF, Flatbed, BothSides, OneSide, FastFeeding, SlowFeeding,
            // MultifeedDetect and ImprinterOnOff.
            case EclipseRibbonItemID.barButtonItemScanSettingsADF:   barItem = barButtonItemScanSettingsADF; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsAutoDeleteBlankPages: barItem = barButtonItemScanSettingsAutoDeleteBlankPages; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsAutoRotate: barItem = barButtonItemScanSettingsAutoRotate; break;
            // The five blank-sensitivity levels are VeryBlank, Blank, Normal, Noisy and VeryNoisy,
            // each its own item; the order of the cases does not follow that scale.
            case EclipseRibbonItemID.barButtonItemScanSettingsBlankSensitivityBlank: barItem = barButtonItemScanSettingsBlankSensitivityBlank; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsBlankSensitivityNoisy: barItem = barButtonItemScanSettingsBlankSensitivityNoisy; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsBlankSensitivityNormal: barItem = barButtonItemScanSettingsBlankSensitivityNormal; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsBlankSensitivityVeryBlank: barItem = barButtonItemScanSettingsBlankSensitivityVeryBlank; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsBlankSensitivityVeryNoisy: barItem = barButtonItemScanSettingsBlankSensitivityVeryNoisy; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsBothSides: barItem = barButtonItemScanSettingsBothSides; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsCalibrateScanner: barItem = barButtonItemScanSettingsCalibrateScanner; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsCleanImprinter: barItem = barButtonItemScanSettingsCleanImprinter; break;
            // Colour mode has the auto-detect setup item and BW, Color and Grayscale items; the
            // invert item and the two detect-colour items come after the colour drop-out group.
            case EclipseRibbonItemID.barButtonItemScanSettingsColorModeAutoDetectColorSetup: barItem = barButtonItemScanSettingsColorModeAutoDetectColorSetup; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsColorModeBW: barItem = barButtonItemScanSettingsColorModeBW; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsColorModeColor: barItem = barButtonItemScanSettingsColorModeColor; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsColorModeGrayscale: barItem = barButtonItemScanSettingsColorModeGrayscale; break;
            // Colour drop-out has one set of items for black-and-white and a second, distinct set
            // for grayscale. Each colour is a check item, and the off choice is a button item.
            case EclipseRibbonItemID.barButtonItemColorDropOutOffForBW: barItem = barButtonItemColorDropOutOffForBW; break;
            case EclipseRibbonItemID.barCheckItemRedColorDropOutForBW: barItem = barCheckItemRedColorDropOutForBW; break;
            case EclipseRibbonItemID.barCheckItemGreenColorDropOutForBW: barItem = barCheckItemGreenColorDropOutForBW; break;
            case EclipseRibbonItemID.barCheckItemBlueColorDropOutForBW: barItem = barCheckItemBlueColorDropOutForBW; break;
            case EclipseRibbonItemID.barButtonItemColorDropOutOffForGray: barItem = barButtonItemColorDropOutOffForGray; break;
            case EclipseRibbonItemID.barCheckItemRedColorDropOutForGray: barItem = barCheckItemRedColorDropOutForGray; break;
            case EclipseRibbonItemID.barCheckItemGreenColorDropOutForGray: barItem = barCheckItemGreenColorDropOutForGray; break;
            case EclipseRibbonItemID.barCheckItemBlueColorDropOutForGray: barItem = barCheckItemBlueColorDropOutForGray; break;
            // The grayscale compression editor sits between the colour drop-out group and the
            // invert item but is not part of either.
            case EclipseRibbonItemID.barEditItemGrayCompressionLevel: barItem = barEditItemGrayCompressionLevel; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsColorModeInvert: barItem = barButtonItemScanSettingsColorModeInvert; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsDetectColorColorSensitivity: barItem = barButtonItemScanSettingsDetectColorColorSensitivity; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsDetectColorIgnoreColoredBackgrounds: barItem = barButtonItemScanSettingsDetectColorIgnoreColoredBackgrounds; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsFastFeeding: barItem = barButtonItemScanSettingsFastFeeding; break;
            // The four feed-mode items are separate, and each identifier returns only its own
            // item.
            case EclipseRibbonItemID.barButtonItemScanSettingsFeedModeSheetbySheet: barItem = barButtonItemScanSettingsFeedModeSheetbySheet; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsFeedModeStartWhenFeedingPaper: barItem = barButtonItemScanSettingsFeedModeStartWhenFeedingPaper; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsFeedModeUseScannerButton: barItem = barButtonItemScanSettingsFeedModeUseScannerButton; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsFeedModeUseSoftwareScanButtons: barItem = barButtonItemScanSettingsFeedModeUseSoftwareScanButtons; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsFlatbed: barItem = barButtonItemScanSettingsFlatbed; break;
            // IgnoreHolePunches in the scan settings is separate from the two VRS
            // hole-punch-removal items, one in the corrections set and one in the scan set.
            case EclipseRibbonItemID.barButtonItemScanSettingsIgnoreHolePunches: barItem = barButtonItemScanSettingsIgnoreHolePunches; break;
            // Landscape here and Portrait a few lines down are two items; LongPaper and
            // ContinuousPaper are two more.
            case EclipseRibbonItemID.barButtonItemScanSettingsLandscape: barItem = barButtonItemScanSettingsLandscape; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsLongPaper: barItem = barButtonItemScanSettingsLongPaper; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsContinuousPaper: barItem = barButtonItemScanSettingsContinuousPaper; break;
            // Multifeed appears in several items: the beep and stop actions and detect here, the
            // rescan detect item above, the multifeed check item, two static sensitivity items, a
            // sensitivity edit item and the multifeed-action submenu.
            case EclipseRibbonItemID.barButtonItemScanSettingsMultifeedActionBeep: barItem = barButtonItemScanSettingsMultifeedActionBeep; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsMultifeedActionStop: barItem = barButtonItemScanSettingsMultifeedActionStop; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsMultifeedDetect: barItem = barButtonItemScanSettingsMultifeedDetect; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsOneSide: barItem = barButtonItemScanSettingsOneSide; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsPortrait: barItem = barButtonItemScanSettingsPortrait; break;
            // Front-side and back-side rotation each have their own four items, one for each
            // quarter turn.
            case EclipseRibbonItemID.barButtonItemScanSettingsFrontSideRotate000: barItem = barButtonItemScanSettingsFrontSideRotate000; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsFrontSideRotate090: barItem = barButtonItemScanSettingsFrontSideRotate090; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsFrontSideRotate180: barItem = barButtonItemScanSettingsFrontSideRotate180; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsFrontSideRotate270: barItem = barButtonItemScanSettingsFrontSideRotate270; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsBackSideRotate000: barItem = barButtonItemScanSettingsBackSideRotate000; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsBackSideRotate090: barItem = barButtonItemScanSettingsBackSideRotate090; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsBackSideRotate180: barItem = barButtonItemScanSettingsBackSideRotate180; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsBackSideRotate270: barItem = barButtonItemScanSettingsBackSideRotate270; break;
            case EclipseRibbonItemID.barSubItemAutoResolve:          barItem = barSubItemAutoResolve; break;
            // The two roller-counter reset buttons have matching edit items further down,
            // barEditItemScanSettingsCleanRollerCounter and
            // barEditItemScanSettingsReplaceRollerCounter; RestoreFactoryCalibration and
            // CalibrateScanner are separate items again.
            case EclipseRibbonItemID.barButtonItemScanSettingsResetCleanRollerCounter: barItem = barButtonItemScanSettingsResetCleanRollerCounter; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsResetReplaceRollerCounter: barItem = barButtonItemScanSettingsResetReplaceRollerCounter; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsRestoreFactoryCalibration: barItem = barButtonItemScanSettingsRestoreFactoryCalibration; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsSaveScannerInfo: barItem = barButtonItemScanSettingsSaveScannerInfo; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsSelectScanner: barItem = barButtonItemScanSettingsSelectScanner; break;
            // Sleep mode has off and on items here, and a timeout edit item and a submenu further
            // down.
            case EclipseRibbonItemID.barButtonItemScanSettingsSleepModeOff: barItem = barButtonItemScanSettingsSleepModeOff; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsSleepModeOn: barItem = barButtonItemScanSettingsSleepModeOn; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsSlowFeeding: barItem = barButtonItemScanSettingsSlowFeeding; break;
            case EclipseRibbonItemID.barButtonItemStopScan:          barItem = barButtonItemStopScan; break;
            case EclipseRibbonItemID.barButtonItemUndo:              barItem = barButtonItemUndo; break;
            // Viewer modes (compact thumbnail, single image, thumbnail, VRS) and view modes
            // (magnifier, pan, zoom on rectangle) are separate sets, and the draw-zone view mode
            // is listed among the zone items.
            case EclipseRibbonItemID.barButtonItemViewerModeCompactThumbnail: barItem = barButtonItemViewerModeCompactThumbnail; break;
            case EclipseRibbonItemID.barButtonItemViewerModeSingleImage: barItem = barButtonItemViewerModeSingleImage; break;
            case EclipseRibbonItemID.barButtonItemViewerModeThumbnail: barItem = barButtonItemViewerModeThumbnail; break;
            case EclipseRibbonItemID.barButtonItemViewerModeVRS:     barItem = barButtonItemViewerModeVRS; break;
            case EclipseRibbonItemID.barButtonItemViewModeMagnifier: barItem = barButtonItemViewModeMagnifier; break;
            case EclipseRibbonItemID.barButtonItemViewModePan:       barItem = barButtonItemViewModePan; break;
            case EclipseRibbonItemID.barButtonItemViewModeZoomOnRectangle: barItem = barButtonItemViewModeZoomOnRectangle; break;
            // The magnifier view tool and the magnifier view mode above are separate items.
            case EclipseRibbonItemID.barButtonItemViewToolMagnifier: barItem = barButtonItemViewToolMagnifier; break;
            case EclipseRibbonItemID.barButtonItemViewToolSelect:    barItem = barButtonItemViewToolSelect; break;
            // RibbonBarManager runs JobsManager.AutoRotateSelectedPages for this identifier and
            // enables it only while pages are selected.
            case EclipseRibbonItemID.barButtonItemVRSAutoRotate:     barItem = barButtonItemVRSAutoRotate; break;
            // Items named VRSCorrections and items named VRSScan are parallel but separate sets
            // throughout this method. Touching one never changes its counterpart.
            case EclipseRibbonItemID.barButtonItemVRSColorCorrectionsBackgroundtoWhite: barItem = barButtonItemVRSColorCorrectionsBackgroundtoWhite; break;
            case EclipseRibbonItemID.barButtonItemVRSColorCorrectionsSmoothing: barItem = barButtonItemVRSColorCorrectionsSmoothing; break;
            // RibbonBarManager passes ColorMode.Bw, Color and Gray for these three identifiers. It
            // enables each only when that mode is offered for the selected pages, or for the
            // current page when none is selected.
            case EclipseRibbonItemID.barButtonItemVRSColorCorrectionsSwitchToBW: barItem = barButtonItemVRSColorCorrectionsSwitchToBW; break;
            case EclipseRibbonItemID.barButtonItemVRSColorCorrectionsSwitchToColor: barItem = barButtonItemVRSColorCorrectionsSwitchToColor; break;
            case EclipseRibbonItemID.barButtonItemVRSColorCorrectionsSwitchToGray: barItem = barButtonItemVRSColorCorrectionsSwitchToGray; break;
            case EclipseRibbonItemID.barButtonItemVRSColorScanBackgroundtoWhite: barItem = barButtonItemVRSColorScanBackgroundtoWhite; break;
            case EclipseRibbonItemID.barButtonItemVRSColorScanDetectColor: barItem = barButtonItemVRSColorScanDetectColor; break;
            case EclipseRibbonItemID.barButtonItemVRSColorScanDetectSmallColorObjects: barItem = barButtonItemVRSColorScanDetectSmallColorObjects; break;
            case EclipseRibbonItemID.barButtonItemVRSColorScanSmoothing: barItem = barButtonItemVRSColorScanSmoothing; break;
            case EclipseRibbonItemID.barButtonItemVRSColorScanSnaptoWhite: barItem = barButtonItemVRSColorScanSnaptoWhite; break;
            // The corrections set has AutoCrop, Deskew, EdgeCleanup, EdgeFill, HolePunchRemoval
            // and Reset. The scan set below has the same apart from EdgeFill, and
            // barButtonItemScanSettingsEdgeFill further down is a third, separate item.
            case EclipseRibbonItemID.barButtonItemVRSCorrectionsAutoCrop: barItem = barButtonItemVRSCorrectionsAutoCrop; break;
            case EclipseRibbonItemID.barButtonItemVRSCorrectionsDeskew: barItem = barButtonItemVRSCorrectionsDeskew; break;
            case EclipseRibbonItemID.barButtonItemVRSCorrectionsEdgeCleanup: barItem = barButtonItemVRSCorrectionsEdgeCleanup; break;
            case EclipseRibbonItemID.barButtonItemVRSCorrectionsEdgeFill: barItem = barButtonItemVRSCorrectionsEdgeFill; break;
            case EclipseRibbonItemID.barButtonItemVRSCorrectionsHolePunchRemoval: barItem = barButtonItemVRSCorrectionsHolePunchRemoval; break;
            case EclipseRibbonItemID.barButtonItemVRSCorrectionsReset: barItem = barButtonItemVRSCorrectionsReset; break;
            case EclipseRibbonItemID.barButtonItemVRSScanAutoCrop:   barItem = barButtonItemVRSScanAutoCrop; break;
            case EclipseRibbonItemID.barButtonItemVRSScanDeskew:     barItem = barButtonItemVRSScanDeskew; break;
            case EclipseRibbonItemID.barButtonItemVRSScanEdgeCleanup: barItem = barButtonItemVRSScanEdgeCleanup; break;
            case EclipseRibbonItemID.barButtonItemVRSScanHolePunchRemoval: barItem = barButtonItemVRSScanHolePunchRemoval; break;
            case EclipseRibbonItemID.barButtonItemVRSScanReset:      barItem = barButtonItemVRSScanReset; break;
            case EclipseRibbonItemID.barButtonItemZoomModeFullSize:  barItem = barButtonItemZoomModeFullSize; break;
            case EclipseRibbonItemID.barButtonItemZoomModeHorizontalFit: barItem = barButtonItemZoomModeHorizontalFit; break;
            case EclipseRibbonItemID.barButtonItemZoomModePageFit:   barItem = barButtonItemZoomModePageFit; break;
            case EclipseRibbonItemID.barButtonItemZoomModeVerticalFit: barItem = barButtonItemZoomModeVerticalFit; break;
            // The five settings buttons, one for scan settings and two each for the VRS scan and
            // corrections sets, are separate items.
            case EclipseRibbonItemID.barButtonItemScanSettings:      barItem = barButtonItemScanSettings; break;
            case EclipseRibbonItemID.barButtonItemVRSScanSettings:   barItem = barButtonItemVRSScanSettings; break;
            case EclipseRibbonItemID.barButtonItemVRSScanColorSettings: barItem = barButtonItemVRSScanColorSettings; break;
            case EclipseRibbonItemID.barButtonItemVRSCorrectionsSettings: barItem = barButtonItemVRSCorrectionsSettings; break;
            case EclipseRibbonItemID.barButtonItemVRSCorrectionsColorSettings: barItem = barButtonItemVRSCorrectionsColorSettings; break;
            // The remaining scan-profile items, including both combo editors, are also owned by
            // the toolbar and passed on to it.
            case EclipseRibbonItemID.barButtonItemFirefliesConnected: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemFirefliesConnected); break;
            case EclipseRibbonItemID.barButtonItemGetScanProfileList: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemGetScanProfileList); break;
            case EclipseRibbonItemID.barButtonItemSaveScanProfileToFireflies: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemSaveScanProfileToFireflies); break;
            case EclipseRibbonItemID.barButtonItemTmpValidationScriptAsScanProfile: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barButtonItemTmpValidationScriptAsScanProfile); break;
            case EclipseRibbonItemID.barEditItemScanProfilesCombo:   barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barEditItemScanProfilesCombo); break;
            case EclipseRibbonItemID.barEditItemValidationScriptCombo: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barEditItemValidationScriptCombo); break;
            // The analyze-colour and ignore-pictures options each exist in two forms: the
            // _ScanSetting or _ScanSettings item, and the plain item. Each identifier returns only
            // its own item.
            case EclipseRibbonItemID.barCheckItemAnalyzeColor_ScanSetting: barItem = barCheckItemAnalyzeColor_ScanSetting; break;
            // Paperjam, Outofpaper, Multifeed and CorverOpen are four check items; they sit
            // between the two analyze-colour and ignore-pictures pairs.
            case EclipseRibbonItemID.barCheckItemPaperjam:           barItem = barCheckItemPaperjam; break;
            case EclipseRibbonItemID.barCheckItemOutofpaper:         barItem = barCheckItemOutofpaper; break;
            case EclipseRibbonItemID.barCheckItemMultifeed:          barItem = barCheckItemMultifeed; break;
            // The member and identifier are spelled "Corver" and are used exactly as declared.
            case EclipseRibbonItemID.barCheckItemCorverOpen:         barItem = barCheckItemCorverOpen; break;
            case EclipseRibbonItemID.barCheckItemIgnorePictures_ScanSettings: barItem = barCheckItemIgnorePictures_ScanSettings; break;
            case EclipseRibbonItemID.barCheckItemAnalyzeColor:       barItem = barCheckItemAnalyzeColor; break;
            case EclipseRibbonItemID.barCheckItemIgnorePictures:     barItem = barCheckItemIgnorePictures; break;
            // Advanced clarity has a _ScanSettings item and a plain item here, and two static
            // items further down for the VRS scan and corrections sets.
            case EclipseRibbonItemID.barButtonItemAdvancedClarity_ScanSettings: barItem = barButtonItemAdvancedClarity_ScanSettings; break;
            case EclipseRibbonItemID.barButtonItemAdvancedClarity:   barItem = barButtonItemAdvancedClarity; break;
            // The zone items, KeepZones, LassoMode, DrawZone, RemoveZone, TemplateMode and
            // ZonalOCRSetup, are all fields of this form.
            case EclipseRibbonItemID.barButtonItemKeepZones:         barItem = barButtonItemKeepZones; break;
            case EclipseRibbonItemID.barButtonItemLassoMode:         barItem = barButtonItemLassoMode; break;
            case EclipseRibbonItemID.barButtonItemViewModeDrawZone:  barItem = barButtonItemViewModeDrawZone; break;
            case EclipseRibbonItemID.barButtonItemKFIRemoveZone:     barItem = barButtonItemKFIRemoveZone; break;
            case EclipseRibbonItemID.barButtonItemTemplateMode:      barItem = barButtonItemTemplateMode; break;
            case EclipseRibbonItemID.barButtonItemZonalOCRSetup:     barItem = barButtonItemZonalOCRSetup; break;
            // Known identifier with no item returned. It always yields null.
            case EclipseRibbonItemID.barStaticItemVrsScanChanged:    break;
            // The PDF options setup button and the barEditItemPDFOptions edit item a few lines
            // down are separate.
            case EclipseRibbonItemID.barButtonItemPDFOptionsSetup:   barItem = barButtonItemPDFOptionsSetup; break;
            // The new, edit and delete validation-script items are fields of this form, while the
            // validation-script combo above is fetched from the scan-profile toolbar.
            case EclipseRibbonItemID.barButtonItemNewValidationScript: barItem = barButtonItemNewValidationScript; break;
            case EclipseRibbonItemID.barButtonItemEditValidationScript: barItem = barButtonItemEditValidationScript; break;
            case EclipseRibbonItemID.barButtonItemDeleteValidationScript: barItem = barButtonItemDeleteValidationScript; break;
            // Each VRS set has a base Deskew item listed earlier plus these Edges and Content
            // items, four extra items in all.
            case EclipseRibbonItemID.barButtonItemVRSScanDeskewEdges: barItem = barButtonItemVRSScanDeskewEdges; break;
            case EclipseRibbonItemID.barButtonItemVRSScanDeskewContent: barItem = barButtonItemVRSScanDeskewContent; break;
            case EclipseRibbonItemID.barButtonItemVRSCorrectionsDeskewEdges: barItem = barButtonItemVRSCorrectionsDeskewEdges; break;
            case EclipseRibbonItemID.barButtonItemVRSCorrectionsDeskewContent: barItem = barButtonItemVRSCorrectionsDeskewContent; break;
            case EclipseRibbonItemID.barButtonItemScanSettingsEdgeFill: barItem = barButtonItemScanSettingsEdgeFill; break;
            case EclipseRibbonItemID.barButtonItemVRSScanMergeSides: barItem = barButtonItemVRSScanMergeSides; break;
            // The two halftone items have density editors further down, both as spin and as
            // track-bar items, for the corrections and the scan set.
            case EclipseRibbonItemID.barButtonItemVRSCorrectionsHalftone: barItem = barButtonItemVRSCorrectionsHalftone; break;
            case EclipseRibbonItemID.barButtonItemVRSScanHalftone:   barItem = barButtonItemVRSScanHalftone; break;
            // Known identifier with no item returned. It always yields null.
            case EclipseRibbonItemID.barStaticItemMediaPlayer:       break;
            case EclipseRibbonItemID.barEditItemPDFOptions:          barItem = barEditItemPDFOptions; break;
            case EclipseRibbonItemID.barEditItemDocSeparationBarcodeWhenValueChanges: barItem = barEditItemDocSeparationBarcodeWhenValueChanges; break;
            case EclipseRibbonItemID.barCheckItemDocumentSeparationDeletePatchCodeSeparator: barItem = barCheckItemDocumentSeparationDeletePatchCodeSeparator; break;
            case EclipseRibbonItemID.barCheckItemIndexSetupMiniViewer: barItem = barCheckItemIndexSetupMiniViewer; break;
            case EclipseRibbonItemID.barCheckItemScanSettingsEnableBleedThroughDetection: barItem = barCheckItemScanSettingsEnableBleedThroughDetection; break;
            case EclipseRibbonItemID.barEditItemCheckEditVRSColorScanIgnoreBackgrColor: barItem = barEditItemCheckEditVRSColorScanIgnoreBackgrColor; break;
            // The VRS advanced brightness and contrast check-edit items come in corrections and
            // scan pairs. Advanced contrast also has track bars further down, while advanced
            // brightness has no track-bar case in this method.
            case EclipseRibbonItemID.barEditItemCheckEditVRSCorrectionsAdvancedBrightness: barItem = barEditItemCheckEditVRSCorrectionsAdvancedBrightness; break;
            case EclipseRibbonItemID.barEditItemCheckEditVRSCorrectionsAdvancedContrast: barItem = barEditItemCheckEditVRSCorrectionsAdvancedContrast; break;
            case EclipseRibbonItemID.barEditItemCheckEditVRSScanAdvancedBrightness: barItem = barEditItemCheckEditVRSScanAdvancedBrightness; break;
            case EclipseRibbonItemID.barEditItemCheckEditVRSScanAdvancedContrast: barItem = barEditItemCheckEditVRSScanAdvancedContrast; break;
            // The three index-setup check-edit items are separate; the rotate identifier is
            // spelled RotateBasedonBarCode.
            case EclipseRibbonItemID.barEditItemCheckIndexSetupBarCodeAsPatch: barItem = barEditItemCheckIndexSetupBarCodeAsPatch; break;
            case EclipseRibbonItemID.barEditItemCheckIndexSetupRotateBasedonBarCode: barItem = barEditItemCheckIndexSetupRotateBasedonBarCode; break;
            case EclipseRibbonItemID.barEditItemCheckIndexSetupShowInDocTitle: barItem = barEditItemCheckIndexSetupShowInDocTitle; break;
            // These five edit items, scanning batch and document, current document, current image
            // index and current job, are each returned on their own.
            case EclipseRibbonItemID.barEditItemScanningBatch:       barItem = barEditItemScanningBatch; break;
            case EclipseRibbonItemID.barEditItemScanningDocument:    barItem = barEditItemScanningDocument; break;
            case EclipseRibbonItemID.barEditItemCurrentDocument:     barItem = barEditItemCurrentDocument; break;
            case EclipseRibbonItemID.barEditItemCurrentImageIndex:   barItem = barEditItemCurrentImageIndex; break;
            case EclipseRibbonItemID.barEditItemCurrentJob:          barItem = barEditItemCurrentJob; break;
            // DeleteFirstPage, DeleteBatchAfterExport, CreateNewBatchAfterExport and
            // BackgroundExport are separate edit items.
            case EclipseRibbonItemID.barEditItemDeleteFirstPage:     barItem = barEditItemDeleteFirstPage; break;
            case EclipseRibbonItemID.barEditItemDeleteBatchAfterExport: barItem = barEditItemDeleteBatchAfterExport; break;
            case EclipseRibbonItemID.barEditItemCreateNewBatchAfterExport: barItem = barEditItemCreateNewBatchAfterExport; break;
            case EclipseRibbonItemID.barEditItemBackgroundExport:    barItem = barEditItemBackgroundExport; break;
            case EclipseRibbonItemID.barEditItemDefaultProfile:      barItem = barEditItemDefaultProfile; break;
            // Default and modified profile combos come from the scan-profile toolbar.
            // barEditItemDefaultProfile just above is an item on this form.
            case EclipseRibbonItemID.barEditItemDefaultScanProfilesCombo: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barEditItemDefaultScanProfilesCombo); break;
            case EclipseRibbonItemID.barEditItemModifiedScanProfilesCombo: barItem = expressScanProfileToolbar.GetBarItem(EclipseRibbonItemID.barEditItemModifiedScanProfilesCombo); break;
            case EclipseRibbonItemID.barEditItemDocumentSeparationSheetCount: barItem = barEditItemDocumentSeparationSheetCount; break;
            // The imprinting editors for annotation font resolution and size, offset, start number
            // and string are fields of this form; the counter step and length editors are near the
            // end.
            case EclipseRibbonItemID.barEditItemImprintingAnnotationFontResolution: barItem = barEditItemImprintingAnnotationFontResolution; break;
            case EclipseRibbonItemID.barEditItemImprintingAnnotationFontSize: barItem = barEditItemImprintingAnnotationFontSize; break;
            case EclipseRibbonItemID.barEditItemImprintingOffset:    barItem = barEditItemImprintingOffset; break;
            case EclipseRibbonItemID.barEditItemImprintingStartNumber: barItem = barEditItemImprintingStartNumber; break;
            case EclipseRibbonItemID.barEditItemImprintingString:    barItem = barEditItemImprintingString; break;
            // These index-setup editors cover checksum, entry default, barcode value and type,
            // entry label, read-only and type; the barcode format, located-on-page and field
            // format editors come near the end.
            case EclipseRibbonItemID.barEditItemIndexSetupBarCodeChecksum: barItem = barEditItemIndexSetupBarCodeChecksum; break;
            case EclipseRibbonItemID.barEditItemIndexSetupEntryDefault: barItem = barEditItemIndexSetupEntryDefault; break;
            case EclipseRibbonItemID.barEditItemIndexSetupBarCodeValueX: barItem = barEditItemIndexSetupBarCodeValueX; break;
            case EclipseRibbonItemID.barEditItemIndexSetupBarCodeTypeX: barItem = barEditItemIndexSetupBarCodeTypeX; break;
            case EclipseRibbonItemID.barEditItemIndexSetupEntryLabel: barItem = barEditItemIndexSetupEntryLabel; break;
            case EclipseRibbonItemID.barEditItemIndexSetupEntryReadOnly: barItem = barEditItemIndexSetupEntryReadOnly; break;
            case EclipseRibbonItemID.barEditItemIndexSetupType:      barItem = barEditItemIndexSetupType; break;
            case EclipseRibbonItemID.barEditItemJobSettingsBatchPath: barItem = barEditItemJobSettingsBatchPath; break;
            case EclipseRibbonItemID.barEditItemNextBatchName:       barItem = barEditItemNextBatchName; break;
            case EclipseRibbonItemID.barEditItemReleaseScript:       barItem = barEditItemReleaseScript; break;
            case EclipseRibbonItemID.barEditItemScanSettingsCleanRollerCounter: barItem = barEditItemScanSettingsCleanRollerCounter; break;
            case EclipseRibbonItemID.barEditItemScanSettingsDPI:     barItem = barEditItemScanSettingsDPI; break;
            case EclipseRibbonItemID.barEditItemScanSettingsFeedModeFeedModeTimeOut: barItem = barEditItemScanSettingsFeedModeFeedModeTimeOut; break;
            case EclipseRibbonItemID.barEditItemScanSettingsPaperSize: barItem = barEditItemScanSettingsPaperSize; break;
            case EclipseRibbonItemID.barEditItemScanSettingsReplaceRollerCounter: barItem = barEditItemScanSettingsReplaceRollerCounter; break;
            case EclipseRibbonItemID.barEditItemScanSettingsSleepModeTimeOut: barItem = barEditItemScanSettingsSleepModeTimeOut; break;
            // Many settings have both a slider or track bar and a spin editor as separate items,
            // for example the blank-page content sensitivity here and at
            // barEditItemSpinScanSettingsBlPageContentSensitivity. Each identifier returns only
            // one of them.
            case EclipseRibbonItemID.barEditItemSliderScanSettingsBlPageContentSensitivity: barItem = barEditItemSliderScanSettingsBlPageContentSensitivity; break;
            // The VRS angle spin editor is separate from the two rotate track bars further down,
            // and this method does nothing to link their values.
            case EclipseRibbonItemID.barEditItemSpinEditVRSAngle:    barItem = barEditItemSpinEditVRSAngle; break;
            // Each spin editor from here to the scan gamma one has a track-bar twin further down
            // whose name matches after the prefix. For example,
            // barEditItemSpinEditVRSCorrectionsBrightness pairs with
            // barEditItemTrackBarVRSCorrectionsBrightness.
            case EclipseRibbonItemID.barEditItemSpinEditVRSColorCorrectionsSmoothingLevel: barItem = barEditItemSpinEditVRSColorCorrectionsSmoothingLevel; break;
            case EclipseRibbonItemID.barEditItemSpinEditVRSColorScanColorSensitivity: barItem = barEditItemSpinEditVRSColorScanColorSensitivity; break;
            case EclipseRibbonItemID.barEditItemSpinEditVRSColorScanSmallColorSensitivity: barItem = barEditItemSpinEditVRSColorScanSmallColorSensitivity; break;
            case EclipseRibbonItemID.barEditItemSpinEditVRSColorScanSmoothingLevel: barItem = barEditItemSpinEditVRSColorScanSmoothingLevel; break;
            case EclipseRibbonItemID.barEditItemSpinEditVRSCorrectionsBrightness: barItem = barEditItemSpinEditVRSCorrectionsBrightness; break;
            case EclipseRibbonItemID.barEditItemSpinEditVRSCorrectionsContrast: barItem = barEditItemSpinEditVRSCorrectionsContrast; break;
            case EclipseRibbonItemID.barEditItemSpinEditVRSCorrectionsHalftoneDensity: barItem = barEditItemSpinEditVRSCorrectionsHalftoneDensity; break;
            case EclipseRibbonItemID.barEditItemSpinEditVRSScanHalftoneDensity: barItem = barEditItemSpinEditVRSScanHalftoneDensity; break;
            case EclipseRibbonItemID.barEditItemSpinEditVRSCorrectionsGamma: barItem = barEditItemSpinEditVRSCorrectionsGamma; break;
            case EclipseRibbonItemID.barEditItemSpinEditVRSScanBrightness: barItem = barEditItemSpinEditVRSScanBrightness; break;
            case EclipseRibbonItemID.barEditItemSpinEditVRSScanContrast: barItem = barEditItemSpinEditVRSScanContrast; break;
            case EclipseRibbonItemID.barEditItemSpinEditVRSScanGamma: barItem = barEditItemSpinEditVRSScanGamma; break;
            // The two index-setup minimums and the page-separation counter are spin editors with
            // no track-bar twin here. The blank-page sensitivity spin editor pairs with the slider
            // above, and the feed-mode timeout spin editor pairs with
            // barEditItemScanSettingsFeedModeFeedModeTimeOut.
            case EclipseRibbonItemID.barEditItemSpinIndexSetupMinCharBarcode: barItem = barEditItemSpinIndexSetupMinCharBarcode; break;
            case EclipseRibbonItemID.barEditItemSpinIndexSetupMinLength: barItem = barEditItemSpinIndexSetupMinLength; break;
            case EclipseRibbonItemID.barEditItemSpinPageSeparationCounter: barItem = barEditItemSpinPageSeparationCounter; break;
            case EclipseRibbonItemID.barEditItemSpinScanSettingsBlPageContentSensitivity: barItem = barEditItemSpinScanSettingsBlPageContentSensitivity; break;
            case EclipseRibbonItemID.barEditItemSpinScanSettingsFeedModeTimeOut: barItem = barEditItemSpinScanSettingsFeedModeTimeOut; break;
            // The operation progress editor is separate from the two status-bar static items,
            // barStaticItemStatusBarAutoStatusText and barStaticItemStatusBarOperation.
            case EclipseRibbonItemID.barEditItemStatusBarOperationProgress: barItem = barEditItemStatusBarOperationProgress; break;
            // The zoom scale track bar has a static item of its own, barStaticItemImageZoomScale,
            // and the four zoom modes are separate buttons.
            case EclipseRibbonItemID.barEditItemTrackBarImageZoomScale: barItem = barEditItemTrackBarImageZoomScale; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSColorCorrectionsSmoothingLevel: barItem = barEditItemTrackBarVRSColorCorrectionsSmoothingLevel; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSColorScanColorSensitivity: barItem = barEditItemTrackBarVRSColorScanColorSensitivity; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSColorScanSmallColorSensitivity: barItem = barEditItemTrackBarVRSColorScanSmallColorSensitivity; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSColorScanSmoothingLevel: barItem = barEditItemTrackBarVRSColorScanSmoothingLevel; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSCorrectionsAdvancedContrast: barItem = barEditItemTrackBarVRSCorrectionsAdvancedContrast; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSCorrectionsBrightness: barItem = barEditItemTrackBarVRSCorrectionsBrightness; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSCorrectionsContrast: barItem = barEditItemTrackBarVRSCorrectionsContrast; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSCorrectionsHalftoneDensity: barItem = barEditItemTrackBarVRSCorrectionsHalftoneDensity; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSScanHalftoneDensity: barItem = barEditItemTrackBarVRSScanHalftoneDensity; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSCorrectionsGamma: barItem = barEditItemTrackBarVRSCorrectionsGamma; break;
            // DeSpeckle and Thickness have track bars here and in the scan set, and static items
            // near the end, but no spin editors in this method.
            case EclipseRibbonItemID.barEditItemTrackBarVRSCorrectionsDeSpeckle: barItem = barEditItemTrackBarVRSCorrectionsDeSpeckle; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSCorrectionsThickness: barItem = barEditItemTrackBarVRSCorrectionsThickness; break;
            // Manual rotation is split between a whole-degree track bar and a tenths-of-degree
            // track bar. For example, 2 on the first and 5 on the second gives 2.5 degrees.
            case EclipseRibbonItemID.barEditItemTrackBarVRSRotateFullDegrees: barItem = barEditItemTrackBarVRSRotateFullDegrees; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSRotateTenthsofDegrees: barItem = barEditItemTrackBarVRSRotateTenthsofDegrees; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSScanAdvancedContrast: barItem = barEditItemTrackBarVRSScanAdvancedContrast; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSScanBrightness: barItem = barEditItemTrackBarVRSScanBrightness; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSScanContrast: barItem = barEditItemTrackBarVRSScanContrast; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSScanDeSpeckle: barItem = barEditItemTrackBarVRSScanDeSpeckle; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSScanGamma: barItem = barEditItemTrackBarVRSScanGamma; break;
            case EclipseRibbonItemID.barEditItemTrackBarVRSScanThickness: barItem = barEditItemTrackBarVRSScanThickness; break;
            // The MRU list item is different from the MRU submenu barSubItemMRUJobs.
            case EclipseRibbonItemID.barListItemMRUJobs:             barItem = barListItemMRUJobs; break;
            // The index-setup fields edit item is followed by submenus for barcode type, field
            // format, and validation dates and time; the barcode format dates and time submenus
            // near the end are a different pair.
            case EclipseRibbonItemID.barEditItemIndexSetupFields:    barItem = barEditItemIndexSetupFields; break;
            case EclipseRibbonItemID.barSubItemIndexSetupBarCodeType: barItem = barSubItemIndexSetupBarCodeType; break;
            case EclipseRibbonItemID.barSubItemIndexFieldFormatSetup: barItem = barSubItemIndexFieldFormatSetup; break;
            case EclipseRibbonItemID.barSubItemIndexSetupValidationDates: barItem = barSubItemIndexSetupValidationDates; break;
            case EclipseRibbonItemID.barSubItemIndexSetupValidationTime: barItem = barSubItemIndexSetupValidationTime; break;
            // The document count and the total and trapped image counts are three separate static
            // items.
            case EclipseRibbonItemID.barStaticItemDocumentCount:     barItem = barStaticItemDocumentCount; break;
            // The barcodes tutorial has four static items, the unnumbered one and 1 to 3, each
            // fetched on its own.
            case EclipseRibbonItemID.barStaticItemBarCodesTutorial:  barItem = barStaticItemBarCodesTutorial; break;
            case EclipseRibbonItemID.barStaticItemBarCodesTutorial1: barItem = barStaticItemBarCodesTutorial1; break;
            case EclipseRibbonItemID.barStaticItemBarCodesTutorial2: barItem = barStaticItemBarCodesTutorial2; break;
            case EclipseRibbonItemID.barStaticItemBarCodesTutorial3: barItem = barStaticItemBarCodesTutorial3; break;
            case EclipseRibbonItemID.barStaticItemMultifeedSensitivity: barItem = barStaticItemMultifeedSensitivity; break;
            case EclipseRibbonItemID.barStaticItemMultifeedSensitivityLabel: barItem = barStaticItemMultifeedSensitivityLabel; break;
            case EclipseRibbonItemID.barStaticItemImageZoomScale:    barItem = barStaticItemImageZoomScale; break;
            case EclipseRibbonItemID.barStaticItemScanSettingsNoiseLevelLabel: barItem = barStaticItemScanSettingsNoiseLevelLabel; break;
            case EclipseRibbonItemID.barStaticItemScanSettingsScannerModel: barItem = barStaticItemScanSettingsScannerModel; break;
            // Dummy static items are still real items and are returned like any other.
            case EclipseRibbonItemID.barStaticItemScanSettingsDummyOrientation: barItem = barStaticItemScanSettingsDummyOrientation; break;
            // The smoothing-high static items come in scan and corrections pairs, like the static
            // items after them for advanced clarity, DeSpeckle and Thick.
            case EclipseRibbonItemID.barStaticItemVRSColorScanSmoothingHigh: barItem = barStaticItemVRSColorScanSmoothingHigh; break;
            case EclipseRibbonItemID.barStaticItemVRSColorCorrectionsSmoothingHigh: barItem = barStaticItemVRSColorCorrectionsSmoothingHigh; break;
            case EclipseRibbonItemID.barStaticItemStatusBarAutoStatusText: barItem = barStaticItemStatusBarAutoStatusText; break;
            case EclipseRibbonItemID.barStaticItemStatusBarOperation: barItem = barStaticItemStatusBarOperation; break;
            case EclipseRibbonItemID.barStaticItemTotalImageCount:   barItem = barStaticItemTotalImageCount; break;
            case EclipseRibbonItemID.barStaticItemTrappedImageCount: barItem = barStaticItemTrappedImageCount; break;
            case EclipseRibbonItemID.barStaticItemVRSColorScanLotsClr: barItem = barStaticItemVRSColorScanLotsClr; break;
            case EclipseRibbonItemID.barStaticItemVRSColorScanSmallColor: barItem = barStaticItemVRSColorScanSmallColor; break;
            case EclipseRibbonItemID.barStaticItemVRSScanAdvancedClarity: barItem = barStaticItemVRSScanAdvancedClarity; break;
            case EclipseRibbonItemID.barStaticItemVRSCorrectionsAdvancedClarity: barItem = barStaticItemVRSCorrectionsAdvancedClarity; break;
            case EclipseRibbonItemID.barStaticItemVRSScanDeSpeckle:  barItem = barStaticItemVRSScanDeSpeckle; break;
            case EclipseRibbonItemID.barStaticItemVRSCorrectionsDeSpeckle: barItem = barStaticItemVRSCorrectionsDeSpeckle; break;
            case EclipseRibbonItemID.barStaticItemVRSScanThick:      barItem = barStaticItemVRSScanThick; break;
            case EclipseRibbonItemID.barStaticItemVRSCorrectionsThick: barItem = barStaticItemVRSCorrectionsThick; break;
            // DummyIndexFields, plural, and DummyIndexField, singular, are two identifiers with
            // two items.
            case EclipseRibbonItemID.barStaticItemDummyIndexFields:  barItem = barStaticItemDummyIndexFields; break;
            case EclipseRibbonItemID.barStaticItemDummyIndexField:   barItem = barStaticItemDummyIndexField; break;
            // Known identifiers with no item returned. Both always yield null.
            case EclipseRibbonItemID.barStaticItemToolTipHolder:     break;
            case EclipseRibbonItemID.barStaticItemKeyFromImageReadOnly: break;
            // The application-menu submenus for delete, export, import, new, open and save are
            // separate from the application-menu buttons near the start.
            case EclipseRibbonItemID.barSubItemApplicationMenuDelete: barItem = barSubItemApplicationMenuDelete; break;
            case EclipseRibbonItemID.barSubItemApplicationMenuExport: barItem = barSubItemApplicationMenuExport; break;
            case EclipseRibbonItemID.barSubItemApplicationMenuImport: barItem = barSubItemApplicationMenuImport; break;
            case EclipseRibbonItemID.barSubItemApplicationMenuNew:   barItem = barSubItemApplicationMenuNew; break;
            case EclipseRibbonItemID.barSubItemApplicationMenuOpen:  barItem = barSubItemApplicationMenuOpen; break;
            case EclipseRibbonItemID.barSubItemApplicationMenuSave:  barItem = barSubItemApplicationMenuSave; break;
            case EclipseRibbonItemID.barSubItemPublish:              barItem = barSubItemPublish; break;
            case EclipseRibbonItemID.barSubItemDocumentSeparationBlankSensitivity: barItem = barSubItemDocumentSeparationBlankSensitivity; break;
            case EclipseRibbonItemID.barSubItemDocumentSeparationPatchCodeSettings: barItem = barSubItemDocumentSeparationPatchCodeSettings; break;
            // The imprinting submenus for annotation background, font type and text orientation
            // are separate from barSubItemImprintingTextOrientation two lines below, which has no
            // Annotation in its name.
            case EclipseRibbonItemID.barSubItemImprintingAnnotationBackground: barItem = barSubItemImprintingAnnotationBackground; break;
            case EclipseRibbonItemID.barSubItemImprintingAnnotationFontType: barItem = barSubItemImprintingAnnotationFontType; break;
            case EclipseRibbonItemID.barSubItemImprintingAnnotationTextOrientation: barItem = barSubItemImprintingAnnotationTextOrientation; break;
            case EclipseRibbonItemID.barSubItemImprintingStringSetup: barItem = barSubItemImprintingStringSetup; break;
            case EclipseRibbonItemID.barSubItemImprintingTextOrientation: barItem = barSubItemImprintingTextOrientation; break;
            case EclipseRibbonItemID.barSubItemMasterImageColorMode: barItem = barSubItemMasterImageColorMode; break;
            case EclipseRibbonItemID.barSubItemMRUJobs:              barItem = barSubItemMRUJobs; break;
            case EclipseRibbonItemID.barSubItemScannerInformation:   barItem = barSubItemScannerInformation; break;
            // The scan-settings submenus run from here to BackSideRotation.
            case EclipseRibbonItemID.barSubItemScanSettingsBlankPageDeleteSetup: barItem = barSubItemScanSettingsBlankPageDeleteSetup; break;
            case EclipseRibbonItemID.barSubItemScanSettingsFeederSetup: barItem = barSubItemScanSettingsFeederSetup; break;
            case EclipseRibbonItemID.barSubItemScanSettingsFeederSpeed: barItem = barSubItemScanSettingsFeederSpeed; break;
            case EclipseRibbonItemID.barSubItemScanSettingsFeedMode: barItem = barSubItemScanSettingsFeedMode; break;
            case EclipseRibbonItemID.barSubItemScanSettingsMaintenance: barItem = barSubItemScanSettingsMaintenance; break;
            case EclipseRibbonItemID.barSubItemScanSettingsMultifeedAction: barItem = barSubItemScanSettingsMultifeedAction; break;
            // An edit item listed among the scan-settings submenus. It is distinct from the static
            // sensitivity items.
            case EclipseRibbonItemID.barEditItemMultifeedSensitivity: barItem = barEditItemMultifeedSensitivity; break;
            case EclipseRibbonItemID.barSubItemScanSettingsSleepMode: barItem = barSubItemScanSettingsSleepMode; break;
            // The front-side and back-side rotation submenus pair with the four rotate buttons for
            // each side above; the text-orientation-front submenu has no back-side counterpart in
            // this method.
            case EclipseRibbonItemID.barSubItemScanSettingsTextOrientationFront: barItem = barSubItemScanSettingsTextOrientationFront; break;
            case EclipseRibbonItemID.barSubItemScanSettingsFrontSideRotation: barItem = barSubItemScanSettingsFrontSideRotation; break;
            case EclipseRibbonItemID.barSubItemScanSettingsBackSideRotation: barItem = barSubItemScanSettingsBackSideRotation; break;
            // The index-setup default submenus continue through BarCodeTypes, with the
            // sticky-value button and the required item, prefixed barCheckEdit, placed among them.
            case EclipseRibbonItemID.barSubItemIndexSetupDefaultOdbc: barItem = barSubItemIndexSetupDefaultOdbc; break;
            case EclipseRibbonItemID.barSubItemIndexSetupDefaultSetup: barItem = barSubItemIndexSetupDefaultSetup; break;
            case EclipseRibbonItemID.barButtonItemIndexSetupStickyValue: barItem = barButtonItemIndexSetupStickyValue; break;
            case EclipseRibbonItemID.barCheckEditIndexFieldRequired: barItem = barCheckEditIndexFieldRequired; break;
            case EclipseRibbonItemID.barSubItemIndexSetupDefaultImprintedValues: barItem = barSubItemIndexSetupDefaultImprintedValues; break;
            case EclipseRibbonItemID.barSubItemIndexSetupDefaultDocumentNumbers: barItem = barSubItemIndexSetupDefaultDocumentNumbers; break;
            case EclipseRibbonItemID.barSubItemIndexSetupDefaultPageCounts: barItem = barSubItemIndexSetupDefaultPageCounts; break;
            case EclipseRibbonItemID.barSubItemIndexSetupDefaultDates: barItem = barSubItemIndexSetupDefaultDates; break;
            case EclipseRibbonItemID.barSubItemIndexSetupDefaultTimes: barItem = barSubItemIndexSetupDefaultTimes; break;
            case EclipseRibbonItemID.barSubItemIndexSetupDefaultBarCodes: barItem = barSubItemIndexSetupDefaultBarCodes; break;
            case EclipseRibbonItemID.barSubItemIndexSetupDefaultBarCodeTypes: barItem = barSubItemIndexSetupDefaultBarCodeTypes; break;
            // The member and identifier are spelled "Seperation" and are used exactly as declared.
            case EclipseRibbonItemID.barSubItemDocumentSeperationBarcodeType: barItem = barSubItemDocumentSeperationBarcodeType; break;
            // Known identifier with no item returned. It always yields null.
            case EclipseRibbonItemID.barStaticItemSeparationIndex:   break;
            // The imprinting counter setup submenu and its step and length editors are separate
            // from the counter buttons in the imprinting group.
            case EclipseRibbonItemID.barSubItemImprintingCounterSetup: barItem = barSubItemImprintingCounterSetup; break;
            case EclipseRibbonItemID.barEditItemImprintingCounterStepNumber: barItem = barEditItemImprintingCounterStepNumber; break;
            case EclipseRibbonItemID.barEditItemImprintingCounterLength: barItem = barEditItemImprintingCounterLength; break;
            case EclipseRibbonItemID.barButtonItemIndexSetupDeleteIndexField: barItem = barButtonItemIndexSetupDeleteIndexField; break;
            case EclipseRibbonItemID.barButtonItemIndexSetupNewIndexField: barItem = barButtonItemIndexSetupNewIndexField; break;
            // Barcode format has an edit item here and a submenu, with dates and time variants, a
            // few lines below.
            case EclipseRibbonItemID.barEditItemIndexSetupBarCodeFormat: barItem = barEditItemIndexSetupBarCodeFormat; break;
            case EclipseRibbonItemID.barEditItemIndexSetupIndexLocatedOnPage: barItem = barEditItemIndexSetupIndexLocatedOnPage; break;
            case EclipseRibbonItemID.barEditItemIndexFieldFormat:    barItem = barEditItemIndexFieldFormat; break;
            case EclipseRibbonItemID.barSubItemIndexSetupBarCodeFormat: barItem = barSubItemIndexSetupBarCodeFormat; break;
            case EclipseRibbonItemID.barSubItemIndexSetupBarCodeFormatDates: barItem = barSubItemIndexSetupBarCodeFormatDates; break;
            case EclipseRibbonItemID.barSubItemIndexSetupBarCodeFormatTime: barItem = barSubItemIndexSetupBarCodeFormatTime; break;
            // Reserved identifiers with no item, returned as null.
            case EclipseRibbonItemID.reserved_423:                   barItem = null; break;
            case EclipseRibbonItemID.reserved_426:                   barItem = null; break;
            // skinRibbonGalleryBarItemMain is the only identifier here without a bar prefix; it is
            // still a field of this form.
            case EclipseRibbonItemID.skinRibbonGalleryBarItemMain:   barItem = skinRibbonGalleryBarItemMain; break;
            // Any identifier not listed above yields null rather than throwing.
            default:                                                 barItem = null; break;
         }

         // The single exit returns whatever the matched case assigned, or the initial null.
         return barItem;
      }
   }

}
