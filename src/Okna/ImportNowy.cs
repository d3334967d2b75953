/*
 * Imports data from a PC onto a handheld and loads it into local SQLite databases. The data comes
 * either over TCP (ActiveSync mode) or through the TransmisjaPendrive dialog. Four panels sit at
 * the same spot: a menu, a product-database and weekly-periods page, an orders page and an extra
 * min/max/opt quantities page. Each import handler picks a transfer mode, fetches a file, and then
 * does one of two things. It either swaps the downloaded database file into place, closing and
 * reopening the shared Program connections around the swap, or it copies rows from the downloaded
 * file into Program.SqlConnZamowienia. The Timeout flag is shared between the TCP download loop
 * and the Tick handler of timeout_timer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data.SQLite;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Ionic.Zip;

namespace PriceChecker.Okna
{
    /// <summary>
    /// Keeps no imported data itself. Every import writes through Program's static paths and
    /// connections, so closing or reopening a connection here affects every other screen that uses
    /// it.
    /// </summary>
    public class ImportNowy : Form
    {
        /// <summary>
        /// Status text put on the transfer panel before the host lookup in GetFileFromPCNormal.
        /// GetFileFromPC uses the same literal inline.
        /// </summary>
        private string t1 = "Przygotowywanie do transmisji...";
        /// <summary>
        /// Windows CE API that resets the system idle timer. It is called once per received block
        /// in GetFileFromPC and once per imported order, so a long transfer or import keeps the
        /// device awake.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        static extern void SystemIdleTimerReset();
        /// <summary>
        /// Transfer status overlay, created with the form. Load adds it to Controls at (0,100)
        /// hidden, and each download shows it and each caller hides it again.
        /// </summary>
        private PanTran PanelT = new PanTran();
        /// <summary>
        /// Set by timeout_Tick and cleared at the start of each download. It is checked once per
        /// pass of the outer connection loop, and when it is true that pass throws a timeout
        /// exception.
        /// </summary>
        private bool Timeout;
        private bool Pending;
        /// <summary>
        /// Windows Forms timer, so Tick runs on the UI thread. It can only fire while messages are
        /// pumped, which the download loop does through Application.DoEvents after each failed
        /// connection attempt.
        /// </summary>
        private System.Windows.Forms.Timer timeout_timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// The designer lays the four panels side by side across a 1194-pixel-wide client area. The
        /// constructor shrinks the form to 240x320 and stacks the panels at the origin, so the page
        /// shown is chosen purely by Visible and BringToFront.
        /// </summary>
        public ImportNowy()
        {
            InitializeComponent();

            Size = new Size(240, 320);

            okno.Full(this);
            okno.CheckMC3000(this);

            Point p = new Point(0, 0);
            // A chained assignment, so all three sub-pages get the same point (0,0) and fully
            // cover one another and the menu panel.
            this.panelMinMaxOpt.Location = this.panelZamowienia.Location = this.panelBazaTowarowa.Location = p;
            this.panel1.Visible = true;
            this.panel1.Location = p;

            // Hides the three sub-pages, so the menu in panel1 is what the user sees first.
            UkryjPanele();
        }

        /// <summary>
        /// Hides every sub-page together. Showing a page elsewhere only sets Visible on that one
        /// panel, so this method is the way back to a clean state.
        /// </summary>
        private void UkryjPanele()
        {
           
            this.panelMinMaxOpt.Visible = this.panelBazaTowarowa.Visible = panelZamowienia.Visible = false;
        }

        /// <summary>
        /// One-shot handler that raises Timeout and stops the timer. The interval is
        /// TransmisjaTimeout seconds, so a setting of 30 fires once after 30000 ms of the download
        /// in GetFileFromPC.
        /// </summary>
        private void timeout_Tick(object sender, EventArgs e)
        {
            Timeout = true;
            timeout_timer.Enabled = false;
        }

        /// <summary>
        /// Hides both import buttons and starts the product import straight away.
        /// button_import_Click ignores its sender and arguments, so passing nulls is enough.
        /// </summary>
        private void buttonBazaTowarowa_Click(object sender, EventArgs e)
        {
            buttonImportOkresy.Visible = false;
            button_import.Visible = false;
            panelBazaTowarowa.Visible = true;
            panelBazaTowarowa.BringToFront();
            // Runs synchronously: the page stays on screen with its labels updated by Import2
            // until the import finishes.
            button_import_Click(null, null);
            
        }

        /// <summary>
        /// Recounts the extra-quantity rows each time the page opens, so the label reflects any
        /// import or deletion made since the last visit.
        /// </summary>
        private void buttonMinMaxOpt_Click(object sender, EventArgs e)
        {
            labelIlosciDodatkowe.Text = "Ilości dodatkowe:" + new Common().IleIlosciDodatkowe.ToString();
            this.panelMinMaxOpt.Visible = true;
            panelMinMaxOpt.BringToFront();
        }

        /// <summary>
        /// Only shows the orders page; nothing is downloaded until buttonGetDocuments is pressed.
        /// </summary>
        private void buttonZamowienia_Click(object sender, EventArgs e)
        {
            panelZamowienia.Visible = true;
            panelZamowienia.BringToFront();
        }

        /// <summary>
        /// Reuses panelBazaTowarowa for the weekly periods. Only buttonImportOkresy is shown, and
        /// it overlaps button_import (y 205 and 221), so exactly one of the two is visible. Unlike
        /// the product page, the import waits for a button press.
        /// </summary>
        private void buttonOkresyTygodniowe_Click(object sender, EventArgs e)
        {
            buttonImportOkresy.Visible = true;
            button_import.Visible = false;
            panelBazaTowarowa.Visible = true;
            panelBazaTowarowa.BringToFront();
        }



        /// <summary>
        /// Arms the download timer and fills the summary labels from the current databases. The
        /// Tick handler is subscribed here, so it is attached once per form instance.
        /// </summary>
        private void ImportNowy_Load(object sender, EventArgs e)
        {
            labelProgress.Text = "";
            timeout_timer.Interval = Parametry.TransmisjaTimeout * 1000;
            timeout_timer.Tick += new System.EventHandler(this.timeout_Tick);
            string okres = "";
            // Reads the sales-period range from the pliki table of the weeks database. MIN and MAX
            // on an empty table return NULL. Convert.ToDateTime then throws, and the empty catch
            // leaves okres blank, or with only the "od" part if the second query fails.
            SQLiteCommand sql = new SQLiteCommand("", Program.SqlConnOkresyTygodniowe);

            try
            {
                sql.CommandText = "SELECT MIN(okres_start) FROM pliki";
                okres = "\r\nSprzedaż od " + Convert.ToDateTime(sql.ExecuteScalar()).ToString("yyyy-MM-dd");
                sql.CommandText = "SELECT MAX(okres_end) FROM pliki";
                okres += " do " + Convert.ToDateTime(sql.ExecuteScalar()).ToString("yyyy-MM-dd");
            }
            catch
            {
            }
            sql.Dispose();
            // A LastUpdate on 2000-01-01 is treated as "never updated" and shown as dashes instead
            // of a timestamp.
            label_lastupdate.Text = (Parametry.LastUpdate.ToString("yyyy-MM-dd") == "2000-01-01" ? "Aktualizowano: ----" : "Aktualizowano: " + Parametry.LastUpdate.ToString("yyyy-MM-dd HH:mm:ss"));
            // Creates a Common just to read ItemsCount from the product database.
            labelinfoBaza.Text = "Towary: " + new Common().ItemsCount.ToString();

            // The period range is appended only when at least the start date was read, so the
            // label never shows a bare "\r\n".
            if (okres != "")
            {
                labelinfoBaza.Text += okres;
            }
            Pending = false;
            label_info.Text = "";
            // PanelT starts hidden below the page titles. Each download shows it and brings it to
            // the front.
            Controls.Add(PanelT);
            PanelT.Location = new Point(0, 100);
            PanelT.Visible = false;
            okno.CursorHide();
        }

        /// <summary>
        /// Refreshes Program.JestPlanogramSklepu before closing, because a product import may have
        /// changed it. If the check throws, the previous value is kept.
        /// </summary>
        private void pictureBoxExit_Click(object sender, EventArgs e)
        {
            okno.CursorShow();
            try
            {
                Program.JestPlanogramSklepu = new Common().SprawdzCzyJestPlanogramSklepu();
            }
            catch
            {
            }
            okno.CursorHide();
            // Closes the whole form rather than going back to the menu panel.
            Close();
        }

        /// <summary>
        /// Same body as pictureBoxExit_Click. The designer wires the back icons of all three
        /// sub-pages here, so "back" from any page also closes the form and refreshes the planogram
        /// flag.
        /// </summary>
        private void pictureBoxPrev_Click(object sender, EventArgs e)
        {
            okno.CursorShow();
            try
            {
                Program.JestPlanogramSklepu = new Common().SprawdzCzyJestPlanogramSklepu();
            }
            catch
            {
            }
            okno.CursorHide();
            Close();
        }


        /// <summary>
        /// Downloads one file from the PC over TCP into NazwaPliku and returns true on success. A
        /// false result may come with a message in TrError; the caller shows it only when it is
        /// non-empty. Unlike GetFileFromPC, it reports a failed delete of the old file through
        /// TrError, never arms timeout_timer and does not reset the idle timer per block. The
        /// connection loop is therefore bounded by the retry counter.
        /// </summary>
        private bool GetFileFromPCNormal(string NazwaPliku, ref string TrError)
        {

            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            Cursor.Show();
            PanelT.progressBar1.Visible = false;
            PanelT.label_import.Visible = false;

            PanelT.label_transmisja.Text = t1;
            PanelT.label_transmisja.Visible = true;
            PanelT.Show();
            PanelT.BringToFront();
            PanelT.progressBar1.Value = 0;
            PanelT.Refresh();
            // In USB mode the default host name is resolved by DNS. Otherwise the user-entered
            // address in TransmisjaUserHost is used as is.
            string hostName = Parametry.TransmisjaDefaultHost;
            IPHostEntry hostEntry;
            Byte[] recvBytes = new Byte[256];

            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    // A DNS failure is shown in its own message box and returns false with TrError
                    // untouched, so the caller adds no second message.
                    hostEntry = Dns.GetHostEntry(hostName);
                }
                else
                {
                    hostEntry = null;
                }
            }
            catch (Exception e)
            {
                new MessageBoxEx().Show(e.Message);
                return false;
            }

            //próbuj usunąc plik docelowy
            if (File.Exists(NazwaPliku))
            {
                try
                {
                    File.Delete(NazwaPliku);
                }
                catch (Exception e)
                {
                    TrError = e.Message;
                    return false;
                }
            }

            bool errors = false;
            PanelT.label_transmisja.Text = "Oczekuję na dane...";
            PanelT.label_transmisja.Refresh();

            // One counter bounds both connection attempts and header retries. A copy error
            // increases it too, and a finished copy sets it past the loop limit.
            int retryes = 0;
            System.IO.Stream stream = null;
            TcpClient tcpClient = null;
            NetworkStream networkStream = null;
            string host = "";

            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    // Takes only the first resolved address. If the list is empty the exception is
                    // swallowed and host stays empty, which is rejected just below.
                    host = hostEntry.AddressList[0].ToString();
                }
                else
                {
                    host = Parametry.TransmisjaUserHost;
                }
            }
            catch
            {
            }
            if (host == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }

            // Cleared here but not armed; only GetFileFromPC enables the timer.
            Timeout = false;
            try
            {
                // FileMode.Create truncates or creates the target before any connection exists, so
                // a download that fails later still leaves a file to clean up. The error paths
                // below delete it.
                stream = System.IO.File.Open(NazwaPliku, FileMode.Create);

                // With TransmisjaTimeout = 10, up to 11 connection attempts are allowed (retryes
                // 0..10). Success sets retryes to 12 and ends the loop. Exhausting the attempts
                // leaves retryes at exactly 11, which the timeout check after the loop recognises.
                while (retryes < Parametry.TransmisjaTimeout + 1)
                {
                    // Reset each pass, so only the last pass decides the result when the loop ends
                    // normally.
                    errors = false;

                    if (Timeout)
                    {
                        throw new System.Exception("Przekroczony czas oczekiwania na połączenie");
                    }

                    try
                    {
                        // The first attempt builds an already-connected client. Later passes reuse
                        // the existing object and call Connect on it.
                        if (tcpClient == null)
                        {
                            tcpClient = new TcpClient(host, Parametry.TransmisjaDefaultPort);
                        }
                        else
                        {
                            tcpClient.Connect(host, Parametry.TransmisjaDefaultPort);
                        }
                    }
                    catch
                    {
                        // A failed connection attempt costs one retry and pumps messages, so a due
                        // timer Tick and screen repaints can run before the next attempt.
                        retryes++;
                        Application.DoEvents();
                        continue;
                    }

                    networkStream = tcpClient.GetStream();

                    int bytes = 0;
                    // Data is copied in 8 KB blocks. This buffer is separate from the 256-byte
                    // header buffer recvBytes.
                    int blockSize = 8192;
                    byte[] bigBytes = new byte[blockSize];
                    int fileSize = 0;
                    //czekaj na odpowiedź
                    while (retryes < Parametry.TransmisjaTimeout)
                    {
                        try
                        {
                            int rec = 0;
                            // Common.CzytajNaglowek fills recvBytes from the stream and returns
                            // the count read. Zero is treated as a broken connection and sent to
                            // the reconnect path. Any other count below 256 simply reads again
                            // without using a retry.
                            rec = Common.CzytajNaglowek(networkStream, recvBytes);
                            if (rec == 0)
                                throw new System.Exception();
                            // Only a complete 256-byte header ends the wait.
                            if (rec == 256)
                            {
                                try
                                {
                                    Common c = new Common();
                                    // The header also carries a time: 19 ASCII characters starting
                                    // at offset 15, right after the 15-character marker. The
                                    // device clock is set from it, and a text that fails to parse
                                    // is ignored without affecting the download.
                                    c.UstawCzas(DateTime.Parse(Encoding.ASCII.GetString(recvBytes, 15, 19)));
                                }
                                catch
                                {
                                }

                                break;
                            }
                        }
                        catch
                        {
                            // On a header failure the connection is torn down, the code waits one
                            // second, reconnects with a fresh client and counts a retry. An
                            // exception from this reconnect is not caught here; it reaches the
                            // outer catch and ends the download with its message.
                            networkStream.Flush();
                            networkStream.Close();
                            tcpClient.Close();
                            Thread.Sleep(1000);
                            tcpClient = new TcpClient();
                            tcpClient.Connect(host, Parametry.TransmisjaDefaultPort);
                            networkStream = tcpClient.GetStream();
                            retryes++;
                        }
                    }

                    // Header retries used up. The plain Exception carries only the runtime's
                    // default message, which the outer catch copies into TrError.
                    if (retryes == Parametry.TransmisjaTimeout)
                    {
                        throw new System.Exception();
                    }

                    // The header must begin with the 15-character PC_SENDING_DATA marker. Any
                    // other reply closes everything and returns false without setting TrError, so
                    // the caller shows no message.
                    if (Encoding.ASCII.GetString(recvBytes, 0, 256).TrimEnd(' ').Substring(0, 15) != "PC_SENDING_DATA")
                    {
                        try
                        {
                            stream.Close();
                        }
                        catch
                        {
                        }
                        try
                        {
                            networkStream.Close();
                        }
                        catch
                        {
                        }
                        try
                        {
                            tcpClient.Close();
                        }
                        catch
                        {
                        }
                        return false;
                    }

                    // Copies until Read returns 0, which happens when the PC closes the
                    // connection. The final write of zero bytes does nothing. Setting retryes to
                    // TransmisjaTimeout + 2 ends the outer loop while staying clear of the timeout
                    // value checked below.
                    while (true)
                    {
                        try
                        {
                            bytes = networkStream.Read(bigBytes, 0, blockSize);
                            stream.Write(bigBytes, 0, bytes);
                            fileSize += bytes;
                            // Integer division rounds the shown size down: 20000 bytes received
                            // displays as 19 KB.
                            PanelT.label_transmisja.Text = "Pobieranie: " + (fileSize / 1024) + " KB";
                            PanelT.label_transmisja.Refresh();
                            if (bytes == 0)
                            {
                                retryes = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }
                        catch
                        {
                            // A read or write error closes the connection and the output file,
                            // marks the pass failed and counts a retry. The outer loop then
                            // decides whether another pass runs.
                            networkStream.Close();
                            tcpClient.Close();
                            stream.Close();
                            errors = true;
                            Thread.Sleep(1000);
                            retryes++;
                            break;
                        }
                    }
                }

                // Reached only when connection attempts alone used up the loop. It turns that into
                // an explicit timeout error instead of a silent false.
                if (retryes == Parametry.TransmisjaTimeout + 1)
                {
                    errors = true;
                    TrError = "Przekroczony czas oczekiwania na połączenie";
                }
                // Each close sits in its own try, because any of the three objects may still be
                // null or already closed, depending on which path ended the loop.
                try
                {
                    networkStream.Close();
                }
                catch
                {
                }
                try
                {
                    tcpClient.Close();
                }
                catch
                {
                }
                try
                {
                    stream.Close();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                errors = true;
                TrError = ex.Message;
                try
                {
                    networkStream.Close();
                }
                catch
                {
                }
                if (tcpClient != null)
                    tcpClient.Close();
                try
                {
                    stream.Close();
                }
                catch
                {
                }
                if (File.Exists(NazwaPliku))
                {
                    try
                    {
                        File.Delete(NazwaPliku);
                    }
                    catch
                    {
                    }
                }
            }

            // On failure the target file is deleted once more, which covers the copy-error path
            // where only the stream was closed. A full garbage collection and finalizer wait then
            // run before returning false.
            if (errors)
            {
                try
                {
                    File.Delete(NazwaPliku);
                }
                catch
                {
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                return !errors;
            }

            // Reached only when errors is false, so the result is always true here. The collection
            // runs on this path as well.
            if (File.Exists(NazwaPliku))
                errors = false;

            Timeout = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return !errors;
        }
        /// <summary>
        /// Same protocol and retry rules as GetFileFromPCNormal. Here timeout_timer is armed for
        /// TransmisjaTimeout seconds, the idle timer is reset per block, and a failed delete of the
        /// old file returns false with no TrError. The timer is switched off only on the success
        /// path at the end.
        /// </summary>
        private bool GetFileFromPC(string NazwaPliku, ref string TrError)
        {

            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            Cursor.Show();
            PanelT.progressBar1.Visible = false;
            PanelT.label_import.Visible = false;

            PanelT.label_transmisja.Text = "Przygotowywanie do transmisji...";
            PanelT.label_transmisja.Visible = true;
            PanelT.Show();
            PanelT.BringToFront();
            PanelT.progressBar1.Value = 0; PanelT.Refresh();
            string hostName = Parametry.TransmisjaDefaultHost;

            IPHostEntry hostEntry;
            Byte[] recvBytes = new Byte[256];

            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    hostEntry = Dns.GetHostEntry(hostName);
                }
                else
                {
                    hostEntry = null;
                }
            }
            catch (Exception e)
            {
                new MessageBoxEx().Show(e.Message);
                return false;
            }

            //próbuj usunąc plik docelowy
            if (File.Exists(NazwaPliku))
            {
                try
                {
                    File.Delete(NazwaPliku);
                }
                catch
                {
                    return false;
                }
            }

            bool errors = false;
            PanelT.label_transmisja.Text = "Oczekuję na dane...";
            PanelT.label_transmisja.Refresh();

            int retryes = 0;
            System.IO.Stream stream = null;
            TcpClient tcpClient = null;
            NetworkStream networkStream = null;

            string host = "";
            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    host = hostEntry.AddressList[0].ToString();
                }
                else
                {
                    host = Parametry.TransmisjaUserHost;
                }
            }
            catch
            {
            }
            if (host == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }

            Timeout = false;
            // The interval is set again here, so a change to TransmisjaTimeout made after Load
            // takes effect on the next download.
            timeout_timer.Interval = Parametry.TransmisjaTimeout * 1000;
            // From here on, a Tick after TransmisjaTimeout seconds makes the next pass of the
            // outer loop throw the timeout message.
            timeout_timer.Enabled = true;
            try
            {
                stream = System.IO.File.Open(NazwaPliku, FileMode.Create);

                // Same bounds as the other download: with TransmisjaTimeout = 10, eleven
                // connection attempts are allowed, and success sets retryes to 12.
                while (retryes < Parametry.TransmisjaTimeout + 1)
                {
                    errors = false;

                    if (Timeout)
                    {
                        throw new System.Exception("Przekroczony czas oczekiwania na połączenie");
                    }

                    try
                    {
                        if (tcpClient == null)
                        {
                            tcpClient = new TcpClient(host, Parametry.TransmisjaDefaultPort);
                        }
                        else
                        {
                            tcpClient.Connect(host, Parametry.TransmisjaDefaultPort);
                        }
                    }
                    catch
                    {
                        retryes++;
                        Application.DoEvents();
                        continue;
                    }

                    networkStream = tcpClient.GetStream();

                    int bytes = 0;
                    int blockSize = 8192;
                    byte[] bigBytes = new byte[blockSize];
                    int fileSize = 0;
                    //czekaj na odpowiedź
                    while (retryes < Parametry.TransmisjaTimeout)
                    {
                        try
                        {
                            int rec = 0;
                            rec = Common.CzytajNaglowek(networkStream, recvBytes);
                            if (rec == 0)
                                throw new System.Exception();
                            if (rec == 256)
                            {
                                try
                                {
                                    Common c = new Common();
                                    // Header layout as in GetFileFromPCNormal: a 15-character
                                    // marker, then a 19-character time used to set the device
                                    // clock.
                                    c.UstawCzas(DateTime.Parse(Encoding.ASCII.GetString(recvBytes, 15, 19)));
                                }
                                catch
                                {
                                }
                                break;
                            }
                        }
                        catch
                        {
                            networkStream.Flush();
                            networkStream.Close();
                            tcpClient.Close();
                            Thread.Sleep(1000);
                            tcpClient = new TcpClient();
                            tcpClient.Connect(host, Parametry.TransmisjaDefaultPort);
                            networkStream = tcpClient.GetStream();
                            retryes++;
                        }
                    }

                    if (retryes == Parametry.TransmisjaTimeout)
                    {
                        throw new System.Exception();
                    }

                    // A reply without the marker closes everything and returns false with TrError
                    // unchanged.
                    if (Encoding.ASCII.GetString(recvBytes, 0, 256).TrimEnd(' ').Substring(0, 15) != "PC_SENDING_DATA")
                    {

                        try
                        {
                            stream.Close();
                        }
                        catch
                        {
                        }
                        try
                        {
                            networkStream.Close();
                        }
                        catch
                        {
                        }
                        try
                        {
                            tcpClient.Close();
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
                            bytes = networkStream.Read(bigBytes, 0, blockSize);
                            stream.Write(bigBytes, 0, bytes);
                            fileSize += bytes;
                            PanelT.label_transmisja.Text = "Pobieranie: " + (fileSize / 1024) + " KB";
                            PanelT.label_transmisja.Refresh();
                            // Called once per 8 KB block, so a long download keeps the device from
                            // idling into suspend.
                            SystemIdleTimerReset();
                            if (bytes == 0)
                            {
                                // Marks a finished transfer. TransmisjaTimeout + 2 can never equal
                                // the timeout value tested after the loop.
                                retryes = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }
                        catch
                        {
                            networkStream.Close();
                            tcpClient.Close();
                            stream.Close();
                            errors = true;
                            Thread.Sleep(1000);
                            retryes++;
                            break;
                        }
                    }
                }

                // Only exhausted connection attempts produce this message. The timer-driven
                // timeout arrives through the exception path instead.
                if (retryes == Parametry.TransmisjaTimeout + 1)
                {
                    errors = true;
                    TrError = "Przekroczony czas oczekiwania na połączenie";
                }
                try
                {
                    networkStream.Close();
                }
                catch
                {
                }
                try
                {
                    tcpClient.Close();
                }
                catch
                {
                }
                try
                {
                    stream.Close();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                errors = true;
                TrError = ex.Message;
                try
                {
                    networkStream.Close();
                }
                catch
                {
                }
                if (tcpClient != null)
                    tcpClient.Close();
                try
                {
                    stream.Close();
                }
                catch
                {
                }
                if (File.Exists(NazwaPliku))
                {
                    try
                    {
                        File.Delete(NazwaPliku);
                    }
                    catch
                    {
                    }
                }
            }

            if (errors)
            {
                try
                {
                    File.Delete(NazwaPliku);
                }
                catch
                {
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                return !errors;
            }

            if (File.Exists(NazwaPliku))
            {
                errors = false;
            }
            // The timer is stopped only on success.
            Timeout = false;
            timeout_timer.Enabled = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return !errors;
        }

        /// <summary>
        /// Downloads do_kolektora.db and merges its orders into Program.SqlConnZamowienia. Each
        /// source order is either inserted with its positions, left alone, or given a new
        /// realization date when it already exists locally. Counts of added and changed orders are
        /// reported at the end.
        /// </summary>
        private void buttonGetDocuments_Click(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            bool ModeResult = false;
            string errormessage_m = "";
            //transmisja
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            // "Pytaj" means ask the user each time. WybierzTryb returns the chosen mode in its
            // tryb field.
            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb w = new WybierzTryb();
                w.ShowDialog();
                tryb = w.tryb;
            }

            if (tryb == enumTrybTransmisji.ActiveSync)
            {
                // Common.UstawActiveSync runs before every ActiveSync download in this form.
                new Common().UstawActiveSync();

                // Recreated at (0,20) only if it has been nulled; the instance made with the form
                // is otherwise reused.
                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    this.Controls.Add(PanelT);
                    PanelT.Location = new Point(0, 20);
                }
                // With Program.NoTransmission the download is skipped and whatever do_kolektora.db
                // is already in the application folder gets imported.
                if (!Program.NoTransmission)
                {
                    try
                    {
                        ModeResult = GetFileFromPCNormal(Program.ApplicationPath + "\\do_kolektora.db", ref errormessage_m);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    ModeResult = true;
                }
                PanelT.Hide();
            }
            // The pendrive dialog copies the file to the same path and reports success and error
            // text through result and trError.
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tp = new TransmisjaPendrive(Program.ApplicationPath + "\\do_kolektora.db", true);
                tp.ShowDialog();
                ModeResult = tp.result;
                errormessage_m = tp.trError;
            }

            Pending = false;
            okno.CursorHide();
            // An empty error text means the failure was already shown, or the marker check failed,
            // so no extra box appears.
            if (!ModeResult)
            {
                if (errormessage_m != "")
                {
                    new MessageBoxEx().Show(errormessage_m);
                }
                return;
            }

            SQLiteConnection conn = null;
            int added = 0;
            int updated = 0;
            int licznik = 1;
            try
            {
                // The downloaded file is opened as a separate read connection. Writes all go to
                // the shared orders connection.
                conn = new SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\do_kolektora.db;");
                conn.Open();
                labelProgress.Visible = true;
                SQLiteCommand cmd = new SQLiteCommand("", conn);

                // With a retention of N days, only orders whose data_end falls on or after
                // midnight N days ago are imported. For example, 7 keeps orders ending within the
                // last week; 0 or less imports all of them.
                if (Parametry.PrzechowujDokumentyDni > 0)
                {
                    DateTime min = DateTime.Now;
                    min = min.AddDays(-Parametry.PrzechowujDokumentyDni).Date;

                    cmd.CommandText = "SELECT IdDok FROM dokumenty WHERE data_end>=@data";
                    cmd.Parameters.AddWithValue("@data", min);
                }
                else
                    cmd.CommandText = "SELECT IdDok FROM dokumenty";

                // Collects the ids of the source orders first, so the loop reads each order by id
                // from the downloaded file.
                List<int> ListaIDokument = new Jalvezo.JalvezoSQLite().FillListOfInt32(cmd, 0);
                SQLiteCommand cmd1 = new SQLiteCommand("", Program.SqlConnZamowienia);
                okno.CursorShow();
                foreach (int id in ListaIDokument)
                {
                    SystemIdleTimerReset();
                    labelProgress.Text = "Przetwarzanie " + licznik.ToString() + "/" + ListaIDokument.Count.ToString(); labelProgress.Refresh();
                    licznik++;

                    ClassDokument czytany = new ClassDokument();

                    ClassDokument dodajemy = new ClassDokument();
                    czytany.Wczytaj(id, conn);
                    bool istnieje = false;
                    // An order counts as already present when a local one has the same creation
                    // date, type and description; ids are not compared.
                    istnieje = new Common().DokumentIstniejeNowy(czytany.DataUtworzenia, (enumTypZamowienia)czytany.Typ, czytany.Opis);

                    // With the warning option on, an existing order whose total quantity differs
                    // from the incoming one triggers a Yes/No question. Yes deletes the local copy
                    // and lets the code below insert the incoming one as new.
                    if (Parametry.OstrzegajZmienioneZamowienia)
                    {
                        if (istnieje)
                        {
                            //sprawdź czy dokument jest zmieniony
                            int id1 = new Common().DokumentIstniejeNowyInt(czytany.DataUtworzenia, czytany.TypEnum, czytany.Opis);
                            dodajemy.Wczytaj(id1, Program.SqlConnZamowienia);

                            // SumaIlosciTemp computes the incoming total from the downloaded file.
                            // dodajemy holds the local copy loaded by id just above.
                            if (czytany.SumaIlosciTemp(conn) != dodajemy.SumaIlosci)
                            {
                                if (new MessageBoxEx().Show(czytany.Opis + "\nTen dokument już istnieje.\nCzy zastąpić go dokumentem z kolektora?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    new Common().UsunDokument(id1);
                                    istnieje = false;
                                }
                            }
                        }
                    }

                    if (!istnieje)
                    {
                        #region dodaj do bazy
                        try
                        {
                            // BEGIN runs on every new order. Once a transaction is open, SQLite
                            // rejects the nested BEGIN and the error is swallowed, so all inserts
                            // share one transaction until COMMIT after the loop.
                            cmd1.CommandText = "BEGIN";
                            cmd1.ExecuteNonQuery();
                        }
                        catch
                        { }

                        // The unconditional OR on the next line sets bit 2 in every case. So a
                        // Flaga of 8 becomes 10 and 0 becomes 2, whether or not bit 8 was set.
                        if ((czytany.Flaga & 8) == 8)
                        {
                            //przenieś flagę
                            czytany.Flaga |= 2;
                        }
                        czytany.Flaga |= 2;

                        dodajemy = new ClassDokument();
                        cmd1.CommandText = "INSERT INTO dokumenty (data_start,data_end,opis,typ,flaga) VALUES (@data_start,@data_end,@opis,@typ,@flaga)";
                        cmd1.Parameters.AddWithValue("@data_start", czytany.DataUtworzenia);
                        cmd1.Parameters.AddWithValue("@data_end", czytany.DataRealizacji);
                        cmd1.Parameters.AddWithValue("@opis", czytany.Opis);
                        cmd1.Parameters.AddWithValue("@typ", czytany.Typ);
                        cmd1.Parameters.AddWithValue("@flaga", czytany.Flaga);
                        try
                        {
                            cmd1.ExecuteNonQuery();
                            cmd1.Parameters.Clear();
                            // last_insert_rowid returns the id of the header row just inserted on
                            // this connection. It becomes the IdDok of every position copied
                            // below.
                            cmd1.CommandText = "SELECt last_insert_rowid()";
                            dodajemy.IdDok = Convert.ToInt32(cmd1.ExecuteScalar());
                            dodajemy.DataUtworzenia = czytany.DataUtworzenia;
                            dodajemy.DataRealizacji = czytany.DataRealizacji;
                            dodajemy.Opis = czytany.Opis;
                            dodajemy.Typ = czytany.Typ;
                        }
                        catch (Exception)
                        {
                        }
                        // Positions are read from the downloaded file by the source order's own
                        // id, which differs from the new local id in dodajemy.IdDok.
                        DataTable t = new Jalvezo.JalvezoSQLite().FillDataTableSQL(conn, "SELECT     * FROM    pozycje WHERE idDok=" + czytany.IdDok.ToString());

                        cmd1.CommandText = "INSERT INTO pozycje(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cn,cb,dvl,infod) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cn,@cb,@dvl,@infod)";
                        for (int i = 0; i < t.Rows.Count; i++)
                        {
                            ClassItem item = new ClassItem();
                            item.EAN = t.Rows[i]["ean"].ToString();
                            item.Nazwa = t.Rows[i]["nazwa"].ToString();
                            item.ITM8 = t.Rows[i]["itmdostawy"].ToString();
                            // Parameters are added fresh for each position and cleared after each
                            // insert. Without the Clear, AddWithValue would pile up duplicate
                            // names.
                            cmd1.Parameters.AddWithValue("@IdDok", dodajemy.IdDok);
                            cmd1.Parameters.AddWithValue("@ean", item.EAN);
                            cmd1.Parameters.AddWithValue("@nazwa", item.Nazwa);
                            cmd1.Parameters.AddWithValue("@ilecoli", Convert.ToInt32(t.Rows[i]["ilecoli"]));
                            cmd1.Parameters.AddWithValue("@ilewcoli", Convert.ToInt32(t.Rows[i]["ilewcoli"]));
                            // The stored quantity is cartons times units per carton: ilecoli 3 and
                            // ilewcoli 12 give ilosc 36. minilosc is always written as 1.
                            cmd1.Parameters.AddWithValue("@ilosc", Convert.ToInt32(t.Rows[i]["ilecoli"]) * Convert.ToInt32(t.Rows[i]["ilewcoli"]));
                            cmd1.Parameters.AddWithValue("@minilosc", 1);
                            cmd1.Parameters.AddWithValue("@itmdostawy", t.Rows[i]["itmdostawy"].ToString());

                            // Reading a column that the downloaded table lacks throws, so cn, cb
                            // and dvl fall back to 0 when an older file has no such column.
                            try
                            {
                                cmd1.Parameters.AddWithValue("@cn", t.Rows[i]["cn"]);
                            }
                            catch
                            {
                                cmd1.Parameters.AddWithValue("@cn", 0.00M);
                            }

                            try
                            {
                                cmd1.Parameters.AddWithValue("@cb", t.Rows[i]["cb"]);
                            }
                            catch
                            {
                                cmd1.Parameters.AddWithValue("@cb", 0.00M);
                            }

                            try
                            {
                                cmd1.Parameters.AddWithValue("@dvl", t.Rows[i]["dvl"]);
                            }
                            catch
                            {
                                cmd1.Parameters.AddWithValue("@dvl", 0);
                            }

                            cmd1.Parameters.AddWithValue("@infod", t.Rows[i]["infod"].ToString());
                            cmd1.ExecuteNonQuery();
                            cmd1.Parameters.Clear();
                        }
                        cmd1.Parameters.Clear();
                        // Counts one order per header insert, whether or not any positions
                        // followed.
                        added++;
                        #endregion
                    }
                    else
                    {
                        //zwiększ zmienioną datę realizacji zamówienia
                        ClassDokument klient = new ClassDokument();
                        klient.Wczytaj(czytany.DataUtworzenia, (enumTypZamowienia)czytany.Typ, czytany.Opis);
                        if (klient.DataRealizacji != czytany.DataRealizacji)
                        {
                            new Common().DokumentIstniejacyZmienDate(czytany.DataUtworzenia, czytany.DataRealizacji, (enumTypZamowienia)czytany.Typ, czytany.Opis);
                            updated++;
                        }
                    }
                }
                cmd1.Parameters.Clear();

                try
                {
                    // Commits the single transaction opened by the first BEGIN. If no order was
                    // new, no transaction is open, and the resulting error is ignored.
                    cmd1.CommandText = "COMMIT";
                    cmd1.ExecuteNonQuery();
                }
                catch
                { }
                // VACUUM runs after the commit, because SQLite refuses it inside a transaction. An
                // error here goes to the catch below.
                cmd1.CommandText = "VACUUM";
                cmd1.ExecuteNonQuery();
                conn.Close();
                conn.Dispose();



            }
            catch (Exception ex)
            {
                // Rolls back whatever part of the merge was still uncommitted on the orders
                // connection, then closes the downloaded file's connection.
                new Jalvezo.JalvezoSQLite().ExecuteSql("ROLLBACK", Program.SqlConnZamowienia);
                try
                {
                    if (conn != null)
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                }
                catch
                { }
                okno.CursorHide();
                new MessageBoxEx().Show(ex.Message);
            }

            okno.CursorHide();
            labelProgress.Visible = false;
            // When both counts are non-zero a single combined box is shown; otherwise one box for
            // whichever count is non-zero. Nothing is shown when both are zero.
            if (added > 0 || updated > 0)
            {
                if (added > 0 && updated > 0)
                {
                    MessageBox.Show("Dodane dokumenty:" + added.ToString() + "\nZmienione dokumenty:" + updated.ToString());
                }
                else
                {
                    if (added > 0) new MessageBoxEx().Show("Dodane dokumenty:" + added.ToString());
                    if (updated > 0) new MessageBoxEx().Show("Zmienione dokumenty:" + updated.ToString());

                }
            }
        }
        /// <summary>
        /// Deletes every order and every position from the orders database after confirmation. It
        /// does nothing when there are no orders.
        /// </summary>
        private void linkLabelDeleteDocs_Click(object sender, EventArgs e)
        {
            if (new Common().IleDokumenty() == 0) return;

            if (new MessageBoxEx().Show("Czy na pewno usunąć wszystkie dokumenty?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            okno.CursorShow();
            cmd.CommandText = "Delete from dokumenty";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "Delete from pozycje";
            cmd.ExecuteNonQuery();
            try
            {
                // COMMIT succeeds only if a transaction happens to be open on this shared
                // connection. Otherwise the error is ignored and the deletes have already taken
                // effect on their own.
                cmd.CommandText = "COMMIT";
                cmd.ExecuteNonQuery();
            }
            catch
            { }
            try
            {
                cmd.CommandText = "VACUUM";
                cmd.ExecuteNonQuery();
            }
            catch
            { }
            okno.CursorHide();
            return;
        }

        /// <summary>
        /// Downloads imp_maxminout.db and copies its dodatkowe rows, the min, max and optimal
        /// quantities per EAN, into the orders database. Existing rows are replaced only when the
        /// download has at least one row.
        /// </summary>
        private void buttonPobierzIlosci_Click(object sender, EventArgs e)
        {
            //transmisja
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb w = new WybierzTryb();
                w.ShowDialog();
                tryb = w.tryb;
            }
            bool ModeResult = false;
            string errormessage_m = "";

            // In ActiveSync mode the result is checked inside this branch. Here the transfer panel
            // is hidden and the cursor restored before any error is shown.
            if (tryb == enumTrybTransmisji.ActiveSync)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    this.Controls.Add(PanelT);
                    PanelT.Location = new Point(0, 20);
                }
                try
                {
                    // GetFileFromPCNormal is used here, so no timer-based timeout applies to this
                    // download.
                    ModeResult = GetFileFromPCNormal(Program.ApplicationPath + "\\imp_maxminout.db", ref errormessage_m);
                }
                catch
                {
                }

                PanelT.Hide();
                Pending = false;
                okno.CursorHide();

                if (!ModeResult)
                {
                    if (errormessage_m != "")
                    {
                        new MessageBoxEx().Show(errormessage_m);
                    }
                    return;
                }
            }
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tp = new TransmisjaPendrive(Program.ApplicationPath + "\\imp_maxminout.db", true);
                tp.ShowDialog();
                ModeResult = tp.result;
                errormessage_m = tp.trError;
                if (!ModeResult)
                {
                    if (errormessage_m != "")
                    {
                        new MessageBoxEx().Show(errormessage_m);
                    }
                    return;
                }
            }

            SQLiteConnection conn = null;
            try
            {
                conn = new SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\imp_maxminout.db;");
                conn.Open();

                // All rows are loaded into memory and the downloaded file's connection is closed
                // before any write, so the import below reads only from the DataTable.
                DataTable t = new Jalvezo.JalvezoSQLite().FillDataTableSQL(new SQLiteCommand("SELECT * FROM dodatkowe", conn));

                conn.Close();
                conn.Dispose();

                // An empty download leaves the current extra quantities untouched instead of
                // clearing them.
                if (t.Rows.Count > 0)
                {
                    new Common().UsunDodatkoweWszystkie();
                }

                SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);

                // A single transaction wraps the whole copy. If BEGIN fails because one is already
                // open, the rows join that transaction.
                cmd.CommandText = "BEGIN";
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch
                { }
                cmd.CommandText = "INSERT INTO dodatkowe (ean,ilosc_min,ilosc_max,ilosc_opt,opis,kolor,nazwa) VALUES (@ean,@ilosc_min,@ilosc_max,@ilosc_opt,@opis,@kolor,@nazwa)";
                foreach (DataRow dr in t.Rows)
                {
                    ClassItem i = new ClassItem();
                    i.EAN = dr["ean"].ToString();
                    i.IlosciOpis = dr["opis"].ToString();
                    i.IloscMax = Convert.ToDecimal(dr["ilosc_max"]);
                    i.IloscMin = Convert.ToDecimal(dr["ilosc_min"]);
                    i.IloscOpt = Convert.ToDecimal(dr["ilosc_opt"]);
                    i.Kolor = Convert.ToInt32(dr["kolor"]);
                    i.Nazwa = dr["nazwa"].ToString();
                    // A numeric EAN is stored without leading zeros, for example "0059012" becomes
                    // "59012". A value that does not parse as a long is stored as it came.
                    string ean = i.EAN;
                    try
                    {
                        ean = long.Parse(ean).ToString();
                    }
                    catch
                    {
                    }
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@ean", ean);
                    cmd.Parameters.AddWithValue("@ilosc_min", i.IloscMin);
                    cmd.Parameters.AddWithValue("@ilosc_max", i.IloscMax);
                    cmd.Parameters.AddWithValue("@ilosc_opt", i.IloscOpt);
                    cmd.Parameters.AddWithValue("@opis", i.IlosciOpis);
                    cmd.Parameters.AddWithValue("@kolor", i.Kolor);
                    // Every U+0080 character is removed from the name before storing.
                    cmd.Parameters.AddWithValue("@nazwa", i.Nazwa.Replace('\x80'.ToString(), ""));

                    // A failed insert, such as a duplicate EAN, is retried as an update by EAN.
                    // The insert text is then put back for the remaining rows.
                    try
                    {
                        // A failed insert switches to the update text for this row only. If the
                        // update also fails, the exception ends the import through the catch
                        // below.
                        cmd.ExecuteNonQuery();
                    }
                    catch
                    {
                        cmd.CommandText = "Update dodatkowe SET ilosc_min=@ilosc_min,ilosc_max=@ilosc_max,ilosc_opt=@ilosc_opt,opis=@opis,kolor=@kolor,nazwa=@nazwa WHERE ean=@ean";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "INSERT INTO dodatkowe (ean,ilosc_min,ilosc_max,ilosc_opt,opis,kolor,nazwa) VALUES (@ean,@ilosc_min,@ilosc_max,@ilosc_opt,@opis,@kolor,@nazwa)";
                    }
                }
                // COMMIT errors are ignored, as with BEGIN above.
                cmd.CommandText = "COMMIT";
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch
                { }
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                try
                {
                    if (conn != null)
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                }
                catch
                { }
                // The rollback runs through the shared orders connection, undoing the partial
                // copy, including the earlier deletion of all rows.
                new Jalvezo.JalvezoSQLite().ExecuteSql("ROLLBACK", Program.SqlConnZamowienia);
                new MessageBoxEx().Show(ex.Message);
            }
            // Runs on both success and failure, so the label always shows the count actually
            // stored.
            labelIlosciDodatkowe.Text = "Ilości dodatkowe:" + new Common().IleIlosciDodatkowe.ToString();
        }

        /// <summary>
        /// After the period import, the weeks connection is reopened; this is a no-op if it is
        /// already open. Any leftover _temp.db is also deleted.
        /// </summary>
        private void buttonImportOkresy_Click(object sender, EventArgs e)
        {
            label_info.Text = "";
            Import_okresy2();

            OtwarcieSQL_okresy();
            try
            {
                if (File.Exists(Program.ApplicationPath + "\\_temp.db"))
                    File.Delete(Program.ApplicationPath + "\\_temp.db");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Public, and also called directly by buttonBazaTowarowa_Click. After Import2 it reopens
        /// the product connection and removes a leftover _temp.db.
        /// </summary>
        public void button_import_Click(object sender, EventArgs e)
        {
            label_info.Text = "";
            Import2();

            OtwarcieSQL();
            try
            {
                if (File.Exists(Program.ApplicationPath + "\\_temp.db"))
                    File.Delete(Program.ApplicationPath + "\\_temp.db");
            }
            catch { }

        }

        /// <summary>
        /// Replaces the product database file, Program.SQLLITEFile, with a freshly downloaded one.
        /// It then reloads the update dates, the inventory and delivery-code flags and the labels
        /// from it, and finally saves the parameters.
        /// </summary>
        private void Import2()
        {
            string filename = Program.ApplicationPath + "\\_temp.zip";
            string filenamereal = Program.ApplicationPath + "\\" + Program.SQLLITEFile;

            okno.CursorShow();
            label_info.Text += "Pobieranie danych"; label_info.Refresh();
            bool ModeResult = false;
            string errormessage_m = "";
            //transmisja
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb w = new WybierzTryb();
                w.ShowDialog();
                tryb = w.tryb;
            }
            // The product connection is closed before the transfer so its file can be deleted and
            // replaced. Every failure path below reopens it.
            ZamkniecieSQL();
            if (tryb == enumTrybTransmisji.ActiveSync)
            {
                new Common().UstawActiveSync();

                // In ActiveSync mode the downloaded file is used as received: it is moved into
                // place under _temp.zip's name without extraction.
                ModeResult = GetFileFromPC(filename, ref errormessage_m);
                PanelT.Hide();
                Application.DoEvents();

            }
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tp = new TransmisjaPendrive(filename, true);
                // KasujPliki is set before showing the dialog. The half-second pause follows the
                // dialog's file deletion on the pendrive.
                tp.KasujPliki = true;
                tp.ShowDialog();
                //czekaj na kasowanie plików na pendrive
                Thread.Sleep(500);
                okno.CursorShow();
                try
                {
                    if (File.Exists(filename))
                    {
                        // The archive is extracted into the application folder, with folder paths
                        // flattened and existing files overwritten, and the archive is then
                        // deleted.
                        ZipFile zf = ZipFile.Read(filename);
                        Application.DoEvents();

                        if (File.Exists(filename))
                        {
                            zf.FlattenFoldersOnExtract = true;
                            zf.ExtractAll(Program.ApplicationPath, ExtractExistingFileAction.OverwriteSilently);
                            zf.Dispose();

                            Thread.Sleep(500);
                        }
                        if (File.Exists(filename))
                        {

                            try
                            {
                                File.Delete(filename);
                            }
                            catch
                            { }
                        }
                        // The dialog's own result and error text count only once the archive was
                        // found and extracted.
                        ModeResult = tp.result;
                        errormessage_m = tp.trError;
                    }
                    else
                    {
                        ModeResult = false;
                        // A missing archive is always a failure. The ZIP error text is set only
                        // when the dialog did not close with OK; otherwise the failure is silent.
                        if (tp.DialogResult != DialogResult.OK)
                        {
                            errormessage_m = "Błąd odczytu pliku ZIP";
                        }
                    }

                }
                catch (Exception ex)
                {
                    ModeResult = false;
                    errormessage_m = ex.Message;
                }
                okno.CursorHide();

            }

            Pending = false;

            Cursor.Current = Cursors.Default;
            Application.DoEvents();
            Cursor.Hide();

            // On failure the old product file is still in place, so reopening the connection
            // restores the previous state.
            if (!ModeResult)
            {
                PanelT.Hide();
                Pending = false;
                if (errormessage_m != "")
                {
                    new MessageBoxEx().Show(errormessage_m);
                }
                try
                {
                    OtwarcieSQL();
                }
                catch
                { }
                return;
            }
            // After extraction in either pendrive mode, the file to install is _temp.db in the
            // application folder.
            if (tryb == enumTrybTransmisji.Pendrive)
                filename = Program.ApplicationPath + "\\_temp.db";
            if (tryb == enumTrybTransmisji.Pendrive2)
                filename = Program.ApplicationPath + "\\_temp.db";
            Thread.Sleep(500);
            okno.CursorShow();

            if (File.Exists(filename))
            {
                try
                {
                    // Only a non-empty file replaces the product database: the old file is deleted
                    // and the new one moved into its name before reconnecting. An empty file
                    // leaves the old database in use.
                    FileInfo fi = new FileInfo(filename);
                    if (fi.Length > 0)
                    {
                        Application.DoEvents();
                        Thread.Sleep(500);
                        File.Delete(filenamereal);
                        File.Move(filename, filenamereal);
                        Application.DoEvents();
                        OtwarcieSQL();
                    }
                    else
                    {
                        okno.CursorHide();
                        new MessageBoxEx().Show("Nieprawidłowy plik z bazą towarową");

                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            // Reached whether or not the swap happened. OtwarcieSQL returns at once if the
            // connection is already open.
            OtwarcieSQL();
            label_info.Text += "\nZakończono import"; Application.DoEvents();
            string okres = "";
            try
            {
                SQLiteCommand sql = new SQLiteCommand("", Program.SqlConnTowary);
                // Reads update dates from the parametry table of the new database. A missing or
                // default update date becomes the current time, and a missing date of daily price
                // changes becomes the minimum date.
                sql.CommandText = "SELECT datevalue FROM parametry WHERE nazwa='DataAktualizacji'";
                try
                {
                    Parametry.LastUpdate = Convert.ToDateTime(sql.ExecuteScalar());
                    if (Parametry.LastUpdate == DateTime.Parse("0001-01-01"))
                        Parametry.LastUpdate = DateTime.Now;
                }
                catch
                {
                    Parametry.LastUpdate = DateTime.Now;
                }
                sql.CommandText = "SELECT datevalue FROM parametry WHERE nazwa='DataAktualizacjiDzienneZmianyCen'";
                try
                {
                    Parametry.LastUpdateMZ = Convert.ToDateTime(sql.ExecuteScalar());
                }
                catch
                {
                    Parametry.LastUpdateMZ = DateTime.Parse("0001-01-01");
                }
                sql.CommandText = "SELECT intvalue FROM parametry WHERE nazwa='JestInwentaryzacja'";
                try
                {
                    // The inventory flag comes from the database value 1. Any other value, or a
                    // read error, falls back to Common.SprawdzCzyJestInwentaryzacja.
                    Program.JestInwentaryzacja = Convert.ToInt32(sql.ExecuteScalar()) == 1 ? true : false;

                    if (!Program.JestInwentaryzacja)
                    {
                        Program.JestInwentaryzacja = new Common().SprawdzCzyJestInwentaryzacja();
                    }
                }
                catch
                {
                    Program.JestInwentaryzacja = new Common().SprawdzCzyJestInwentaryzacja();
                }
                //okresy skeprzedażowe

                SQLiteCommand conn = new SQLiteCommand("", Program.SqlConnOkresyTygodniowe);

                try
                {
                    conn.CommandText = "SELECT MIN(okres_start) FROM pliki";
                    okres = "\r\nSprzedaż od " + Convert.ToDateTime(conn.ExecuteScalar()).ToString("yyyy-MM-dd");
                    conn.CommandText = "SELECT MAX(okres_end) FROM pliki";
                    okres += " do " + Convert.ToDateTime(conn.ExecuteScalar()).ToString("yyyy-MM-dd");
                }
                catch
                {
                }
                conn.Dispose();


                sql.Dispose();
            }
            catch
            { }
            // Same "never updated" rule as in Load: 2000-01-01 is shown as dashes.
            label_lastupdate.Text = (Parametry.LastUpdate.ToString("yyyy-MM-dd") == "2000-01-01" ? "Aktualizowano: ----" : "Aktualizowano: " + Parametry.LastUpdate.ToString("yyyy-MM-dd HH:mm:ss"));

            label_info.Text += "\nPobrano towary";
            labelinfoBaza.Text = "Towary: " + new Common().ItemsCount.ToString();
            if (okres != "")
            {
                labelinfoBaza.Text += okres;
            }
            try
            {
                // The flag is true when the first itm8 in kodydostaw reads as a number greater
                // than zero. Any error leaves the previous value.
                Program.IstniejaKodyDostaw = new Jalvezo.JalvezoSQLite().GetInt("SELECT itm8 FROM kodydostaw LIMIT 1", Program.SqlConnTowary) > 0;
            }
            catch
            { }

            // Removes the source file if it was not moved, for example when it was empty.
            if (File.Exists(filename))
            {
                try
                {
                    File.Delete(filename);
                }
                catch
                { }
            }
            okno.CursorHide();
            // Persists the update dates read above, so the next start shows them without another
            // import.
            Parametry.SaveParameters();
        }
        /// <summary>
        /// Replaces the weekly sales-period database, weeks_kolektor.db, with a downloaded one. It
        /// then reopens the connection and shows the new period range.
        /// </summary>
        private void Import_okresy2()
        {
            string filename = Program.ApplicationPath + "\\_temp.zip";
            string filenamereal = Program.ApplicationPath + "\\weeks_kolektor.db";
            okno.CursorShow();
            label_info.Text += "Pobieranie danych"; label_info.Refresh();
            bool ModeResult = false;
            string errormessage_m = "";
            //transmisja
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb w = new WybierzTryb();
                w.ShowDialog();
                tryb = w.tryb;
            }

            if (tryb == enumTrybTransmisji.ActiveSync)
            {
                new Common().UstawActiveSync();

                ModeResult = GetFileFromPC(filename, ref errormessage_m);

                PanelT.Hide();
                Application.DoEvents();
                //zamknij bazę okresów sprzedażowych, usuń ją i na jej miejsce skopiuj pobraną
                if (ModeResult && File.Exists(filenamereal))
                {
                    ZamkniecieSQL_okresy();
                    Thread.Sleep(500);
                    try
                    {
                        File.Delete(filenamereal);
                    }
                    catch
                    { }
                }
                Application.DoEvents();
                try
                {
                    // The downloaded file is moved in only after a successful download; errors
                    // from the move are ignored.
                    if (ModeResult)
                        File.Move(filename, filenamereal);
                }
                catch { }
            }
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tp = new TransmisjaPendrive(filename, true);
                tp.KasujPliki = true;
                tp.ShowDialog();
                okno.CursorShow();
                try
                {
                    // The archive exists only if the dialog copied it. The weeks connection is
                    // closed first so extraction can overwrite its file.
                    if (File.Exists(filename))
                    {
                        ZamkniecieSQL_okresy();
                        ZipFile zf = ZipFile.Read(filename);
                        Application.DoEvents();

                        if (File.Exists(filename))
                        {
                            Application.DoEvents();
                            if (File.Exists(filenamereal))
                            {
                                try
                                {
                                    File.Delete(filenamereal);
                                }
                                catch
                                { }
                            }
                            Application.DoEvents();
                            zf.FlattenFoldersOnExtract = true;
                            zf.ExtractAll(Program.ApplicationPath, ExtractExistingFileAction.OverwriteSilently);
                            zf.Dispose();

                            Thread.Sleep(500);
                        }
                        if (File.Exists(filename))
                        {
                            Application.DoEvents();
                            try
                            {
                                File.Delete(filename);
                            }
                            catch
                            { }
                        }
                        ModeResult = tp.result;
                        errormessage_m = tp.trError;
                    }
                    else
                    {
                        // A missing archive is a failure. It is reported with the file name only
                        // when the dialog did not end with OK.
                        ModeResult = false;
                        if (tp.DialogResult != DialogResult.OK)
                        {
                            errormessage_m = "Błąd odczytu pliku " + filename;
                        }
                    }

                }
                catch (Exception ex)
                {
                    ModeResult = false;
                    errormessage_m = ex.Message;
                }
                okno.CursorHide();

            }

            Pending = false;

            Cursor.Current = Cursors.Default;
            Application.DoEvents();
            Cursor.Hide();

            // On failure the connection is not reopened here. buttonImportOkresy_Click does that
            // after this method returns.
            if (!ModeResult)
            {
                PanelT.Hide();
                Pending = false;
                if (errormessage_m != "")
                {
                    new MessageBoxEx().Show(errormessage_m);
                }

                return;
            }
            okno.CursorShow();
            Application.DoEvents();
            // Reopened before the range query, which needs the new file.
            OtwarcieSQL_okresy();
            label_info.Text += "\nZakończono import"; Application.DoEvents();
            string okres = "";
            try
            {
                SQLiteCommand conn = new SQLiteCommand("", Program.SqlConnOkresyTygodniowe);

                try
                {
                    conn.CommandText = "SELECT MIN(okres_start) FROM pliki";
                    okres = "\r\nSprzedaż od " + Convert.ToDateTime(conn.ExecuteScalar()).ToString("yyyy-MM-dd");
                    conn.CommandText = "SELECT MAX(okres_end) FROM pliki";
                    okres += " do " + Convert.ToDateTime(conn.ExecuteScalar()).ToString("yyyy-MM-dd");
                }
                catch
                {
                }
                conn.Dispose();
            }
            catch
            { }

            label_info.Text += "\nPobrano okresy sprzedaży";

            // Rewrites the product count together with the new period range, so the label matches
            // what Load shows.
            labelinfoBaza.Text = "Towary: " + new Common().ItemsCount.ToString();
            if (okres != "")
            {
                labelinfoBaza.Text += okres;
            }

            if (File.Exists(filename))
            {
                try
                {
                    File.Delete(filename);
                }
                catch
                { }
            }
            okno.CursorHide();

        }
        /// <summary>
        /// Opens the shared product connection unless it is already open. A closed or disposed
        /// connection is replaced by a new object, not reopened.
        /// </summary>
        internal void OtwarcieSQL()
        {
            try
            {
                if (Program.SqlConnTowary != null)
                {
                    if (Program.SqlConnTowary.State == ConnectionState.Open)
                        return;
                }
            }
            catch { }
            // An open failure is only shown in a message box, leaving Program.SqlConnTowary closed
            // for the rest of the application.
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
        /// Same rule as OtwarcieSQL, applied to the weekly periods file weeks_kolektor.db.
        /// </summary>
        internal void OtwarcieSQL_okresy()
        {
            try
            {
                if (Program.SqlConnOkresyTygodniowe != null)
                {
                    if (Program.SqlConnOkresyTygodniowe.State == ConnectionState.Open)
                        return;
                }
            }
            catch { }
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
        /// Closes and disposes the product connection but keeps the reference. OtwarcieSQL then
        /// sees a non-open state and builds a new connection. A null connection throws, and the
        /// error is swallowed.
        /// </summary>
        internal void ZamkniecieSQL()
        {
            try
            {
                Program.SqlConnTowary.Close();
                Program.SqlConnTowary.Dispose();
            }
            catch { }
        }
        /// <summary>
        /// Same pattern as ZamkniecieSQL, for the weekly periods connection.
        /// </summary>
        internal void ZamkniecieSQL_okresy()
        {
            try
            {
                Program.SqlConnOkresyTygodniowe.Close();
                Program.SqlConnOkresyTygodniowe.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Container for designer components; released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelBazaTowarowa;
        private System.Windows.Forms.Panel panelZamowienia;
        private System.Windows.Forms.Panel panelMinMaxOpt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonBazaTowarowa;
        private System.Windows.Forms.Button buttonMinMaxOpt;
        private System.Windows.Forms.Button buttonZamowienia;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBoxExit;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.LinkLabel linkLabelDeleteDocs;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.Button buttonGetDocuments;
        private System.Windows.Forms.Button buttonPobierzIlosci;
        private System.Windows.Forms.Label labelIlosciDodatkowe;
        private System.Windows.Forms.Button buttonOkresyTygodniowe;
        private System.Windows.Forms.Button buttonImportOkresy;
        private System.Windows.Forms.Label labelinfoBaza;
        private System.Windows.Forms.Label label_lastupdate;
        private System.Windows.Forms.Label label_info;
        private System.Windows.Forms.Button button_import;

        /// <summary>
        /// Releases designer components when disposing explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: four 240x320 panels at x 21, 329, 609 and 889, which the constructor
        /// then stacks at the origin. The back icons on all three sub-pages (pictureBox1,
        /// pictureBox2, pictureBox3) share pictureBoxPrev_Click, and Load is wired to
        /// ImportNowy_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportNowy));
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonOkresyTygodniowe = new System.Windows.Forms.Button();
            this.pictureBoxExit = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonBazaTowarowa = new System.Windows.Forms.Button();
            this.buttonMinMaxOpt = new System.Windows.Forms.Button();
            this.buttonZamowienia = new System.Windows.Forms.Button();
            this.panelBazaTowarowa = new System.Windows.Forms.Panel();
            this.buttonImportOkresy = new System.Windows.Forms.Button();
            this.labelinfoBaza = new System.Windows.Forms.Label();
            this.label_lastupdate = new System.Windows.Forms.Label();
            this.label_info = new System.Windows.Forms.Label();
            this.button_import = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelZamowienia = new System.Windows.Forms.Panel();
            this.linkLabelDeleteDocs = new System.Windows.Forms.LinkLabel();
            this.labelProgress = new System.Windows.Forms.Label();
            this.buttonGetDocuments = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelMinMaxOpt = new System.Windows.Forms.Panel();
            this.labelIlosciDodatkowe = new System.Windows.Forms.Label();
            this.buttonPobierzIlosci = new System.Windows.Forms.Button();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelBazaTowarowa.SuspendLayout();
            this.panelZamowienia.SuspendLayout();
            this.panelMinMaxOpt.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.buttonOkresyTygodniowe);
            this.panel1.Controls.Add(this.pictureBoxExit);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.buttonBazaTowarowa);
            this.panel1.Controls.Add(this.buttonMinMaxOpt);
            this.panel1.Controls.Add(this.buttonZamowienia);
            this.panel1.Location = new System.Drawing.Point(21, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 320);
            // 
            // buttonOkresyTygodniowe
            // 
            this.buttonOkresyTygodniowe.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonOkresyTygodniowe.Location = new System.Drawing.Point(45, 110);
            this.buttonOkresyTygodniowe.Name = "buttonOkresyTygodniowe";
            this.buttonOkresyTygodniowe.Size = new System.Drawing.Size(151, 36);
            this.buttonOkresyTygodniowe.TabIndex = 12;
            this.buttonOkresyTygodniowe.Text = "OKRESY TYGODNIOWE";
            this.buttonOkresyTygodniowe.Click += new System.EventHandler(this.buttonOkresyTygodniowe_Click);
            // 
            // pictureBoxExit
            // 
            this.pictureBoxExit.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxExit.Image")));
            this.pictureBoxExit.Location = new System.Drawing.Point(8, 268);
            this.pictureBoxExit.Name = "pictureBoxExit";
            this.pictureBoxExit.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxExit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxExit.Click += new System.EventHandler(this.pictureBoxExit_Click);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(240, 16);
            this.label4.Text = "IMPORT DANYCH";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonBazaTowarowa
            // 
            this.buttonBazaTowarowa.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonBazaTowarowa.Location = new System.Drawing.Point(45, 57);
            this.buttonBazaTowarowa.Name = "buttonBazaTowarowa";
            this.buttonBazaTowarowa.Size = new System.Drawing.Size(151, 36);
            this.buttonBazaTowarowa.TabIndex = 7;
            this.buttonBazaTowarowa.Text = "BAZA TOWAROWA";
            this.buttonBazaTowarowa.Click += new System.EventHandler(this.buttonBazaTowarowa_Click);
            // 
            // buttonMinMaxOpt
            // 
            this.buttonMinMaxOpt.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonMinMaxOpt.Location = new System.Drawing.Point(45, 209);
            this.buttonMinMaxOpt.Name = "buttonMinMaxOpt";
            this.buttonMinMaxOpt.Size = new System.Drawing.Size(151, 36);
            this.buttonMinMaxOpt.TabIndex = 6;
            this.buttonMinMaxOpt.Text = "MinMaxOpt";
            this.buttonMinMaxOpt.Click += new System.EventHandler(this.buttonMinMaxOpt_Click);
            // 
            // buttonZamowienia
            // 
            this.buttonZamowienia.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonZamowienia.Location = new System.Drawing.Point(45, 159);
            this.buttonZamowienia.Name = "buttonZamowienia";
            this.buttonZamowienia.Size = new System.Drawing.Size(151, 36);
            this.buttonZamowienia.TabIndex = 5;
            this.buttonZamowienia.Text = "ZAMÓWIENIA";
            this.buttonZamowienia.Click += new System.EventHandler(this.buttonZamowienia_Click);
            // 
            // panelBazaTowarowa
            // 
            this.panelBazaTowarowa.BackColor = System.Drawing.Color.White;
            this.panelBazaTowarowa.Controls.Add(this.buttonImportOkresy);
            this.panelBazaTowarowa.Controls.Add(this.labelinfoBaza);
            this.panelBazaTowarowa.Controls.Add(this.label_lastupdate);
            this.panelBazaTowarowa.Controls.Add(this.label_info);
            this.panelBazaTowarowa.Controls.Add(this.button_import);
            this.panelBazaTowarowa.Controls.Add(this.pictureBox1);
            this.panelBazaTowarowa.Controls.Add(this.label2);
            this.panelBazaTowarowa.Location = new System.Drawing.Point(329, 24);
            this.panelBazaTowarowa.Name = "panelBazaTowarowa";
            this.panelBazaTowarowa.Size = new System.Drawing.Size(240, 320);
            // 
            // buttonImportOkresy
            // 
            this.buttonImportOkresy.BackColor = System.Drawing.Color.LightYellow;
            this.buttonImportOkresy.Location = new System.Drawing.Point(16, 205);
            this.buttonImportOkresy.Name = "buttonImportOkresy";
            this.buttonImportOkresy.Size = new System.Drawing.Size(208, 43);
            this.buttonImportOkresy.TabIndex = 12;
            this.buttonImportOkresy.Text = "Import okresów tygodniowych";
            this.buttonImportOkresy.Click += new System.EventHandler(this.buttonImportOkresy_Click);
            // 
            // labelinfoBaza
            // 
            this.labelinfoBaza.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.labelinfoBaza.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelinfoBaza.Location = new System.Drawing.Point(2, 40);
            this.labelinfoBaza.Name = "labelinfoBaza";
            this.labelinfoBaza.Size = new System.Drawing.Size(236, 34);
            this.labelinfoBaza.Text = "counter";
            // 
            // label_lastupdate
            // 
            this.label_lastupdate.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.label_lastupdate.Location = new System.Drawing.Point(2, 21);
            this.label_lastupdate.Name = "label_lastupdate";
            this.label_lastupdate.Size = new System.Drawing.Size(236, 14);
            this.label_lastupdate.Text = "last_update";
            // 
            // label_info
            // 
            this.label_info.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.label_info.Location = new System.Drawing.Point(2, 74);
            this.label_info.Name = "label_info";
            this.label_info.Size = new System.Drawing.Size(236, 144);
            this.label_info.Text = "540";
            // 
            // button_import
            // 
            this.button_import.BackColor = System.Drawing.Color.LightYellow;
            this.button_import.Location = new System.Drawing.Point(16, 221);
            this.button_import.Name = "button_import";
            this.button_import.Size = new System.Drawing.Size(208, 43);
            this.button_import.TabIndex = 11;
            this.button_import.Text = "Import bazy towarowej";
            this.button_import.Click += new System.EventHandler(this.button_import_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(9, 268);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBoxPrev_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 16);
            this.label2.Text = "BAZA TOWAROWA";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelZamowienia
            // 
            this.panelZamowienia.BackColor = System.Drawing.Color.White;
            this.panelZamowienia.Controls.Add(this.linkLabelDeleteDocs);
            this.panelZamowienia.Controls.Add(this.labelProgress);
            this.panelZamowienia.Controls.Add(this.buttonGetDocuments);
            this.panelZamowienia.Controls.Add(this.pictureBox2);
            this.panelZamowienia.Controls.Add(this.label1);
            this.panelZamowienia.Location = new System.Drawing.Point(609, 24);
            this.panelZamowienia.Name = "panelZamowienia";
            this.panelZamowienia.Size = new System.Drawing.Size(240, 320);
            // 
            // linkLabelDeleteDocs
            // 
            this.linkLabelDeleteDocs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelDeleteDocs.Location = new System.Drawing.Point(25, 125);
            this.linkLabelDeleteDocs.Name = "linkLabelDeleteDocs";
            this.linkLabelDeleteDocs.Size = new System.Drawing.Size(185, 16);
            this.linkLabelDeleteDocs.TabIndex = 9;
            this.linkLabelDeleteDocs.Text = "Usuń wszystkie dokumenty";
            this.linkLabelDeleteDocs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabelDeleteDocs.Click += new System.EventHandler(this.linkLabelDeleteDocs_Click);
            // 
            // labelProgress
            // 
            this.labelProgress.Location = new System.Drawing.Point(13, 195);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(215, 68);
            this.labelProgress.Text = "label1";
            this.labelProgress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelProgress.Visible = false;
            // 
            // buttonGetDocuments
            // 
            this.buttonGetDocuments.BackColor = System.Drawing.Color.White;
            this.buttonGetDocuments.Location = new System.Drawing.Point(24, 46);
            this.buttonGetDocuments.Name = "buttonGetDocuments";
            this.buttonGetDocuments.Size = new System.Drawing.Size(195, 51);
            this.buttonGetDocuments.TabIndex = 8;
            this.buttonGetDocuments.Text = "Pobierz zamówienia";
            this.buttonGetDocuments.Click += new System.EventHandler(this.buttonGetDocuments_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(190, 270);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(48, 48);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBoxPrev_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 16);
            this.label1.Text = "ZAMÓWIENIA";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelMinMaxOpt
            // 
            this.panelMinMaxOpt.BackColor = System.Drawing.Color.White;
            this.panelMinMaxOpt.Controls.Add(this.labelIlosciDodatkowe);
            this.panelMinMaxOpt.Controls.Add(this.buttonPobierzIlosci);
            this.panelMinMaxOpt.Controls.Add(this.pictureBox3);
            this.panelMinMaxOpt.Controls.Add(this.label3);
            this.panelMinMaxOpt.Location = new System.Drawing.Point(889, 24);
            this.panelMinMaxOpt.Name = "panelMinMaxOpt";
            this.panelMinMaxOpt.Size = new System.Drawing.Size(240, 320);
            // 
            // labelIlosciDodatkowe
            // 
            this.labelIlosciDodatkowe.Location = new System.Drawing.Point(2, 300);
            this.labelIlosciDodatkowe.Name = "labelIlosciDodatkowe";
            this.labelIlosciDodatkowe.Size = new System.Drawing.Size(188, 16);
            this.labelIlosciDodatkowe.Text = "label1";
            // 
            // buttonPobierzIlosci
            // 
            this.buttonPobierzIlosci.BackColor = System.Drawing.Color.White;
            this.buttonPobierzIlosci.Location = new System.Drawing.Point(32, 48);
            this.buttonPobierzIlosci.Name = "buttonPobierzIlosci";
            this.buttonPobierzIlosci.Size = new System.Drawing.Size(176, 51);
            this.buttonPobierzIlosci.TabIndex = 4;
            this.buttonPobierzIlosci.Text = "Pobierz ilości dodatkowe";
            this.buttonPobierzIlosci.Click += new System.EventHandler(this.buttonPobierzIlosci_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(190, 270);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(48, 48);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBoxPrev_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(240, 16);
            this.label3.Text = "MinMaxOpt";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ImportNowy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1194, 455);
            this.ControlBox = false;
            this.Controls.Add(this.panelMinMaxOpt);
            this.Controls.Add(this.panelZamowienia);
            this.Controls.Add(this.panelBazaTowarowa);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportNowy";
            this.Text = "ImportNowy";
            this.Load += new System.EventHandler(this.ImportNowy_Load);
            this.panel1.ResumeLayout(false);
            this.panelBazaTowarowa.ResumeLayout(false);
            this.panelZamowienia.ResumeLayout(false);
            this.panelMinMaxOpt.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
