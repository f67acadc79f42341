namespace Galtarix.Eclipse.MainForm
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControlMain;
		private DevExpress.XtraBars.Ribbon.ApplicationMenu menuApplication;
		private DevExpress.XtraBars.PopupControlContainer mruJobsList;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBarMain;
		private DevExpress.XtraBars.Ribbon.RibbonPage tabHome;
		private DevExpress.XtraBars.Ribbon.RibbonPage tabScanSettings;
		private DevExpress.XtraBars.Ribbon.RibbonPage tabRescan;
		private DevExpress.XtraBars.Ribbon.RibbonPage tabDocument;
		private DevExpress.XtraBars.Ribbon.RibbonPage tabVrsCorrections;
		private DevExpress.XtraBars.Ribbon.RibbonPage tabJobSetup;
		private DevExpress.XtraBars.Ribbon.RibbonPage tabBarCodes;
		private DevExpress.XtraBars.Ribbon.RibbonPage tabIndexSetup;
		private DevExpress.XtraBars.Ribbon.RibbonPage tabHelp;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupHome_Batch;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupHome_Scan;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupHome_Document;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupHome_Index;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupHome_ZonalOCR;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupHome_Release;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupScanSettings_Settings;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupScanSettings_Scan;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupScanSettings_Detail;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupScanSettings_Feeder;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupScanSettings_Sides;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupScanSettings_PaperSize;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupScanSettings_Orientation;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupScanSettings_AutoResolve;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupScanSettings_Reset;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupScanSettings_Scanner;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsScanSettings_AutoCorrections;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsScanSettings_Clarity;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsScanSettings_BWFilters;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsScanSettings_Reset;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsScanColorSettings_ColorDetection;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsScanColorSettings_Background;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsScanColorSettings_Reset;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupRescan_Rescan;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupRescan_RescanSettings;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupDocument_Current;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupDocument_Corrections;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsCorrections_Corrections;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsCorrections_AutomaticCorrections;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsCorrections_ManualCorrections;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsCorrections_Clarity;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsCorrections_BWFilters;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsCorrections_Reset;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsColorCorrections_Background;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupVrsColorCorrections_Reset;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupJobSetup_Destination;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupJobSetup_Profile;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupJobSetup_Raw;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupJobSetup_Separation;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupJobSetup_Release;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupBarCodes_Separation;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupBarCodes_BarCodes;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupBarCodes_DefineBarCodes;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupBarCodes_LinkIndexSetup;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupIndexSetup_IndexFields;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupIndexSetup_DefineIndexFields;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupJobSetup_OCR;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupIndexSetup_ValidationScript;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupHelp_Support;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupHelp_License;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupHelp_Themes;
		private DevExpress.XtraBars.BarButtonItem barButtonItemAbout;
		private DevExpress.XtraBars.BarButtonItem barButtonItemActivate;
		private DevExpress.XtraBars.BarButtonItem barButtonItemAdvancedClarity;
		private DevExpress.XtraBars.BarButtonItem barButtonItemAdvancedClarity_ScanSettings;
		private DevExpress.XtraBars.BarButtonItem barButtonItemApplicationMenuDelete;
		private DevExpress.XtraBars.BarButtonItem barButtonItemApplicationMenuExit;
		private DevExpress.XtraBars.BarButtonItem barButtonItemAutoExport;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCode39;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCode39DS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCode93;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCode93DS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeAztec;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeAztecDS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeCodabar;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeCodabarDS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeCode128;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeCode128DS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeDataMatrix;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeDataMatrixDS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeEAN;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeEANDS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeInterleaved25;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeInterleaved25DS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeMaxiCode;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeMaxiCodeDS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodePDF417;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodePDF417DS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodePostNet;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodePostNetDS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeQR;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeQRDS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeUPCA;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeUPCADS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeUPCE;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBarCodeUPCEDS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemBlankSensitivityOnlyCheckBackSides;
		private DevExpress.XtraBars.BarButtonItem barButtonItemChoiceDefaultItems;
		private DevExpress.XtraBars.BarButtonItem barButtonItemClose;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCloseJob;
		private DevExpress.XtraBars.BarButtonItem barButtonItemColorDropOutOffForBW;
		private DevExpress.XtraBars.BarButtonItem barButtonItemColorDropOutOffForGray;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCopy;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCut;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDeactivate;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDeleteBatch;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDeleteJob;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDeleteJobTemplate;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDeleteValidationScript;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentEditingDeleteDocument;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentEditingDeleteEndOfDocument;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentEditingMergeDocuments;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentEditingMergeWithNextDocument;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentEditingMergeWithPreviousDocument;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentEditingSplitDocument;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentSeparationBarCode;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentSeparationBarCodes;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentSeparationBlankSheet;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentSeparationEveryNSheets;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentSeparationPatchCodes;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentSeparationPatchII;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentSeparationPatchIII;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentSeparationPatchT;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDocumentSeparationSetup;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDropDownDefaultSetup;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDropDownMaskSetup;
		private DevExpress.XtraBars.BarButtonItem barButtonItemEditValidationScript;
		private DevExpress.XtraBars.BarButtonItem barButtonItemExportJob;
		private DevExpress.XtraBars.BarButtonItem barButtonItemExportScannerProfiles;
		private DevExpress.XtraBars.BarButtonItem barButtonItemHelp;
		private DevExpress.XtraBars.BarButtonItem barButtonItemHelpContents;
		private DevExpress.XtraBars.BarButtonItem barButtonItemHelpIndex;
		private DevExpress.XtraBars.BarButtonItem barButtonItemHelpSearch;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImportJob;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImportScannerProfiles;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprinting;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotation;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationHorizontalDown;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationHorizontalLeft;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationHorizontalRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationHorizontalUp;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationSansSerif;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationSerif;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationTransparent;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationVerticalDown;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationVerticalLeft;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationVerticalRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationVerticalUp;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingAnnotationWhite;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingBatchName;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingBold;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingCounter;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingCounterWithLeadingSpaces;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingCounterWithLeadingZeroes;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingDDMMMYYYY;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingDown;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingHHMM;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingHHMMSS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingHelp;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingIncrementCounterAcrossBatches;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingJobName;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingLeft;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingMMDDYY;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingUp;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingUserName;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingUserText;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingYYMMDD;
		private DevExpress.XtraBars.BarButtonItem barButtonItemImprintingYYYYMMDD;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexKeyfromImage;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexSetupBarCodeQualityGood;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexSetupBarCodeQualityNormal;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexSetupBarCodeQualityPoor;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexSetupBarcodeOrientation000;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexSetupBarcodeOrientation180;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexSetupBarcodeOrientation270;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexSetupBarcodeOrientation90;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexSetupDeleteIndexField;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexSetupNewIndexField;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexSetupStickyValue;
		private DevExpress.XtraBars.BarButtonItem barButtonItemIndexSetupTypeSetup;
		private DevExpress.XtraBars.BarButtonItem barButtonItemJobSettingsBrowBatchPath;
		private DevExpress.XtraBars.BarButtonItem barButtonItemJobSettingsIndexFieldX;
		private DevExpress.XtraBars.BarButtonItem barButtonItemKFIRemoveZone;
		private DevExpress.XtraBars.BarButtonItem barButtonItemKeepZones;
		private DevExpress.XtraBars.BarButtonItem barButtonItemLassoMode;
		private DevExpress.XtraBars.BarButtonItem barButtonItemMasterImageColorModeColor;
		private DevExpress.XtraBars.BarButtonItem barButtonItemMasterImageColorModeGrayscale;
		private DevExpress.XtraBars.BarButtonItem barButtonItemMasterImageColorModeOff;
		private DevExpress.XtraBars.BarButtonItem barButtonItemMasterImageSaveMode;
		private DevExpress.XtraBars.BarButtonItem barButtonItemNewBatch;
		private DevExpress.XtraBars.BarButtonItem barButtonItemNewDocument;
		private DevExpress.XtraBars.BarButtonItem barButtonItemNewDocumentSmallButton;
		private DevExpress.XtraBars.BarButtonItem barButtonItemNewJob;
		private DevExpress.XtraBars.BarButtonItem barButtonItemNewScanProfile;
		private DevExpress.XtraBars.BarButtonItem barButtonItemNewValidationScript;
		private DevExpress.XtraBars.BarButtonItem barButtonItemNext;
		private DevExpress.XtraBars.BarButtonItem barButtonItemOpenJob;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPDFOptionsSetup;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPageEditingCrop;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPageEditingCropCancel;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPageEditingCropSubmit;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPageEditingRotate180;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPageEditingRotateLeft;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPageEditingRotateRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPageEditingSelectRectangle;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPaste;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPrint;
		private DevExpress.XtraBars.BarButtonItem barButtonItemProperties;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPublishJob;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPublishJobAsTemplate;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPublishScanProfiles;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRedo;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRegister;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRegisterNow;
		private DevExpress.XtraBars.BarButtonItem barButtonItemReleaseBatch;
		private DevExpress.XtraBars.BarButtonItem barButtonItemReleaseScriptSetup;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRenameJob;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRescan;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRescanInsert;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRescanMultifeed;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRescanSettingsADF;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRescanSettingsBothSides;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRescanSettingsFastFeeding;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRescanSettingsFlatbed;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRescanSettingsImprinterOnOff;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRescanSettingsMultifeedDetect;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRescanSettingsOneSide;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRescanSettingsSlowFeeding;
		private DevExpress.XtraBars.BarButtonItem barButtonItemSaveJobAs;
		private DevExpress.XtraBars.BarButtonItem barButtonItemSaveJobAsTemplate;
		private DevExpress.XtraBars.BarButtonItem barButtonItemSaveScanProfile;
		private DevExpress.XtraBars.BarButtonItem barButtonItemSaveScanProfileAs;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanAll;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanOne;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettings;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsADF;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsAutoDeleteBlankPages;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsAutoRotate;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsBackSideRotate000;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsBackSideRotate090;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsBackSideRotate180;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsBackSideRotate270;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsBlankSensitivityBlank;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsBlankSensitivityNoisy;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsBlankSensitivityNormal;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsBlankSensitivityVeryBlank;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsBlankSensitivityVeryNoisy;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsBothSides;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsCalibrateScanner;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsCleanImprinter;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsColorModeAutoDetectColorSetup;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsColorModeBW;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsColorModeColor;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsColorModeGrayscale;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsColorModeInvert;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsContinuousPaper;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsDetectColorColorSensitivity;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsDetectColorIgnoreColoredBackgrounds;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsEdgeFill;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsFastFeeding;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsFeedModeSheetbySheet;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsFeedModeStartWhenFeedingPaper;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsFeedModeUseScannerButton;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsFeedModeUseSoftwareScanButtons;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsFlatbed;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsFrontSideRotate000;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsFrontSideRotate090;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsFrontSideRotate180;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsFrontSideRotate270;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsIgnoreHolePunches;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsLandscape;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsLongPaper;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsMultifeedActionBeep;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsMultifeedActionStop;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsMultifeedDetect;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsOneSide;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsPortrait;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsResetCleanRollerCounter;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsResetReplaceRollerCounter;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsRestoreFactoryCalibration;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsSaveScannerInfo;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsSelectScanner;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsSleepModeOff;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsSleepModeOn;
		private DevExpress.XtraBars.BarButtonItem barButtonItemScanSettingsSlowFeeding;
		private DevExpress.XtraBars.BarButtonItem barButtonItemStopScan;
		private DevExpress.XtraBars.BarButtonItem barButtonItemSuspend;
		private DevExpress.XtraBars.BarButtonItem barButtonItemTemplateMode;
		private DevExpress.XtraBars.BarButtonItem barButtonItemUndo;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSAutoRotate;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSColorCorrectionsBackgroundtoWhite;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSColorCorrectionsSmoothing;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSColorCorrectionsSwitchToBW;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSColorCorrectionsSwitchToColor;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSColorCorrectionsSwitchToGray;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSColorScanBackgroundtoWhite;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSColorScanDetectColor;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSColorScanDetectSmallColorObjects;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSColorScanSmoothing;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSColorScanSnaptoWhite;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSCorrectionsAutoCrop;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSCorrectionsColorSettings;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSCorrectionsDeskew;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSCorrectionsDeskewContent;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSCorrectionsDeskewEdges;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSCorrectionsEdgeCleanup;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSCorrectionsEdgeFill;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSCorrectionsHalftone;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSCorrectionsHolePunchRemoval;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSCorrectionsReset;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSCorrectionsSettings;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSScanAutoCrop;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSScanColorSettings;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSScanDeskew;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSScanDeskewContent;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSScanDeskewEdges;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSScanEdgeCleanup;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSScanHalftone;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSScanHolePunchRemoval;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSScanMergeSides;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSScanReset;
		private DevExpress.XtraBars.BarButtonItem barButtonItemVRSScanSettings;
		private DevExpress.XtraBars.BarButtonItem barButtonItemViewModeDrawZone;
		private DevExpress.XtraBars.BarButtonItem barButtonItemViewModeMagnifier;
		private DevExpress.XtraBars.BarButtonItem barButtonItemViewModePan;
		private DevExpress.XtraBars.BarButtonItem barButtonItemViewModeZoomOnRectangle;
		private DevExpress.XtraBars.BarButtonItem barButtonItemViewToolMagnifier;
		private DevExpress.XtraBars.BarButtonItem barButtonItemViewToolSelect;
		private DevExpress.XtraBars.BarButtonItem barButtonItemViewerModeCompactThumbnail;
		private DevExpress.XtraBars.BarButtonItem barButtonItemViewerModeSingleImage;
		private DevExpress.XtraBars.BarButtonItem barButtonItemViewerModeThumbnail;
		private DevExpress.XtraBars.BarButtonItem barButtonItemViewerModeVRS;
		private DevExpress.XtraBars.BarButtonItem barButtonItemZonalOCRSetup;
		private DevExpress.XtraBars.BarButtonItem barButtonItemZoomModeFullSize;
		private DevExpress.XtraBars.BarButtonItem barButtonItemZoomModeHorizontalFit;
		private DevExpress.XtraBars.BarButtonItem barButtonItemZoomModePageFit;
		private DevExpress.XtraBars.BarButtonItem barButtonItemZoomModeVerticalFit;
		private DevExpress.XtraBars.BarEditItem barCheckEditIndexFieldRequired;
		private DevExpress.XtraBars.BarCheckItem barCheckItemAnalyzeColor;
		private DevExpress.XtraBars.BarCheckItem barCheckItemAnalyzeColor_ScanSetting;
		private DevExpress.XtraBars.BarCheckItem barCheckItemBlueColorDropOutForBW;
		private DevExpress.XtraBars.BarCheckItem barCheckItemBlueColorDropOutForGray;
		private DevExpress.XtraBars.BarCheckItem barCheckItemCorverOpen;
		private DevExpress.XtraBars.BarCheckItem barCheckItemDocumentSeparationDeletePatchCodeSeparator;
		private DevExpress.XtraBars.BarCheckItem barCheckItemGreenColorDropOutForBW;
		private DevExpress.XtraBars.BarCheckItem barCheckItemGreenColorDropOutForGray;
		private DevExpress.XtraBars.BarCheckItem barCheckItemIgnorePictures;
		private DevExpress.XtraBars.BarCheckItem barCheckItemIgnorePictures_ScanSettings;
		private DevExpress.XtraBars.BarCheckItem barCheckItemIndexSetupMiniViewer;
		private DevExpress.XtraBars.BarCheckItem barCheckItemMultifeed;
		private DevExpress.XtraBars.BarCheckItem barCheckItemOutofpaper;
		private DevExpress.XtraBars.BarCheckItem barCheckItemPaperjam;
		private DevExpress.XtraBars.BarCheckItem barCheckItemRedColorDropOutForBW;
		private DevExpress.XtraBars.BarCheckItem barCheckItemRedColorDropOutForGray;
		private DevExpress.XtraBars.BarCheckItem barCheckItemScanSettingsEnableBleedThroughDetection;
		private DevExpress.XtraBars.BarEditItem barEditItemBackgroundExport;
		private DevExpress.XtraBars.BarEditItem barEditItemCheckEditVRSColorScanIgnoreBackgrColor;
		private DevExpress.XtraBars.BarEditItem barEditItemCheckEditVRSCorrectionsAdvancedBrightness;
		private DevExpress.XtraBars.BarEditItem barEditItemCheckEditVRSCorrectionsAdvancedContrast;
		private DevExpress.XtraBars.BarEditItem barEditItemCheckEditVRSScanAdvancedBrightness;
		private DevExpress.XtraBars.BarEditItem barEditItemCheckEditVRSScanAdvancedContrast;
		private DevExpress.XtraBars.BarEditItem barEditItemCheckIndexSetupBarCodeAsPatch;
		private DevExpress.XtraBars.BarEditItem barEditItemCheckIndexSetupRotateBasedonBarCode;
		private DevExpress.XtraBars.BarEditItem barEditItemCheckIndexSetupShowInDocTitle;
		private DevExpress.XtraBars.BarEditItem barEditItemCreateNewBatchAfterExport;
		private DevExpress.XtraBars.BarEditItem barEditItemCurrentDocument;
		private DevExpress.XtraBars.BarEditItem barEditItemCurrentImageIndex;
		private DevExpress.XtraBars.BarEditItem barEditItemCurrentJob;
		private DevExpress.XtraBars.BarEditItem barEditItemDefaultProfile;
		private DevExpress.XtraBars.BarEditItem barEditItemDeleteBatchAfterExport;
		private DevExpress.XtraBars.BarEditItem barEditItemDeleteFirstPage;
		private DevExpress.XtraBars.BarEditItem barEditItemDocSeparationBarcodeWhenValueChanges;
		private DevExpress.XtraBars.BarEditItem barEditItemDocumentSeparationSheetCount;
		private DevExpress.XtraBars.BarEditItem barEditItemGrayCompressionLevel;
		private DevExpress.XtraBars.BarEditItem barEditItemImprintingAnnotationFontResolution;
		private DevExpress.XtraBars.BarEditItem barEditItemImprintingAnnotationFontSize;
		private DevExpress.XtraBars.BarEditItem barEditItemImprintingCounterLength;
		private DevExpress.XtraBars.BarEditItem barEditItemImprintingCounterStepNumber;
		private DevExpress.XtraBars.BarEditItem barEditItemImprintingOffset;
		private DevExpress.XtraBars.BarEditItem barEditItemImprintingStartNumber;
		private DevExpress.XtraBars.BarEditItem barEditItemImprintingString;
		private DevExpress.XtraBars.BarEditItem barEditItemIndexFieldFormat;
		private DevExpress.XtraBars.BarEditItem barEditItemIndexSetupBarCodeChecksum;
		private DevExpress.XtraBars.BarEditItem barEditItemIndexSetupBarCodeFormat;
		private DevExpress.XtraBars.BarEditItem barEditItemIndexSetupBarCodeTypeX;
		private DevExpress.XtraBars.BarEditItem barEditItemIndexSetupBarCodeValueX;
		private DevExpress.XtraBars.BarEditItem barEditItemIndexSetupEntryDefault;
		private DevExpress.XtraBars.BarEditItem barEditItemIndexSetupEntryLabel;
		private DevExpress.XtraBars.BarEditItem barEditItemIndexSetupEntryReadOnly;
		private DevExpress.XtraBars.BarEditItem barEditItemIndexSetupFields;
		private DevExpress.XtraBars.BarEditItem barEditItemIndexSetupIndexLocatedOnPage;
		private DevExpress.XtraBars.BarEditItem barEditItemIndexSetupType;
		private DevExpress.XtraBars.BarEditItem barEditItemJobSettingsBatchPath;
		private DevExpress.XtraBars.BarEditItem barEditItemMultifeedSensitivity;
		private DevExpress.XtraBars.BarEditItem barEditItemNextBatchName;
		private DevExpress.XtraBars.BarEditItem barEditItemPDFOptions;
		private DevExpress.XtraBars.BarEditItem barEditItemReleaseScript;
		private DevExpress.XtraBars.BarEditItem barEditItemScanSettingsCleanRollerCounter;
		private DevExpress.XtraBars.BarEditItem barEditItemScanSettingsDPI;
		private DevExpress.XtraBars.BarEditItem barEditItemScanSettingsFeedModeFeedModeTimeOut;
		private DevExpress.XtraBars.BarEditItem barEditItemScanSettingsPaperSize;
		private DevExpress.XtraBars.BarEditItem barEditItemScanSettingsReplaceRollerCounter;
		private DevExpress.XtraBars.BarEditItem barEditItemScanSettingsSleepModeTimeOut;
		private DevExpress.XtraBars.BarEditItem barEditItemScanningBatch;
		private DevExpress.XtraBars.BarEditItem barEditItemScanningDocument;
		private DevExpress.XtraBars.BarEditItem barEditItemSliderScanSettingsBlPageContentSensitivity;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSAngle;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSColorCorrectionsSmoothingLevel;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSColorScanColorSensitivity;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSColorScanSmallColorSensitivity;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSColorScanSmoothingLevel;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSCorrectionsBrightness;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSCorrectionsContrast;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSCorrectionsGamma;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSCorrectionsHalftoneDensity;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSScanBrightness;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSScanContrast;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSScanGamma;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinEditVRSScanHalftoneDensity;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinIndexSetupMinCharBarcode;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinIndexSetupMinLength;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinPageSeparationCounter;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinScanSettingsBlPageContentSensitivity;
		private DevExpress.XtraBars.BarEditItem barEditItemSpinScanSettingsFeedModeTimeOut;
		private DevExpress.XtraBars.BarEditItem barEditItemStatusBarOperationProgress;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarImageZoomScale;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSColorCorrectionsSmoothingLevel;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSColorScanColorSensitivity;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSColorScanSmallColorSensitivity;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSColorScanSmoothingLevel;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSCorrectionsAdvancedContrast;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSCorrectionsBrightness;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSCorrectionsContrast;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSCorrectionsDeSpeckle;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSCorrectionsGamma;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSCorrectionsHalftoneDensity;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSCorrectionsThickness;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSRotateFullDegrees;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSRotateTenthsofDegrees;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSScanAdvancedContrast;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSScanBrightness;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSScanContrast;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSScanDeSpeckle;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSScanGamma;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSScanHalftoneDensity;
		private DevExpress.XtraBars.BarEditItem barEditItemTrackBarVRSScanThickness;
		private DevExpress.XtraBars.BarListItem barListItemMRUJobs;
		private DevExpress.XtraBars.BarStaticItem barStaticItemBarCodeSeparationOnWarningLine1;
		private DevExpress.XtraBars.BarStaticItem barStaticItemBarCodeSeparationOnWarningLine2;
		private DevExpress.XtraBars.BarStaticItem barStaticItemBarCodesTutorial;
		private DevExpress.XtraBars.BarStaticItem barStaticItemBarCodesTutorial1;
		private DevExpress.XtraBars.BarStaticItem barStaticItemBarCodesTutorial2;
		private DevExpress.XtraBars.BarStaticItem barStaticItemBarCodesTutorial3;
		private DevExpress.XtraBars.BarStaticItem barStaticItemDocumentCount;
		private DevExpress.XtraBars.BarStaticItem barStaticItemDummyIndexField;
		private DevExpress.XtraBars.BarStaticItem barStaticItemDummyIndexFields;
		private DevExpress.XtraBars.BarStaticItem barStaticItemImageZoomScale;
		private DevExpress.XtraBars.BarStaticItem barStaticItemMultifeedSensitivity;
		private DevExpress.XtraBars.BarStaticItem barStaticItemMultifeedSensitivityLabel;
		private DevExpress.XtraBars.BarStaticItem barStaticItemScanSettingsDummyOrientation;
		private DevExpress.XtraBars.BarStaticItem barStaticItemScanSettingsNoiseLevelLabel;
		private DevExpress.XtraBars.BarStaticItem barStaticItemScanSettingsScannerModel;
		private DevExpress.XtraBars.BarStaticItem barStaticItemStatusBarAutoStatusText;
		private DevExpress.XtraBars.BarStaticItem barStaticItemStatusBarOperation;
		private DevExpress.XtraBars.BarStaticItem barStaticItemTotalImageCount;
		private DevExpress.XtraBars.BarStaticItem barStaticItemTrappedImageCount;
		private DevExpress.XtraBars.BarStaticItem barStaticItemVRSColorCorrectionsSmoothingHigh;
		private DevExpress.XtraBars.BarStaticItem barStaticItemVRSColorScanLotsClr;
		private DevExpress.XtraBars.BarStaticItem barStaticItemVRSColorScanSmallColor;
		private DevExpress.XtraBars.BarStaticItem barStaticItemVRSColorScanSmoothingHigh;
		private DevExpress.XtraBars.BarStaticItem barStaticItemVRSCorrectionsAdvancedClarity;
		private DevExpress.XtraBars.BarStaticItem barStaticItemVRSCorrectionsDeSpeckle;
		private DevExpress.XtraBars.BarStaticItem barStaticItemVRSCorrectionsThick;
		private DevExpress.XtraBars.BarStaticItem barStaticItemVRSScanAdvancedClarity;
		private DevExpress.XtraBars.BarStaticItem barStaticItemVRSScanDeSpeckle;
		private DevExpress.XtraBars.BarStaticItem barStaticItemVRSScanThick;
		private DevExpress.XtraBars.BarSubItem barSubItemApplicationMenuDelete;
		private DevExpress.XtraBars.BarSubItem barSubItemApplicationMenuExport;
		private DevExpress.XtraBars.BarSubItem barSubItemApplicationMenuImport;
		private DevExpress.XtraBars.BarSubItem barSubItemApplicationMenuNew;
		private DevExpress.XtraBars.BarSubItem barSubItemApplicationMenuOpen;
		private DevExpress.XtraBars.BarSubItem barSubItemApplicationMenuSave;
		private DevExpress.XtraBars.BarSubItem barSubItemAutoResolve;
		private DevExpress.XtraBars.BarSubItem barSubItemDocumentSeparationBlankSensitivity;
		private DevExpress.XtraBars.BarSubItem barSubItemDocumentSeparationBlankSheetSettings;
		private DevExpress.XtraBars.BarSubItem barSubItemDocumentSeparationPatchCodeSettings;
		private DevExpress.XtraBars.BarSubItem barSubItemDocumentSeperationBarcodeType;
		private DevExpress.XtraBars.BarSubItem barSubItemImprintingAnnotationBackground;
		private DevExpress.XtraBars.BarSubItem barSubItemImprintingAnnotationFontType;
		private DevExpress.XtraBars.BarSubItem barSubItemImprintingAnnotationTextOrientation;
		private DevExpress.XtraBars.BarSubItem barSubItemImprintingCounterSetup;
		private DevExpress.XtraBars.BarSubItem barSubItemImprintingStringSetup;
		private DevExpress.XtraBars.BarSubItem barSubItemImprintingTextOrientation;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexFieldFormatSetup;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupBarCodeFormat;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupBarCodeFormatDates;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupBarCodeFormatTime;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupBarCodeType;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupDefaultBarCodeTypes;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupDefaultBarCodes;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupDefaultDates;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupDefaultDocumentNumbers;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupDefaultImprintedValues;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupDefaultOdbc;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupDefaultPageCounts;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupDefaultSetup;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupDefaultTimes;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupValidationDates;
		private DevExpress.XtraBars.BarSubItem barSubItemIndexSetupValidationTime;
		private DevExpress.XtraBars.BarSubItem barSubItemMRUJobs;
		private DevExpress.XtraBars.BarSubItem barSubItemMasterImageColorMode;
		private DevExpress.XtraBars.BarSubItem barSubItemPublish;
		private DevExpress.XtraBars.BarSubItem barSubItemScanSettingsBackSideRotation;
		private DevExpress.XtraBars.BarSubItem barSubItemScanSettingsBlankPageDeleteSetup;
		private DevExpress.XtraBars.BarSubItem barSubItemScanSettingsFeedMode;
		private DevExpress.XtraBars.BarSubItem barSubItemScanSettingsFeederSetup;
		private DevExpress.XtraBars.BarSubItem barSubItemScanSettingsFeederSpeed;
		private DevExpress.XtraBars.BarSubItem barSubItemScanSettingsFrontSideRotation;
		private DevExpress.XtraBars.BarSubItem barSubItemScanSettingsMaintenance;
		private DevExpress.XtraBars.BarSubItem barSubItemScanSettingsMultifeedAction;
		private DevExpress.XtraBars.BarSubItem barSubItemScanSettingsSleepMode;
		private DevExpress.XtraBars.BarSubItem barSubItemScanSettingsTextOrientationFront;
		private DevExpress.XtraBars.BarSubItem barSubItemScannerInformation;
		private DevExpress.XtraBars.SkinRibbonGalleryBarItem skinRibbonGalleryBarItemMain;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditIndexFieldRequired;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditBackgroundExport;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditVRSColorScanIgnoreBackgrColor;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditVRSCorrectionsAdvancedBrightness;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditVRSCorrectionsAdvancedContrast;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditVRSScanAdvancedBrightness;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditVRSScanAdvancedContrast;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditIndexSetupBarCodeAsPatch;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditIndexSetupRotateBasedonBarCode;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditIndexSetupShowInDocTitle;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditCreateNewBatchAfterExport;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditCurrentDocument;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditCurrentImageIndex;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditCurrentJob;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxDefaultProfile;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDeleteBatchAfterExport;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDeleteFirstPage;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDocSeparationBarcodeWhenValueChanges;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditDocumentSeparationSheetCount;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditGrayCompressionLevel;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxImprintingAnnotationFontResolution;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditImprintingAnnotationFontSize;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditImprintingCounterLength;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditImprintingCounterStepNumber;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditImprintingOffset;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditImprintingStartNumber;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditImprintingString;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxIndexFieldFormat;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditIndexSetupBarCodeChecksum;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditIndexSetupBarCodeFormat;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxIndexSetupBarCodeTypeX;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxIndexSetupBarCodeValueX;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditIndexSetupEntryDefault;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditIndexSetupEntryLabel;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditIndexSetupEntryReadOnly;
		private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEditIndexSetupFields;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxIndexSetupIndexLocatedOnPage;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxIndexSetupType;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditJobSettingsBatchPath;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarMultifeedSensitivity;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditNextBatchName;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxPDFOptions;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxReleaseScript;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditScanSettingsCleanRollerCounter;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxScanSettingsDPI;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarScanSettingsFeedModeFeedModeTimeOut;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxScanSettingsPaperSize;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditScanSettingsReplaceRollerCounter;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditScanSettingsSleepModeTimeOut;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditScanningBatch;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditScanningDocument;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarScanSettingsBlPageContentSensitivity;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSAngle;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSColorCorrectionsSmoothingLevel;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSColorScanColorSensitivity;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSColorScanSmallColorSensitivity;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSColorScanSmoothingLevel;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSCorrectionsBrightness;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSCorrectionsContrast;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSCorrectionsGamma;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSCorrectionsHalftoneDensity;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSScanBrightness;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSScanContrast;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSScanGamma;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditVRSScanHalftoneDensity;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditIndexSetupMinCharBarcode;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditIndexSetupMinLength;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditPageSeparationCounter;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditScanSettingsBlPageContentSensitivity;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditScanSettingsFeedModeTimeOut;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBarStatusBarOperationProgress;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarImageZoomScale;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSColorCorrectionsSmoothingLevel;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSColorScanColorSensitivity;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSColorScanSmallColorSensitivity;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSColorScanSmoothingLevel;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSCorrectionsAdvancedContrast;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSCorrectionsBrightness;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSCorrectionsContrast;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSCorrectionsDeSpeckle;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSCorrectionsGamma;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSCorrectionsHalftoneDensity;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSCorrectionsThickness;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSRotateFullDegrees;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSRotateTenthsofDegrees;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSScanAdvancedContrast;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSScanBrightness;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSScanContrast;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSScanDeSpeckle;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSScanGamma;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSScanHalftoneDensity;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBarVRSScanThickness;
		private DevExpress.XtraEditors.PopupContainerControl popupContainerControlIndexSetupFields;
		private DevExpress.XtraBars.Docking.DockManager dockManagerMain;
		private DevExpress.XtraBars.Docking.DockPanel dockPanelSideBar;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanelSideBar_Container;
		private DevExpress.XtraBars.Docking.DockPanel dockPanelKeyFromImage;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanelKeyFromImage_Container;
		private DevExpress.XtraBars.Docking.DockPanel dockPanelLookAndFeel;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanelLookAndFeel_Container;
		private DevExpress.Utils.ToolTipController toolTipControllerMain;
		private DevExpress.LookAndFeel.DefaultLookAndFeel lookAndFeel;
		private System.Windows.Forms.Timer timerOperationProgress;
		private Galtarix.Eclipse.MainForm.ExpressToolStripBar expressScanProfileToolbar;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ribbonControlMain = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.menuApplication = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
			this.mruJobsList = new DevExpress.XtraBars.PopupControlContainer();
			this.barButtonItemAbout = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemActivate = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemAdvancedClarity = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemAdvancedClarity_ScanSettings = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemApplicationMenuDelete = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemApplicationMenuExit = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemAutoExport = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCode39 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCode39DS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCode93 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCode93DS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeAztec = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeAztecDS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeCodabar = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeCodabarDS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeCode128 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeCode128DS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeDataMatrix = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeDataMatrixDS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeEAN = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeEANDS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeInterleaved25 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeInterleaved25DS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeMaxiCode = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeMaxiCodeDS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodePDF417 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodePDF417DS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodePostNet = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodePostNetDS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeQR = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeQRDS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeUPCA = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeUPCADS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeUPCE = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBarCodeUPCEDS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemBlankSensitivityOnlyCheckBackSides = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemChoiceDefaultItems = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemClose = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemCloseJob = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemColorDropOutOffForBW = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemColorDropOutOffForGray = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemCopy = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemCut = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDeactivate = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDeleteBatch = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDeleteJob = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDeleteJobTemplate = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDeleteValidationScript = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentEditingDeleteDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentEditingDeleteEndOfDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentEditingMergeDocuments = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentEditingMergeWithNextDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentEditingMergeWithPreviousDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentEditingSplitDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentSeparationBarCode = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentSeparationBarCodes = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentSeparationBlankSheet = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentSeparationEveryNSheets = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentSeparationPatchCodes = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentSeparationPatchII = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentSeparationPatchIII = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentSeparationPatchT = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDocumentSeparationSetup = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDropDownDefaultSetup = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDropDownMaskSetup = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemEditValidationScript = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemExportJob = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemExportScannerProfiles = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemHelp = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemHelpContents = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemHelpIndex = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemHelpSearch = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImportJob = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImportScannerProfiles = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprinting = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotation = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationHorizontalDown = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationHorizontalLeft = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationHorizontalRight = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationHorizontalUp = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationSansSerif = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationSerif = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationTransparent = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationVerticalDown = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationVerticalLeft = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationVerticalRight = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationVerticalUp = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingAnnotationWhite = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingBatchName = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingBold = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingCounter = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingCounterWithLeadingSpaces = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingCounterWithLeadingZeroes = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingDDMMMYYYY = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingDown = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingHHMM = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingHHMMSS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingHelp = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingIncrementCounterAcrossBatches = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingJobName = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingLeft = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingMMDDYY = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingRight = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingUp = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingUserName = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingUserText = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingYYMMDD = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemImprintingYYYYMMDD = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexKeyfromImage = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexSetupBarCodeQualityGood = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexSetupBarCodeQualityNormal = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexSetupBarCodeQualityPoor = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexSetupBarcodeOrientation000 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexSetupBarcodeOrientation180 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexSetupBarcodeOrientation270 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexSetupBarcodeOrientation90 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexSetupDeleteIndexField = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexSetupNewIndexField = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexSetupStickyValue = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemIndexSetupTypeSetup = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemJobSettingsBrowBatchPath = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemJobSettingsIndexFieldX = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemKFIRemoveZone = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemKeepZones = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemLassoMode = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemMasterImageColorModeColor = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemMasterImageColorModeGrayscale = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemMasterImageColorModeOff = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemMasterImageSaveMode = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemNewBatch = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemNewDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemNewDocumentSmallButton = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemNewJob = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemNewScanProfile = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemNewValidationScript = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemNext = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemOpenJob = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPDFOptionsSetup = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPageEditingCrop = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPageEditingCropCancel = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPageEditingCropSubmit = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPageEditingRotate180 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPageEditingRotateLeft = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPageEditingRotateRight = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPageEditingSelectRectangle = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPaste = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPrint = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemProperties = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPublishJob = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPublishJobAsTemplate = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPublishScanProfiles = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRedo = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRegister = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRegisterNow = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemReleaseBatch = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemReleaseScriptSetup = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRenameJob = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRescan = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRescanInsert = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRescanMultifeed = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRescanSettingsADF = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRescanSettingsBothSides = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRescanSettingsFastFeeding = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRescanSettingsFlatbed = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRescanSettingsImprinterOnOff = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRescanSettingsMultifeedDetect = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRescanSettingsOneSide = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRescanSettingsSlowFeeding = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemSaveJobAs = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemSaveJobAsTemplate = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemSaveScanProfile = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemSaveScanProfileAs = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanAll = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanOne = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettings = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsADF = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsAutoDeleteBlankPages = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsAutoRotate = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsBackSideRotate000 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsBackSideRotate090 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsBackSideRotate180 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsBackSideRotate270 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsBlankSensitivityBlank = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsBlankSensitivityNoisy = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsBlankSensitivityNormal = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsBlankSensitivityVeryBlank = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsBlankSensitivityVeryNoisy = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsBothSides = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsCalibrateScanner = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsCleanImprinter = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsColorModeAutoDetectColorSetup = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsColorModeBW = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsColorModeColor = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsColorModeGrayscale = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsColorModeInvert = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsContinuousPaper = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsDetectColorColorSensitivity = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsDetectColorIgnoreColoredBackgrounds = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsEdgeFill = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsFastFeeding = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsFeedModeSheetbySheet = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsFeedModeStartWhenFeedingPaper = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsFeedModeUseScannerButton = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsFeedModeUseSoftwareScanButtons = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsFlatbed = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsFrontSideRotate000 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsFrontSideRotate090 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsFrontSideRotate180 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsFrontSideRotate270 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsIgnoreHolePunches = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsLandscape = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsLongPaper = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsMultifeedActionBeep = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsMultifeedActionStop = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsMultifeedDetect = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsOneSide = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsPortrait = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsResetCleanRollerCounter = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsResetReplaceRollerCounter = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsRestoreFactoryCalibration = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsSaveScannerInfo = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsSelectScanner = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsSleepModeOff = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsSleepModeOn = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScanSettingsSlowFeeding = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemStopScan = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemSuspend = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemTemplateMode = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemUndo = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSAutoRotate = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSColorCorrectionsBackgroundtoWhite = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSColorCorrectionsSmoothing = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSColorCorrectionsSwitchToBW = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSColorCorrectionsSwitchToColor = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSColorCorrectionsSwitchToGray = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSColorScanBackgroundtoWhite = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSColorScanDetectColor = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSColorScanDetectSmallColorObjects = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSColorScanSmoothing = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSColorScanSnaptoWhite = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSCorrectionsAutoCrop = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSCorrectionsColorSettings = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSCorrectionsDeskew = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSCorrectionsDeskewContent = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSCorrectionsDeskewEdges = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSCorrectionsEdgeCleanup = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSCorrectionsEdgeFill = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSCorrectionsHalftone = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSCorrectionsHolePunchRemoval = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSCorrectionsReset = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSCorrectionsSettings = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSScanAutoCrop = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSScanColorSettings = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSScanDeskew = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSScanDeskewContent = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSScanDeskewEdges = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSScanEdgeCleanup = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSScanHalftone = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSScanHolePunchRemoval = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSScanMergeSides = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSScanReset = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemVRSScanSettings = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemViewModeDrawZone = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemViewModeMagnifier = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemViewModePan = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemViewModeZoomOnRectangle = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemViewToolMagnifier = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemViewToolSelect = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemViewerModeCompactThumbnail = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemViewerModeSingleImage = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemViewerModeThumbnail = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemViewerModeVRS = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemZonalOCRSetup = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemZoomModeFullSize = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemZoomModeHorizontalFit = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemZoomModePageFit = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemZoomModeVerticalFit = new DevExpress.XtraBars.BarButtonItem();
			this.barCheckEditIndexFieldRequired = new DevExpress.XtraBars.BarEditItem();
			this.barCheckItemAnalyzeColor = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemAnalyzeColor_ScanSetting = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemBlueColorDropOutForBW = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemBlueColorDropOutForGray = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemCorverOpen = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemDocumentSeparationDeletePatchCodeSeparator = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemGreenColorDropOutForBW = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemGreenColorDropOutForGray = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemIgnorePictures = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemIgnorePictures_ScanSettings = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemIndexSetupMiniViewer = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemMultifeed = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemOutofpaper = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemPaperjam = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemRedColorDropOutForBW = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemRedColorDropOutForGray = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemScanSettingsEnableBleedThroughDetection = new DevExpress.XtraBars.BarCheckItem();
			this.barEditItemBackgroundExport = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCheckEditVRSColorScanIgnoreBackgrColor = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCheckEditVRSCorrectionsAdvancedBrightness = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCheckEditVRSCorrectionsAdvancedContrast = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCheckEditVRSScanAdvancedBrightness = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCheckEditVRSScanAdvancedContrast = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCheckIndexSetupBarCodeAsPatch = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCheckIndexSetupRotateBasedonBarCode = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCheckIndexSetupShowInDocTitle = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCreateNewBatchAfterExport = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCurrentDocument = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCurrentImageIndex = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemCurrentJob = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemDefaultProfile = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemDeleteBatchAfterExport = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemDeleteFirstPage = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemDocSeparationBarcodeWhenValueChanges = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemDocumentSeparationSheetCount = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemGrayCompressionLevel = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemImprintingAnnotationFontResolution = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemImprintingAnnotationFontSize = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemImprintingCounterLength = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemImprintingCounterStepNumber = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemImprintingOffset = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemImprintingStartNumber = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemImprintingString = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemIndexFieldFormat = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemIndexSetupBarCodeChecksum = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemIndexSetupBarCodeFormat = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemIndexSetupBarCodeTypeX = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemIndexSetupBarCodeValueX = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemIndexSetupEntryDefault = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemIndexSetupEntryLabel = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemIndexSetupEntryReadOnly = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemIndexSetupFields = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemIndexSetupIndexLocatedOnPage = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemIndexSetupType = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemJobSettingsBatchPath = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemMultifeedSensitivity = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemNextBatchName = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemPDFOptions = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemReleaseScript = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemScanSettingsCleanRollerCounter = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemScanSettingsDPI = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemScanSettingsFeedModeFeedModeTimeOut = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemScanSettingsPaperSize = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemScanSettingsReplaceRollerCounter = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemScanSettingsSleepModeTimeOut = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemScanningBatch = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemScanningDocument = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSliderScanSettingsBlPageContentSensitivity = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSAngle = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSColorCorrectionsSmoothingLevel = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSColorScanColorSensitivity = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSColorScanSmallColorSensitivity = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSColorScanSmoothingLevel = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSCorrectionsBrightness = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSCorrectionsContrast = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSCorrectionsGamma = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSCorrectionsHalftoneDensity = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSScanBrightness = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSScanContrast = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSScanGamma = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinEditVRSScanHalftoneDensity = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinIndexSetupMinCharBarcode = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinIndexSetupMinLength = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinPageSeparationCounter = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinScanSettingsBlPageContentSensitivity = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemSpinScanSettingsFeedModeTimeOut = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemStatusBarOperationProgress = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarImageZoomScale = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSColorCorrectionsSmoothingLevel = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSColorScanColorSensitivity = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSColorScanSmallColorSensitivity = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSColorScanSmoothingLevel = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSCorrectionsAdvancedContrast = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSCorrectionsBrightness = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSCorrectionsContrast = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSCorrectionsDeSpeckle = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSCorrectionsGamma = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSCorrectionsHalftoneDensity = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSCorrectionsThickness = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSRotateFullDegrees = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSRotateTenthsofDegrees = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSScanAdvancedContrast = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSScanBrightness = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSScanContrast = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSScanDeSpeckle = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSScanGamma = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSScanHalftoneDensity = new DevExpress.XtraBars.BarEditItem();
			this.barEditItemTrackBarVRSScanThickness = new DevExpress.XtraBars.BarEditItem();
			this.barListItemMRUJobs = new DevExpress.XtraBars.BarListItem();
			this.barStaticItemBarCodeSeparationOnWarningLine1 = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemBarCodeSeparationOnWarningLine2 = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemBarCodesTutorial = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemBarCodesTutorial1 = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemBarCodesTutorial2 = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemBarCodesTutorial3 = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemDocumentCount = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemDummyIndexField = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemDummyIndexFields = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemImageZoomScale = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemMultifeedSensitivity = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemMultifeedSensitivityLabel = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemScanSettingsDummyOrientation = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemScanSettingsNoiseLevelLabel = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemScanSettingsScannerModel = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemStatusBarAutoStatusText = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemStatusBarOperation = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemTotalImageCount = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemTrappedImageCount = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemVRSColorCorrectionsSmoothingHigh = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemVRSColorScanLotsClr = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemVRSColorScanSmallColor = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemVRSColorScanSmoothingHigh = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemVRSCorrectionsAdvancedClarity = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemVRSCorrectionsDeSpeckle = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemVRSCorrectionsThick = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemVRSScanAdvancedClarity = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemVRSScanDeSpeckle = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItemVRSScanThick = new DevExpress.XtraBars.BarStaticItem();
			this.barSubItemApplicationMenuDelete = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemApplicationMenuExport = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemApplicationMenuImport = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemApplicationMenuNew = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemApplicationMenuOpen = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemApplicationMenuSave = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemAutoResolve = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemDocumentSeparationBlankSensitivity = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemDocumentSeparationBlankSheetSettings = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemDocumentSeparationPatchCodeSettings = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemDocumentSeperationBarcodeType = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemImprintingAnnotationBackground = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemImprintingAnnotationFontType = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemImprintingAnnotationTextOrientation = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemImprintingCounterSetup = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemImprintingStringSetup = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemImprintingTextOrientation = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexFieldFormatSetup = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupBarCodeFormat = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupBarCodeFormatDates = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupBarCodeFormatTime = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupBarCodeType = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupDefaultBarCodeTypes = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupDefaultBarCodes = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupDefaultDates = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupDefaultDocumentNumbers = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupDefaultImprintedValues = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupDefaultOdbc = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupDefaultPageCounts = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupDefaultSetup = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupDefaultTimes = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupValidationDates = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemIndexSetupValidationTime = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemMRUJobs = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemMasterImageColorMode = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemPublish = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemScanSettingsBackSideRotation = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemScanSettingsBlankPageDeleteSetup = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemScanSettingsFeedMode = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemScanSettingsFeederSetup = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemScanSettingsFeederSpeed = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemScanSettingsFrontSideRotation = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemScanSettingsMaintenance = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemScanSettingsMultifeedAction = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemScanSettingsSleepMode = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemScanSettingsTextOrientationFront = new DevExpress.XtraBars.BarSubItem();
			this.barSubItemScannerInformation = new DevExpress.XtraBars.BarSubItem();
			this.skinRibbonGalleryBarItemMain = new DevExpress.XtraBars.SkinRibbonGalleryBarItem();
			this.repositoryItemCheckEditIndexFieldRequired = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditBackgroundExport = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditVRSColorScanIgnoreBackgrColor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditVRSCorrectionsAdvancedBrightness = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditVRSCorrectionsAdvancedContrast = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditVRSScanAdvancedBrightness = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditVRSScanAdvancedContrast = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditIndexSetupBarCodeAsPatch = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditIndexSetupRotateBasedonBarCode = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditIndexSetupShowInDocTitle = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditCreateNewBatchAfterExport = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemTextEditCurrentDocument = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTextEditCurrentImageIndex = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTextEditCurrentJob = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemComboBoxDefaultProfile = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemCheckEditDeleteBatchAfterExport = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditDeleteFirstPage = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditDocSeparationBarcodeWhenValueChanges = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemSpinEditDocumentSeparationSheetCount = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditGrayCompressionLevel = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemComboBoxImprintingAnnotationFontResolution = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemSpinEditImprintingAnnotationFontSize = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditImprintingCounterLength = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditImprintingCounterStepNumber = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditImprintingOffset = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditImprintingStartNumber = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemTextEditImprintingString = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemComboBoxIndexFieldFormat = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemCheckEditIndexSetupBarCodeChecksum = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemTextEditIndexSetupBarCodeFormat = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemComboBoxIndexSetupBarCodeTypeX = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemComboBoxIndexSetupBarCodeValueX = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemTextEditIndexSetupEntryDefault = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTextEditIndexSetupEntryLabel = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemCheckEditIndexSetupEntryReadOnly = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemPopupContainerEditIndexSetupFields = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
			this.repositoryItemComboBoxIndexSetupIndexLocatedOnPage = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemComboBoxIndexSetupType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemTextEditJobSettingsBatchPath = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTrackBarMultifeedSensitivity = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTextEditNextBatchName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemComboBoxPDFOptions = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemComboBoxReleaseScript = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemTextEditScanSettingsCleanRollerCounter = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemComboBoxScanSettingsDPI = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemTrackBarScanSettingsFeedModeFeedModeTimeOut = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemComboBoxScanSettingsPaperSize = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemTextEditScanSettingsReplaceRollerCounter = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemSpinEditScanSettingsSleepModeTimeOut = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemTextEditScanningBatch = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTextEditScanningDocument = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTrackBarScanSettingsBlPageContentSensitivity = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemSpinEditVRSAngle = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSColorCorrectionsSmoothingLevel = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSColorScanColorSensitivity = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSColorScanSmallColorSensitivity = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSColorScanSmoothingLevel = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSCorrectionsBrightness = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSCorrectionsContrast = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSCorrectionsGamma = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSCorrectionsHalftoneDensity = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSScanBrightness = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSScanContrast = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSScanGamma = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditVRSScanHalftoneDensity = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditIndexSetupMinCharBarcode = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditIndexSetupMinLength = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditPageSeparationCounter = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditScanSettingsBlPageContentSensitivity = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemSpinEditScanSettingsFeedModeTimeOut = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemProgressBarStatusBarOperationProgress = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.repositoryItemTrackBarImageZoomScale = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSColorCorrectionsSmoothingLevel = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSColorScanColorSensitivity = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSColorScanSmallColorSensitivity = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSColorScanSmoothingLevel = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSCorrectionsAdvancedContrast = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSCorrectionsBrightness = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSCorrectionsContrast = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSCorrectionsDeSpeckle = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSCorrectionsGamma = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSCorrectionsHalftoneDensity = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSCorrectionsThickness = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSRotateFullDegrees = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSRotateTenthsofDegrees = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSScanAdvancedContrast = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSScanBrightness = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSScanContrast = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSScanDeSpeckle = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSScanGamma = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSScanHalftoneDensity = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.repositoryItemTrackBarVRSScanThickness = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.ribbonStatusBarMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			this.tabHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.tabScanSettings = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.tabRescan = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.tabDocument = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.tabVrsCorrections = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.tabJobSetup = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.tabBarCodes = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.tabIndexSetup = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.tabHelp = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.groupHome_Batch = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupHome_Scan = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupHome_Document = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupHome_Index = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupHome_ZonalOCR = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupHome_Release = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupScanSettings_Settings = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupScanSettings_Scan = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupScanSettings_Detail = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupScanSettings_Feeder = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupScanSettings_Sides = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupScanSettings_PaperSize = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupScanSettings_Orientation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupScanSettings_AutoResolve = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupScanSettings_Reset = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupScanSettings_Scanner = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsScanSettings_AutoCorrections = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsScanSettings_Clarity = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsScanSettings_BWFilters = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsScanSettings_Reset = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsScanColorSettings_ColorDetection = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsScanColorSettings_Background = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsScanColorSettings_Reset = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupRescan_Rescan = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupRescan_RescanSettings = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupDocument_Current = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupDocument_Corrections = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsCorrections_Corrections = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsCorrections_AutomaticCorrections = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsCorrections_ManualCorrections = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsCorrections_Clarity = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsCorrections_BWFilters = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsCorrections_Reset = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsColorCorrections_Background = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupVrsColorCorrections_Reset = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupJobSetup_Destination = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupJobSetup_Profile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupJobSetup_Raw = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupJobSetup_Separation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupJobSetup_Release = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupBarCodes_Separation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupBarCodes_BarCodes = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupBarCodes_DefineBarCodes = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupBarCodes_LinkIndexSetup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupIndexSetup_IndexFields = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupIndexSetup_DefineIndexFields = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupJobSetup_OCR = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupIndexSetup_ValidationScript = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupHelp_Support = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupHelp_License = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.groupHelp_Themes = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.popupContainerControlIndexSetupFields = new DevExpress.XtraEditors.PopupContainerControl();
			this.dockManagerMain = new DevExpress.XtraBars.Docking.DockManager(this.components);
			this.dockPanelSideBar = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanelSideBar_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.dockPanelKeyFromImage = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanelKeyFromImage_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.dockPanelLookAndFeel = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanelLookAndFeel_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.toolTipControllerMain = new DevExpress.Utils.ToolTipController(this.components);
			this.lookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.timerOperationProgress = new System.Windows.Forms.Timer(this.components);
			this.expressScanProfileToolbar = new Galtarix.Eclipse.MainForm.ExpressToolStripBar();
			((System.ComponentModel.ISupportInitialize)(this.ribbonControlMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.menuApplication)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mruJobsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexFieldRequired)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBackgroundExport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVRSColorScanIgnoreBackgrColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVRSCorrectionsAdvancedBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVRSCorrectionsAdvancedContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVRSScanAdvancedBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVRSScanAdvancedContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexSetupBarCodeAsPatch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexSetupRotateBasedonBarCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexSetupShowInDocTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCreateNewBatchAfterExport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCurrentDocument)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCurrentImageIndex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCurrentJob)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxDefaultProfile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDeleteBatchAfterExport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDeleteFirstPage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDocSeparationBarcodeWhenValueChanges)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditDocumentSeparationSheetCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditGrayCompressionLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxImprintingAnnotationFontResolution)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditImprintingAnnotationFontSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditImprintingCounterLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditImprintingCounterStepNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditImprintingOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditImprintingStartNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditImprintingString)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxIndexFieldFormat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexSetupBarCodeChecksum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndexSetupBarCodeFormat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxIndexSetupBarCodeTypeX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxIndexSetupBarCodeValueX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndexSetupEntryDefault)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndexSetupEntryLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexSetupEntryReadOnly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEditIndexSetupFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxIndexSetupIndexLocatedOnPage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxIndexSetupType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditJobSettingsBatchPath)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarMultifeedSensitivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNextBatchName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxPDFOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxReleaseScript)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditScanSettingsCleanRollerCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxScanSettingsDPI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarScanSettingsFeedModeFeedModeTimeOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxScanSettingsPaperSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditScanSettingsReplaceRollerCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditScanSettingsSleepModeTimeOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditScanningBatch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditScanningDocument)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarScanSettingsBlPageContentSensitivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSColorCorrectionsSmoothingLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSColorScanColorSensitivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSColorScanSmallColorSensitivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSColorScanSmoothingLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSCorrectionsBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSCorrectionsContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSCorrectionsGamma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSCorrectionsHalftoneDensity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSScanBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSScanContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSScanGamma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSScanHalftoneDensity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditIndexSetupMinCharBarcode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditIndexSetupMinLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditPageSeparationCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditScanSettingsBlPageContentSensitivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditScanSettingsFeedModeTimeOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBarStatusBarOperationProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarImageZoomScale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSColorCorrectionsSmoothingLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSColorScanColorSensitivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSColorScanSmallColorSensitivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSColorScanSmoothingLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsAdvancedContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsDeSpeckle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsGamma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsHalftoneDensity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsThickness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSRotateFullDegrees)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSRotateTenthsofDegrees)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanAdvancedContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanDeSpeckle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanGamma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanHalftoneDensity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanThickness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControlIndexSetupFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManagerMain)).BeginInit();
			this.dockPanelSideBar.SuspendLayout();
			this.dockPanelKeyFromImage.SuspendLayout();
			this.dockPanelLookAndFeel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ribbonControlMain
			// 
			this.ribbonControlMain.ApplicationButtonDropDownControl = this.menuApplication;
			this.ribbonControlMain.ApplicationButtonText = "File";
			this.ribbonControlMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemAbout,
            this.barButtonItemActivate,
            this.barButtonItemAdvancedClarity,
            this.barButtonItemAdvancedClarity_ScanSettings,
            this.barButtonItemApplicationMenuDelete,
            this.barButtonItemApplicationMenuExit,
            this.barButtonItemAutoExport,
            this.barButtonItemBarCode39,
            this.barButtonItemBarCode39DS,
            this.barButtonItemBarCode93,
            this.barButtonItemBarCode93DS,
            this.barButtonItemBarCodeAztec,
            this.barButtonItemBarCodeAztecDS,
            this.barButtonItemBarCodeCodabar,
            this.barButtonItemBarCodeCodabarDS,
            this.barButtonItemBarCodeCode128,
            this.barButtonItemBarCodeCode128DS,
            this.barButtonItemBarCodeDataMatrix,
            this.barButtonItemBarCodeDataMatrixDS,
            this.barButtonItemBarCodeEAN,
            this.barButtonItemBarCodeEANDS,
            this.barButtonItemBarCodeInterleaved25,
            this.barButtonItemBarCodeInterleaved25DS,
            this.barButtonItemBarCodeMaxiCode,
            this.barButtonItemBarCodeMaxiCodeDS,
            this.barButtonItemBarCodePDF417,
            this.barButtonItemBarCodePDF417DS,
            this.barButtonItemBarCodePostNet,
            this.barButtonItemBarCodePostNetDS,
            this.barButtonItemBarCodeQR,
            this.barButtonItemBarCodeQRDS,
            this.barButtonItemBarCodeUPCA,
            this.barButtonItemBarCodeUPCADS,
            this.barButtonItemBarCodeUPCE,
            this.barButtonItemBarCodeUPCEDS,
            this.barButtonItemBlankSensitivityOnlyCheckBackSides,
            this.barButtonItemChoiceDefaultItems,
            this.barButtonItemClose,
            this.barButtonItemCloseJob,
            this.barButtonItemColorDropOutOffForBW,
            this.barButtonItemColorDropOutOffForGray,
            this.barButtonItemCopy,
            this.barButtonItemCut,
            this.barButtonItemDeactivate,
            this.barButtonItemDeleteBatch,
            this.barButtonItemDeleteJob,
            this.barButtonItemDeleteJobTemplate,
            this.barButtonItemDeleteValidationScript,
            this.barButtonItemDocumentEditingDeleteDocument,
            this.barButtonItemDocumentEditingDeleteEndOfDocument,
            this.barButtonItemDocumentEditingMergeDocuments,
            this.barButtonItemDocumentEditingMergeWithNextDocument,
            this.barButtonItemDocumentEditingMergeWithPreviousDocument,
            this.barButtonItemDocumentEditingSplitDocument,
            this.barButtonItemDocumentSeparationBarCode,
            this.barButtonItemDocumentSeparationBarCodes,
            this.barButtonItemDocumentSeparationBlankSheet,
            this.barButtonItemDocumentSeparationEveryNSheets,
            this.barButtonItemDocumentSeparationPatchCodes,
            this.barButtonItemDocumentSeparationPatchII,
            this.barButtonItemDocumentSeparationPatchIII,
            this.barButtonItemDocumentSeparationPatchT,
            this.barButtonItemDocumentSeparationSetup,
            this.barButtonItemDropDownDefaultSetup,
            this.barButtonItemDropDownMaskSetup,
            this.barButtonItemEditValidationScript,
            this.barButtonItemExportJob,
            this.barButtonItemExportScannerProfiles,
            this.barButtonItemHelp,
            this.barButtonItemHelpContents,
            this.barButtonItemHelpIndex,
            this.barButtonItemHelpSearch,
            this.barButtonItemImportJob,
            this.barButtonItemImportScannerProfiles,
            this.barButtonItemImprinting,
            this.barButtonItemImprintingAnnotation,
            this.barButtonItemImprintingAnnotationHorizontalDown,
            this.barButtonItemImprintingAnnotationHorizontalLeft,
            this.barButtonItemImprintingAnnotationHorizontalRight,
            this.barButtonItemImprintingAnnotationHorizontalUp,
            this.barButtonItemImprintingAnnotationSansSerif,
            this.barButtonItemImprintingAnnotationSerif,
            this.barButtonItemImprintingAnnotationTransparent,
            this.barButtonItemImprintingAnnotationVerticalDown,
            this.barButtonItemImprintingAnnotationVerticalLeft,
            this.barButtonItemImprintingAnnotationVerticalRight,
            this.barButtonItemImprintingAnnotationVerticalUp,
            this.barButtonItemImprintingAnnotationWhite,
            this.barButtonItemImprintingBatchName,
            this.barButtonItemImprintingBold,
            this.barButtonItemImprintingCounter,
            this.barButtonItemImprintingCounterWithLeadingSpaces,
            this.barButtonItemImprintingCounterWithLeadingZeroes,
            this.barButtonItemImprintingDDMMMYYYY,
            this.barButtonItemImprintingDown,
            this.barButtonItemImprintingHHMM,
            this.barButtonItemImprintingHHMMSS,
            this.barButtonItemImprintingHelp,
            this.barButtonItemImprintingIncrementCounterAcrossBatches,
            this.barButtonItemImprintingJobName,
            this.barButtonItemImprintingLeft,
            this.barButtonItemImprintingMMDDYY,
            this.barButtonItemImprintingRight,
            this.barButtonItemImprintingUp,
            this.barButtonItemImprintingUserName,
            this.barButtonItemImprintingUserText,
            this.barButtonItemImprintingYYMMDD,
            this.barButtonItemImprintingYYYYMMDD,
            this.barButtonItemIndexKeyfromImage,
            this.barButtonItemIndexSetupBarCodeQualityGood,
            this.barButtonItemIndexSetupBarCodeQualityNormal,
            this.barButtonItemIndexSetupBarCodeQualityPoor,
            this.barButtonItemIndexSetupBarcodeOrientation000,
            this.barButtonItemIndexSetupBarcodeOrientation180,
            this.barButtonItemIndexSetupBarcodeOrientation270,
            this.barButtonItemIndexSetupBarcodeOrientation90,
            this.barButtonItemIndexSetupDeleteIndexField,
            this.barButtonItemIndexSetupNewIndexField,
            this.barButtonItemIndexSetupStickyValue,
            this.barButtonItemIndexSetupTypeSetup,
            this.barButtonItemJobSettingsBrowBatchPath,
            this.barButtonItemJobSettingsIndexFieldX,
            this.barButtonItemKFIRemoveZone,
            this.barButtonItemKeepZones,
            this.barButtonItemLassoMode,
            this.barButtonItemMasterImageColorModeColor,
            this.barButtonItemMasterImageColorModeGrayscale,
            this.barButtonItemMasterImageColorModeOff,
            this.barButtonItemMasterImageSaveMode,
            this.barButtonItemNewBatch,
            this.barButtonItemNewDocument,
            this.barButtonItemNewDocumentSmallButton,
            this.barButtonItemNewJob,
            this.barButtonItemNewScanProfile,
            this.barButtonItemNewValidationScript,
            this.barButtonItemNext,
            this.barButtonItemOpenJob,
            this.barButtonItemPDFOptionsSetup,
            this.barButtonItemPageEditingCrop,
            this.barButtonItemPageEditingCropCancel,
            this.barButtonItemPageEditingCropSubmit,
            this.barButtonItemPageEditingRotate180,
            this.barButtonItemPageEditingRotateLeft,
            this.barButtonItemPageEditingRotateRight,
            this.barButtonItemPageEditingSelectRectangle,
            this.barButtonItemPaste,
            this.barButtonItemPrint,
            this.barButtonItemProperties,
            this.barButtonItemPublishJob,
            this.barButtonItemPublishJobAsTemplate,
            this.barButtonItemPublishScanProfiles,
            this.barButtonItemRedo,
            this.barButtonItemRegister,
            this.barButtonItemRegisterNow,
            this.barButtonItemReleaseBatch,
            this.barButtonItemReleaseScriptSetup,
            this.barButtonItemRenameJob,
            this.barButtonItemRescan,
            this.barButtonItemRescanInsert,
            this.barButtonItemRescanMultifeed,
            this.barButtonItemRescanSettingsADF,
            this.barButtonItemRescanSettingsBothSides,
            this.barButtonItemRescanSettingsFastFeeding,
            this.barButtonItemRescanSettingsFlatbed,
            this.barButtonItemRescanSettingsImprinterOnOff,
            this.barButtonItemRescanSettingsMultifeedDetect,
            this.barButtonItemRescanSettingsOneSide,
            this.barButtonItemRescanSettingsSlowFeeding,
            this.barButtonItemSaveJobAs,
            this.barButtonItemSaveJobAsTemplate,
            this.barButtonItemSaveScanProfile,
            this.barButtonItemSaveScanProfileAs,
            this.barButtonItemScanAll,
            this.barButtonItemScanOne,
            this.barButtonItemScanSettings,
            this.barButtonItemScanSettingsADF,
            this.barButtonItemScanSettingsAutoDeleteBlankPages,
            this.barButtonItemScanSettingsAutoRotate,
            this.barButtonItemScanSettingsBackSideRotate000,
            this.barButtonItemScanSettingsBackSideRotate090,
            this.barButtonItemScanSettingsBackSideRotate180,
            this.barButtonItemScanSettingsBackSideRotate270,
            this.barButtonItemScanSettingsBlankSensitivityBlank,
            this.barButtonItemScanSettingsBlankSensitivityNoisy,
            this.barButtonItemScanSettingsBlankSensitivityNormal,
            this.barButtonItemScanSettingsBlankSensitivityVeryBlank,
            this.barButtonItemScanSettingsBlankSensitivityVeryNoisy,
            this.barButtonItemScanSettingsBothSides,
            this.barButtonItemScanSettingsCalibrateScanner,
            this.barButtonItemScanSettingsCleanImprinter,
            this.barButtonItemScanSettingsColorModeAutoDetectColorSetup,
            this.barButtonItemScanSettingsColorModeBW,
            this.barButtonItemScanSettingsColorModeColor,
            this.barButtonItemScanSettingsColorModeGrayscale,
            this.barButtonItemScanSettingsColorModeInvert,
            this.barButtonItemScanSettingsContinuousPaper,
            this.barButtonItemScanSettingsDetectColorColorSensitivity,
            this.barButtonItemScanSettingsDetectColorIgnoreColoredBackgrounds,
            this.barButtonItemScanSettingsEdgeFill,
            this.barButtonItemScanSettingsFastFeeding,
            this.barButtonItemScanSettingsFeedModeSheetbySheet,
            this.barButtonItemScanSettingsFeedModeStartWhenFeedingPaper,
            this.barButtonItemScanSettingsFeedModeUseScannerButton,
            this.barButtonItemScanSettingsFeedModeUseSoftwareScanButtons,
            this.barButtonItemScanSettingsFlatbed,
            this.barButtonItemScanSettingsFrontSideRotate000,
            this.barButtonItemScanSettingsFrontSideRotate090,
            this.barButtonItemScanSettingsFrontSideRotate180,
            this.barButtonItemScanSettingsFrontSideRotate270,
            this.barButtonItemScanSettingsIgnoreHolePunches,
            this.barButtonItemScanSettingsLandscape,
            this.barButtonItemScanSettingsLongPaper,
            this.barButtonItemScanSettingsMultifeedActionBeep,
            this.barButtonItemScanSettingsMultifeedActionStop,
            this.barButtonItemScanSettingsMultifeedDetect,
            this.barButtonItemScanSettingsOneSide,
            this.barButtonItemScanSettingsPortrait,
            this.barButtonItemScanSettingsResetCleanRollerCounter,
            this.barButtonItemScanSettingsResetReplaceRollerCounter,
            this.barButtonItemScanSettingsRestoreFactoryCalibration,
            this.barButtonItemScanSettingsSaveScannerInfo,
            this.barButtonItemScanSettingsSelectScanner,
            this.barButtonItemScanSettingsSleepModeOff,
            this.barButtonItemScanSettingsSleepModeOn,
            this.barButtonItemScanSettingsSlowFeeding,
            this.barButtonItemStopScan,
            this.barButtonItemSuspend,
            this.barButtonItemTemplateMode,
            this.barButtonItemUndo,
            this.barButtonItemVRSAutoRotate,
            this.barButtonItemVRSColorCorrectionsBackgroundtoWhite,
            this.barButtonItemVRSColorCorrectionsSmoothing,
            this.barButtonItemVRSColorCorrectionsSwitchToBW,
            this.barButtonItemVRSColorCorrectionsSwitchToColor,
            this.barButtonItemVRSColorCorrectionsSwitchToGray,
            this.barButtonItemVRSColorScanBackgroundtoWhite,
            this.barButtonItemVRSColorScanDetectColor,
            this.barButtonItemVRSColorScanDetectSmallColorObjects,
            this.barButtonItemVRSColorScanSmoothing,
            this.barButtonItemVRSColorScanSnaptoWhite,
            this.barButtonItemVRSCorrectionsAutoCrop,
            this.barButtonItemVRSCorrectionsColorSettings,
            this.barButtonItemVRSCorrectionsDeskew,
            this.barButtonItemVRSCorrectionsDeskewContent,
            this.barButtonItemVRSCorrectionsDeskewEdges,
            this.barButtonItemVRSCorrectionsEdgeCleanup,
            this.barButtonItemVRSCorrectionsEdgeFill,
            this.barButtonItemVRSCorrectionsHalftone,
            this.barButtonItemVRSCorrectionsHolePunchRemoval,
            this.barButtonItemVRSCorrectionsReset,
            this.barButtonItemVRSCorrectionsSettings,
            this.barButtonItemVRSScanAutoCrop,
            this.barButtonItemVRSScanColorSettings,
            this.barButtonItemVRSScanDeskew,
            this.barButtonItemVRSScanDeskewContent,
            this.barButtonItemVRSScanDeskewEdges,
            this.barButtonItemVRSScanEdgeCleanup,
            this.barButtonItemVRSScanHalftone,
            this.barButtonItemVRSScanHolePunchRemoval,
            this.barButtonItemVRSScanMergeSides,
            this.barButtonItemVRSScanReset,
            this.barButtonItemVRSScanSettings,
            this.barButtonItemViewModeDrawZone,
            this.barButtonItemViewModeMagnifier,
            this.barButtonItemViewModePan,
            this.barButtonItemViewModeZoomOnRectangle,
            this.barButtonItemViewToolMagnifier,
            this.barButtonItemViewToolSelect,
            this.barButtonItemViewerModeCompactThumbnail,
            this.barButtonItemViewerModeSingleImage,
            this.barButtonItemViewerModeThumbnail,
            this.barButtonItemViewerModeVRS,
            this.barButtonItemZonalOCRSetup,
            this.barButtonItemZoomModeFullSize,
            this.barButtonItemZoomModeHorizontalFit,
            this.barButtonItemZoomModePageFit,
            this.barButtonItemZoomModeVerticalFit,
            this.barCheckEditIndexFieldRequired,
            this.barCheckItemAnalyzeColor,
            this.barCheckItemAnalyzeColor_ScanSetting,
            this.barCheckItemBlueColorDropOutForBW,
            this.barCheckItemBlueColorDropOutForGray,
            this.barCheckItemCorverOpen,
            this.barCheckItemDocumentSeparationDeletePatchCodeSeparator,
            this.barCheckItemGreenColorDropOutForBW,
            this.barCheckItemGreenColorDropOutForGray,
            this.barCheckItemIgnorePictures,
            this.barCheckItemIgnorePictures_ScanSettings,
            this.barCheckItemIndexSetupMiniViewer,
            this.barCheckItemMultifeed,
            this.barCheckItemOutofpaper,
            this.barCheckItemPaperjam,
            this.barCheckItemRedColorDropOutForBW,
            this.barCheckItemRedColorDropOutForGray,
            this.barCheckItemScanSettingsEnableBleedThroughDetection,
            this.barEditItemBackgroundExport,
            this.barEditItemCheckEditVRSColorScanIgnoreBackgrColor,
            this.barEditItemCheckEditVRSCorrectionsAdvancedBrightness,
            this.barEditItemCheckEditVRSCorrectionsAdvancedContrast,
            this.barEditItemCheckEditVRSScanAdvancedBrightness,
            this.barEditItemCheckEditVRSScanAdvancedContrast,
            this.barEditItemCheckIndexSetupBarCodeAsPatch,
            this.barEditItemCheckIndexSetupRotateBasedonBarCode,
            this.barEditItemCheckIndexSetupShowInDocTitle,
            this.barEditItemCreateNewBatchAfterExport,
            this.barEditItemCurrentDocument,
            this.barEditItemCurrentImageIndex,
            this.barEditItemCurrentJob,
            this.barEditItemDefaultProfile,
            this.barEditItemDeleteBatchAfterExport,
            this.barEditItemDeleteFirstPage,
            this.barEditItemDocSeparationBarcodeWhenValueChanges,
            this.barEditItemDocumentSeparationSheetCount,
            this.barEditItemGrayCompressionLevel,
            this.barEditItemImprintingAnnotationFontResolution,
            this.barEditItemImprintingAnnotationFontSize,
            this.barEditItemImprintingCounterLength,
            this.barEditItemImprintingCounterStepNumber,
            this.barEditItemImprintingOffset,
            this.barEditItemImprintingStartNumber,
            this.barEditItemImprintingString,
            this.barEditItemIndexFieldFormat,
            this.barEditItemIndexSetupBarCodeChecksum,
            this.barEditItemIndexSetupBarCodeFormat,
            this.barEditItemIndexSetupBarCodeTypeX,
            this.barEditItemIndexSetupBarCodeValueX,
            this.barEditItemIndexSetupEntryDefault,
            this.barEditItemIndexSetupEntryLabel,
            this.barEditItemIndexSetupEntryReadOnly,
            this.barEditItemIndexSetupFields,
            this.barEditItemIndexSetupIndexLocatedOnPage,
            this.barEditItemIndexSetupType,
            this.barEditItemJobSettingsBatchPath,
            this.barEditItemMultifeedSensitivity,
            this.barEditItemNextBatchName,
            this.barEditItemPDFOptions,
            this.barEditItemReleaseScript,
            this.barEditItemScanSettingsCleanRollerCounter,
            this.barEditItemScanSettingsDPI,
            this.barEditItemScanSettingsFeedModeFeedModeTimeOut,
            this.barEditItemScanSettingsPaperSize,
            this.barEditItemScanSettingsReplaceRollerCounter,
            this.barEditItemScanSettingsSleepModeTimeOut,
            this.barEditItemScanningBatch,
            this.barEditItemScanningDocument,
            this.barEditItemSliderScanSettingsBlPageContentSensitivity,
            this.barEditItemSpinEditVRSAngle,
            this.barEditItemSpinEditVRSColorCorrectionsSmoothingLevel,
            this.barEditItemSpinEditVRSColorScanColorSensitivity,
            this.barEditItemSpinEditVRSColorScanSmallColorSensitivity,
            this.barEditItemSpinEditVRSColorScanSmoothingLevel,
            this.barEditItemSpinEditVRSCorrectionsBrightness,
            this.barEditItemSpinEditVRSCorrectionsContrast,
            this.barEditItemSpinEditVRSCorrectionsGamma,
            this.barEditItemSpinEditVRSCorrectionsHalftoneDensity,
            this.barEditItemSpinEditVRSScanBrightness,
            this.barEditItemSpinEditVRSScanContrast,
            this.barEditItemSpinEditVRSScanGamma,
            this.barEditItemSpinEditVRSScanHalftoneDensity,
            this.barEditItemSpinIndexSetupMinCharBarcode,
            this.barEditItemSpinIndexSetupMinLength,
            this.barEditItemSpinPageSeparationCounter,
            this.barEditItemSpinScanSettingsBlPageContentSensitivity,
            this.barEditItemSpinScanSettingsFeedModeTimeOut,
            this.barEditItemStatusBarOperationProgress,
            this.barEditItemTrackBarImageZoomScale,
            this.barEditItemTrackBarVRSColorCorrectionsSmoothingLevel,
            this.barEditItemTrackBarVRSColorScanColorSensitivity,
            this.barEditItemTrackBarVRSColorScanSmallColorSensitivity,
            this.barEditItemTrackBarVRSColorScanSmoothingLevel,
            this.barEditItemTrackBarVRSCorrectionsAdvancedContrast,
            this.barEditItemTrackBarVRSCorrectionsBrightness,
            this.barEditItemTrackBarVRSCorrectionsContrast,
            this.barEditItemTrackBarVRSCorrectionsDeSpeckle,
            this.barEditItemTrackBarVRSCorrectionsGamma,
            this.barEditItemTrackBarVRSCorrectionsHalftoneDensity,
            this.barEditItemTrackBarVRSCorrectionsThickness,
            this.barEditItemTrackBarVRSRotateFullDegrees,
            this.barEditItemTrackBarVRSRotateTenthsofDegrees,
            this.barEditItemTrackBarVRSScanAdvancedContrast,
            this.barEditItemTrackBarVRSScanBrightness,
            this.barEditItemTrackBarVRSScanContrast,
            this.barEditItemTrackBarVRSScanDeSpeckle,
            this.barEditItemTrackBarVRSScanGamma,
            this.barEditItemTrackBarVRSScanHalftoneDensity,
            this.barEditItemTrackBarVRSScanThickness,
            this.barListItemMRUJobs,
            this.barStaticItemBarCodeSeparationOnWarningLine1,
            this.barStaticItemBarCodeSeparationOnWarningLine2,
            this.barStaticItemBarCodesTutorial,
            this.barStaticItemBarCodesTutorial1,
            this.barStaticItemBarCodesTutorial2,
            this.barStaticItemBarCodesTutorial3,
            this.barStaticItemDocumentCount,
            this.barStaticItemDummyIndexField,
            this.barStaticItemDummyIndexFields,
            this.barStaticItemImageZoomScale,
            this.barStaticItemMultifeedSensitivity,
            this.barStaticItemMultifeedSensitivityLabel,
            this.barStaticItemScanSettingsDummyOrientation,
            this.barStaticItemScanSettingsNoiseLevelLabel,
            this.barStaticItemScanSettingsScannerModel,
            this.barStaticItemStatusBarAutoStatusText,
            this.barStaticItemStatusBarOperation,
            this.barStaticItemTotalImageCount,
            this.barStaticItemTrappedImageCount,
            this.barStaticItemVRSColorCorrectionsSmoothingHigh,
            this.barStaticItemVRSColorScanLotsClr,
            this.barStaticItemVRSColorScanSmallColor,
            this.barStaticItemVRSColorScanSmoothingHigh,
            this.barStaticItemVRSCorrectionsAdvancedClarity,
            this.barStaticItemVRSCorrectionsDeSpeckle,
            this.barStaticItemVRSCorrectionsThick,
            this.barStaticItemVRSScanAdvancedClarity,
            this.barStaticItemVRSScanDeSpeckle,
            this.barStaticItemVRSScanThick,
            this.barSubItemApplicationMenuDelete,
            this.barSubItemApplicationMenuExport,
            this.barSubItemApplicationMenuImport,
            this.barSubItemApplicationMenuNew,
            this.barSubItemApplicationMenuOpen,
            this.barSubItemApplicationMenuSave,
            this.barSubItemAutoResolve,
            this.barSubItemDocumentSeparationBlankSensitivity,
            this.barSubItemDocumentSeparationBlankSheetSettings,
            this.barSubItemDocumentSeparationPatchCodeSettings,
            this.barSubItemDocumentSeperationBarcodeType,
            this.barSubItemImprintingAnnotationBackground,
            this.barSubItemImprintingAnnotationFontType,
            this.barSubItemImprintingAnnotationTextOrientation,
            this.barSubItemImprintingCounterSetup,
            this.barSubItemImprintingStringSetup,
            this.barSubItemImprintingTextOrientation,
            this.barSubItemIndexFieldFormatSetup,
            this.barSubItemIndexSetupBarCodeFormat,
            this.barSubItemIndexSetupBarCodeFormatDates,
            this.barSubItemIndexSetupBarCodeFormatTime,
            this.barSubItemIndexSetupBarCodeType,
            this.barSubItemIndexSetupDefaultBarCodeTypes,
            this.barSubItemIndexSetupDefaultBarCodes,
            this.barSubItemIndexSetupDefaultDates,
            this.barSubItemIndexSetupDefaultDocumentNumbers,
            this.barSubItemIndexSetupDefaultImprintedValues,
            this.barSubItemIndexSetupDefaultOdbc,
            this.barSubItemIndexSetupDefaultPageCounts,
            this.barSubItemIndexSetupDefaultSetup,
            this.barSubItemIndexSetupDefaultTimes,
            this.barSubItemIndexSetupValidationDates,
            this.barSubItemIndexSetupValidationTime,
            this.barSubItemMRUJobs,
            this.barSubItemMasterImageColorMode,
            this.barSubItemPublish,
            this.barSubItemScanSettingsBackSideRotation,
            this.barSubItemScanSettingsBlankPageDeleteSetup,
            this.barSubItemScanSettingsFeedMode,
            this.barSubItemScanSettingsFeederSetup,
            this.barSubItemScanSettingsFeederSpeed,
            this.barSubItemScanSettingsFrontSideRotation,
            this.barSubItemScanSettingsMaintenance,
            this.barSubItemScanSettingsMultifeedAction,
            this.barSubItemScanSettingsSleepMode,
            this.barSubItemScanSettingsTextOrientationFront,
            this.barSubItemScannerInformation,
            this.skinRibbonGalleryBarItemMain});
			this.ribbonControlMain.Location = new System.Drawing.Point(0, 0);
			this.ribbonControlMain.MaxItemId = 464;
			this.ribbonControlMain.Name = "ribbonControlMain";
			this.ribbonControlMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.tabHome,
            this.tabScanSettings,
            this.tabRescan,
            this.tabDocument,
            this.tabVrsCorrections,
            this.tabJobSetup,
            this.tabBarCodes,
            this.tabIndexSetup,
            this.tabHelp});
			this.ribbonControlMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditIndexFieldRequired,
            this.repositoryItemCheckEditBackgroundExport,
            this.repositoryItemCheckEditVRSColorScanIgnoreBackgrColor,
            this.repositoryItemCheckEditVRSCorrectionsAdvancedBrightness,
            this.repositoryItemCheckEditVRSCorrectionsAdvancedContrast,
            this.repositoryItemCheckEditVRSScanAdvancedBrightness,
            this.repositoryItemCheckEditVRSScanAdvancedContrast,
            this.repositoryItemCheckEditIndexSetupBarCodeAsPatch,
            this.repositoryItemCheckEditIndexSetupRotateBasedonBarCode,
            this.repositoryItemCheckEditIndexSetupShowInDocTitle,
            this.repositoryItemCheckEditCreateNewBatchAfterExport,
            this.repositoryItemTextEditCurrentDocument,
            this.repositoryItemTextEditCurrentImageIndex,
            this.repositoryItemTextEditCurrentJob,
            this.repositoryItemComboBoxDefaultProfile,
            this.repositoryItemCheckEditDeleteBatchAfterExport,
            this.repositoryItemCheckEditDeleteFirstPage,
            this.repositoryItemCheckEditDocSeparationBarcodeWhenValueChanges,
            this.repositoryItemSpinEditDocumentSeparationSheetCount,
            this.repositoryItemSpinEditGrayCompressionLevel,
            this.repositoryItemComboBoxImprintingAnnotationFontResolution,
            this.repositoryItemSpinEditImprintingAnnotationFontSize,
            this.repositoryItemSpinEditImprintingCounterLength,
            this.repositoryItemSpinEditImprintingCounterStepNumber,
            this.repositoryItemSpinEditImprintingOffset,
            this.repositoryItemSpinEditImprintingStartNumber,
            this.repositoryItemTextEditImprintingString,
            this.repositoryItemComboBoxIndexFieldFormat,
            this.repositoryItemCheckEditIndexSetupBarCodeChecksum,
            this.repositoryItemTextEditIndexSetupBarCodeFormat,
            this.repositoryItemComboBoxIndexSetupBarCodeTypeX,
            this.repositoryItemComboBoxIndexSetupBarCodeValueX,
            this.repositoryItemTextEditIndexSetupEntryDefault,
            this.repositoryItemTextEditIndexSetupEntryLabel,
            this.repositoryItemCheckEditIndexSetupEntryReadOnly,
            this.repositoryItemPopupContainerEditIndexSetupFields,
            this.repositoryItemComboBoxIndexSetupIndexLocatedOnPage,
            this.repositoryItemComboBoxIndexSetupType,
            this.repositoryItemTextEditJobSettingsBatchPath,
            this.repositoryItemTrackBarMultifeedSensitivity,
            this.repositoryItemTextEditNextBatchName,
            this.repositoryItemComboBoxPDFOptions,
            this.repositoryItemComboBoxReleaseScript,
            this.repositoryItemTextEditScanSettingsCleanRollerCounter,
            this.repositoryItemComboBoxScanSettingsDPI,
            this.repositoryItemTrackBarScanSettingsFeedModeFeedModeTimeOut,
            this.repositoryItemComboBoxScanSettingsPaperSize,
            this.repositoryItemTextEditScanSettingsReplaceRollerCounter,
            this.repositoryItemSpinEditScanSettingsSleepModeTimeOut,
            this.repositoryItemTextEditScanningBatch,
            this.repositoryItemTextEditScanningDocument,
            this.repositoryItemTrackBarScanSettingsBlPageContentSensitivity,
            this.repositoryItemSpinEditVRSAngle,
            this.repositoryItemSpinEditVRSColorCorrectionsSmoothingLevel,
            this.repositoryItemSpinEditVRSColorScanColorSensitivity,
            this.repositoryItemSpinEditVRSColorScanSmallColorSensitivity,
            this.repositoryItemSpinEditVRSColorScanSmoothingLevel,
            this.repositoryItemSpinEditVRSCorrectionsBrightness,
            this.repositoryItemSpinEditVRSCorrectionsContrast,
            this.repositoryItemSpinEditVRSCorrectionsGamma,
            this.repositoryItemSpinEditVRSCorrectionsHalftoneDensity,
            this.repositoryItemSpinEditVRSScanBrightness,
            this.repositoryItemSpinEditVRSScanContrast,
            this.repositoryItemSpinEditVRSScanGamma,
            this.repositoryItemSpinEditVRSScanHalftoneDensity,
            this.repositoryItemSpinEditIndexSetupMinCharBarcode,
            this.repositoryItemSpinEditIndexSetupMinLength,
            this.repositoryItemSpinEditPageSeparationCounter,
            this.repositoryItemSpinEditScanSettingsBlPageContentSensitivity,
            this.repositoryItemSpinEditScanSettingsFeedModeTimeOut,
            this.repositoryItemProgressBarStatusBarOperationProgress,
            this.repositoryItemTrackBarImageZoomScale,
            this.repositoryItemTrackBarVRSColorCorrectionsSmoothingLevel,
            this.repositoryItemTrackBarVRSColorScanColorSensitivity,
            this.repositoryItemTrackBarVRSColorScanSmallColorSensitivity,
            this.repositoryItemTrackBarVRSColorScanSmoothingLevel,
            this.repositoryItemTrackBarVRSCorrectionsAdvancedContrast,
            this.repositoryItemTrackBarVRSCorrectionsBrightness,
            this.repositoryItemTrackBarVRSCorrectionsContrast,
            this.repositoryItemTrackBarVRSCorrectionsDeSpeckle,
            this.repositoryItemTrackBarVRSCorrectionsGamma,
            this.repositoryItemTrackBarVRSCorrectionsHalftoneDensity,
            this.repositoryItemTrackBarVRSCorrectionsThickness,
            this.repositoryItemTrackBarVRSRotateFullDegrees,
            this.repositoryItemTrackBarVRSRotateTenthsofDegrees,
            this.repositoryItemTrackBarVRSScanAdvancedContrast,
            this.repositoryItemTrackBarVRSScanBrightness,
            this.repositoryItemTrackBarVRSScanContrast,
            this.repositoryItemTrackBarVRSScanDeSpeckle,
            this.repositoryItemTrackBarVRSScanGamma,
            this.repositoryItemTrackBarVRSScanHalftoneDensity,
            this.repositoryItemTrackBarVRSScanThickness});
			this.ribbonControlMain.Size = new System.Drawing.Size(1024, 210);
			this.ribbonControlMain.StatusBar = this.ribbonStatusBarMain;
			this.ribbonControlMain.ToolTipController = this.toolTipControllerMain;
			this.ribbonControlMain.Toolbar.ItemLinks.Add(this.barButtonItemUndo);
			this.ribbonControlMain.Toolbar.ItemLinks.Add(this.barButtonItemRedo);
			// 
			// menuApplication
			// 
			this.menuApplication.ItemLinks.Add(this.barSubItemApplicationMenuNew);
			this.menuApplication.ItemLinks.Add(this.barSubItemApplicationMenuOpen);
			this.menuApplication.ItemLinks.Add(this.barSubItemApplicationMenuSave);
			this.menuApplication.ItemLinks.Add(this.barButtonItemCloseJob);
			this.menuApplication.ItemLinks.Add(this.barButtonItemRenameJob);
			this.menuApplication.ItemLinks.Add(this.barSubItemApplicationMenuDelete);
			this.menuApplication.ItemLinks.Add(this.barButtonItemApplicationMenuDelete);
			this.menuApplication.ItemLinks.Add(this.barSubItemApplicationMenuImport, true);
			this.menuApplication.ItemLinks.Add(this.barSubItemApplicationMenuExport);
			this.menuApplication.ItemLinks.Add(this.barSubItemPublish);
			this.menuApplication.ItemLinks.Add(this.barButtonItemPrint, true);
			this.menuApplication.ItemLinks.Add(this.barButtonItemApplicationMenuExit, true);
			this.menuApplication.Name = "menuApplication";
			this.menuApplication.Ribbon = this.ribbonControlMain;
			this.menuApplication.RightPaneControlContainer = this.mruJobsList;
			this.menuApplication.ShowRightPane = true;
			// 
			// mruJobsList
			// 
			this.mruJobsList.Name = "mruJobsList";
			this.mruJobsList.Size = new System.Drawing.Size(250, 200);
			this.mruJobsList.TabIndex = 0;
			// 
			// barButtonItemAbout
			// 
			this.barButtonItemAbout.Caption = "About";
			this.barButtonItemAbout.Id = 0;
			this.barButtonItemAbout.Name = "barButtonItemAbout";
			// 
			// barButtonItemActivate
			// 
			this.barButtonItemActivate.Caption = "Activate";
			this.barButtonItemActivate.Id = 1;
			this.barButtonItemActivate.Name = "barButtonItemActivate";
			// 
			// barButtonItemAdvancedClarity
			// 
			this.barButtonItemAdvancedClarity.Caption = "Advanced Clarity";
			this.barButtonItemAdvancedClarity.Id = 2;
			this.barButtonItemAdvancedClarity.Name = "barButtonItemAdvancedClarity";
			// 
			// barButtonItemAdvancedClarity_ScanSettings
			// 
			this.barButtonItemAdvancedClarity_ScanSettings.Caption = "Advanced Clarity";
			this.barButtonItemAdvancedClarity_ScanSettings.Id = 3;
			this.barButtonItemAdvancedClarity_ScanSettings.Name = "barButtonItemAdvancedClarity_ScanSettings";
			// 
			// barButtonItemApplicationMenuDelete
			// 
			this.barButtonItemApplicationMenuDelete.Caption = "Delete";
			this.barButtonItemApplicationMenuDelete.Id = 4;
			this.barButtonItemApplicationMenuDelete.Name = "barButtonItemApplicationMenuDelete";
			// 
			// barButtonItemApplicationMenuExit
			// 
			this.barButtonItemApplicationMenuExit.Caption = "Exit";
			this.barButtonItemApplicationMenuExit.Id = 5;
			this.barButtonItemApplicationMenuExit.Name = "barButtonItemApplicationMenuExit";
			// 
			// barButtonItemAutoExport
			// 
			this.barButtonItemAutoExport.Caption = "Auto Export";
			this.barButtonItemAutoExport.Id = 6;
			this.barButtonItemAutoExport.Name = "barButtonItemAutoExport";
			// 
			// barButtonItemBarCode39
			// 
			this.barButtonItemBarCode39.Caption = "Code 39";
			this.barButtonItemBarCode39.Id = 7;
			this.barButtonItemBarCode39.Name = "barButtonItemBarCode39";
			// 
			// barButtonItemBarCode39DS
			// 
			this.barButtonItemBarCode39DS.Caption = "Code 39";
			this.barButtonItemBarCode39DS.Id = 8;
			this.barButtonItemBarCode39DS.Name = "barButtonItemBarCode39DS";
			// 
			// barButtonItemBarCode93
			// 
			this.barButtonItemBarCode93.Caption = "Code 93";
			this.barButtonItemBarCode93.Id = 9;
			this.barButtonItemBarCode93.Name = "barButtonItemBarCode93";
			// 
			// barButtonItemBarCode93DS
			// 
			this.barButtonItemBarCode93DS.Caption = "Code 93";
			this.barButtonItemBarCode93DS.Id = 10;
			this.barButtonItemBarCode93DS.Name = "barButtonItemBarCode93DS";
			// 
			// barButtonItemBarCodeAztec
			// 
			this.barButtonItemBarCodeAztec.Caption = "Aztec";
			this.barButtonItemBarCodeAztec.Id = 11;
			this.barButtonItemBarCodeAztec.Name = "barButtonItemBarCodeAztec";
			// 
			// barButtonItemBarCodeAztecDS
			// 
			this.barButtonItemBarCodeAztecDS.Caption = "Aztec";
			this.barButtonItemBarCodeAztecDS.Id = 12;
			this.barButtonItemBarCodeAztecDS.Name = "barButtonItemBarCodeAztecDS";
			// 
			// barButtonItemBarCodeCodabar
			// 
			this.barButtonItemBarCodeCodabar.Caption = "Codabar";
			this.barButtonItemBarCodeCodabar.Id = 13;
			this.barButtonItemBarCodeCodabar.Name = "barButtonItemBarCodeCodabar";
			// 
			// barButtonItemBarCodeCodabarDS
			// 
			this.barButtonItemBarCodeCodabarDS.Caption = "Codabar";
			this.barButtonItemBarCodeCodabarDS.Id = 14;
			this.barButtonItemBarCodeCodabarDS.Name = "barButtonItemBarCodeCodabarDS";
			// 
			// barButtonItemBarCodeCode128
			// 
			this.barButtonItemBarCodeCode128.Caption = "Code 128";
			this.barButtonItemBarCodeCode128.Id = 15;
			this.barButtonItemBarCodeCode128.Name = "barButtonItemBarCodeCode128";
			// 
			// barButtonItemBarCodeCode128DS
			// 
			this.barButtonItemBarCodeCode128DS.Caption = "Code 128";
			this.barButtonItemBarCodeCode128DS.Id = 16;
			this.barButtonItemBarCodeCode128DS.Name = "barButtonItemBarCodeCode128DS";
			// 
			// barButtonItemBarCodeDataMatrix
			// 
			this.barButtonItemBarCodeDataMatrix.Caption = "Data Matrix";
			this.barButtonItemBarCodeDataMatrix.Id = 17;
			this.barButtonItemBarCodeDataMatrix.Name = "barButtonItemBarCodeDataMatrix";
			// 
			// barButtonItemBarCodeDataMatrixDS
			// 
			this.barButtonItemBarCodeDataMatrixDS.Caption = "Data Matrix";
			this.barButtonItemBarCodeDataMatrixDS.Id = 18;
			this.barButtonItemBarCodeDataMatrixDS.Name = "barButtonItemBarCodeDataMatrixDS";
			// 
			// barButtonItemBarCodeEAN
			// 
			this.barButtonItemBarCodeEAN.Caption = "EAN";
			this.barButtonItemBarCodeEAN.Id = 19;
			this.barButtonItemBarCodeEAN.Name = "barButtonItemBarCodeEAN";
			// 
			// barButtonItemBarCodeEANDS
			// 
			this.barButtonItemBarCodeEANDS.Caption = "EAN";
			this.barButtonItemBarCodeEANDS.Id = 20;
			this.barButtonItemBarCodeEANDS.Name = "barButtonItemBarCodeEANDS";
			// 
			// barButtonItemBarCodeInterleaved25
			// 
			this.barButtonItemBarCodeInterleaved25.Caption = "Interleaved 2 of 5";
			this.barButtonItemBarCodeInterleaved25.Id = 21;
			this.barButtonItemBarCodeInterleaved25.Name = "barButtonItemBarCodeInterleaved25";
			// 
			// barButtonItemBarCodeInterleaved25DS
			// 
			this.barButtonItemBarCodeInterleaved25DS.Caption = "Interleaved 2 of 5";
			this.barButtonItemBarCodeInterleaved25DS.Id = 22;
			this.barButtonItemBarCodeInterleaved25DS.Name = "barButtonItemBarCodeInterleaved25DS";
			// 
			// barButtonItemBarCodeMaxiCode
			// 
			this.barButtonItemBarCodeMaxiCode.Caption = "MaxiCode";
			this.barButtonItemBarCodeMaxiCode.Id = 23;
			this.barButtonItemBarCodeMaxiCode.Name = "barButtonItemBarCodeMaxiCode";
			// 
			// barButtonItemBarCodeMaxiCodeDS
			// 
			this.barButtonItemBarCodeMaxiCodeDS.Caption = "MaxiCode";
			this.barButtonItemBarCodeMaxiCodeDS.Id = 24;
			this.barButtonItemBarCodeMaxiCodeDS.Name = "barButtonItemBarCodeMaxiCodeDS";
			// 
			// barButtonItemBarCodePDF417
			// 
			this.barButtonItemBarCodePDF417.Caption = "PDF417";
			this.barButtonItemBarCodePDF417.Id = 25;
			this.barButtonItemBarCodePDF417.Name = "barButtonItemBarCodePDF417";
			// 
			// barButtonItemBarCodePDF417DS
			// 
			this.barButtonItemBarCodePDF417DS.Caption = "PDF417";
			this.barButtonItemBarCodePDF417DS.Id = 26;
			this.barButtonItemBarCodePDF417DS.Name = "barButtonItemBarCodePDF417DS";
			// 
			// barButtonItemBarCodePostNet
			// 
			this.barButtonItemBarCodePostNet.Caption = "POSTNET";
			this.barButtonItemBarCodePostNet.Id = 27;
			this.barButtonItemBarCodePostNet.Name = "barButtonItemBarCodePostNet";
			// 
			// barButtonItemBarCodePostNetDS
			// 
			this.barButtonItemBarCodePostNetDS.Caption = "POSTNET";
			this.barButtonItemBarCodePostNetDS.Id = 28;
			this.barButtonItemBarCodePostNetDS.Name = "barButtonItemBarCodePostNetDS";
			// 
			// barButtonItemBarCodeQR
			// 
			this.barButtonItemBarCodeQR.Caption = "QR Code";
			this.barButtonItemBarCodeQR.Id = 29;
			this.barButtonItemBarCodeQR.Name = "barButtonItemBarCodeQR";
			// 
			// barButtonItemBarCodeQRDS
			// 
			this.barButtonItemBarCodeQRDS.Caption = "QR Code";
			this.barButtonItemBarCodeQRDS.Id = 30;
			this.barButtonItemBarCodeQRDS.Name = "barButtonItemBarCodeQRDS";
			// 
			// barButtonItemBarCodeUPCA
			// 
			this.barButtonItemBarCodeUPCA.Caption = "UPC-A";
			this.barButtonItemBarCodeUPCA.Id = 31;
			this.barButtonItemBarCodeUPCA.Name = "barButtonItemBarCodeUPCA";
			// 
			// barButtonItemBarCodeUPCADS
			// 
			this.barButtonItemBarCodeUPCADS.Caption = "UPC-A";
			this.barButtonItemBarCodeUPCADS.Id = 32;
			this.barButtonItemBarCodeUPCADS.Name = "barButtonItemBarCodeUPCADS";
			// 
			// barButtonItemBarCodeUPCE
			// 
			this.barButtonItemBarCodeUPCE.Caption = "UPC-E";
			this.barButtonItemBarCodeUPCE.Id = 33;
			this.barButtonItemBarCodeUPCE.Name = "barButtonItemBarCodeUPCE";
			// 
			// barButtonItemBarCodeUPCEDS
			// 
			this.barButtonItemBarCodeUPCEDS.Caption = "UPC-E";
			this.barButtonItemBarCodeUPCEDS.Id = 34;
			this.barButtonItemBarCodeUPCEDS.Name = "barButtonItemBarCodeUPCEDS";
			// 
			// barButtonItemBlankSensitivityOnlyCheckBackSides
			// 
			this.barButtonItemBlankSensitivityOnlyCheckBackSides.Caption = "Only Check Back Sides";
			this.barButtonItemBlankSensitivityOnlyCheckBackSides.Id = 35;
			this.barButtonItemBlankSensitivityOnlyCheckBackSides.Name = "barButtonItemBlankSensitivityOnlyCheckBackSides";
			// 
			// barButtonItemChoiceDefaultItems
			// 
			this.barButtonItemChoiceDefaultItems.Caption = "Default Choice Items";
			this.barButtonItemChoiceDefaultItems.Id = 36;
			this.barButtonItemChoiceDefaultItems.Name = "barButtonItemChoiceDefaultItems";
			// 
			// barButtonItemClose
			// 
			this.barButtonItemClose.Caption = "Close Batch";
			this.barButtonItemClose.Id = 37;
			this.barButtonItemClose.Name = "barButtonItemClose";
			// 
			// barButtonItemCloseJob
			// 
			this.barButtonItemCloseJob.Caption = "Close Job";
			this.barButtonItemCloseJob.Id = 38;
			this.barButtonItemCloseJob.Name = "barButtonItemCloseJob";
			// 
			// barButtonItemColorDropOutOffForBW
			// 
			this.barButtonItemColorDropOutOffForBW.Caption = "No Drop-out (Black and White)";
			this.barButtonItemColorDropOutOffForBW.Id = 39;
			this.barButtonItemColorDropOutOffForBW.Name = "barButtonItemColorDropOutOffForBW";
			// 
			// barButtonItemColorDropOutOffForGray
			// 
			this.barButtonItemColorDropOutOffForGray.Caption = "No Drop-out (Grayscale)";
			this.barButtonItemColorDropOutOffForGray.Id = 40;
			this.barButtonItemColorDropOutOffForGray.Name = "barButtonItemColorDropOutOffForGray";
			// 
			// barButtonItemCopy
			// 
			this.barButtonItemCopy.Caption = "Copy";
			this.barButtonItemCopy.Id = 41;
			this.barButtonItemCopy.Name = "barButtonItemCopy";
			// 
			// barButtonItemCut
			// 
			this.barButtonItemCut.Caption = "Cut";
			this.barButtonItemCut.Id = 42;
			this.barButtonItemCut.Name = "barButtonItemCut";
			// 
			// barButtonItemDeactivate
			// 
			this.barButtonItemDeactivate.Caption = "Deactivate";
			this.barButtonItemDeactivate.Id = 43;
			this.barButtonItemDeactivate.Name = "barButtonItemDeactivate";
			// 
			// barButtonItemDeleteBatch
			// 
			this.barButtonItemDeleteBatch.Caption = "Delete Batch";
			this.barButtonItemDeleteBatch.Id = 44;
			this.barButtonItemDeleteBatch.Name = "barButtonItemDeleteBatch";
			// 
			// barButtonItemDeleteJob
			// 
			this.barButtonItemDeleteJob.Caption = "Delete Job";
			this.barButtonItemDeleteJob.Id = 45;
			this.barButtonItemDeleteJob.Name = "barButtonItemDeleteJob";
			// 
			// barButtonItemDeleteJobTemplate
			// 
			this.barButtonItemDeleteJobTemplate.Caption = "Delete Job Template";
			this.barButtonItemDeleteJobTemplate.Id = 46;
			this.barButtonItemDeleteJobTemplate.Name = "barButtonItemDeleteJobTemplate";
			// 
			// barButtonItemDeleteValidationScript
			// 
			this.barButtonItemDeleteValidationScript.Caption = "Delete Validation Script";
			this.barButtonItemDeleteValidationScript.Id = 47;
			this.barButtonItemDeleteValidationScript.Name = "barButtonItemDeleteValidationScript";
			// 
			// barButtonItemDocumentEditingDeleteDocument
			// 
			this.barButtonItemDocumentEditingDeleteDocument.Caption = "Delete Document";
			this.barButtonItemDocumentEditingDeleteDocument.Id = 48;
			this.barButtonItemDocumentEditingDeleteDocument.Name = "barButtonItemDocumentEditingDeleteDocument";
			// 
			// barButtonItemDocumentEditingDeleteEndOfDocument
			// 
			this.barButtonItemDocumentEditingDeleteEndOfDocument.Caption = "Delete End of Document";
			this.barButtonItemDocumentEditingDeleteEndOfDocument.Id = 49;
			this.barButtonItemDocumentEditingDeleteEndOfDocument.Name = "barButtonItemDocumentEditingDeleteEndOfDocument";
			// 
			// barButtonItemDocumentEditingMergeDocuments
			// 
			this.barButtonItemDocumentEditingMergeDocuments.Caption = "Merge Documents";
			this.barButtonItemDocumentEditingMergeDocuments.Id = 50;
			this.barButtonItemDocumentEditingMergeDocuments.Name = "barButtonItemDocumentEditingMergeDocuments";
			// 
			// barButtonItemDocumentEditingMergeWithNextDocument
			// 
			this.barButtonItemDocumentEditingMergeWithNextDocument.Caption = "Merge with Next";
			this.barButtonItemDocumentEditingMergeWithNextDocument.Id = 51;
			this.barButtonItemDocumentEditingMergeWithNextDocument.Name = "barButtonItemDocumentEditingMergeWithNextDocument";
			// 
			// barButtonItemDocumentEditingMergeWithPreviousDocument
			// 
			this.barButtonItemDocumentEditingMergeWithPreviousDocument.Caption = "Merge with Previous";
			this.barButtonItemDocumentEditingMergeWithPreviousDocument.Id = 52;
			this.barButtonItemDocumentEditingMergeWithPreviousDocument.Name = "barButtonItemDocumentEditingMergeWithPreviousDocument";
			// 
			// barButtonItemDocumentEditingSplitDocument
			// 
			this.barButtonItemDocumentEditingSplitDocument.Caption = "Split Document";
			this.barButtonItemDocumentEditingSplitDocument.Id = 53;
			this.barButtonItemDocumentEditingSplitDocument.Name = "barButtonItemDocumentEditingSplitDocument";
			// 
			// barButtonItemDocumentSeparationBarCode
			// 
			this.barButtonItemDocumentSeparationBarCode.Caption = "Bar Code";
			this.barButtonItemDocumentSeparationBarCode.Id = 54;
			this.barButtonItemDocumentSeparationBarCode.Name = "barButtonItemDocumentSeparationBarCode";
			// 
			// barButtonItemDocumentSeparationBarCodes
			// 
			this.barButtonItemDocumentSeparationBarCodes.Caption = "Bar Codes";
			this.barButtonItemDocumentSeparationBarCodes.Id = 55;
			this.barButtonItemDocumentSeparationBarCodes.Name = "barButtonItemDocumentSeparationBarCodes";
			// 
			// barButtonItemDocumentSeparationBlankSheet
			// 
			this.barButtonItemDocumentSeparationBlankSheet.Caption = "Blank Sheet";
			this.barButtonItemDocumentSeparationBlankSheet.Id = 56;
			this.barButtonItemDocumentSeparationBlankSheet.Name = "barButtonItemDocumentSeparationBlankSheet";
			// 
			// barButtonItemDocumentSeparationEveryNSheets
			// 
			this.barButtonItemDocumentSeparationEveryNSheets.Caption = "Every N Sheets";
			this.barButtonItemDocumentSeparationEveryNSheets.Id = 57;
			this.barButtonItemDocumentSeparationEveryNSheets.Name = "barButtonItemDocumentSeparationEveryNSheets";
			// 
			// barButtonItemDocumentSeparationPatchCodes
			// 
			this.barButtonItemDocumentSeparationPatchCodes.Caption = "Patch Codes";
			this.barButtonItemDocumentSeparationPatchCodes.Id = 58;
			this.barButtonItemDocumentSeparationPatchCodes.Name = "barButtonItemDocumentSeparationPatchCodes";
			// 
			// barButtonItemDocumentSeparationPatchII
			// 
			this.barButtonItemDocumentSeparationPatchII.Caption = "Patch II";
			this.barButtonItemDocumentSeparationPatchII.Id = 59;
			this.barButtonItemDocumentSeparationPatchII.Name = "barButtonItemDocumentSeparationPatchII";
			// 
			// barButtonItemDocumentSeparationPatchIII
			// 
			this.barButtonItemDocumentSeparationPatchIII.Caption = "Patch III";
			this.barButtonItemDocumentSeparationPatchIII.Id = 60;
			this.barButtonItemDocumentSeparationPatchIII.Name = "barButtonItemDocumentSeparationPatchIII";
			// 
			// barButtonItemDocumentSeparationPatchT
			// 
			this.barButtonItemDocumentSeparationPatchT.Caption = "Patch T";
			this.barButtonItemDocumentSeparationPatchT.Id = 61;
			this.barButtonItemDocumentSeparationPatchT.Name = "barButtonItemDocumentSeparationPatchT";
			// 
			// barButtonItemDocumentSeparationSetup
			// 
			this.barButtonItemDocumentSeparationSetup.Caption = "Separation Setup";
			this.barButtonItemDocumentSeparationSetup.Id = 62;
			this.barButtonItemDocumentSeparationSetup.Name = "barButtonItemDocumentSeparationSetup";
			// 
			// barButtonItemDropDownDefaultSetup
			// 
			this.barButtonItemDropDownDefaultSetup.Caption = "Drop-down Default Setup";
			this.barButtonItemDropDownDefaultSetup.Id = 63;
			this.barButtonItemDropDownDefaultSetup.Name = "barButtonItemDropDownDefaultSetup";
			// 
			// barButtonItemDropDownMaskSetup
			// 
			this.barButtonItemDropDownMaskSetup.Caption = "Drop-down Mask Setup";
			this.barButtonItemDropDownMaskSetup.Id = 64;
			this.barButtonItemDropDownMaskSetup.Name = "barButtonItemDropDownMaskSetup";
			// 
			// barButtonItemEditValidationScript
			// 
			this.barButtonItemEditValidationScript.Caption = "Edit Validation Script";
			this.barButtonItemEditValidationScript.Id = 65;
			this.barButtonItemEditValidationScript.Name = "barButtonItemEditValidationScript";
			// 
			// barButtonItemExportJob
			// 
			this.barButtonItemExportJob.Caption = "Export Job";
			this.barButtonItemExportJob.Id = 66;
			this.barButtonItemExportJob.Name = "barButtonItemExportJob";
			// 
			// barButtonItemExportScannerProfiles
			// 
			this.barButtonItemExportScannerProfiles.Caption = "Export Scanner Profiles";
			this.barButtonItemExportScannerProfiles.Id = 67;
			this.barButtonItemExportScannerProfiles.Name = "barButtonItemExportScannerProfiles";
			// 
			// barButtonItemHelp
			// 
			this.barButtonItemHelp.Caption = "Help";
			this.barButtonItemHelp.Id = 68;
			this.barButtonItemHelp.Name = "barButtonItemHelp";
			// 
			// barButtonItemHelpContents
			// 
			this.barButtonItemHelpContents.Caption = "Contents";
			this.barButtonItemHelpContents.Id = 69;
			this.barButtonItemHelpContents.Name = "barButtonItemHelpContents";
			// 
			// barButtonItemHelpIndex
			// 
			this.barButtonItemHelpIndex.Caption = "Index";
			this.barButtonItemHelpIndex.Id = 70;
			this.barButtonItemHelpIndex.Name = "barButtonItemHelpIndex";
			// 
			// barButtonItemHelpSearch
			// 
			this.barButtonItemHelpSearch.Caption = "Search";
			this.barButtonItemHelpSearch.Id = 71;
			this.barButtonItemHelpSearch.Name = "barButtonItemHelpSearch";
			// 
			// barButtonItemImportJob
			// 
			this.barButtonItemImportJob.Caption = "Import Job";
			this.barButtonItemImportJob.Id = 72;
			this.barButtonItemImportJob.Name = "barButtonItemImportJob";
			// 
			// barButtonItemImportScannerProfiles
			// 
			this.barButtonItemImportScannerProfiles.Caption = "Import Scanner Profiles";
			this.barButtonItemImportScannerProfiles.Id = 73;
			this.barButtonItemImportScannerProfiles.Name = "barButtonItemImportScannerProfiles";
			// 
			// barButtonItemImprinting
			// 
			this.barButtonItemImprinting.Caption = "Imprinting";
			this.barButtonItemImprinting.Id = 74;
			this.barButtonItemImprinting.Name = "barButtonItemImprinting";
			// 
			// barButtonItemImprintingAnnotation
			// 
			this.barButtonItemImprintingAnnotation.Caption = "Annotation";
			this.barButtonItemImprintingAnnotation.Id = 75;
			this.barButtonItemImprintingAnnotation.Name = "barButtonItemImprintingAnnotation";
			// 
			// barButtonItemImprintingAnnotationHorizontalDown
			// 
			this.barButtonItemImprintingAnnotationHorizontalDown.Caption = "Horizontal, Down";
			this.barButtonItemImprintingAnnotationHorizontalDown.Id = 76;
			this.barButtonItemImprintingAnnotationHorizontalDown.Name = "barButtonItemImprintingAnnotationHorizontalDown";
			// 
			// barButtonItemImprintingAnnotationHorizontalLeft
			// 
			this.barButtonItemImprintingAnnotationHorizontalLeft.Caption = "Horizontal, Left";
			this.barButtonItemImprintingAnnotationHorizontalLeft.Id = 77;
			this.barButtonItemImprintingAnnotationHorizontalLeft.Name = "barButtonItemImprintingAnnotationHorizontalLeft";
			// 
			// barButtonItemImprintingAnnotationHorizontalRight
			// 
			this.barButtonItemImprintingAnnotationHorizontalRight.Caption = "Horizontal, Right";
			this.barButtonItemImprintingAnnotationHorizontalRight.Id = 78;
			this.barButtonItemImprintingAnnotationHorizontalRight.Name = "barButtonItemImprintingAnnotationHorizontalRight";
			// 
			// barButtonItemImprintingAnnotationHorizontalUp
			// 
			this.barButtonItemImprintingAnnotationHorizontalUp.Caption = "Horizontal, Up";
			this.barButtonItemImprintingAnnotationHorizontalUp.Id = 79;
			this.barButtonItemImprintingAnnotationHorizontalUp.Name = "barButtonItemImprintingAnnotationHorizontalUp";
			// 
			// barButtonItemImprintingAnnotationSansSerif
			// 
			this.barButtonItemImprintingAnnotationSansSerif.Caption = "Sans Serif";
			this.barButtonItemImprintingAnnotationSansSerif.Id = 80;
			this.barButtonItemImprintingAnnotationSansSerif.Name = "barButtonItemImprintingAnnotationSansSerif";
			// 
			// barButtonItemImprintingAnnotationSerif
			// 
			this.barButtonItemImprintingAnnotationSerif.Caption = "Serif";
			this.barButtonItemImprintingAnnotationSerif.Id = 81;
			this.barButtonItemImprintingAnnotationSerif.Name = "barButtonItemImprintingAnnotationSerif";
			// 
			// barButtonItemImprintingAnnotationTransparent
			// 
			this.barButtonItemImprintingAnnotationTransparent.Caption = "Transparent";
			this.barButtonItemImprintingAnnotationTransparent.Id = 82;
			this.barButtonItemImprintingAnnotationTransparent.Name = "barButtonItemImprintingAnnotationTransparent";
			// 
			// barButtonItemImprintingAnnotationVerticalDown
			// 
			this.barButtonItemImprintingAnnotationVerticalDown.Caption = "Vertical, Down";
			this.barButtonItemImprintingAnnotationVerticalDown.Id = 83;
			this.barButtonItemImprintingAnnotationVerticalDown.Name = "barButtonItemImprintingAnnotationVerticalDown";
			// 
			// barButtonItemImprintingAnnotationVerticalLeft
			// 
			this.barButtonItemImprintingAnnotationVerticalLeft.Caption = "Vertical, Left";
			this.barButtonItemImprintingAnnotationVerticalLeft.Id = 84;
			this.barButtonItemImprintingAnnotationVerticalLeft.Name = "barButtonItemImprintingAnnotationVerticalLeft";
			// 
			// barButtonItemImprintingAnnotationVerticalRight
			// 
			this.barButtonItemImprintingAnnotationVerticalRight.Caption = "Vertical, Right";
			this.barButtonItemImprintingAnnotationVerticalRight.Id = 85;
			this.barButtonItemImprintingAnnotationVerticalRight.Name = "barButtonItemImprintingAnnotationVerticalRight";
			// 
			// barButtonItemImprintingAnnotationVerticalUp
			// 
			this.barButtonItemImprintingAnnotationVerticalUp.Caption = "Vertical, Up";
			this.barButtonItemImprintingAnnotationVerticalUp.Id = 86;
			this.barButtonItemImprintingAnnotationVerticalUp.Name = "barButtonItemImprintingAnnotationVerticalUp";
			// 
			// barButtonItemImprintingAnnotationWhite
			// 
			this.barButtonItemImprintingAnnotationWhite.Caption = "White";
			this.barButtonItemImprintingAnnotationWhite.Id = 87;
			this.barButtonItemImprintingAnnotationWhite.Name = "barButtonItemImprintingAnnotationWhite";
			// 
			// barButtonItemImprintingBatchName
			// 
			this.barButtonItemImprintingBatchName.Caption = "Batch Name";
			this.barButtonItemImprintingBatchName.Id = 88;
			this.barButtonItemImprintingBatchName.Name = "barButtonItemImprintingBatchName";
			// 
			// barButtonItemImprintingBold
			// 
			this.barButtonItemImprintingBold.Caption = "Bold";
			this.barButtonItemImprintingBold.Id = 89;
			this.barButtonItemImprintingBold.Name = "barButtonItemImprintingBold";
			// 
			// barButtonItemImprintingCounter
			// 
			this.barButtonItemImprintingCounter.Caption = "Counter";
			this.barButtonItemImprintingCounter.Id = 90;
			this.barButtonItemImprintingCounter.Name = "barButtonItemImprintingCounter";
			// 
			// barButtonItemImprintingCounterWithLeadingSpaces
			// 
			this.barButtonItemImprintingCounterWithLeadingSpaces.Caption = "Counter With Leading Spaces";
			this.barButtonItemImprintingCounterWithLeadingSpaces.Id = 91;
			this.barButtonItemImprintingCounterWithLeadingSpaces.Name = "barButtonItemImprintingCounterWithLeadingSpaces";
			// 
			// barButtonItemImprintingCounterWithLeadingZeroes
			// 
			this.barButtonItemImprintingCounterWithLeadingZeroes.Caption = "Counter With Leading Zeroes";
			this.barButtonItemImprintingCounterWithLeadingZeroes.Id = 92;
			this.barButtonItemImprintingCounterWithLeadingZeroes.Name = "barButtonItemImprintingCounterWithLeadingZeroes";
			// 
			// barButtonItemImprintingDDMMMYYYY
			// 
			this.barButtonItemImprintingDDMMMYYYY.Caption = "DD-MMM-YYYY";
			this.barButtonItemImprintingDDMMMYYYY.Id = 93;
			this.barButtonItemImprintingDDMMMYYYY.Name = "barButtonItemImprintingDDMMMYYYY";
			// 
			// barButtonItemImprintingDown
			// 
			this.barButtonItemImprintingDown.Caption = "Down";
			this.barButtonItemImprintingDown.Id = 94;
			this.barButtonItemImprintingDown.Name = "barButtonItemImprintingDown";
			// 
			// barButtonItemImprintingHHMM
			// 
			this.barButtonItemImprintingHHMM.Caption = "HH:MM";
			this.barButtonItemImprintingHHMM.Id = 95;
			this.barButtonItemImprintingHHMM.Name = "barButtonItemImprintingHHMM";
			// 
			// barButtonItemImprintingHHMMSS
			// 
			this.barButtonItemImprintingHHMMSS.Caption = "HH:MM:SS";
			this.barButtonItemImprintingHHMMSS.Id = 96;
			this.barButtonItemImprintingHHMMSS.Name = "barButtonItemImprintingHHMMSS";
			// 
			// barButtonItemImprintingHelp
			// 
			this.barButtonItemImprintingHelp.Caption = "Imprinting Help";
			this.barButtonItemImprintingHelp.Id = 97;
			this.barButtonItemImprintingHelp.Name = "barButtonItemImprintingHelp";
			// 
			// barButtonItemImprintingIncrementCounterAcrossBatches
			// 
			this.barButtonItemImprintingIncrementCounterAcrossBatches.Caption = "Increment Counter Across Batches";
			this.barButtonItemImprintingIncrementCounterAcrossBatches.Id = 98;
			this.barButtonItemImprintingIncrementCounterAcrossBatches.Name = "barButtonItemImprintingIncrementCounterAcrossBatches";
			// 
			// barButtonItemImprintingJobName
			// 
			this.barButtonItemImprintingJobName.Caption = "Job Name";
			this.barButtonItemImprintingJobName.Id = 99;
			this.barButtonItemImprintingJobName.Name = "barButtonItemImprintingJobName";
			// 
			// barButtonItemImprintingLeft
			// 
			this.barButtonItemImprintingLeft.Caption = "Left";
			this.barButtonItemImprintingLeft.Id = 100;
			this.barButtonItemImprintingLeft.Name = "barButtonItemImprintingLeft";
			// 
			// barButtonItemImprintingMMDDYY
			// 
			this.barButtonItemImprintingMMDDYY.Caption = "MM/DD/YY";
			this.barButtonItemImprintingMMDDYY.Id = 101;
			this.barButtonItemImprintingMMDDYY.Name = "barButtonItemImprintingMMDDYY";
			// 
			// barButtonItemImprintingRight
			// 
			this.barButtonItemImprintingRight.Caption = "Right";
			this.barButtonItemImprintingRight.Id = 102;
			this.barButtonItemImprintingRight.Name = "barButtonItemImprintingRight";
			// 
			// barButtonItemImprintingUp
			// 
			this.barButtonItemImprintingUp.Caption = "Up";
			this.barButtonItemImprintingUp.Id = 103;
			this.barButtonItemImprintingUp.Name = "barButtonItemImprintingUp";
			// 
			// barButtonItemImprintingUserName
			// 
			this.barButtonItemImprintingUserName.Caption = "User Name";
			this.barButtonItemImprintingUserName.Id = 104;
			this.barButtonItemImprintingUserName.Name = "barButtonItemImprintingUserName";
			// 
			// barButtonItemImprintingUserText
			// 
			this.barButtonItemImprintingUserText.Caption = "User Text";
			this.barButtonItemImprintingUserText.Id = 105;
			this.barButtonItemImprintingUserText.Name = "barButtonItemImprintingUserText";
			// 
			// barButtonItemImprintingYYMMDD
			// 
			this.barButtonItemImprintingYYMMDD.Caption = "YY/MM/DD";
			this.barButtonItemImprintingYYMMDD.Id = 106;
			this.barButtonItemImprintingYYMMDD.Name = "barButtonItemImprintingYYMMDD";
			// 
			// barButtonItemImprintingYYYYMMDD
			// 
			this.barButtonItemImprintingYYYYMMDD.Caption = "YYYY/MM/DD";
			this.barButtonItemImprintingYYYYMMDD.Id = 107;
			this.barButtonItemImprintingYYYYMMDD.Name = "barButtonItemImprintingYYYYMMDD";
			// 
			// barButtonItemIndexKeyfromImage
			// 
			this.barButtonItemIndexKeyfromImage.Caption = "Key from Image";
			this.barButtonItemIndexKeyfromImage.Id = 108;
			this.barButtonItemIndexKeyfromImage.Name = "barButtonItemIndexKeyfromImage";
			// 
			// barButtonItemIndexSetupBarCodeQualityGood
			// 
			this.barButtonItemIndexSetupBarCodeQualityGood.Caption = "Good Quality";
			this.barButtonItemIndexSetupBarCodeQualityGood.Id = 109;
			this.barButtonItemIndexSetupBarCodeQualityGood.Name = "barButtonItemIndexSetupBarCodeQualityGood";
			// 
			// barButtonItemIndexSetupBarCodeQualityNormal
			// 
			this.barButtonItemIndexSetupBarCodeQualityNormal.Caption = "Normal Quality";
			this.barButtonItemIndexSetupBarCodeQualityNormal.Id = 110;
			this.barButtonItemIndexSetupBarCodeQualityNormal.Name = "barButtonItemIndexSetupBarCodeQualityNormal";
			// 
			// barButtonItemIndexSetupBarCodeQualityPoor
			// 
			this.barButtonItemIndexSetupBarCodeQualityPoor.Caption = "Poor Quality";
			this.barButtonItemIndexSetupBarCodeQualityPoor.Id = 111;
			this.barButtonItemIndexSetupBarCodeQualityPoor.Name = "barButtonItemIndexSetupBarCodeQualityPoor";
			// 
			// barButtonItemIndexSetupBarcodeOrientation000
			// 
			this.barButtonItemIndexSetupBarcodeOrientation000.Caption = "0°";
			this.barButtonItemIndexSetupBarcodeOrientation000.Id = 112;
			this.barButtonItemIndexSetupBarcodeOrientation000.Name = "barButtonItemIndexSetupBarcodeOrientation000";
			// 
			// barButtonItemIndexSetupBarcodeOrientation180
			// 
			this.barButtonItemIndexSetupBarcodeOrientation180.Caption = "180°";
			this.barButtonItemIndexSetupBarcodeOrientation180.Id = 113;
			this.barButtonItemIndexSetupBarcodeOrientation180.Name = "barButtonItemIndexSetupBarcodeOrientation180";
			// 
			// barButtonItemIndexSetupBarcodeOrientation270
			// 
			this.barButtonItemIndexSetupBarcodeOrientation270.Caption = "270°";
			this.barButtonItemIndexSetupBarcodeOrientation270.Id = 114;
			this.barButtonItemIndexSetupBarcodeOrientation270.Name = "barButtonItemIndexSetupBarcodeOrientation270";
			// 
			// barButtonItemIndexSetupBarcodeOrientation90
			// 
			this.barButtonItemIndexSetupBarcodeOrientation90.Caption = "90°";
			this.barButtonItemIndexSetupBarcodeOrientation90.Id = 115;
			this.barButtonItemIndexSetupBarcodeOrientation90.Name = "barButtonItemIndexSetupBarcodeOrientation90";
			// 
			// barButtonItemIndexSetupDeleteIndexField
			// 
			this.barButtonItemIndexSetupDeleteIndexField.Caption = "Delete Index Field";
			this.barButtonItemIndexSetupDeleteIndexField.Id = 116;
			this.barButtonItemIndexSetupDeleteIndexField.Name = "barButtonItemIndexSetupDeleteIndexField";
			// 
			// barButtonItemIndexSetupNewIndexField
			// 
			this.barButtonItemIndexSetupNewIndexField.Caption = "New Index Field";
			this.barButtonItemIndexSetupNewIndexField.Id = 117;
			this.barButtonItemIndexSetupNewIndexField.Name = "barButtonItemIndexSetupNewIndexField";
			// 
			// barButtonItemIndexSetupStickyValue
			// 
			this.barButtonItemIndexSetupStickyValue.Caption = "Sticky Value";
			this.barButtonItemIndexSetupStickyValue.Id = 118;
			this.barButtonItemIndexSetupStickyValue.Name = "barButtonItemIndexSetupStickyValue";
			// 
			// barButtonItemIndexSetupTypeSetup
			// 
			this.barButtonItemIndexSetupTypeSetup.Caption = "Type Setup";
			this.barButtonItemIndexSetupTypeSetup.Id = 119;
			this.barButtonItemIndexSetupTypeSetup.Name = "barButtonItemIndexSetupTypeSetup";
			// 
			// barButtonItemJobSettingsBrowBatchPath
			// 
			this.barButtonItemJobSettingsBrowBatchPath.Caption = "Browse...";
			this.barButtonItemJobSettingsBrowBatchPath.Id = 120;
			this.barButtonItemJobSettingsBrowBatchPath.Name = "barButtonItemJobSettingsBrowBatchPath";
			// 
			// barButtonItemJobSettingsIndexFieldX
			// 
			this.barButtonItemJobSettingsIndexFieldX.Caption = "Insert Index Field";
			this.barButtonItemJobSettingsIndexFieldX.Id = 121;
			this.barButtonItemJobSettingsIndexFieldX.Name = "barButtonItemJobSettingsIndexFieldX";
			// 
			// barButtonItemKFIRemoveZone
			// 
			this.barButtonItemKFIRemoveZone.Caption = "Remove Zone";
			this.barButtonItemKFIRemoveZone.Id = 122;
			this.barButtonItemKFIRemoveZone.Name = "barButtonItemKFIRemoveZone";
			// 
			// barButtonItemKeepZones
			// 
			this.barButtonItemKeepZones.Caption = "Keep Zones";
			this.barButtonItemKeepZones.Id = 123;
			this.barButtonItemKeepZones.Name = "barButtonItemKeepZones";
			// 
			// barButtonItemLassoMode
			// 
			this.barButtonItemLassoMode.Caption = "Lasso";
			this.barButtonItemLassoMode.Id = 124;
			this.barButtonItemLassoMode.Name = "barButtonItemLassoMode";
			// 
			// barButtonItemMasterImageColorModeColor
			// 
			this.barButtonItemMasterImageColorModeColor.Caption = "Color";
			this.barButtonItemMasterImageColorModeColor.Id = 125;
			this.barButtonItemMasterImageColorModeColor.Name = "barButtonItemMasterImageColorModeColor";
			// 
			// barButtonItemMasterImageColorModeGrayscale
			// 
			this.barButtonItemMasterImageColorModeGrayscale.Caption = "Grayscale";
			this.barButtonItemMasterImageColorModeGrayscale.Id = 126;
			this.barButtonItemMasterImageColorModeGrayscale.Name = "barButtonItemMasterImageColorModeGrayscale";
			// 
			// barButtonItemMasterImageColorModeOff
			// 
			this.barButtonItemMasterImageColorModeOff.Caption = "Off";
			this.barButtonItemMasterImageColorModeOff.Id = 127;
			this.barButtonItemMasterImageColorModeOff.Name = "barButtonItemMasterImageColorModeOff";
			// 
			// barButtonItemMasterImageSaveMode
			// 
			this.barButtonItemMasterImageSaveMode.Caption = "Save Master Images";
			this.barButtonItemMasterImageSaveMode.Id = 128;
			this.barButtonItemMasterImageSaveMode.Name = "barButtonItemMasterImageSaveMode";
			// 
			// barButtonItemNewBatch
			// 
			this.barButtonItemNewBatch.Caption = "New Batch";
			this.barButtonItemNewBatch.Id = 129;
			this.barButtonItemNewBatch.Name = "barButtonItemNewBatch";
			// 
			// barButtonItemNewDocument
			// 
			this.barButtonItemNewDocument.Caption = "New Document";
			this.barButtonItemNewDocument.Id = 130;
			this.barButtonItemNewDocument.Name = "barButtonItemNewDocument";
			// 
			// barButtonItemNewDocumentSmallButton
			// 
			this.barButtonItemNewDocumentSmallButton.Caption = "New Document";
			this.barButtonItemNewDocumentSmallButton.Id = 131;
			this.barButtonItemNewDocumentSmallButton.Name = "barButtonItemNewDocumentSmallButton";
			// 
			// barButtonItemNewJob
			// 
			this.barButtonItemNewJob.Caption = "New Job";
			this.barButtonItemNewJob.Id = 132;
			this.barButtonItemNewJob.Name = "barButtonItemNewJob";
			// 
			// barButtonItemNewScanProfile
			// 
			this.barButtonItemNewScanProfile.Caption = "New Scan Profile";
			this.barButtonItemNewScanProfile.Id = 133;
			this.barButtonItemNewScanProfile.Name = "barButtonItemNewScanProfile";
			// 
			// barButtonItemNewValidationScript
			// 
			this.barButtonItemNewValidationScript.Caption = "New Validation Script";
			this.barButtonItemNewValidationScript.Id = 134;
			this.barButtonItemNewValidationScript.Name = "barButtonItemNewValidationScript";
			// 
			// barButtonItemNext
			// 
			this.barButtonItemNext.Caption = "Next Batch";
			this.barButtonItemNext.Id = 135;
			this.barButtonItemNext.Name = "barButtonItemNext";
			// 
			// barButtonItemOpenJob
			// 
			this.barButtonItemOpenJob.Caption = "Open Job...";
			this.barButtonItemOpenJob.Id = 136;
			this.barButtonItemOpenJob.Name = "barButtonItemOpenJob";
			// 
			// barButtonItemPDFOptionsSetup
			// 
			this.barButtonItemPDFOptionsSetup.Caption = "PDF Options Setup";
			this.barButtonItemPDFOptionsSetup.Id = 137;
			this.barButtonItemPDFOptionsSetup.Name = "barButtonItemPDFOptionsSetup";
			// 
			// barButtonItemPageEditingCrop
			// 
			this.barButtonItemPageEditingCrop.Caption = "Crop";
			this.barButtonItemPageEditingCrop.Id = 138;
			this.barButtonItemPageEditingCrop.Name = "barButtonItemPageEditingCrop";
			// 
			// barButtonItemPageEditingCropCancel
			// 
			this.barButtonItemPageEditingCropCancel.Caption = "Cancel Crop";
			this.barButtonItemPageEditingCropCancel.Id = 139;
			this.barButtonItemPageEditingCropCancel.Name = "barButtonItemPageEditingCropCancel";
			// 
			// barButtonItemPageEditingCropSubmit
			// 
			this.barButtonItemPageEditingCropSubmit.Caption = "Apply Crop";
			this.barButtonItemPageEditingCropSubmit.Id = 140;
			this.barButtonItemPageEditingCropSubmit.Name = "barButtonItemPageEditingCropSubmit";
			// 
			// barButtonItemPageEditingRotate180
			// 
			this.barButtonItemPageEditingRotate180.Caption = "Rotate 180°";
			this.barButtonItemPageEditingRotate180.Id = 141;
			this.barButtonItemPageEditingRotate180.Name = "barButtonItemPageEditingRotate180";
			// 
			// barButtonItemPageEditingRotateLeft
			// 
			this.barButtonItemPageEditingRotateLeft.Caption = "Rotate Left";
			this.barButtonItemPageEditingRotateLeft.Id = 142;
			this.barButtonItemPageEditingRotateLeft.Name = "barButtonItemPageEditingRotateLeft";
			// 
			// barButtonItemPageEditingRotateRight
			// 
			this.barButtonItemPageEditingRotateRight.Caption = "Rotate Right";
			this.barButtonItemPageEditingRotateRight.Id = 143;
			this.barButtonItemPageEditingRotateRight.Name = "barButtonItemPageEditingRotateRight";
			// 
			// barButtonItemPageEditingSelectRectangle
			// 
			this.barButtonItemPageEditingSelectRectangle.Caption = "Select Rectangle";
			this.barButtonItemPageEditingSelectRectangle.Id = 144;
			this.barButtonItemPageEditingSelectRectangle.Name = "barButtonItemPageEditingSelectRectangle";
			// 
			// barButtonItemPaste
			// 
			this.barButtonItemPaste.Caption = "Paste";
			this.barButtonItemPaste.Id = 145;
			this.barButtonItemPaste.Name = "barButtonItemPaste";
			// 
			// barButtonItemPrint
			// 
			this.barButtonItemPrint.Caption = "Print...";
			this.barButtonItemPrint.Id = 146;
			this.barButtonItemPrint.Name = "barButtonItemPrint";
			// 
			// barButtonItemProperties
			// 
			this.barButtonItemProperties.Caption = "Properties";
			this.barButtonItemProperties.Id = 147;
			this.barButtonItemProperties.Name = "barButtonItemProperties";
			// 
			// barButtonItemPublishJob
			// 
			this.barButtonItemPublishJob.Caption = "Publish Job";
			this.barButtonItemPublishJob.Id = 148;
			this.barButtonItemPublishJob.Name = "barButtonItemPublishJob";
			// 
			// barButtonItemPublishJobAsTemplate
			// 
			this.barButtonItemPublishJobAsTemplate.Caption = "Publish Job as Template";
			this.barButtonItemPublishJobAsTemplate.Id = 149;
			this.barButtonItemPublishJobAsTemplate.Name = "barButtonItemPublishJobAsTemplate";
			// 
			// barButtonItemPublishScanProfiles
			// 
			this.barButtonItemPublishScanProfiles.Caption = "Publish Scan Profiles";
			this.barButtonItemPublishScanProfiles.Id = 150;
			this.barButtonItemPublishScanProfiles.Name = "barButtonItemPublishScanProfiles";
			// 
			// barButtonItemRedo
			// 
			this.barButtonItemRedo.Caption = "Redo";
			this.barButtonItemRedo.Id = 151;
			this.barButtonItemRedo.Name = "barButtonItemRedo";
			// 
			// barButtonItemRegister
			// 
			this.barButtonItemRegister.Caption = "Register";
			this.barButtonItemRegister.Id = 152;
			this.barButtonItemRegister.Name = "barButtonItemRegister";
			// 
			// barButtonItemRegisterNow
			// 
			this.barButtonItemRegisterNow.Caption = "Register Now";
			this.barButtonItemRegisterNow.Id = 153;
			this.barButtonItemRegisterNow.Name = "barButtonItemRegisterNow";
			// 
			// barButtonItemReleaseBatch
			// 
			this.barButtonItemReleaseBatch.Caption = "Export Batch";
			this.barButtonItemReleaseBatch.Id = 154;
			this.barButtonItemReleaseBatch.Name = "barButtonItemReleaseBatch";
			// 
			// barButtonItemReleaseScriptSetup
			// 
			this.barButtonItemReleaseScriptSetup.Caption = "Export Script Setup";
			this.barButtonItemReleaseScriptSetup.Id = 155;
			this.barButtonItemReleaseScriptSetup.Name = "barButtonItemReleaseScriptSetup";
			// 
			// barButtonItemRenameJob
			// 
			this.barButtonItemRenameJob.Caption = "Rename Job...";
			this.barButtonItemRenameJob.Id = 156;
			this.barButtonItemRenameJob.Name = "barButtonItemRenameJob";
			// 
			// barButtonItemRescan
			// 
			this.barButtonItemRescan.Caption = "Rescan";
			this.barButtonItemRescan.Id = 157;
			this.barButtonItemRescan.Name = "barButtonItemRescan";
			// 
			// barButtonItemRescanInsert
			// 
			this.barButtonItemRescanInsert.Caption = "Insert";
			this.barButtonItemRescanInsert.Id = 158;
			this.barButtonItemRescanInsert.Name = "barButtonItemRescanInsert";
			// 
			// barButtonItemRescanMultifeed
			// 
			this.barButtonItemRescanMultifeed.Caption = "Rescan Multifeed";
			this.barButtonItemRescanMultifeed.Id = 159;
			this.barButtonItemRescanMultifeed.Name = "barButtonItemRescanMultifeed";
			// 
			// barButtonItemRescanSettingsADF
			// 
			this.barButtonItemRescanSettingsADF.Caption = "ADF";
			this.barButtonItemRescanSettingsADF.Id = 160;
			this.barButtonItemRescanSettingsADF.Name = "barButtonItemRescanSettingsADF";
			// 
			// barButtonItemRescanSettingsBothSides
			// 
			this.barButtonItemRescanSettingsBothSides.Caption = "Both Sides";
			this.barButtonItemRescanSettingsBothSides.Id = 161;
			this.barButtonItemRescanSettingsBothSides.Name = "barButtonItemRescanSettingsBothSides";
			// 
			// barButtonItemRescanSettingsFastFeeding
			// 
			this.barButtonItemRescanSettingsFastFeeding.Caption = "Fast Feeding";
			this.barButtonItemRescanSettingsFastFeeding.Id = 162;
			this.barButtonItemRescanSettingsFastFeeding.Name = "barButtonItemRescanSettingsFastFeeding";
			// 
			// barButtonItemRescanSettingsFlatbed
			// 
			this.barButtonItemRescanSettingsFlatbed.Caption = "Flatbed";
			this.barButtonItemRescanSettingsFlatbed.Id = 163;
			this.barButtonItemRescanSettingsFlatbed.Name = "barButtonItemRescanSettingsFlatbed";
			// 
			// barButtonItemRescanSettingsImprinterOnOff
			// 
			this.barButtonItemRescanSettingsImprinterOnOff.Caption = "Imprinter";
			this.barButtonItemRescanSettingsImprinterOnOff.Id = 164;
			this.barButtonItemRescanSettingsImprinterOnOff.Name = "barButtonItemRescanSettingsImprinterOnOff";
			// 
			// barButtonItemRescanSettingsMultifeedDetect
			// 
			this.barButtonItemRescanSettingsMultifeedDetect.Caption = "Multifeed Detect";
			this.barButtonItemRescanSettingsMultifeedDetect.Id = 165;
			this.barButtonItemRescanSettingsMultifeedDetect.Name = "barButtonItemRescanSettingsMultifeedDetect";
			// 
			// barButtonItemRescanSettingsOneSide
			// 
			this.barButtonItemRescanSettingsOneSide.Caption = "One Side";
			this.barButtonItemRescanSettingsOneSide.Id = 166;
			this.barButtonItemRescanSettingsOneSide.Name = "barButtonItemRescanSettingsOneSide";
			// 
			// barButtonItemRescanSettingsSlowFeeding
			// 
			this.barButtonItemRescanSettingsSlowFeeding.Caption = "Slow Feeding";
			this.barButtonItemRescanSettingsSlowFeeding.Id = 167;
			this.barButtonItemRescanSettingsSlowFeeding.Name = "barButtonItemRescanSettingsSlowFeeding";
			// 
			// barButtonItemSaveJobAs
			// 
			this.barButtonItemSaveJobAs.Caption = "Save Job As...";
			this.barButtonItemSaveJobAs.Id = 168;
			this.barButtonItemSaveJobAs.Name = "barButtonItemSaveJobAs";
			// 
			// barButtonItemSaveJobAsTemplate
			// 
			this.barButtonItemSaveJobAsTemplate.Caption = "Save Job as Template...";
			this.barButtonItemSaveJobAsTemplate.Id = 169;
			this.barButtonItemSaveJobAsTemplate.Name = "barButtonItemSaveJobAsTemplate";
			// 
			// barButtonItemSaveScanProfile
			// 
			this.barButtonItemSaveScanProfile.Caption = "Save Scan Profile";
			this.barButtonItemSaveScanProfile.Id = 170;
			this.barButtonItemSaveScanProfile.Name = "barButtonItemSaveScanProfile";
			// 
			// barButtonItemSaveScanProfileAs
			// 
			this.barButtonItemSaveScanProfileAs.Caption = "Save Scan Profile As...";
			this.barButtonItemSaveScanProfileAs.Id = 171;
			this.barButtonItemSaveScanProfileAs.Name = "barButtonItemSaveScanProfileAs";
			// 
			// barButtonItemScanAll
			// 
			this.barButtonItemScanAll.Caption = "Scan";
			this.barButtonItemScanAll.Id = 172;
			this.barButtonItemScanAll.Name = "barButtonItemScanAll";
			// 
			// barButtonItemScanOne
			// 
			this.barButtonItemScanOne.Caption = "Scan One";
			this.barButtonItemScanOne.Id = 173;
			this.barButtonItemScanOne.Name = "barButtonItemScanOne";
			// 
			// barButtonItemScanSettings
			// 
			this.barButtonItemScanSettings.Caption = "Scan Settings";
			this.barButtonItemScanSettings.Id = 174;
			this.barButtonItemScanSettings.Name = "barButtonItemScanSettings";
			// 
			// barButtonItemScanSettingsADF
			// 
			this.barButtonItemScanSettingsADF.Caption = "ADF";
			this.barButtonItemScanSettingsADF.Id = 175;
			this.barButtonItemScanSettingsADF.Name = "barButtonItemScanSettingsADF";
			// 
			// barButtonItemScanSettingsAutoDeleteBlankPages
			// 
			this.barButtonItemScanSettingsAutoDeleteBlankPages.Caption = "Auto Delete Blank Pages";
			this.barButtonItemScanSettingsAutoDeleteBlankPages.Id = 176;
			this.barButtonItemScanSettingsAutoDeleteBlankPages.Name = "barButtonItemScanSettingsAutoDeleteBlankPages";
			// 
			// barButtonItemScanSettingsAutoRotate
			// 
			this.barButtonItemScanSettingsAutoRotate.Caption = "Auto Rotate";
			this.barButtonItemScanSettingsAutoRotate.Id = 177;
			this.barButtonItemScanSettingsAutoRotate.Name = "barButtonItemScanSettingsAutoRotate";
			// 
			// barButtonItemScanSettingsBackSideRotate000
			// 
			this.barButtonItemScanSettingsBackSideRotate000.Caption = "0°";
			this.barButtonItemScanSettingsBackSideRotate000.Id = 178;
			this.barButtonItemScanSettingsBackSideRotate000.Name = "barButtonItemScanSettingsBackSideRotate000";
			// 
			// barButtonItemScanSettingsBackSideRotate090
			// 
			this.barButtonItemScanSettingsBackSideRotate090.Caption = "90°";
			this.barButtonItemScanSettingsBackSideRotate090.Id = 179;
			this.barButtonItemScanSettingsBackSideRotate090.Name = "barButtonItemScanSettingsBackSideRotate090";
			// 
			// barButtonItemScanSettingsBackSideRotate180
			// 
			this.barButtonItemScanSettingsBackSideRotate180.Caption = "180°";
			this.barButtonItemScanSettingsBackSideRotate180.Id = 180;
			this.barButtonItemScanSettingsBackSideRotate180.Name = "barButtonItemScanSettingsBackSideRotate180";
			// 
			// barButtonItemScanSettingsBackSideRotate270
			// 
			this.barButtonItemScanSettingsBackSideRotate270.Caption = "270°";
			this.barButtonItemScanSettingsBackSideRotate270.Id = 181;
			this.barButtonItemScanSettingsBackSideRotate270.Name = "barButtonItemScanSettingsBackSideRotate270";
			// 
			// barButtonItemScanSettingsBlankSensitivityBlank
			// 
			this.barButtonItemScanSettingsBlankSensitivityBlank.Caption = "Blank";
			this.barButtonItemScanSettingsBlankSensitivityBlank.Id = 182;
			this.barButtonItemScanSettingsBlankSensitivityBlank.Name = "barButtonItemScanSettingsBlankSensitivityBlank";
			// 
			// barButtonItemScanSettingsBlankSensitivityNoisy
			// 
			this.barButtonItemScanSettingsBlankSensitivityNoisy.Caption = "Noisy";
			this.barButtonItemScanSettingsBlankSensitivityNoisy.Id = 183;
			this.barButtonItemScanSettingsBlankSensitivityNoisy.Name = "barButtonItemScanSettingsBlankSensitivityNoisy";
			// 
			// barButtonItemScanSettingsBlankSensitivityNormal
			// 
			this.barButtonItemScanSettingsBlankSensitivityNormal.Caption = "Normal";
			this.barButtonItemScanSettingsBlankSensitivityNormal.Id = 184;
			this.barButtonItemScanSettingsBlankSensitivityNormal.Name = "barButtonItemScanSettingsBlankSensitivityNormal";
			// 
			// barButtonItemScanSettingsBlankSensitivityVeryBlank
			// 
			this.barButtonItemScanSettingsBlankSensitivityVeryBlank.Caption = "Very Blank";
			this.barButtonItemScanSettingsBlankSensitivityVeryBlank.Id = 185;
			this.barButtonItemScanSettingsBlankSensitivityVeryBlank.Name = "barButtonItemScanSettingsBlankSensitivityVeryBlank";
			// 
			// barButtonItemScanSettingsBlankSensitivityVeryNoisy
			// 
			this.barButtonItemScanSettingsBlankSensitivityVeryNoisy.Caption = "Very Noisy";
			this.barButtonItemScanSettingsBlankSensitivityVeryNoisy.Id = 186;
			this.barButtonItemScanSettingsBlankSensitivityVeryNoisy.Name = "barButtonItemScanSettingsBlankSensitivityVeryNoisy";
			// 
			// barButtonItemScanSettingsBothSides
			// 
			this.barButtonItemScanSettingsBothSides.Caption = "Both Sides";
			this.barButtonItemScanSettingsBothSides.Id = 187;
			this.barButtonItemScanSettingsBothSides.Name = "barButtonItemScanSettingsBothSides";
			// 
			// barButtonItemScanSettingsCalibrateScanner
			// 
			this.barButtonItemScanSettingsCalibrateScanner.Caption = "Calibrate Scanner";
			this.barButtonItemScanSettingsCalibrateScanner.Id = 188;
			this.barButtonItemScanSettingsCalibrateScanner.Name = "barButtonItemScanSettingsCalibrateScanner";
			// 
			// barButtonItemScanSettingsCleanImprinter
			// 
			this.barButtonItemScanSettingsCleanImprinter.Caption = "Clean Imprinter";
			this.barButtonItemScanSettingsCleanImprinter.Id = 189;
			this.barButtonItemScanSettingsCleanImprinter.Name = "barButtonItemScanSettingsCleanImprinter";
			// 
			// barButtonItemScanSettingsColorModeAutoDetectColorSetup
			// 
			this.barButtonItemScanSettingsColorModeAutoDetectColorSetup.Caption = "Auto Detect Color";
			this.barButtonItemScanSettingsColorModeAutoDetectColorSetup.Id = 190;
			this.barButtonItemScanSettingsColorModeAutoDetectColorSetup.Name = "barButtonItemScanSettingsColorModeAutoDetectColorSetup";
			// 
			// barButtonItemScanSettingsColorModeBW
			// 
			this.barButtonItemScanSettingsColorModeBW.Caption = "Black and White";
			this.barButtonItemScanSettingsColorModeBW.Id = 191;
			this.barButtonItemScanSettingsColorModeBW.Name = "barButtonItemScanSettingsColorModeBW";
			// 
			// barButtonItemScanSettingsColorModeColor
			// 
			this.barButtonItemScanSettingsColorModeColor.Caption = "Color";
			this.barButtonItemScanSettingsColorModeColor.Id = 192;
			this.barButtonItemScanSettingsColorModeColor.Name = "barButtonItemScanSettingsColorModeColor";
			// 
			// barButtonItemScanSettingsColorModeGrayscale
			// 
			this.barButtonItemScanSettingsColorModeGrayscale.Caption = "Grayscale";
			this.barButtonItemScanSettingsColorModeGrayscale.Id = 193;
			this.barButtonItemScanSettingsColorModeGrayscale.Name = "barButtonItemScanSettingsColorModeGrayscale";
			// 
			// barButtonItemScanSettingsColorModeInvert
			// 
			this.barButtonItemScanSettingsColorModeInvert.Caption = "Invert";
			this.barButtonItemScanSettingsColorModeInvert.Id = 194;
			this.barButtonItemScanSettingsColorModeInvert.Name = "barButtonItemScanSettingsColorModeInvert";
			// 
			// barButtonItemScanSettingsContinuousPaper
			// 
			this.barButtonItemScanSettingsContinuousPaper.Caption = "Continuous Paper";
			this.barButtonItemScanSettingsContinuousPaper.Id = 195;
			this.barButtonItemScanSettingsContinuousPaper.Name = "barButtonItemScanSettingsContinuousPaper";
			// 
			// barButtonItemScanSettingsDetectColorColorSensitivity
			// 
			this.barButtonItemScanSettingsDetectColorColorSensitivity.Caption = "Color Sensitivity";
			this.barButtonItemScanSettingsDetectColorColorSensitivity.Id = 196;
			this.barButtonItemScanSettingsDetectColorColorSensitivity.Name = "barButtonItemScanSettingsDetectColorColorSensitivity";
			// 
			// barButtonItemScanSettingsDetectColorIgnoreColoredBackgrounds
			// 
			this.barButtonItemScanSettingsDetectColorIgnoreColoredBackgrounds.Caption = "Ignore Colored Backgrounds";
			this.barButtonItemScanSettingsDetectColorIgnoreColoredBackgrounds.Id = 197;
			this.barButtonItemScanSettingsDetectColorIgnoreColoredBackgrounds.Name = "barButtonItemScanSettingsDetectColorIgnoreColoredBackgrounds";
			// 
			// barButtonItemScanSettingsEdgeFill
			// 
			this.barButtonItemScanSettingsEdgeFill.Caption = "Edge Fill";
			this.barButtonItemScanSettingsEdgeFill.Id = 198;
			this.barButtonItemScanSettingsEdgeFill.Name = "barButtonItemScanSettingsEdgeFill";
			// 
			// barButtonItemScanSettingsFastFeeding
			// 
			this.barButtonItemScanSettingsFastFeeding.Caption = "Fast Feeding";
			this.barButtonItemScanSettingsFastFeeding.Id = 199;
			this.barButtonItemScanSettingsFastFeeding.Name = "barButtonItemScanSettingsFastFeeding";
			// 
			// barButtonItemScanSettingsFeedModeSheetbySheet
			// 
			this.barButtonItemScanSettingsFeedModeSheetbySheet.Caption = "Sheet by Sheet";
			this.barButtonItemScanSettingsFeedModeSheetbySheet.Id = 200;
			this.barButtonItemScanSettingsFeedModeSheetbySheet.Name = "barButtonItemScanSettingsFeedModeSheetbySheet";
			// 
			// barButtonItemScanSettingsFeedModeStartWhenFeedingPaper
			// 
			this.barButtonItemScanSettingsFeedModeStartWhenFeedingPaper.Caption = "Start When Feeding Paper";
			this.barButtonItemScanSettingsFeedModeStartWhenFeedingPaper.Id = 201;
			this.barButtonItemScanSettingsFeedModeStartWhenFeedingPaper.Name = "barButtonItemScanSettingsFeedModeStartWhenFeedingPaper";
			// 
			// barButtonItemScanSettingsFeedModeUseScannerButton
			// 
			this.barButtonItemScanSettingsFeedModeUseScannerButton.Caption = "Use Scanner Button";
			this.barButtonItemScanSettingsFeedModeUseScannerButton.Id = 202;
			this.barButtonItemScanSettingsFeedModeUseScannerButton.Name = "barButtonItemScanSettingsFeedModeUseScannerButton";
			// 
			// barButtonItemScanSettingsFeedModeUseSoftwareScanButtons
			// 
			this.barButtonItemScanSettingsFeedModeUseSoftwareScanButtons.Caption = "Use Software Scan Buttons";
			this.barButtonItemScanSettingsFeedModeUseSoftwareScanButtons.Id = 203;
			this.barButtonItemScanSettingsFeedModeUseSoftwareScanButtons.Name = "barButtonItemScanSettingsFeedModeUseSoftwareScanButtons";
			// 
			// barButtonItemScanSettingsFlatbed
			// 
			this.barButtonItemScanSettingsFlatbed.Caption = "Flatbed";
			this.barButtonItemScanSettingsFlatbed.Id = 204;
			this.barButtonItemScanSettingsFlatbed.Name = "barButtonItemScanSettingsFlatbed";
			// 
			// barButtonItemScanSettingsFrontSideRotate000
			// 
			this.barButtonItemScanSettingsFrontSideRotate000.Caption = "0°";
			this.barButtonItemScanSettingsFrontSideRotate000.Id = 205;
			this.barButtonItemScanSettingsFrontSideRotate000.Name = "barButtonItemScanSettingsFrontSideRotate000";
			// 
			// barButtonItemScanSettingsFrontSideRotate090
			// 
			this.barButtonItemScanSettingsFrontSideRotate090.Caption = "90°";
			this.barButtonItemScanSettingsFrontSideRotate090.Id = 206;
			this.barButtonItemScanSettingsFrontSideRotate090.Name = "barButtonItemScanSettingsFrontSideRotate090";
			// 
			// barButtonItemScanSettingsFrontSideRotate180
			// 
			this.barButtonItemScanSettingsFrontSideRotate180.Caption = "180°";
			this.barButtonItemScanSettingsFrontSideRotate180.Id = 207;
			this.barButtonItemScanSettingsFrontSideRotate180.Name = "barButtonItemScanSettingsFrontSideRotate180";
			// 
			// barButtonItemScanSettingsFrontSideRotate270
			// 
			this.barButtonItemScanSettingsFrontSideRotate270.Caption = "270°";
			this.barButtonItemScanSettingsFrontSideRotate270.Id = 208;
			this.barButtonItemScanSettingsFrontSideRotate270.Name = "barButtonItemScanSettingsFrontSideRotate270";
			// 
			// barButtonItemScanSettingsIgnoreHolePunches
			// 
			this.barButtonItemScanSettingsIgnoreHolePunches.Caption = "Ignore Hole Punches";
			this.barButtonItemScanSettingsIgnoreHolePunches.Id = 209;
			this.barButtonItemScanSettingsIgnoreHolePunches.Name = "barButtonItemScanSettingsIgnoreHolePunches";
			// 
			// barButtonItemScanSettingsLandscape
			// 
			this.barButtonItemScanSettingsLandscape.Caption = "Landscape";
			this.barButtonItemScanSettingsLandscape.Id = 210;
			this.barButtonItemScanSettingsLandscape.Name = "barButtonItemScanSettingsLandscape";
			// 
			// barButtonItemScanSettingsLongPaper
			// 
			this.barButtonItemScanSettingsLongPaper.Caption = "Long Paper";
			this.barButtonItemScanSettingsLongPaper.Id = 211;
			this.barButtonItemScanSettingsLongPaper.Name = "barButtonItemScanSettingsLongPaper";
			// 
			// barButtonItemScanSettingsMultifeedActionBeep
			// 
			this.barButtonItemScanSettingsMultifeedActionBeep.Caption = "Beep";
			this.barButtonItemScanSettingsMultifeedActionBeep.Id = 212;
			this.barButtonItemScanSettingsMultifeedActionBeep.Name = "barButtonItemScanSettingsMultifeedActionBeep";
			// 
			// barButtonItemScanSettingsMultifeedActionStop
			// 
			this.barButtonItemScanSettingsMultifeedActionStop.Caption = "Stop";
			this.barButtonItemScanSettingsMultifeedActionStop.Id = 213;
			this.barButtonItemScanSettingsMultifeedActionStop.Name = "barButtonItemScanSettingsMultifeedActionStop";
			// 
			// barButtonItemScanSettingsMultifeedDetect
			// 
			this.barButtonItemScanSettingsMultifeedDetect.Caption = "Multifeed Detect";
			this.barButtonItemScanSettingsMultifeedDetect.Id = 214;
			this.barButtonItemScanSettingsMultifeedDetect.Name = "barButtonItemScanSettingsMultifeedDetect";
			// 
			// barButtonItemScanSettingsOneSide
			// 
			this.barButtonItemScanSettingsOneSide.Caption = "One Side";
			this.barButtonItemScanSettingsOneSide.Id = 215;
			this.barButtonItemScanSettingsOneSide.Name = "barButtonItemScanSettingsOneSide";
			// 
			// barButtonItemScanSettingsPortrait
			// 
			this.barButtonItemScanSettingsPortrait.Caption = "Portrait";
			this.barButtonItemScanSettingsPortrait.Id = 216;
			this.barButtonItemScanSettingsPortrait.Name = "barButtonItemScanSettingsPortrait";
			// 
			// barButtonItemScanSettingsResetCleanRollerCounter
			// 
			this.barButtonItemScanSettingsResetCleanRollerCounter.Caption = "Reset Clean Roller Counter";
			this.barButtonItemScanSettingsResetCleanRollerCounter.Id = 217;
			this.barButtonItemScanSettingsResetCleanRollerCounter.Name = "barButtonItemScanSettingsResetCleanRollerCounter";
			// 
			// barButtonItemScanSettingsResetReplaceRollerCounter
			// 
			this.barButtonItemScanSettingsResetReplaceRollerCounter.Caption = "Reset Replace Roller Counter";
			this.barButtonItemScanSettingsResetReplaceRollerCounter.Id = 218;
			this.barButtonItemScanSettingsResetReplaceRollerCounter.Name = "barButtonItemScanSettingsResetReplaceRollerCounter";
			// 
			// barButtonItemScanSettingsRestoreFactoryCalibration
			// 
			this.barButtonItemScanSettingsRestoreFactoryCalibration.Caption = "Restore Factory Calibration";
			this.barButtonItemScanSettingsRestoreFactoryCalibration.Id = 219;
			this.barButtonItemScanSettingsRestoreFactoryCalibration.Name = "barButtonItemScanSettingsRestoreFactoryCalibration";
			// 
			// barButtonItemScanSettingsSaveScannerInfo
			// 
			this.barButtonItemScanSettingsSaveScannerInfo.Caption = "Save Scanner Information...";
			this.barButtonItemScanSettingsSaveScannerInfo.Id = 220;
			this.barButtonItemScanSettingsSaveScannerInfo.Name = "barButtonItemScanSettingsSaveScannerInfo";
			// 
			// barButtonItemScanSettingsSelectScanner
			// 
			this.barButtonItemScanSettingsSelectScanner.Caption = "Select Scanner";
			this.barButtonItemScanSettingsSelectScanner.Id = 221;
			this.barButtonItemScanSettingsSelectScanner.Name = "barButtonItemScanSettingsSelectScanner";
			// 
			// barButtonItemScanSettingsSleepModeOff
			// 
			this.barButtonItemScanSettingsSleepModeOff.Caption = "Off";
			this.barButtonItemScanSettingsSleepModeOff.Id = 222;
			this.barButtonItemScanSettingsSleepModeOff.Name = "barButtonItemScanSettingsSleepModeOff";
			// 
			// barButtonItemScanSettingsSleepModeOn
			// 
			this.barButtonItemScanSettingsSleepModeOn.Caption = "On";
			this.barButtonItemScanSettingsSleepModeOn.Id = 223;
			this.barButtonItemScanSettingsSleepModeOn.Name = "barButtonItemScanSettingsSleepModeOn";
			// 
			// barButtonItemScanSettingsSlowFeeding
			// 
			this.barButtonItemScanSettingsSlowFeeding.Caption = "Slow Feeding";
			this.barButtonItemScanSettingsSlowFeeding.Id = 224;
			this.barButtonItemScanSettingsSlowFeeding.Name = "barButtonItemScanSettingsSlowFeeding";
			// 
			// barButtonItemStopScan
			// 
			this.barButtonItemStopScan.Caption = "Stop";
			this.barButtonItemStopScan.Id = 225;
			this.barButtonItemStopScan.Name = "barButtonItemStopScan";
			// 
			// barButtonItemSuspend
			// 
			this.barButtonItemSuspend.Caption = "Suspend Batch";
			this.barButtonItemSuspend.Id = 226;
			this.barButtonItemSuspend.Name = "barButtonItemSuspend";
			// 
			// barButtonItemTemplateMode
			// 
			this.barButtonItemTemplateMode.Caption = "Template Mode";
			this.barButtonItemTemplateMode.Id = 227;
			this.barButtonItemTemplateMode.Name = "barButtonItemTemplateMode";
			// 
			// barButtonItemUndo
			// 
			this.barButtonItemUndo.Caption = "Undo";
			this.barButtonItemUndo.Id = 228;
			this.barButtonItemUndo.Name = "barButtonItemUndo";
			// 
			// barButtonItemVRSAutoRotate
			// 
			this.barButtonItemVRSAutoRotate.Caption = "Auto Rotate";
			this.barButtonItemVRSAutoRotate.Id = 229;
			this.barButtonItemVRSAutoRotate.Name = "barButtonItemVRSAutoRotate";
			// 
			// barButtonItemVRSColorCorrectionsBackgroundtoWhite
			// 
			this.barButtonItemVRSColorCorrectionsBackgroundtoWhite.Caption = "Background to White";
			this.barButtonItemVRSColorCorrectionsBackgroundtoWhite.Id = 230;
			this.barButtonItemVRSColorCorrectionsBackgroundtoWhite.Name = "barButtonItemVRSColorCorrectionsBackgroundtoWhite";
			// 
			// barButtonItemVRSColorCorrectionsSmoothing
			// 
			this.barButtonItemVRSColorCorrectionsSmoothing.Caption = "Smoothing";
			this.barButtonItemVRSColorCorrectionsSmoothing.Id = 231;
			this.barButtonItemVRSColorCorrectionsSmoothing.Name = "barButtonItemVRSColorCorrectionsSmoothing";
			// 
			// barButtonItemVRSColorCorrectionsSwitchToBW
			// 
			this.barButtonItemVRSColorCorrectionsSwitchToBW.Caption = "Switch to Black and White";
			this.barButtonItemVRSColorCorrectionsSwitchToBW.Id = 232;
			this.barButtonItemVRSColorCorrectionsSwitchToBW.Name = "barButtonItemVRSColorCorrectionsSwitchToBW";
			// 
			// barButtonItemVRSColorCorrectionsSwitchToColor
			// 
			this.barButtonItemVRSColorCorrectionsSwitchToColor.Caption = "Switch to Color";
			this.barButtonItemVRSColorCorrectionsSwitchToColor.Id = 233;
			this.barButtonItemVRSColorCorrectionsSwitchToColor.Name = "barButtonItemVRSColorCorrectionsSwitchToColor";
			// 
			// barButtonItemVRSColorCorrectionsSwitchToGray
			// 
			this.barButtonItemVRSColorCorrectionsSwitchToGray.Caption = "Switch to Gray";
			this.barButtonItemVRSColorCorrectionsSwitchToGray.Id = 234;
			this.barButtonItemVRSColorCorrectionsSwitchToGray.Name = "barButtonItemVRSColorCorrectionsSwitchToGray";
			// 
			// barButtonItemVRSColorScanBackgroundtoWhite
			// 
			this.barButtonItemVRSColorScanBackgroundtoWhite.Caption = "Background to White";
			this.barButtonItemVRSColorScanBackgroundtoWhite.Id = 235;
			this.barButtonItemVRSColorScanBackgroundtoWhite.Name = "barButtonItemVRSColorScanBackgroundtoWhite";
			// 
			// barButtonItemVRSColorScanDetectColor
			// 
			this.barButtonItemVRSColorScanDetectColor.Caption = "Detect Color";
			this.barButtonItemVRSColorScanDetectColor.Id = 236;
			this.barButtonItemVRSColorScanDetectColor.Name = "barButtonItemVRSColorScanDetectColor";
			// 
			// barButtonItemVRSColorScanDetectSmallColorObjects
			// 
			this.barButtonItemVRSColorScanDetectSmallColorObjects.Caption = "Detect Small Color Objects";
			this.barButtonItemVRSColorScanDetectSmallColorObjects.Id = 237;
			this.barButtonItemVRSColorScanDetectSmallColorObjects.Name = "barButtonItemVRSColorScanDetectSmallColorObjects";
			// 
			// barButtonItemVRSColorScanSmoothing
			// 
			this.barButtonItemVRSColorScanSmoothing.Caption = "Smoothing";
			this.barButtonItemVRSColorScanSmoothing.Id = 238;
			this.barButtonItemVRSColorScanSmoothing.Name = "barButtonItemVRSColorScanSmoothing";
			// 
			// barButtonItemVRSColorScanSnaptoWhite
			// 
			this.barButtonItemVRSColorScanSnaptoWhite.Caption = "Snap to White";
			this.barButtonItemVRSColorScanSnaptoWhite.Id = 239;
			this.barButtonItemVRSColorScanSnaptoWhite.Name = "barButtonItemVRSColorScanSnaptoWhite";
			// 
			// barButtonItemVRSCorrectionsAutoCrop
			// 
			this.barButtonItemVRSCorrectionsAutoCrop.Caption = "Auto Crop";
			this.barButtonItemVRSCorrectionsAutoCrop.Id = 240;
			this.barButtonItemVRSCorrectionsAutoCrop.Name = "barButtonItemVRSCorrectionsAutoCrop";
			// 
			// barButtonItemVRSCorrectionsColorSettings
			// 
			this.barButtonItemVRSCorrectionsColorSettings.Caption = "VRS Color Settings";
			this.barButtonItemVRSCorrectionsColorSettings.Id = 241;
			this.barButtonItemVRSCorrectionsColorSettings.Name = "barButtonItemVRSCorrectionsColorSettings";
			// 
			// barButtonItemVRSCorrectionsDeskew
			// 
			this.barButtonItemVRSCorrectionsDeskew.Caption = "Deskew";
			this.barButtonItemVRSCorrectionsDeskew.Id = 242;
			this.barButtonItemVRSCorrectionsDeskew.Name = "barButtonItemVRSCorrectionsDeskew";
			// 
			// barButtonItemVRSCorrectionsDeskewContent
			// 
			this.barButtonItemVRSCorrectionsDeskewContent.Caption = "Deskew Content";
			this.barButtonItemVRSCorrectionsDeskewContent.Id = 243;
			this.barButtonItemVRSCorrectionsDeskewContent.Name = "barButtonItemVRSCorrectionsDeskewContent";
			// 
			// barButtonItemVRSCorrectionsDeskewEdges
			// 
			this.barButtonItemVRSCorrectionsDeskewEdges.Caption = "Deskew Edges";
			this.barButtonItemVRSCorrectionsDeskewEdges.Id = 244;
			this.barButtonItemVRSCorrectionsDeskewEdges.Name = "barButtonItemVRSCorrectionsDeskewEdges";
			// 
			// barButtonItemVRSCorrectionsEdgeCleanup
			// 
			this.barButtonItemVRSCorrectionsEdgeCleanup.Caption = "Edge Cleanup";
			this.barButtonItemVRSCorrectionsEdgeCleanup.Id = 245;
			this.barButtonItemVRSCorrectionsEdgeCleanup.Name = "barButtonItemVRSCorrectionsEdgeCleanup";
			// 
			// barButtonItemVRSCorrectionsEdgeFill
			// 
			this.barButtonItemVRSCorrectionsEdgeFill.Caption = "Edge Fill";
			this.barButtonItemVRSCorrectionsEdgeFill.Id = 246;
			this.barButtonItemVRSCorrectionsEdgeFill.Name = "barButtonItemVRSCorrectionsEdgeFill";
			// 
			// barButtonItemVRSCorrectionsHalftone
			// 
			this.barButtonItemVRSCorrectionsHalftone.Caption = "Halftone";
			this.barButtonItemVRSCorrectionsHalftone.Id = 247;
			this.barButtonItemVRSCorrectionsHalftone.Name = "barButtonItemVRSCorrectionsHalftone";
			// 
			// barButtonItemVRSCorrectionsHolePunchRemoval
			// 
			this.barButtonItemVRSCorrectionsHolePunchRemoval.Caption = "Hole Punch Removal";
			this.barButtonItemVRSCorrectionsHolePunchRemoval.Id = 248;
			this.barButtonItemVRSCorrectionsHolePunchRemoval.Name = "barButtonItemVRSCorrectionsHolePunchRemoval";
			// 
			// barButtonItemVRSCorrectionsReset
			// 
			this.barButtonItemVRSCorrectionsReset.Caption = "Reset";
			this.barButtonItemVRSCorrectionsReset.Id = 249;
			this.barButtonItemVRSCorrectionsReset.Name = "barButtonItemVRSCorrectionsReset";
			// 
			// barButtonItemVRSCorrectionsSettings
			// 
			this.barButtonItemVRSCorrectionsSettings.Caption = "VRS Settings";
			this.barButtonItemVRSCorrectionsSettings.Id = 250;
			this.barButtonItemVRSCorrectionsSettings.Name = "barButtonItemVRSCorrectionsSettings";
			// 
			// barButtonItemVRSScanAutoCrop
			// 
			this.barButtonItemVRSScanAutoCrop.Caption = "Auto Crop";
			this.barButtonItemVRSScanAutoCrop.Id = 251;
			this.barButtonItemVRSScanAutoCrop.Name = "barButtonItemVRSScanAutoCrop";
			// 
			// barButtonItemVRSScanColorSettings
			// 
			this.barButtonItemVRSScanColorSettings.Caption = "VRS Color Settings";
			this.barButtonItemVRSScanColorSettings.Id = 252;
			this.barButtonItemVRSScanColorSettings.Name = "barButtonItemVRSScanColorSettings";
			// 
			// barButtonItemVRSScanDeskew
			// 
			this.barButtonItemVRSScanDeskew.Caption = "Deskew";
			this.barButtonItemVRSScanDeskew.Id = 253;
			this.barButtonItemVRSScanDeskew.Name = "barButtonItemVRSScanDeskew";
			// 
			// barButtonItemVRSScanDeskewContent
			// 
			this.barButtonItemVRSScanDeskewContent.Caption = "Deskew Content";
			this.barButtonItemVRSScanDeskewContent.Id = 254;
			this.barButtonItemVRSScanDeskewContent.Name = "barButtonItemVRSScanDeskewContent";
			// 
			// barButtonItemVRSScanDeskewEdges
			// 
			this.barButtonItemVRSScanDeskewEdges.Caption = "Deskew Edges";
			this.barButtonItemVRSScanDeskewEdges.Id = 255;
			this.barButtonItemVRSScanDeskewEdges.Name = "barButtonItemVRSScanDeskewEdges";
			// 
			// barButtonItemVRSScanEdgeCleanup
			// 
			this.barButtonItemVRSScanEdgeCleanup.Caption = "Edge Cleanup";
			this.barButtonItemVRSScanEdgeCleanup.Id = 256;
			this.barButtonItemVRSScanEdgeCleanup.Name = "barButtonItemVRSScanEdgeCleanup";
			// 
			// barButtonItemVRSScanHalftone
			// 
			this.barButtonItemVRSScanHalftone.Caption = "Halftone";
			this.barButtonItemVRSScanHalftone.Id = 257;
			this.barButtonItemVRSScanHalftone.Name = "barButtonItemVRSScanHalftone";
			// 
			// barButtonItemVRSScanHolePunchRemoval
			// 
			this.barButtonItemVRSScanHolePunchRemoval.Caption = "Hole Punch Removal";
			this.barButtonItemVRSScanHolePunchRemoval.Id = 258;
			this.barButtonItemVRSScanHolePunchRemoval.Name = "barButtonItemVRSScanHolePunchRemoval";
			// 
			// barButtonItemVRSScanMergeSides
			// 
			this.barButtonItemVRSScanMergeSides.Caption = "Merge Sides";
			this.barButtonItemVRSScanMergeSides.Id = 259;
			this.barButtonItemVRSScanMergeSides.Name = "barButtonItemVRSScanMergeSides";
			// 
			// barButtonItemVRSScanReset
			// 
			this.barButtonItemVRSScanReset.Caption = "Reset";
			this.barButtonItemVRSScanReset.Id = 260;
			this.barButtonItemVRSScanReset.Name = "barButtonItemVRSScanReset";
			// 
			// barButtonItemVRSScanSettings
			// 
			this.barButtonItemVRSScanSettings.Caption = "VRS Settings";
			this.barButtonItemVRSScanSettings.Id = 261;
			this.barButtonItemVRSScanSettings.Name = "barButtonItemVRSScanSettings";
			// 
			// barButtonItemViewModeDrawZone
			// 
			this.barButtonItemViewModeDrawZone.Caption = "Draw Zone";
			this.barButtonItemViewModeDrawZone.Id = 262;
			this.barButtonItemViewModeDrawZone.Name = "barButtonItemViewModeDrawZone";
			// 
			// barButtonItemViewModeMagnifier
			// 
			this.barButtonItemViewModeMagnifier.Caption = "Magnifier";
			this.barButtonItemViewModeMagnifier.Id = 263;
			this.barButtonItemViewModeMagnifier.Name = "barButtonItemViewModeMagnifier";
			// 
			// barButtonItemViewModePan
			// 
			this.barButtonItemViewModePan.Caption = "Pan";
			this.barButtonItemViewModePan.Id = 264;
			this.barButtonItemViewModePan.Name = "barButtonItemViewModePan";
			// 
			// barButtonItemViewModeZoomOnRectangle
			// 
			this.barButtonItemViewModeZoomOnRectangle.Caption = "Zoom on Rectangle";
			this.barButtonItemViewModeZoomOnRectangle.Id = 265;
			this.barButtonItemViewModeZoomOnRectangle.Name = "barButtonItemViewModeZoomOnRectangle";
			// 
			// barButtonItemViewToolMagnifier
			// 
			this.barButtonItemViewToolMagnifier.Caption = "Magnifier Tool";
			this.barButtonItemViewToolMagnifier.Id = 266;
			this.barButtonItemViewToolMagnifier.Name = "barButtonItemViewToolMagnifier";
			// 
			// barButtonItemViewToolSelect
			// 
			this.barButtonItemViewToolSelect.Caption = "Select Tool";
			this.barButtonItemViewToolSelect.Id = 267;
			this.barButtonItemViewToolSelect.Name = "barButtonItemViewToolSelect";
			// 
			// barButtonItemViewerModeCompactThumbnail
			// 
			this.barButtonItemViewerModeCompactThumbnail.Caption = "Compact Thumbnails";
			this.barButtonItemViewerModeCompactThumbnail.Id = 268;
			this.barButtonItemViewerModeCompactThumbnail.Name = "barButtonItemViewerModeCompactThumbnail";
			// 
			// barButtonItemViewerModeSingleImage
			// 
			this.barButtonItemViewerModeSingleImage.Caption = "Single Image";
			this.barButtonItemViewerModeSingleImage.Id = 269;
			this.barButtonItemViewerModeSingleImage.Name = "barButtonItemViewerModeSingleImage";
			// 
			// barButtonItemViewerModeThumbnail
			// 
			this.barButtonItemViewerModeThumbnail.Caption = "Thumbnails";
			this.barButtonItemViewerModeThumbnail.Id = 270;
			this.barButtonItemViewerModeThumbnail.Name = "barButtonItemViewerModeThumbnail";
			// 
			// barButtonItemViewerModeVRS
			// 
			this.barButtonItemViewerModeVRS.Caption = "VRS Viewer";
			this.barButtonItemViewerModeVRS.Id = 271;
			this.barButtonItemViewerModeVRS.Name = "barButtonItemViewerModeVRS";
			// 
			// barButtonItemZonalOCRSetup
			// 
			this.barButtonItemZonalOCRSetup.Caption = "Zonal OCR Setup";
			this.barButtonItemZonalOCRSetup.Id = 272;
			this.barButtonItemZonalOCRSetup.Name = "barButtonItemZonalOCRSetup";
			// 
			// barButtonItemZoomModeFullSize
			// 
			this.barButtonItemZoomModeFullSize.Caption = "Full Size";
			this.barButtonItemZoomModeFullSize.Id = 273;
			this.barButtonItemZoomModeFullSize.Name = "barButtonItemZoomModeFullSize";
			// 
			// barButtonItemZoomModeHorizontalFit
			// 
			this.barButtonItemZoomModeHorizontalFit.Caption = "Horizontal Fit";
			this.barButtonItemZoomModeHorizontalFit.Id = 274;
			this.barButtonItemZoomModeHorizontalFit.Name = "barButtonItemZoomModeHorizontalFit";
			// 
			// barButtonItemZoomModePageFit
			// 
			this.barButtonItemZoomModePageFit.Caption = "Page Fit";
			this.barButtonItemZoomModePageFit.Id = 275;
			this.barButtonItemZoomModePageFit.Name = "barButtonItemZoomModePageFit";
			// 
			// barButtonItemZoomModeVerticalFit
			// 
			this.barButtonItemZoomModeVerticalFit.Caption = "Vertical Fit";
			this.barButtonItemZoomModeVerticalFit.Id = 276;
			this.barButtonItemZoomModeVerticalFit.Name = "barButtonItemZoomModeVerticalFit";
			// 
			// barCheckEditIndexFieldRequired
			// 
			this.barCheckEditIndexFieldRequired.Edit = this.repositoryItemCheckEditIndexFieldRequired;
			this.barCheckEditIndexFieldRequired.Id = 277;
			this.barCheckEditIndexFieldRequired.Name = "barCheckEditIndexFieldRequired";
			// 
			// barCheckItemAnalyzeColor
			// 
			this.barCheckItemAnalyzeColor.Caption = "Analyze Color";
			this.barCheckItemAnalyzeColor.Id = 278;
			this.barCheckItemAnalyzeColor.Name = "barCheckItemAnalyzeColor";
			// 
			// barCheckItemAnalyzeColor_ScanSetting
			// 
			this.barCheckItemAnalyzeColor_ScanSetting.Caption = "Analyze Color";
			this.barCheckItemAnalyzeColor_ScanSetting.Id = 279;
			this.barCheckItemAnalyzeColor_ScanSetting.Name = "barCheckItemAnalyzeColor_ScanSetting";
			// 
			// barCheckItemBlueColorDropOutForBW
			// 
			this.barCheckItemBlueColorDropOutForBW.Caption = "Drop Out Blue";
			this.barCheckItemBlueColorDropOutForBW.Id = 280;
			this.barCheckItemBlueColorDropOutForBW.Name = "barCheckItemBlueColorDropOutForBW";
			// 
			// barCheckItemBlueColorDropOutForGray
			// 
			this.barCheckItemBlueColorDropOutForGray.Caption = "Drop Out Blue";
			this.barCheckItemBlueColorDropOutForGray.Id = 281;
			this.barCheckItemBlueColorDropOutForGray.Name = "barCheckItemBlueColorDropOutForGray";
			// 
			// barCheckItemCorverOpen
			// 
			this.barCheckItemCorverOpen.Caption = "Cover Open";
			this.barCheckItemCorverOpen.Id = 282;
			this.barCheckItemCorverOpen.Name = "barCheckItemCorverOpen";
			// 
			// barCheckItemDocumentSeparationDeletePatchCodeSeparator
			// 
			this.barCheckItemDocumentSeparationDeletePatchCodeSeparator.Caption = "Delete Patch Code Separator";
			this.barCheckItemDocumentSeparationDeletePatchCodeSeparator.Id = 283;
			this.barCheckItemDocumentSeparationDeletePatchCodeSeparator.Name = "barCheckItemDocumentSeparationDeletePatchCodeSeparator";
			// 
			// barCheckItemGreenColorDropOutForBW
			// 
			this.barCheckItemGreenColorDropOutForBW.Caption = "Drop Out Green";
			this.barCheckItemGreenColorDropOutForBW.Id = 284;
			this.barCheckItemGreenColorDropOutForBW.Name = "barCheckItemGreenColorDropOutForBW";
			// 
			// barCheckItemGreenColorDropOutForGray
			// 
			this.barCheckItemGreenColorDropOutForGray.Caption = "Drop Out Green";
			this.barCheckItemGreenColorDropOutForGray.Id = 285;
			this.barCheckItemGreenColorDropOutForGray.Name = "barCheckItemGreenColorDropOutForGray";
			// 
			// barCheckItemIgnorePictures
			// 
			this.barCheckItemIgnorePictures.Caption = "Ignore Pictures";
			this.barCheckItemIgnorePictures.Id = 286;
			this.barCheckItemIgnorePictures.Name = "barCheckItemIgnorePictures";
			// 
			// barCheckItemIgnorePictures_ScanSettings
			// 
			this.barCheckItemIgnorePictures_ScanSettings.Caption = "Ignore Pictures";
			this.barCheckItemIgnorePictures_ScanSettings.Id = 287;
			this.barCheckItemIgnorePictures_ScanSettings.Name = "barCheckItemIgnorePictures_ScanSettings";
			// 
			// barCheckItemIndexSetupMiniViewer
			// 
			this.barCheckItemIndexSetupMiniViewer.Caption = "Mini Viewer";
			this.barCheckItemIndexSetupMiniViewer.Id = 288;
			this.barCheckItemIndexSetupMiniViewer.Name = "barCheckItemIndexSetupMiniViewer";
			// 
			// barCheckItemMultifeed
			// 
			this.barCheckItemMultifeed.Caption = "Multifeed";
			this.barCheckItemMultifeed.Id = 289;
			this.barCheckItemMultifeed.Name = "barCheckItemMultifeed";
			// 
			// barCheckItemOutofpaper
			// 
			this.barCheckItemOutofpaper.Caption = "Out of Paper";
			this.barCheckItemOutofpaper.Id = 290;
			this.barCheckItemOutofpaper.Name = "barCheckItemOutofpaper";
			// 
			// barCheckItemPaperjam
			// 
			this.barCheckItemPaperjam.Caption = "Paper Jam";
			this.barCheckItemPaperjam.Id = 291;
			this.barCheckItemPaperjam.Name = "barCheckItemPaperjam";
			// 
			// barCheckItemRedColorDropOutForBW
			// 
			this.barCheckItemRedColorDropOutForBW.Caption = "Drop Out Red";
			this.barCheckItemRedColorDropOutForBW.Id = 292;
			this.barCheckItemRedColorDropOutForBW.Name = "barCheckItemRedColorDropOutForBW";
			// 
			// barCheckItemRedColorDropOutForGray
			// 
			this.barCheckItemRedColorDropOutForGray.Caption = "Drop Out Red";
			this.barCheckItemRedColorDropOutForGray.Id = 293;
			this.barCheckItemRedColorDropOutForGray.Name = "barCheckItemRedColorDropOutForGray";
			// 
			// barCheckItemScanSettingsEnableBleedThroughDetection
			// 
			this.barCheckItemScanSettingsEnableBleedThroughDetection.Caption = "Bleed-through Detection";
			this.barCheckItemScanSettingsEnableBleedThroughDetection.Id = 294;
			this.barCheckItemScanSettingsEnableBleedThroughDetection.Name = "barCheckItemScanSettingsEnableBleedThroughDetection";
			// 
			// barEditItemBackgroundExport
			// 
			this.barEditItemBackgroundExport.Edit = this.repositoryItemCheckEditBackgroundExport;
			this.barEditItemBackgroundExport.Id = 295;
			this.barEditItemBackgroundExport.Name = "barEditItemBackgroundExport";
			// 
			// barEditItemCheckEditVRSColorScanIgnoreBackgrColor
			// 
			this.barEditItemCheckEditVRSColorScanIgnoreBackgrColor.Edit = this.repositoryItemCheckEditVRSColorScanIgnoreBackgrColor;
			this.barEditItemCheckEditVRSColorScanIgnoreBackgrColor.Id = 296;
			this.barEditItemCheckEditVRSColorScanIgnoreBackgrColor.Name = "barEditItemCheckEditVRSColorScanIgnoreBackgrColor";
			// 
			// barEditItemCheckEditVRSCorrectionsAdvancedBrightness
			// 
			this.barEditItemCheckEditVRSCorrectionsAdvancedBrightness.Edit = this.repositoryItemCheckEditVRSCorrectionsAdvancedBrightness;
			this.barEditItemCheckEditVRSCorrectionsAdvancedBrightness.Id = 297;
			this.barEditItemCheckEditVRSCorrectionsAdvancedBrightness.Name = "barEditItemCheckEditVRSCorrectionsAdvancedBrightness";
			// 
			// barEditItemCheckEditVRSCorrectionsAdvancedContrast
			// 
			this.barEditItemCheckEditVRSCorrectionsAdvancedContrast.Edit = this.repositoryItemCheckEditVRSCorrectionsAdvancedContrast;
			this.barEditItemCheckEditVRSCorrectionsAdvancedContrast.Id = 298;
			this.barEditItemCheckEditVRSCorrectionsAdvancedContrast.Name = "barEditItemCheckEditVRSCorrectionsAdvancedContrast";
			// 
			// barEditItemCheckEditVRSScanAdvancedBrightness
			// 
			this.barEditItemCheckEditVRSScanAdvancedBrightness.Edit = this.repositoryItemCheckEditVRSScanAdvancedBrightness;
			this.barEditItemCheckEditVRSScanAdvancedBrightness.Id = 299;
			this.barEditItemCheckEditVRSScanAdvancedBrightness.Name = "barEditItemCheckEditVRSScanAdvancedBrightness";
			// 
			// barEditItemCheckEditVRSScanAdvancedContrast
			// 
			this.barEditItemCheckEditVRSScanAdvancedContrast.Edit = this.repositoryItemCheckEditVRSScanAdvancedContrast;
			this.barEditItemCheckEditVRSScanAdvancedContrast.Id = 300;
			this.barEditItemCheckEditVRSScanAdvancedContrast.Name = "barEditItemCheckEditVRSScanAdvancedContrast";
			// 
			// barEditItemCheckIndexSetupBarCodeAsPatch
			// 
			this.barEditItemCheckIndexSetupBarCodeAsPatch.Edit = this.repositoryItemCheckEditIndexSetupBarCodeAsPatch;
			this.barEditItemCheckIndexSetupBarCodeAsPatch.Id = 301;
			this.barEditItemCheckIndexSetupBarCodeAsPatch.Name = "barEditItemCheckIndexSetupBarCodeAsPatch";
			// 
			// barEditItemCheckIndexSetupRotateBasedonBarCode
			// 
			this.barEditItemCheckIndexSetupRotateBasedonBarCode.Edit = this.repositoryItemCheckEditIndexSetupRotateBasedonBarCode;
			this.barEditItemCheckIndexSetupRotateBasedonBarCode.Id = 302;
			this.barEditItemCheckIndexSetupRotateBasedonBarCode.Name = "barEditItemCheckIndexSetupRotateBasedonBarCode";
			// 
			// barEditItemCheckIndexSetupShowInDocTitle
			// 
			this.barEditItemCheckIndexSetupShowInDocTitle.Edit = this.repositoryItemCheckEditIndexSetupShowInDocTitle;
			this.barEditItemCheckIndexSetupShowInDocTitle.Id = 303;
			this.barEditItemCheckIndexSetupShowInDocTitle.Name = "barEditItemCheckIndexSetupShowInDocTitle";
			// 
			// barEditItemCreateNewBatchAfterExport
			// 
			this.barEditItemCreateNewBatchAfterExport.Edit = this.repositoryItemCheckEditCreateNewBatchAfterExport;
			this.barEditItemCreateNewBatchAfterExport.Id = 304;
			this.barEditItemCreateNewBatchAfterExport.Name = "barEditItemCreateNewBatchAfterExport";
			// 
			// barEditItemCurrentDocument
			// 
			this.barEditItemCurrentDocument.Caption = "Document:";
			this.barEditItemCurrentDocument.Edit = this.repositoryItemTextEditCurrentDocument;
			this.barEditItemCurrentDocument.Id = 305;
			this.barEditItemCurrentDocument.Name = "barEditItemCurrentDocument";
			// 
			// barEditItemCurrentImageIndex
			// 
			this.barEditItemCurrentImageIndex.Caption = "Image:";
			this.barEditItemCurrentImageIndex.Edit = this.repositoryItemTextEditCurrentImageIndex;
			this.barEditItemCurrentImageIndex.Id = 306;
			this.barEditItemCurrentImageIndex.Name = "barEditItemCurrentImageIndex";
			// 
			// barEditItemCurrentJob
			// 
			this.barEditItemCurrentJob.Caption = "Job:";
			this.barEditItemCurrentJob.Edit = this.repositoryItemTextEditCurrentJob;
			this.barEditItemCurrentJob.Id = 307;
			this.barEditItemCurrentJob.Name = "barEditItemCurrentJob";
			// 
			// barEditItemDefaultProfile
			// 
			this.barEditItemDefaultProfile.Caption = "Default Scan Profile:";
			this.barEditItemDefaultProfile.Edit = this.repositoryItemComboBoxDefaultProfile;
			this.barEditItemDefaultProfile.Id = 308;
			this.barEditItemDefaultProfile.Name = "barEditItemDefaultProfile";
			// 
			// barEditItemDeleteBatchAfterExport
			// 
			this.barEditItemDeleteBatchAfterExport.Edit = this.repositoryItemCheckEditDeleteBatchAfterExport;
			this.barEditItemDeleteBatchAfterExport.Id = 309;
			this.barEditItemDeleteBatchAfterExport.Name = "barEditItemDeleteBatchAfterExport";
			// 
			// barEditItemDeleteFirstPage
			// 
			this.barEditItemDeleteFirstPage.Edit = this.repositoryItemCheckEditDeleteFirstPage;
			this.barEditItemDeleteFirstPage.Id = 310;
			this.barEditItemDeleteFirstPage.Name = "barEditItemDeleteFirstPage";
			// 
			// barEditItemDocSeparationBarcodeWhenValueChanges
			// 
			this.barEditItemDocSeparationBarcodeWhenValueChanges.Edit = this.repositoryItemCheckEditDocSeparationBarcodeWhenValueChanges;
			this.barEditItemDocSeparationBarcodeWhenValueChanges.Id = 311;
			this.barEditItemDocSeparationBarcodeWhenValueChanges.Name = "barEditItemDocSeparationBarcodeWhenValueChanges";
			// 
			// barEditItemDocumentSeparationSheetCount
			// 
			this.barEditItemDocumentSeparationSheetCount.Caption = "Sheets:";
			this.barEditItemDocumentSeparationSheetCount.Edit = this.repositoryItemSpinEditDocumentSeparationSheetCount;
			this.barEditItemDocumentSeparationSheetCount.Id = 312;
			this.barEditItemDocumentSeparationSheetCount.Name = "barEditItemDocumentSeparationSheetCount";
			// 
			// barEditItemGrayCompressionLevel
			// 
			this.barEditItemGrayCompressionLevel.Caption = "Gray Compression:";
			this.barEditItemGrayCompressionLevel.Edit = this.repositoryItemSpinEditGrayCompressionLevel;
			this.barEditItemGrayCompressionLevel.Id = 313;
			this.barEditItemGrayCompressionLevel.Name = "barEditItemGrayCompressionLevel";
			// 
			// barEditItemImprintingAnnotationFontResolution
			// 
			this.barEditItemImprintingAnnotationFontResolution.Caption = "Font Resolution:";
			this.barEditItemImprintingAnnotationFontResolution.Edit = this.repositoryItemComboBoxImprintingAnnotationFontResolution;
			this.barEditItemImprintingAnnotationFontResolution.Id = 314;
			this.barEditItemImprintingAnnotationFontResolution.Name = "barEditItemImprintingAnnotationFontResolution";
			// 
			// barEditItemImprintingAnnotationFontSize
			// 
			this.barEditItemImprintingAnnotationFontSize.Caption = "Font Size:";
			this.barEditItemImprintingAnnotationFontSize.Edit = this.repositoryItemSpinEditImprintingAnnotationFontSize;
			this.barEditItemImprintingAnnotationFontSize.Id = 315;
			this.barEditItemImprintingAnnotationFontSize.Name = "barEditItemImprintingAnnotationFontSize";
			// 
			// barEditItemImprintingCounterLength
			// 
			this.barEditItemImprintingCounterLength.Caption = "Counter Length:";
			this.barEditItemImprintingCounterLength.Edit = this.repositoryItemSpinEditImprintingCounterLength;
			this.barEditItemImprintingCounterLength.Id = 316;
			this.barEditItemImprintingCounterLength.Name = "barEditItemImprintingCounterLength";
			// 
			// barEditItemImprintingCounterStepNumber
			// 
			this.barEditItemImprintingCounterStepNumber.Caption = "Counter Step:";
			this.barEditItemImprintingCounterStepNumber.Edit = this.repositoryItemSpinEditImprintingCounterStepNumber;
			this.barEditItemImprintingCounterStepNumber.Id = 317;
			this.barEditItemImprintingCounterStepNumber.Name = "barEditItemImprintingCounterStepNumber";
			// 
			// barEditItemImprintingOffset
			// 
			this.barEditItemImprintingOffset.Caption = "Offset:";
			this.barEditItemImprintingOffset.Edit = this.repositoryItemSpinEditImprintingOffset;
			this.barEditItemImprintingOffset.Id = 318;
			this.barEditItemImprintingOffset.Name = "barEditItemImprintingOffset";
			// 
			// barEditItemImprintingStartNumber
			// 
			this.barEditItemImprintingStartNumber.Caption = "Start Number:";
			this.barEditItemImprintingStartNumber.Edit = this.repositoryItemSpinEditImprintingStartNumber;
			this.barEditItemImprintingStartNumber.Id = 319;
			this.barEditItemImprintingStartNumber.Name = "barEditItemImprintingStartNumber";
			// 
			// barEditItemImprintingString
			// 
			this.barEditItemImprintingString.Caption = "Imprint:";
			this.barEditItemImprintingString.Edit = this.repositoryItemTextEditImprintingString;
			this.barEditItemImprintingString.Id = 320;
			this.barEditItemImprintingString.Name = "barEditItemImprintingString";
			// 
			// barEditItemIndexFieldFormat
			// 
			this.barEditItemIndexFieldFormat.Caption = "Format:";
			this.barEditItemIndexFieldFormat.Edit = this.repositoryItemComboBoxIndexFieldFormat;
			this.barEditItemIndexFieldFormat.Id = 321;
			this.barEditItemIndexFieldFormat.Name = "barEditItemIndexFieldFormat";
			// 
			// barEditItemIndexSetupBarCodeChecksum
			// 
			this.barEditItemIndexSetupBarCodeChecksum.Edit = this.repositoryItemCheckEditIndexSetupBarCodeChecksum;
			this.barEditItemIndexSetupBarCodeChecksum.Id = 322;
			this.barEditItemIndexSetupBarCodeChecksum.Name = "barEditItemIndexSetupBarCodeChecksum";
			// 
			// barEditItemIndexSetupBarCodeFormat
			// 
			this.barEditItemIndexSetupBarCodeFormat.Caption = "Bar Code Format:";
			this.barEditItemIndexSetupBarCodeFormat.Edit = this.repositoryItemTextEditIndexSetupBarCodeFormat;
			this.barEditItemIndexSetupBarCodeFormat.Id = 323;
			this.barEditItemIndexSetupBarCodeFormat.Name = "barEditItemIndexSetupBarCodeFormat";
			// 
			// barEditItemIndexSetupBarCodeTypeX
			// 
			this.barEditItemIndexSetupBarCodeTypeX.Caption = "Bar Code Type:";
			this.barEditItemIndexSetupBarCodeTypeX.Edit = this.repositoryItemComboBoxIndexSetupBarCodeTypeX;
			this.barEditItemIndexSetupBarCodeTypeX.Id = 324;
			this.barEditItemIndexSetupBarCodeTypeX.Name = "barEditItemIndexSetupBarCodeTypeX";
			// 
			// barEditItemIndexSetupBarCodeValueX
			// 
			this.barEditItemIndexSetupBarCodeValueX.Caption = "Bar Code Value:";
			this.barEditItemIndexSetupBarCodeValueX.Edit = this.repositoryItemComboBoxIndexSetupBarCodeValueX;
			this.barEditItemIndexSetupBarCodeValueX.Id = 325;
			this.barEditItemIndexSetupBarCodeValueX.Name = "barEditItemIndexSetupBarCodeValueX";
			// 
			// barEditItemIndexSetupEntryDefault
			// 
			this.barEditItemIndexSetupEntryDefault.Caption = "Default:";
			this.barEditItemIndexSetupEntryDefault.Edit = this.repositoryItemTextEditIndexSetupEntryDefault;
			this.barEditItemIndexSetupEntryDefault.Id = 326;
			this.barEditItemIndexSetupEntryDefault.Name = "barEditItemIndexSetupEntryDefault";
			// 
			// barEditItemIndexSetupEntryLabel
			// 
			this.barEditItemIndexSetupEntryLabel.Caption = "Label:";
			this.barEditItemIndexSetupEntryLabel.Edit = this.repositoryItemTextEditIndexSetupEntryLabel;
			this.barEditItemIndexSetupEntryLabel.Id = 327;
			this.barEditItemIndexSetupEntryLabel.Name = "barEditItemIndexSetupEntryLabel";
			// 
			// barEditItemIndexSetupEntryReadOnly
			// 
			this.barEditItemIndexSetupEntryReadOnly.Edit = this.repositoryItemCheckEditIndexSetupEntryReadOnly;
			this.barEditItemIndexSetupEntryReadOnly.Id = 328;
			this.barEditItemIndexSetupEntryReadOnly.Name = "barEditItemIndexSetupEntryReadOnly";
			// 
			// barEditItemIndexSetupFields
			// 
			this.barEditItemIndexSetupFields.Caption = "Index Fields:";
			this.barEditItemIndexSetupFields.Edit = this.repositoryItemPopupContainerEditIndexSetupFields;
			this.barEditItemIndexSetupFields.Id = 329;
			this.barEditItemIndexSetupFields.Name = "barEditItemIndexSetupFields";
			// 
			// barEditItemIndexSetupIndexLocatedOnPage
			// 
			this.barEditItemIndexSetupIndexLocatedOnPage.Caption = "Located on Page:";
			this.barEditItemIndexSetupIndexLocatedOnPage.Edit = this.repositoryItemComboBoxIndexSetupIndexLocatedOnPage;
			this.barEditItemIndexSetupIndexLocatedOnPage.Id = 330;
			this.barEditItemIndexSetupIndexLocatedOnPage.Name = "barEditItemIndexSetupIndexLocatedOnPage";
			// 
			// barEditItemIndexSetupType
			// 
			this.barEditItemIndexSetupType.Caption = "Type:";
			this.barEditItemIndexSetupType.Edit = this.repositoryItemComboBoxIndexSetupType;
			this.barEditItemIndexSetupType.Id = 331;
			this.barEditItemIndexSetupType.Name = "barEditItemIndexSetupType";
			// 
			// barEditItemJobSettingsBatchPath
			// 
			this.barEditItemJobSettingsBatchPath.Caption = "Batch Path:";
			this.barEditItemJobSettingsBatchPath.Edit = this.repositoryItemTextEditJobSettingsBatchPath;
			this.barEditItemJobSettingsBatchPath.Id = 332;
			this.barEditItemJobSettingsBatchPath.Name = "barEditItemJobSettingsBatchPath";
			// 
			// barEditItemMultifeedSensitivity
			// 
			this.barEditItemMultifeedSensitivity.Caption = "Multifeed Sensitivity:";
			this.barEditItemMultifeedSensitivity.Edit = this.repositoryItemTrackBarMultifeedSensitivity;
			this.barEditItemMultifeedSensitivity.Id = 333;
			this.barEditItemMultifeedSensitivity.Name = "barEditItemMultifeedSensitivity";
			// 
			// barEditItemNextBatchName
			// 
			this.barEditItemNextBatchName.Caption = "Next Batch Name:";
			this.barEditItemNextBatchName.Edit = this.repositoryItemTextEditNextBatchName;
			this.barEditItemNextBatchName.Id = 334;
			this.barEditItemNextBatchName.Name = "barEditItemNextBatchName";
			// 
			// barEditItemPDFOptions
			// 
			this.barEditItemPDFOptions.Caption = "PDF Options:";
			this.barEditItemPDFOptions.Edit = this.repositoryItemComboBoxPDFOptions;
			this.barEditItemPDFOptions.Id = 335;
			this.barEditItemPDFOptions.Name = "barEditItemPDFOptions";
			// 
			// barEditItemReleaseScript
			// 
			this.barEditItemReleaseScript.Caption = "Export Script:";
			this.barEditItemReleaseScript.Edit = this.repositoryItemComboBoxReleaseScript;
			this.barEditItemReleaseScript.Id = 336;
			this.barEditItemReleaseScript.Name = "barEditItemReleaseScript";
			// 
			// barEditItemScanSettingsCleanRollerCounter
			// 
			this.barEditItemScanSettingsCleanRollerCounter.Caption = "Clean Roller Counter:";
			this.barEditItemScanSettingsCleanRollerCounter.Edit = this.repositoryItemTextEditScanSettingsCleanRollerCounter;
			this.barEditItemScanSettingsCleanRollerCounter.Id = 337;
			this.barEditItemScanSettingsCleanRollerCounter.Name = "barEditItemScanSettingsCleanRollerCounter";
			// 
			// barEditItemScanSettingsDPI
			// 
			this.barEditItemScanSettingsDPI.Caption = "DPI:";
			this.barEditItemScanSettingsDPI.Edit = this.repositoryItemComboBoxScanSettingsDPI;
			this.barEditItemScanSettingsDPI.Id = 338;
			this.barEditItemScanSettingsDPI.Name = "barEditItemScanSettingsDPI";
			// 
			// barEditItemScanSettingsFeedModeFeedModeTimeOut
			// 
			this.barEditItemScanSettingsFeedModeFeedModeTimeOut.Caption = "Time-out:";
			this.barEditItemScanSettingsFeedModeFeedModeTimeOut.Edit = this.repositoryItemTrackBarScanSettingsFeedModeFeedModeTimeOut;
			this.barEditItemScanSettingsFeedModeFeedModeTimeOut.Id = 339;
			this.barEditItemScanSettingsFeedModeFeedModeTimeOut.Name = "barEditItemScanSettingsFeedModeFeedModeTimeOut";
			// 
			// barEditItemScanSettingsPaperSize
			// 
			this.barEditItemScanSettingsPaperSize.Caption = "Paper Size:";
			this.barEditItemScanSettingsPaperSize.Edit = this.repositoryItemComboBoxScanSettingsPaperSize;
			this.barEditItemScanSettingsPaperSize.Id = 340;
			this.barEditItemScanSettingsPaperSize.Name = "barEditItemScanSettingsPaperSize";
			// 
			// barEditItemScanSettingsReplaceRollerCounter
			// 
			this.barEditItemScanSettingsReplaceRollerCounter.Caption = "Replace Roller Counter:";
			this.barEditItemScanSettingsReplaceRollerCounter.Edit = this.repositoryItemTextEditScanSettingsReplaceRollerCounter;
			this.barEditItemScanSettingsReplaceRollerCounter.Id = 341;
			this.barEditItemScanSettingsReplaceRollerCounter.Name = "barEditItemScanSettingsReplaceRollerCounter";
			// 
			// barEditItemScanSettingsSleepModeTimeOut
			// 
			this.barEditItemScanSettingsSleepModeTimeOut.Caption = "Sleep Time-out:";
			this.barEditItemScanSettingsSleepModeTimeOut.Edit = this.repositoryItemSpinEditScanSettingsSleepModeTimeOut;
			this.barEditItemScanSettingsSleepModeTimeOut.Id = 342;
			this.barEditItemScanSettingsSleepModeTimeOut.Name = "barEditItemScanSettingsSleepModeTimeOut";
			// 
			// barEditItemScanningBatch
			// 
			this.barEditItemScanningBatch.Caption = "Scanning Batch:";
			this.barEditItemScanningBatch.Edit = this.repositoryItemTextEditScanningBatch;
			this.barEditItemScanningBatch.Id = 343;
			this.barEditItemScanningBatch.Name = "barEditItemScanningBatch";
			// 
			// barEditItemScanningDocument
			// 
			this.barEditItemScanningDocument.Caption = "Scanning Document:";
			this.barEditItemScanningDocument.Edit = this.repositoryItemTextEditScanningDocument;
			this.barEditItemScanningDocument.Id = 344;
			this.barEditItemScanningDocument.Name = "barEditItemScanningDocument";
			// 
			// barEditItemSliderScanSettingsBlPageContentSensitivity
			// 
			this.barEditItemSliderScanSettingsBlPageContentSensitivity.Caption = "Content Sensitivity:";
			this.barEditItemSliderScanSettingsBlPageContentSensitivity.Edit = this.repositoryItemTrackBarScanSettingsBlPageContentSensitivity;
			this.barEditItemSliderScanSettingsBlPageContentSensitivity.Id = 345;
			this.barEditItemSliderScanSettingsBlPageContentSensitivity.Name = "barEditItemSliderScanSettingsBlPageContentSensitivity";
			// 
			// barEditItemSpinEditVRSAngle
			// 
			this.barEditItemSpinEditVRSAngle.Caption = "Angle:";
			this.barEditItemSpinEditVRSAngle.Edit = this.repositoryItemSpinEditVRSAngle;
			this.barEditItemSpinEditVRSAngle.Id = 346;
			this.barEditItemSpinEditVRSAngle.Name = "barEditItemSpinEditVRSAngle";
			// 
			// barEditItemSpinEditVRSColorCorrectionsSmoothingLevel
			// 
			this.barEditItemSpinEditVRSColorCorrectionsSmoothingLevel.Caption = "";
			this.barEditItemSpinEditVRSColorCorrectionsSmoothingLevel.Edit = this.repositoryItemSpinEditVRSColorCorrectionsSmoothingLevel;
			this.barEditItemSpinEditVRSColorCorrectionsSmoothingLevel.Id = 347;
			this.barEditItemSpinEditVRSColorCorrectionsSmoothingLevel.Name = "barEditItemSpinEditVRSColorCorrectionsSmoothingLevel";
			// 
			// barEditItemSpinEditVRSColorScanColorSensitivity
			// 
			this.barEditItemSpinEditVRSColorScanColorSensitivity.Caption = "";
			this.barEditItemSpinEditVRSColorScanColorSensitivity.Edit = this.repositoryItemSpinEditVRSColorScanColorSensitivity;
			this.barEditItemSpinEditVRSColorScanColorSensitivity.Id = 348;
			this.barEditItemSpinEditVRSColorScanColorSensitivity.Name = "barEditItemSpinEditVRSColorScanColorSensitivity";
			// 
			// barEditItemSpinEditVRSColorScanSmallColorSensitivity
			// 
			this.barEditItemSpinEditVRSColorScanSmallColorSensitivity.Caption = "";
			this.barEditItemSpinEditVRSColorScanSmallColorSensitivity.Edit = this.repositoryItemSpinEditVRSColorScanSmallColorSensitivity;
			this.barEditItemSpinEditVRSColorScanSmallColorSensitivity.Id = 349;
			this.barEditItemSpinEditVRSColorScanSmallColorSensitivity.Name = "barEditItemSpinEditVRSColorScanSmallColorSensitivity";
			// 
			// barEditItemSpinEditVRSColorScanSmoothingLevel
			// 
			this.barEditItemSpinEditVRSColorScanSmoothingLevel.Caption = "";
			this.barEditItemSpinEditVRSColorScanSmoothingLevel.Edit = this.repositoryItemSpinEditVRSColorScanSmoothingLevel;
			this.barEditItemSpinEditVRSColorScanSmoothingLevel.Id = 350;
			this.barEditItemSpinEditVRSColorScanSmoothingLevel.Name = "barEditItemSpinEditVRSColorScanSmoothingLevel";
			// 
			// barEditItemSpinEditVRSCorrectionsBrightness
			// 
			this.barEditItemSpinEditVRSCorrectionsBrightness.Caption = "";
			this.barEditItemSpinEditVRSCorrectionsBrightness.Edit = this.repositoryItemSpinEditVRSCorrectionsBrightness;
			this.barEditItemSpinEditVRSCorrectionsBrightness.Id = 351;
			this.barEditItemSpinEditVRSCorrectionsBrightness.Name = "barEditItemSpinEditVRSCorrectionsBrightness";
			// 
			// barEditItemSpinEditVRSCorrectionsContrast
			// 
			this.barEditItemSpinEditVRSCorrectionsContrast.Caption = "";
			this.barEditItemSpinEditVRSCorrectionsContrast.Edit = this.repositoryItemSpinEditVRSCorrectionsContrast;
			this.barEditItemSpinEditVRSCorrectionsContrast.Id = 352;
			this.barEditItemSpinEditVRSCorrectionsContrast.Name = "barEditItemSpinEditVRSCorrectionsContrast";
			// 
			// barEditItemSpinEditVRSCorrectionsGamma
			// 
			this.barEditItemSpinEditVRSCorrectionsGamma.Caption = "";
			this.barEditItemSpinEditVRSCorrectionsGamma.Edit = this.repositoryItemSpinEditVRSCorrectionsGamma;
			this.barEditItemSpinEditVRSCorrectionsGamma.Id = 353;
			this.barEditItemSpinEditVRSCorrectionsGamma.Name = "barEditItemSpinEditVRSCorrectionsGamma";
			// 
			// barEditItemSpinEditVRSCorrectionsHalftoneDensity
			// 
			this.barEditItemSpinEditVRSCorrectionsHalftoneDensity.Caption = "";
			this.barEditItemSpinEditVRSCorrectionsHalftoneDensity.Edit = this.repositoryItemSpinEditVRSCorrectionsHalftoneDensity;
			this.barEditItemSpinEditVRSCorrectionsHalftoneDensity.Id = 354;
			this.barEditItemSpinEditVRSCorrectionsHalftoneDensity.Name = "barEditItemSpinEditVRSCorrectionsHalftoneDensity";
			// 
			// barEditItemSpinEditVRSScanBrightness
			// 
			this.barEditItemSpinEditVRSScanBrightness.Caption = "";
			this.barEditItemSpinEditVRSScanBrightness.Edit = this.repositoryItemSpinEditVRSScanBrightness;
			this.barEditItemSpinEditVRSScanBrightness.Id = 355;
			this.barEditItemSpinEditVRSScanBrightness.Name = "barEditItemSpinEditVRSScanBrightness";
			// 
			// barEditItemSpinEditVRSScanContrast
			// 
			this.barEditItemSpinEditVRSScanContrast.Caption = "";
			this.barEditItemSpinEditVRSScanContrast.Edit = this.repositoryItemSpinEditVRSScanContrast;
			this.barEditItemSpinEditVRSScanContrast.Id = 356;
			this.barEditItemSpinEditVRSScanContrast.Name = "barEditItemSpinEditVRSScanContrast";
			// 
			// barEditItemSpinEditVRSScanGamma
			// 
			this.barEditItemSpinEditVRSScanGamma.Caption = "";
			this.barEditItemSpinEditVRSScanGamma.Edit = this.repositoryItemSpinEditVRSScanGamma;
			this.barEditItemSpinEditVRSScanGamma.Id = 357;
			this.barEditItemSpinEditVRSScanGamma.Name = "barEditItemSpinEditVRSScanGamma";
			// 
			// barEditItemSpinEditVRSScanHalftoneDensity
			// 
			this.barEditItemSpinEditVRSScanHalftoneDensity.Caption = "";
			this.barEditItemSpinEditVRSScanHalftoneDensity.Edit = this.repositoryItemSpinEditVRSScanHalftoneDensity;
			this.barEditItemSpinEditVRSScanHalftoneDensity.Id = 358;
			this.barEditItemSpinEditVRSScanHalftoneDensity.Name = "barEditItemSpinEditVRSScanHalftoneDensity";
			// 
			// barEditItemSpinIndexSetupMinCharBarcode
			// 
			this.barEditItemSpinIndexSetupMinCharBarcode.Caption = "Minimum Characters:";
			this.barEditItemSpinIndexSetupMinCharBarcode.Edit = this.repositoryItemSpinEditIndexSetupMinCharBarcode;
			this.barEditItemSpinIndexSetupMinCharBarcode.Id = 359;
			this.barEditItemSpinIndexSetupMinCharBarcode.Name = "barEditItemSpinIndexSetupMinCharBarcode";
			// 
			// barEditItemSpinIndexSetupMinLength
			// 
			this.barEditItemSpinIndexSetupMinLength.Caption = "Minimum Length:";
			this.barEditItemSpinIndexSetupMinLength.Edit = this.repositoryItemSpinEditIndexSetupMinLength;
			this.barEditItemSpinIndexSetupMinLength.Id = 360;
			this.barEditItemSpinIndexSetupMinLength.Name = "barEditItemSpinIndexSetupMinLength";
			// 
			// barEditItemSpinPageSeparationCounter
			// 
			this.barEditItemSpinPageSeparationCounter.Caption = "Pages:";
			this.barEditItemSpinPageSeparationCounter.Edit = this.repositoryItemSpinEditPageSeparationCounter;
			this.barEditItemSpinPageSeparationCounter.Id = 361;
			this.barEditItemSpinPageSeparationCounter.Name = "barEditItemSpinPageSeparationCounter";
			// 
			// barEditItemSpinScanSettingsBlPageContentSensitivity
			// 
			this.barEditItemSpinScanSettingsBlPageContentSensitivity.Caption = "";
			this.barEditItemSpinScanSettingsBlPageContentSensitivity.Edit = this.repositoryItemSpinEditScanSettingsBlPageContentSensitivity;
			this.barEditItemSpinScanSettingsBlPageContentSensitivity.Id = 362;
			this.barEditItemSpinScanSettingsBlPageContentSensitivity.Name = "barEditItemSpinScanSettingsBlPageContentSensitivity";
			// 
			// barEditItemSpinScanSettingsFeedModeTimeOut
			// 
			this.barEditItemSpinScanSettingsFeedModeTimeOut.Caption = "";
			this.barEditItemSpinScanSettingsFeedModeTimeOut.Edit = this.repositoryItemSpinEditScanSettingsFeedModeTimeOut;
			this.barEditItemSpinScanSettingsFeedModeTimeOut.Id = 363;
			this.barEditItemSpinScanSettingsFeedModeTimeOut.Name = "barEditItemSpinScanSettingsFeedModeTimeOut";
			// 
			// barEditItemStatusBarOperationProgress
			// 
			this.barEditItemStatusBarOperationProgress.Caption = "";
			this.barEditItemStatusBarOperationProgress.Edit = this.repositoryItemProgressBarStatusBarOperationProgress;
			this.barEditItemStatusBarOperationProgress.Id = 364;
			this.barEditItemStatusBarOperationProgress.Name = "barEditItemStatusBarOperationProgress";
			// 
			// barEditItemTrackBarImageZoomScale
			// 
			this.barEditItemTrackBarImageZoomScale.Caption = "";
			this.barEditItemTrackBarImageZoomScale.Edit = this.repositoryItemTrackBarImageZoomScale;
			this.barEditItemTrackBarImageZoomScale.Id = 365;
			this.barEditItemTrackBarImageZoomScale.Name = "barEditItemTrackBarImageZoomScale";
			// 
			// barEditItemTrackBarVRSColorCorrectionsSmoothingLevel
			// 
			this.barEditItemTrackBarVRSColorCorrectionsSmoothingLevel.Caption = "Smoothing Level:";
			this.barEditItemTrackBarVRSColorCorrectionsSmoothingLevel.Edit = this.repositoryItemTrackBarVRSColorCorrectionsSmoothingLevel;
			this.barEditItemTrackBarVRSColorCorrectionsSmoothingLevel.Id = 366;
			this.barEditItemTrackBarVRSColorCorrectionsSmoothingLevel.Name = "barEditItemTrackBarVRSColorCorrectionsSmoothingLevel";
			// 
			// barEditItemTrackBarVRSColorScanColorSensitivity
			// 
			this.barEditItemTrackBarVRSColorScanColorSensitivity.Caption = "Color Sensitivity:";
			this.barEditItemTrackBarVRSColorScanColorSensitivity.Edit = this.repositoryItemTrackBarVRSColorScanColorSensitivity;
			this.barEditItemTrackBarVRSColorScanColorSensitivity.Id = 367;
			this.barEditItemTrackBarVRSColorScanColorSensitivity.Name = "barEditItemTrackBarVRSColorScanColorSensitivity";
			// 
			// barEditItemTrackBarVRSColorScanSmallColorSensitivity
			// 
			this.barEditItemTrackBarVRSColorScanSmallColorSensitivity.Caption = "Small Color Sensitivity:";
			this.barEditItemTrackBarVRSColorScanSmallColorSensitivity.Edit = this.repositoryItemTrackBarVRSColorScanSmallColorSensitivity;
			this.barEditItemTrackBarVRSColorScanSmallColorSensitivity.Id = 368;
			this.barEditItemTrackBarVRSColorScanSmallColorSensitivity.Name = "barEditItemTrackBarVRSColorScanSmallColorSensitivity";
			// 
			// barEditItemTrackBarVRSColorScanSmoothingLevel
			// 
			this.barEditItemTrackBarVRSColorScanSmoothingLevel.Caption = "Smoothing Level:";
			this.barEditItemTrackBarVRSColorScanSmoothingLevel.Edit = this.repositoryItemTrackBarVRSColorScanSmoothingLevel;
			this.barEditItemTrackBarVRSColorScanSmoothingLevel.Id = 369;
			this.barEditItemTrackBarVRSColorScanSmoothingLevel.Name = "barEditItemTrackBarVRSColorScanSmoothingLevel";
			// 
			// barEditItemTrackBarVRSCorrectionsAdvancedContrast
			// 
			this.barEditItemTrackBarVRSCorrectionsAdvancedContrast.Caption = "Advanced Contrast:";
			this.barEditItemTrackBarVRSCorrectionsAdvancedContrast.Edit = this.repositoryItemTrackBarVRSCorrectionsAdvancedContrast;
			this.barEditItemTrackBarVRSCorrectionsAdvancedContrast.Id = 370;
			this.barEditItemTrackBarVRSCorrectionsAdvancedContrast.Name = "barEditItemTrackBarVRSCorrectionsAdvancedContrast";
			// 
			// barEditItemTrackBarVRSCorrectionsBrightness
			// 
			this.barEditItemTrackBarVRSCorrectionsBrightness.Caption = "Brightness:";
			this.barEditItemTrackBarVRSCorrectionsBrightness.Edit = this.repositoryItemTrackBarVRSCorrectionsBrightness;
			this.barEditItemTrackBarVRSCorrectionsBrightness.Id = 371;
			this.barEditItemTrackBarVRSCorrectionsBrightness.Name = "barEditItemTrackBarVRSCorrectionsBrightness";
			// 
			// barEditItemTrackBarVRSCorrectionsContrast
			// 
			this.barEditItemTrackBarVRSCorrectionsContrast.Caption = "Contrast:";
			this.barEditItemTrackBarVRSCorrectionsContrast.Edit = this.repositoryItemTrackBarVRSCorrectionsContrast;
			this.barEditItemTrackBarVRSCorrectionsContrast.Id = 372;
			this.barEditItemTrackBarVRSCorrectionsContrast.Name = "barEditItemTrackBarVRSCorrectionsContrast";
			// 
			// barEditItemTrackBarVRSCorrectionsDeSpeckle
			// 
			this.barEditItemTrackBarVRSCorrectionsDeSpeckle.Caption = "";
			this.barEditItemTrackBarVRSCorrectionsDeSpeckle.Edit = this.repositoryItemTrackBarVRSCorrectionsDeSpeckle;
			this.barEditItemTrackBarVRSCorrectionsDeSpeckle.Id = 373;
			this.barEditItemTrackBarVRSCorrectionsDeSpeckle.Name = "barEditItemTrackBarVRSCorrectionsDeSpeckle";
			// 
			// barEditItemTrackBarVRSCorrectionsGamma
			// 
			this.barEditItemTrackBarVRSCorrectionsGamma.Caption = "Gamma:";
			this.barEditItemTrackBarVRSCorrectionsGamma.Edit = this.repositoryItemTrackBarVRSCorrectionsGamma;
			this.barEditItemTrackBarVRSCorrectionsGamma.Id = 374;
			this.barEditItemTrackBarVRSCorrectionsGamma.Name = "barEditItemTrackBarVRSCorrectionsGamma";
			// 
			// barEditItemTrackBarVRSCorrectionsHalftoneDensity
			// 
			this.barEditItemTrackBarVRSCorrectionsHalftoneDensity.Caption = "Halftone Density:";
			this.barEditItemTrackBarVRSCorrectionsHalftoneDensity.Edit = this.repositoryItemTrackBarVRSCorrectionsHalftoneDensity;
			this.barEditItemTrackBarVRSCorrectionsHalftoneDensity.Id = 375;
			this.barEditItemTrackBarVRSCorrectionsHalftoneDensity.Name = "barEditItemTrackBarVRSCorrectionsHalftoneDensity";
			// 
			// barEditItemTrackBarVRSCorrectionsThickness
			// 
			this.barEditItemTrackBarVRSCorrectionsThickness.Caption = "";
			this.barEditItemTrackBarVRSCorrectionsThickness.Edit = this.repositoryItemTrackBarVRSCorrectionsThickness;
			this.barEditItemTrackBarVRSCorrectionsThickness.Id = 376;
			this.barEditItemTrackBarVRSCorrectionsThickness.Name = "barEditItemTrackBarVRSCorrectionsThickness";
			// 
			// barEditItemTrackBarVRSRotateFullDegrees
			// 
			this.barEditItemTrackBarVRSRotateFullDegrees.Caption = "Degrees:";
			this.barEditItemTrackBarVRSRotateFullDegrees.Edit = this.repositoryItemTrackBarVRSRotateFullDegrees;
			this.barEditItemTrackBarVRSRotateFullDegrees.Id = 377;
			this.barEditItemTrackBarVRSRotateFullDegrees.Name = "barEditItemTrackBarVRSRotateFullDegrees";
			// 
			// barEditItemTrackBarVRSRotateTenthsofDegrees
			// 
			this.barEditItemTrackBarVRSRotateTenthsofDegrees.Caption = "Tenths:";
			this.barEditItemTrackBarVRSRotateTenthsofDegrees.Edit = this.repositoryItemTrackBarVRSRotateTenthsofDegrees;
			this.barEditItemTrackBarVRSRotateTenthsofDegrees.Id = 378;
			this.barEditItemTrackBarVRSRotateTenthsofDegrees.Name = "barEditItemTrackBarVRSRotateTenthsofDegrees";
			// 
			// barEditItemTrackBarVRSScanAdvancedContrast
			// 
			this.barEditItemTrackBarVRSScanAdvancedContrast.Caption = "Advanced Contrast:";
			this.barEditItemTrackBarVRSScanAdvancedContrast.Edit = this.repositoryItemTrackBarVRSScanAdvancedContrast;
			this.barEditItemTrackBarVRSScanAdvancedContrast.Id = 379;
			this.barEditItemTrackBarVRSScanAdvancedContrast.Name = "barEditItemTrackBarVRSScanAdvancedContrast";
			// 
			// barEditItemTrackBarVRSScanBrightness
			// 
			this.barEditItemTrackBarVRSScanBrightness.Caption = "Brightness:";
			this.barEditItemTrackBarVRSScanBrightness.Edit = this.repositoryItemTrackBarVRSScanBrightness;
			this.barEditItemTrackBarVRSScanBrightness.Id = 380;
			this.barEditItemTrackBarVRSScanBrightness.Name = "barEditItemTrackBarVRSScanBrightness";
			// 
			// barEditItemTrackBarVRSScanContrast
			// 
			this.barEditItemTrackBarVRSScanContrast.Caption = "Contrast:";
			this.barEditItemTrackBarVRSScanContrast.Edit = this.repositoryItemTrackBarVRSScanContrast;
			this.barEditItemTrackBarVRSScanContrast.Id = 381;
			this.barEditItemTrackBarVRSScanContrast.Name = "barEditItemTrackBarVRSScanContrast";
			// 
			// barEditItemTrackBarVRSScanDeSpeckle
			// 
			this.barEditItemTrackBarVRSScanDeSpeckle.Caption = "";
			this.barEditItemTrackBarVRSScanDeSpeckle.Edit = this.repositoryItemTrackBarVRSScanDeSpeckle;
			this.barEditItemTrackBarVRSScanDeSpeckle.Id = 382;
			this.barEditItemTrackBarVRSScanDeSpeckle.Name = "barEditItemTrackBarVRSScanDeSpeckle";
			// 
			// barEditItemTrackBarVRSScanGamma
			// 
			this.barEditItemTrackBarVRSScanGamma.Caption = "Gamma:";
			this.barEditItemTrackBarVRSScanGamma.Edit = this.repositoryItemTrackBarVRSScanGamma;
			this.barEditItemTrackBarVRSScanGamma.Id = 383;
			this.barEditItemTrackBarVRSScanGamma.Name = "barEditItemTrackBarVRSScanGamma";
			// 
			// barEditItemTrackBarVRSScanHalftoneDensity
			// 
			this.barEditItemTrackBarVRSScanHalftoneDensity.Caption = "Halftone Density:";
			this.barEditItemTrackBarVRSScanHalftoneDensity.Edit = this.repositoryItemTrackBarVRSScanHalftoneDensity;
			this.barEditItemTrackBarVRSScanHalftoneDensity.Id = 384;
			this.barEditItemTrackBarVRSScanHalftoneDensity.Name = "barEditItemTrackBarVRSScanHalftoneDensity";
			// 
			// barEditItemTrackBarVRSScanThickness
			// 
			this.barEditItemTrackBarVRSScanThickness.Caption = "";
			this.barEditItemTrackBarVRSScanThickness.Edit = this.repositoryItemTrackBarVRSScanThickness;
			this.barEditItemTrackBarVRSScanThickness.Id = 385;
			this.barEditItemTrackBarVRSScanThickness.Name = "barEditItemTrackBarVRSScanThickness";
			// 
			// barListItemMRUJobs
			// 
			this.barListItemMRUJobs.Caption = "Recent Jobs";
			this.barListItemMRUJobs.Id = 386;
			this.barListItemMRUJobs.Name = "barListItemMRUJobs";
			// 
			// barStaticItemBarCodeSeparationOnWarningLine1
			// 
			this.barStaticItemBarCodeSeparationOnWarningLine1.Caption = "Bar code separation is on:";
			this.barStaticItemBarCodeSeparationOnWarningLine1.Id = 387;
			this.barStaticItemBarCodeSeparationOnWarningLine1.Name = "barStaticItemBarCodeSeparationOnWarningLine1";
			// 
			// barStaticItemBarCodeSeparationOnWarningLine2
			// 
			this.barStaticItemBarCodeSeparationOnWarningLine2.Caption = "documents are split at bar codes.";
			this.barStaticItemBarCodeSeparationOnWarningLine2.Id = 388;
			this.barStaticItemBarCodeSeparationOnWarningLine2.Name = "barStaticItemBarCodeSeparationOnWarningLine2";
			// 
			// barStaticItemBarCodesTutorial
			// 
			this.barStaticItemBarCodesTutorial.Caption = "Bar Codes Tutorial";
			this.barStaticItemBarCodesTutorial.Id = 389;
			this.barStaticItemBarCodesTutorial.Name = "barStaticItemBarCodesTutorial";
			// 
			// barStaticItemBarCodesTutorial1
			// 
			this.barStaticItemBarCodesTutorial1.Caption = "Step 1";
			this.barStaticItemBarCodesTutorial1.Id = 390;
			this.barStaticItemBarCodesTutorial1.Name = "barStaticItemBarCodesTutorial1";
			// 
			// barStaticItemBarCodesTutorial2
			// 
			this.barStaticItemBarCodesTutorial2.Caption = "Step 2";
			this.barStaticItemBarCodesTutorial2.Id = 391;
			this.barStaticItemBarCodesTutorial2.Name = "barStaticItemBarCodesTutorial2";
			// 
			// barStaticItemBarCodesTutorial3
			// 
			this.barStaticItemBarCodesTutorial3.Caption = "Step 3";
			this.barStaticItemBarCodesTutorial3.Id = 392;
			this.barStaticItemBarCodesTutorial3.Name = "barStaticItemBarCodesTutorial3";
			// 
			// barStaticItemDocumentCount
			// 
			this.barStaticItemDocumentCount.Caption = "Documents: 0";
			this.barStaticItemDocumentCount.Id = 393;
			this.barStaticItemDocumentCount.Name = "barStaticItemDocumentCount";
			// 
			// barStaticItemDummyIndexField
			// 
			this.barStaticItemDummyIndexField.Caption = "";
			this.barStaticItemDummyIndexField.Id = 394;
			this.barStaticItemDummyIndexField.Name = "barStaticItemDummyIndexField";
			// 
			// barStaticItemDummyIndexFields
			// 
			this.barStaticItemDummyIndexFields.Caption = "";
			this.barStaticItemDummyIndexFields.Id = 395;
			this.barStaticItemDummyIndexFields.Name = "barStaticItemDummyIndexFields";
			// 
			// barStaticItemImageZoomScale
			// 
			this.barStaticItemImageZoomScale.Caption = "100%";
			this.barStaticItemImageZoomScale.Id = 396;
			this.barStaticItemImageZoomScale.Name = "barStaticItemImageZoomScale";
			// 
			// barStaticItemMultifeedSensitivity
			// 
			this.barStaticItemMultifeedSensitivity.Caption = "High";
			this.barStaticItemMultifeedSensitivity.Id = 397;
			this.barStaticItemMultifeedSensitivity.Name = "barStaticItemMultifeedSensitivity";
			// 
			// barStaticItemMultifeedSensitivityLabel
			// 
			this.barStaticItemMultifeedSensitivityLabel.Caption = "Low";
			this.barStaticItemMultifeedSensitivityLabel.Id = 398;
			this.barStaticItemMultifeedSensitivityLabel.Name = "barStaticItemMultifeedSensitivityLabel";
			// 
			// barStaticItemScanSettingsDummyOrientation
			// 
			this.barStaticItemScanSettingsDummyOrientation.Caption = "";
			this.barStaticItemScanSettingsDummyOrientation.Id = 399;
			this.barStaticItemScanSettingsDummyOrientation.Name = "barStaticItemScanSettingsDummyOrientation";
			// 
			// barStaticItemScanSettingsNoiseLevelLabel
			// 
			this.barStaticItemScanSettingsNoiseLevelLabel.Caption = "Noise Level";
			this.barStaticItemScanSettingsNoiseLevelLabel.Id = 400;
			this.barStaticItemScanSettingsNoiseLevelLabel.Name = "barStaticItemScanSettingsNoiseLevelLabel";
			// 
			// barStaticItemScanSettingsScannerModel
			// 
			this.barStaticItemScanSettingsScannerModel.Caption = "Scanner Model";
			this.barStaticItemScanSettingsScannerModel.Id = 401;
			this.barStaticItemScanSettingsScannerModel.Name = "barStaticItemScanSettingsScannerModel";
			// 
			// barStaticItemStatusBarAutoStatusText
			// 
			this.barStaticItemStatusBarAutoStatusText.Caption = "";
			this.barStaticItemStatusBarAutoStatusText.Id = 402;
			this.barStaticItemStatusBarAutoStatusText.Name = "barStaticItemStatusBarAutoStatusText";
			// 
			// barStaticItemStatusBarOperation
			// 
			this.barStaticItemStatusBarOperation.Caption = "Ready";
			this.barStaticItemStatusBarOperation.Id = 403;
			this.barStaticItemStatusBarOperation.Name = "barStaticItemStatusBarOperation";
			// 
			// barStaticItemTotalImageCount
			// 
			this.barStaticItemTotalImageCount.Caption = "Images: 0";
			this.barStaticItemTotalImageCount.Id = 404;
			this.barStaticItemTotalImageCount.Name = "barStaticItemTotalImageCount";
			// 
			// barStaticItemTrappedImageCount
			// 
			this.barStaticItemTrappedImageCount.Caption = "Trapped: 0";
			this.barStaticItemTrappedImageCount.Id = 405;
			this.barStaticItemTrappedImageCount.Name = "barStaticItemTrappedImageCount";
			// 
			// barStaticItemVRSColorCorrectionsSmoothingHigh
			// 
			this.barStaticItemVRSColorCorrectionsSmoothingHigh.Caption = "High";
			this.barStaticItemVRSColorCorrectionsSmoothingHigh.Id = 406;
			this.barStaticItemVRSColorCorrectionsSmoothingHigh.Name = "barStaticItemVRSColorCorrectionsSmoothingHigh";
			// 
			// barStaticItemVRSColorScanLotsClr
			// 
			this.barStaticItemVRSColorScanLotsClr.Caption = "Lots of Color";
			this.barStaticItemVRSColorScanLotsClr.Id = 407;
			this.barStaticItemVRSColorScanLotsClr.Name = "barStaticItemVRSColorScanLotsClr";
			// 
			// barStaticItemVRSColorScanSmallColor
			// 
			this.barStaticItemVRSColorScanSmallColor.Caption = "Small Color";
			this.barStaticItemVRSColorScanSmallColor.Id = 408;
			this.barStaticItemVRSColorScanSmallColor.Name = "barStaticItemVRSColorScanSmallColor";
			// 
			// barStaticItemVRSColorScanSmoothingHigh
			// 
			this.barStaticItemVRSColorScanSmoothingHigh.Caption = "High";
			this.barStaticItemVRSColorScanSmoothingHigh.Id = 409;
			this.barStaticItemVRSColorScanSmoothingHigh.Name = "barStaticItemVRSColorScanSmoothingHigh";
			// 
			// barStaticItemVRSCorrectionsAdvancedClarity
			// 
			this.barStaticItemVRSCorrectionsAdvancedClarity.Caption = "Advanced Clarity";
			this.barStaticItemVRSCorrectionsAdvancedClarity.Id = 410;
			this.barStaticItemVRSCorrectionsAdvancedClarity.Name = "barStaticItemVRSCorrectionsAdvancedClarity";
			// 
			// barStaticItemVRSCorrectionsDeSpeckle
			// 
			this.barStaticItemVRSCorrectionsDeSpeckle.Caption = "Despeckle";
			this.barStaticItemVRSCorrectionsDeSpeckle.Id = 411;
			this.barStaticItemVRSCorrectionsDeSpeckle.Name = "barStaticItemVRSCorrectionsDeSpeckle";
			// 
			// barStaticItemVRSCorrectionsThick
			// 
			this.barStaticItemVRSCorrectionsThick.Caption = "Thickness";
			this.barStaticItemVRSCorrectionsThick.Id = 412;
			this.barStaticItemVRSCorrectionsThick.Name = "barStaticItemVRSCorrectionsThick";
			// 
			// barStaticItemVRSScanAdvancedClarity
			// 
			this.barStaticItemVRSScanAdvancedClarity.Caption = "Advanced Clarity";
			this.barStaticItemVRSScanAdvancedClarity.Id = 413;
			this.barStaticItemVRSScanAdvancedClarity.Name = "barStaticItemVRSScanAdvancedClarity";
			// 
			// barStaticItemVRSScanDeSpeckle
			// 
			this.barStaticItemVRSScanDeSpeckle.Caption = "Despeckle";
			this.barStaticItemVRSScanDeSpeckle.Id = 414;
			this.barStaticItemVRSScanDeSpeckle.Name = "barStaticItemVRSScanDeSpeckle";
			// 
			// barStaticItemVRSScanThick
			// 
			this.barStaticItemVRSScanThick.Caption = "Thickness";
			this.barStaticItemVRSScanThick.Id = 415;
			this.barStaticItemVRSScanThick.Name = "barStaticItemVRSScanThick";
			// 
			// barSubItemApplicationMenuDelete
			// 
			this.barSubItemApplicationMenuDelete.Caption = "Delete";
			this.barSubItemApplicationMenuDelete.Id = 416;
			this.barSubItemApplicationMenuDelete.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteJob),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteJobTemplate)});
			this.barSubItemApplicationMenuDelete.Name = "barSubItemApplicationMenuDelete";
			// 
			// barSubItemApplicationMenuExport
			// 
			this.barSubItemApplicationMenuExport.Caption = "Export";
			this.barSubItemApplicationMenuExport.Id = 417;
			this.barSubItemApplicationMenuExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportJob),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportScannerProfiles)});
			this.barSubItemApplicationMenuExport.Name = "barSubItemApplicationMenuExport";
			// 
			// barSubItemApplicationMenuImport
			// 
			this.barSubItemApplicationMenuImport.Caption = "Import";
			this.barSubItemApplicationMenuImport.Id = 418;
			this.barSubItemApplicationMenuImport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportJob),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportScannerProfiles)});
			this.barSubItemApplicationMenuImport.Name = "barSubItemApplicationMenuImport";
			// 
			// barSubItemApplicationMenuNew
			// 
			this.barSubItemApplicationMenuNew.Caption = "New";
			this.barSubItemApplicationMenuNew.Id = 419;
			this.barSubItemApplicationMenuNew.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNewJob)});
			this.barSubItemApplicationMenuNew.Name = "barSubItemApplicationMenuNew";
			// 
			// barSubItemApplicationMenuOpen
			// 
			this.barSubItemApplicationMenuOpen.Caption = "Open";
			this.barSubItemApplicationMenuOpen.Id = 420;
			this.barSubItemApplicationMenuOpen.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOpenJob),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemMRUJobs)});
			this.barSubItemApplicationMenuOpen.Name = "barSubItemApplicationMenuOpen";
			// 
			// barSubItemApplicationMenuSave
			// 
			this.barSubItemApplicationMenuSave.Caption = "Save";
			this.barSubItemApplicationMenuSave.Id = 421;
			this.barSubItemApplicationMenuSave.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSaveJobAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSaveJobAsTemplate)});
			this.barSubItemApplicationMenuSave.Name = "barSubItemApplicationMenuSave";
			// 
			// barSubItemAutoResolve
			// 
			this.barSubItemAutoResolve.Caption = "Auto Resolve";
			this.barSubItemAutoResolve.Id = 422;
			this.barSubItemAutoResolve.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemPaperjam),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemOutofpaper),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemMultifeed),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemCorverOpen)});
			this.barSubItemAutoResolve.Name = "barSubItemAutoResolve";
			// 
			// barSubItemDocumentSeparationBlankSensitivity
			// 
			this.barSubItemDocumentSeparationBlankSensitivity.Caption = "Blank Sensitivity";
			this.barSubItemDocumentSeparationBlankSensitivity.Id = 423;
			this.barSubItemDocumentSeparationBlankSensitivity.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBlankSensitivityVeryBlank),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBlankSensitivityBlank),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBlankSensitivityNormal),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBlankSensitivityNoisy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBlankSensitivityVeryNoisy)});
			this.barSubItemDocumentSeparationBlankSensitivity.Name = "barSubItemDocumentSeparationBlankSensitivity";
			// 
			// barSubItemDocumentSeparationBlankSheetSettings
			// 
			this.barSubItemDocumentSeparationBlankSheetSettings.Caption = "Blank Sheet Settings";
			this.barSubItemDocumentSeparationBlankSheetSettings.Id = 424;
			this.barSubItemDocumentSeparationBlankSheetSettings.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemDocumentSeparationBlankSensitivity),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBlankSensitivityOnlyCheckBackSides)});
			this.barSubItemDocumentSeparationBlankSheetSettings.Name = "barSubItemDocumentSeparationBlankSheetSettings";
			// 
			// barSubItemDocumentSeparationPatchCodeSettings
			// 
			this.barSubItemDocumentSeparationPatchCodeSettings.Caption = "Patch Code Settings";
			this.barSubItemDocumentSeparationPatchCodeSettings.Id = 425;
			this.barSubItemDocumentSeparationPatchCodeSettings.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDocumentSeparationPatchII),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDocumentSeparationPatchIII),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDocumentSeparationPatchT),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemDocumentSeparationDeletePatchCodeSeparator, true)});
			this.barSubItemDocumentSeparationPatchCodeSettings.Name = "barSubItemDocumentSeparationPatchCodeSettings";
			// 
			// barSubItemDocumentSeperationBarcodeType
			// 
			this.barSubItemDocumentSeperationBarcodeType.Caption = "Bar Code Type";
			this.barSubItemDocumentSeperationBarcodeType.Id = 426;
			this.barSubItemDocumentSeperationBarcodeType.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCode39DS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCode93DS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeCode128DS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeCodabarDS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeInterleaved25DS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeEANDS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeUPCADS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeUPCEDS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodePostNetDS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodePDF417DS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeDataMatrixDS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeQRDS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeAztecDS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeMaxiCodeDS)});
			this.barSubItemDocumentSeperationBarcodeType.Name = "barSubItemDocumentSeperationBarcodeType";
			// 
			// barSubItemImprintingAnnotationBackground
			// 
			this.barSubItemImprintingAnnotationBackground.Caption = "Background";
			this.barSubItemImprintingAnnotationBackground.Id = 427;
			this.barSubItemImprintingAnnotationBackground.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationTransparent),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationWhite)});
			this.barSubItemImprintingAnnotationBackground.Name = "barSubItemImprintingAnnotationBackground";
			// 
			// barSubItemImprintingAnnotationFontType
			// 
			this.barSubItemImprintingAnnotationFontType.Caption = "Font Type";
			this.barSubItemImprintingAnnotationFontType.Id = 428;
			this.barSubItemImprintingAnnotationFontType.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationSerif),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationSansSerif)});
			this.barSubItemImprintingAnnotationFontType.Name = "barSubItemImprintingAnnotationFontType";
			// 
			// barSubItemImprintingAnnotationTextOrientation
			// 
			this.barSubItemImprintingAnnotationTextOrientation.Caption = "Annotation Orientation";
			this.barSubItemImprintingAnnotationTextOrientation.Id = 429;
			this.barSubItemImprintingAnnotationTextOrientation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationHorizontalUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationHorizontalDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationHorizontalLeft),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationHorizontalRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationVerticalUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationVerticalDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationVerticalLeft),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingAnnotationVerticalRight)});
			this.barSubItemImprintingAnnotationTextOrientation.Name = "barSubItemImprintingAnnotationTextOrientation";
			// 
			// barSubItemImprintingCounterSetup
			// 
			this.barSubItemImprintingCounterSetup.Caption = "Counter";
			this.barSubItemImprintingCounterSetup.Id = 430;
			this.barSubItemImprintingCounterSetup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemImprintingStartNumber),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemImprintingCounterStepNumber),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemImprintingCounterLength),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingCounterWithLeadingZeroes, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingCounterWithLeadingSpaces),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingIncrementCounterAcrossBatches)});
			this.barSubItemImprintingCounterSetup.Name = "barSubItemImprintingCounterSetup";
			// 
			// barSubItemImprintingStringSetup
			// 
			this.barSubItemImprintingStringSetup.Caption = "Imprint String";
			this.barSubItemImprintingStringSetup.Id = 431;
			this.barSubItemImprintingStringSetup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemImprintingString),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingUserText, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingUserName),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingJobName),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingBatchName),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingCounter),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingYYYYMMDD, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingYYMMDD),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingMMDDYY),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingDDMMMYYYY),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingHHMM, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingHHMMSS)});
			this.barSubItemImprintingStringSetup.Name = "barSubItemImprintingStringSetup";
			// 
			// barSubItemImprintingTextOrientation
			// 
			this.barSubItemImprintingTextOrientation.Caption = "Text Orientation";
			this.barSubItemImprintingTextOrientation.Id = 432;
			this.barSubItemImprintingTextOrientation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingLeft),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImprintingRight)});
			this.barSubItemImprintingTextOrientation.Name = "barSubItemImprintingTextOrientation";
			// 
			// barSubItemIndexFieldFormatSetup
			// 
			this.barSubItemIndexFieldFormatSetup.Caption = "Format Setup";
			this.barSubItemIndexFieldFormatSetup.Id = 433;
			this.barSubItemIndexFieldFormatSetup.Name = "barSubItemIndexFieldFormatSetup";
			// 
			// barSubItemIndexSetupBarCodeFormat
			// 
			this.barSubItemIndexSetupBarCodeFormat.Caption = "Bar Code Format";
			this.barSubItemIndexSetupBarCodeFormat.Id = 434;
			this.barSubItemIndexSetupBarCodeFormat.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemIndexSetupBarCodeFormat),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemIndexSetupBarCodeFormatDates, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemIndexSetupBarCodeFormatTime)});
			this.barSubItemIndexSetupBarCodeFormat.Name = "barSubItemIndexSetupBarCodeFormat";
			// 
			// barSubItemIndexSetupBarCodeFormatDates
			// 
			this.barSubItemIndexSetupBarCodeFormatDates.Caption = "Dates";
			this.barSubItemIndexSetupBarCodeFormatDates.Id = 435;
			this.barSubItemIndexSetupBarCodeFormatDates.Name = "barSubItemIndexSetupBarCodeFormatDates";
			// 
			// barSubItemIndexSetupBarCodeFormatTime
			// 
			this.barSubItemIndexSetupBarCodeFormatTime.Caption = "Time";
			this.barSubItemIndexSetupBarCodeFormatTime.Id = 436;
			this.barSubItemIndexSetupBarCodeFormatTime.Name = "barSubItemIndexSetupBarCodeFormatTime";
			// 
			// barSubItemIndexSetupBarCodeType
			// 
			this.barSubItemIndexSetupBarCodeType.Caption = "Bar Code Type";
			this.barSubItemIndexSetupBarCodeType.Id = 437;
			this.barSubItemIndexSetupBarCodeType.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCode39),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCode93),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeCode128),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeCodabar),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeInterleaved25),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeEAN),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeUPCA),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeUPCE),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodePostNet),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodePDF417),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeDataMatrix),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeQR),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeAztec),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBarCodeMaxiCode)});
			this.barSubItemIndexSetupBarCodeType.Name = "barSubItemIndexSetupBarCodeType";
			// 
			// barSubItemIndexSetupDefaultBarCodeTypes
			// 
			this.barSubItemIndexSetupDefaultBarCodeTypes.Caption = "Bar Code Types";
			this.barSubItemIndexSetupDefaultBarCodeTypes.Id = 438;
			this.barSubItemIndexSetupDefaultBarCodeTypes.Name = "barSubItemIndexSetupDefaultBarCodeTypes";
			// 
			// barSubItemIndexSetupDefaultBarCodes
			// 
			this.barSubItemIndexSetupDefaultBarCodes.Caption = "Bar Codes";
			this.barSubItemIndexSetupDefaultBarCodes.Id = 439;
			this.barSubItemIndexSetupDefaultBarCodes.Name = "barSubItemIndexSetupDefaultBarCodes";
			// 
			// barSubItemIndexSetupDefaultDates
			// 
			this.barSubItemIndexSetupDefaultDates.Caption = "Dates";
			this.barSubItemIndexSetupDefaultDates.Id = 440;
			this.barSubItemIndexSetupDefaultDates.Name = "barSubItemIndexSetupDefaultDates";
			// 
			// barSubItemIndexSetupDefaultDocumentNumbers
			// 
			this.barSubItemIndexSetupDefaultDocumentNumbers.Caption = "Document Numbers";
			this.barSubItemIndexSetupDefaultDocumentNumbers.Id = 441;
			this.barSubItemIndexSetupDefaultDocumentNumbers.Name = "barSubItemIndexSetupDefaultDocumentNumbers";
			// 
			// barSubItemIndexSetupDefaultImprintedValues
			// 
			this.barSubItemIndexSetupDefaultImprintedValues.Caption = "Imprinted Values";
			this.barSubItemIndexSetupDefaultImprintedValues.Id = 442;
			this.barSubItemIndexSetupDefaultImprintedValues.Name = "barSubItemIndexSetupDefaultImprintedValues";
			// 
			// barSubItemIndexSetupDefaultOdbc
			// 
			this.barSubItemIndexSetupDefaultOdbc.Caption = "ODBC Lookup";
			this.barSubItemIndexSetupDefaultOdbc.Id = 443;
			this.barSubItemIndexSetupDefaultOdbc.Name = "barSubItemIndexSetupDefaultOdbc";
			// 
			// barSubItemIndexSetupDefaultPageCounts
			// 
			this.barSubItemIndexSetupDefaultPageCounts.Caption = "Page Counts";
			this.barSubItemIndexSetupDefaultPageCounts.Id = 444;
			this.barSubItemIndexSetupDefaultPageCounts.Name = "barSubItemIndexSetupDefaultPageCounts";
			// 
			// barSubItemIndexSetupDefaultSetup
			// 
			this.barSubItemIndexSetupDefaultSetup.Caption = "Default Value";
			this.barSubItemIndexSetupDefaultSetup.Id = 445;
			this.barSubItemIndexSetupDefaultSetup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemIndexSetupDefaultImprintedValues),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemIndexSetupDefaultDocumentNumbers),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemIndexSetupDefaultPageCounts),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemIndexSetupDefaultDates),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemIndexSetupDefaultTimes),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemIndexSetupDefaultBarCodes),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemIndexSetupDefaultBarCodeTypes),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemIndexSetupDefaultOdbc)});
			this.barSubItemIndexSetupDefaultSetup.Name = "barSubItemIndexSetupDefaultSetup";
			// 
			// barSubItemIndexSetupDefaultTimes
			// 
			this.barSubItemIndexSetupDefaultTimes.Caption = "Times";
			this.barSubItemIndexSetupDefaultTimes.Id = 446;
			this.barSubItemIndexSetupDefaultTimes.Name = "barSubItemIndexSetupDefaultTimes";
			// 
			// barSubItemIndexSetupValidationDates
			// 
			this.barSubItemIndexSetupValidationDates.Caption = "Date Validation";
			this.barSubItemIndexSetupValidationDates.Id = 447;
			this.barSubItemIndexSetupValidationDates.Name = "barSubItemIndexSetupValidationDates";
			// 
			// barSubItemIndexSetupValidationTime
			// 
			this.barSubItemIndexSetupValidationTime.Caption = "Time Validation";
			this.barSubItemIndexSetupValidationTime.Id = 448;
			this.barSubItemIndexSetupValidationTime.Name = "barSubItemIndexSetupValidationTime";
			// 
			// barSubItemMRUJobs
			// 
			this.barSubItemMRUJobs.Caption = "Recent Jobs";
			this.barSubItemMRUJobs.Id = 449;
			this.barSubItemMRUJobs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barListItemMRUJobs)});
			this.barSubItemMRUJobs.Name = "barSubItemMRUJobs";
			// 
			// barSubItemMasterImageColorMode
			// 
			this.barSubItemMasterImageColorMode.Caption = "Master Image Color Mode";
			this.barSubItemMasterImageColorMode.Id = 450;
			this.barSubItemMasterImageColorMode.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMasterImageColorModeOff),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMasterImageColorModeGrayscale),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMasterImageColorModeColor)});
			this.barSubItemMasterImageColorMode.Name = "barSubItemMasterImageColorMode";
			// 
			// barSubItemPublish
			// 
			this.barSubItemPublish.Caption = "Publish";
			this.barSubItemPublish.Id = 451;
			this.barSubItemPublish.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPublishJob),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPublishJobAsTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPublishScanProfiles)});
			this.barSubItemPublish.Name = "barSubItemPublish";
			// 
			// barSubItemScanSettingsBackSideRotation
			// 
			this.barSubItemScanSettingsBackSideRotation.Caption = "Back Side Rotation";
			this.barSubItemScanSettingsBackSideRotation.Id = 452;
			this.barSubItemScanSettingsBackSideRotation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBackSideRotate000),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBackSideRotate090),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBackSideRotate180),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBackSideRotate270)});
			this.barSubItemScanSettingsBackSideRotation.Name = "barSubItemScanSettingsBackSideRotation";
			// 
			// barSubItemScanSettingsBlankPageDeleteSetup
			// 
			this.barSubItemScanSettingsBlankPageDeleteSetup.Caption = "Blank Page Setup";
			this.barSubItemScanSettingsBlankPageDeleteSetup.Id = 453;
			this.barSubItemScanSettingsBlankPageDeleteSetup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBlankSensitivityVeryBlank),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBlankSensitivityBlank),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBlankSensitivityNormal),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBlankSensitivityNoisy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsBlankSensitivityVeryNoisy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemScanSettingsNoiseLevelLabel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemSliderScanSettingsBlPageContentSensitivity),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemSpinScanSettingsBlPageContentSensitivity)});
			this.barSubItemScanSettingsBlankPageDeleteSetup.Name = "barSubItemScanSettingsBlankPageDeleteSetup";
			// 
			// barSubItemScanSettingsFeedMode
			// 
			this.barSubItemScanSettingsFeedMode.Caption = "Feed Mode";
			this.barSubItemScanSettingsFeedMode.Id = 454;
			this.barSubItemScanSettingsFeedMode.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsFeedModeUseSoftwareScanButtons),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsFeedModeUseScannerButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsFeedModeStartWhenFeedingPaper),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsFeedModeSheetbySheet),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemScanSettingsFeedModeFeedModeTimeOut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemSpinScanSettingsFeedModeTimeOut)});
			this.barSubItemScanSettingsFeedMode.Name = "barSubItemScanSettingsFeedMode";
			// 
			// barSubItemScanSettingsFeederSetup
			// 
			this.barSubItemScanSettingsFeederSetup.Caption = "Feeder Setup";
			this.barSubItemScanSettingsFeederSetup.Id = 455;
			this.barSubItemScanSettingsFeederSetup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsMultifeedDetect),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemScanSettingsMultifeedAction),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemMultifeedSensitivityLabel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemMultifeedSensitivity),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemMultifeedSensitivity)});
			this.barSubItemScanSettingsFeederSetup.Name = "barSubItemScanSettingsFeederSetup";
			// 
			// barSubItemScanSettingsFeederSpeed
			// 
			this.barSubItemScanSettingsFeederSpeed.Caption = "Feeder Speed";
			this.barSubItemScanSettingsFeederSpeed.Id = 456;
			this.barSubItemScanSettingsFeederSpeed.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsFastFeeding),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsSlowFeeding)});
			this.barSubItemScanSettingsFeederSpeed.Name = "barSubItemScanSettingsFeederSpeed";
			// 
			// barSubItemScanSettingsFrontSideRotation
			// 
			this.barSubItemScanSettingsFrontSideRotation.Caption = "Front Side Rotation";
			this.barSubItemScanSettingsFrontSideRotation.Id = 457;
			this.barSubItemScanSettingsFrontSideRotation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsFrontSideRotate000),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsFrontSideRotate090),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsFrontSideRotate180),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsFrontSideRotate270)});
			this.barSubItemScanSettingsFrontSideRotation.Name = "barSubItemScanSettingsFrontSideRotation";
			// 
			// barSubItemScanSettingsMaintenance
			// 
			this.barSubItemScanSettingsMaintenance.Caption = "Maintenance";
			this.barSubItemScanSettingsMaintenance.Id = 458;
			this.barSubItemScanSettingsMaintenance.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsCalibrateScanner),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsRestoreFactoryCalibration),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsCleanImprinter),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemScanSettingsCleanRollerCounter, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsResetCleanRollerCounter),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemScanSettingsReplaceRollerCounter, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsResetReplaceRollerCounter)});
			this.barSubItemScanSettingsMaintenance.Name = "barSubItemScanSettingsMaintenance";
			// 
			// barSubItemScanSettingsMultifeedAction
			// 
			this.barSubItemScanSettingsMultifeedAction.Caption = "Multifeed Action";
			this.barSubItemScanSettingsMultifeedAction.Id = 459;
			this.barSubItemScanSettingsMultifeedAction.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsMultifeedActionBeep),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsMultifeedActionStop)});
			this.barSubItemScanSettingsMultifeedAction.Name = "barSubItemScanSettingsMultifeedAction";
			// 
			// barSubItemScanSettingsSleepMode
			// 
			this.barSubItemScanSettingsSleepMode.Caption = "Sleep Mode";
			this.barSubItemScanSettingsSleepMode.Id = 460;
			this.barSubItemScanSettingsSleepMode.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsSleepModeOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsSleepModeOff),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemScanSettingsSleepModeTimeOut, true)});
			this.barSubItemScanSettingsSleepMode.Name = "barSubItemScanSettingsSleepMode";
			// 
			// barSubItemScanSettingsTextOrientationFront
			// 
			this.barSubItemScanSettingsTextOrientationFront.Caption = "Text Orientation (Front)";
			this.barSubItemScanSettingsTextOrientationFront.Id = 461;
			this.barSubItemScanSettingsTextOrientationFront.Name = "barSubItemScanSettingsTextOrientationFront";
			// 
			// barSubItemScannerInformation
			// 
			this.barSubItemScannerInformation.Caption = "Scanner Information";
			this.barSubItemScannerInformation.Id = 462;
			this.barSubItemScannerInformation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemScanSettingsScannerModel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScanSettingsSaveScannerInfo)});
			this.barSubItemScannerInformation.Name = "barSubItemScannerInformation";
			// 
			// skinRibbonGalleryBarItemMain
			// 
			this.skinRibbonGalleryBarItemMain.Caption = "Themes";
			this.skinRibbonGalleryBarItemMain.Id = 463;
			this.skinRibbonGalleryBarItemMain.Name = "skinRibbonGalleryBarItemMain";
			// 
			// repositoryItemCheckEditIndexFieldRequired
			// 
			this.repositoryItemCheckEditIndexFieldRequired.Caption = "Required";
			this.repositoryItemCheckEditIndexFieldRequired.Name = "repositoryItemCheckEditIndexFieldRequired";
			// 
			// repositoryItemCheckEditBackgroundExport
			// 
			this.repositoryItemCheckEditBackgroundExport.Caption = "Background Export";
			this.repositoryItemCheckEditBackgroundExport.Name = "repositoryItemCheckEditBackgroundExport";
			// 
			// repositoryItemCheckEditVRSColorScanIgnoreBackgrColor
			// 
			this.repositoryItemCheckEditVRSColorScanIgnoreBackgrColor.Caption = "Ignore Background Color";
			this.repositoryItemCheckEditVRSColorScanIgnoreBackgrColor.Name = "repositoryItemCheckEditVRSColorScanIgnoreBackgrColor";
			// 
			// repositoryItemCheckEditVRSCorrectionsAdvancedBrightness
			// 
			this.repositoryItemCheckEditVRSCorrectionsAdvancedBrightness.Caption = "Advanced Brightness";
			this.repositoryItemCheckEditVRSCorrectionsAdvancedBrightness.Name = "repositoryItemCheckEditVRSCorrectionsAdvancedBrightness";
			// 
			// repositoryItemCheckEditVRSCorrectionsAdvancedContrast
			// 
			this.repositoryItemCheckEditVRSCorrectionsAdvancedContrast.Caption = "Advanced Contrast";
			this.repositoryItemCheckEditVRSCorrectionsAdvancedContrast.Name = "repositoryItemCheckEditVRSCorrectionsAdvancedContrast";
			// 
			// repositoryItemCheckEditVRSScanAdvancedBrightness
			// 
			this.repositoryItemCheckEditVRSScanAdvancedBrightness.Caption = "Advanced Brightness";
			this.repositoryItemCheckEditVRSScanAdvancedBrightness.Name = "repositoryItemCheckEditVRSScanAdvancedBrightness";
			// 
			// repositoryItemCheckEditVRSScanAdvancedContrast
			// 
			this.repositoryItemCheckEditVRSScanAdvancedContrast.Caption = "Advanced Contrast";
			this.repositoryItemCheckEditVRSScanAdvancedContrast.Name = "repositoryItemCheckEditVRSScanAdvancedContrast";
			// 
			// repositoryItemCheckEditIndexSetupBarCodeAsPatch
			// 
			this.repositoryItemCheckEditIndexSetupBarCodeAsPatch.Caption = "Bar Code as Patch";
			this.repositoryItemCheckEditIndexSetupBarCodeAsPatch.Name = "repositoryItemCheckEditIndexSetupBarCodeAsPatch";
			// 
			// repositoryItemCheckEditIndexSetupRotateBasedonBarCode
			// 
			this.repositoryItemCheckEditIndexSetupRotateBasedonBarCode.Caption = "Rotate Based on Bar Code";
			this.repositoryItemCheckEditIndexSetupRotateBasedonBarCode.Name = "repositoryItemCheckEditIndexSetupRotateBasedonBarCode";
			// 
			// repositoryItemCheckEditIndexSetupShowInDocTitle
			// 
			this.repositoryItemCheckEditIndexSetupShowInDocTitle.Caption = "Show in Document Title";
			this.repositoryItemCheckEditIndexSetupShowInDocTitle.Name = "repositoryItemCheckEditIndexSetupShowInDocTitle";
			// 
			// repositoryItemCheckEditCreateNewBatchAfterExport
			// 
			this.repositoryItemCheckEditCreateNewBatchAfterExport.Caption = "New Batch after Export";
			this.repositoryItemCheckEditCreateNewBatchAfterExport.Name = "repositoryItemCheckEditCreateNewBatchAfterExport";
			// 
			// repositoryItemTextEditCurrentDocument
			// 
			this.repositoryItemTextEditCurrentDocument.Name = "repositoryItemTextEditCurrentDocument";
			// 
			// repositoryItemTextEditCurrentImageIndex
			// 
			this.repositoryItemTextEditCurrentImageIndex.Name = "repositoryItemTextEditCurrentImageIndex";
			// 
			// repositoryItemTextEditCurrentJob
			// 
			this.repositoryItemTextEditCurrentJob.Name = "repositoryItemTextEditCurrentJob";
			this.repositoryItemTextEditCurrentJob.ReadOnly = true;
			// 
			// repositoryItemComboBoxDefaultProfile
			// 
			this.repositoryItemComboBoxDefaultProfile.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxDefaultProfile.Name = "repositoryItemComboBoxDefaultProfile";
			this.repositoryItemComboBoxDefaultProfile.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemCheckEditDeleteBatchAfterExport
			// 
			this.repositoryItemCheckEditDeleteBatchAfterExport.Caption = "Delete Batch after Export";
			this.repositoryItemCheckEditDeleteBatchAfterExport.Name = "repositoryItemCheckEditDeleteBatchAfterExport";
			// 
			// repositoryItemCheckEditDeleteFirstPage
			// 
			this.repositoryItemCheckEditDeleteFirstPage.Caption = "Delete First Page";
			this.repositoryItemCheckEditDeleteFirstPage.Name = "repositoryItemCheckEditDeleteFirstPage";
			// 
			// repositoryItemCheckEditDocSeparationBarcodeWhenValueChanges
			// 
			this.repositoryItemCheckEditDocSeparationBarcodeWhenValueChanges.Caption = "When Value Changes";
			this.repositoryItemCheckEditDocSeparationBarcodeWhenValueChanges.Name = "repositoryItemCheckEditDocSeparationBarcodeWhenValueChanges";
			// 
			// repositoryItemSpinEditDocumentSeparationSheetCount
			// 
			this.repositoryItemSpinEditDocumentSeparationSheetCount.Name = "repositoryItemSpinEditDocumentSeparationSheetCount";
			// 
			// repositoryItemSpinEditGrayCompressionLevel
			// 
			this.repositoryItemSpinEditGrayCompressionLevel.Name = "repositoryItemSpinEditGrayCompressionLevel";
			// 
			// repositoryItemComboBoxImprintingAnnotationFontResolution
			// 
			this.repositoryItemComboBoxImprintingAnnotationFontResolution.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxImprintingAnnotationFontResolution.Name = "repositoryItemComboBoxImprintingAnnotationFontResolution";
			this.repositoryItemComboBoxImprintingAnnotationFontResolution.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemSpinEditImprintingAnnotationFontSize
			// 
			this.repositoryItemSpinEditImprintingAnnotationFontSize.Name = "repositoryItemSpinEditImprintingAnnotationFontSize";
			// 
			// repositoryItemSpinEditImprintingCounterLength
			// 
			this.repositoryItemSpinEditImprintingCounterLength.Name = "repositoryItemSpinEditImprintingCounterLength";
			// 
			// repositoryItemSpinEditImprintingCounterStepNumber
			// 
			this.repositoryItemSpinEditImprintingCounterStepNumber.Name = "repositoryItemSpinEditImprintingCounterStepNumber";
			// 
			// repositoryItemSpinEditImprintingOffset
			// 
			this.repositoryItemSpinEditImprintingOffset.Name = "repositoryItemSpinEditImprintingOffset";
			// 
			// repositoryItemSpinEditImprintingStartNumber
			// 
			this.repositoryItemSpinEditImprintingStartNumber.Name = "repositoryItemSpinEditImprintingStartNumber";
			// 
			// repositoryItemTextEditImprintingString
			// 
			this.repositoryItemTextEditImprintingString.Name = "repositoryItemTextEditImprintingString";
			// 
			// repositoryItemComboBoxIndexFieldFormat
			// 
			this.repositoryItemComboBoxIndexFieldFormat.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxIndexFieldFormat.Name = "repositoryItemComboBoxIndexFieldFormat";
			this.repositoryItemComboBoxIndexFieldFormat.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemCheckEditIndexSetupBarCodeChecksum
			// 
			this.repositoryItemCheckEditIndexSetupBarCodeChecksum.Caption = "Checksum";
			this.repositoryItemCheckEditIndexSetupBarCodeChecksum.Name = "repositoryItemCheckEditIndexSetupBarCodeChecksum";
			// 
			// repositoryItemTextEditIndexSetupBarCodeFormat
			// 
			this.repositoryItemTextEditIndexSetupBarCodeFormat.Name = "repositoryItemTextEditIndexSetupBarCodeFormat";
			// 
			// repositoryItemComboBoxIndexSetupBarCodeTypeX
			// 
			this.repositoryItemComboBoxIndexSetupBarCodeTypeX.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxIndexSetupBarCodeTypeX.Name = "repositoryItemComboBoxIndexSetupBarCodeTypeX";
			this.repositoryItemComboBoxIndexSetupBarCodeTypeX.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemComboBoxIndexSetupBarCodeValueX
			// 
			this.repositoryItemComboBoxIndexSetupBarCodeValueX.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxIndexSetupBarCodeValueX.Name = "repositoryItemComboBoxIndexSetupBarCodeValueX";
			this.repositoryItemComboBoxIndexSetupBarCodeValueX.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemTextEditIndexSetupEntryDefault
			// 
			this.repositoryItemTextEditIndexSetupEntryDefault.Name = "repositoryItemTextEditIndexSetupEntryDefault";
			// 
			// repositoryItemTextEditIndexSetupEntryLabel
			// 
			this.repositoryItemTextEditIndexSetupEntryLabel.Name = "repositoryItemTextEditIndexSetupEntryLabel";
			// 
			// repositoryItemCheckEditIndexSetupEntryReadOnly
			// 
			this.repositoryItemCheckEditIndexSetupEntryReadOnly.Caption = "Read Only";
			this.repositoryItemCheckEditIndexSetupEntryReadOnly.Name = "repositoryItemCheckEditIndexSetupEntryReadOnly";
			// 
			// repositoryItemPopupContainerEditIndexSetupFields
			// 
			this.repositoryItemPopupContainerEditIndexSetupFields.PopupControl = this.popupContainerControlIndexSetupFields;
			this.repositoryItemPopupContainerEditIndexSetupFields.Name = "repositoryItemPopupContainerEditIndexSetupFields";
			// 
			// repositoryItemComboBoxIndexSetupIndexLocatedOnPage
			// 
			this.repositoryItemComboBoxIndexSetupIndexLocatedOnPage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxIndexSetupIndexLocatedOnPage.Name = "repositoryItemComboBoxIndexSetupIndexLocatedOnPage";
			this.repositoryItemComboBoxIndexSetupIndexLocatedOnPage.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemComboBoxIndexSetupType
			// 
			this.repositoryItemComboBoxIndexSetupType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxIndexSetupType.Name = "repositoryItemComboBoxIndexSetupType";
			this.repositoryItemComboBoxIndexSetupType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemTextEditJobSettingsBatchPath
			// 
			this.repositoryItemTextEditJobSettingsBatchPath.Name = "repositoryItemTextEditJobSettingsBatchPath";
			// 
			// repositoryItemTrackBarMultifeedSensitivity
			// 
			this.repositoryItemTrackBarMultifeedSensitivity.Maximum = 100;
			this.repositoryItemTrackBarMultifeedSensitivity.Name = "repositoryItemTrackBarMultifeedSensitivity";
			// 
			// repositoryItemTextEditNextBatchName
			// 
			this.repositoryItemTextEditNextBatchName.Name = "repositoryItemTextEditNextBatchName";
			// 
			// repositoryItemComboBoxPDFOptions
			// 
			this.repositoryItemComboBoxPDFOptions.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxPDFOptions.Name = "repositoryItemComboBoxPDFOptions";
			this.repositoryItemComboBoxPDFOptions.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemComboBoxReleaseScript
			// 
			this.repositoryItemComboBoxReleaseScript.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxReleaseScript.Name = "repositoryItemComboBoxReleaseScript";
			this.repositoryItemComboBoxReleaseScript.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemTextEditScanSettingsCleanRollerCounter
			// 
			this.repositoryItemTextEditScanSettingsCleanRollerCounter.Name = "repositoryItemTextEditScanSettingsCleanRollerCounter";
			this.repositoryItemTextEditScanSettingsCleanRollerCounter.ReadOnly = true;
			// 
			// repositoryItemComboBoxScanSettingsDPI
			// 
			this.repositoryItemComboBoxScanSettingsDPI.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxScanSettingsDPI.Name = "repositoryItemComboBoxScanSettingsDPI";
			this.repositoryItemComboBoxScanSettingsDPI.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemTrackBarScanSettingsFeedModeFeedModeTimeOut
			// 
			this.repositoryItemTrackBarScanSettingsFeedModeFeedModeTimeOut.Maximum = 100;
			this.repositoryItemTrackBarScanSettingsFeedModeFeedModeTimeOut.Name = "repositoryItemTrackBarScanSettingsFeedModeFeedModeTimeOut";
			// 
			// repositoryItemComboBoxScanSettingsPaperSize
			// 
			this.repositoryItemComboBoxScanSettingsPaperSize.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxScanSettingsPaperSize.Name = "repositoryItemComboBoxScanSettingsPaperSize";
			this.repositoryItemComboBoxScanSettingsPaperSize.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemTextEditScanSettingsReplaceRollerCounter
			// 
			this.repositoryItemTextEditScanSettingsReplaceRollerCounter.Name = "repositoryItemTextEditScanSettingsReplaceRollerCounter";
			this.repositoryItemTextEditScanSettingsReplaceRollerCounter.ReadOnly = true;
			// 
			// repositoryItemSpinEditScanSettingsSleepModeTimeOut
			// 
			this.repositoryItemSpinEditScanSettingsSleepModeTimeOut.Name = "repositoryItemSpinEditScanSettingsSleepModeTimeOut";
			// 
			// repositoryItemTextEditScanningBatch
			// 
			this.repositoryItemTextEditScanningBatch.Name = "repositoryItemTextEditScanningBatch";
			this.repositoryItemTextEditScanningBatch.ReadOnly = true;
			// 
			// repositoryItemTextEditScanningDocument
			// 
			this.repositoryItemTextEditScanningDocument.Name = "repositoryItemTextEditScanningDocument";
			this.repositoryItemTextEditScanningDocument.ReadOnly = true;
			// 
			// repositoryItemTrackBarScanSettingsBlPageContentSensitivity
			// 
			this.repositoryItemTrackBarScanSettingsBlPageContentSensitivity.Maximum = 100;
			this.repositoryItemTrackBarScanSettingsBlPageContentSensitivity.Name = "repositoryItemTrackBarScanSettingsBlPageContentSensitivity";
			// 
			// repositoryItemSpinEditVRSAngle
			// 
			this.repositoryItemSpinEditVRSAngle.Name = "repositoryItemSpinEditVRSAngle";
			// 
			// repositoryItemSpinEditVRSColorCorrectionsSmoothingLevel
			// 
			this.repositoryItemSpinEditVRSColorCorrectionsSmoothingLevel.Name = "repositoryItemSpinEditVRSColorCorrectionsSmoothingLevel";
			// 
			// repositoryItemSpinEditVRSColorScanColorSensitivity
			// 
			this.repositoryItemSpinEditVRSColorScanColorSensitivity.Name = "repositoryItemSpinEditVRSColorScanColorSensitivity";
			// 
			// repositoryItemSpinEditVRSColorScanSmallColorSensitivity
			// 
			this.repositoryItemSpinEditVRSColorScanSmallColorSensitivity.Name = "repositoryItemSpinEditVRSColorScanSmallColorSensitivity";
			// 
			// repositoryItemSpinEditVRSColorScanSmoothingLevel
			// 
			this.repositoryItemSpinEditVRSColorScanSmoothingLevel.Name = "repositoryItemSpinEditVRSColorScanSmoothingLevel";
			// 
			// repositoryItemSpinEditVRSCorrectionsBrightness
			// 
			this.repositoryItemSpinEditVRSCorrectionsBrightness.Name = "repositoryItemSpinEditVRSCorrectionsBrightness";
			// 
			// repositoryItemSpinEditVRSCorrectionsContrast
			// 
			this.repositoryItemSpinEditVRSCorrectionsContrast.Name = "repositoryItemSpinEditVRSCorrectionsContrast";
			// 
			// repositoryItemSpinEditVRSCorrectionsGamma
			// 
			this.repositoryItemSpinEditVRSCorrectionsGamma.Name = "repositoryItemSpinEditVRSCorrectionsGamma";
			// 
			// repositoryItemSpinEditVRSCorrectionsHalftoneDensity
			// 
			this.repositoryItemSpinEditVRSCorrectionsHalftoneDensity.Name = "repositoryItemSpinEditVRSCorrectionsHalftoneDensity";
			// 
			// repositoryItemSpinEditVRSScanBrightness
			// 
			this.repositoryItemSpinEditVRSScanBrightness.Name = "repositoryItemSpinEditVRSScanBrightness";
			// 
			// repositoryItemSpinEditVRSScanContrast
			// 
			this.repositoryItemSpinEditVRSScanContrast.Name = "repositoryItemSpinEditVRSScanContrast";
			// 
			// repositoryItemSpinEditVRSScanGamma
			// 
			this.repositoryItemSpinEditVRSScanGamma.Name = "repositoryItemSpinEditVRSScanGamma";
			// 
			// repositoryItemSpinEditVRSScanHalftoneDensity
			// 
			this.repositoryItemSpinEditVRSScanHalftoneDensity.Name = "repositoryItemSpinEditVRSScanHalftoneDensity";
			// 
			// repositoryItemSpinEditIndexSetupMinCharBarcode
			// 
			this.repositoryItemSpinEditIndexSetupMinCharBarcode.Name = "repositoryItemSpinEditIndexSetupMinCharBarcode";
			// 
			// repositoryItemSpinEditIndexSetupMinLength
			// 
			this.repositoryItemSpinEditIndexSetupMinLength.Name = "repositoryItemSpinEditIndexSetupMinLength";
			// 
			// repositoryItemSpinEditPageSeparationCounter
			// 
			this.repositoryItemSpinEditPageSeparationCounter.Name = "repositoryItemSpinEditPageSeparationCounter";
			// 
			// repositoryItemSpinEditScanSettingsBlPageContentSensitivity
			// 
			this.repositoryItemSpinEditScanSettingsBlPageContentSensitivity.Name = "repositoryItemSpinEditScanSettingsBlPageContentSensitivity";
			// 
			// repositoryItemSpinEditScanSettingsFeedModeTimeOut
			// 
			this.repositoryItemSpinEditScanSettingsFeedModeTimeOut.Name = "repositoryItemSpinEditScanSettingsFeedModeTimeOut";
			// 
			// repositoryItemProgressBarStatusBarOperationProgress
			// 
			this.repositoryItemProgressBarStatusBarOperationProgress.Name = "repositoryItemProgressBarStatusBarOperationProgress";
			// 
			// repositoryItemTrackBarImageZoomScale
			// 
			this.repositoryItemTrackBarImageZoomScale.Maximum = 100;
			this.repositoryItemTrackBarImageZoomScale.Name = "repositoryItemTrackBarImageZoomScale";
			// 
			// repositoryItemTrackBarVRSColorCorrectionsSmoothingLevel
			// 
			this.repositoryItemTrackBarVRSColorCorrectionsSmoothingLevel.Maximum = 100;
			this.repositoryItemTrackBarVRSColorCorrectionsSmoothingLevel.Name = "repositoryItemTrackBarVRSColorCorrectionsSmoothingLevel";
			// 
			// repositoryItemTrackBarVRSColorScanColorSensitivity
			// 
			this.repositoryItemTrackBarVRSColorScanColorSensitivity.Maximum = 100;
			this.repositoryItemTrackBarVRSColorScanColorSensitivity.Name = "repositoryItemTrackBarVRSColorScanColorSensitivity";
			// 
			// repositoryItemTrackBarVRSColorScanSmallColorSensitivity
			// 
			this.repositoryItemTrackBarVRSColorScanSmallColorSensitivity.Maximum = 100;
			this.repositoryItemTrackBarVRSColorScanSmallColorSensitivity.Name = "repositoryItemTrackBarVRSColorScanSmallColorSensitivity";
			// 
			// repositoryItemTrackBarVRSColorScanSmoothingLevel
			// 
			this.repositoryItemTrackBarVRSColorScanSmoothingLevel.Maximum = 100;
			this.repositoryItemTrackBarVRSColorScanSmoothingLevel.Name = "repositoryItemTrackBarVRSColorScanSmoothingLevel";
			// 
			// repositoryItemTrackBarVRSCorrectionsAdvancedContrast
			// 
			this.repositoryItemTrackBarVRSCorrectionsAdvancedContrast.Maximum = 100;
			this.repositoryItemTrackBarVRSCorrectionsAdvancedContrast.Name = "repositoryItemTrackBarVRSCorrectionsAdvancedContrast";
			// 
			// repositoryItemTrackBarVRSCorrectionsBrightness
			// 
			this.repositoryItemTrackBarVRSCorrectionsBrightness.Maximum = 100;
			this.repositoryItemTrackBarVRSCorrectionsBrightness.Name = "repositoryItemTrackBarVRSCorrectionsBrightness";
			// 
			// repositoryItemTrackBarVRSCorrectionsContrast
			// 
			this.repositoryItemTrackBarVRSCorrectionsContrast.Maximum = 100;
			this.repositoryItemTrackBarVRSCorrectionsContrast.Name = "repositoryItemTrackBarVRSCorrectionsContrast";
			// 
			// repositoryItemTrackBarVRSCorrectionsDeSpeckle
			// 
			this.repositoryItemTrackBarVRSCorrectionsDeSpeckle.Maximum = 100;
			this.repositoryItemTrackBarVRSCorrectionsDeSpeckle.Name = "repositoryItemTrackBarVRSCorrectionsDeSpeckle";
			// 
			// repositoryItemTrackBarVRSCorrectionsGamma
			// 
			this.repositoryItemTrackBarVRSCorrectionsGamma.Maximum = 100;
			this.repositoryItemTrackBarVRSCorrectionsGamma.Name = "repositoryItemTrackBarVRSCorrectionsGamma";
			// 
			// repositoryItemTrackBarVRSCorrectionsHalftoneDensity
			// 
			this.repositoryItemTrackBarVRSCorrectionsHalftoneDensity.Maximum = 100;
			this.repositoryItemTrackBarVRSCorrectionsHalftoneDensity.Name = "repositoryItemTrackBarVRSCorrectionsHalftoneDensity";
			// 
			// repositoryItemTrackBarVRSCorrectionsThickness
			// 
			this.repositoryItemTrackBarVRSCorrectionsThickness.Maximum = 100;
			this.repositoryItemTrackBarVRSCorrectionsThickness.Name = "repositoryItemTrackBarVRSCorrectionsThickness";
			// 
			// repositoryItemTrackBarVRSRotateFullDegrees
			// 
			this.repositoryItemTrackBarVRSRotateFullDegrees.Maximum = 100;
			this.repositoryItemTrackBarVRSRotateFullDegrees.Name = "repositoryItemTrackBarVRSRotateFullDegrees";
			// 
			// repositoryItemTrackBarVRSRotateTenthsofDegrees
			// 
			this.repositoryItemTrackBarVRSRotateTenthsofDegrees.Maximum = 100;
			this.repositoryItemTrackBarVRSRotateTenthsofDegrees.Name = "repositoryItemTrackBarVRSRotateTenthsofDegrees";
			// 
			// repositoryItemTrackBarVRSScanAdvancedContrast
			// 
			this.repositoryItemTrackBarVRSScanAdvancedContrast.Maximum = 100;
			this.repositoryItemTrackBarVRSScanAdvancedContrast.Name = "repositoryItemTrackBarVRSScanAdvancedContrast";
			// 
			// repositoryItemTrackBarVRSScanBrightness
			// 
			this.repositoryItemTrackBarVRSScanBrightness.Maximum = 100;
			this.repositoryItemTrackBarVRSScanBrightness.Name = "repositoryItemTrackBarVRSScanBrightness";
			// 
			// repositoryItemTrackBarVRSScanContrast
			// 
			this.repositoryItemTrackBarVRSScanContrast.Maximum = 100;
			this.repositoryItemTrackBarVRSScanContrast.Name = "repositoryItemTrackBarVRSScanContrast";
			// 
			// repositoryItemTrackBarVRSScanDeSpeckle
			// 
			this.repositoryItemTrackBarVRSScanDeSpeckle.Maximum = 100;
			this.repositoryItemTrackBarVRSScanDeSpeckle.Name = "repositoryItemTrackBarVRSScanDeSpeckle";
			// 
			// repositoryItemTrackBarVRSScanGamma
			// 
			this.repositoryItemTrackBarVRSScanGamma.Maximum = 100;
			this.repositoryItemTrackBarVRSScanGamma.Name = "repositoryItemTrackBarVRSScanGamma";
			// 
			// repositoryItemTrackBarVRSScanHalftoneDensity
			// 
			this.repositoryItemTrackBarVRSScanHalftoneDensity.Maximum = 100;
			this.repositoryItemTrackBarVRSScanHalftoneDensity.Name = "repositoryItemTrackBarVRSScanHalftoneDensity";
			// 
			// repositoryItemTrackBarVRSScanThickness
			// 
			this.repositoryItemTrackBarVRSScanThickness.Maximum = 100;
			this.repositoryItemTrackBarVRSScanThickness.Name = "repositoryItemTrackBarVRSScanThickness";
			// 
			// ribbonStatusBarMain
			// 
			this.ribbonStatusBarMain.ItemLinks.Add(this.barStaticItemStatusBarOperation);
			this.ribbonStatusBarMain.ItemLinks.Add(this.barEditItemStatusBarOperationProgress);
			this.ribbonStatusBarMain.ItemLinks.Add(this.barStaticItemStatusBarAutoStatusText);
			this.ribbonStatusBarMain.ItemLinks.Add(this.barStaticItemDocumentCount, true);
			this.ribbonStatusBarMain.ItemLinks.Add(this.barStaticItemTotalImageCount, true);
			this.ribbonStatusBarMain.ItemLinks.Add(this.barStaticItemTrappedImageCount, true);
			this.ribbonStatusBarMain.ItemLinks.Add(this.barStaticItemImageZoomScale, true);
			this.ribbonStatusBarMain.ItemLinks.Add(this.barEditItemTrackBarImageZoomScale);
			this.ribbonStatusBarMain.Location = new System.Drawing.Point(0, 742);
			this.ribbonStatusBarMain.Name = "ribbonStatusBarMain";
			this.ribbonStatusBarMain.Ribbon = this.ribbonControlMain;
			this.ribbonStatusBarMain.Size = new System.Drawing.Size(1024, 26);
			// 
			// tabHome
			// 
			this.tabHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupHome_Batch,
            this.groupHome_Scan,
            this.groupHome_Document,
            this.groupHome_Index,
            this.groupHome_ZonalOCR,
            this.groupHome_Release});
			this.tabHome.Name = "tabHome";
			this.tabHome.Text = "Home";
			// 
			// tabScanSettings
			// 
			this.tabScanSettings.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupScanSettings_Settings,
            this.groupScanSettings_Scan,
            this.groupScanSettings_Detail,
            this.groupScanSettings_Feeder,
            this.groupScanSettings_Sides,
            this.groupScanSettings_PaperSize,
            this.groupScanSettings_Orientation,
            this.groupScanSettings_AutoResolve,
            this.groupScanSettings_Reset,
            this.groupScanSettings_Scanner,
            this.groupVrsScanSettings_AutoCorrections,
            this.groupVrsScanSettings_Clarity,
            this.groupVrsScanSettings_BWFilters,
            this.groupVrsScanSettings_Reset,
            this.groupVrsScanColorSettings_ColorDetection,
            this.groupVrsScanColorSettings_Background,
            this.groupVrsScanColorSettings_Reset});
			this.tabScanSettings.Name = "tabScanSettings";
			this.tabScanSettings.Text = "Scan Settings";
			// 
			// tabRescan
			// 
			this.tabRescan.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupRescan_Rescan,
            this.groupRescan_RescanSettings});
			this.tabRescan.Name = "tabRescan";
			this.tabRescan.Text = "Rescan";
			// 
			// tabDocument
			// 
			this.tabDocument.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupDocument_Current,
            this.groupDocument_Corrections});
			this.tabDocument.Name = "tabDocument";
			this.tabDocument.Text = "Document";
			// 
			// tabVrsCorrections
			// 
			this.tabVrsCorrections.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupVrsCorrections_Corrections,
            this.groupVrsCorrections_AutomaticCorrections,
            this.groupVrsCorrections_ManualCorrections,
            this.groupVrsCorrections_Clarity,
            this.groupVrsCorrections_BWFilters,
            this.groupVrsCorrections_Reset,
            this.groupVrsColorCorrections_Background,
            this.groupVrsColorCorrections_Reset});
			this.tabVrsCorrections.Name = "tabVrsCorrections";
			this.tabVrsCorrections.Text = "VRS Corrections";
			// 
			// tabJobSetup
			// 
			this.tabJobSetup.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupJobSetup_Destination,
            this.groupJobSetup_Profile,
            this.groupJobSetup_Raw,
            this.groupJobSetup_Separation,
            this.groupJobSetup_Release,
            this.groupJobSetup_OCR});
			this.tabJobSetup.Name = "tabJobSetup";
			this.tabJobSetup.Text = "Job Setup";
			// 
			// tabBarCodes
			// 
			this.tabBarCodes.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupBarCodes_Separation,
            this.groupBarCodes_BarCodes,
            this.groupBarCodes_DefineBarCodes,
            this.groupBarCodes_LinkIndexSetup});
			this.tabBarCodes.Name = "tabBarCodes";
			this.tabBarCodes.Text = "Bar Codes";
			// 
			// tabIndexSetup
			// 
			this.tabIndexSetup.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupIndexSetup_IndexFields,
            this.groupIndexSetup_DefineIndexFields,
            this.groupIndexSetup_ValidationScript});
			this.tabIndexSetup.Name = "tabIndexSetup";
			this.tabIndexSetup.Text = "Index Setup";
			// 
			// tabHelp
			// 
			this.tabHelp.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupHelp_Support,
            this.groupHelp_License,
            this.groupHelp_Themes});
			this.tabHelp.Name = "tabHelp";
			this.tabHelp.Text = "Help";
			// 
			// groupHome_Batch
			// 
			this.groupHome_Batch.ItemLinks.Add(this.barButtonItemNewBatch);
			this.groupHome_Batch.ItemLinks.Add(this.barButtonItemSuspend);
			this.groupHome_Batch.ItemLinks.Add(this.barButtonItemClose);
			this.groupHome_Batch.ItemLinks.Add(this.barButtonItemNext);
			this.groupHome_Batch.ItemLinks.Add(this.barButtonItemDeleteBatch);
			this.groupHome_Batch.ItemLinks.Add(this.barButtonItemProperties);
			this.groupHome_Batch.ItemLinks.Add(this.barEditItemCurrentJob, true);
			this.groupHome_Batch.Name = "groupHome_Batch";
			this.groupHome_Batch.Text = "Batch";
			// 
			// groupHome_Scan
			// 
			this.groupHome_Scan.ItemLinks.Add(this.barButtonItemScanAll);
			this.groupHome_Scan.ItemLinks.Add(this.barButtonItemScanOne);
			this.groupHome_Scan.ItemLinks.Add(this.barButtonItemStopScan);
			this.groupHome_Scan.ItemLinks.Add(this.barEditItemScanningBatch, true);
			this.groupHome_Scan.ItemLinks.Add(this.barEditItemScanningDocument);
			this.groupHome_Scan.ItemLinks.Add(this.barButtonItemNewScanProfile, true);
			this.groupHome_Scan.ItemLinks.Add(this.barButtonItemSaveScanProfile);
			this.groupHome_Scan.ItemLinks.Add(this.barButtonItemSaveScanProfileAs);
			this.groupHome_Scan.Name = "groupHome_Scan";
			this.groupHome_Scan.Text = "Scan";
			// 
			// groupHome_Document
			// 
			this.groupHome_Document.ItemLinks.Add(this.barButtonItemNewDocument);
			this.groupHome_Document.ItemLinks.Add(this.barButtonItemNewDocumentSmallButton);
			this.groupHome_Document.ItemLinks.Add(this.barButtonItemDocumentEditingSplitDocument);
			this.groupHome_Document.ItemLinks.Add(this.barButtonItemDocumentEditingMergeDocuments);
			this.groupHome_Document.ItemLinks.Add(this.barButtonItemDocumentEditingMergeWithPreviousDocument);
			this.groupHome_Document.ItemLinks.Add(this.barButtonItemDocumentEditingMergeWithNextDocument);
			this.groupHome_Document.ItemLinks.Add(this.barButtonItemDocumentEditingDeleteDocument);
			this.groupHome_Document.ItemLinks.Add(this.barButtonItemDocumentEditingDeleteEndOfDocument);
			this.groupHome_Document.ItemLinks.Add(this.barButtonItemCut, true);
			this.groupHome_Document.ItemLinks.Add(this.barButtonItemCopy);
			this.groupHome_Document.ItemLinks.Add(this.barButtonItemPaste);
			this.groupHome_Document.Name = "groupHome_Document";
			this.groupHome_Document.Text = "Document";
			// 
			// groupHome_Index
			// 
			this.groupHome_Index.ItemLinks.Add(this.barButtonItemIndexKeyfromImage);
			this.groupHome_Index.Name = "groupHome_Index";
			this.groupHome_Index.Text = "Index";
			// 
			// groupHome_ZonalOCR
			// 
			this.groupHome_ZonalOCR.ItemLinks.Add(this.barButtonItemTemplateMode);
			this.groupHome_ZonalOCR.ItemLinks.Add(this.barButtonItemViewModeDrawZone);
			this.groupHome_ZonalOCR.ItemLinks.Add(this.barButtonItemLassoMode);
			this.groupHome_ZonalOCR.ItemLinks.Add(this.barButtonItemKFIRemoveZone);
			this.groupHome_ZonalOCR.ItemLinks.Add(this.barButtonItemKeepZones);
			this.groupHome_ZonalOCR.Name = "groupHome_ZonalOCR";
			this.groupHome_ZonalOCR.Text = "Zonal OCR";
			// 
			// groupHome_Release
			// 
			this.groupHome_Release.ItemLinks.Add(this.barButtonItemReleaseBatch);
			this.groupHome_Release.ItemLinks.Add(this.barButtonItemAutoExport);
			this.groupHome_Release.Name = "groupHome_Release";
			this.groupHome_Release.Text = "Release";
			// 
			// groupScanSettings_Settings
			// 
			this.groupScanSettings_Settings.ItemLinks.Add(this.barButtonItemScanSettings);
			this.groupScanSettings_Settings.ItemLinks.Add(this.barButtonItemVRSScanSettings);
			this.groupScanSettings_Settings.ItemLinks.Add(this.barButtonItemVRSScanColorSettings);
			this.groupScanSettings_Settings.Name = "groupScanSettings_Settings";
			this.groupScanSettings_Settings.Text = "Settings";
			// 
			// groupScanSettings_Scan
			// 
			this.groupScanSettings_Scan.ItemLinks.Add(this.barButtonItemScanSettingsColorModeBW);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barButtonItemScanSettingsColorModeGrayscale);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barButtonItemScanSettingsColorModeColor);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barButtonItemScanSettingsColorModeAutoDetectColorSetup);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barButtonItemScanSettingsColorModeInvert);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barEditItemScanSettingsDPI);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barEditItemGrayCompressionLevel);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barButtonItemColorDropOutOffForBW, true);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barCheckItemRedColorDropOutForBW);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barCheckItemGreenColorDropOutForBW);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barCheckItemBlueColorDropOutForBW);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barButtonItemColorDropOutOffForGray, true);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barCheckItemRedColorDropOutForGray);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barCheckItemGreenColorDropOutForGray);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barCheckItemBlueColorDropOutForGray);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barButtonItemScanSettingsDetectColorColorSensitivity, true);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barButtonItemScanSettingsDetectColorIgnoreColoredBackgrounds);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barCheckItemAnalyzeColor_ScanSetting);
			this.groupScanSettings_Scan.ItemLinks.Add(this.barCheckItemIgnorePictures_ScanSettings);
			this.groupScanSettings_Scan.Name = "groupScanSettings_Scan";
			this.groupScanSettings_Scan.Text = "Scan";
			// 
			// groupScanSettings_Detail
			// 
			this.groupScanSettings_Detail.ItemLinks.Add(this.barButtonItemScanSettingsAutoDeleteBlankPages);
			this.groupScanSettings_Detail.ItemLinks.Add(this.barSubItemScanSettingsBlankPageDeleteSetup);
			this.groupScanSettings_Detail.ItemLinks.Add(this.barButtonItemScanSettingsAutoRotate);
			this.groupScanSettings_Detail.ItemLinks.Add(this.barButtonItemScanSettingsEdgeFill);
			this.groupScanSettings_Detail.ItemLinks.Add(this.barButtonItemScanSettingsIgnoreHolePunches);
			this.groupScanSettings_Detail.ItemLinks.Add(this.barCheckItemScanSettingsEnableBleedThroughDetection);
			this.groupScanSettings_Detail.ItemLinks.Add(this.barButtonItemAdvancedClarity_ScanSettings);
			this.groupScanSettings_Detail.Name = "groupScanSettings_Detail";
			this.groupScanSettings_Detail.Text = "Detail";
			// 
			// groupScanSettings_Feeder
			// 
			this.groupScanSettings_Feeder.ItemLinks.Add(this.barButtonItemScanSettingsADF);
			this.groupScanSettings_Feeder.ItemLinks.Add(this.barButtonItemScanSettingsFlatbed);
			this.groupScanSettings_Feeder.ItemLinks.Add(this.barSubItemScanSettingsFeederSpeed);
			this.groupScanSettings_Feeder.ItemLinks.Add(this.barSubItemScanSettingsFeedMode);
			this.groupScanSettings_Feeder.ItemLinks.Add(this.barSubItemScanSettingsFeederSetup);
			this.groupScanSettings_Feeder.Name = "groupScanSettings_Feeder";
			this.groupScanSettings_Feeder.Text = "Feeder";
			// 
			// groupScanSettings_Sides
			// 
			this.groupScanSettings_Sides.ItemLinks.Add(this.barButtonItemScanSettingsOneSide);
			this.groupScanSettings_Sides.ItemLinks.Add(this.barButtonItemScanSettingsBothSides);
			this.groupScanSettings_Sides.Name = "groupScanSettings_Sides";
			this.groupScanSettings_Sides.Text = "Sides";
			// 
			// groupScanSettings_PaperSize
			// 
			this.groupScanSettings_PaperSize.ItemLinks.Add(this.barEditItemScanSettingsPaperSize);
			this.groupScanSettings_PaperSize.ItemLinks.Add(this.barButtonItemScanSettingsLongPaper);
			this.groupScanSettings_PaperSize.ItemLinks.Add(this.barButtonItemScanSettingsContinuousPaper);
			this.groupScanSettings_PaperSize.Name = "groupScanSettings_PaperSize";
			this.groupScanSettings_PaperSize.Text = "Paper Size";
			// 
			// groupScanSettings_Orientation
			// 
			this.groupScanSettings_Orientation.ItemLinks.Add(this.barButtonItemScanSettingsPortrait);
			this.groupScanSettings_Orientation.ItemLinks.Add(this.barButtonItemScanSettingsLandscape);
			this.groupScanSettings_Orientation.ItemLinks.Add(this.barStaticItemScanSettingsDummyOrientation);
			this.groupScanSettings_Orientation.ItemLinks.Add(this.barSubItemScanSettingsTextOrientationFront);
			this.groupScanSettings_Orientation.ItemLinks.Add(this.barSubItemScanSettingsFrontSideRotation);
			this.groupScanSettings_Orientation.ItemLinks.Add(this.barSubItemScanSettingsBackSideRotation);
			this.groupScanSettings_Orientation.Name = "groupScanSettings_Orientation";
			this.groupScanSettings_Orientation.Text = "Orientation";
			// 
			// groupScanSettings_AutoResolve
			// 
			this.groupScanSettings_AutoResolve.ItemLinks.Add(this.barSubItemAutoResolve);
			this.groupScanSettings_AutoResolve.Name = "groupScanSettings_AutoResolve";
			this.groupScanSettings_AutoResolve.Text = "Auto Resolve";
			// 
			// groupScanSettings_Reset
			// 
			this.groupScanSettings_Reset.Name = "groupScanSettings_Reset";
			this.groupScanSettings_Reset.Text = "Reset";
			// 
			// groupScanSettings_Scanner
			// 
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barButtonItemScanSettingsSelectScanner);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barSubItemScannerInformation);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barSubItemScanSettingsMaintenance);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barSubItemScanSettingsSleepMode);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barButtonItemImprinting, true);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barButtonItemImprintingAnnotation);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barSubItemImprintingStringSetup);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barSubItemImprintingCounterSetup);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barSubItemImprintingTextOrientation);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barEditItemImprintingOffset);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barButtonItemImprintingBold);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barSubItemImprintingAnnotationFontType);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barEditItemImprintingAnnotationFontSize);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barEditItemImprintingAnnotationFontResolution);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barSubItemImprintingAnnotationBackground);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barSubItemImprintingAnnotationTextOrientation);
			this.groupScanSettings_Scanner.ItemLinks.Add(this.barButtonItemImprintingHelp);
			this.groupScanSettings_Scanner.Name = "groupScanSettings_Scanner";
			this.groupScanSettings_Scanner.Text = "Scanner";
			// 
			// groupVrsScanSettings_AutoCorrections
			// 
			this.groupVrsScanSettings_AutoCorrections.ItemLinks.Add(this.barButtonItemVRSScanAutoCrop);
			this.groupVrsScanSettings_AutoCorrections.ItemLinks.Add(this.barButtonItemVRSScanDeskew);
			this.groupVrsScanSettings_AutoCorrections.ItemLinks.Add(this.barButtonItemVRSScanDeskewEdges);
			this.groupVrsScanSettings_AutoCorrections.ItemLinks.Add(this.barButtonItemVRSScanDeskewContent);
			this.groupVrsScanSettings_AutoCorrections.ItemLinks.Add(this.barButtonItemVRSAutoRotate);
			this.groupVrsScanSettings_AutoCorrections.ItemLinks.Add(this.barButtonItemVRSScanEdgeCleanup);
			this.groupVrsScanSettings_AutoCorrections.ItemLinks.Add(this.barButtonItemVRSScanHolePunchRemoval);
			this.groupVrsScanSettings_AutoCorrections.ItemLinks.Add(this.barButtonItemVRSScanMergeSides);
			this.groupVrsScanSettings_AutoCorrections.Name = "groupVrsScanSettings_AutoCorrections";
			this.groupVrsScanSettings_AutoCorrections.Text = "VRS Auto Corrections";
			// 
			// groupVrsScanSettings_Clarity
			// 
			this.groupVrsScanSettings_Clarity.ItemLinks.Add(this.barButtonItemAdvancedClarity);
			this.groupVrsScanSettings_Clarity.ItemLinks.Add(this.barStaticItemVRSScanAdvancedClarity);
			this.groupVrsScanSettings_Clarity.ItemLinks.Add(this.barEditItemTrackBarVRSScanBrightness);
			this.groupVrsScanSettings_Clarity.ItemLinks.Add(this.barEditItemSpinEditVRSScanBrightness);
			this.groupVrsScanSettings_Clarity.ItemLinks.Add(this.barEditItemCheckEditVRSScanAdvancedBrightness);
			this.groupVrsScanSettings_Clarity.ItemLinks.Add(this.barEditItemTrackBarVRSScanContrast);
			this.groupVrsScanSettings_Clarity.ItemLinks.Add(this.barEditItemSpinEditVRSScanContrast);
			this.groupVrsScanSettings_Clarity.ItemLinks.Add(this.barEditItemCheckEditVRSScanAdvancedContrast);
			this.groupVrsScanSettings_Clarity.ItemLinks.Add(this.barEditItemTrackBarVRSScanAdvancedContrast);
			this.groupVrsScanSettings_Clarity.ItemLinks.Add(this.barEditItemTrackBarVRSScanGamma);
			this.groupVrsScanSettings_Clarity.ItemLinks.Add(this.barEditItemSpinEditVRSScanGamma);
			this.groupVrsScanSettings_Clarity.Name = "groupVrsScanSettings_Clarity";
			this.groupVrsScanSettings_Clarity.Text = "VRS Clarity";
			// 
			// groupVrsScanSettings_BWFilters
			// 
			this.groupVrsScanSettings_BWFilters.ItemLinks.Add(this.barButtonItemVRSScanHalftone);
			this.groupVrsScanSettings_BWFilters.ItemLinks.Add(this.barEditItemTrackBarVRSScanHalftoneDensity);
			this.groupVrsScanSettings_BWFilters.ItemLinks.Add(this.barEditItemSpinEditVRSScanHalftoneDensity);
			this.groupVrsScanSettings_BWFilters.ItemLinks.Add(this.barStaticItemVRSScanDeSpeckle);
			this.groupVrsScanSettings_BWFilters.ItemLinks.Add(this.barEditItemTrackBarVRSScanDeSpeckle);
			this.groupVrsScanSettings_BWFilters.ItemLinks.Add(this.barStaticItemVRSScanThick);
			this.groupVrsScanSettings_BWFilters.ItemLinks.Add(this.barEditItemTrackBarVRSScanThickness);
			this.groupVrsScanSettings_BWFilters.Name = "groupVrsScanSettings_BWFilters";
			this.groupVrsScanSettings_BWFilters.Text = "VRS BW Filters";
			// 
			// groupVrsScanSettings_Reset
			// 
			this.groupVrsScanSettings_Reset.ItemLinks.Add(this.barButtonItemVRSScanReset);
			this.groupVrsScanSettings_Reset.Name = "groupVrsScanSettings_Reset";
			this.groupVrsScanSettings_Reset.Text = "VRS Reset";
			// 
			// groupVrsScanColorSettings_ColorDetection
			// 
			this.groupVrsScanColorSettings_ColorDetection.ItemLinks.Add(this.barButtonItemVRSColorScanDetectColor);
			this.groupVrsScanColorSettings_ColorDetection.ItemLinks.Add(this.barEditItemTrackBarVRSColorScanColorSensitivity);
			this.groupVrsScanColorSettings_ColorDetection.ItemLinks.Add(this.barEditItemSpinEditVRSColorScanColorSensitivity);
			this.groupVrsScanColorSettings_ColorDetection.ItemLinks.Add(this.barStaticItemVRSColorScanLotsClr);
			this.groupVrsScanColorSettings_ColorDetection.ItemLinks.Add(this.barButtonItemVRSColorScanDetectSmallColorObjects);
			this.groupVrsScanColorSettings_ColorDetection.ItemLinks.Add(this.barEditItemTrackBarVRSColorScanSmallColorSensitivity);
			this.groupVrsScanColorSettings_ColorDetection.ItemLinks.Add(this.barEditItemSpinEditVRSColorScanSmallColorSensitivity);
			this.groupVrsScanColorSettings_ColorDetection.ItemLinks.Add(this.barStaticItemVRSColorScanSmallColor);
			this.groupVrsScanColorSettings_ColorDetection.ItemLinks.Add(this.barCheckItemAnalyzeColor);
			this.groupVrsScanColorSettings_ColorDetection.ItemLinks.Add(this.barCheckItemIgnorePictures);
			this.groupVrsScanColorSettings_ColorDetection.ItemLinks.Add(this.barEditItemCheckEditVRSColorScanIgnoreBackgrColor);
			this.groupVrsScanColorSettings_ColorDetection.Name = "groupVrsScanColorSettings_ColorDetection";
			this.groupVrsScanColorSettings_ColorDetection.Text = "VRS Color Detection";
			// 
			// groupVrsScanColorSettings_Background
			// 
			this.groupVrsScanColorSettings_Background.ItemLinks.Add(this.barButtonItemVRSColorScanBackgroundtoWhite);
			this.groupVrsScanColorSettings_Background.ItemLinks.Add(this.barButtonItemVRSColorScanSnaptoWhite);
			this.groupVrsScanColorSettings_Background.ItemLinks.Add(this.barButtonItemVRSColorScanSmoothing);
			this.groupVrsScanColorSettings_Background.ItemLinks.Add(this.barEditItemTrackBarVRSColorScanSmoothingLevel);
			this.groupVrsScanColorSettings_Background.ItemLinks.Add(this.barEditItemSpinEditVRSColorScanSmoothingLevel);
			this.groupVrsScanColorSettings_Background.ItemLinks.Add(this.barStaticItemVRSColorScanSmoothingHigh);
			this.groupVrsScanColorSettings_Background.Name = "groupVrsScanColorSettings_Background";
			this.groupVrsScanColorSettings_Background.Text = "VRS Color Background";
			// 
			// groupVrsScanColorSettings_Reset
			// 
			this.groupVrsScanColorSettings_Reset.Name = "groupVrsScanColorSettings_Reset";
			this.groupVrsScanColorSettings_Reset.Text = "VRS Color Reset";
			// 
			// groupRescan_Rescan
			// 
			this.groupRescan_Rescan.ItemLinks.Add(this.barButtonItemRescan);
			this.groupRescan_Rescan.ItemLinks.Add(this.barButtonItemRescanInsert);
			this.groupRescan_Rescan.ItemLinks.Add(this.barButtonItemRescanMultifeed);
			this.groupRescan_Rescan.Name = "groupRescan_Rescan";
			this.groupRescan_Rescan.Text = "Rescan";
			// 
			// groupRescan_RescanSettings
			// 
			this.groupRescan_RescanSettings.ItemLinks.Add(this.barButtonItemRescanSettingsADF);
			this.groupRescan_RescanSettings.ItemLinks.Add(this.barButtonItemRescanSettingsFlatbed);
			this.groupRescan_RescanSettings.ItemLinks.Add(this.barButtonItemRescanSettingsOneSide, true);
			this.groupRescan_RescanSettings.ItemLinks.Add(this.barButtonItemRescanSettingsBothSides);
			this.groupRescan_RescanSettings.ItemLinks.Add(this.barButtonItemRescanSettingsFastFeeding, true);
			this.groupRescan_RescanSettings.ItemLinks.Add(this.barButtonItemRescanSettingsSlowFeeding);
			this.groupRescan_RescanSettings.ItemLinks.Add(this.barButtonItemRescanSettingsMultifeedDetect, true);
			this.groupRescan_RescanSettings.ItemLinks.Add(this.barButtonItemRescanSettingsImprinterOnOff);
			this.groupRescan_RescanSettings.Name = "groupRescan_RescanSettings";
			this.groupRescan_RescanSettings.Text = "Rescan Settings";
			// 
			// groupDocument_Current
			// 
			this.groupDocument_Current.ItemLinks.Add(this.barEditItemCurrentDocument);
			this.groupDocument_Current.ItemLinks.Add(this.barEditItemCurrentImageIndex);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemViewerModeThumbnail, true);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemViewerModeCompactThumbnail);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemViewerModeSingleImage);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemViewerModeVRS);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemViewModePan, true);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemViewModeMagnifier);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemViewModeZoomOnRectangle);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemViewToolSelect);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemViewToolMagnifier);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemZoomModeFullSize, true);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemZoomModePageFit);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemZoomModeHorizontalFit);
			this.groupDocument_Current.ItemLinks.Add(this.barButtonItemZoomModeVerticalFit);
			this.groupDocument_Current.Name = "groupDocument_Current";
			this.groupDocument_Current.Text = "Current";
			// 
			// groupDocument_Corrections
			// 
			this.groupDocument_Corrections.ItemLinks.Add(this.barButtonItemPageEditingRotateLeft);
			this.groupDocument_Corrections.ItemLinks.Add(this.barButtonItemPageEditingRotateRight);
			this.groupDocument_Corrections.ItemLinks.Add(this.barButtonItemPageEditingRotate180);
			this.groupDocument_Corrections.ItemLinks.Add(this.barButtonItemPageEditingSelectRectangle, true);
			this.groupDocument_Corrections.ItemLinks.Add(this.barButtonItemPageEditingCrop);
			this.groupDocument_Corrections.ItemLinks.Add(this.barButtonItemPageEditingCropSubmit);
			this.groupDocument_Corrections.ItemLinks.Add(this.barButtonItemPageEditingCropCancel);
			this.groupDocument_Corrections.Name = "groupDocument_Corrections";
			this.groupDocument_Corrections.Text = "Corrections";
			// 
			// groupVrsCorrections_Corrections
			// 
			this.groupVrsCorrections_Corrections.ItemLinks.Add(this.barButtonItemVRSCorrectionsSettings);
			this.groupVrsCorrections_Corrections.ItemLinks.Add(this.barButtonItemVRSCorrectionsColorSettings);
			this.groupVrsCorrections_Corrections.Name = "groupVrsCorrections_Corrections";
			this.groupVrsCorrections_Corrections.Text = "Corrections";
			// 
			// groupVrsCorrections_AutomaticCorrections
			// 
			this.groupVrsCorrections_AutomaticCorrections.ItemLinks.Add(this.barButtonItemVRSCorrectionsAutoCrop);
			this.groupVrsCorrections_AutomaticCorrections.ItemLinks.Add(this.barButtonItemVRSCorrectionsDeskew);
			this.groupVrsCorrections_AutomaticCorrections.ItemLinks.Add(this.barButtonItemVRSCorrectionsDeskewEdges);
			this.groupVrsCorrections_AutomaticCorrections.ItemLinks.Add(this.barButtonItemVRSCorrectionsDeskewContent);
			this.groupVrsCorrections_AutomaticCorrections.ItemLinks.Add(this.barButtonItemVRSCorrectionsEdgeCleanup);
			this.groupVrsCorrections_AutomaticCorrections.ItemLinks.Add(this.barButtonItemVRSCorrectionsEdgeFill);
			this.groupVrsCorrections_AutomaticCorrections.ItemLinks.Add(this.barButtonItemVRSCorrectionsHolePunchRemoval);
			this.groupVrsCorrections_AutomaticCorrections.Name = "groupVrsCorrections_AutomaticCorrections";
			this.groupVrsCorrections_AutomaticCorrections.Text = "Automatic Corrections";
			// 
			// groupVrsCorrections_ManualCorrections
			// 
			this.groupVrsCorrections_ManualCorrections.ItemLinks.Add(this.barEditItemTrackBarVRSRotateFullDegrees);
			this.groupVrsCorrections_ManualCorrections.ItemLinks.Add(this.barEditItemTrackBarVRSRotateTenthsofDegrees);
			this.groupVrsCorrections_ManualCorrections.ItemLinks.Add(this.barEditItemSpinEditVRSAngle);
			this.groupVrsCorrections_ManualCorrections.Name = "groupVrsCorrections_ManualCorrections";
			this.groupVrsCorrections_ManualCorrections.Text = "Manual Corrections";
			// 
			// groupVrsCorrections_Clarity
			// 
			this.groupVrsCorrections_Clarity.ItemLinks.Add(this.barStaticItemVRSCorrectionsAdvancedClarity);
			this.groupVrsCorrections_Clarity.ItemLinks.Add(this.barEditItemTrackBarVRSCorrectionsBrightness);
			this.groupVrsCorrections_Clarity.ItemLinks.Add(this.barEditItemSpinEditVRSCorrectionsBrightness);
			this.groupVrsCorrections_Clarity.ItemLinks.Add(this.barEditItemCheckEditVRSCorrectionsAdvancedBrightness);
			this.groupVrsCorrections_Clarity.ItemLinks.Add(this.barEditItemTrackBarVRSCorrectionsContrast);
			this.groupVrsCorrections_Clarity.ItemLinks.Add(this.barEditItemSpinEditVRSCorrectionsContrast);
			this.groupVrsCorrections_Clarity.ItemLinks.Add(this.barEditItemCheckEditVRSCorrectionsAdvancedContrast);
			this.groupVrsCorrections_Clarity.ItemLinks.Add(this.barEditItemTrackBarVRSCorrectionsAdvancedContrast);
			this.groupVrsCorrections_Clarity.ItemLinks.Add(this.barEditItemTrackBarVRSCorrectionsGamma);
			this.groupVrsCorrections_Clarity.ItemLinks.Add(this.barEditItemSpinEditVRSCorrectionsGamma);
			this.groupVrsCorrections_Clarity.Name = "groupVrsCorrections_Clarity";
			this.groupVrsCorrections_Clarity.Text = "Clarity";
			// 
			// groupVrsCorrections_BWFilters
			// 
			this.groupVrsCorrections_BWFilters.ItemLinks.Add(this.barButtonItemVRSCorrectionsHalftone);
			this.groupVrsCorrections_BWFilters.ItemLinks.Add(this.barEditItemTrackBarVRSCorrectionsHalftoneDensity);
			this.groupVrsCorrections_BWFilters.ItemLinks.Add(this.barEditItemSpinEditVRSCorrectionsHalftoneDensity);
			this.groupVrsCorrections_BWFilters.ItemLinks.Add(this.barStaticItemVRSCorrectionsDeSpeckle);
			this.groupVrsCorrections_BWFilters.ItemLinks.Add(this.barEditItemTrackBarVRSCorrectionsDeSpeckle);
			this.groupVrsCorrections_BWFilters.ItemLinks.Add(this.barStaticItemVRSCorrectionsThick);
			this.groupVrsCorrections_BWFilters.ItemLinks.Add(this.barEditItemTrackBarVRSCorrectionsThickness);
			this.groupVrsCorrections_BWFilters.Name = "groupVrsCorrections_BWFilters";
			this.groupVrsCorrections_BWFilters.Text = "BW Filters";
			// 
			// groupVrsCorrections_Reset
			// 
			this.groupVrsCorrections_Reset.ItemLinks.Add(this.barButtonItemVRSCorrectionsReset);
			this.groupVrsCorrections_Reset.Name = "groupVrsCorrections_Reset";
			this.groupVrsCorrections_Reset.Text = "Reset";
			// 
			// groupVrsColorCorrections_Background
			// 
			this.groupVrsColorCorrections_Background.ItemLinks.Add(this.barButtonItemVRSColorCorrectionsBackgroundtoWhite);
			this.groupVrsColorCorrections_Background.ItemLinks.Add(this.barButtonItemVRSColorCorrectionsSmoothing);
			this.groupVrsColorCorrections_Background.ItemLinks.Add(this.barEditItemTrackBarVRSColorCorrectionsSmoothingLevel);
			this.groupVrsColorCorrections_Background.ItemLinks.Add(this.barEditItemSpinEditVRSColorCorrectionsSmoothingLevel);
			this.groupVrsColorCorrections_Background.ItemLinks.Add(this.barStaticItemVRSColorCorrectionsSmoothingHigh);
			this.groupVrsColorCorrections_Background.ItemLinks.Add(this.barButtonItemVRSColorCorrectionsSwitchToBW, true);
			this.groupVrsColorCorrections_Background.ItemLinks.Add(this.barButtonItemVRSColorCorrectionsSwitchToGray);
			this.groupVrsColorCorrections_Background.ItemLinks.Add(this.barButtonItemVRSColorCorrectionsSwitchToColor);
			this.groupVrsColorCorrections_Background.Name = "groupVrsColorCorrections_Background";
			this.groupVrsColorCorrections_Background.Text = "Color Background";
			// 
			// groupVrsColorCorrections_Reset
			// 
			this.groupVrsColorCorrections_Reset.Name = "groupVrsColorCorrections_Reset";
			this.groupVrsColorCorrections_Reset.Text = "Color Reset";
			// 
			// groupJobSetup_Destination
			// 
			this.groupJobSetup_Destination.ItemLinks.Add(this.barEditItemJobSettingsBatchPath);
			this.groupJobSetup_Destination.ItemLinks.Add(this.barButtonItemJobSettingsBrowBatchPath);
			this.groupJobSetup_Destination.ItemLinks.Add(this.barEditItemNextBatchName, true);
			this.groupJobSetup_Destination.ItemLinks.Add(this.barButtonItemJobSettingsIndexFieldX);
			this.groupJobSetup_Destination.Name = "groupJobSetup_Destination";
			this.groupJobSetup_Destination.Text = "Destination";
			// 
			// groupJobSetup_Profile
			// 
			this.groupJobSetup_Profile.ItemLinks.Add(this.barEditItemDefaultProfile);
			this.groupJobSetup_Profile.Name = "groupJobSetup_Profile";
			this.groupJobSetup_Profile.Text = "Profile";
			// 
			// groupJobSetup_Raw
			// 
			this.groupJobSetup_Raw.ItemLinks.Add(this.barSubItemMasterImageColorMode);
			this.groupJobSetup_Raw.ItemLinks.Add(this.barButtonItemMasterImageSaveMode);
			this.groupJobSetup_Raw.Name = "groupJobSetup_Raw";
			this.groupJobSetup_Raw.Text = "Raw";
			// 
			// groupJobSetup_Separation
			// 
			this.groupJobSetup_Separation.ItemLinks.Add(this.barButtonItemDocumentSeparationSetup);
			this.groupJobSetup_Separation.ItemLinks.Add(this.barButtonItemDocumentSeparationBlankSheet, true);
			this.groupJobSetup_Separation.ItemLinks.Add(this.barSubItemDocumentSeparationBlankSheetSettings);
			this.groupJobSetup_Separation.ItemLinks.Add(this.barButtonItemDocumentSeparationEveryNSheets, true);
			this.groupJobSetup_Separation.ItemLinks.Add(this.barEditItemDocumentSeparationSheetCount);
			this.groupJobSetup_Separation.ItemLinks.Add(this.barEditItemSpinPageSeparationCounter);
			this.groupJobSetup_Separation.ItemLinks.Add(this.barButtonItemDocumentSeparationPatchCodes, true);
			this.groupJobSetup_Separation.ItemLinks.Add(this.barSubItemDocumentSeparationPatchCodeSettings);
			this.groupJobSetup_Separation.ItemLinks.Add(this.barEditItemDeleteFirstPage, true);
			this.groupJobSetup_Separation.Name = "groupJobSetup_Separation";
			this.groupJobSetup_Separation.Text = "Separation";
			// 
			// groupJobSetup_Release
			// 
			this.groupJobSetup_Release.ItemLinks.Add(this.barEditItemReleaseScript);
			this.groupJobSetup_Release.ItemLinks.Add(this.barButtonItemReleaseScriptSetup);
			this.groupJobSetup_Release.ItemLinks.Add(this.barEditItemDeleteBatchAfterExport, true);
			this.groupJobSetup_Release.ItemLinks.Add(this.barEditItemCreateNewBatchAfterExport);
			this.groupJobSetup_Release.ItemLinks.Add(this.barEditItemBackgroundExport);
			this.groupJobSetup_Release.ItemLinks.Add(this.barEditItemPDFOptions, true);
			this.groupJobSetup_Release.ItemLinks.Add(this.barButtonItemPDFOptionsSetup);
			this.groupJobSetup_Release.Name = "groupJobSetup_Release";
			this.groupJobSetup_Release.Text = "Release";
			// 
			// groupBarCodes_Separation
			// 
			this.groupBarCodes_Separation.ItemLinks.Add(this.barButtonItemDocumentSeparationBarCode);
			this.groupBarCodes_Separation.ItemLinks.Add(this.barButtonItemDocumentSeparationBarCodes);
			this.groupBarCodes_Separation.ItemLinks.Add(this.barSubItemDocumentSeperationBarcodeType);
			this.groupBarCodes_Separation.ItemLinks.Add(this.barEditItemDocSeparationBarcodeWhenValueChanges);
			this.groupBarCodes_Separation.ItemLinks.Add(this.barStaticItemBarCodeSeparationOnWarningLine1, true);
			this.groupBarCodes_Separation.ItemLinks.Add(this.barStaticItemBarCodeSeparationOnWarningLine2);
			this.groupBarCodes_Separation.Name = "groupBarCodes_Separation";
			this.groupBarCodes_Separation.Text = "Separation";
			// 
			// groupBarCodes_BarCodes
			// 
			this.groupBarCodes_BarCodes.ItemLinks.Add(this.barStaticItemBarCodesTutorial);
			this.groupBarCodes_BarCodes.ItemLinks.Add(this.barStaticItemBarCodesTutorial1);
			this.groupBarCodes_BarCodes.ItemLinks.Add(this.barStaticItemBarCodesTutorial2);
			this.groupBarCodes_BarCodes.ItemLinks.Add(this.barStaticItemBarCodesTutorial3);
			this.groupBarCodes_BarCodes.Name = "groupBarCodes_BarCodes";
			this.groupBarCodes_BarCodes.Text = "Bar Codes";
			// 
			// groupBarCodes_DefineBarCodes
			// 
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barSubItemIndexSetupBarCodeType);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barSubItemIndexSetupBarCodeFormat);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barEditItemIndexSetupBarCodeChecksum);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barEditItemSpinIndexSetupMinCharBarcode);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barEditItemIndexSetupIndexLocatedOnPage);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barButtonItemIndexSetupBarCodeQualityGood, true);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barButtonItemIndexSetupBarCodeQualityNormal);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barButtonItemIndexSetupBarCodeQualityPoor);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barButtonItemIndexSetupBarcodeOrientation000, true);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barButtonItemIndexSetupBarcodeOrientation90);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barButtonItemIndexSetupBarcodeOrientation180);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barButtonItemIndexSetupBarcodeOrientation270);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barEditItemCheckIndexSetupBarCodeAsPatch, true);
			this.groupBarCodes_DefineBarCodes.ItemLinks.Add(this.barEditItemCheckIndexSetupRotateBasedonBarCode);
			this.groupBarCodes_DefineBarCodes.Name = "groupBarCodes_DefineBarCodes";
			this.groupBarCodes_DefineBarCodes.Text = "Define Bar Codes";
			// 
			// groupBarCodes_LinkIndexSetup
			// 
			this.groupBarCodes_LinkIndexSetup.ItemLinks.Add(this.barEditItemIndexSetupBarCodeValueX);
			this.groupBarCodes_LinkIndexSetup.ItemLinks.Add(this.barEditItemIndexSetupBarCodeTypeX);
			this.groupBarCodes_LinkIndexSetup.Name = "groupBarCodes_LinkIndexSetup";
			this.groupBarCodes_LinkIndexSetup.Text = "Link Index Setup";
			// 
			// groupIndexSetup_IndexFields
			// 
			this.groupIndexSetup_IndexFields.ItemLinks.Add(this.barEditItemIndexSetupFields);
			this.groupIndexSetup_IndexFields.ItemLinks.Add(this.barButtonItemIndexSetupNewIndexField);
			this.groupIndexSetup_IndexFields.ItemLinks.Add(this.barButtonItemIndexSetupDeleteIndexField);
			this.groupIndexSetup_IndexFields.ItemLinks.Add(this.barStaticItemDummyIndexFields);
			this.groupIndexSetup_IndexFields.ItemLinks.Add(this.barStaticItemDummyIndexField);
			this.groupIndexSetup_IndexFields.ItemLinks.Add(this.barCheckItemIndexSetupMiniViewer);
			this.groupIndexSetup_IndexFields.Name = "groupIndexSetup_IndexFields";
			this.groupIndexSetup_IndexFields.Text = "Index Fields";
			// 
			// groupIndexSetup_DefineIndexFields
			// 
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barEditItemIndexSetupEntryLabel);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barEditItemIndexSetupType);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barButtonItemIndexSetupTypeSetup);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barEditItemIndexSetupEntryDefault);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barSubItemIndexSetupDefaultSetup);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barEditItemIndexSetupEntryReadOnly, true);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barCheckEditIndexFieldRequired);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barButtonItemIndexSetupStickyValue);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barEditItemCheckIndexSetupShowInDocTitle);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barEditItemSpinIndexSetupMinLength);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barEditItemIndexFieldFormat, true);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barSubItemIndexFieldFormatSetup);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barSubItemIndexSetupValidationDates);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barSubItemIndexSetupValidationTime);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barButtonItemDropDownDefaultSetup, true);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barButtonItemDropDownMaskSetup);
			this.groupIndexSetup_DefineIndexFields.ItemLinks.Add(this.barButtonItemChoiceDefaultItems);
			this.groupIndexSetup_DefineIndexFields.Name = "groupIndexSetup_DefineIndexFields";
			this.groupIndexSetup_DefineIndexFields.Text = "Define Index Fields";
			// 
			// groupJobSetup_OCR
			// 
			this.groupJobSetup_OCR.ItemLinks.Add(this.barButtonItemZonalOCRSetup);
			this.groupJobSetup_OCR.Name = "groupJobSetup_OCR";
			this.groupJobSetup_OCR.Text = "OCR";
			// 
			// groupIndexSetup_ValidationScript
			// 
			this.groupIndexSetup_ValidationScript.ItemLinks.Add(this.barButtonItemNewValidationScript);
			this.groupIndexSetup_ValidationScript.ItemLinks.Add(this.barButtonItemEditValidationScript);
			this.groupIndexSetup_ValidationScript.ItemLinks.Add(this.barButtonItemDeleteValidationScript);
			this.groupIndexSetup_ValidationScript.Name = "groupIndexSetup_ValidationScript";
			this.groupIndexSetup_ValidationScript.Text = "Validation Script";
			// 
			// groupHelp_Support
			// 
			this.groupHelp_Support.ItemLinks.Add(this.barButtonItemHelp);
			this.groupHelp_Support.ItemLinks.Add(this.barButtonItemHelpContents);
			this.groupHelp_Support.ItemLinks.Add(this.barButtonItemHelpIndex);
			this.groupHelp_Support.ItemLinks.Add(this.barButtonItemHelpSearch);
			this.groupHelp_Support.ItemLinks.Add(this.barButtonItemAbout);
			this.groupHelp_Support.Name = "groupHelp_Support";
			this.groupHelp_Support.Text = "Support";
			// 
			// groupHelp_License
			// 
			this.groupHelp_License.ItemLinks.Add(this.barButtonItemRegisterNow);
			this.groupHelp_License.ItemLinks.Add(this.barButtonItemRegister);
			this.groupHelp_License.ItemLinks.Add(this.barButtonItemActivate);
			this.groupHelp_License.ItemLinks.Add(this.barButtonItemDeactivate);
			this.groupHelp_License.Name = "groupHelp_License";
			this.groupHelp_License.Text = "License";
			// 
			// groupHelp_Themes
			// 
			this.groupHelp_Themes.ItemLinks.Add(this.skinRibbonGalleryBarItemMain);
			this.groupHelp_Themes.Name = "groupHelp_Themes";
			this.groupHelp_Themes.Text = "Themes";
			// 
			// popupContainerControlIndexSetupFields
			// 
			this.popupContainerControlIndexSetupFields.Location = new System.Drawing.Point(300, 200);
			this.popupContainerControlIndexSetupFields.Name = "popupContainerControlIndexSetupFields";
			this.popupContainerControlIndexSetupFields.Size = new System.Drawing.Size(250, 200);
			this.popupContainerControlIndexSetupFields.TabIndex = 1;
			// 
			// dockManagerMain
			// 
			this.dockManagerMain.Form = this;
			this.dockManagerMain.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanelSideBar,
            this.dockPanelKeyFromImage,
            this.dockPanelLookAndFeel});
			// 
			// dockPanelSideBar
			// 
			this.dockPanelSideBar.Controls.Add(this.dockPanelSideBar_Container);
			this.dockPanelSideBar.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
			this.dockPanelSideBar.Name = "dockPanelSideBar";
			this.dockPanelSideBar.OriginalSize = new System.Drawing.Size(250, 556);
			this.dockPanelSideBar.Size = new System.Drawing.Size(250, 556);
			this.dockPanelSideBar.TabIndex = 2;
			this.dockPanelSideBar.Text = "Batches";
			// 
			// dockPanelSideBar_Container
			// 
			this.dockPanelSideBar_Container.Name = "dockPanelSideBar_Container";
			this.dockPanelSideBar_Container.TabIndex = 0;
			// 
			// dockPanelKeyFromImage
			// 
			this.dockPanelKeyFromImage.Controls.Add(this.dockPanelKeyFromImage_Container);
			this.dockPanelKeyFromImage.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.dockPanelKeyFromImage.Name = "dockPanelKeyFromImage";
			this.dockPanelKeyFromImage.OriginalSize = new System.Drawing.Size(300, 556);
			this.dockPanelKeyFromImage.Size = new System.Drawing.Size(300, 556);
			this.dockPanelKeyFromImage.TabIndex = 3;
			this.dockPanelKeyFromImage.Text = "Index Fields";
			// 
			// dockPanelKeyFromImage_Container
			// 
			this.dockPanelKeyFromImage_Container.Name = "dockPanelKeyFromImage_Container";
			this.dockPanelKeyFromImage_Container.TabIndex = 0;
			// 
			// dockPanelLookAndFeel
			// 
			this.dockPanelLookAndFeel.Controls.Add(this.dockPanelLookAndFeel_Container);
			this.dockPanelLookAndFeel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.dockPanelLookAndFeel.Name = "dockPanelLookAndFeel";
			this.dockPanelLookAndFeel.OriginalSize = new System.Drawing.Size(200, 556);
			this.dockPanelLookAndFeel.Size = new System.Drawing.Size(200, 556);
			this.dockPanelLookAndFeel.TabIndex = 4;
			this.dockPanelLookAndFeel.Text = "Look and Feel";
			// 
			// dockPanelLookAndFeel_Container
			// 
			this.dockPanelLookAndFeel_Container.Name = "dockPanelLookAndFeel_Container";
			this.dockPanelLookAndFeel_Container.TabIndex = 0;
			// 
			// timerOperationProgress
			// 
			this.timerOperationProgress.Interval = 500;
			// 
			// expressScanProfileToolbar
			// 
			this.expressScanProfileToolbar.Dock = System.Windows.Forms.DockStyle.Top;
			this.expressScanProfileToolbar.Name = "expressScanProfileToolbar";
			this.expressScanProfileToolbar.Size = new System.Drawing.Size(524, 28);
			this.expressScanProfileToolbar.TabIndex = 5;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1024, 768);
			this.Controls.Add(this.expressScanProfileToolbar);
			this.Controls.Add(this.popupContainerControlIndexSetupFields);
			this.Controls.Add(this.mruJobsList);
			this.Controls.Add(this.dockPanelLookAndFeel);
			this.Controls.Add(this.dockPanelKeyFromImage);
			this.Controls.Add(this.dockPanelSideBar);
			this.Controls.Add(this.ribbonStatusBarMain);
			this.Controls.Add(this.ribbonControlMain);
			this.Name = "MainForm";
			this.Ribbon = this.ribbonControlMain;
			this.StatusBar = this.ribbonStatusBarMain;
			this.Text = "Eclipse";
			((System.ComponentModel.ISupportInitialize)(this.ribbonControlMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.menuApplication)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mruJobsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexFieldRequired)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBackgroundExport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVRSColorScanIgnoreBackgrColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVRSCorrectionsAdvancedBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVRSCorrectionsAdvancedContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVRSScanAdvancedBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVRSScanAdvancedContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexSetupBarCodeAsPatch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexSetupRotateBasedonBarCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexSetupShowInDocTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCreateNewBatchAfterExport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCurrentDocument)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCurrentImageIndex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCurrentJob)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxDefaultProfile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDeleteBatchAfterExport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDeleteFirstPage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDocSeparationBarcodeWhenValueChanges)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditDocumentSeparationSheetCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditGrayCompressionLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxImprintingAnnotationFontResolution)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditImprintingAnnotationFontSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditImprintingCounterLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditImprintingCounterStepNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditImprintingOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditImprintingStartNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditImprintingString)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxIndexFieldFormat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexSetupBarCodeChecksum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndexSetupBarCodeFormat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxIndexSetupBarCodeTypeX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxIndexSetupBarCodeValueX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndexSetupEntryDefault)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndexSetupEntryLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIndexSetupEntryReadOnly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEditIndexSetupFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxIndexSetupIndexLocatedOnPage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxIndexSetupType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditJobSettingsBatchPath)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarMultifeedSensitivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNextBatchName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxPDFOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxReleaseScript)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditScanSettingsCleanRollerCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxScanSettingsDPI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarScanSettingsFeedModeFeedModeTimeOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxScanSettingsPaperSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditScanSettingsReplaceRollerCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditScanSettingsSleepModeTimeOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditScanningBatch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditScanningDocument)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarScanSettingsBlPageContentSensitivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSColorCorrectionsSmoothingLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSColorScanColorSensitivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSColorScanSmallColorSensitivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSColorScanSmoothingLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSCorrectionsBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSCorrectionsContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSCorrectionsGamma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSCorrectionsHalftoneDensity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSScanBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSScanContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSScanGamma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditVRSScanHalftoneDensity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditIndexSetupMinCharBarcode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditIndexSetupMinLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditPageSeparationCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditScanSettingsBlPageContentSensitivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditScanSettingsFeedModeTimeOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBarStatusBarOperationProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarImageZoomScale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSColorCorrectionsSmoothingLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSColorScanColorSensitivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSColorScanSmallColorSensitivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSColorScanSmoothingLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsAdvancedContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsDeSpeckle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsGamma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsHalftoneDensity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSCorrectionsThickness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSRotateFullDegrees)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSRotateTenthsofDegrees)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanAdvancedContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanDeSpeckle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanGamma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanHalftoneDensity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarVRSScanThickness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControlIndexSetupFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManagerMain)).EndInit();
			this.dockPanelSideBar.ResumeLayout(false);
			this.dockPanelKeyFromImage.ResumeLayout(false);
			this.dockPanelLookAndFeel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
