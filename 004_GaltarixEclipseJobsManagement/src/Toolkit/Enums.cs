namespace Galtarix.Eclipse.Toolkit
{
    public enum ColorMode { Undefined, Bw, Gray, Color }
    public enum EclipseLicenseLevel { None, Unlicensed, Demo, EclipseLicenseEnd }
    public enum ImageStatus { None, OK }
    public enum ECGMIDs { EV_OUTPUT_IMAGE_UPDATED }
}
