namespace Galtarix.Eclipse.ImagesViewers
{
    /// <summary>
    /// An image viewer of the main window (the batch's thumbnails, the current page). The jobs
    /// manager's viewers manager draws in their panels; this one is only ended.
    /// </summary>
    public class EclipseImageViewersManager
    {
        public void Exit()
        {
        }
    }
}
