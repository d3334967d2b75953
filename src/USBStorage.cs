/*
 * Declares the Windows CE calls from coredll.dll and the structures they marshal; the class has no
 * logic of its own. A caller fills DEVMGR_DEVICE_INFORMATION through FindFirstDevice, opens the
 * device by name with CreateFile, sends control codes through DeviceIoControlCE and ends with
 * CloseHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace PriceChecker.USBStorage
{
    /// <summary>
    /// The Windows CE device manager and USB function driver calls used to switch the handheld's
    /// USB client between ActiveSync (serial) and mass storage.
    /// </summary>
    public static class USBDevs
    {
        public const uint FILE_SHARE_READ = 0x00000001;
        public const uint OPEN_EXISTING = 3;
        /// <summary>
        /// These lengths are counts of characters, not bytes. With CharSet.Unicode each ByValTStr
        /// field is an inline array of that many UTF-16 characters, one of them kept for the
        /// terminating null.
        /// </summary>
        private const int DEVKEY_LEN = 64;
        private const int MAX_PATH = 260;

        /// <summary>
        /// Chooses what FindFirstDevice's searchParam points at: a name string for the name
        /// searches, a GUID for DeviceSearchByGuid, a device handle for DeviceSearchByParent.
        /// </summary>
        public enum DeviceSearchType
        {
            DeviceSearchByLegacyName = 0,
            DeviceSearchByDeviceName = 1,
            DeviceSearchByBusName = 2,
            DeviceSearchByGuid = 3,
            DeviceSearchByParent = 4
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DEVMGR_DEVICE_INFORMATION
        {
            /// <summary>
            /// Must hold Marshal.SizeOf of this struct before FindFirstDevice is called, or the
            /// device manager rejects the buffer.
            /// </summary>
            public int dwSize;
            public IntPtr hDevice;
            public IntPtr hParentDevice;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVKEY_LEN)]
            public string szLegacyName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szDeviceKey;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szDeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szBusName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct UFN_CLIENT_NAME
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct UFN_CLIENT_INFO
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szDescription;
        }

        /// <summary>
        /// Returns a search handle, or INVALID_HANDLE_VALUE (-1) when nothing matches. On success
        /// the device's names are in pdi, and the handle is closed with CloseHandle.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr FindFirstDevice(DeviceSearchType searchType, IntPtr searchParam, ref DEVMGR_DEVICE_INFORMATION pdi);

        /// <summary>
        /// With OPEN_EXISTING the call fails if no device of that name exists; failure gives
        /// INVALID_HANDLE_VALUE rather than zero.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        /// <summary>
        /// The EntryPoint maps this name onto the native DeviceIoControl. A nonzero result means
        /// success, and lpBytesReturned then gives how much of the output buffer was filled.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
        public static extern int DeviceIoControlCE(IntPtr hDevice, int dwIoControlCode, IntPtr lpInBuffer, int nInBufferSize, IntPtr lpOutBuffer, int nOutBufferSize, ref int lpBytesReturned, IntPtr lpOverlapped);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);

        [DllImport("coredll.dll")]
        public static extern int GetLastError();
    }
}
