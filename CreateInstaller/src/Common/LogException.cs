/*
 * Appends exception details to a new log file under a fixed ProgramData folder, split into
 * Log\year\month subfolders and named by a timestamp down to milliseconds. WriteException gets the
 * file from WriteHeader, which writes assembly and process details, then writes each level of the
 * exception chain. For a ReflectionTypeLoadException, each loader exception is written instead of
 * the outer exception. If the file cannot be opened, output goes to a null stream instead of
 * raising an error.
 */
using CI_Build.Common;
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CreateInstaller.Common
{
    public class LogException
    {
        public static void WriteException(Exception exc)
        {
            using (StreamWriter writer = WriteHeader())
            {
                if (exc is System.Reflection.ReflectionTypeLoadException)
                {
                    foreach (var ex in (exc as ReflectionTypeLoadException).LoaderExceptions)
                    {
                        WriteExceptionInformation(writer, ex, 0);
                    }
                    // Returning inside the using block still disposes the writer.
                    return;
                }

                WriteExceptionInformation(writer, exc, 0);
            }
        }

        private static StreamWriter WriteHeader()
        {
            DateTime now = DateTime.Now;
            string path = Path.Combine(Path.Combine(Path.Combine(@"C:\ProgramData\DorreNia\Programs\CreateInstaller", "Log"), now.ToString("yyyy")), now.ToString("MM"));
            // The year and month folders are created before the file is opened.
            Utilities.CreateDirectory(path);

            StreamWriter writer;
            // Opens the file once; the millisecond timestamp is fixed outside the loop,
            // so a file that cannot be opened has its log output discarded.
            while (true)
            {
                try
                {
                    string fileName = now.ToString("yyyy-MM-dd HH-mm-ss-fff", CultureInfo.InvariantCulture);
                    writer = File.AppendText(Path.Combine(path, fileName + ".CBException"));
                    break;
                }
                catch (Exception)
                {
                    writer = new StreamWriter(Stream.Null);
                    break;
                }
            }

            // Version and name come from the assembly that contains this class, not from the
            // calling one.
            AssemblyName name = Assembly.GetAssembly(typeof(LogException)).GetName();

            writer.WriteLine("-----------------------------------------------------");
            writer.WriteLine("Version:\t{0}", name.Version);
            writer.WriteLine("Module:\t{0}", name.Name);
            writer.WriteLine("Directory:\t{0}", Environment.CurrentDirectory);
            writer.WriteLine("Startup:\t{0}", Application.StartupPath);
            writer.WriteLine("Date:\t{0}", now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
            writer.WriteLine("Time:\t{0}", now.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
            return writer;
        }

        /// <summary>
        /// Recurses through InnerException, numbering the levels 0, 1, 2 and so on; the null at the
        /// end of the chain writes the closing rule, so each chain ends with one separator line.
        /// </summary>
        private static void WriteExceptionInformation(StreamWriter writer, Exception exc, int innerLevel)
        {
            if (exc == null)
            {
                writer.WriteLine("=====================================================");
                return;
            }

            writer.WriteLine("========== Exception Information, level({0}) ==========", innerLevel);
            writer.WriteLine("Message:   \t{0}", exc.Message);
            writer.WriteLine("Type:      \t{0}", exc.GetType());
            writer.WriteLine("Source:    \t{0}", exc.Source);
            writer.WriteLine("TargetSite:\t{0}", exc.TargetSite);
            writer.WriteLine("StackTrace:\t{0}", exc.StackTrace);
            WriteExceptionInformation(writer, exc.InnerException, ++innerLevel);
        }
    }
}
