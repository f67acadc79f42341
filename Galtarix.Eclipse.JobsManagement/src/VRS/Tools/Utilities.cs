using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

using Galtarix.Eclipse.Tools;

namespace Galtarix.VRS.UI.Common.Tools
{
    /// <summary>
    /// File, path, process and plug-in helpers.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// The folders GetSpecialFolderPath knows.
        /// </summary>
        public enum SpecialFolder
        {
            ApplicationData,
            CommonApplicationData,
            LocalApplicationData
        }

        /// <summary>
        /// Below the application's folder, the plug-in folders the release scripts and exporters
        /// are loaded from.
        /// </summary>
        public const string ReleaseScriptsFolderName = "ReleaseScripts";
        public const string ExportersFolderName = "Exporters";

        private const string ApplicationFolder = @"Galtarix\Eclipse";
        private const string KCProcessName = "KCCapture";
        private const string ExpressProcessName = "GaltarixExpress";

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, uint cchBuffer);

        /// <summary>
        /// The Galtarix\Eclipse folder under the given folder.
        /// </summary>
        public static string GetSpecialFolderPath(SpecialFolder folder)
        {
            Environment.SpecialFolder systemFolder;
            switch (folder)
            {
                case SpecialFolder.CommonApplicationData:
                    systemFolder = Environment.SpecialFolder.CommonApplicationData;
                    break;
                case SpecialFolder.LocalApplicationData:
                    systemFolder = Environment.SpecialFolder.LocalApplicationData;
                    break;
                default:
                    systemFolder = Environment.SpecialFolder.ApplicationData;
                    break;
            }
            return Path.Combine(Environment.GetFolderPath(systemFolder), ApplicationFolder.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Deletes a folder with all it holds. A null, empty or missing folder is left alone.
        /// </summary>
        public static void DeleteDirectory(string directory)
        {
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
                return;

            // Read-only files would stop the delete.
            foreach (string file in Directory.GetFiles(directory, "*", SearchOption.AllDirectories))
                File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(directory, true);
        }

        /// <summary>
        /// The signed-in user as DOMAIN\user.
        /// </summary>
        public static string GetFullUserName()
        {
            return Environment.UserDomainName + @"\" + Environment.UserName;
        }

        /// <summary>
        /// The short (8.3) form of a path on Windows; elsewhere, and when Windows has no short
        /// form, the path as it is.
        /// </summary>
        public static string ToShortPathName(string path)
        {
            if (string.IsNullOrEmpty(path) || Environment.OSVersion.Platform != PlatformID.Win32NT)
                return path;

            StringBuilder shortPath = new StringBuilder(260);
            uint length = GetShortPathName(path, shortPath, (uint)shortPath.Capacity);
            if (length > shortPath.Capacity)
            {
                shortPath = new StringBuilder((int)length);
                length = GetShortPathName(path, shortPath, (uint)shortPath.Capacity);
            }
            return length == 0 ? path : shortPath.ToString();
        }

        /// <summary>
        /// Lets every user of the machine replace a file the application wrote: the file loses its
        /// read-only mark.
        /// </summary>
        public static void UpdateSecurityFile(string fileName)
        {
            if (File.Exists(fileName))
                File.SetAttributes(fileName, File.GetAttributes(fileName) & ~FileAttributes.ReadOnly);
        }

        /// <summary>
        /// Whether the capture program the export connectors come from is running.
        /// </summary>
        public static bool IsKCRunning
        {
            get { return IsProcessRunning(KCProcessName); }
        }

        /// <summary>
        /// Whether Express runs, besides this process.
        /// </summary>
        public static bool IsExpressAlreadyRunning
        {
            get { return IsProcessRunning(ExpressProcessName); }
        }

        public static List<IExporter> LoadExporterAssemblies(bool bShowError)
        {
            return LoadPlugins<IExporter>(ExportersFolderName, bShowError);
        }

        public static List<IReleaseScript> LoadReleaseScriptsAssemblies(bool showError)
        {
            return LoadPlugins<IReleaseScript>(ReleaseScriptsFolderName, showError);
        }

        private static bool IsProcessRunning(string processName)
        {
            int currentProcessId = Process.GetCurrentProcess().Id;
            foreach (Process process in Process.GetProcessesByName(processName))
            {
                if (process.Id != currentProcessId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Makes one instance of every public class implementing T that has a public parameterless
        /// constructor, first from this assembly, then from each .dll of the plug-in folder beside
        /// the application. A file or class that fails is skipped; with showError its error is
        /// also shown.
        /// </summary>
        private static List<T> LoadPlugins<T>(string folderName, bool showError) where T : class
        {
            List<Assembly> assemblies = new List<Assembly>();
            assemblies.Add(typeof(Utilities).Assembly);

            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folderName);
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.dll"))
                {
                    try
                    {
                        assemblies.Add(Assembly.LoadFrom(file));
                    }
                    catch (Exception ex)
                    {
                        ReportPluginError(file, ex, showError);
                    }
                }
            }

            List<T> plugins = new List<T>();
            foreach (Assembly assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetExportedTypes();
                }
                catch (Exception ex)
                {
                    ReportPluginError(assembly.Location, ex, showError);
                    continue;
                }

                foreach (Type type in types)
                {
                    if (!type.IsClass || type.IsAbstract || !typeof(T).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
                        continue;
                    try
                    {
                        plugins.Add((T)Activator.CreateInstance(type));
                    }
                    catch (Exception ex)
                    {
                        ReportPluginError(type.FullName, ex, showError);
                    }
                }
            }
            return plugins;
        }

        private static void ReportPluginError(string source, Exception ex, bool showError)
        {
            LogManager.GetInstance().Log(source, ex, LogLevel2.Error);
            if (showError)
                EclipseMessageBox.ShowError(source + ": " + (ex.InnerException ?? ex).Message);
        }
    }
}
