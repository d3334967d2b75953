/*
 * Groups device maintenance actions for a Windows CE handheld into one full-screen form, and each
 * button handler runs its action on the UI thread. Several handlers call native coredll functions
 * declared at the top: touch calibration, power and memory queries, and a HAL soft reset whose
 * control code CTL_CODE builds. Memory cleaning and the application update both end with
 * Application.Exit after handing off to an external shortcut or installer, so anything that must
 * persist is written before that call. Transfer-mode switching, printing and cursor handling go
 * through Common and okno, and settings are read from Parametry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;

using Microsoft.Win32;

using Zalvolia.Process;

using Ionic.Zip;

namespace PriceChecker.Okna
{
    public class Tools : System.Windows.Forms.Form
    {
        #region DllImports

        /// <summary>
        /// Called only by the soft reset handler, which passes zero-length input and output
        /// buffers.
        /// </summary>
        [DllImport("Coredll.dll")]
        static extern uint KernelIoControl(uint dwIoControlCode,
            IntPtr lpInBuf, uint nInBufSize, IntPtr lpOutBuf, uint nOutBufSize, ref uint lpBytesReturned);

        /// <summary>
        /// Called after touch calibration on the HKEY_CURRENT_USER root so that the key's changes
        /// are written to registry storage.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern int RegFlushKey(IntPtr hKey);
        [DllImport("coredll")]
        private static extern bool TouchCalibrate();

        /// <summary>
        /// Both power queries are called with fUpdate false, so they return the cached status
        /// instead of querying the battery driver again.
        /// </summary>
        [DllImport("coredll")]
        private static extern uint GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX lpSystemPowerStatus, [MarshalAs(UnmanagedType.Bool)] bool fUpdate);
        [DllImport("coredll")]
        private static extern uint GetSystemPowerStatusEx2(SYSTEM_POWER_STATUS_EX2 lpSystemPowerStatus, uint dwLen, [MarshalAs(UnmanagedType.Bool)] bool fUpdate);

        /// <summary>
        /// Fills MEMORYSTATUS with byte counts; ShowMemInfo converts the physical totals to
        /// kilobytes.
        /// </summary>
        [DllImport("CoreDll.dll")]
        public static extern void GlobalMemoryStatus(ref MEMORYSTATUS lpBuffer);

        /// <summary>
        /// Field order and 32-bit widths follow the native structure so that it can be marshaled by
        /// reference into GlobalMemoryStatus.
        /// </summary>
        public struct MEMORYSTATUS
        {
            public UInt32 dwLength;
            public UInt32 dwMemoryLoad;
            /// <summary>
            /// Total physical memory in bytes; ShowMemInfo divides this and dwAvailPhys by 1024.
            /// </summary>
            public UInt32 dwTotalPhys;
            public UInt32 dwAvailPhys;
            public UInt32 dwTotalPageFile;
            public UInt32 dwAvailPageFile;
            public UInt32 dwTotalVirtual;
            public UInt32 dwAvailVirtual;
        }

        #endregion

        #region deklaracje

        /// <summary>
        /// Predefined root key handles; as unsigned values they exceed int.MaxValue, so they need
        /// an unchecked cast before they become an IntPtr, as in the calibration handler.
        /// </summary>
        const UInt32 HKEY_CLASSES_ROOT = 0x80000000;
        const UInt32 HKEY_CURRENT_USER = 0x80000001;
        const UInt32 HKEY_LOCAL_MACHINE = 0x80000002;
        const UInt32 HKEY_USERS = 0x80000003;

        /// <summary>
        /// These values and the method and access constants below are the fields that CTL_CODE
        /// packs into one I/O control code.
        /// </summary>
        const UInt32 FILE_DEVICE_UNKNOWN = 0x00000022;
        const UInt32 FILE_DEVICE_HAL = 0x00000101;
        const UInt32 FILE_DEVICE_CONSOLE = 0x00000102;
        const UInt32 FILE_DEVICE_PSL = 0x00000103;

        const UInt32 METHOD_BUFFERED = 0;
        const UInt32 METHOD_IN_DIRECT = 1;
        const UInt32 METHOD_OUT_DIRECT = 2;
        const UInt32 METHOD_NEITHER = 3;

        const UInt32 FILE_ANY_ACCESS = 0;
        const UInt32 FILE_READ_ACCESS = 1;
        const UInt32 FILE_WRITE_ACCESS = 2;

        private System.ComponentModel.IContainer components;
        private Button buttonCleaner;
        private Label label1;
        private Button buttonAktualizacja;
        private Label label2;
        private Label label3;
        private Button buttonRDP;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Button buttonUstawActiveSync;
        private Label label27;
        private Button buttonUstawPendrive;
        private Panel panel4;
        private Button buttonSetDateTime;
        private Button buttonCalibrate;
        private Button buttonKalibracjaEtykiet;
        private PictureBox pictureBoxBack;
        private Button buttonSoftReset;
        private Label label4;
        private PictureBox pictureBoxMem;
        #endregion
        /// <summary>
        /// Places the device type in bits 16 and up, access in bits 14–15, function in bits 2–13
        /// and method in bits 0–1. Fields are not masked, so a function above 4095 or a method
        /// above 3 would spill into neighbouring bits.
        /// </summary>
        private static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return ((DeviceType << 16) | (Access << 14) | (Function << 2) | Method); 
        }        

        /// <summary>
        /// InitializeComponent runs first so the controls exist before the okno helpers receive the
        /// form.
        /// </summary>
        public Tools()
        {

            InitializeComponent();
            okno.Full(this);
            okno.CheckMC3000(this);
        }

        /// <summary>
        /// The label printer calibration button shows only when Parametry.BTPrinterUse is set; the
        /// memory label is filled here and again on each tap of the memory icon.
        /// </summary>
        private void Tools_Load(object sender, EventArgs e)
        {
            label4.Text = ShowMemInfo();
            okno.CursorHide();
            buttonKalibracjaEtykiet.Visible = Parametry.BTPrinterUse;
        }

        /// <summary>
        /// Wired to the back-arrow picture box; it only closes this form.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sequence: an optional low-battery warning, loading the cleaning archive, switching to
        /// ActiveSync, extracting into \Temp, and then, if the extracted shortcut exists and the
        /// user agrees, saving registry settings, recording the time, launching the shortcut and
        /// exiting.
        /// </summary>
        private void buttonCleaner_Click(object sender, EventArgs e)
        {
            // pytanie o bateri i naładowanie
            SYSTEM_POWER_STATUS_EX power = new SYSTEM_POWER_STATUS_EX();
            SYSTEM_POWER_STATUS_EX2 counter = new SYSTEM_POWER_STATUS_EX2();

            // Both queries fill caller-created structures; the warning below reads only
            // BatteryFlag, BatteryLifePercent and ACLineStatus from the first.
            GetSystemPowerStatusEx(power, false);
            GetSystemPowerStatusEx2(counter, (uint)Marshal.SizeOf(counter), false);

            int batteryPercent = power.BatteryLifePercent;

            // Warns only when all three hold: the battery is not charging (flag 0x08 clear), the
            // charge is at most 20 % and AC power is not online. Answering anything but Yes aborts
            // before any file is touched.
            if (((power.BatteryFlag & 0x08) == 0) && (batteryPercent <= 20) && (power.ACLineStatus != 1))
            {
                if (new MessageBoxEx().Show("Przed rozpoczęciem tej operacji należy podłączyć kolektor do ładowania." +
                    "\nCzy kontynuować operację czyszczenia pamieci?", "Ostrzeżenie", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
                    return;
            }

            // czyszczenie pamieci
            ZipFile zip = System.IO.File.Exists(Program.ApplicationPath + "\\cleaner.zip") ? ZipFile.Read(Program.ApplicationPath + "\\cleaner.zip") : null;

            // nowy kolektor
            if (Program.MC3000)
                zip = ZipFile.Read(Program.ApplicationPath + "\\cleaner3.zip");

            // The wait cursor stays up while the transfer mode is checked and, if it is not
            // already ACTIVESYNC, switched.
            okno.CursorShow();
            // sprawdzenie trybu pracy i ustawienie na ActiveSync
            if (new Common().JakiTryb() != "ACTIVESYNC")
                new Common().UstawActiveSync(true);

            okno.CursorHide();
            okno.CursorShow();
            if (System.IO.File.Exists(Program.ApplicationPath + "\\cleaner.zip"))
            {
                try
                {
                    // Folder structure is kept on extraction and existing files under \Temp are
                    // overwritten without asking.
                    zip.FlattenFoldersOnExtract = false;
                    zip.ExtractAll(@"\Temp", Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                    zip.Dispose();
                    okno.CursorHide();
                }
                catch (Exception ex)
                {
                    // Any extraction error is shown as its message, and the handler ends before
                    // the disk-cleaning prompt.
                    okno.CursorHide();

                    new MessageBoxEx().Show(ex.Message);

                    return;
                }
            }
            okno.CursorHide();
            // The disk-cleaning prompt appears only when this shortcut exists under
            // \Temp\OSUpdate; otherwise the handler ends after extraction.
            if (System.IO.File.Exists(@"\Temp\OSUpdate\2100c60Aen_TEMP.lnk"))
                if (new MessageBoxEx().Show("Czy wykonać czyszczenie dysku \"Platform\"?", "Komunikat",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1) ==
                    System.Windows.Forms.DialogResult.Yes)
                {
                    // zapisanie ustawień rejestry
                    ZapiszUstawieniaRejestru();

                    // zapisanie czasu operacji do pliku
                    new Common().DataOperacjiCzyszczenia(true, DateTime.Now);

                    // Registry settings and the operation time are saved before this line because
                    // Application.Exit follows at once and the shortcut then runs outside this
                    // program.
                    Process.Start(@"\Temp\OSUpdate\2100c60Aen_TEMP.lnk", "");

                    Application.Exit();
                }
        }

        /// <summary>
        /// The transfer mode comes from Parametry, or from the WybierzTryb dialog when it is set to
        /// ask. ActiveSync is refused with a message; only the two pendrive modes transfer
        /// PriceChecker.cab and install it, and any other mode only hides the cursor.
        /// </summary>
        private void linkLabelAktualizacja_Click(object sender, EventArgs e)
        {
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wybierz = new WybierzTryb();
                wybierz.ShowDialog();
                tryb = wybierz.tryb;
            }


            if (tryb == enumTrybTransmisji.ActiveSync)
            {
                new MessageBoxEx().Show("W celu aktualizacji kolektora podłączonego do komputera \"bazowego\" należy wybrać tryb transmisji \"PENDRIVE\"");
                return;
            }

            string sourceFileName = Program.ApplicationPath + "\\PriceChecker.cab";
            // transmisja
            if ((tryb == enumTrybTransmisji.Pendrive) ||
                (tryb == enumTrybTransmisji.Pendrive2))
            {
                // ShowDialog blocks until the transfer window closes; the cab is then looked for
                // at sourceFileName.
                TransmisjaPendrive transmisja = new TransmisjaPendrive(sourceFileName, true);
                transmisja.KasujPliki = true;
                transmisja.ShowDialog();
                Application.DoEvents();
                // Messages are pumped and the thread sleeps three seconds before the cab's
                // existence is checked.
                Thread.Sleep(3000);
                okno.CursorHide();
                // instalator
                if (File.Exists(sourceFileName))
                {
                    try
                    {
                        Application.DoEvents();
                        // The cab path is quoted so that a path with spaces stays one argument; a
                        // failed start is swallowed, and the program still exits whenever the cab
                        // exists.
                        Process.Start(@"\windows\wceload.exe", "/noaskdest \"" + sourceFileName + "\"");
                    }
                    catch
                    {
                    }
                    Application.Exit();
                }
            }
            okno.CursorHide();
        }

        /// <summary>
        /// Switches to ActiveSync, kills any running cerdisp.exe from the application folder, then
        /// starts a fresh one with -c. Kill errors are caught on their own so the start still
        /// happens; any other error ends the handler silently.
        /// </summary>
        private void buttonRDP_Click(object sender, EventArgs e)
        {
            try
            {
                okno.CursorShow();
                // sprawdzenie trybu pracy i ustawienie na ActiveSync
                new Common().UstawActiveSync(false);
                okno.CursorHide();
                try
                {
                    ProcessCE.FindAndKill(Program.ApplicationPath + "\\cerdisp.exe");
                }
                catch
                {
                }
                Process p = new Process();
                p.StartInfo.FileName = Program.ApplicationPath + "\\cerdisp.exe";
                p.StartInfo.Arguments = "-c";
                p.Start();
            }
            catch
            { }

        }

        /// <summary>
        /// Both mode buttons pass true to Common and confirm with a message once the call returns.
        /// </summary>
        private void buttonUstawActiveSync_Click(object sender, EventArgs e)
        {
            okno.CursorShow();
            // ustawienie na ActiveSync
            new Common().UstawActiveSync(true);
            okno.CursorHide();
            new MessageBoxEx().Show("Kolektor ustawiono w tryb ACTIVESYNC");
        }

        private void buttonUstawPendrive_Click(object sender, EventArgs e)
        {
            okno.CursorShow();
            // ustawienie na MassStorage
            new Common().UstawMassStorage(true);
            okno.CursorHide();
            new MessageBoxEx().Show("Kolektor ustawiono w tryb PENDRIVE");
        }

        /// <summary>
        /// The form drops TopMost and hides so the control panel applet is visible; WaitForExit
        /// blocks this UI thread until the applet closes, and then the form is shown and made
        /// full-screen again.
        /// </summary>
        private void linkLabelSetDateTime_Click(object sender, EventArgs e)
        {
            TopMost = false;
            Application.DoEvents();
            Hide();
            Thread.Sleep(500);
            Process p = new Process();
            p.StartInfo.FileName = @"Windows\ctlpnl.exe";
            p.StartInfo.Arguments = @"cplmain.cpl,13";
            p.Start();
            p.WaitForExit();
            p.Dispose();
            Show();
            okno.Full(this);
        }

        /// <summary>
        /// TouchCalibrate runs after a half-second pause with TopMost off; HKEY_CURRENT_USER is
        /// then flushed and the form restored to full screen.
        /// </summary>
        private void linkLabelCalibrate_Click(object sender, EventArgs e)
        {
            Thread.Sleep(500);
            TopMost = false;
            TouchCalibrate();

            // 0x80000001 cast unchecked to int gives -2147483647, the bit pattern IntPtr needs for
            // the predefined handle.
            IntPtr hkey = new IntPtr(unchecked((int)HKEY_CURRENT_USER));
            RegFlushKey(hkey);
            okno.Full(this);
        }

        /// <summary>
        /// Writes a REGEDIT4 file that sets the Symbol startup flags to skip calibration and
        /// carries the current CalibrationData string; the supplied default string is used when
        /// that value is absent.
        /// </summary>
        private void ZapiszUstawieniaRejestru()
        {
            // odczyt z rejestru
            string keyValue = Registry.GetValue(@"HKEY_LOCAL_MACHINE\HARDWARE\DEVICEMAP\TOUCH", "CalibrationData", "500,500 229,229 223,785 773,783 778,228").ToString();
            string texttowrite = "";

            texttowrite = "REGEDIT4\r\n";

            texttowrite += "[HKEY_CURRENT_USER\\Software\\Symbol\\Startup]\r\n";
            texttowrite += "\"SkipCalibrate\"=dword:00000001\r\n";
            texttowrite += "\"ForceCalibrate\"=dword:00000000\r\n";
            texttowrite += "\"AllowUserEscape\"=dword:00000001";
            texttowrite += "\r\n";
            texttowrite += "[HKEY_LOCAL_MACHINE\\HARDWARE\\DEVICEMAP\\TOUCH]\r\n";
            texttowrite += "\"CalibrationData\"=\"" + keyValue + "\"\r\n";

            try
            {
                // Relative path with append false, so each call replaces the file; any write error
                // is swallowed and the caller carries on with cleaning.
                StreamWriter sw = new StreamWriter("Application\\skip_calibrate.reg", false);
                sw.Write(texttowrite);
                sw.Close();
                sw.Dispose();
            }
            catch
            {
            }


        }

        /// <summary>
        /// Does nothing when no printer name is configured; otherwise it sends the fixed command
        /// string through Common.PrintAnyCommand with the configured name, port and baud rate.
        /// </summary>
        private void buttonKalibracjaEtykiet_Click(object sender, EventArgs e)
        {
            if (Parametry.BTPrinterName == "") return;
            string command = "~JC\r\n";

            string device;

            device = Parametry.BTPrinterPort;
            string name;
            name = Parametry.BTPrinterName;

            int baudrate = Parametry.BTPrinterBaudrate;

            new Common().PrintAnyCommand(command, name, device, baudrate);
          }

        private void pictureBoxPrev_Click(object sender, EventArgs e)
        {
        }

        private void buttonSoftReset_Click(object sender, EventArgs e)
        {
            if (new MessageBoxEx().Show("Czy wykonać soft reset kolektora?", "Komunikat",
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1) ==
                System.Windows.Forms.DialogResult.Yes)
            {
                uint BytesReturned = 0;
                // CTL_CODE(0x101, 15, 0, 0) = 0x01010000 | (15 << 2 = 0x3C) = 0x0101003C.
                uint IOCTL_HAL_SOFTRESET = CTL_CODE(FILE_DEVICE_HAL, 15, METHOD_BUFFERED, FILE_ANY_ACCESS);
                // wykonanie softreset
                KernelIoControl(IOCTL_HAL_SOFTRESET, IntPtr.Zero, 0, IntPtr.Zero, 0, ref BytesReturned);
            }
        }

        /// <summary>
        /// Returns two lines giving total and available physical memory in kilobytes by integer
        /// division; for example, 65,011,712 total bytes gives "T: 63488 kB". On any exception it
        /// returns an empty string, which blanks the label.
        /// </summary>
        private string ShowMemInfo()
        {
            string s = "";
            try
            {
                MEMORYSTATUS memorystatus = new MEMORYSTATUS();
                GlobalMemoryStatus(ref memorystatus);

                uint TotalPhys = memorystatus.dwTotalPhys / 1024;
                uint AvailPhys = memorystatus.dwAvailPhys / 1024;
                s = "T: " + TotalPhys.ToString() + " kB";
                s += "\n";
                s += "A: " + AvailPhys.ToString() + " kB";
            }
            catch
            {
            }
            return s;
        }

        /// <summary>
        /// Forces a garbage collection and pumps messages before re-reading memory, so managed
        /// memory just freed is counted as available.
        /// </summary>
        private void pictureBoxMem_Click(object sender, EventArgs e)
        {
            okno.CursorShow();
            System.GC.Collect();
            Application.DoEvents();
            label4.Text = ShowMemInfo();
            okno.CursorHide();
        }

        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tools));
            this.buttonCleaner = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonAktualizacja = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonRDP = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonUstawActiveSync = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.buttonUstawPendrive = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonSetDateTime = new System.Windows.Forms.Button();
            this.buttonCalibrate = new System.Windows.Forms.Button();
            this.buttonKalibracjaEtykiet = new System.Windows.Forms.Button();
            this.pictureBoxBack = new System.Windows.Forms.PictureBox();
            this.buttonSoftReset = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBoxMem = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCleaner
            // 
            this.buttonCleaner.BackColor = System.Drawing.Color.White;
            this.buttonCleaner.Location = new System.Drawing.Point(179, 15);
            this.buttonCleaner.Name = "buttonCleaner";
            this.buttonCleaner.Size = new System.Drawing.Size(55, 41);
            this.buttonCleaner.TabIndex = 0;
            this.buttonCleaner.Text = "START";
            this.buttonCleaner.Click += new System.EventHandler(this.buttonCleaner_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(2, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 37);
            this.label1.Text = "Aktualizacja aplikacji (tryb PENDRIVE)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonAktualizacja
            // 
            this.buttonAktualizacja.BackColor = System.Drawing.Color.White;
            this.buttonAktualizacja.Location = new System.Drawing.Point(164, 7);
            this.buttonAktualizacja.Name = "buttonAktualizacja";
            this.buttonAktualizacja.Size = new System.Drawing.Size(72, 27);
            this.buttonAktualizacja.TabIndex = 0;
            this.buttonAktualizacja.Text = "Aktualizuj";
            this.buttonAktualizacja.Click += new System.EventHandler(this.linkLabelAktualizacja_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 74);
            this.label2.Text = "Wyczyść pamięć (jeśli na komputerze w czasie transmisji w trybie pendrive pojawia s" +
                "ię komunikat, że \"wolumin jest zanieczyszczony\")";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(2, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 35);
            this.label3.Text = "Zdalny pulpit (tryb Activesync, WMDC)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonRDP
            // 
            this.buttonRDP.BackColor = System.Drawing.Color.White;
            this.buttonRDP.Location = new System.Drawing.Point(164, 7);
            this.buttonRDP.Name = "buttonRDP";
            this.buttonRDP.Size = new System.Drawing.Size(72, 27);
            this.buttonRDP.TabIndex = 0;
            this.buttonRDP.Text = "Uruchom";
            this.buttonRDP.Click += new System.EventHandler(this.buttonRDP_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel1.Controls.Add(this.buttonCleaner);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(0, 132);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 74);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.buttonAktualizacja);
            this.panel2.Location = new System.Drawing.Point(0, 87);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 40);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.buttonRDP);
            this.panel3.Location = new System.Drawing.Point(0, 43);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 40);
            // 
            // buttonUstawActiveSync
            // 
            this.buttonUstawActiveSync.BackColor = System.Drawing.Color.White;
            this.buttonUstawActiveSync.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonUstawActiveSync.Location = new System.Drawing.Point(84, 7);
            this.buttonUstawActiveSync.Name = "buttonUstawActiveSync";
            this.buttonUstawActiveSync.Size = new System.Drawing.Size(72, 24);
            this.buttonUstawActiveSync.TabIndex = 0;
            this.buttonUstawActiveSync.Text = "ActiveSync";
            this.buttonUstawActiveSync.Click += new System.EventHandler(this.buttonUstawActiveSync_Click);
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label27.ForeColor = System.Drawing.Color.White;
            this.label27.Location = new System.Drawing.Point(6, 12);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(64, 14);
            this.label27.Text = "Ustaw tryb";
            // 
            // buttonUstawPendrive
            // 
            this.buttonUstawPendrive.BackColor = System.Drawing.Color.White;
            this.buttonUstawPendrive.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonUstawPendrive.Location = new System.Drawing.Point(162, 7);
            this.buttonUstawPendrive.Name = "buttonUstawPendrive";
            this.buttonUstawPendrive.Size = new System.Drawing.Size(72, 24);
            this.buttonUstawPendrive.TabIndex = 1;
            this.buttonUstawPendrive.Text = "Pendrive";
            this.buttonUstawPendrive.Click += new System.EventHandler(this.buttonUstawPendrive_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Navy;
            this.panel4.Controls.Add(this.buttonUstawActiveSync);
            this.panel4.Controls.Add(this.buttonUstawPendrive);
            this.panel4.Controls.Add(this.label27);
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(240, 38);
            // 
            // buttonSetDateTime
            // 
            this.buttonSetDateTime.BackColor = System.Drawing.Color.White;
            this.buttonSetDateTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonSetDateTime.Location = new System.Drawing.Point(128, 236);
            this.buttonSetDateTime.Name = "buttonSetDateTime";
            this.buttonSetDateTime.Size = new System.Drawing.Size(110, 26);
            this.buttonSetDateTime.TabIndex = 0;
            this.buttonSetDateTime.Text = "Ustaw datę i czas";
            this.buttonSetDateTime.Click += new System.EventHandler(this.linkLabelSetDateTime_Click);
            // 
            // buttonCalibrate
            // 
            this.buttonCalibrate.BackColor = System.Drawing.Color.White;
            this.buttonCalibrate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonCalibrate.Location = new System.Drawing.Point(128, 208);
            this.buttonCalibrate.Name = "buttonCalibrate";
            this.buttonCalibrate.Size = new System.Drawing.Size(110, 26);
            this.buttonCalibrate.TabIndex = 1;
            this.buttonCalibrate.Text = "Kalibracja ekranu";
            this.buttonCalibrate.Click += new System.EventHandler(this.linkLabelCalibrate_Click);
            // 
            // buttonKalibracjaEtykiet
            // 
            this.buttonKalibracjaEtykiet.BackColor = System.Drawing.Color.White;
            this.buttonKalibracjaEtykiet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonKalibracjaEtykiet.Location = new System.Drawing.Point(128, 294);
            this.buttonKalibracjaEtykiet.Name = "buttonKalibracjaEtykiet";
            this.buttonKalibracjaEtykiet.Size = new System.Drawing.Size(110, 26);
            this.buttonKalibracjaEtykiet.TabIndex = 3;
            this.buttonKalibracjaEtykiet.Text = "Kalibracja etykiet";
            this.buttonKalibracjaEtykiet.Click += new System.EventHandler(this.buttonKalibracjaEtykiet_Click);
            // 
            // pictureBoxBack
            // 
            this.pictureBoxBack.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBack.Image")));
            this.pictureBoxBack.Location = new System.Drawing.Point(0, 272);
            this.pictureBoxBack.Name = "pictureBoxBack";
            this.pictureBoxBack.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxBack.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonSoftReset
            // 
            this.buttonSoftReset.BackColor = System.Drawing.Color.White;
            this.buttonSoftReset.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonSoftReset.Location = new System.Drawing.Point(128, 264);
            this.buttonSoftReset.Name = "buttonSoftReset";
            this.buttonSoftReset.Size = new System.Drawing.Size(110, 26);
            this.buttonSoftReset.TabIndex = 2;
            this.buttonSoftReset.Text = "Reset kolektora";
            this.buttonSoftReset.Click += new System.EventHandler(this.buttonSoftReset_Click);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(26, 208);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 24);
            this.label4.Text = "label4\r\n2";
            // 
            // pictureBoxMem
            // 
            this.pictureBoxMem.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMem.Image")));
            this.pictureBoxMem.Location = new System.Drawing.Point(0, 208);
            this.pictureBoxMem.Name = "pictureBoxMem";
            this.pictureBoxMem.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxMem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxMem.Click += new System.EventHandler(this.pictureBoxMem_Click);
            // 
            // Tools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBoxMem);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonSoftReset);
            this.Controls.Add(this.pictureBoxBack);
            this.Controls.Add(this.buttonKalibracjaEtykiet);
            this.Controls.Add(this.buttonCalibrate);
            this.Controls.Add(this.buttonSetDateTime);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Tools";
            this.Text = "Tools";
            this.Load += new System.EventHandler(this.Tools_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion



    }

}
