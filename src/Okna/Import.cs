/*
 * Replaces two SQLite databases on the device, the goods database and the weekly-periods database
 * weeks_kolektor.db, with files fetched from a PC over TCP or through a pendrive dialog, then
 * reopens the shared connections held on Program and refreshes the status labels. Each import
 * button clears the info label, runs its import routine, reopens the matching connection and
 * deletes any leftover _temp.db. An import takes the transfer mode from Parametry, asking through
 * WybierzTryb when the mode is Pytaj, closes the connection to the file it will overwrite,
 * receives the new file into _temp.zip and swaps it into place. GetFileFromPC handles the TCP
 * exchange: it waits for a 256-byte header beginning with PC_SENDING_DATA, then streams the rest
 * into the target file. A retry counter and the form's timer, whose Tick sets the shared Timeout
 * flag, limit how long that exchange can run.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using IO = System.IO;
using System.Net.Sockets;
using Ionic.Zip;
using Jalvezo;

namespace PriceChecker.Okna
{
    public partial class Import : Form
    {
        bool Pending = false;
        /// <summary>
        /// Set by timeout_Tick when the transfer timer fires. GetFileFromPC clears it before
        /// connecting and checks it at the top of each connection attempt, throwing a timeout error
        /// when it is true.
        /// </summary>
        bool Timeout = false;
        /// <summary>
        /// Transfer progress panel. Import_Load adds it to the form hidden, only GetFileFromPC
        /// shows it during a network transfer, and the import routines hide it afterwards.
        /// </summary>
        PanTran PanelT = new PanTran();
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread and can fire only while
        /// messages are pumped; the connect loop calls Application.DoEvents between attempts for
        /// that reason.
        /// </summary>
        System.Windows.Forms.Timer timeout_timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Windows CE call that resets the system idle timer; the receive loop calls it after every
        /// block so the device does not go idle during a long download.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SystemIdleTimerReset")]
        static extern void SystemIdleTimerReset();
        /// <summary>
        /// Builds the controls, applies the okno helpers and removes a _temp.db left from an
        /// earlier import; a failed delete is ignored so the form still opens.
        /// </summary>
        public Import()
        {
            InitializeComponent();
            okno.Full(this);
            okno.CheckMC3000(this);
            #region usuwanie pliku _temp.db
            try
            {
                if (IO.File.Exists(Program.ApplicationPath + "\\_temp.db"))
                {
                    IO.File.Delete(Program.ApplicationPath + "\\_temp.db");
                }
            }
            catch
            {
            }
            #endregion
        }

        /// <summary>
        /// Fires once after TransmisjaTimeout seconds: it raises the flag and disables the timer,
        /// so no further ticks come until GetFileFromPC enables it again.
        /// </summary>
        private void timeout_Tick(object sender, EventArgs e)
        {
            Timeout = true;
            timeout_timer.Enabled = false;
        }


        private void Import_Load(object sender, EventArgs e)
        {
            #region INICJALIZACJA ZEGARA
            // Interval is in milliseconds, so a TransmisjaTimeout of 30 gives a 30 000 ms
            // deadline. The Tick handler is attached here, and GetFileFromPC only sets the
            // interval again and enables the timer.
            timeout_timer.Interval = Parametry.TransmisjaTimeout * 1000;
            timeout_timer.Tick += new EventHandler(timeout_Tick);
            #endregion
            MultiLineButton.MakeButtonMultiline(button_exit);
            MultiLineButton.MakeButtonMultiline(button_import);
            MultiLineButton.MakeButtonMultiline(buttonImportOkresy);
            #region AKTUALIZACJA DATY I BAZY
            // Aktualizacja daty
            SQLiteCommand sqlComm = new SQLiteCommand("", Program.SqlConnOkresyTygodniowe);
            // Stays empty when the periods query fails, so the label then shows only the item
            // count; if only the second query fails, the text keeps just the start part.
            string infoOkresy = "";
            try
            {
                sqlComm.CommandText = "SELECT MIN(okres_start) FROM pliki";
                // The earliest okres_start and the latest okres_end from the pliki table give the
                // range shown under the item count. An exception from a missing table or a closed
                // connection is swallowed.
                infoOkresy = "\r\nSprzedaż od " + Convert.ToDateTime(sqlComm.ExecuteScalar()).ToString("yyyy-MM-dd");
                sqlComm.CommandText = "SELECT MAX(okres_end) FROM pliki";
                infoOkresy += " do " + Convert.ToDateTime(sqlComm.ExecuteScalar()).ToString("yyyy-MM-dd");
            }
            catch
            {
            }
            sqlComm.Dispose();
            // 2000-01-01 is treated as the never-updated marker and shown as dashes; any other
            // date is shown together with its time.
            label_lastupdate.Text = (Parametry.LastUpdate.ToString("yyyy-MM-dd") == "2000-01-01" ? "Aktualizowano: ----" : "Aktualizowano: " + Parametry.LastUpdate.ToString("yyyy-MM-dd HH:mm:ss"));
            // Item count line first; the period range is appended on a new line only when it could
            // be read.
            labelinfoBaza.Text = "Towary: " + new Common().ItemsCount.ToString();
            if (infoOkresy != "")
            {
                labelinfoBaza.Text += infoOkresy;
            }
            Pending = false;
            label_info.Text = "";
            #endregion
            #region ekran postępu transmisji
            // The panel is created with the form but joins Controls only here, placed 100 pixels
            // down and hidden until a network transfer starts.
            Controls.Add(PanelT);
            PanelT.Location = new Point(0, 100);
            PanelT.Visible = false;
            #endregion
            okno.CursorHide();
        }

        private void textboxGotFocus(object sender, EventArgs e)
        {
            // The cast assumes the handler is attached only to TextBox controls. The focused box
            // turns light green, and textboxLostFocus restores the system window colour.
            TextBox t = (TextBox)sender;
            t.BackColor = Color.LightGreen;
        }

        private void textboxLostFocus(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            t.BackColor = System.Drawing.SystemColors.Window;
        }

        private void button_exit_Click(object sender, EventArgs e)
        {
            okno.CursorShow();
            #region sprawdzenie czy jest pian sklepu
            try
            {
                // Refreshes Program.JestPlanogramSklepu before the form closes; if the check
                // throws, the previous value is kept.
                Program.JestPlanogramSklepu = new Common().SprawdzCzyJestPlanogramSklepu();
            }
            catch
            {
            }
            #endregion
            okno.CursorHide();
            Close();
        }

        private void button_import_Click(object sender, EventArgs e)
        {
            // Cleared because Import2 appends its progress lines to this label.
            label_info.Text = "";
            Import2();
            // Second guard: OtwarcieSQL returns at once when Import2 has already reopened the
            // goods connection, and opens it only if it is still closed.
            OtwarcieSQL();
            #region usuwanie pliku _temp.db
            // Removes a _temp.db that Import2 neither moved nor deleted, for example when the
            // transfer failed and Import2 returned early.
            try
            {
                if (IO.File.Exists(Program.ApplicationPath + "\\_temp.db"))
                {
                    IO.File.Delete(Program.ApplicationPath + "\\_temp.db");
                }
            }
            catch
            {
            }
            #endregion
        }

        /// <summary>
        /// Replaces the goods database file with a newly transferred one. It then reads LastUpdate,
        /// the inventory flag and the delivery-code flag from that file, updates the labels and
        /// saves the parameters.
        /// </summary>
        private void Import2()
        {
            //zmienne pomocnicze dla odczytu pliku danych
            string FileTMPzip = Program.ApplicationPath + "\\_temp.zip";
            // Final path of the goods database. The open connection to it is closed before the
            // transfer so the file can be deleted and replaced.
            string FileFinal = Program.ApplicationPath + "\\" + Program.SQLLITEFile;
            okno.CursorShow();
            label_info.Text += "Pobieranie danych";
            label_info.Refresh();
            bool Result = false;
            string TrError = "";
            enumTrybTransmisji Tryb = Parametry.TrybTransmisji;
            WybierzTryb wybierz;
            // Pytaj asks the user: the mode picked in WybierzTryb is used for this import only,
            // and this method does not write it back to Parametry.
            if (Tryb == enumTrybTransmisji.Pytaj)
            {
                wybierz = new WybierzTryb();
                wybierz.ShowDialog();
                Tryb = wybierz.tryb;
            }

            // Closed before any transfer, so every return path below has to reopen it; the failure
            // branch calls OtwarcieSQL before returning.
            ZamkniecieSQL();

            #region TRANSMISJA
            // WiFi mode receives the file over TCP straight into _temp.zip. Those bytes are later
            // moved to FileFinal as they are, without unzipping.
            if (Tryb == enumTrybTransmisji.WiFi)
            {
                new Common().UstawActiveSync();
                Result = GetFileFromPC(FileTMPzip, ref TrError);
                PanelT.Hide();
                Application.DoEvents();

            }
            if (Tryb == enumTrybTransmisji.Pendrive || Tryb == enumTrybTransmisji.Pendrive2)
            {
                // The pendrive dialog is given the target zip path, and KasujPliki is set before
                // ShowDialog. Its result and error text are read back only after the zip has been
                // processed.
                TransmisjaPendrive trPen = new TransmisjaPendrive(FileTMPzip, true);
                trPen.KasujPliki = true;
                trPen.ShowDialog();
                System.Threading.Thread.Sleep(500);
                okno.CursorShow();

                // Rozpakowanie pliku ZIP
                try
                {
                    // No zip after the dialog means nothing was copied. Result is then false, and
                    // an error text is set only when the dialog did not close with OK.
                    if (IO.File.Exists(FileTMPzip))
                    {
                        using (ZipFile zip = ZipFile.Read(FileTMPzip))
                        {
                            Application.DoEvents();
                            if (IO.File.Exists(FileTMPzip))
                            {
                                // Flattening puts every entry directly into the application folder
                                // and silently overwrites files of the same name.
                                zip.FlattenFoldersOnExtract = true;
                                zip.ExtractAll(Program.ApplicationPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                                zip.Dispose();
                                System.Threading.Thread.Sleep(500);
                            }
                            if (IO.File.Exists(FileTMPzip))
                            {
                                try
                                {
                                    IO.File.Delete(FileTMPzip);
                                }
                                catch
                                {
                                }
                            }
                        }
                        // Result comes from the dialog, not from the extraction; an exception
                        // while extracting is caught below and forces Result to false.
                        Result = trPen.result;
                        TrError = trPen.trError;
                    }
                    else
                    {
                        Result = false;
                        if (trPen.DialogResult != DialogResult.OK)
                        {
                            TrError = "Błąd odczytu pliku ZIP";
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any error from reading or extracting the zip becomes the message shown after
                    // the transfer.
                    Result = false;
                    TrError = e.Message;
                }
                okno.CursorHide();
            }
            // Runs for every mode; when the mode matched neither branch, Result is still false and
            // TrError is empty.
            Pending = false;
            Cursor.Current = Cursors.Default;
            Application.DoEvents();
            Cursor.Hide();
            #endregion
            #region Po Transmisji
            // Failure path: the old database file has not been touched, so reopening it restores
            // the previous state. An empty TrError, for example from a mode that matched neither
            // branch, returns without a message.
            if (!Result)
            {
                PanelT.Hide();
                Pending = false;
                if (TrError != "")
                {
                    new MessageBoxEx().Show(TrError);
                }
                try
                {
                    OtwarcieSQL();
                }
                catch
                {
                }
                return;
            }
            //Usuwanie istniejącego pliku z bazą towarową
            if (Tryb == enumTrybTransmisji.Pendrive || Tryb == enumTrybTransmisji.Pendrive2)
            {
                // After a pendrive extraction the swap takes _temp.db from the archive contents;
                // in WiFi mode FileTMPzip still names the received _temp.zip.
                FileTMPzip = Program.ApplicationPath + "\\_temp.db";
            }
            System.Threading.Thread.Sleep(500);

            okno.CursorShow();
            // If the expected file is absent, the old database is kept and simply reopened by the
            // call further down.
            if (IO.File.Exists(FileTMPzip))
            {
                try
                {
                    IO.FileInfo fi = new IO.FileInfo(FileTMPzip);
                    // A zero-length file is rejected, so an empty transfer cannot replace the
                    // existing database.
                    if (fi.Length > 0)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(500);
                        // FileFinal is deleted first because File.Move fails when the destination
                        // exists. An exception from Delete or Move is shown, and the reopen below
                        // then opens whatever is at FileFinal.
                        IO.File.Delete(FileFinal);
                        IO.File.Move(FileTMPzip, FileFinal);
                        Application.DoEvents();
                        OtwarcieSQL();
                    }
                    else
                    {
                        okno.CursorHide();
                        new MessageBoxEx().Show("Nieprawidłowy plik z bazą towarową");
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
            // Reopens in every case where the swap did not already do so; when the connection is
            // open it returns at once.
            OtwarcieSQL();
            #endregion
            label_info.Text += "\nZakończono import";
            Application.DoEvents();
            #region Pobranie parametrów z pliku bazy towarowej
            string infoOkresy = "";
            try
            {
                SQLiteCommand sqlComm = new SQLiteCommand("", Program.SqlConnTowary);
                // Reads the named value DataAktualizacji from the parametry table inside the newly
                // imported goods database and uses it as the last update time.
                sqlComm.CommandText = "SELECT datevalue FROM parametry WHERE nazwa='DataAktualizacji'";
                try
                {
                    Parametry.LastUpdate = Convert.ToDateTime(sqlComm.ExecuteScalar());
                    // The 2000-01-01 marker or a failed read is replaced by the current time, so
                    // after a successful import the header shows a real time instead of dashes.
                    if (Parametry.LastUpdate == DateTime.Parse("2000-01-01")) Parametry.LastUpdate = DateTime.Now;
                }
                catch
                {
                    Parametry.LastUpdate = DateTime.Now;
                }
                sqlComm.CommandText = "SELECT intvalue FROM parametry WHERE nazwa='JestInwentaryzacja'";
                try
                {
                    // Only an intvalue of exactly 1 counts as true; otherwise, or when the read
                    // throws, Common().SprawdzCzyJestInwentaryzacja decides.
                    Program.JestInwentaryzacja = (Convert.ToInt32(sqlComm.ExecuteScalar()) == 1);
                    if (!Program.JestInwentaryzacja)
                        Program.JestInwentaryzacja = new Common().SprawdzCzyJestInwentaryzacja();
                }
                catch
                {
                    Program.JestInwentaryzacja = new Common().SprawdzCzyJestInwentaryzacja();
                }
                // The period range is read again from the weekly-periods database, which this
                // import does not replace, for the combined status label.
                SQLiteCommand sqlComm2 = new SQLiteCommand("", Program.SqlConnOkresyTygodniowe);

                try
                {
                    sqlComm2.CommandText = "SELECT MIN(okres_start) FROM pliki";
                    infoOkresy = "\r\nSprzedaż od " + Convert.ToDateTime(sqlComm2.ExecuteScalar()).ToString("yyyy-MM-dd");
                    sqlComm2.CommandText = "SELECT MAX(okres_end) FROM pliki";
                    infoOkresy += " do " + Convert.ToDateTime(sqlComm2.ExecuteScalar()).ToString("yyyy-MM-dd");
                }
                catch
                {
                }

                sqlComm2.Dispose();
                sqlComm.Dispose();
            }
            catch
            {
            }
            #endregion
            #region wyświetlenie informacji o bazie

            label_lastupdate.Text = (Parametry.LastUpdate.ToString("yyyy-MM-dd") == "2000-01-01" ? "Aktualizowano: ----" : "Aktualizowano: " + Parametry.LastUpdate.ToString("yyyy-MM-dd HH:mm:ss"));
            label_info.Text += "\nPobrano towary";
            labelinfoBaza.Text = "Towary: " + new Common().ItemsCount.ToString();
            if (infoOkresy != "")
            {
                labelinfoBaza.Text += infoOkresy;
            }
            #endregion
            #region odczyt rezerwacji z pliku bazy towarowej
            try
            {
                // True when GetInt returns a value above zero for the first itm8 in kodydostaw; if
                // the query throws, the flag keeps its previous value.
                Program.IstniejaKodyDostaw = new JalvezoSQLite().GetInt("SELECT itm8 FROM kodydostaw LIMIT 1", Program.SqlConnTowary) > 0;
            }
            catch
            { }
            #endregion
            #region usuwanie plikow tymczasowych
            // Removes the temporary file if the move did not consume it, for example after a
            // zero-length file was rejected.
            if (IO.File.Exists(FileTMPzip))
            {
                try
                {
                    IO.File.Delete(FileTMPzip);
                }
                catch
                { }
            }
            #endregion


            okno.CursorHide();
            // Persists Parametry, including the LastUpdate set above.
            Parametry.SaveParameters();
        }

        /// <summary>
        /// Same flow as Import2, but for weeks_kolektor.db. The WiFi branch swaps the file right
        /// after download, and the failure path does not reopen the connection;
        /// buttonImportOkresy_Click reopens it after this returns.
        /// </summary>
        private void Import_okresy2()
        {
            //zmienne pomocnicze dla odczytu pliku danych
            string FileTMPzip = Program.ApplicationPath + "\\_temp.zip";
            string FileFinal = Program.ApplicationPath + "\\weeks_kolektor.db";
            okno.CursorShow();
            label_info.Text += "Pobieranie danych";
            label_info.Refresh();
            bool Result = false;
            string TrError = "";
            enumTrybTransmisji Tryb = Parametry.TrybTransmisji;
            WybierzTryb wybierz;
            if (Tryb == enumTrybTransmisji.Pytaj)
            {
                wybierz = new WybierzTryb();
                wybierz.ShowDialog();
                Tryb = wybierz.tryb;
            }
            #region TRANSMISJA
            if (Tryb == enumTrybTransmisji.WiFi)
            {
                new Common().UstawActiveSync();
                Result = GetFileFromPC(FileTMPzip, ref TrError);
                PanelT.Hide();

                System.Windows.Forms.Application.DoEvents();

                #region zamknij i usun istniejący plik SQLite
                // The existing file is deleted only after a successful download, so a failed
                // transfer keeps the old periods database. The connection is closed first and
                // given half a second before the delete.
                if (Result && IO.File.Exists(FileFinal))
                {
                    ZamkniecieSQL_okresy();
                    System.Threading.Thread.Sleep(500);
                    try
                    {
                        IO.File.Delete(FileFinal);
                    }
                    catch
                    {
                    }
                }
                #endregion


                System.Windows.Forms.Application.DoEvents();
                try
                {
                    // The received _temp.zip is moved to weeks_kolektor.db unchanged. A failed
                    // move is ignored and leaves the temp file for the cleanup at the end.
                    if (Result) IO.File.Move(FileTMPzip, FileFinal);
                }
                catch
                {
                }
            }
            if (Tryb == enumTrybTransmisji.Pendrive || Tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive trPen = new TransmisjaPendrive(FileTMPzip, true);
                trPen.KasujPliki = true;
                trPen.ShowDialog();
                okno.CursorShow();

                // Rozpakowanie pliku ZIP
                try
                {
                    if (IO.File.Exists(FileTMPzip))
                    {
                        // Connection is closed only once a zip is present, because the old file is
                        // deleted before extraction below.
                        ZamkniecieSQL_okresy();
                        using (ZipFile zip = ZipFile.Read(FileTMPzip))
                        {
                            Application.DoEvents();
                            if (IO.File.Exists(FileTMPzip))
                            {
                                Application.DoEvents();
                                #region usuń file przed rozpakowaniem
                                // Unlike in the WiFi branch, the old file is removed before
                                // extraction, so if extraction then fails the previous periods
                                // file is already gone.
                                if (IO.File.Exists(FileFinal))
                                {
                                    try
                                    {
                                        IO.File.Delete(FileFinal);
                                    }
                                    catch
                                    {
                                    }
                                }
                                #endregion
                                Application.DoEvents();
                                #region rozpakowanie
                                zip.FlattenFoldersOnExtract = true;
                                // OtwarcieSQL_okresy later opens weeks_kolektor.db from this
                                // folder, so the archive has to contain a file of that name.
                                zip.ExtractAll(Program.ApplicationPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                                zip.Dispose();
                                #endregion
                                System.Threading.Thread.Sleep(500);
                            }
                        }
                        if (IO.File.Exists(FileTMPzip))
                        {
                            Application.DoEvents();
                            try
                            {
                                IO.File.Delete(FileTMPzip);
                            }
                            catch
                            {
                            }

                        }
                        // Result and error text come from the pendrive dialog and are read only
                        // after extraction finished without an exception.
                        Result = trPen.result;
                        TrError = trPen.trError;
                    }
                    else
                    {
                        Result = false;
                        if (trPen.DialogResult != System.Windows.Forms.DialogResult.OK)
                        {
                            // The error text names the missing zip path and is set only when the
                            // dialog did not end with OK.
                            TrError = "Błąd odczytu pliku " + FileTMPzip;
                        }
                    }
                }
                catch (Exception e)
                {
                    Result = false;
                    TrError = e.Message;
                }
                okno.CursorHide();
            }
            Pending = false;
            Cursor.Current = Cursors.Default;
            Application.DoEvents();
            Cursor.Hide();
            #endregion
            #region Po Transmisji
            // Returns with the periods connection closed if it was closed above; the click
            // handler's OtwarcieSQL_okresy call reopens it.
            if (!Result)
            {
                PanelT.Hide();
                Pending = false;
                if (TrError != "")
                {
                    new MessageBoxEx().Show(TrError);
                }
                return;
            }
            #endregion
            okno.CursorShow();
            System.Windows.Forms.Application.DoEvents();
            // Opens a new connection to the replaced file before the period range is read.
            OtwarcieSQL_okresy();
            label_info.Text += "\nZakończono import";
            Application.DoEvents();
            #region Pobranie informacji o okresach
            string infoOkresy = "";
            try
            {
                SQLiteCommand sqlComm2 = new SQLiteCommand("", Program.SqlConnOkresyTygodniowe);
                try
                {
                    sqlComm2.CommandText = "SELECT MIN(okres_start) FROM pliki";
                    infoOkresy = "\r\nSprzedaż od " + Convert.ToDateTime(sqlComm2.ExecuteScalar()).ToString("yyyy-MM-dd");
                    sqlComm2.CommandText = "SELECT MAX(okres_end) FROM pliki";
                    infoOkresy += " do " + Convert.ToDateTime(sqlComm2.ExecuteScalar()).ToString("yyyy-MM-dd");
                }
                catch
                {
                }
                sqlComm2.Dispose();

            }
            catch
            {
            }
            #endregion
            #region wyświetlenie informacji o bazie
            label_info.Text += "\nPobrano okresy sprzedaży";
            // Rebuilt in the same format as in Import_Load: item count, then the refreshed period
            // range on a new line.
            labelinfoBaza.Text = "Towary: " + new Common().ItemsCount.ToString();
            if (infoOkresy != "")
            {
                labelinfoBaza.Text += infoOkresy;
            }
            #endregion

            #region usuwanie plikow tymczasowych
            // Deletes _temp.zip if the WiFi move failed or the file was left behind in some other
            // way.
            if (IO.File.Exists(FileTMPzip))
            {
                try
                {
                    IO.File.Delete(FileTMPzip);
                }
                catch
                { }
            }
            #endregion


            okno.CursorHide();
        }

        /// <summary>
        /// Keeps Program.SqlConnTowary usable: an open connection is left as it is; otherwise a new
        /// connection to the goods file is created and opened. An open failure is only shown, and
        /// the new closed connection stays in Program.
        /// </summary>
        internal void OtwarcieSQL()
        {
            try
            {
                // A connection closed and disposed by ZamkniecieSQL is not null, so the State
                // check decides; any exception from the check falls through to creating a new
                // connection.
                if (Program.SqlConnTowary != null && Program.SqlConnTowary.State == System.Data.ConnectionState.Open)
                {
                    return;
                }
            }
            catch
            {
            }
            Program.SqlConnTowary = new SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\" + Program.SQLLITEFile + ";");
            try
            {
                Program.SqlConnTowary.Open();
            }
            catch (Exception e)
            {
                new MessageBoxEx().Show(e.Message);
            }
        }

        /// <summary>
        /// Same as OtwarcieSQL, but for Program.SqlConnOkresyTygodniowe and weeks_kolektor.db.
        /// </summary>
        internal void OtwarcieSQL_okresy()
        {
            try
            {
                if (Program.SqlConnOkresyTygodniowe != null && Program.SqlConnOkresyTygodniowe.State == System.Data.ConnectionState.Open)
                {
                    return;
                }
            }
            catch
            {
            }
            Program.SqlConnOkresyTygodniowe = new SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\weeks_kolektor.db;");
            try
            {
                Program.SqlConnOkresyTygodniowe.Open();
            }
            catch (Exception e)
            {
                new MessageBoxEx().Show(e.Message);
            }

        }

        /// <summary>
        /// Closes and disposes the goods connection so its file can be deleted or overwritten. The
        /// field is not cleared, and a null connection or a close error is ignored.
        /// </summary>
        internal void ZamkniecieSQL()
        {
            try
            {
                Program.SqlConnTowary.Close();
                Program.SqlConnTowary.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as ZamkniecieSQL for the periods connection; OtwarcieSQL_okresy later replaces the
        /// disposed object.
        /// </summary>
        internal void ZamkniecieSQL_okresy()
        {
            try
            {
                Program.SqlConnOkresyTygodniowe.Close();
                Program.SqlConnOkresyTygodniowe.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Receives one file from a PC over TCP into NazwaPliku and returns true when no error
        /// occurred. Most failures put text into TrError; a DNS failure shows a message instead,
        /// and a failed delete or a wrong header returns false without a message.
        /// </summary>
        private bool GetFileFromPC(string NazwaPliku, ref string TrError)
        {
            Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();
            Cursor.Show();
            #region WYSWIETLENIE PANELU TRANSMISJI
            // The panel shows only text: the progress bar and the import label are hidden, and
            // progress appears in label_transmisja.
            PanelT.progressBar1.Visible = false;
            PanelT.label_import.Visible = false;
            PanelT.label_transmisja.Text = "Przygotowywanie do transmisji...";
            PanelT.label_transmisja.Visible = true;
            PanelT.Show();
            PanelT.BringToFront();
            PanelT.progressBar1.Value = 0;
            PanelT.Refresh();
            #endregion

            string hostname = Parametry.TransmisjaDefaultHost;
            System.Net.IPHostEntry ipHost;

            // 256-byte buffer for the header message that comes before the file data.
            Byte[] RecData = new Byte[256];
            try
            {
                // In USB mode the default host name is resolved through DNS; otherwise the host
                // typed in by the user is used directly as the address further down.
                if (Parametry.TransmisjaUSB)
                    ipHost = System.Net.Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
                else
                    ipHost = null;

            }
            catch (Exception e)
            {
                new MessageBoxEx().Show(e.Message);
                return false;
            }

            #region Usuń plik jeżeli istnieje
            // Any old file at the target path is removed first; if that fails, the method returns
            // false without setting TrError.
            if (IO.File.Exists(NazwaPliku))
            {
                try
                {
                    IO.File.Delete(NazwaPliku);
                }
                catch
                {
                    return false;
                }
            }
            #endregion
            bool Error = false;

            PanelT.label_transmisja.Text = "Oczekuję na dane...";
            PanelT.label_transmisja.Refresh();

            int i = 0;
            System.IO.Stream store = null;
            TcpClient cli = null;
            NetworkStream strm = null;
            string adres = "";
            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    // The first resolved address is used; an empty address list throws here and
                    // leaves adres empty.
                    adres = ipHost.AddressList[0].ToString();
                }
                else
                {
                    adres = Parametry.TransmisjaUserHost;
                }
            }
            catch
            {
            }
            // An address that cannot be worked out stops the transfer before the timer starts.
            if (adres == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }
            Timeout = false;
            #region USTAWIENIE ZEGARA
            // The deadline covers the whole exchange. After the timer fires, the next Timeout
            // check at the top of the connection loop throws, and the outer catch deletes the
            // partial file.
            timeout_timer.Interval = Parametry.TransmisjaTimeout * 1000;
            timeout_timer.Enabled = true;
            #endregion
            try
            {
                // FileMode.Create creates the file or truncates an existing one; the stream stays
                // open across reconnections.
                store = IO.File.Open(NazwaPliku, IO.FileMode.Create);
                // i counts failed attempts. With TransmisjaTimeout 30 the loop allows rounds while
                // i runs from 0 to 30, and i reaching 31 is reported as a timeout below.
                while (i < Parametry.TransmisjaTimeout + 1)
                {
                    Error = false;
                    if (Timeout)
                    {
                        throw new Exception("Przekroczony czas oczekiwania na połączenie");
                    }
                    try
                    {
                        if (cli == null)
                        {
                            // The first attempt creates and connects the client in one step; later
                            // attempts reuse the same object with Connect.
                            cli = new TcpClient(adres, Parametry.TransmisjaDefaultPort);
                        }
                        else
                        {
                            cli.Connect(adres, Parametry.TransmisjaDefaultPort);
                        }

                    }
                    catch
                    {
                        // A failed connect counts as one attempt; DoEvents lets the timer's Tick
                        // run before the next try.
                        i++;
                        System.Windows.Forms.Application.DoEvents();
                        continue;
                    }
                    strm = cli.GetStream();
                    int read = 0;
                    //Odebranie pliku
                    int SizeBlock, SizeFile;
                    SizeBlock = 1024 * 8;
                    Byte[] Dane = new Byte[SizeBlock];
                    SizeFile = 0;
                    while (i < Parametry.TransmisjaTimeout)
                    {
                        try
                        {
                            int nbytes = 0;

                            // CzytajNaglowek fills RecData and returns a byte count. 0 is treated
                            // as a broken connection, 256 as a full header, and any other count
                            // reads again without counting an attempt.
                            nbytes = Common.CzytajNaglowek(strm, RecData);
                            if (nbytes == 0)
                            {
                                throw new Exception();
                            }
                            if (nbytes == 256)
                            {
                                try
                                {
                                    // Header bytes 15 to 33 (19 ASCII characters) are parsed as a
                                    // date and passed to UstawCzas. A date that cannot be parsed
                                    // is ignored, and the header is still accepted.
                                    new Common().UstawCzas(DateTime.Parse(Encoding.ASCII.GetString(RecData, 15, 19)));
                                }
                                catch
                                {
                                }
                                break;
                            }
                        }
                        catch
                        {
                            // On a header failure the connection is dropped and, after one second,
                            // a new client connects; if that connect throws, the outer catch ends
                            // the whole transfer.
                            strm.Flush();
                            strm.Close();
                            cli.Close();
                            System.Threading.Thread.Sleep(1000);
                            cli = new TcpClient();
                            cli.Connect(adres, Parametry.TransmisjaDefaultPort);
                            strm = cli.GetStream();
                            i++;

                        }
                    }
                    // Header attempts ran out: a plain Exception goes to the outer catch, which
                    // puts its default message into TrError and deletes the file.
                    if (i == Parametry.TransmisjaTimeout)
                    {
                        throw new Exception();
                    }
                    // The first 15 characters must read PC_SENDING_DATA; any other header closes
                    // everything and returns false with TrError unchanged. A header that trims to
                    // fewer than 15 characters makes Substring throw, and the outer catch handles
                    // it.
                    if (Encoding.ASCII.GetString(RecData, 0, 256).TrimEnd(' ').Substring(0, 15) != "PC_SENDING_DATA")
                    {
                        try
                        {
                            store.Close();
                        }
                        catch
                        {
                        }
                        try
                        {
                            strm.Close();
                        }
                        catch
                        {
                        }
                        try
                        {
                            cli.Close();
                        }
                        catch
                        {
                        }
                        return false;
                    }
                    while (true)
                    {
                        try
                        {
                            // Reads up to 8 KB at a time; 0 bytes means the PC closed the
                            // connection, which marks the end of the file.
                            read = strm.Read(Dane, 0, SizeBlock);
                            store.Write(Dane, 0, read);
                            SizeFile += read;
                            // Progress is shown in whole kilobytes by integer division, so 20 000
                            // bytes shows as 19 KB.
                            PanelT.label_transmisja.Text = "Pobieranie: " + (SizeFile / 1024).ToString() + " KB";
                            PanelT.label_transmisja.Refresh();
                            SystemIdleTimerReset();
                            if (read == 0)
                            {
                                // TransmisjaTimeout + 2 ends the outer loop and keeps i away from
                                // the value TransmisjaTimeout + 1, which is checked below as a
                                // timeout.
                                i = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }
                        catch
                        {
                            // A read or write error closes the connection and the file, flags
                            // Error for this round and counts one attempt; the outer loop then
                            // tests i again.
                            strm.Close();
                            cli.Close();
                            store.Close();
                            Error = true;
                            System.Threading.Thread.Sleep(1000);
                            i++;
                            break;

                        }
                    }
                }
                // i equal to TransmisjaTimeout + 1 means the attempts ran out, whereas a finished
                // download leaves i at TransmisjaTimeout + 2.
                if (i == Parametry.TransmisjaTimeout + 1)
                {
                    Error = true;
                    TrError = "Przekroczony czas oczekiwania na połączenie";
                }
                // Each close sits in its own try block, so a null or already closed object does
                // not prevent closing the others.
                try
                {
                    strm.Close();
                }
                catch
                {
                }
                try
                {
                    cli.Close();
                }
                catch
                {
                }
                try
                {
                    store.Close();
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                // A timeout, a failed header wait, a failed reconnect or a failed file open ends
                // here: the message becomes TrError and the partial file is deleted.
                Error = true;
                TrError = e.Message;

                try
                {
                    strm.Close();
                }
                catch
                {
                }
                if (cli != null)
                    cli.Close();
                try
                {
                    store.Close();
                }
                catch
                {
                }
                if (IO.File.Exists(NazwaPliku))
                {
                    try
                    {
                        IO.File.Delete(NazwaPliku);
                    }
                    catch
                    {
                    }
                }
            }

            // Any error deletes the target file and returns false.
            if (Error)
            {
                try
                {
                    IO.File.Delete(NazwaPliku);
                }
                catch
                {
                }


                GC.Collect();
                GC.WaitForPendingFinalizers();
                return !Error;
            }

            if (IO.File.Exists(NazwaPliku))
            {
                Error = false;
            }
            // Success path: clears the flag and stops the timer before the caller goes on to swap
            // the file.
            Timeout = false;
            timeout_timer.Enabled = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return !Error;
        }

        /// <summary>
        /// Import_okresy2 can return with the periods connection closed, so it is reopened here;
        /// the _temp.db cleanup matches the goods import.
        /// </summary>
        private void buttonImportOkresy_Click(object sender, EventArgs e)
        {
            label_info.Text = "";
            Import_okresy2();
            OtwarcieSQL_okresy();
            #region usuwanie pliku _temp.db
            try
            {
                if (IO.File.Exists(Program.ApplicationPath + "\\_temp.db"))
                {
                    IO.File.Delete(Program.ApplicationPath + "\\_temp.db");
                }
            }
            catch
            {
            }
            #endregion
        }
    }
}
