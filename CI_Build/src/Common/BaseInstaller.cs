using System;
using System.Collections.Generic;

namespace CI_Build.Common
{
    /// <summary>
    /// Aids in reading DorreNia version strings.
    /// </summary>
    public class CbVersion
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="version">Version Version object.</param>
        public CbVersion(Version version)
        {
            Version = version;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="version">Version string.</param>
        public CbVersion(string version)
        {
            // This throws for a string that System.Version cannot parse.
            Version = new Version(version);
        }

        /// <summary>
        /// The Version object.
        /// </summary>
        public readonly Version Version;

        /// <summary>
        /// Returns Galtarix DorreNia version string.
        /// </summary>
        /// <returns>The Galtarix DorreNia version string.</returns>
        public override string ToString()
        {
            return string.Format("{0}.{1}({2})", Version.Major, Version.Minor, Version.Build);
        }
    }
    /// <summary>
    /// Represents a Connector.
    /// </summary>
    public class ConnectorInfo : IComparable
    {
        /// <summary>
        /// Connector name, which may contain spaces and punctuation.
        /// </summary>
        public readonly string Name;

        /// <summary>
        /// Connector ID with no leading or trailing braces.
        /// </summary>
		public readonly string Id;

        /// <summary>
        /// Connector string ID as it appears under Crystal,Info submenu.
        /// </summary>
		public readonly string StringId;

        /// <summary>
        /// Product information about each dependency; which may be empty.
        /// </summary>
		public readonly IDictionary<string, string[]> ProductInfos;

        /// <summary>
        /// Holds the bare file name; DllFileName adds the connectors directory each time it is
        /// read.
        /// </summary>
        private readonly string m_DllFileName;
        /// <summary>
        /// Fully-qualified connector DLL file name, located in the Express connectors directory.
        /// Typically each connector file name ends with "_tv.dll".
        /// </summary>
		public string DllFileName{ get{ return System.IO.Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ExpressConnectorsDirectory, ""), m_DllFileName); } }

        /// <summary>
        /// File version string - file version of the Connector .DLL file.
        /// </summary>
		public readonly string Version;
		/// <summary>
		/// Company-specific file version string if company name is DorreNia, else this is same as Version.
		/// </summary>
		public readonly string DisplayVersion;
		/// <summary>
		/// Target products - one of "Express", "DorreNia Standalone", or... a space-delimited mixture of "Express" and "DorreNia Standalone".
		/// </summary>
		public readonly string Targets;

        internal ConnectorInfo(string name, string id, string stringId, IDictionary<string, string[]> productInfos, string dllFileName)
        {
            Name = name;
            Id = id;
            StringId = stringId;
            ProductInfos = productInfos;
            m_DllFileName = dllFileName;
            {
                // Reading version information needs the DLL to exist in the connectors directory
                // when the object is built.
                var fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(DllFileName);
                Version = fileVersionInfo.FileVersion;
				// Only DorreNia DLLs get the Major.Minor(Build) display form; other file versions
				// are shown unchanged. CbVersion throws if a DorreNia file version cannot be
				// parsed.
				DisplayVersion = "DorreNia" == fileVersionInfo.CompanyName ? new CbVersion(fileVersionInfo.FileVersion).ToString() : fileVersionInfo.FileVersion;
            }
            // The dependency map must contain a "CB.Id" entry with at least seven elements, or
            // construction throws.
            Targets = productInfos["CB.Id"][6];
        }

        /// <summary>
        /// Display string.
        /// </summary>
        /// <returns>Displays the product name only.</returns>
        public override string ToString()
        {
            return Name;
        }

        #region IComparable Implementation

        /// <summary>
        /// Compares for alphabetical sorting.
        /// </summary>
        /// <param name="obj">The object compared to this object.</param>
        /// <returns>Comparison result.</returns>
        public int CompareTo(object obj)
        {
            // Ordering uses the culture-sensitive comparison of display names, so two connectors
            // with the same name compare as equal.
            return ToString().CompareTo(obj.ToString());
        }
        #endregion IComparable Implementation
    }
    /// <summary>
    /// Provides interop functions for native resources.
    /// </summary>
    public class NativeResources
    {
        /// <summary>
        /// Begin a resource update.
        /// </summary>
        /// <param name="pFileName">The name of a file that contains resources.</param>
        /// <param name="bDeleteExistingResources">Delete existing resources in file if true, otherwise false.</param>
        /// <returns>If the function succeeds, the return value is an update handle that can be used by subsequent UpdateResource and EndUpdateResource functions; else zero.</returns>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr BeginUpdateResource(string pFileName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]bool bDeleteExistingResources);
        /// <summary>
        /// Ends an update resource
        /// </summary>
        /// <param name="hUpdate">If successful, returns a handle returned by a previous call to the BeginUpdateResource function else zero.</param>
        /// <param name="fDiscard">TRUE if UpdateResource writes to the update-in-memory database, but the file is not to be updated else false.</param>
        /// <returns>True if success else false.</returns>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool EndUpdateResource(IntPtr hUpdate, bool fDiscard);
        /// <summary>
        /// Updates a native resource in collection of native resources.
        /// </summary>
        /// <param name="hUpdate">Update resource handle returned by BeginUpdateResource</param>
        /// <param name="type">Resource type</param>
        /// <param name="name">Resource id</param>
        /// <param name="wLanguage">The language</param>
        /// <param name="lpData">The data pointer</param>
        /// <param name="cbData">The size of the resource in bytes</param>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool UpdateResource(IntPtr hUpdate, int type, int name, ushort wLanguage, IntPtr lpData, int cbData);
        
        /// <summary>
        /// Writes resourceData as an RT_RCDATA resource with the given id and neutral language,
        /// keeping the file's other resources. Any failed step throws a Win32Exception built from
        /// the last Win32 error.
        /// </summary>
        public static void Update(string fileName, int resourceId, byte[] resourceData)
        {
            var updateResourceHandle = BeginUpdateResource(fileName, false);
            if (IntPtr.Zero == updateResourceHandle) throw new System.ComponentModel.Win32Exception();
            // The array is pinned so the garbage collector cannot move it while native code reads
            // from its address.
            System.Runtime.InteropServices.GCHandle pinnedResourceData = System.Runtime.InteropServices.GCHandle.Alloc(resourceData, System.Runtime.InteropServices.GCHandleType.Pinned);
            try
            {
                if (!UpdateResource(updateResourceHandle, 10/*RT_RCDATA*/, resourceId, 0, pinnedResourceData.AddrOfPinnedObject(), resourceData.Length)) throw new System.ComponentModel.Win32Exception();
            }
            finally
            {
                // The pin is released before EndUpdateResource; by then UpdateResource has
                // returned. If UpdateResource fails, EndUpdateResource is never called.
                pinnedResourceData.Free();
            }
            // Passing false commits the pending changes to the file.
            if (!EndUpdateResource(updateResourceHandle, false)) throw new System.ComponentModel.Win32Exception();
        }

        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr GetModuleHandle(string moduleName);
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern IntPtr FindResourceEx(IntPtr hModule, int type, int id, ushort wLanguage);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadResource(IntPtr hModule, IntPtr hResInfo);
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern IntPtr LockResource(IntPtr hResData);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern int SizeofResource(IntPtr hModule, IntPtr hResInfo);

        /// <summary>
        /// A zero module handle searches the executable of the current process. A missing resource,
        /// or any failed step, returns an empty array instead of throwing.
        /// </summary>
        internal static byte[] Load(int resourceId)
        {
            var hResInfo = FindResourceEx(System.IntPtr.Zero, 10/*RT_RCDATA*/, resourceId, 0);
            if (IntPtr.Zero != hResInfo)
            {
                var hResGlobal = LoadResource(System.IntPtr.Zero, hResInfo);
                if (IntPtr.Zero != hResGlobal)
                {
                    var hResourceData = LockResource(hResGlobal);
                    if (IntPtr.Zero != hResourceData)
                    {
                        var sizeofResource = SizeofResource(System.IntPtr.Zero, hResInfo);
                        byte[] resourceData = new byte[sizeofResource];
                        System.Runtime.InteropServices.Marshal.Copy(hResourceData, resourceData, 0, sizeofResource);
                        return resourceData;
                    }
                }
            }
            return new byte[]{};
        }
    }

    /// <summary>
    /// Represents product information.
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// ProductInfo ctor.
        /// </summary>
        /// <param name="id">Product Id with no leading or trailing braces, i.e. 3152AC1C-65B1-45BA-B9B8-96798D14A6B5</param>
        /// <param name="name">Product name, e.g. Microsoft Office Enterprise 2007</param>
        /// <param name="stringId">Product String Id, e.g. Microsoft Office Enterprise 2007</param>
        /// <param name="category">Product category, e.g. Machine Controller,Infrastructure,Export Connector</param>
        /// <param name="fileName">Product file name, e.g. TwainMc.dll</param>
        /// <param name="version">Product version, e.g. 14.0.6023.1000</param>
        /// <param name="targets">Target products, one of 'Express', 'DorreNia Standalone', or 'Express' and 'DorreNia Standalone'.</param>
        public ProductInfo(string id, string name, string stringId, string category, string fileName, string version, string[] targets)
        {
            Id = id;
            Name = name;
            StringId = stringId;
            // Only the first comma-separated part is normalized, for example "Galtarix
            // Express,Tools" becomes "Express,Tools".
            Category = NormalizedCategory(category);
            FileName = fileName;
            Version = version;
            Targets = NormalizedTargets(targets);
        }

        /// <summary>
        /// Normalizes a category; e.g. 'Galtarix Express' is normalized as 'Express'.
        /// </summary>
        /// <param name="category">A category.</param>
        /// <returns>The normalized category.</returns>
        internal static string NormalizedCategory(string category)
        {
            var splits = category.Split(',');
            if ("Galtarix Express" == splits[0]) splits[0] = "Express";
            return string.Join(",", splits);
        }

        /// <summary>
        /// Normalizes targets; e.g. 'Galtarix Express' is normalized as 'Express'.
        /// </summary>
        /// <param name="targets">An array of targets.</param>
        /// <returns>The normalized targets.</returns>
        internal static string[] NormalizedTargets(string[] targets)
        {
            // Normalizes the caller's array in place and returns that same array, so the caller's
            // array is changed too.
            for (int i = 0; i < targets.Length; i++)
            {
                var splits = targets[i].Split(',');
                if ("Galtarix Express" == splits[0]) splits[0] = "Express";
                targets[i] = string.Join(",", splits);
            }
            return targets;
        }

		/// <summary>
		/// Product ID with no leading or trailing braces, i.e. 3152AC1C-65B1-45BA-B9B8-96798D14A6B5
		/// </summary>
		public readonly string Id;
		/// <summary>
		/// Product name, e.g. Microsoft Office Enterprise 2007
		/// </summary>
		public readonly string Name;
		/// <summary>
		/// Product string Id, e.g. CB_TwainMc
		/// </summary>
		public readonly string StringId;
		/// <summary>
		/// Product category, e.g. Machine Controller,Infrastructure,Export Connector.  Will be in normalized form; e.g. 'Galtarix Express' will always be 'Express'.
		/// </summary>
		public readonly string Category;
		/// <summary>
		/// Product file name, e.g. TwainMc.dll
		/// </summary>
		public readonly string FileName;
		/// <summary>
		/// Product version, e.g. 14.0.6023.1000
		/// </summary>
		public readonly string Version;

        /// <summary>
        /// Target products, one of 'Express', 'DorreNia Standalone', or 'Express' and 'DorreNia Standalone',
        /// and will be in normalized form; e.g. 'Galtarix Express' will always be 'Express'.
        /// </summary>
        public readonly string[] Targets;
    }
}
