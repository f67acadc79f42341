/*
 * Runs zonal OCR on bitmaps or image files through the shared OCR engine, keeps the engine's
 * language list in step with a list of names, and wraps a native classifier that compares a page
 * image with a sample image. The OCR overloads all end in two array-based methods; these set
 * DoingZonalOCR on the engine, and on any exception they log it and return null. The classifier
 * methods share two static fields: the minimum confidence and the temp folder.
 * InitializeClassifier sets both, so it should run before the other classifier calls. The settings
 * overload of AdjustZone overwrites the confidence for every later call. Each classifier call
 * copies the sample into a randomly named .tif in the temp folder and deletes that copy in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galtarix.VRS.UI.Common.OCR;
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.Tools;
using System.Drawing;
using System.IO;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Galtarix.Eclipse.JobsManagement
{
   #region Panels GUI Support
   internal class ZonalOCRHelper
   {
      /// <summary>
      /// Native entry point, loaded from the assembly's own directory with stdcall and ANSI
      /// strings. It returns a status code, where 0 means the page matched the sample at or above
      /// minimumConfidence. Through the ref parameters it also returns the zone relocated onto the
      /// new image, an error number and message, and a match score.
      /// </summary>
      [DllImport("ClassifierHelper.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
      [return: MarshalAs(UnmanagedType.I4)]
      [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
      private static extern Int32 ClassifyAndAdjustZone([In][MarshalAs(UnmanagedType.LPStr)] string sampleImage,
                                                        [In][MarshalAs(UnmanagedType.LPStr)] string newImage,
                                                        [In][MarshalAs(UnmanagedType.R8)] double minimumConfidence,
                                                        [In][MarshalAs(UnmanagedType.I4)] int inZoneX1,
                                                        [In][MarshalAs(UnmanagedType.I4)] int inZoneY1,
                                                        [In][MarshalAs(UnmanagedType.I4)] int inZoneX2,
                                                        [In][MarshalAs(UnmanagedType.I4)] int inZoneY2,
                                                        ref Int32 outZoneX1,
                                                        ref Int32 outZoneY1,
                                                        ref Int32 outZoneX2,
                                                        ref Int32 outZoneY2,
                                                        ref Int32 outErrorNumber,
                                                        ref String outErrorMessage,
                                                        ref Int32 matchValue);

      /// <summary>
      /// The zone spans the whole bitmap, so the entire image is recognised as one zone.
      /// </summary>
      public static OCRResultValues DoZonalOCR(System.Drawing.Bitmap bmp, bool clip)
      {    
         // Construct a rectangle from the full size of the image
         Rectangle zone = new Rectangle(0, 0, bmp.Width, bmp.Height);

         return DoZonalOCR(bmp, zone, clip);
      }

      internal static OCRResultValues DoZonalOCR(System.Drawing.Bitmap bmp, Rectangle zone, bool clip)
      {        
         // Wraps the single zone in a one-element array and sends it to the array overload, which
         // does the engine call and the error handling.
         OCRResultValues vals = DoZonalOCR(bmp, new Rectangle[] { zone }, clip);
         if (vals != null && vals.TextValues.Length > 0)
         {            
            return vals;
         }

         // A null result or one with no text both come back as an empty OCRResultValues, so
         // callers of this overload never get null.
         return new OCRResultValues();
      }

      public static OCRResultValues DoZonalOCR(System.Drawing.Bitmap bmp, Rectangle[] zones, bool clip)
      {
          try
          {
              // An invalid bitmap returns null before the engine is touched.
              if (bmp == null || bmp.Width <= 0 || bmp.Height <= 0)
              {
                  return null;
              }

              IOCREngine ocrEngine = OCREngineLoader.GetInstance().GetOCREngine();
              // The flag is set on the shared engine's settings and is not reset afterwards, so it
              // stays on for whoever uses the engine next.
              ocrEngine.Settings.DoingZonalOCR = true;
              return ocrEngine.ProcessOCRZone(bmp, zones, clip);
          }
          catch (Exception ex)
          {
              // Every failure, including an engine that could not be loaded, is logged with its
              // message only and turned into a null result.
              LogManager.GetInstance().Log("ZonalOCRHelper", ex.Message, LogLevel2.Error);
              return null;
          }
      }
      
      public static OCRResultValues DoZonalOCR(string fileName, Rectangle zone, bool clip)
      {
         // Same pattern as the bitmap overload: empty or failed recognition gives an empty,
         // non-null result.
         OCRResultValues vals = DoZonalOCR(fileName, new Rectangle[] { zone }, clip);
         if (vals != null && vals.TextValues.Length > 0)
         {
            return vals;
         }
         
         return new OCRResultValues();
      }

      public static OCRResultValues DoZonalOCR(string fileName, Rectangle[] zones, bool clip)
      {
          try
          {
              if (String.IsNullOrEmpty(fileName))
              {
                  return null;
              }

              IOCREngine ocrEngine = OCREngineLoader.GetInstance().GetOCREngine();

              // A missing engine is thrown as an exception with a resource message; the catch
              // below logs that message and returns null.
              if (ocrEngine == null)
              {
                  throw new Exception(Properties.Resources.Ex_ZonalOCR_EngineNotLoaded);
              }

              ocrEngine.Settings.DoingZonalOCR = true;

              return ocrEngine.ProcessOCRZone(fileName, zones, clip);
          }
          catch (Exception ex)
          {
              LogManager.GetInstance().Log("ZonalOCRHelper", ex.Message, LogLevel2.Error);
              return null;
          }
      }

      internal static void SetLanguageList(List<string> languages)
      {
         // A null or empty list returns at once, so the engine keeps the languages it already had.
         if (languages == null || languages.Count <= 0)
         {
            return;
         }

         try
         {
            OCREngineLoader loader = OCREngineLoader.GetInstance();

            IOCREngine ocrEngine = loader.GetOCREngine();
            if (ocrEngine == null)
            {
               return;
            }

            // The engine's languages are cleared before names are resolved, so if no name resolves
            // the engine ends up with no languages at all.
            ocrEngine.Settings.Languages.Clear();
            foreach (string language in languages)
            {
               // Names the loader cannot resolve, or that resolve to a language with an empty
               // DisplayName, are skipped without any message.
               OCRLanguage lang = loader.GetLanguage(language);
               if (lang != null && !String.IsNullOrEmpty(lang.DisplayName))
               {
                  ocrEngine.Settings.Languages.Add(lang);
               }
            }
         }
         catch (Exception e)
         {
             LogManager.GetInstance().Log("ZonalOCRHelper - SetLanguageList", e.Message, LogLevel2.Error);
         }
      }

      internal static void CopyLanguageList(List<string> source, List<string> dest)
      {
         // A null source leaves dest untouched.
         if (source == null)
         {
            return;
         }

         if (dest == null)
         {
            dest = new List<string>();
         }
         // dest is cleared and then filled, so it ends with exactly the items of source, in the
         // same order.
         dest.Clear();

         foreach (string s in source)
         {
            dest.Add(s);
         }
      }
      /// <summary>
      /// Treats the lists as equal when their counts match and every item of list1 occurs in list2,
      /// ignoring order. A null on either side gives false. Example: {"en","en"} against
      /// {"en","fr"} gives counts 2 and 2, and "en" is found both times, so the result is true.
      /// </summary>
      internal static bool CompareLanguageList(List<string> list1, List<string> list2)
      {
         if (list1 == null || list2 == null)
         {
            return false;
         }

         if (list1.Count != list2.Count)
         {
            return false;
         }

         foreach (string country in list1)
         {
            if (!list2.Contains(country))
            {
               return false;
            }
         }
         return true;
      }
      
      #region classifier

      /// <summary>
      /// Confidence threshold passed to every native classifier call. It starts at 70.0,
      /// InitializeClassifier replaces it from the app settings, and AdjustZone(ZonalOCRSettings,
      /// ...) overwrites it later.
      /// </summary>
      static double m_Classifier_MinimumConfidence = 70.0;   
      /// <summary>
      /// Folder for the temporary classifier images. While it stays empty, Path.Combine yields a
      /// bare file name, so the copies would land in the current working directory.
      /// </summary>
      static string m_Classifier_TempFolder = String.Empty;   

      internal static string Classifier_TempFolder
      {
         get
         {
            return m_Classifier_TempFolder;
         }
      }

      /// <summary>
      /// Keeps the random base name and swaps its extension for .tif. For example, a random name
      /// like "k3j2x1qz.4fd" becomes "k3j2x1qz.tif".
      /// </summary>
      internal static string GetRandomTifFileName()
      {
	     string fileName = Path.GetRandomFileName();
	     fileName = Path.GetFileNameWithoutExtension(fileName);
	     fileName += ".tif";
         
         return fileName;
      }

      /// <summary>
      /// Tells whether newImage matches sampleImage at the current minimum confidence. It passes an
      /// all-zero zone because only the status code is used here.
      /// </summary>
      public static bool ClassifyImage(string newImage, string sampleImage)
      {
         // A missing page image counts as no match.
         if (!File.Exists(newImage))
         {
            return false;
         }

         // A missing sample counts as a match, so pages with no sample to compare against pass
         // classification.
         if (!File.Exists(sampleImage))
         {
            return true;
         }

         Int32 outZoneX1 = 0;
         Int32 outZoneY1 = 0;
         Int32 outZoneX2 = 0;
         Int32 outZoneY2 = 0;
         Int32 outErrorNumber = 0;
         String outErrorMessage = string.Empty;
         Int32 returnedErrorCode = 0;
         Int32 matchValue = 0;

         // The sample is copied so that the native call works on a disposable file in the temp
         // folder. The page image is passed in place.
         string sample = Path.Combine(m_Classifier_TempFolder, GetRandomTifFileName());

         try
         {
            File.Copy(sampleImage, sample, true);

            // Both paths go through ToShortPathName before they are marshalled to the native code
            // as ANSI strings.
            sample = Utilities.ToShortPathName(sample);              
            string currImage = Utilities.ToShortPathName(newImage);           

            returnedErrorCode = ClassifyAndAdjustZone(sample, currImage, ZonalOCRHelper.m_Classifier_MinimumConfidence,
                                    0, 0, 0, 0,
                                    ref outZoneX1, ref outZoneY1, ref outZoneX2, ref outZoneY2,
                                    ref outErrorNumber, ref outErrorMessage, ref matchValue);
         }
         catch (Exception e)
         {
            ToolkitMessageBox.Show(e.ToString());           
            // Managed failures, such as a failed copy, are shown to the user and then recorded as
            // -3 so that the logging branch below reports them as well.
            returnedErrorCode = -3;
            outErrorMessage = e.Message;
         }
         finally
         {
            if (File.Exists(sample))
            {
               try
               {
                  File.Delete(sample);
               }
               catch
               {
               }
            }    
         }

         // Only -2 and -3 are logged. Any other nonzero status simply yields false.
         if (returnedErrorCode == -2 || returnedErrorCode == -3)
         {
             LogManager.GetInstance().Log("ZonalOCRHelper", 
                                          String.Format("Classify error: {0} {1}", outErrorNumber, outErrorMessage), 
                                          LogLevel2.Error);
         }

         return returnedErrorCode == 0;
      }

      /// <summary>
      /// Returns the classifier's match score for the page against the sample, or 0 when either
      /// file is missing.
      /// </summary>
      public static int GetPageMatchingValue(string newImage, string sampleImage)
      {
         if (!File.Exists(newImage))
         {
            return 0;
         }

         if (!File.Exists(sampleImage))
         {
            return 0;
         }

         Int32 outZoneX1 = 0;
         Int32 outZoneY1 = 0;
         Int32 outZoneX2 = 0;
         Int32 outZoneY2 = 0;
         Int32 outErrorNumber = 0;
         String outErrorMessage = string.Empty;
         Int32 returnedErrorCode = 0;
         Int32 matchValue = 0;

         string sample = Path.Combine(m_Classifier_TempFolder, GetRandomTifFileName());
         // Unlike ClassifyImage and AdjustZone, this copies both images into the temp folder. Both
         // copies are removed in the finally block.
         string curr = Path.Combine(m_Classifier_TempFolder, GetRandomTifFileName());

         try
         {
            File.Copy(sampleImage, sample, true);
            sample = Utilities.ToShortPathName(sample);

            File.Copy(newImage, curr, true);
            curr = Utilities.ToShortPathName(curr);

            returnedErrorCode = ClassifyAndAdjustZone(sample, curr, ZonalOCRHelper.m_Classifier_MinimumConfidence,
                                    0, 0, 0, 0,
                                    ref outZoneX1, ref outZoneY1, ref outZoneX2, ref outZoneY2,
                                    ref outErrorNumber, ref outErrorMessage, ref matchValue);
         }
         catch (Exception e)
         {
            ToolkitMessageBox.Show(e.ToString());            
            returnedErrorCode = -3;
            outErrorMessage = e.Message;
         }
         finally
         {
            if (File.Exists(curr))
            {
               try
               {
                  File.Delete(curr);
               }
               catch
               {
               }
            }  
            if (File.Exists(sample))
            {
               try
               {
                  File.Delete(sample);
               }
               catch
               {
               }
            }    
         }

         if (returnedErrorCode == -2 || returnedErrorCode == -3)
         {
            LogManager.GetInstance().Log("ZonalOCRHelper",
                                         String.Format("Classify error: {0} {1}", outErrorNumber, outErrorMessage),
                                         LogLevel2.Error);
         }

         // The score is returned whatever the status code, so after an exception it is still the
         // initial 0.
         return matchValue;
      }

      public static Rectangle AdjustZone(ZonalOCRSettings indexFieldSetting, Rectangle zone, string newImage, string sampleImage)
      {
         // The threshold stays in the shared static after this call, so it also applies to later
         // ClassifyImage and GetPageMatchingValue calls.
         m_Classifier_MinimumConfidence = indexFieldSetting.PageMatchingConfidenceThreshold;
         return AdjustZone(zone, newImage, sampleImage);
      }

      /// <summary>
      /// Maps a zone drawn on sampleImage onto the matching area of newImage. It returns
      /// Rectangle.Empty when the zone is empty, the page is missing or the classification fails.
      /// </summary>
      public static Rectangle AdjustZone(Rectangle zone, string newImage, string sampleImage)
      {
         if (zone == Rectangle.Empty || zone.Width <= 0 || zone.Height <= 0)
         {
            return Rectangle.Empty;
         }

         if (!File.Exists(newImage))            
         {
            return Rectangle.Empty;
         }

         // With no sample, or when both paths name the same file (compared case-insensitively),
         // there is nothing to align, so the zone comes back unchanged.
         if (!File.Exists(sampleImage))
         {
            return zone;
         }

         if (sampleImage.Equals(newImage, StringComparison.InvariantCultureIgnoreCase))
         {
            return zone;
         }

         Int32 outZoneX1 = 0;
         Int32 outZoneY1 = 0;
         Int32 outZoneX2 = 0;
         Int32 outZoneY2 = 0;
         Int32 outErrorNumber = 0;
         String outErrorMessage = string.Empty;
         Int32 returnedErrorCode = 0;
         Int32 matchValue = 0;

         string sample = Path.Combine(m_Classifier_TempFolder, GetRandomTifFileName());

         try
         {
            File.Copy(sampleImage, sample, true);

            sample = Utilities.ToShortPathName(sample);
            string currImage = Utilities.ToShortPathName(newImage);

            // The zone goes to the native code as edge coordinates. For example, Rectangle(10, 20,
            // 100, 50) is passed as 10, 20, 110, 70.
            returnedErrorCode = ClassifyAndAdjustZone(sample, currImage, ZonalOCRHelper.m_Classifier_MinimumConfidence,
                                    zone.Left, zone.Top, zone.Right, zone.Bottom, 
                                    ref outZoneX1, ref outZoneY1, ref outZoneX2, ref outZoneY2, 
                                    ref outErrorNumber, ref outErrorMessage, ref matchValue);
         }
         catch (Exception e)
         {
            ToolkitMessageBox.Show(e.ToString());
            returnedErrorCode = -3;
            outErrorMessage = e.Message;
         }
         finally
         {
            if (File.Exists(sample))
            {
               try
               {
                  File.Delete(sample);
               }
               catch
               {
               }
            }    
         }

         if (returnedErrorCode == 0)
         {
            // The edges that come back are turned into location and size again. For example, 15,
            // 25, 115, 75 becomes Rectangle(15, 25, 100, 50).
            return new Rectangle(outZoneX1, outZoneY1, outZoneX2 - outZoneX1, outZoneY2 - outZoneY1);
         }

         if (returnedErrorCode == -2 || returnedErrorCode == -3)
         {
            LogManager.GetInstance().Log("ZonalOCRHelper", 
                                         String.Format("Classify error: {0} {1}", outErrorNumber, outErrorMessage), 
                                         LogLevel2.Error);
         }

         return Rectangle.Empty;
      }

      internal static void InitializeClassifier()
      {
         // Loads the confidence threshold from the app settings and replaces the 70.0 default.
         m_Classifier_MinimumConfidence = AppSettingsManager.GetInstance().Classifier_MinimumConfidence;  

         // Set temp folder. We cannot use Environment.GetFolderPath() for temp folders.
         // It always returns user's TEMP folder but we need Common App Data folder.
         m_Classifier_TempFolder = Utilities.GetSpecialFolderPath(Utilities.SpecialFolder.CommonApplicationData);
         if (!Directory.Exists(m_Classifier_TempFolder))
         {
            try
            {
               Directory.CreateDirectory(m_Classifier_TempFolder);
            }
            catch (Exception ex)
            {               
               ToolkitMessageBox.Show(ex.ToString(), "Galtarix Express", MessageBoxButtons.OK, MessageBoxIcon.Error);
               LogManager.GetInstance().Log("InitializeClassifier", ex.Message, LogLevel2.Error);
            }
         }

         // If the Common Application Data folder does not exist and could not be created, the
         // user's temp path is used instead.
         if (!Directory.Exists(m_Classifier_TempFolder))
         {
            m_Classifier_TempFolder = Path.GetTempPath();
         }

         string currImage = Path.Combine(m_Classifier_TempFolder, GetRandomTifFileName());
         string sample = Path.Combine(m_Classifier_TempFolder, GetRandomTifFileName());

         try
         {
            // Bounds are taken from the embedded sample_bw image, so the native call below covers
            // the whole image.
            Rectangle bounds = new Rectangle(0, 0, Properties.Resources.sample_bw.Width, Properties.Resources.sample_bw.Height);

            Properties.Resources.sample_bw.Save(currImage, System.Drawing.Imaging.ImageFormat.Tiff);

            // ImageStorage work is done under its shared lock, which ClipFileToBMP also takes. The
            // intermediate TIFF is deleted whether or not the conversion succeeds.
            lock (ImageStorage.Lock)
            {
               try
               {
                  ImageStorage.ConvertToBW(currImage, sample);
               }
               catch (Exception exc)
               {
                   LogManager.GetInstance().Log(null, exc, LogLevel2.Error);
                   // Rethrown after logging so that the outer handler also shows the error to the
                   // user and skips the classifier call.
                   throw;
               }
               finally
               {
                   if (File.Exists(currImage))
                   {
                      try
                      {
                         File.Delete(currImage);
                      }
                      catch
                      {
                      }
                   }
               }
            }

            sample = Utilities.ToShortPathName(sample);

            Int32 outZoneX1 = 0;
            Int32 outZoneY1 = 0;
            Int32 outZoneX2 = 0;
            Int32 outZoneY2 = 0;
            Int32 outErrorNumber = 0;
            String outErrorMessage = string.Empty;
            Int32 returnedErrorCode = 0;
            Int32 matchValue = 0;

            // Runs the classifier once, comparing the converted sample with itself over its full
            // bounds.
            ClassifyAndAdjustZone(sample, sample, ZonalOCRHelper.m_Classifier_MinimumConfidence,
                                    bounds.Left, bounds.Top, bounds.Right, bounds.Bottom,
                                    ref outZoneX1, ref outZoneY1, ref outZoneX2, ref outZoneY2,
                                    ref outErrorNumber, ref outErrorMessage, ref matchValue);
         }
         catch (Exception e)
         {
            ToolkitMessageBox.Show(e.ToString());
            LogManager.GetInstance().Log("ZonalOCRHelper", String.Format("InitializeClassifier error: {0}", e.Message), LogLevel2.Error);
         }
         finally
         {
            if (File.Exists(sample))
            {
               try
               {
                  File.Delete(sample);
               }
               catch
               {
               }
            }           
         }
      }

      #region DocumentLookup for images in Ring Buffer

      /// <summary>
      /// Cuts the zone out of fileName into a new temporary file and returns that file's path, or
      /// String.Empty on bad input or failure. The method never deletes the returned file.
      /// </summary>
      public static string ClipFileToBMP(string fileName, Rectangle zone)
      {
         if (zone == Rectangle.Empty || String.IsNullOrEmpty(fileName))
         {
            return String.Empty;
         }
         
         // GetTempFileName creates an empty file to reserve a unique name. It is deleted here so
         // ImageStorage.ClipFileToBMP writes to a path that does not yet exist.
         string clippedImage = Path.GetTempFileName();
         if (File.Exists(clippedImage))
         {
            File.Delete(clippedImage);
         }

		 // The clip runs under the same ImageStorage lock as the conversion in
		 // InitializeClassifier.
		 lock (Toolkit.Storage.ImageStorage.Lock)
         {
            try
            {
               ImageStorage.ClipFileToBMP(fileName, clippedImage, zone);
               return clippedImage;
            }
            catch(Exception ex)
            {
                LogManager.GetInstance().Log("ZonalOCRHelper", ex, LogLevel2.Error);
               // On failure the reserved temp name was already deleted above, so no file is left
               // behind.
               return String.Empty;
            }
         }
      }
      #endregion
      #endregion

  
   }
   #endregion
}
