namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// An image file that a licence check is made for.
    /// </summary>
    [System.Serializable]
    public class ImageInfo
    {
        public ImageInfo(string filename)
        {
            Filename = filename;
        }

        public string Filename { get; private set; }
    }
}
