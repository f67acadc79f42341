namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The colour mode of an image: bitonal (black and white), grayscale or colour.
    /// </summary>
    public enum ColorMode { Undefined, Bw, Gray, Color }

    public enum EclipseLicenseLevel { None, Unlicensed, Demo, EclipseLicenseEnd }

    public enum ImageStatus { None, OK }

    /// <summary>
    /// The kinds of image change that ImageUpdatedEventArgs reports.
    /// </summary>
    public enum ECGMIDs { EV_OUTPUT_IMAGE_UPDATED }
}
