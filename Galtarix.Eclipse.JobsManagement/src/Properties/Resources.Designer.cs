using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Galtarix.Eclipse.JobsManagement.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx: the texts the jobs manager shows, and the
    /// exception messages ExceptionFactory reads through ResourceManager.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Galtarix.Eclipse.JobsManagement.Properties.Resources", typeof(Resources).Assembly);

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string DefaultIndexFieldLabel => ResourceManager.GetString("DefaultIndexFieldLabel", resourceCulture);

        public static string DefaultJobName => ResourceManager.GetString("DefaultJobName", resourceCulture);

        public static string Err_ForceCloseInvalidBatch => ResourceManager.GetString("Err_ForceCloseInvalidBatch", resourceCulture);

        public static string Err_ForceCloseInvalidJob => ResourceManager.GetString("Err_ForceCloseInvalidJob", resourceCulture);

        public static string Ex_SetupExportConnectorError => ResourceManager.GetString("Ex_SetupExportConnectorError", resourceCulture);

        public static string Ex_ZonalOCR_EngineNotLoaded => ResourceManager.GetString("Ex_ZonalOCR_EngineNotLoaded", resourceCulture);

        public static string JobsManager_CannotCreateSubDir => ResourceManager.GetString("JobsManager_CannotCreateSubDir", resourceCulture);

        public static string JobsManager_Copy0Of1 => ResourceManager.GetString("JobsManager_Copy0Of1", resourceCulture);

        public static string JobsManager_CopyOf0 => ResourceManager.GetString("JobsManager_CopyOf0", resourceCulture);

        public static string JobsManager_ImportedFilesFailed => ResourceManager.GetString("JobsManager_ImportedFilesFailed", resourceCulture);

        public static string JobsManager_Template0Of1 => ResourceManager.GetString("JobsManager_Template0Of1", resourceCulture);

        public static string JobsManager_TemplateOf0 => ResourceManager.GetString("JobsManager_TemplateOf0", resourceCulture);

        public static string Msg_CanClassificationPage => ResourceManager.GetString("Msg_CanClassificationPage", resourceCulture);

        public static string Msg_ContainsInvalidImages => ResourceManager.GetString("Msg_ContainsInvalidImages", resourceCulture);

        public static string Msg_PublishJobChanges => ResourceManager.GetString("Msg_PublishJobChanges", resourceCulture);

        public static string OutputColor_BW => ResourceManager.GetString("OutputColor_BW", resourceCulture);

        public static string OutputColor_Color => ResourceManager.GetString("OutputColor_Color", resourceCulture);

        public static string OutputColor_Grayscale => ResourceManager.GetString("OutputColor_Grayscale", resourceCulture);

        public static string ProcessExistedFile => ResourceManager.GetString("ProcessExistedFile", resourceCulture);

        public static string UndoableAction_AutoRotatePage => ResourceManager.GetString("UndoableAction_AutoRotatePage", resourceCulture);

        public static string UndoableAction_AutoRotatePages => ResourceManager.GetString("UndoableAction_AutoRotatePages", resourceCulture);

        public static string UndoableAction_CopyDocument => ResourceManager.GetString("UndoableAction_CopyDocument", resourceCulture);

        public static string UndoableAction_CopyDocuments => ResourceManager.GetString("UndoableAction_CopyDocuments", resourceCulture);

        public static string UndoableAction_CopyPage => ResourceManager.GetString("UndoableAction_CopyPage", resourceCulture);

        public static string UndoableAction_CopyPages => ResourceManager.GetString("UndoableAction_CopyPages", resourceCulture);

        public static string UndoableAction_CreateDocument => ResourceManager.GetString("UndoableAction_CreateDocument", resourceCulture);

        public static string UndoableAction_CropPage => ResourceManager.GetString("UndoableAction_CropPage", resourceCulture);

        public static string UndoableAction_CutDocument => ResourceManager.GetString("UndoableAction_CutDocument", resourceCulture);

        public static string UndoableAction_CutDocuments => ResourceManager.GetString("UndoableAction_CutDocuments", resourceCulture);

        public static string UndoableAction_CutPage => ResourceManager.GetString("UndoableAction_CutPage", resourceCulture);

        public static string UndoableAction_CutPages => ResourceManager.GetString("UndoableAction_CutPages", resourceCulture);

        public static string UndoableAction_DeleteDocument => ResourceManager.GetString("UndoableAction_DeleteDocument", resourceCulture);

        public static string UndoableAction_DeleteDocuments => ResourceManager.GetString("UndoableAction_DeleteDocuments", resourceCulture);

        public static string UndoableAction_DeletePage => ResourceManager.GetString("UndoableAction_DeletePage", resourceCulture);

        public static string UndoableAction_DeletePages => ResourceManager.GetString("UndoableAction_DeletePages", resourceCulture);

        public static string UndoableAction_ImportPage => ResourceManager.GetString("UndoableAction_ImportPage", resourceCulture);

        public static string UndoableAction_ImportPages => ResourceManager.GetString("UndoableAction_ImportPages", resourceCulture);

        public static string UndoableAction_MergeDocuments => ResourceManager.GetString("UndoableAction_MergeDocuments", resourceCulture);

        public static string UndoableAction_MergeSegments => ResourceManager.GetString("UndoableAction_MergeSegments", resourceCulture);

        public static string UndoableAction_MovePage => ResourceManager.GetString("UndoableAction_MovePage", resourceCulture);

        public static string UndoableAction_MovePages => ResourceManager.GetString("UndoableAction_MovePages", resourceCulture);

        public static string UndoableAction_PasteDocument => ResourceManager.GetString("UndoableAction_PasteDocument", resourceCulture);

        public static string UndoableAction_PasteDocuments => ResourceManager.GetString("UndoableAction_PasteDocuments", resourceCulture);

        public static string UndoableAction_PastePage => ResourceManager.GetString("UndoableAction_PastePage", resourceCulture);

        public static string UndoableAction_PastePages => ResourceManager.GetString("UndoableAction_PastePages", resourceCulture);

        public static string UndoableAction_RescanPages => ResourceManager.GetString("UndoableAction_RescanPages", resourceCulture);

        public static string UndoableAction_RescanPagesMultifeed => ResourceManager.GetString("UndoableAction_RescanPagesMultifeed", resourceCulture);

        public static string UndoableAction_RotatePage180 => ResourceManager.GetString("UndoableAction_RotatePage180", resourceCulture);

        public static string UndoableAction_RotatePage270 => ResourceManager.GetString("UndoableAction_RotatePage270", resourceCulture);

        public static string UndoableAction_RotatePage90 => ResourceManager.GetString("UndoableAction_RotatePage90", resourceCulture);

        public static string UndoableAction_RotatePages180 => ResourceManager.GetString("UndoableAction_RotatePages180", resourceCulture);

        public static string UndoableAction_RotatePages270 => ResourceManager.GetString("UndoableAction_RotatePages270", resourceCulture);

        public static string UndoableAction_RotatePages90 => ResourceManager.GetString("UndoableAction_RotatePages90", resourceCulture);

        public static string UndoableAction_ScanPage => ResourceManager.GetString("UndoableAction_ScanPage", resourceCulture);

        public static string UndoableAction_ScanPages => ResourceManager.GetString("UndoableAction_ScanPages", resourceCulture);

        public static string UndoableAction_ScanPagesAndDoc => ResourceManager.GetString("UndoableAction_ScanPagesAndDoc", resourceCulture);

        public static string UndoableAction_ScanPagesAndDocs => ResourceManager.GetString("UndoableAction_ScanPagesAndDocs", resourceCulture);

        public static string UndoableAction_ScanPagesAndDocsAndBatch => ResourceManager.GetString("UndoableAction_ScanPagesAndDocsAndBatch", resourceCulture);

        public static string UndoableAction_ScanPagesMultifeed => ResourceManager.GetString("UndoableAction_ScanPagesMultifeed", resourceCulture);

        public static string UndoableAction_SetIndexValue => ResourceManager.GetString("UndoableAction_SetIndexValue", resourceCulture);

        public static string UndoableAction_SetPageOutputColor => ResourceManager.GetString("UndoableAction_SetPageOutputColor", resourceCulture);

        public static string UndoableAction_SetPagesOutputColor => ResourceManager.GetString("UndoableAction_SetPagesOutputColor", resourceCulture);

        public static string UndoableAction_SplitDocument => ResourceManager.GetString("UndoableAction_SplitDocument", resourceCulture);

        public static string UndoableAction_SplitDocuments => ResourceManager.GetString("UndoableAction_SplitDocuments", resourceCulture);

        public static string UndoableAction_SwapSheetSides => ResourceManager.GetString("UndoableAction_SwapSheetSides", resourceCulture);

        public static string UndoableAction_SwapSheetsSides => ResourceManager.GetString("UndoableAction_SwapSheetsSides", resourceCulture);

        public static string Waiting_AutoRotatePages => ResourceManager.GetString("Waiting_AutoRotatePages", resourceCulture);

        public static string Waiting_CopyDocuments => ResourceManager.GetString("Waiting_CopyDocuments", resourceCulture);

        public static string Waiting_CopyPages => ResourceManager.GetString("Waiting_CopyPages", resourceCulture);

        public static string Waiting_CutDocuments => ResourceManager.GetString("Waiting_CutDocuments", resourceCulture);

        public static string Waiting_CutPages => ResourceManager.GetString("Waiting_CutPages", resourceCulture);

        public static string Waiting_DocumentTask => ResourceManager.GetString("Waiting_DocumentTask", resourceCulture);

        public static string Waiting_ImageItem => ResourceManager.GetString("Waiting_ImageItem", resourceCulture);

        public static string Waiting_OpenBatch => ResourceManager.GetString("Waiting_OpenBatch", resourceCulture);

        public static string Waiting_PageItem => ResourceManager.GetString("Waiting_PageItem", resourceCulture);

        public static string Waiting_PasteDocuments => ResourceManager.GetString("Waiting_PasteDocuments", resourceCulture);

        public static string Waiting_PastePages => ResourceManager.GetString("Waiting_PastePages", resourceCulture);

        public static string Waiting_RotatePages => ResourceManager.GetString("Waiting_RotatePages", resourceCulture);

        public static string Waiting_SetOutputColor => ResourceManager.GetString("Waiting_SetOutputColor", resourceCulture);

        public static string Waiting_SwapPages => ResourceManager.GetString("Waiting_SwapPages", resourceCulture);

        public static string Warning_CompileValidationScriptRequired => ResourceManager.GetString("Warning_CompileValidationScriptRequired", resourceCulture);

        /// <summary>
        /// A blank black and white sample page.
        /// </summary>
        public static Bitmap sample_bw => (Bitmap)ResourceManager.GetObject("sample_bw", resourceCulture);
    }
}
