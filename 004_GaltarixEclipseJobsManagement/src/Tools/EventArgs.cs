namespace Galtarix.Eclipse.Tools
{
    public class JobCreatedEventArgs : System.EventArgs { }
    public class JobDeletedEventArgs : System.EventArgs { }
    public class JobsListChangedEventArgs : System.EventArgs { }
    public class JobImageUpdatedEventArgs : System.EventArgs { }
    public class BatchClosedEventArgs : System.EventArgs { }
    public class BatchClosingEventArgs : System.EventArgs { }
    public class BatchCreatedEventArgs : System.EventArgs { }
    public class BatchDeletedEventArgs : System.EventArgs { }
    public class BatchLoadingEventArgs : System.EventArgs { }
    public class BatchRenamedEventArgs : System.EventArgs { }
    public class BatchStatusChangedEventArgs : System.EventArgs { }
    public class BatchesListChangedEventArgs : System.EventArgs { }
    public class BatchesRefreshedEventArgs : System.EventArgs { }
    public class BatchDocumentCountChangedEventArgs : System.EventArgs { }
    public class BatchPageCountChangedEventArgs : System.EventArgs { }
    public class CurrentDocumentChangedEventArgs : System.EventArgs { }
    public class DocumentThumbnailImagesLoadedSavedEventArgs : System.EventArgs { }
    public class DocumentsChangedEventArgs : System.EventArgs { }
    public class DocumentsCreatedEventArgs : System.EventArgs { }
    public class DocumentsDeletedEventArgs : System.EventArgs { }
    public class DocumentsSelectedEventArgs : System.EventArgs { }
    public class DocumentsUnselectedEventArgs : System.EventArgs { }
    public class PageCreatedEventArgs : System.EventArgs { }
    public class PagesChangedEventArgs : System.EventArgs { }
    public class PagesDeletedEventArgs : System.EventArgs { }
    public class PagesSelectedEventArgs : System.EventArgs { }
    public class PagesUnselectedEventArgs : System.EventArgs { }
    public class IndexFieldSettingChangedEventArgs : System.EventArgs { }
    public class IndexValueChangedEventArgs : System.EventArgs { }
}
