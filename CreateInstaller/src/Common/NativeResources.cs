/*
 * Reads and writes raw binary (RCDATA) resources through kernel32. Update writes a byte array into
 * a file on disk under a numeric id. Load reads a resource with a numeric id back from the module
 * that started the current process. Both use language 0.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

#endregion

namespace CreateInstaller.Common
{
    internal class NativeResources
    {
        #region CONSTANTS

        /// <summary>
        /// RT_RCDATA is the Win32 resource type for application-defined raw data.
        /// </summary>
        private const int RT_RCDATA = 10;

        #endregion

        #region DLL Imports

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr BeginUpdateResource(string pFileName,
                                       [MarshalAs(UnmanagedType.Bool)]bool bDeleteExistingResources);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool EndUpdateResource(IntPtr hUpdate, bool fDiscard);

        [DllImport("kernel32.dll")]
        private static extern IntPtr FindResourceEx(IntPtr hModule,
                                                    int type,
                                                    int id,
                                                    UInt16 wLanguage);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetModuleHandle(string moduleName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LoadResource(IntPtr hModule, IntPtr hResInfo);

        [DllImport("Kernel32.dll")]
        private static extern IntPtr LockResource(IntPtr hResData);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int SizeofResource(IntPtr hModule,
                                                 IntPtr hResInfo);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern Boolean UpdateResource(IntPtr hUpdate,
                                                     Int32 type,
                                                     Int32 name,
                                                     UInt16 wLanguage,
                                                     IntPtr lpData,
                                                     Int32 cbData);

        #endregion

        #region Methods

        /// <summary>
        /// BeginUpdateResource is called with false, so the file's other resources are kept and
        /// only this id is added or replaced. Each Win32 failure is raised as a Win32Exception
        /// carrying the last error code.
        /// </summary>
        internal static void Update(string fileName, int resourceId, byte[] resourceData)
        {
            var handle = BeginUpdateResource(fileName, false);
            if (IntPtr.Zero == handle)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            // The array is pinned so the garbage collector cannot move it while UpdateResource
            // reads from its address. The finally block releases the pin even when UpdateResource
            // fails.
            var topBits = GCHandle.Alloc(resourceData,
                                         GCHandleType.Pinned);
            try
            {
                if ( !UpdateResource(
                                    handle,
                                    RT_RCDATA,
                                    resourceId,
                                    0,
                                    topBits.AddrOfPinnedObject(),
                                    resourceData.Length ) )
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            finally
            {
               topBits.Free();
            }

            // Passing fDiscard false makes EndUpdateResource write the pending change into the
            // file. Nothing reaches the file before this call succeeds.
            if (!EndUpdateResource(handle, false))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        /// <summary>
        /// A zero module handle makes FindResourceEx, LoadResource and SizeofResource use the
        /// module that created the current process. Any step that returns zero ends in an empty
        /// array instead of an exception, so callers cannot tell a missing resource from an empty
        /// one.
        /// </summary>
        internal static byte[] Load(int resourceId)
        {
            const int NullValue = 0;
            var resourceInfo = FindResourceEx(
                                     IntPtr.Zero,
                                     RT_RCDATA,
                                     resourceId,
                                     0 );
            if (IntPtr.Zero != resourceInfo)
            {
                var ptr = LoadResource(IntPtr.Zero, resourceInfo);
                if (IntPtr.Zero != ptr)
                {
                    ptr = LockResource(ptr);
                    if (IntPtr.Zero != ptr)
                    {
                        var size = SizeofResource(IntPtr.Zero, resourceInfo);
                        var buff = new byte[size];
                        // Copies all size bytes from the locked resource memory into the start of
                        // a new managed array. NullValue serves as the starting index 0.
                        Marshal.Copy(ptr, buff, NullValue, size);
                        return buff;
                    }
                }
            }
            return new byte[]{};
        }
        #endregion


    }
}
