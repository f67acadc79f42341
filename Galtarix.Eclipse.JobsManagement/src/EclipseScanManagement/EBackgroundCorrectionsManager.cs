using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// Corrections applied to any page of a batch (not only the current one): the output colour
    /// mode, turns by 90, 180 or 270 degrees and automatic rotation. Each rewrites the page's
    /// image files; a turn is applied to the master and the output image alike, so they stay
    /// aligned.
    /// </summary>
    public class EBackgroundCorrectionsManager
    {
        private readonly EclipseScanManager m_Owner;

        internal EBackgroundCorrectionsManager(EclipseScanManager owner)
        {
            m_Owner = owner;
        }

        /// <summary>
        /// Applies a correction to a page and reports the page's image updated. value is the
        /// ColorMode for OUTPUT_IMAGE_COLOR_MODE (or ColorMode); for AUTO_ROTATE it is null to
        /// rotate automatically, or the OldSettingValues of an earlier automatic rotation to undo
        /// it, and the result tells how to undo this one; other corrections return null.
        /// </summary>
        public VrsCorrectionData SetBackgroundCorrectionsValue(Page page, CorrectionsSettingsID correctionsSettingsID, object value)
        {
            if (page == null)
            {
                throw new ArgumentNullException("page");
            }
            VrsCorrectionData correctionData = null;
            switch (correctionsSettingsID)
            {
                case CorrectionsSettingsID.ColorMode:
                case CorrectionsSettingsID.OUTPUT_IMAGE_COLOR_MODE:
                    SetOutputColorMode(page, (ColorMode)value);
                    break;
                case CorrectionsSettingsID.Rotate90:
                    Rotate(page, 90);
                    break;
                case CorrectionsSettingsID.Rotate180:
                    Rotate(page, 180);
                    break;
                case CorrectionsSettingsID.Rotate270:
                    Rotate(page, 270);
                    break;
                case CorrectionsSettingsID.AUTO_ROTATE:
                    correctionData = AutoRotate(page, value as ControllerState);
                    break;
                default:
                    throw new ArgumentException(string.Format("{0} is not a correction of a page.", correctionsSettingsID), "correctionsSettingsID");
            }
            m_Owner.OnCorrectionsManagerImageUpdated(new ImageUpdatedEventArgs(page, ImageStatus.OK, ECGMIDs.EV_OUTPUT_IMAGE_UPDATED));
            return correctionData;
        }

        /// <summary>
        /// Writes the output image anew from the master image (or from itself, without a master)
        /// in the colour mode.
        /// </summary>
        private static void SetOutputColorMode(Page page, ColorMode colorMode)
        {
            lock (page.SyncRoot)
            {
                string output = page.OutputImage.Filename;
                string master = page.MasterImage != null ? page.MasterImage.Filename : null;
                if (string.IsNullOrEmpty(master) || !File.Exists(master) || SamePath(master, output))
                {
                    Utils.ConvertImage(output, colorMode);
                }
                else
                {
                    Utils.ConvertImage(master, 0, output, colorMode);
                }
                page.OutputImage.IsSaved = false;
            }
        }

        /// <summary>
        /// Turns the page's master and output images clockwise by degrees.
        /// </summary>
        private static void Rotate(Page page, int degrees)
        {
            lock (page.SyncRoot)
            {
                List<PageImage> images = new List<PageImage>();
                if (page.MasterImage != null)
                {
                    images.Add(page.MasterImage);
                }
                images.Add(page.OutputImage);
                List<string> rotated = new List<string>();
                foreach (PageImage image in images)
                {
                    if (!rotated.Any(file => SamePath(file, image.Filename)) && File.Exists(image.Filename))
                    {
                        Utils.RotateImage(image.Filename, degrees);
                        rotated.Add(image.Filename);
                    }
                    image.IsSaved = false;
                }
            }
        }

        /// <summary>
        /// Without settings, stands a landscape page upright (a turn of 90 degrees); with the
        /// settings of an earlier automatic rotation, applies the turn they hold. Either way the
        /// result holds the turn that undoes this one (OldSettingValues) and the turn made.
        /// </summary>
        private static VrsCorrectionData AutoRotate(Page page, ControllerState settings)
        {
            int degrees;
            Setting<int>.SettingState rotation = settings as Setting<int>.SettingState;
            if (rotation != null)
            {
                degrees = rotation.Value;
            }
            else
            {
                Size size;
                lock (page.SyncRoot)
                {
                    size = Utils.GetImageSize(page.OutputImage.Filename);
                }
                degrees = size.Width > size.Height ? 90 : 0;
            }
            if (degrees != 0)
            {
                Rotate(page, degrees);
            }
            return new VrsCorrectionData(new Setting<int>.SettingState((360 - degrees) % 360), new Setting<int>.SettingState(degrees));
        }

        private static bool SamePath(string first, string second)
        {
            return string.Equals(Path.GetFullPath(first), Path.GetFullPath(second), StringComparison.Ordinal);
        }
    }
}
