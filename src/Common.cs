/*
 * Groups helpers for a Windows CE device with small queries over the program's SQLite databases.
 * The USB methods find the UFN1: device and read which USB function client is current. Unless that
 * client already matches, or the caller forces it, they send a request naming the wanted client,
 * and they return one of TPendrive, TActiveSync or TUnknown. Two clock setters copy a DateTime
 * into a SYSTEMTIME for local or UTC time. The count, clear and delete methods each build a
 * SQLiteCommand on a shared connection from Program, swallow errors and dispose the command, while
 * the export methods write query results to XML and let exceptions propagate.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace PriceChecker
{
    partial class Common
    {
        #region Stałe do sprawdzenia wersji programu

        /// <summary>
        /// Imports from coredll, the Windows CE core system library; SetLastError lets
        /// Marshal.GetLastWin32Error read the failure code after a call returns.
        /// </summary>
        [DllImport("coredll", SetLastError = true)]
        static extern bool GetFileVersionInfo(string filename, int handle, int len, IntPtr buffer);

        [DllImport("coredll", SetLastError = true)]
        static extern int GetFileVersionInfoSize(string filename, ref int handle);

        [DllImport("coredll", SetLastError = true)]
        static extern bool VerQueryValue(IntPtr buffer, string subblock, ref IntPtr blockbuffer, ref int len);
        #endregion
        #region ustawianie zegara

        /// <summary>
        /// SetSystemTime reads the SYSTEMTIME fields as UTC, while SetLocalTime reads them in the
        /// device's local zone; UstawCzas2 uses the first and UstawCzas the second.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool SetSystemTime(ref SYSTEMTIME time);

        [DllImport("coredll.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int SetLocalTime(ref SYSTEMTIME lpSysTime);
        #endregion
        #region dostęp USB
        [DllImport("coredll.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool DeviceIoControl(int hDevice, int dwIoControlCode, byte[] InBuffer, int nInBufferSize, byte[] OutBuffer, int nOutputBufferSize, ref int pBytesReturned, int pOverlapped);

        #endregion
        #region flush registry
        /// <summary>
        /// RegFlushKey asks the OS to write a key's pending changes to storage; UstawMassStorage
        /// calls it on HKEY_LOCAL_MACHINE right after setting VolumeName.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = false)]
        public static extern int RegFlushKey(IntPtr hKey);
        #endregion
        #region CloseUSB
        [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
        private static extern int WCE_PlaySound(string szSound, IntPtr hMod, int flags);
        #endregion
        #region Definicje dla Regkey
        /// <summary>
        /// HKEY_LOCAL_MACHINE is turned into an IntPtr for RegFlushKey, and HKEY_CLASSES_ROOT's
        /// value, 0x80000000, is passed as the access argument of CreateFile in the USB methods.
        /// </summary>
        private const uint HKEY_CLASSES_ROOT = 0x80000000;
        private const uint HKEY_CURRENT_USER = 0x80000001;
        private const uint HKEY_LOCAL_MACHINE = 0x80000002;
        private const uint HKEY_USERS = 0x80000003;
        #endregion
        /// <summary>
        /// Switches the USB function client to mass storage unless it already is. It stores
        /// Program.FolderMassStorage as the mass-storage VolumeName, finds UFN1:, and reads the
        /// current client name. It returns early when that name is mass_storage_class in any letter
        /// case, and otherwise sends a request naming Mass_storage_class. TPendrive is returned on
        /// every path, so the result does not say whether a switch happened or succeeded.
        /// </summary>
        public string UstawMassStorage()
        {
            //zapisz nazwę dysku USB
            Registry.SetValue("HKEY_LOCAL_MACHINE\\Drivers\\USB\\FunctionDrivers\\Mass_Storage_Class", "VolumeName", Program.FolderMassStorage, RegistryValueKind.String);
            //odśwież key w rejestrze
            IntPtr hKey1 = new System.IntPtr(unchecked((int)HKEY_LOCAL_MACHINE));
            RegFlushKey(hKey1);

            
            // Stays IntPtr.Zero when the device is not found or cannot be opened; the name request
            // at the end of the method is sent with whatever value it holds then.
            IntPtr couHandle = IntPtr.Zero;
            USBStorage.USBDevs.DEVMGR_DEVICE_INFORMATION findDevice = new USBStorage.USBDevs.DEVMGR_DEVICE_INFORMATION();
            // dwSize must hold the struct's own marshalled size before FindFirstDevice fills the
            // rest of it.
            findDevice.dwSize = Marshal.SizeOf(findDevice);
            string query = "UFN1:";
            // FindFirstDevice takes the query as a native pointer, so the managed string is copied
            // into a BSTR first.
            IntPtr pqsQuerySpec = Marshal.StringToBSTR(query);

            // Open an active search for a specific device
            IntPtr SearchHandle = USBStorage.USBDevs.FindFirstDevice(USBStorage.USBDevs.DeviceSearchType.DeviceSearchByLegacyName, pqsQuerySpec, ref findDevice);
            // -1 is treated as the invalid-handle value for both the search and the opened device;
            // any other value counts as success.
            if (SearchHandle.ToInt32() != -1)
            {
                // Open device
                couHandle = USBStorage.USBDevs.CreateFile(findDevice.szBusName, HKEY_CLASSES_ROOT, USBStorage.USBDevs.FILE_SHARE_READ, IntPtr.Zero, USBStorage.USBDevs.OPEN_EXISTING, 0, IntPtr.Zero);
                if (couHandle.ToInt32() != -1)
                {
                    int iBytesReturned = 0;
                    // Only a nonzero return from this first control call leads on to reading the
                    // client info. A zero return stores the last error in iErrorCode, and control
                    // then falls through to the switch request below.
                    int iErrorCode = USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228228, IntPtr.Zero, 0, IntPtr.Zero, 0, ref iBytesReturned, IntPtr.Zero);
                    if (iErrorCode != 0)
                    {
                        // An unmanaged buffer sized to UFN_CLIENT_INFO receives the output of the
                        // second control call, and PtrToStructure then copies it into a managed
                        // struct.
                        IntPtr m_pTxBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_INFO)));
                        USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228236, IntPtr.Zero, 0, m_pTxBuffer, Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_INFO)), ref iBytesReturned, IntPtr.Zero);

                        USBStorage.USBDevs.UFN_CLIENT_INFO autoStartParams = new USBStorage.USBDevs.UFN_CLIENT_INFO();
                        autoStartParams = (USBStorage.USBDevs.UFN_CLIENT_INFO)Marshal.PtrToStructure(m_pTxBuffer, typeof(USBStorage.USBDevs.UFN_CLIENT_INFO));
                        // ToLower makes the match case-insensitive, so a driver reporting
                        // Mass_Storage_Class still counts as already active.
                        if (autoStartParams.szName.ToLower() == "mass_storage_class")
                        {
                            // The early return must free the buffer and close both handles itself,
                            // because it skips the cleanup further down.
                            Marshal.FreeHGlobal(m_pTxBuffer);
                            USBStorage.USBDevs.CloseHandle(SearchHandle);
                            USBStorage.USBDevs.CloseHandle(couHandle);
                            return TPendrive;
                        }

                        Marshal.FreeHGlobal(m_pTxBuffer);
                    }
                    else
                    {
                        iErrorCode = USBStorage.USBDevs.GetLastError();
                    }

                }
                // Release active search
                USBStorage.USBDevs.CloseHandle(SearchHandle);
            }

           
            // Reached when the search failed, the device did not open, the first control call
            // returned zero, or the current client has another name. The wanted client name is
            // marshalled into unmanaged memory and handed to the third control call.
            USBStorage.USBDevs.UFN_CLIENT_NAME cn = new USBStorage.USBDevs.UFN_CLIENT_NAME();
            cn.szName = "Mass_storage_class";
            int iBytesetReturned = 0;

            IntPtr ptInputData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_NAME)));
            // fDeleteOld is false because the buffer is freshly allocated and holds no earlier
            // structure whose contents would need releasing.
            Marshal.StructureToPtr(cn, ptInputData, false);
            USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228240, ptInputData, Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_NAME)), IntPtr.Zero, 0, ref iBytesetReturned, IntPtr.Zero);
            USBStorage.USBDevs.CloseHandle(couHandle);

            return TPendrive;
        }


        /// <summary>
        /// Runs the same sequence as UstawMassStorage(), but with wymuszone true it skips the
        /// current-client check, so the name request goes out even when mass storage is already
        /// active. With wymuszone false it behaves exactly like the parameterless overload.
        /// </summary>
        public string UstawMassStorage(bool wymuszone)
        {
            //zapisz nazwę dysku USB
            Registry.SetValue("HKEY_LOCAL_MACHINE\\Drivers\\USB\\FunctionDrivers\\Mass_Storage_Class", "VolumeName", Program.FolderMassStorage, RegistryValueKind.String);
            //odśwież key w rejestrze
            IntPtr hKey1 = new System.IntPtr(unchecked((int)HKEY_LOCAL_MACHINE));
            RegFlushKey(hKey1);
            IntPtr couHandle = IntPtr.Zero;
            USBStorage.USBDevs.DEVMGR_DEVICE_INFORMATION findDevice = new USBStorage.USBDevs.DEVMGR_DEVICE_INFORMATION();
            findDevice.dwSize = Marshal.SizeOf(findDevice);
            string query = "UFN1:";
            IntPtr pqsQuerySpec = Marshal.StringToBSTR(query);

            // Open an active search for a specific device
            IntPtr SearchHandle = USBStorage.USBDevs.FindFirstDevice(USBStorage.USBDevs.DeviceSearchType.DeviceSearchByLegacyName, pqsQuerySpec, ref findDevice);

            if (SearchHandle.ToInt32() != -1)
            {
                // Open device
                couHandle = USBStorage.USBDevs.CreateFile(findDevice.szBusName, HKEY_CLASSES_ROOT, USBStorage.USBDevs.FILE_SHARE_READ, IntPtr.Zero, USBStorage.USBDevs.OPEN_EXISTING, 0, IntPtr.Zero);
                if (couHandle.ToInt32() != -1)
                {
                    int iBytesReturned = 0;
                    int iErrorCode = USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228228, IntPtr.Zero, 0, IntPtr.Zero, 0, ref iBytesReturned, IntPtr.Zero);
                    if (iErrorCode != 0)
                    {
                        IntPtr m_pTxBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_INFO)));
                        USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228236, IntPtr.Zero, 0, m_pTxBuffer, Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_INFO)), ref iBytesReturned, IntPtr.Zero);

                        USBStorage.USBDevs.UFN_CLIENT_INFO autoStartParams = new USBStorage.USBDevs.UFN_CLIENT_INFO();
                        autoStartParams = (USBStorage.USBDevs.UFN_CLIENT_INFO)Marshal.PtrToStructure(m_pTxBuffer, typeof(USBStorage.USBDevs.UFN_CLIENT_INFO));
                        // With wymuszone true the buffer is still read and parsed, but its name is
                        // ignored and control goes on to free it and send the request.
                        if (wymuszone == false)
                        {
                            if (autoStartParams.szName.ToLower() == "mass_storage_class")
                            {
                                Marshal.FreeHGlobal(m_pTxBuffer);
                                USBStorage.USBDevs.CloseHandle(SearchHandle);
                                USBStorage.USBDevs.CloseHandle(couHandle);
                                return TPendrive;
                            }
                        }

                        Marshal.FreeHGlobal(m_pTxBuffer);
                    }
                    else
                    {
                        iErrorCode = USBStorage.USBDevs.GetLastError();
                    }

                }
                // Release active search
                USBStorage.USBDevs.CloseHandle(SearchHandle);
            }

           
            USBStorage.USBDevs.UFN_CLIENT_NAME cn = new USBStorage.USBDevs.UFN_CLIENT_NAME();
            cn.szName = "Mass_storage_class";
            int iBytesetReturned = 0;

            IntPtr ptInputData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_NAME)));
            Marshal.StructureToPtr(cn, ptInputData, false);
            USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228240, ptInputData, Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_NAME)), IntPtr.Zero, 0, ref iBytesetReturned, IntPtr.Zero);
            USBStorage.USBDevs.CloseHandle(couHandle);

            return TPendrive;
        }
        /// <summary>
        /// Serial-client counterpart of UstawMassStorage, with no registry write. It returns early
        /// when the current client is serial_class and otherwise sends a request naming
        /// Serial_Class. TActiveSync is returned on every path.
        /// </summary>
        public string UstawActiveSync()
        {
            IntPtr couHandle = IntPtr.Zero;
            USBStorage.USBDevs.DEVMGR_DEVICE_INFORMATION findDevice = new USBStorage.USBDevs.DEVMGR_DEVICE_INFORMATION();
            findDevice.dwSize = Marshal.SizeOf(findDevice);
            string query = "UFN1:";
            IntPtr pqsQuerySpec = Marshal.StringToBSTR(query);

            IntPtr SearchHandle = USBStorage.USBDevs.FindFirstDevice(USBStorage.USBDevs.DeviceSearchType.DeviceSearchByLegacyName, pqsQuerySpec, ref findDevice);
            if (SearchHandle.ToInt32() != -1)
            {

                couHandle = USBStorage.USBDevs.CreateFile(findDevice.szBusName, HKEY_CLASSES_ROOT, USBStorage.USBDevs.FILE_SHARE_READ, IntPtr.Zero, USBStorage.USBDevs.OPEN_EXISTING, 0, IntPtr.Zero);
                if (couHandle.ToInt32() != -1)
                {
                    int iBytesReturned = 0;
                    int iErrorCode = USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228228, IntPtr.Zero, 0, IntPtr.Zero, 0, ref iBytesReturned, IntPtr.Zero);
                    if (iErrorCode != 0)
                    {
                        IntPtr m_pTxBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_INFO)));
                        USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228236, IntPtr.Zero, 0, m_pTxBuffer, Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_INFO)), ref iBytesReturned, IntPtr.Zero);

                        USBStorage.USBDevs.UFN_CLIENT_INFO autoStartParams = new USBStorage.USBDevs.UFN_CLIENT_INFO();
                        autoStartParams = (USBStorage.USBDevs.UFN_CLIENT_INFO)Marshal.PtrToStructure(m_pTxBuffer, typeof(USBStorage.USBDevs.UFN_CLIENT_INFO));
                        // Compared in lower case, so a driver reporting Serial_Class or
                        // SERIAL_CLASS matches as well.
                        if (autoStartParams.szName.ToLower() == "serial_class")
                        {
                            Marshal.FreeHGlobal(m_pTxBuffer);
                            USBStorage.USBDevs.CloseHandle(SearchHandle);
                            USBStorage.USBDevs.CloseHandle(couHandle);
                            return TActiveSync;
                        }
                        Marshal.FreeHGlobal(m_pTxBuffer);
                    }
                    else
                    {
                        iErrorCode = USBStorage.USBDevs.GetLastError();
                    }

                }
                // Release active search
                USBStorage.USBDevs.CloseHandle(SearchHandle);


            }
            USBStorage.USBDevs.UFN_CLIENT_NAME cn = new USBStorage.USBDevs.UFN_CLIENT_NAME();
            cn.szName = "Serial_Class";
            int iBytesetReturned = 0;

            IntPtr ptInputData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_NAME)));
            Marshal.StructureToPtr(cn, ptInputData, false);
            USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228240, ptInputData, Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_NAME)), IntPtr.Zero, 0, ref iBytesetReturned, IntPtr.Zero);
            // The closing calls are wrapped so that an exception from either cannot stop the
            // method from returning TActiveSync.
            try
            {
                USBStorage.USBDevs.CloseHandle(SearchHandle);
                USBStorage.USBDevs.CloseHandle(couHandle);
            }
            catch
            {
            }
            return TActiveSync;
        }

        /// <summary>
        /// Forced variant of UstawActiveSync. With wymuszone true the serial_class check is skipped
        /// and the Serial_Class request is always sent; with false it behaves like the
        /// parameterless overload.
        /// </summary>
        public string UstawActiveSync(bool wymuszone)
        {
            IntPtr couHandle = IntPtr.Zero;
            USBStorage.USBDevs.DEVMGR_DEVICE_INFORMATION findDevice = new USBStorage.USBDevs.DEVMGR_DEVICE_INFORMATION();
            findDevice.dwSize = Marshal.SizeOf(findDevice);
            string query = "UFN1:";
            IntPtr pqsQuerySpec = Marshal.StringToBSTR(query);

            IntPtr SearchHandle = USBStorage.USBDevs.FindFirstDevice(USBStorage.USBDevs.DeviceSearchType.DeviceSearchByLegacyName, pqsQuerySpec, ref findDevice);
            if (SearchHandle.ToInt32() != -1)
            {

                couHandle = USBStorage.USBDevs.CreateFile(findDevice.szBusName, HKEY_CLASSES_ROOT, USBStorage.USBDevs.FILE_SHARE_READ, IntPtr.Zero, USBStorage.USBDevs.OPEN_EXISTING, 0, IntPtr.Zero);
                if (couHandle.ToInt32() != -1)
                {
                    int iBytesReturned = 0;
                    int iErrorCode = USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228228, IntPtr.Zero, 0, IntPtr.Zero, 0, ref iBytesReturned, IntPtr.Zero);
                    if (iErrorCode != 0)
                    {
                        IntPtr m_pTxBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_INFO)));
                        USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228236, IntPtr.Zero, 0, m_pTxBuffer, Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_INFO)), ref iBytesReturned, IntPtr.Zero);

                        USBStorage.USBDevs.UFN_CLIENT_INFO autoStartParams = new USBStorage.USBDevs.UFN_CLIENT_INFO();
                        autoStartParams = (USBStorage.USBDevs.UFN_CLIENT_INFO)Marshal.PtrToStructure(m_pTxBuffer, typeof(USBStorage.USBDevs.UFN_CLIENT_INFO));
                        if (wymuszone == false)
                        {
                            if (autoStartParams.szName.ToLower() == "serial_class")
                            {
                                Marshal.FreeHGlobal(m_pTxBuffer);
                                USBStorage.USBDevs.CloseHandle(SearchHandle);
                                USBStorage.USBDevs.CloseHandle(couHandle);
                                return TActiveSync;
                            }
                        }
                        Marshal.FreeHGlobal(m_pTxBuffer);
                    }
                    else
                    {
                        iErrorCode = USBStorage.USBDevs.GetLastError();
                    }

                }
                // Release active search
                USBStorage.USBDevs.CloseHandle(SearchHandle);


            }
            USBStorage.USBDevs.UFN_CLIENT_NAME cn = new USBStorage.USBDevs.UFN_CLIENT_NAME();
            cn.szName = "Serial_Class";
            int iBytesetReturned = 0;

            IntPtr ptInputData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_NAME)));
            Marshal.StructureToPtr(cn, ptInputData, false);
            USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228240, ptInputData, Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_NAME)), IntPtr.Zero, 0, ref iBytesetReturned, IntPtr.Zero);
            try
            {
                USBStorage.USBDevs.CloseHandle(SearchHandle);
                USBStorage.USBDevs.CloseHandle(couHandle);
            }
            catch
            {
            }
            return TActiveSync;
        }
        /// <summary>
        /// Reports the current USB client without changing it. Both names are compared in lower
        /// case: serial_class gives TActiveSync and mass_storage_class gives TPendrive. TUnknown
        /// comes back for any other name, for a device that is missing or won't open, and when the
        /// first control call returns zero. Unlike the setters, it never sends a switch request.
        /// </summary>
        public string JakiTryb()
        {
            IntPtr couHandle = IntPtr.Zero;
            USBStorage.USBDevs.DEVMGR_DEVICE_INFORMATION findDevice = new USBStorage.USBDevs.DEVMGR_DEVICE_INFORMATION();
            findDevice.dwSize = Marshal.SizeOf(findDevice);
            string query = "UFN1:";
            IntPtr pqsQuerySpec = Marshal.StringToBSTR(query);

            IntPtr SearchHandle = USBStorage.USBDevs.FindFirstDevice(USBStorage.USBDevs.DeviceSearchType.DeviceSearchByLegacyName, pqsQuerySpec, ref findDevice);
            if (SearchHandle.ToInt32() != -1)
            {
                couHandle = USBStorage.USBDevs.CreateFile(findDevice.szBusName, HKEY_CLASSES_ROOT, USBStorage.USBDevs.FILE_SHARE_READ, IntPtr.Zero, USBStorage.USBDevs.OPEN_EXISTING, 0, IntPtr.Zero);
                if (couHandle.ToInt32() != -1)
                {
                    int iBytesReturned = 0;
                    int iErrorCode = USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228228, IntPtr.Zero, 0, IntPtr.Zero, 0, ref iBytesReturned, IntPtr.Zero);
                    if (iErrorCode != 0)
                    {
                        IntPtr m_pTxBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_INFO)));
                        USBStorage.USBDevs.DeviceIoControlCE(couHandle, 2228236, IntPtr.Zero, 0, m_pTxBuffer, Marshal.SizeOf(typeof(USBStorage.USBDevs.UFN_CLIENT_INFO)), ref iBytesReturned, IntPtr.Zero);

                        USBStorage.USBDevs.UFN_CLIENT_INFO autoStartParams = new USBStorage.USBDevs.UFN_CLIENT_INFO();
                        autoStartParams = (USBStorage.USBDevs.UFN_CLIENT_INFO)Marshal.PtrToStructure(m_pTxBuffer, typeof(USBStorage.USBDevs.UFN_CLIENT_INFO));
                        // Serial is tested first; because the two names differ, swapping the order
                        // of the checks would not change the result.
                        if (autoStartParams.szName.ToLower() == "serial_class")
                        {
                            Marshal.FreeHGlobal(m_pTxBuffer);
                            USBStorage.USBDevs.CloseHandle(SearchHandle);
                            USBStorage.USBDevs.CloseHandle(couHandle);
                            return TActiveSync;
                        }
                        if (autoStartParams.szName.ToLower() == "mass_storage_class")
                        {
                            Marshal.FreeHGlobal(m_pTxBuffer);
                            USBStorage.USBDevs.CloseHandle(SearchHandle);
                            USBStorage.USBDevs.CloseHandle(couHandle);
                            return TPendrive;
                        }

                        Marshal.FreeHGlobal(m_pTxBuffer);
                    }
                    else
                    {
                        iErrorCode = USBStorage.USBDevs.GetLastError();
                    }

                }
                // Release active search
                USBStorage.USBDevs.CloseHandle(SearchHandle);
            }
            // Also reached when an opened device reports a third client name, after its buffer is
            // freed and the search handle closed.
            return TUnknown;
        }

        /// <summary>
        /// Reads the PC's 256-byte handshake block whole, over as many reads as it takes. Returns
        /// 256, or 0 when the PC closes the connection before the block is complete.
        /// </summary>
        public static int CzytajNaglowek(System.IO.Stream strumien, byte[] blok)
        {
            int odczytano = 0;
            while (odczytano < 256)
            {
                // Each pass asks only for the bytes still missing. For example, a first Read of
                // 100 leaves 156 to request at offset 100, and a Read of 156 brings odczytano to
                // 256 and ends the loop. blok must hold at least 256 bytes, or Stream.Read throws.
                int ile = strumien.Read(blok, odczytano, 256 - odczytano);
                // Stream.Read returns 0 only at end of stream, so a block cut short is reported as
                // 0 rather than as the count read so far.
                if (ile == 0)
                    return 0;
                odczytano += ile;
            }
            return odczytano;
        }

        /// <summary>
        /// Sets the device clock from a DateTime taken as local time. Every field fits in Int16.
        /// SetLocalTime's return value is ignored and exceptions are swallowed, so the caller gets
        /// no sign whether the clock actually changed.
        /// </summary>
        public void UstawCzas(System.DateTime test)
        {
            #region Przestawienie systemowego czasu na dzisiejszy

            try
            {
                SYSTEMTIME st = new SYSTEMTIME();
                st.Year = Convert.ToInt16(test.Year);
                st.Month = Convert.ToInt16(test.Month);
                // DayOfWeek converts through its underlying enum value, with Sunday as 0, which
                // matches the numbering SYSTEMTIME uses.
                st.DayOfWeek = Convert.ToInt16(test.DayOfWeek);
                st.Day = Convert.ToInt16(test.Day);
                st.Hour = Convert.ToInt16(test.Hour);
                st.Minute = Convert.ToInt16(test.Minute);
                st.Second = Convert.ToInt16(test.Second);
                st.Milliseconds = Convert.ToInt16(test.Millisecond);
                SetLocalTime(ref st);
            }
            catch
            {
            }
            #endregion
        }

        /// <summary>
        /// Same field copy as UstawCzas, but passed to SetSystemTime, which reads it as UTC. For
        /// example, passing a local 12:00 from a UTC+1 zone sets UTC to 12:00, so local time reads
        /// 13:00. Failures are swallowed here too.
        /// </summary>
        public void UstawCzas2(System.DateTime test)
        {
            #region Przestawienie systemowego czasu na dzisiejszy

            try
            {
                SYSTEMTIME st = new SYSTEMTIME();
                st.Year = Convert.ToInt16(test.Year);
                st.Month = Convert.ToInt16(test.Month);
                st.DayOfWeek = Convert.ToInt16(test.DayOfWeek);
                st.Day = Convert.ToInt16(test.Day);
                st.Hour = Convert.ToInt16(test.Hour);
                st.Minute = Convert.ToInt16(test.Minute);
                st.Second = Convert.ToInt16(test.Second);
                st.Milliseconds = Convert.ToInt16(test.Millisecond);
                SetSystemTime(ref st);
            }
            catch
            {
            }
            #endregion
        }
        /// <summary>
        /// Row count of towary on Program.SqlConnTowary. Any failure, such as a missing table, a
        /// closed connection, or a count too large for Convert.ToInt32, yields 0. A 0 therefore
        /// does not tell an empty table from an error.
        /// </summary>
        public int ItemsCount
        {
            get
            {
                int zmienna = 0;
                SQLiteCommand sqlcomm = new SQLiteCommand("SELECT COUNT(*) FROM towary", Program.SqlConnTowary);
                try
                {
                    zmienna = Convert.ToInt32(sqlcomm.ExecuteScalar());
                }
                catch
                {
                }
                sqlcomm.Dispose();
                return zmienna;
            }
        }

        /// <summary>
        /// Same pattern as ItemsCount, counting etykiety on Program.SqlConnZamowienia, the
        /// connection that also serves the przeceny, uzupelnienie, straty, dodatkowe and dokumenty
        /// queries below.
        /// </summary>
        public int IleEtykiet
        {
            get
            {
                int zmienna = 0;
                SQLiteCommand sqlcomm = new SQLiteCommand("SELECT COUNT(*) FROM etykiety", Program.SqlConnZamowienia);
                try
                {
                    zmienna = Convert.ToInt32(sqlcomm.ExecuteScalar());
                }
                catch
                {
                }
                sqlcomm.Dispose();
                return zmienna;
            }
        }
        /// <summary>
        /// Count of przeceny rows; any error gives 0, as in the other counters.
        /// </summary>
        public int IlePrzeceny
        {
            get
            {
                int zmienna = 0;
                SQLiteCommand sqlcomm = new SQLiteCommand("SELECT COUNT(*) FROM przeceny", Program.SqlConnZamowienia);
                try
                {
                    zmienna = Convert.ToInt32(sqlcomm.ExecuteScalar());
                }
                catch
                {
                }
                sqlcomm.Dispose();
                return zmienna;
            }
        }

        /// <summary>
        /// Counts towarysp on its own connection, Program.SqlConnTowarySp, rather than the shared
        /// order connection; errors give 0.
        /// </summary>
        public int IleTowarySp
        {
            get
            {
                int zmienna = 0;
                SQLiteCommand sqlcomm = new SQLiteCommand("SELECT COUNT(*) FROM towarysp", Program.SqlConnTowarySp);
                try
                {
                    zmienna = Convert.ToInt32(sqlcomm.ExecuteScalar());
                }
                catch
                {
                }
                sqlcomm.Dispose();
                return zmienna;
            }
        }

        /// <summary>
        /// Count of uzupelnienie rows, the same table that ZapiszKompletacjaDoPliku exports and
        /// WyczyscKompletacja empties.
        /// </summary>
        public int IleKompletacja
        {
            get
            {
                int zmienna = 0;
                SQLiteCommand sqlcomm = new SQLiteCommand("SELECT COUNT(*) FROM uzupelnienie", Program.SqlConnZamowienia);
                try
                {
                    zmienna = Convert.ToInt32(sqlcomm.ExecuteScalar());
                }
                catch
                {
                }
                sqlcomm.Dispose();
                return zmienna;
            }
        }
        /// <summary>
        /// Count of straty rows; errors give 0.
        /// </summary>
        public int IleStraty
        {
            get
            {
                int zmienna = 0;
                SQLiteCommand sqlcomm = new SQLiteCommand("SELECT COUNT(*) FROM straty", Program.SqlConnZamowienia);
                try
                {
                    zmienna = Convert.ToInt32(sqlcomm.ExecuteScalar());
                }
                catch
                {
                }
                sqlcomm.Dispose();
                return zmienna;
            }
        }
        /// <summary>
        /// Count of dodatkowe rows, the table that ZapiszIlosciDodatkoweDoPliku exports and
        /// WyczyscMinMaxOpt empties.
        /// </summary>
        public int IleIlosciDodatkowe
        {
            get
            {
                int zmienna = 0;
                SQLiteCommand sqlcomm = new SQLiteCommand("SELECT COUNT(*) FROM dodatkowe", Program.SqlConnZamowienia);
                try
                {
                    zmienna = Convert.ToInt32(sqlcomm.ExecuteScalar());
                }
                catch
                {
                }
                sqlcomm.Dispose();
                return zmienna;
            }
        }

        public int IleEtykietEan(string ean)
        {
            int zmienna = 0;
            SQLiteCommand sqlcomm = new SQLiteCommand("SELECT COUNT(*) FROM etykiety WHERE ean=@ean", Program.SqlConnZamowienia);
            sqlcomm.Parameters.AddWithValue("@ean", ean);
            try
            {
                zmienna = Convert.ToInt32(sqlcomm.ExecuteScalar());
            }
            catch
            {
            }
            sqlcomm.Dispose();
            return zmienna;
        }

        /// <summary>
        /// COUNT(idDok) counts only rows whose idDok is not null, unlike the COUNT(*) used by the
        /// other counters.
        /// </summary>
        public int IleDokumenty()
        {
            int zmienna = 0;
            SQLiteCommand sqlcomm = new SQLiteCommand("SELECT COUNT(idDok) FROM dokumenty", Program.SqlConnZamowienia);
            try
            {
                zmienna = Convert.ToInt32(sqlcomm.ExecuteScalar());
            }
            catch
            {
            }
            sqlcomm.Dispose();
            return zmienna;
        }

        /// <summary>
        /// Removes every row of etykiety. A failure is swallowed, so rows may remain afterward with
        /// no error reported to the caller.
        /// </summary>
        public void WyczyscEtykiety()
        {
            SQLiteCommand sqlcomm = new SQLiteCommand("delete from etykiety", Program.SqlConnZamowienia);
            try
            {
                sqlcomm.ExecuteNonQuery();
            }
            catch
            {
            }
            sqlcomm.Dispose();
        }
        /// <summary>
        /// Empties uzupelnienie in the same way; errors are swallowed.
        /// </summary>
        public void WyczyscKompletacja()
        {
            SQLiteCommand sqlcomm = new SQLiteCommand("delete from uzupelnienie", Program.SqlConnZamowienia);
            try
            {
                sqlcomm.ExecuteNonQuery();
            }
            catch
            {
            }
            sqlcomm.Dispose();
        }
        /// <summary>
        /// Empties straty; errors are swallowed.
        /// </summary>
        public void WyczyscStraty()
        {
            SQLiteCommand sqlcomm = new SQLiteCommand("delete from straty", Program.SqlConnZamowienia);
            try
            {
                sqlcomm.ExecuteNonQuery();
            }
            catch
            {
            }
            sqlcomm.Dispose();
        }
        /// <summary>
        /// Empties przeceny; errors are swallowed.
        /// </summary>
        public void WyczyscPrzeceny()
        {
            SQLiteCommand sqlcomm = new SQLiteCommand("delete from przeceny", Program.SqlConnZamowienia);
            try
            {
                sqlcomm.ExecuteNonQuery();
            }
            catch
            {
            }
            sqlcomm.Dispose();
        }
        /// <summary>
        /// Empties dodatkowe, the table read by IleIlosciDodatkowe and
        /// ZapiszIlosciDodatkoweDoPliku; errors are swallowed.
        /// </summary>
        public void WyczyscMinMaxOpt()
        {
            SQLiteCommand sqlcomm = new SQLiteCommand("DELETE FROM dodatkowe", Program.SqlConnZamowienia);
            try
            {
                sqlcomm.ExecuteNonQuery();
            }
            catch
            {
            }
            sqlcomm.Dispose();
        }

        /// <summary>
        /// Writes etykiety to the XML file at path nazwa with the schema inline, so a reader gets
        /// column names and types along with the rows. The table name set below becomes each row's
        /// element name. Nothing here catches exceptions, so a query or write failure propagates,
        /// and Powodzenie is returned only after WriteXml completes.
        /// </summary>
        public enumRezultatZapisu ZapiszEtykietyDoPliku(string nazwa)
        {
            // CAST to nvarchar gives cenas text affinity in SQLite, so the price is exported as a
            // string rather than as a number.
            SQLiteCommand sqlcomm = new SQLiteCommand("select ean,nazwa,rodzaj,CAST (cenas as nvarchar) as [cenas],ilosc from etykiety", Program.SqlConnZamowienia);
            DataTable dt = new DataTable();
            dt = new Jalvezo.JalvezoSQLite().FillDataTableSQL(sqlcomm);
            dt.TableName = "etykiety";
            dt.WriteXml(nazwa, XmlWriteMode.WriteSchema);

            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Same export shape as ZapiszEtykietyDoPliku. Column itmdostawy is renamed marka in the
        /// output, and rows are written under the table name kompletacja, which differs from the
        /// source table uzupelnienie.
        /// </summary>
        public enumRezultatZapisu ZapiszKompletacjaDoPliku(string nazwa)
        {
            SQLiteCommand sqlcomm = new SQLiteCommand("select ean,nazwa,itmdostawy as [marka],ilosc from uzupelnienie", Program.SqlConnZamowienia);
            DataTable dt = new DataTable();
            dt = new Jalvezo.JalvezoSQLite().FillDataTableSQL(sqlcomm);
            dt.TableName = "kompletacja";
            dt.WriteXml(nazwa, XmlWriteMode.WriteSchema);

            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Exports straty with cenas cast to text as in the label export; the remaining columns
        /// keep whatever types the fill produces.
        /// </summary>
        public enumRezultatZapisu ZapiszStratyDoPliku(string nazwa)
        {
            SQLiteCommand sqlcomm = new SQLiteCommand("select ean,nazwa,rodzaj,ilosc,CAST (cenas as nvarchar) as [cenas],operator,marka,czakup,data from straty", Program.SqlConnZamowienia);
            DataTable dt = new DataTable();
            dt = new Jalvezo.JalvezoSQLite().FillDataTableSQL(sqlcomm);
            dt.TableName = "straty";
            dt.WriteXml(nazwa, XmlWriteMode.WriteSchema);

            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Unlike the other exports, cenas and cenasprz are not cast here, so both keep the types
        /// the fill produces.
        /// </summary>
        public enumRezultatZapisu ZapiszPrzecenyDoPliku(string nazwa)
        {
            SQLiteCommand sqlcomm = new SQLiteCommand("select ean,nazwa,marka,ilosc,stan, cenas,cenasprz,data_waznosci,data,operator,itm8,przyczyna from przeceny", Program.SqlConnZamowienia);
            DataTable dt = new DataTable();
            dt = new Jalvezo.JalvezoSQLite().FillDataTableSQL(sqlcomm);
            dt.TableName = "przeceny";
            dt.WriteXml(nazwa, XmlWriteMode.WriteSchema);

            return enumRezultatZapisu.Powodzenie;
        }
        /// <summary>
        /// '' as [nazwa] adds a nazwa column to every exported row; the rows are written under the
        /// table name iloscidodatkowe.
        /// </summary>
        public enumRezultatZapisu ZapiszIlosciDodatkoweDoPliku(string nazwa)
        {
            SQLiteCommand sqlcomm = new SQLiteCommand("select ean,'' as [nazwa],ilosc_min,ilosc_max,ilosc_opt,opis,kolor from dodatkowe", Program.SqlConnZamowienia);
            DataTable dt = new DataTable();
            dt = new Jalvezo.JalvezoSQLite().FillDataTableSQL(sqlcomm);
            dt.TableName = "iloscidodatkowe";
            dt.WriteXml(nazwa, XmlWriteMode.WriteSchema);

            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Deletes a document by idDok, removing its pozycje rows before the dokumenty header. Both
        /// statements share one try block and no transaction joins them. If the first throws, the
        /// header remains and the error is swallowed.
        /// </summary>
        public void UsunDokument(int _id)
        {

            SQLiteCommand sqlcomm = new SQLiteCommand("", Program.SqlConnZamowienia);

            try
            {
                sqlcomm.CommandText = "Delete from pozycje WHERE idDok=@idDok";
                sqlcomm.Parameters.AddWithValue("@idDok", _id);
                sqlcomm.ExecuteNonQuery();
                // Clear is needed because the second statement adds @idDok again; without it the
                // collection would hold two parameters with the same name.
                sqlcomm.Parameters.Clear();

                sqlcomm.CommandText = "Delete from dokumenty WHERE idDok=@idDok";
                sqlcomm.Parameters.AddWithValue("@idDok", _id);
                sqlcomm.ExecuteNonQuery();
            }
            catch
            {
            }
            sqlcomm.Dispose();

        }
        /// <summary>
        /// The same two-step delete for the retail tables, pozycje_detal first and then
        /// dokumenty_detal, with errors swallowed in the same way.
        /// </summary>
        public void UsunDokumentDetaliczny(int _id)
        {

            SQLiteCommand sqlcomm = new SQLiteCommand("", Program.SqlConnZamowienia);

            try
            {
                sqlcomm.CommandText = "Delete from pozycje_detal WHERE idDok=@idDok";
                sqlcomm.Parameters.AddWithValue("@idDok", _id);
                sqlcomm.ExecuteNonQuery();
                sqlcomm.Parameters.Clear();

                sqlcomm.CommandText = "Delete from dokumenty_detal WHERE idDok=@idDok";
                sqlcomm.Parameters.AddWithValue("@idDok", _id);
                sqlcomm.ExecuteNonQuery();
            }
            catch
            {
            }
            sqlcomm.Dispose();

        }
    }
}
