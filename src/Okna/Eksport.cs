/*
 * Shows how many labels, losses, extra quantities, picking entries and markdowns are stored, one
 * tab each, and lets the user send, clear or preview each list. A send handler first writes the
 * stored list to a file through Common. It then takes the transfer mode from Parametry, or from a
 * WybierzTryb dialog when the mode is Pytaj, and either pushes the file over TCP with SendFileToPC
 * or passes it to a TransmisjaPendrive dialog. The extra-quantities tab also pulls a SQLite file
 * from the PC with GetFileFromPC and rebuilds the stored min/max/opt data from it. The TCP methods
 * share the PanelT progress panel and the Timeout flag, and they use PanelT without creating it.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Media;
using System.Data;
using InTheHand.Net.Sockets;
using InTheHand.Net;
using System.Threading;

namespace PriceChecker.Okna
{
    public partial class Eksport : Form
    {
        /// <summary>
        /// Progress panel shared by every TCP transfer. The first Bluetooth-mode transfer creates
        /// it, adds it to the form at (0, 20) and keeps it; later transfers show and hide the same
        /// panel. SendFileToPC and GetFileFromPC use it with no null check, so each caller creates
        /// it before calling them.
        /// </summary>
        PanTran PanelT;

        /// <summary>
        /// Checked at the start of every connection attempt in the TCP methods. When it is true,
        /// the attempt throws with a timeout message, which the method's outer catch copies into
        /// TrError. Both methods clear it before their retry loop and again on success.
        /// </summary>
        bool Timeout;
        bool Pending;

        public Eksport()
        {
            InitializeComponent();
            okno.Full(this);
            okno.CheckMC3000(this);
        }

        /// <summary>
        /// Fills each tab's counter label from a fresh Common instance. It hides the
        /// send-quantities button unless Parametry.ZezwalajIlosci is set, and the print-losses
        /// button unless Parametry.BTPrinterUse is set.
        /// </summary>
        private void DokPodgladL_Load(object sender, EventArgs e)
        {
            labelIleEtykiet.Text = "Ilość etykiet:" + new Common().IleEtykiet.ToString();
            labelIleStrat.Text = "Ilość strat:" + new Common().IleStraty.ToString();
            labelIlosciDodatkowe.Text = "Ilości dodatkowe:" + new Common().IleIlosciDodatkowe.ToString();
            labelIleKompletacja.Text = "Ilość kompletacja:" + new Common().IleKompletacja.ToString();
            labelIlePrzeceny.Text = "Ilość przeceny:" + new Common().IlePrzeceny.ToString();
            if (!Parametry.ZezwalajIlosci)
                buttonWyslijIlosci.Visible = false;
            if (!Parametry.BTPrinterUse)
                buttonWydrukStraty.Visible = false;
            okno.CursorHide();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// KeyPreview is set on the form, so this handler also receives keys typed while a child
        /// control has focus. Character 27, the Escape key, closes the form, as the on-screen
        /// "[ESC]" button does.
        /// </summary>
        private void DokPodgladL_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)27:
                    Close();
                    break;
            }
        }


        /// <summary>
        /// Status text for the "preparing" stage. The send handlers and both TCP methods put it on
        /// PanelT's label before any connection is tried.
        /// </summary>
        string t1 = "Przygotowywanie do transmisji...";
        /// <summary>
        /// Pushes the file at NazwaPliku to a PC over TCP and returns true on success. It connects,
        /// waits for a 256-byte header that must read PC_WAIT_FOR_DATA, and then streams the file
        /// in 8192-byte chunks, showing kilobytes and percent on PanelT. Connect failures and read
        /// or write errors are retried under the numtry count. The retry-exhaustion and exception
        /// paths delete the file at NazwaPliku before returning false.
        /// </summary>
        private bool SendFileToPC(string NazwaPliku, ref string TrError)
        {
            // Setting the wait cursor and pumping the message queue lets the cursor and panel
            // appear before the blocking socket calls start.
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            Cursor.Show();
            PanelT.progressBar1.Visible = false;
            PanelT.label_import.Visible = false;
            PanelT.label_transmisja.Text = t1;
            PanelT.label_transmisja.Visible = true;
            PanelT.Show();
            PanelT.progressBar1.Value = 0;
            PanelT.Refresh();

            string Host = Parametry.TransmisjaDefaultHost;
            IPHostEntry host;

            byte[] b = new byte[256];

            // In USB mode the PC is found by resolving Parametry.TransmisjaDefaultHost through
            // DNS; in other modes host stays null and the user-set address is used below. A
            // resolution error returns false with the exception text in TrError.
            try
            {
                if (Parametry.TransmisjaUSB)
                    host = Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
                else
                    host = null;
            }
            catch (System.Exception ex)
            {
                TrError = ex.Message;
                return false;
            }

            bool error = false;
            PanelT.label_transmisja.Text = "Oczekuję na połączenie..";
            PanelT.label_transmisja.Refresh();
            int numtry = 0;
            Stream s = null;
            TcpClient client = null;
            NetworkStream ns = null;

            string ip = "";
            // An empty DNS address list makes AddressList[0] throw. The empty catch then leaves ip
            // as "", and the check below turns that into the "cannot determine host" error.
            try
            {
                if (Parametry.TransmisjaUSB)
                    ip = host.AddressList[0].ToString();
                else
                    ip = Parametry.TransmisjaUserHost;
            }
            catch { }
            if (ip == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }

            // Cleared here so a flag left set earlier does not end this transfer before its first
            // attempt.
            Timeout = false;
            int nNumRead;
            int ChunkSize;
            byte[] inData;
            int SentSize;
            int FileSize;
            int Percent;

            try
            {
                // The file is opened before any connection. A missing or locked file therefore
                // throws straight into the outer catch, which reports the exception text.
                s = File.OpenRead(NazwaPliku);

                // Each pass is one connection attempt. A failed connect adds one to numtry, a
                // successful connect resets it to 0, and a finished send sets it to
                // TransmisjaTimeout + 2 to leave the loop. With TransmisjaTimeout = 3, failed
                // connects at numtry 0, 1, 2 and 3 bring it to 4, the loop stops, and the check
                // after the loop marks the transfer as failed.
                while (numtry < Parametry.TransmisjaTimeout + 1)
                {
                    // Reset on every pass, so a write error from the previous pass no longer
                    // counts once a new connection succeeds.
                    error = false;
                    if (Timeout)
                        throw new System.Exception("Przekroczony czas oczekiwania na połączenie");
                    try
                    {
                        // Each attempt constructs and connects in one step; a write error drops
                        // the closed client first.
                        if (client == null)
                            client = new TcpClient(ip, Parametry.TransmisjaDefaultPort);
                        else
                            client.Connect(ip, Parametry.TransmisjaDefaultPort);
                    }
                    catch
                    {
                        // There is no delay between failed connects here, unlike the one-second
                        // sleep after a read or write error. DoEvents keeps the form painting
                        // while attempts fail back to back.
                        numtry++; Application.DoEvents();
                        continue;
                    }
                    ns = client.GetStream();

                    numtry = 0;

                    nNumRead = 0;

                    // With 8192-byte chunks, a 20000-byte file goes out as 8192, 8192 and 3616
                    // bytes. A zero-byte read then ends the copy loop.
                    ChunkSize = 8192;

                    inData = new byte[ChunkSize];

                    PanelT.label_transmisja.Text = "Wysyłanie: 0";

                    SentSize = 0;
                    FileSize = (int)s.Length;

                    // The header is 256 bytes, which CzytajNaglowek reads whole. A zero-byte read
                    // or an exception drops the connection, waits a second, reconnects and counts
                    // one try. If that reconnect itself throws, the outer catch ends the whole
                    // transfer.
                    while (numtry < Parametry.TransmisjaTimeout)
                    {
                        try
                        {
                            int odczytano = 0;
                            odczytano = Common.CzytajNaglowek(ns, b);
                            if (odczytano == 0)
                                throw new System.Exception();
                            // A result of exactly 256 means the whole header arrived. Any other
                            // non-zero count repeats the read without using up a try.
                            if (odczytano == 256)
                                break;
                        }
                        catch
                        {
                            ns.Flush();
                            ns.Close();
                            client.Close();
                            Thread.Sleep(1000);
                            client = new TcpClient();
                            client.Connect(ip, Parametry.TransmisjaDefaultPort);
                            ns = client.GetStream();
                            numtry++;
                        }
                    }
                    // Using up every header retry throws an exception carrying only the default
                    // message. The outer catch puts that text into TrError and deletes the file.
                    if (numtry == Parametry.TransmisjaTimeout)
                        throw new System.Exception();

                    // The PC's reply is padded with spaces to 256 bytes, and the trailing spaces
                    // are trimmed before it is compared with PC_WAIT_FOR_DATA. On any other reply
                    // the method closes everything and returns false. TrError is left unchanged
                    // and the file stays in place, so callers that passed "" show no message.
                    if (Encoding.ASCII.GetString(b, 0, 256).TrimEnd(' ') != "PC_WAIT_FOR_DATA")
                    {
                        try { s.Close(); }
                        catch { }
                        try { ns.Close(); }
                        catch { }
                        try { client.Close(); }
                        catch { }
                        return false;
                    }


                    // Copies the file to the socket one chunk at a time. The end is reached when
                    // the file read returns 0, after a final zero-length write and one last
                    // progress update.
                    while (true)
                    {
                        try
                        {
                            nNumRead = s.Read(inData, 0, ChunkSize);
                            ns.Write(inData, 0, nNumRead);

                            SentSize += nNumRead;
                            // Example: 16384 of 20000 bytes gives 16384 / 20000 × 100 = 81.92,
                            // which the int cast truncates to 81. The clamp below keeps the value
                            // at most 100 before it goes to the progress bar.
                            Percent = (int)((float)SentSize / (float)FileSize * 100.0);
                            if (Percent > 100)
                                Percent = 100;
                            // SentSize / 1024 is integer division, so 16384 bytes shows as "16 KB"
                            // and 1000 bytes as "0 KB".
                            PanelT.label_transmisja.Text = "Wysyłanie: " + SentSize / 1024 + " KB  [" + Percent + " %]";
                            PanelT.label_transmisja.Refresh();
                            PanelT.progressBar1.Value = Percent;
                            if (nNumRead == 0)
                            {
                                // Setting numtry past TransmisjaTimeout + 1 ends the outer loop
                                // and keeps the check after it from flagging an error. This is the
                                // only successful way out of the send loop.
                                numtry = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }
                        catch
                        {
                            // A failed read or write closes the connection and reopens the file
                            // from its first byte, so the next pass resends the whole file rather
                            // than resuming. Nulling client makes the outer loop build a new
                            // TcpClient instead of calling Connect on the closed one.
                            ns.Close();
                            client.Close();
                            s.Close();
                            client = null;
                            s = File.OpenRead(NazwaPliku);
                            error = true;
                            Thread.Sleep(1000);
                            numtry++;
                            break;
                        }
                    }
                }
                // Only the run where every connect attempt failed ends with numtry exactly equal
                // to TransmisjaTimeout + 1.
                if (numtry == Parametry.TransmisjaTimeout + 1)
                    error = true;

                // Each close has its own try, so one failing or null object does not stop the
                // others from being closed. ns is still null if no connection ever succeeded.
                try { ns.Close(); }
                catch { }
                try { client.Close(); }
                catch { }
                try { s.Close(); }
                catch { }
            }
            catch (System.Exception e2)
            {
                // Every exception thrown inside the outer try lands here: file open, the Timeout
                // flag, used-up header retries and a failed reconnect. Its message becomes
                // TrError, and the partly handled file is deleted.
                error = true;
                TrError = e2.Message;
                try { ns.Close(); }
                catch { }
                if (client != null)
                    client.Close();
                try { s.Close(); }
                catch { }
                if (File.Exists(NazwaPliku))
                    try { File.Delete(NazwaPliku); }
                    catch { }
            }

            // On failure the file is deleted once more, because after the exhausted-connect path
            // it still exists. Callers must write the export again before another try, and the
            // send handlers do that on every click.
            if (error)
            {
                try { File.Delete(NazwaPliku); }
                catch { }
                // Forcing a collection and waiting for pending finalizers lets the sockets and
                // streams dropped during retries be finalized before control returns to the UI.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                return !error;
            }
            if (File.Exists(NazwaPliku))
                error = false;
            Timeout = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return !error;
        }

        /// <summary>
        /// Sends the stored labels. It does nothing when the list is empty. Otherwise it rewrites
        /// etykiety.txt through Common and sends it in the chosen mode. Only a successful send
        /// followed by a Yes answer clears the list and refreshes the counter. If the save fails,
        /// the handler shows the name of the enumRezultatZapisu value and stops before any
        /// transfer.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (new Common().IleEtykiet == 0) return;
            try
            {
                // Any error from deleting the previous export is ignored; the save below reports
                // its own failures.
                File.Delete(Program.ApplicationPath + "\\etykiety.txt");
            }
            catch { }
            enumRezultatZapisu rz = new Common().ZapiszEtykietyDoPliku(Program.ApplicationPath + "\\etykiety.txt");
            if (rz != enumRezultatZapisu.Powodzenie)
            {
                new MessageBoxEx().Show(rz.ToString());
                return;
            }

            // When the configured mode is Pytaj, the WybierzTryb dialog decides. A mode that
            // matches neither branch below leaves result false and trError empty, so the handler
            // returns without a message.
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (Parametry.TrybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb form = new WybierzTryb();
                form.ShowDialog();
                tryb = form.tryb;
            }

            bool result = false;
            string trError = "";
            if (tryb == enumTrybTransmisji.Bluetooth)
            {
                // Called before the TCP transfer in every Bluetooth-mode branch of this form.
                new Common().UstawActiveSync();

                // PanelT is created once per form instance and kept as a child control for all
                // later transfers.
                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    this.Controls.Add(PanelT);
                    PanelT.Location = new Point(0, 20);
                }
                // The panel is brought to the front and reset to its "preparing" state before
                // SendFileToPC runs. SendFileToPC repeats most of this reset itself.
                PanelT.BringToFront();
                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show();
                PanelT.progressBar1.Value = 0;
                PanelT.Refresh();

                try
                {
                    // Any exception that escapes the transfer is swallowed and leaves result
                    // false. The panel is hidden afterwards either way.
                    result = SendFileToPC(Program.ApplicationPath + "\\etykiety.txt", ref trError);
                }
                catch { }

                PanelT.Hide();
            }
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                // The second argument is false for every upload in this form and true only for the
                // download in buttonPobierzIlosci_Click.
                TransmisjaPendrive itp = new TransmisjaPendrive(Program.ApplicationPath + "\\etykiety.txt", false);
                itp.ShowDialog();
                result = itp.result;
                trError = itp.trError;
            }

            // The cursor is set back to default and hidden again, whichever transfer mode ran.
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!result)
            {
                if (trError != "")
                    new MessageBoxEx().Show(trError);
                return;
            }
            else
            {
                // The list is never cleared automatically: clearing needs both a successful
                // transfer and a Yes answer. The counter is read again afterwards so the label
                // matches the stored data.
                if (new MessageBoxEx().Show("Czy wyczyścić listę etykiet?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;
                new Common().WyczyscEtykiety();
                labelIleEtykiet.Text = "Ilość etykiet:" + new Common().IleEtykiet.ToString(); ;
            }
        }

        /// <summary>
        /// Clears the stored labels after a Yes answer without sending them first. An empty list
        /// returns at once, before the question is asked.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            if (new Common().IleEtykiet == 0) return;
            if (new MessageBoxEx().Show("Czy wyczyścić listę etykiet?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            new Common().WyczyscEtykiety();
            labelIleEtykiet.Text = "Ilość etykiet:" + new Common().IleEtykiet.ToString(); ;
        }

        /// <summary>
        /// Receives a file from the PC over TCP into NazwaPliku and returns true on success. It
        /// deletes any old copy and connects. It then waits for a 256-byte header that starts with
        /// PC_SENDING_DATA and takes a clock value from that header. After that it writes every
        /// byte the PC sends until the PC closes the connection.
        /// </summary>
        private bool GetFileFromPCOld(string NazwaPliku, ref string TrError)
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

            string Host = Parametry.TransmisjaDefaultHost;
            IPHostEntry host;

            byte[] b = new byte[256];



            try
            {
                if (Parametry.TransmisjaUSB)
                    host = Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
                else
                    host = null;
            }
            catch (System.Exception ex)
            {
                // When DNS resolution fails, the message is shown here directly and TrError stays
                // empty, so a caller that checks for an empty TrError adds no second message.
                new MessageBoxEx().Show(ex.Message);
                return false;
            }
            // An existing copy is removed before the download. If the delete fails, the method
            // returns false with the reason in TrError and no connection is tried.
            if (File.Exists(NazwaPliku))
                try { File.Delete(NazwaPliku); }
                catch (System.Exception ex)
                {
                    TrError = ex.Message;
                    return false;
                }

            bool error = false;
            PanelT.label_transmisja.Text = "Oczekuję na dane...";
            PanelT.label_transmisja.Refresh();
            int numtry = 0;
            Stream s = null;
            TcpClient client = null;
            NetworkStream ns = null;

            string ip = "";
            try
            {
                if (Parametry.TransmisjaUSB)
                    ip = host.AddressList[0].ToString();
                else
                    ip = Parametry.TransmisjaUserHost;
            }
            catch { }
            if (ip == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }

            Timeout = false;
            int nNumRead;
            int ChunkSize;
            byte[] inData;
            int SentSize;

            try
            {
                // FileMode.Create starts from an empty file, so received bytes are never added to
                // leftover content.
                s = File.Open(NazwaPliku, FileMode.Create);
                // Same retry count as in SendFileToPC: failed connects raise numtry, a connect
                // resets it to 0, and a completed download sets it to TransmisjaTimeout + 2.
                while (numtry < Parametry.TransmisjaTimeout + 1)
                {
                    error = false;
                    if (Timeout)
                        throw new System.Exception("Przekroczony czas oczekiwania na połączenie");

                    try
                    {
                        if (client == null)
                            client = new TcpClient(ip, Parametry.TransmisjaDefaultPort);
                        else
                            client.Connect(ip, Parametry.TransmisjaDefaultPort);
                    }
                    catch
                    {
                        numtry++; Application.DoEvents();
                        continue;
                    }
                    numtry = 0;

                    ns = client.GetStream();

                    nNumRead = 0;

                    ChunkSize = 8192;

                    inData = new byte[ChunkSize];

                    SentSize = 0;

                    while (numtry < Parametry.TransmisjaTimeout)
                    {
                        try
                        {
                            int odczytano = 0;
                            odczytano = Common.CzytajNaglowek(ns, b);
                            if (odczytano == 0)
                                throw new System.Exception();
                            if (odczytano == 256)
                            {
                                try
                                {
                                    // The 19 characters that follow the 15-character
                                    // PC_SENDING_DATA tag are parsed as a date and time and passed
                                    // to UstawCzas. A parse error is ignored, and the download
                                    // goes ahead.
                                    new Common().UstawCzas(DateTime.Parse(Encoding.ASCII.GetString(b, 15, 19)));
                                }
                                catch { }
                                break;
                            }
                        }
                        catch
                        {
                            ns.Flush();
                            ns.Close();
                            client.Close();
                            Thread.Sleep(1000);
                            client = new TcpClient();
                            client.Connect(ip, Parametry.TransmisjaDefaultPort);
                            ns = client.GetStream();
                            numtry++;
                        }
                    }
                    if (numtry == Parametry.TransmisjaTimeout)
                        throw new System.Exception();

                    // Only the first 15 characters are compared, because the timestamp follows the
                    // tag directly. A trimmed reply shorter than 15 characters makes Substring
                    // throw into the outer catch. A reply with a different tag returns false and
                    // leaves the newly created empty file in place.
                    if (Encoding.ASCII.GetString(b, 0, 256).TrimEnd(' ').Substring(0, 15) != "PC_SENDING_DATA")
                    {
                        try { s.Close(); }
                        catch { }
                        try { ns.Close(); }
                        catch { }
                        try { client.Close(); }
                        catch { }
                        return false;
                    }

                    // The PC sends no size, so the loop writes whatever arrives until a read
                    // returns 0 when the PC closes the socket, and the panel shows kilobytes only.
                    while (true)
                    {
                        try
                        {
                            nNumRead = ns.Read(inData, 0, ChunkSize);
                            s.Write(inData, 0, nNumRead);
                            SentSize += nNumRead;
                            PanelT.label_transmisja.Text = "Pobieranie: " + SentSize / 1024 + " KB";
                            PanelT.label_transmisja.Refresh();
                            if (nNumRead == 0)
                            {
                                numtry = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }
                        catch
                        {
                            // A read or write error closes the socket and the file, marks the pass
                            // as failed, waits one second and counts one try before the outer loop
                            // connects again.
                            ns.Close();
                            client.Close();
                            s.Close();
                            error = true;
                            Thread.Sleep(1000);
                            numtry++;
                            break;
                        }
                    }
                }
                // The exhausted-connect case gets its own timeout text in TrError so the caller
                // has something to show.
                if (numtry == Parametry.TransmisjaTimeout + 1)
                {
                    error = true;
                    TrError = "Przekroczony czas oczekiwania na połączenie";
                }
                try { ns.Close(); }
                catch { }
                try { client.Close(); }
                catch { }
                try { s.Close(); }
                catch { }
            }
            catch (System.Exception e)
            {
                error = true;
                TrError = e.Message;

                try { ns.Close(); }
                catch { }
                if (client != null)
                    client.Close();
                try { s.Close(); }
                catch { }
                if (File.Exists(NazwaPliku))
                    try { File.Delete(NazwaPliku); }
                    catch { }
            }

            if (error)
            {
                try { File.Delete(NazwaPliku); }
                catch { }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                return !error;
            }
            if (File.Exists(NazwaPliku))
                error = false;
            Timeout = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return !error;
        }

        /// <summary>
        /// Receives a file from the PC over TCP into NazwaPliku and returns true on success;
        /// buttonPobierzIlosci_Click uses it for imp_maxminout.db. It finds the host the way
        /// SendFileToPC does and removes any old copy. It then waits for a 256-byte header that
        /// starts with PC_SENDING_DATA, sets the clock from that header, and writes every received
        /// byte until the PC closes the connection.
        /// </summary>
        private bool GetFileFromPC(string NazwaPliku, ref string TrError)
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

            string Host = Parametry.TransmisjaDefaultHost;
            IPHostEntry host;

            byte[] b = new byte[256];

            try
            {
                if (Parametry.TransmisjaUSB)
                    host = Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
                else
                    host = null;
            }
            catch (System.Exception ex)
            {
                // When DNS resolution fails, the message box appears here and TrError stays empty,
                // so buttonPobierzIlosci_Click shows nothing more.
                new MessageBoxEx().Show(ex.Message);
                return false;
            }
            // A stale imp_maxminout.db is removed first. If it cannot be deleted, the method
            // returns false with the reason in TrError before any connection is tried.
            if (File.Exists(NazwaPliku))
                try { File.Delete(NazwaPliku); }
                catch (System.Exception ex)
                {
                    TrError = ex.Message;
                    return false;
                }

            bool error = false;
            PanelT.label_transmisja.Text = "Oczekuję na dane...";
            PanelT.label_transmisja.Refresh();
            int numtry = 0;
            Stream s = null;
            TcpClient client = null;
            NetworkStream ns = null;

            string ip = "";
            try
            {
                if (Parametry.TransmisjaUSB)
                    ip = host.AddressList[0].ToString();
                else
                    ip = Parametry.TransmisjaUserHost;
            }
            catch { }
            if (ip == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }

            Timeout = false;
            int nNumRead;
            int ChunkSize;
            byte[] inData;
            int SentSize;

            try
            {
                // Creates an empty target file before connecting; a failure here goes to the outer
                // catch.
                s = File.Open(NazwaPliku, FileMode.Create);
                // One pass per connection attempt. Failed connects count up in numtry, and a
                // completed download sets numtry to TransmisjaTimeout + 2 so that neither this
                // loop nor the timeout check after it fires.
                while (numtry < Parametry.TransmisjaTimeout + 1)
                {
                    error = false;
                    if (Timeout)
                        throw new System.Exception("Przekroczony czas oczekiwania na połączenie");

                    try
                    {
                        // A null client gets a new TcpClient that connects in its constructor.
                        // Otherwise the existing client is asked to connect again.
                        if (client == null)
                            client = new TcpClient(ip, Parametry.TransmisjaDefaultPort);
                        else
                            client.Connect(ip, Parametry.TransmisjaDefaultPort);
                    }
                    catch
                    {
                        numtry++; Application.DoEvents();
                        continue;
                    }

                    ns = client.GetStream();

                    nNumRead = 0;

                    ChunkSize = 8192;

                    inData = new byte[ChunkSize];

                    SentSize = 0;

                    while (numtry < Parametry.TransmisjaTimeout)
                    {
                        try
                        {
                            int odczytano = 0;
                            // The header is complete once 256 bytes are read. Zero bytes or an
                            // exception causes a reconnect after one second and counts one try.
                            odczytano = Common.CzytajNaglowek(ns, b);
                            if (odczytano == 0)
                                throw new System.Exception();
                            if (odczytano == 256)
                            {
                                try
                                {
                                    // Takes a clock value from the header: the 19 characters after
                                    // the 15-character tag are parsed and passed to UstawCzas. A
                                    // parse error is ignored.
                                    new Common().UstawCzas(DateTime.Parse(Encoding.ASCII.GetString(b, 15, 19)));
                                }
                                catch { }
                                break;
                            }
                        }
                        catch
                        {
                            ns.Flush();
                            ns.Close();
                            client.Close();
                            Thread.Sleep(1000);
                            client = new TcpClient();
                            client.Connect(ip, Parametry.TransmisjaDefaultPort);
                            ns = client.GetStream();
                            numtry++;
                        }
                    }
                    // Using up the header retries throws with the default message, which the outer
                    // catch stores in TrError before deleting the partial file.
                    if (numtry == Parametry.TransmisjaTimeout)
                        throw new System.Exception();

                    // The tag is compared on its first 15 characters only, because the timestamp
                    // follows it. If the trimmed reply is shorter than that, Substring throws into
                    // the outer catch.
                    if (Encoding.ASCII.GetString(b, 0, 256).TrimEnd(' ').Substring(0, 15) != "PC_SENDING_DATA")
                    {
                        try { s.Close(); }
                        catch { }
                        try { ns.Close(); }
                        catch { }
                        try { client.Close(); }
                        catch { }
                        return false;
                    }

                    while (true)
                    {
                        try
                        {
                            // Read blocks until data arrives or the PC closes the socket, and a
                            // return of 0 marks the end of the download.
                            nNumRead = ns.Read(inData, 0, ChunkSize);
                            s.Write(inData, 0, nNumRead);
                            SentSize += nNumRead;
                            // Integer division: 20480 received bytes show as "20 KB".
                            PanelT.label_transmisja.Text = "Pobieranie: " + SentSize / 1024 + " KB";
                            PanelT.label_transmisja.Refresh();
                            if (nNumRead == 0)
                            {
                                numtry = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }
                        catch
                        {
                            // After a read or write error the socket and file are closed. The pass
                            // is marked as failed and counted as one try, and the outer loop tries
                            // again after a one-second pause.
                            ns.Close();
                            client.Close();
                            s.Close();
                            error = true;
                            Thread.Sleep(1000);
                            numtry++;
                            break;
                        }
                    }
                }
                // When every connect attempt failed, TrError gets the timeout text, which the
                // caller shows.
                if (numtry == Parametry.TransmisjaTimeout + 1)
                {
                    error = true;
                    TrError = "Przekroczony czas oczekiwania na połączenie";
                }
                try { ns.Close(); }
                catch { }
                try { client.Close(); }
                catch { }
                try { s.Close(); }
                catch { }
            }
            catch (System.Exception e)
            {
                error = true;
                TrError = e.Message;

                try { ns.Close(); }
                catch { }
                if (client != null)
                    client.Close();
                try { s.Close(); }
                catch { }
                if (File.Exists(NazwaPliku))
                    try { File.Delete(NazwaPliku); }
                    catch { }
            }

            // The retry-exhaustion and exception paths delete the partial download before
            // returning false.
            if (error)
            {
                try { File.Delete(NazwaPliku); }
                catch { }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                return !error;
            }
            // Forces a collection with finalizers before returning, as SendFileToPC does.
            if (File.Exists(NazwaPliku))
                error = false;
            Timeout = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return !error;
        }

        /// <summary>
        /// Opens the shared preview in label mode once there is at least one label. The counter is
        /// read again when the modal dialog closes so it shows any change made there.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (new Common().IleEtykiet == 0) return;
            PriviLor.Okna.DokPodgladL3 o = new PriviLor.Okna.DokPodgladL3();
            o.Etykiety = true;
            o.ShowDialog();
            labelIleEtykiet.Text = "Ilość etykiet:" + new Common().IleEtykiet.ToString(); ;
        }

        #region straty

        /// <summary>
        /// Sends the loss list with the same sequence as the labels tab: it rewrites straty.txt
        /// through ZapiszStratyDoPliku, sends it in the chosen mode, and offers WyczyscStraty only
        /// after a successful send.
        /// </summary>
        private void buttonWyslijStraty_Click(object sender, EventArgs e)
        {
            if (new Common().IleStraty == 0) return;
            try
            {
                File.Delete(Program.ApplicationPath + "\\straty.txt");
            }
            catch { }
            // A result other than Powodzenie is shown by its enum name, and nothing is sent.
            enumRezultatZapisu rz = new Common().ZapiszStratyDoPliku(Program.ApplicationPath + "\\straty.txt");
            if (rz != enumRezultatZapisu.Powodzenie)
            {
                new MessageBoxEx().Show(rz.ToString());
                return;
            }

            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (Parametry.TrybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb form = new WybierzTryb();
                form.ShowDialog();
                tryb = form.tryb;
            }

            bool result = false;
            string trError = "";
            if (tryb == enumTrybTransmisji.Bluetooth)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    this.Controls.Add(PanelT);
                    PanelT.Location = new Point(0, 20);
                }
                PanelT.BringToFront();
                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show();
                PanelT.progressBar1.Value = 0;
                PanelT.Refresh();

                try
                {
                    result = SendFileToPC(Program.ApplicationPath + "\\straty.txt", ref trError);
                }
                catch { }

                PanelT.Hide();
            }
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive itp = new TransmisjaPendrive(Program.ApplicationPath + "\\straty.txt", false);
                itp.ShowDialog();
                result = itp.result;
                trError = itp.trError;
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!result)
            {
                if (trError != "")
                    new MessageBoxEx().Show(trError);
                return;
            }
            else
            {
                if (new MessageBoxEx().Show("Czy wyczyścić listę strat?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;
                new Common().WyczyscStraty();
                labelIleStrat.Text = "Ilość strat:" + new Common().IleStraty.ToString(); ;
            }
        }

        /// <summary>
        /// Clears the loss list after a Yes answer without sending it. An empty list returns before
        /// the question.
        /// </summary>
        private void buttonUsunStraty_Click(object sender, EventArgs e)
        {
            if (new Common().IleStraty == 0) return;
            if (new MessageBoxEx().Show("Czy wyczyścić listę strat?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            new Common().WyczyscStraty();
            labelIleStrat.Text = "Ilość strat:" + new Common().IleStraty.ToString(); ;
        }

        /// <summary>
        /// Opens the shared preview in loss mode and re-reads the loss counter when the dialog
        /// closes.
        /// </summary>
        private void buttonPodgladStraty_Click(object sender, EventArgs e)
        {
            if (new Common().IleStraty == 0) return;

            PriviLor.Okna.DokPodgladL3 o = new PriviLor.Okna.DokPodgladL3();
            o.Straty = true;
            o.ShowDialog();
            labelIleStrat.Text = "Ilość strat:" + new Common().IleStraty.ToString(); ;
        }



        #endregion

        /// <summary>
        /// Sends the extra quantities as a database copy rather than a text export. It copies
        /// zamowienia.db to minmaxopt.db, removes the listed tables from the copy and sends what
        /// remains. No clearing question follows a successful send.
        /// </summary>
        private void buttonWyslijIlosci_Click(object sender, EventArgs e)
        {
            if (new Common().IleIlosciDodatkowe == 0) return;

            // The shared connection is closed so the database file can be copied. It is reopened
            // on both the success path and the error path, so the rest of the program gets it back
            // open.
            Program.SqlConnZamowienia.Close();
            try
            {
                // Overwrite is true, so a minmaxopt.db left by an earlier send is replaced.
                File.Copy(Program.ApplicationPath + "\\zamowienia.db", Program.ApplicationPath + "\\minmaxopt.db", true);
            }
            catch (System.Exception ex)
            {
                new MessageBoxEx().Show(ex.Message);
                Program.SqlConnZamowienia.Open();
                return;
            }
            Program.SqlConnZamowienia.Open();


            System.Data.SQLite.SQLiteConnection zam = null;
            try
            {
                zam = new System.Data.SQLite.SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\minmaxopt.db;");
                zam.Open();
                System.Data.SQLite.SQLiteCommand comZam = new System.Data.SQLite.SQLiteCommand("", zam);
                // Drops the document, label, loss and other listed tables from the copy so only
                // the remaining tables go to the PC. VACUUM then rebuilds the file so the freed
                // pages are released. If any statement fails, the statements after it do not run,
                // the error is ignored, and the copy is sent as it stands.
                comZam.CommandText = "DROP TABLE dokumenty;DROP TABLE pozycje;DROP TABLE etykiety;DROP TABLE straty;DROP TABLE dokumentyinw;DROP TABLE pozycjeinw;DROP TABLE dokumentysp;DROP TABLE pozycjesp"; comZam.ExecuteNonQuery();
                comZam.CommandText = "VACUUM"; comZam.ExecuteNonQuery();
                comZam.Dispose(); zam.Close();
            }
            catch { }
            // Disposed outside the try so the connection is released even when an exception cut
            // off the Close above.
            if (zam != null)
                zam.Dispose();

            bool result = false;
            string trError = "";
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (Parametry.TrybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb form = new WybierzTryb();
                form.ShowDialog();
                tryb = form.tryb;
            }
            // Same Bluetooth-mode preparation as the other send handlers, followed by SendFileToPC
            // on the database copy.
            if (tryb == enumTrybTransmisji.Bluetooth)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    this.Controls.Add(PanelT);
                    PanelT.Location = new Point(0, 20);
                }
                PanelT.BringToFront();
                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show();
                PanelT.progressBar1.Value = 0;
                PanelT.Refresh();

                try
                {
                    result = SendFileToPC(Program.ApplicationPath + "\\minmaxopt.db", ref trError);
                }
                catch { }

                PanelT.Hide();
            }
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive itp = new TransmisjaPendrive(Program.ApplicationPath + "\\minmaxopt.db", false);
                itp.ShowDialog();
                result = itp.result;
                trError = itp.trError;
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!result)
            {
                if (trError != "")
                    new MessageBoxEx().Show(trError);
                return;
            }
        }

        /// <summary>
        /// Fetches imp_maxminout.db in the chosen mode and rebuilds the stored min/max/opt data
        /// from its dodatkowe table, then refreshes the counter. In Bluetooth mode PanelT is only
        /// created here, because GetFileFromPC resets and shows the panel itself.
        /// </summary>
        private void buttonPobierzIlosci_Click(object sender, EventArgs e)
        {
            bool result = false;
            string trError = "";

            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (Parametry.TrybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb form = new WybierzTryb();
                form.ShowDialog();
                tryb = form.tryb;
            }

            if (tryb == enumTrybTransmisji.Bluetooth)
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
                    result = GetFileFromPC(Program.ApplicationPath + "\\imp_maxminout.db", ref trError);
                }
                catch { }

                PanelT.Hide();
                Pending = false;

                okno.CursorHide();
                // A failed Bluetooth-mode download stops here. Its message is shown only when
                // TrError is non-empty.
                if (!result)
                {
                    if (trError != "")
                        new MessageBoxEx().Show(trError);
                    return;
                }
            }
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive itp = new TransmisjaPendrive(Program.ApplicationPath + "\\imp_maxminout.db", true);
                itp.ShowDialog();
                result = itp.result;
                trError = itp.trError;
                // A failed Pendrive-mode download stops here as well, so the import below runs
                // only after a successful transfer in either mode.
                if (!result)
                {
                    if (trError != "")
                        new MessageBoxEx().Show(trError);
                    return;
                }
            }

            System.Data.SQLite.SQLiteConnection c = null;
            try
            {
                c = new System.Data.SQLite.SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\imp_maxminout.db;");
                c.Open();
                // The whole dodatkowe table is loaded into memory, and the import connection is
                // closed before any stored data is changed.
                DataTable dt = new Jalvezo.JalvezoSQLite().FillDataTableSQL(new System.Data.SQLite.SQLiteCommand("SELECT * FROM dodatkowe", c));
                c.Close();
                c.Dispose();
                // Existing data is removed only when the download has at least one row, so an
                // empty table leaves the current data untouched. After that single wipe,
                // ZapiszDodatkoweBezUsuwania stores each row in turn.
                if (dt.Rows.Count > 0)
                    new Common().UsunDodatkoweWszystkie();

                foreach (DataRow dr in dt.Rows)
                {
                    ClassItem cis = new ClassItem();
                    cis.EAN = dr["ean"].ToString();
                    cis.IlosciOpis = dr["opis"].ToString();
                    // Convert.ToDecimal and Convert.ToInt32 throw on a null or non-numeric cell.
                    // The catch below then shows the message, and the rows stored before that
                    // point stay saved.
                    cis.IloscMax = Convert.ToDecimal(dr["ilosc_max"]);
                    cis.IloscMin = Convert.ToDecimal(dr["ilosc_min"]);
                    cis.IloscOpt = Convert.ToDecimal(dr["ilosc_opt"]);
                    cis.Kolor = Convert.ToInt32(dr["kolor"]);
                    cis.Nazwa = dr["nazwa"].ToString();
                    cis.ZapiszDodatkoweBezUsuwania();
                }
            }
            catch (System.Exception ex)
            {
                // Closes the import connection if it is still assigned. Errors from a second Close
                // or Dispose are swallowed so that the message box below still appears.
                try
                {
                    if (c != null)
                    {
                        c.Close();
                        c.Dispose();
                    }
                }
                catch { }
                new MessageBoxEx().Show(ex.Message);
            }
            // Refreshed after an error too, so the label shows how many rows ended up stored.
            labelIlosciDodatkowe.Text = "Ilości dodatkowe:" + new Common().IleIlosciDodatkowe.ToString();
        }


        /// <summary>
        /// Clears the picking list after a Yes answer without sending it. An empty list returns
        /// before the question.
        /// </summary>
        private void buttonusunKompletacja_Click(object sender, EventArgs e)
        {
            if (new Common().IleKompletacja == 0) return;
            if (new MessageBoxEx().Show("Czy wyczyścić listę kompletacji?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            new Common().WyczyscKompletacja();
            labelIleKompletacja.Text = "Ilość kompletacja:" + new Common().IleKompletacja.ToString(); ;
        }

        /// <summary>
        /// Sends the picking list the same way as labels: it rewrites kompletacja.txt through
        /// ZapiszKompletacjaDoPliku, sends it in the chosen mode, and asks before
        /// WyczyscKompletacja only when the send succeeded.
        /// </summary>
        private void buttonWyslijKompletacja_Click(object sender, EventArgs e)
        {
            if (new Common().IleKompletacja == 0) return;
            try
            {
                File.Delete(Program.ApplicationPath + "\\kompletacja.txt");
            }
            catch { }
            enumRezultatZapisu rz = new Common().ZapiszKompletacjaDoPliku(Program.ApplicationPath + "\\kompletacja.txt");
            if (rz != enumRezultatZapisu.Powodzenie)
            {
                new MessageBoxEx().Show(rz.ToString());
                return;
            }
            bool result = false;
            string trError = "";
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (Parametry.TrybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb form = new WybierzTryb();
                form.ShowDialog();
                tryb = form.tryb;
            }
            if (tryb == enumTrybTransmisji.Bluetooth)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    this.Controls.Add(PanelT);
                    PanelT.Location = new Point(0, 20);
                }
                PanelT.BringToFront();
                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show();
                PanelT.progressBar1.Value = 0;
                PanelT.Refresh();

                try
                {
                    result = SendFileToPC(Program.ApplicationPath + "\\kompletacja.txt", ref trError);
                }
                catch { }

                PanelT.Hide();
            }
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive itp = new TransmisjaPendrive(Program.ApplicationPath + "\\kompletacja.txt", false);
                itp.ShowDialog();
                result = itp.result;
                trError = itp.trError;
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!result)
            {
                if (trError != "")
                    new MessageBoxEx().Show(trError);
                return;
            }
            // Reached only after a successful transfer, because every failed one returned above.
            if (new MessageBoxEx().Show("Czy wyczyścić listę kompletacji?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            new Common().WyczyscKompletacja();
            labelIleKompletacja.Text = "Ilość kompletacja:" + new Common().IleKompletacja.ToString(); ;
        }

        /// <summary>
        /// Opens the shared preview with both the Etykiety and the Kompletacja flag set, then
        /// re-reads the picking counter when the dialog closes.
        /// </summary>
        private void buttonPodgladKompletacja_Click(object sender, EventArgs e)
        {
            if (new Common().IleKompletacja == 0) return;
            PriviLor.Okna.DokPodgladL3 o = new PriviLor.Okna.DokPodgladL3();
            o.Etykiety = true;
            o.Kompletacja = true;
            o.ShowDialog();
            labelIleKompletacja.Text = "Ilość kompletacja:" + new Common().IleKompletacja.ToString(); ;
        }

        /// <summary>
        /// Clears the min/max/opt data through WyczyscMinMaxOpt after a Yes answer. It is guarded
        /// by IleIlosciDodatkowe, the same counter the quantities send and download use.
        /// </summary>
        private void buttonUsunMinMaxOpt_Click(object sender, EventArgs e)
        {
            if (new Common().IleIlosciDodatkowe == 0) return;
            if (new MessageBoxEx().Show("Czy wyczyścić listę min,max,opt?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            new Common().WyczyscMinMaxOpt();
            labelIlosciDodatkowe.Text = "Ilości dodatkowe:" + new Common().IleIlosciDodatkowe.ToString(); ;
        }

        /// <summary>
        /// Sends the markdown list: it writes przeceny.txt through ZapiszPrzecenyDoPliku and sends
        /// it in the chosen mode. It offers WyczyscPrzeceny only after a successful send and a Yes
        /// answer.
        /// </summary>
        private void buttonSendPrzeceny_Click(object sender, EventArgs e)
        {
            if (new Common().IlePrzeceny == 0) return;
            try
            {
                File.Delete(Program.ApplicationPath + "\\straty.txt");
            }
            catch { }
            enumRezultatZapisu rz = new Common().ZapiszPrzecenyDoPliku(Program.ApplicationPath + "\\przeceny.txt");
            if (rz != enumRezultatZapisu.Powodzenie)
            {
                new MessageBoxEx().Show(rz.ToString());
                return;
            }

            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (Parametry.TrybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb form = new WybierzTryb();
                form.ShowDialog();
                tryb = form.tryb;
            }

            bool result = false;
            string trError = "";
            if (tryb == enumTrybTransmisji.Bluetooth)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    this.Controls.Add(PanelT);
                    PanelT.Location = new Point(0, 20);
                }
                PanelT.BringToFront();
                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show();
                PanelT.progressBar1.Value = 0;
                PanelT.Refresh();

                try
                {
                    result = SendFileToPC(Program.ApplicationPath + "\\przeceny.txt", ref trError);
                }
                catch { }

                PanelT.Hide();
            }
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive itp = new TransmisjaPendrive(Program.ApplicationPath + "\\przeceny.txt", false);
                itp.ShowDialog();
                result = itp.result;
                trError = itp.trError;
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!result)
            {
                if (trError != "")
                    new MessageBoxEx().Show(trError);
                return;
            }
            else
            {
                if (new MessageBoxEx().Show("Czy wyczyścić listę przecen?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;
                new Common().WyczyscPrzeceny();
                labelIlePrzeceny.Text = "Ilość przeceny:" + new Common().IlePrzeceny.ToString(); ;
            }
        }

        /// <summary>
        /// Clears the markdown list after a Yes answer without sending it. An empty list returns
        /// before the question.
        /// </summary>
        private void buttonDeletePrzeceny_Click(object sender, EventArgs e)
        {
            if (new Common().IlePrzeceny == 0) return;
            if (new MessageBoxEx().Show("Czy wyczyścić listę przecen?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            new Common().WyczyscPrzeceny();
            labelIlePrzeceny.Text = "Ilość przeceny:" + new Common().IlePrzeceny.ToString(); ;
        }

        /// <summary>
        /// Opens the shared preview in markdown mode and re-reads the markdown counter when the
        /// dialog closes.
        /// </summary>
        private void buttonShowPrzeceny_Click(object sender, EventArgs e)
        {
            if (new Common().IlePrzeceny == 0) return;

            PriviLor.Okna.DokPodgladL3 o = new PriviLor.Okna.DokPodgladL3();
            o.Przeceny = true;
            o.ShowDialog();
            labelIlePrzeceny.Text = "Ilość przeceny:" + new Common().IlePrzeceny.ToString(); ;
        }

        /// <summary>
        /// Opens the InputBoxStraty dialog when losses exist and re-reads the loss counter
        /// afterwards. Load hides this button unless Parametry.BTPrinterUse is set.
        /// </summary>
        private void buttonWydrukStraty_Click(object sender, EventArgs e)
        {
            if (new Common().IleStraty == 0) return;

            PriviLor.Okna.InputBoxStraty o = new PriviLor.Okna.InputBoxStraty();
            o.ShowDialog();
            labelIleStrat.Text = "Ilość strat:" + new Common().IleStraty.ToString();
        }
    }
}
