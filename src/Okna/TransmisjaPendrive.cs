/*
 * Moves one data file between the application folder and a mass-storage exchange folder at "\\" +
 * mstorage, switching the device connection mode through Common helpers along the way. Load
 * records the starting mode, starts timer1 to keep resetting the system idle timer, and posts
 * Start through BeginInvoke. Start either sends (Wyslij copies the file out, then
 * copier_OnComplete calls UstawMassStorage) or receives (Pobierz or Pobierz2 prepare the folder,
 * then a button press or the t1 poll copies the file back). Copy progress and completion arrive
 * through CustomFileCopier events. In receive mode a finished copy closes the form through
 * buttonEnd_Click, which can restore the starting mode; callers read result and trError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    /// <summary>
    /// Transmisja danych z kolektora przez kartę SD lub pendrive
    /// </summary>
    public class TransmisjaPendrive : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonEnd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonPobierz;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelTryb;
        /// <summary>
        /// Holds the message of the last copy exception; copier_OnComplete clears it on success.
        /// </summary>
        public string trError = "";
        /// <summary>
        /// Local file path. The exchange-folder name is made by removing Program.ApplicationPath
        /// from it, so with "\\Program\\" and "\\Program\\dane.xml" the name "dane.xml" is appended
        /// straight to "\\" + mstorage, with no separator added here.
        /// </summary>
        private string filename = "";
        /// <summary>
        /// true means receive (exchange folder to local file) and false means send; every step
        /// branches on this flag.
        /// </summary>
        public bool Pobieranie = true;
        /// <summary>
        /// Set to true only in copier_OnComplete, so it stays false after any failed or abandoned
        /// transfer.
        /// </summary>
        public bool result = false;
        private string mstorage = Program.FolderMassStorage;
        /// <summary>
        /// Folder poll, 500 ms, wired in Load; only Pobierz2 turns it on.
        /// </summary>
        Timer t1 = new Timer();
        /// <summary>
        /// Mode string read once in Load before any switch, compared with "PENDRIVE" and
        /// "ACTIVESYNC" later.
        /// </summary>
        string StanPoczatkowy = "";
        /// <summary>
        /// When true, a successful receive deletes every file in the exchange folder.
        /// </summary>
        public bool KasujPliki = false;
        /// <summary>
        /// Set by a successful receive so buttonEnd_Click closes without asking.
        /// </summary>
        bool pobranoOK = false;
        /// <summary>
        /// When not empty it replaces the derived name: when sending it is appended to the exchange
        /// folder, when receiving it is used as the destination path as given.
        /// </summary>
        string NowaNazwa = "";

        /// <summary>
        /// Windows CE call; timer1 invokes it every 3000 ms so the device does not suspend during a
        /// transfer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint = "SystemIdleTimerReset")]
        private static extern void SystemIdleTimerReset();

        /// <summary>
        /// Lets Load queue Start through BeginInvoke.
        /// </summary>
        public delegate void DoWorkDelegate();

        /// <summary>
        /// Leaves filename empty and Pobieranie true.
        /// </summary>
        public TransmisjaPendrive()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            okno.Full(this);
            okno.CheckMC3000(this);
        }

        /// <summary>
        /// Transmisja danych - to parametr sterujący trybem (true - pobieranie / false - wysyłanie)
        /// </summary>
        public TransmisjaPendrive(string _filename, bool _pobieranie)
        {
            InitializeComponent();
            okno.Full(this);
            // Both parameterized constructors only store values; all work starts from Load.
            filename = _filename;
            Pobieranie = _pobieranie;
            okno.CheckMC3000(this);
        }

        /// <summary>
        /// Transmisja danych - tu mozna ustawic nową nazwę pliku
        /// </summary>
        public TransmisjaPendrive(string _filename, string _nowa_nazwa, bool _pobieranie)
        {
            InitializeComponent();
            okno.Full(this);
            filename = _filename;
            Pobieranie = _pobieranie;
            NowaNazwa = _nowa_nazwa;
            okno.CheckMC3000(this);
        }


        #region okno i właściwości

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonEnd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonPobierz = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelTryb = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonEnd
            // 
            this.buttonEnd.BackColor = System.Drawing.Color.White;
            this.buttonEnd.Location = new System.Drawing.Point(133, 277);
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.Size = new System.Drawing.Size(105, 40);
            this.buttonEnd.TabIndex = 1;
            this.buttonEnd.Text = "Zakończ";
            this.buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(4, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(232, 156);
            this.label1.Text = "label1";
            // 
            // buttonPobierz
            // 
            this.buttonPobierz.BackColor = System.Drawing.Color.White;
            this.buttonPobierz.Location = new System.Drawing.Point(2, 277);
            this.buttonPobierz.Name = "buttonPobierz";
            this.buttonPobierz.Size = new System.Drawing.Size(101, 40);
            this.buttonPobierz.TabIndex = 3;
            this.buttonPobierz.Text = "Pobierz dane";
            this.buttonPobierz.Click += new System.EventHandler(this.buttonPobierz_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(60, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.Text = "Transmisja danych";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(4, 183);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(231, 23);
            // 
            // labelTryb
            // 
            this.labelTryb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelTryb.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelTryb.Location = new System.Drawing.Point(0, 223);
            this.labelTryb.Name = "labelTryb";
            this.labelTryb.Size = new System.Drawing.Size(240, 28);
            this.labelTryb.Text = "labelTryb";
            this.labelTryb.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // TransmisjaPendrive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.labelTryb);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonPobierz);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonEnd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransmisjaPendrive";
            this.Text = "TransmisjaPendrive";
            this.Load += new System.EventHandler(this.TransmisjaPendrive_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private void TransmisjaPendrive_Load(object sender, System.EventArgs e)
        {
            // t1 is configured here but stays disabled until Pobierz2 enables it.
            t1.Interval = 500;
            t1.Tick += new EventHandler(t1_Tick);

            label1.Text = "";
            // Read before any mode change so buttonEnd_Click can compare against and restore the
            // starting mode.
            StanPoczatkowy = new Common().JakiTryb();
            if (StanPoczatkowy != "PENDRIVE")
            {
                okno.CursorShow();
                // In Pendrive2 mode the device is switched to mass storage already here, which is
                // why Pobierz2 does not switch it again.
                if (Parametry.TrybTransmisji == enumTrybTransmisji.Pendrive2)
                {
                    new Common().UstawMassStorage();
                }
            }

            labelTryb.Text = "Aktualny tryb: " + StanPoczatkowy;
            // Hidden until Pobierz or Pobierz2 shows it.
            buttonPobierz.Visible = false;
            okno.CursorHide();

            timer1.Enabled = true;
            // BeginInvoke posts Start to the message queue, so it runs after Load returns.
            this.BeginInvoke(new DoWorkDelegate(Start));
        }

        /// <summary>
        /// Fires every 500 ms while enabled and waits until the folder exists and holds at least
        /// one file.
        /// </summary>
        void t1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (System.IO.Directory.Exists("\\" + mstorage))
                {
                    System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo("\\" + mstorage);
                    if (dir.GetFiles().Length == 0) { return; }
                    // Turned off before copying so a later tick cannot start a second copy.
                    // Exceptions are swallowed, so a failed check simply retries on the next tick.
                    t1.Enabled = false;
                    buttonPobierz_Click2(null, null);
                    // Runs the close path right after the copy call; if pobranoOK is still false
                    // then, the user is asked to confirm.
                    buttonEnd_Click(null, null);
                }
            }
            catch { }
        }

        /// <summary>
        /// Sprawdzanie stanu kolektora
        /// </summary>
        private void infoTimer_Tick(object sender, System.EventArgs e)
        {
         
        }

        /// <summary>
        /// zakończenie formularza
        /// </summary>
        private void buttonEnd_Click(object sender, System.EventArgs e)
        {
            okno.CursorShow();

            // In receive mode without a completed copy, answering No returns early with both
            // timers still running, so the user can press "Pobierz dane".
            if (Pobieranie == true)
            {
                okno.CursorHide();

                if (pobranoOK == false)
                {
                    if (new MessageBoxEx().Show("Czy na pewno chcesz zakończyć i zamknąć to okno?\n" +
                        "Dane nie zostały jeszcze pobrane.\n" +
                        "Jeśli chcesz dokończyć pobieranie naciśnij \"Nie\" a następnie użyj przycisku \"Pobierz dane\"",
                        "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // The idle reset stops here, so the device may sleep again after the form closes, and
            // so does the folder poll, so nothing is copied after it.
            timer1.Enabled = false;
            t1.Enabled = false;

            // The mode is restored only in Pytaj mode: if the current mode differs from
            // StanPoczatkowy it is set back, and if it did not change and started as ACTIVESYNC,
            // UstawActiveSync(true) is called.
            if (Parametry.TrybTransmisji == enumTrybTransmisji.Pytaj)
            {
                if (StanPoczatkowy != new Common().JakiTryb())
                {
                    okno.CursorShow();
                    if (StanPoczatkowy == "PENDRIVE")
                    {
                        new Common().UstawMassStorage();
                    }
                    else
                    {
                        new Common().UstawActiveSync();
                    }
                }
                else
                {
                    okno.CursorShow();
                    if (StanPoczatkowy == "ACTIVESYNC")
                    {
                        new Common().UstawActiveSync(true);
                    }
                }
            }

            okno.CursorHide();

            this.Close();
        }

        /// <summary>
        /// Kopiowanie danych
        /// </summary>
        public void Start()
        {
            // Paints the form before the two-second Sleep, which blocks the UI thread.
            this.Refresh();

            // In send mode the End button is hidden until the copy finishes or fails.
            if (Pobieranie == false) { buttonEnd.Visible = false; }

            // czekanie na wyswietlenie okna
            System.Threading.Thread.Sleep(2000);

            // jesli pobieranie to trzeba przenieść plik z pendrive-a do folderu wymiany
            if (Pobieranie == true)
            {
                // Pendrive2 receives through Pobierz2 (folder poll); every other receive mode uses
                // Pobierz (manual button only).
                if (Parametry.TrybTransmisji == enumTrybTransmisji.Pendrive2)
                {
                    Pobierz2();
                }
                else
                {
                    Pobierz();
                }
            }
            else
            {
                Wyslij();
            }
        }


        void Pobierz()
        {
            label1.Text = "Ustawiam kolektor w tryb PENDRIVE...\n";
            label1.Refresh();
            okno.CursorShow();
            // The label shows the string returned by UstawMassStorage. After this the flow waits
            // for the user to press "Pobierz dane".
            labelTryb.Text = "Aktualny tryb: " + new Common().UstawMassStorage();
            okno.CursorHide();

            label1.Text += "Gotowe\n";
            label1.Text += "Uruchom wysyłanie w programie E-MEA a po zakończeniu użyj przycisku \"Pobierz dane\"\n";

            buttonPobierz.Visible = true;
        }

        void Pobierz2()
        {
            label1.Text = "Ustawiam kolektor w tryb PENDRIVE...\n";
            label1.Refresh();
            okno.CursorShow();
            // The mode was already set in Load, so the stored starting mode is shown.
            labelTryb.Text = "Aktualny tryb: " + StanPoczatkowy;

            try
            {
                // Clears the exchange folder so the t1 poll reacts only to newly arrived files.
                // The try wraps the whole loop, so the first failed delete ends it.
                foreach (string tmpfile in System.IO.Directory.GetFiles("\\" + mstorage))
                {
                    System.IO.File.Delete(tmpfile);
                }
            }
            catch { }

            okno.CursorHide();

            label1.Text += "Gotowe\n";
            label1.Text += "Uruchom wysyłanie w programie E-MEA a po zakończeniu użyj " +
                "przycisku \"Pobierz dane\" \nlub wyciągnij kolektor ze stacji dokującej\n";

            buttonPobierz.Visible = true;

            // From here the poll in t1_Tick can finish the receive without a button press.
            t1.Enabled = true;
        }

        public void Wyslij()
        {
            // Kept hidden during the copy; the catch block and the completion handler show it
            // again.
            buttonEnd.Visible = false;

            label1.Text = "Ustawiam dostęp do folderu wymiany...\n";
            label1.Refresh();
            label1.Refresh();
            okno.CursorShow();
            // Sending starts by calling UstawActiveSync, and the label shows its return value.
            labelTryb.Text = "Aktualny tryb: " + new Common().UstawActiveSync();
            okno.CursorHide();

            label1.Text += "Kopiowanie danych do folderu wymiany...\n";
            label1.Refresh();

            try
            {
                // Removes any earlier copy at the target; a missing file or other error is
                // ignored.
                System.IO.File.Delete("\\" + mstorage + filename.Replace(Program.ApplicationPath, ""));
            }
            catch { }

            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(filename);
                progressBar1.Maximum = 100;
                progressBar1.Minimum = 0;
                progressBar1.Value = 0;
                CustomFileCopier copier = null;

                if (NowaNazwa != "")
                {
                    // The third argument is a tenth of the file length, 5000 for a 50 000-byte
                    // file, cast to int.
                    copier = new CustomFileCopier(filename, "\\" + mstorage + NowaNazwa, (int)(fi.Length / 10));
                }
                else
                {
                    copier = new CustomFileCopier(filename, "\\" + mstorage + filename.Replace(Program.ApplicationPath, ""), (int)(fi.Length / 10));
                }
                copier.OnProgressChanged += new ProgressChangeDelegate(copier_OnProgressChanged);
                copier.OnComplete += new Completedelegate(copier_OnComplete);
                copier.Copy();
            }
            catch (Exception ex)
            {
                try { System.IO.File.Delete("\\" + mstorage + filename.Replace(Program.ApplicationPath, "")); }
                catch { }

                label1.Text += "Błąd w czasie wysyłania danych.\n";
                label1.Text += ex.Message;
                trError = ex.Message;

                buttonEnd.Visible = true;
            }
        }

        /// <summary>
        /// Manual receive: stops the poll first so it cannot start a parallel copy, calls
        /// UstawActiveSync, then copies from the exchange folder to filename or NowaNazwa.
        /// </summary>
        public void buttonPobierz_Click(object sender, System.EventArgs e)
        {
            this.BringToFront();

            if (Pobieranie == true)
            {
                // jesli pobieranie to trzeba przenieść plik z pendrive-a do folderu wymiany
                t1.Enabled = false;
                label1.Text += "Kopiowanie danych z folderu wymiany...\n";
                label1.Refresh();
                okno.CursorShow();
                labelTryb.Text = "Aktualny tryb: " + new Common().UstawActiveSync();
                this.BringToFront();

                try
                {
                    // FileInfo.Length throws if the source is not there yet; the catch shows the
                    // error and leaves the button visible for another try.
                    System.IO.FileInfo fi = new System.IO.FileInfo("\\" + mstorage + filename.Replace(Program.ApplicationPath, ""));
                    progressBar1.Maximum = 100;
                    progressBar1.Minimum = 0;
                    progressBar1.Value = 0;
                    CustomFileCopier copier = null;
                    if (NowaNazwa != "")
                    {
                        copier = new CustomFileCopier("\\" + mstorage + filename.Replace(Program.ApplicationPath, ""), NowaNazwa, (int)(fi.Length / 10));
                    }
                    else
                    {
                        copier = new CustomFileCopier("\\" + mstorage + filename.Replace(Program.ApplicationPath, ""), filename, (int)(fi.Length / 10));
                    }
                    copier.OnProgressChanged += new ProgressChangeDelegate(copier_OnProgressChanged);
                    copier.OnComplete += new Completedelegate(copier_OnComplete);
                    copier.Copy();
                }
                catch (Exception ex)
                {
                    okno.CursorHide();
                    label1.Text += "Błąd w czasie pobierania danych.\n";
                    label1.Text += ex.Message;
                    trError = ex.Message;
                }
            }
        }

        /// <summary>
        /// Poll-driven receive: same copy as buttonPobierz_Click, but it neither changes the mode
        /// nor touches t1, which t1_Tick has already stopped.
        /// </summary>
        public void buttonPobierz_Click2(object sender, System.EventArgs e)
        {
            this.BringToFront();

            if (Pobieranie == true)
            {
                // jesli pobieranie to trzeba przenieść plik z pendrive-a do folderu wymiany
                label1.Text += "Kopiowanie danych z folderu wymiany...\n";
                label1.Refresh();
                okno.CursorShow();
                labelTryb.Text = "Aktualny tryb: " + StanPoczatkowy;
                this.BringToFront();

                try
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo("\\" + mstorage + filename.Replace(Program.ApplicationPath, ""));
                    progressBar1.Maximum = 100;
                    progressBar1.Minimum = 0;
                    progressBar1.Value = 0;
                    CustomFileCopier copier = null;
                    if (NowaNazwa != "")
                    {
                        copier = new CustomFileCopier("\\" + mstorage + filename.Replace(Program.ApplicationPath, ""), NowaNazwa, (int)(fi.Length / 10));
                    }
                    else
                    {
                        copier = new CustomFileCopier("\\" + mstorage + filename.Replace(Program.ApplicationPath, ""), filename, (int)(fi.Length / 10));
                    }
                    copier.OnProgressChanged += new ProgressChangeDelegate(copier_OnProgressChanged);
                    copier.OnComplete += new Completedelegate(copier_OnComplete);
                    copier.Copy();
                }
                catch (Exception ex)
                {
                    okno.CursorHide();
                    label1.Text += "Błąd w czasie pobierania danych.\n";
                    label1.Text += ex.Message;
                    trError = ex.Message;
                }
            }
        }

        /// <summary>
        /// Keeps the device awake every 3000 ms until buttonEnd_Click disables this timer.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            SystemIdleTimerReset();
        }

        /// <summary>
        /// wykonuje sie gdy skonczy sie kopiowanie 
        /// </summary>
        void copier_OnComplete()
        {
            // Receive success: marks the result, hides the button, sets pobranoOK and optionally
            // empties the exchange folder, then closes through buttonEnd_Click without a prompt.
            if (Pobieranie == true)
            {
                this.BringToFront();
                label1.Text += "Dane pobrane prawidłowo";
                trError = "";
                result = true;

                buttonPobierz.Visible = false;
                pobranoOK = true;
                if(KasujPliki)
                {
                    foreach (string tmpfile in System.IO.Directory.GetFiles("\\" + mstorage))
                    {
                        // Each file is deleted in its own try, so one failure does not stop the
                        // rest.
                        try { System.IO.File.Delete(tmpfile); }
                        catch { }
                    }
                }
                

                this.BringToFront();

                buttonEnd_Click(null, null);
            }
            else
            {
                // Send success: the file is now in the exchange folder, so the device is switched
                // to mass storage and End is shown for the user to close after the transfer.
                this.BringToFront();
                trError = "";
                result = true;

                label1.Text += "Ustawiam kolektor w tryb PENDRIVE...\n";
                label1.Refresh();
                labelTryb.Text = "Aktualny tryb: " + new Common().UstawMassStorage();
                label1.Text += "Gotowe\n";
                label1.Text += "Uruchom pobieranienie danych w programie E-MEA a po zakończeniu transmisji zamknij okno aplikacji kolektora używając przycisku \"Zakończ\"\n";

                buttonEnd.Visible = true;
                this.BringToFront();
            }
            okno.CursorHide();
        }

        /// <summary>
        /// Wykonuje sie co pewien czas przy kopiowaniu danych na kolektorze
        /// </summary>
        void copier_OnProgressChanged(double Persentage, ref bool Cancel)
        {
            // The percentage is truncated to an int, so 42.9 shows as 42, within the 0 to 100
            // range set before copying.
            progressBar1.Value = (int)Persentage;
            progressBar1.Refresh();                       

            this.Refresh();
            // DoEvents handles pending messages so the form repaints and stays responsive during
            // the copy. Cancel is never set here, so the copy is never stopped from this handler.
            Application.DoEvents();
        }        
    }
}
