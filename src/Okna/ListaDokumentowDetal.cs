/*
 * Lists the retail documents stored in the SQLite tables dokumenty_detal (headers) and
 * pozycje_detal (lines), and lets the user add, preview, delete, edit, scan into and send them
 * from a small handheld screen. Every action that changes data ends by calling
 * WypelnijListViewDokument, which reloads the grid using the SortColumn and SortOrder state; Load
 * sets that state before the first fill. Sending first exports every document to detaliczne.txt as
 * one XML DataSet. It then pushes that file to a PC over TCP after a text handshake, or hands it
 * to a pendrive dialog. After a successful send the user may wipe both tables. The TCP path
 * expects PanelT to exist, and the send handler creates it before calling SendFileToPC.
 */
namespace PriceChecker.Okna
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Jalvezo;
    using PriviLor.Okna;

    /// <summary>
    /// Each handler reads the selected document's id from the first list column, which FillListView
    /// fills from idDok and WypelnijListViewDokument gives a width of 0, so the id is present on
    /// every row but not visible.
    /// </summary>
    public class ListaDokumentowDetal : Form
    {
        private Button buttonDodaj;
        private Button buttonWyslij;
        private Button buttonWybierz;
        private Button buttonUsun;
        private Button buttonEdytuj;
        private Button button1;
        private ListView lista;
        private Button buttonZmienDate;
        private IContainer components;

        public ListaDokumentowDetal()
        {
            this.InitializeComponent();
            // SendFileToPC's connect loop reads Timeout on each attempt and aborts with a timeout
            // message when it is true; it starts false here and is reset after each completed
            // send.
            this.Timeout = false;
            this.Pending = false;
            okno.Full(this);
            okno.CheckMC3000(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // If the dialog is not confirmed, dokD stays as this fresh instance, and the IdDok
            // test below alone decides whether the list is refreshed and a row selected.
            ClassDokumentDetaliczny dokD = new ClassDokumentDetaliczny();
            NowyDokument document = new NowyDokument();
            document.Detaliczny = true;
            if (document.ShowDialog() == DialogResult.OK)
            {
                dokD = document.dokD;
            }
            document.Dispose();
            document = null;
            // After a new document is saved, the grid is rebuilt and the row whose hidden id
            // column matches the new IdDok is selected and focused, so the user lands on it
            // whatever the current sort order is.
            if (dokD.IdDok >= 1)
            {
                this.WypelnijListViewDokument();
                foreach (ListViewItem item in this.lista.Items)
                {
                    int num = int.Parse(item.SubItems[0].Text);
                    if (num == dokD.IdDok)
                    {
                        this.lista.Items[item.Index].Selected = true;
                        this.lista.Items[item.Index].Focused = true;
                        break;
                    }
                }
            }
        }

        private void buttonEdytuj_Click(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            ClassDokumentDetaliczny dokD = new ClassDokumentDetaliczny();
            if (this.lista.FocusedItem != null)
            {
                int num = int.Parse(this.lista.FocusedItem.SubItems[0].Text);
                dokD.Wczytaj(num);
                // A document with no lines gets a message instead of the preview dialog, so
                // DokPodgladL3 is only opened for documents that have at least one line.
                if (dokD.IlePozycji == 0)
                {
                    new MessageBoxEx().Show("Dokument nie zawiera żadnych pozycji");
                }
                else
                {
                    DokPodgladL3 podgladl = new DokPodgladL3(dokD);
                    podgladl.ShowDialog();
                    podgladl.Dispose();
                }
            }
        }

        /// <summary>
        /// Click handler of buttonUsun (wired in InitializeComponent). After the user confirms, it
        /// deletes the focused document and reloads the grid. The deleted row is gone, so focus
        /// moves to the first remaining row, or to none when the list is empty.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (this.lista.FocusedItem != null)
            {
                if (new MessageBoxEx().Show("Czy na pewno usunąć dokument?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    new Common().UsunDokumentDetaliczny(int.Parse(this.lista.FocusedItem.SubItems[0].Text));
                    this.WypelnijListViewDokument();
                    if (this.lista.Items.Count > 0)
                    {
                        this.lista.Items[0].Focused = true;
                        this.lista.Items[0].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the scanning screen for the focused document, but only when loading it produced a
        /// positive IdDok. Any exception thrown while building or showing SkanowanieDetal is
        /// swallowed, so the user simply returns to this list.
        /// </summary>
        private void buttonWybierz_Click(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (this.lista.FocusedItem != null)
            {
                int num = int.Parse(this.lista.FocusedItem.SubItems[0].Text);
                ClassDokumentDetaliczny dokD = new ClassDokumentDetaliczny();
                dokD.Wczytaj(num);
                if (dokD.IdDok > 0)
                {
                    try
                    {
                        SkanowanieDetal detal = new SkanowanieDetal(dokD);
                        detal.ShowDialog();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Send flow: export all documents to detaliczne.txt, pick a transfer mode, transfer, then
        /// offer to clear the local tables. With an empty list nothing is exported or sent.
        /// </summary>
        private void buttonWyslij_Click(object sender, EventArgs e)
        {
            if (this.lista.Items.Count == 0)
            {
                new MessageBoxEx().Show("Brak dokumentów do wysłania");
            }
            else
            {
                try
                {
                    // Removes the previous export before writing a new one. Any error from the
                    // delete is ignored, and the save below overwrites the file in any case.
                    File.Delete(Program.ApplicationPath + @"\detaliczne.txt");
                }
                catch
                {
                }
                // In the code shown SaveDetaliczneToFile2 returns only Powodzenie; an exception
                // raised while exporting is not caught here and leaves this handler.
                enumRezultatZapisu rezultatZapisu = this.SaveDetaliczneToFile2(Program.ApplicationPath + @"\detaliczne.txt");
                if (rezultatZapisu != enumRezultatZapisu.Powodzenie)
                {
                    new MessageBoxEx().Show(rezultatZapisu.ToString());
                }
                else
                {
                    bool result = false;
                    string trError = "";
                    // The configured mode is used as is, unless it is Pytaj, in which case the
                    // WybierzTryb dialog lets the user choose. A mode other than USB, Pendrive or
                    // Pendrive2 sends nothing and leaves result false.
                    enumTrybTransmisji transmisjaLubo = Parametry.TrybTransmisji;
                    if (transmisjaLubo == enumTrybTransmisji.Pytaj)
                    {
                        WybierzTryb tryb = new WybierzTryb();
                        tryb.ShowDialog();
                        transmisjaLubo = tryb.tryb;
                    }
                    if (transmisjaLubo == enumTrybTransmisji.USB)
                    {
                        new Common().UstawActiveSync();
                        // The transfer panel is created on the first USB send and reused
                        // afterwards. It sits 20 pixels down and is brought to the front because
                        // it overlays the list and buttons.
                        if (this.PanelT == null)
                        {
                            this.PanelT = new PanTran();
                            base.Controls.Add(this.PanelT);
                            this.PanelT.Location = new Point(0, 20);
                        }
                        this.PanelT.BringToFront();
                        this.PanelT.Hide();
                        this.PanelT.progressBar1.Visible = false;
                        this.PanelT.label_import.Visible = false;
                        this.PanelT.label_transmisja.Text = this.t1;
                        this.PanelT.label_transmisja.Visible = true;
                        this.PanelT.Show();
                        this.PanelT.progressBar1.Value = 0;
                        this.PanelT.Refresh();
                        try
                        {
                            // Exceptions from SendFileToPC are swallowed, leaving result false. If
                            // trError was never filled, the failure check below shows no message.
                            result = this.SendFileToPC(Program.ApplicationPath + @"\detaliczne.txt", ref trError);
                        }
                        catch
                        {
                        }
                        this.PanelT.Hide();
                    }
                    // Both pendrive modes use the same dialog, which reports its own success flag
                    // and error text back through result and trError.
                    if ((transmisjaLubo == enumTrybTransmisji.Pendrive) || (transmisjaLubo == enumTrybTransmisji.Pendrive2))
                    {
                        TransmisjaPendrive pendrive = new TransmisjaPendrive(Program.ApplicationPath + @"\detaliczne.txt", false);
                        pendrive.ShowDialog();
                        result = pendrive.result;
                        trError = pendrive.trError;
                    }
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    // A failure is reported only when some error text was set. For example, a
                    // failed DNS lookup in SendFileToPC shows its own message and leaves trError
                    // empty.
                    if (!result)
                    {
                        if (trError != "")
                        {
                            new MessageBoxEx().Show(trError);
                        }
                    }
                    else
                    {
                        okno.CursorHide();
                        if (new MessageBoxEx().Show("Wysyłanie zamówień detalicznych zakończyło się powodzeniem\nCzy usunąć wszystkie dokumenty z kolektora?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            // Clears all headers and then all lines in the shared order database.
                            // This runs only after a confirmed successful send, because the local
                            // copies are lost.
                            SQLiteCommand command1 = new SQLiteCommand("", Program.SqlConnZamowienia);
                            okno.CursorShow();
                            command1.CommandText = "Delete from dokumenty_detal";
                            command1.ExecuteNonQuery();
                            command1.CommandText = "Delete from pozycje_detal";
                            command1.ExecuteNonQuery();
                            try
                            {
                                // COMMIT closes any transaction left open on the connection.
                                // SQLite raises an error when none is active, and that error is
                                // ignored here.
                                command1.CommandText = "COMMIT";
                                command1.ExecuteNonQuery();
                            }
                            catch
                            {
                            }
                            try
                            {
                                // VACUUM rebuilds the database file to reclaim the space freed by
                                // the deletes. SQLite refuses it inside an open transaction, so it
                                // runs after the COMMIT attempt, and its errors are also ignored.
                                command1.CommandText = "VACUUM";
                                command1.ExecuteNonQuery();
                            }
                            catch
                            {
                            }
                            okno.CursorHide();
                        }
                    }
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Reopens the focused document in NowyDokument in edit mode. The list is rebuilt only when
        /// that dialog returns OK, since the creation date or description shown in the grid may
        /// have changed.
        /// </summary>
        private void buttonZmienDate_Click(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            ClassDokumentDetaliczny dokD = new ClassDokumentDetaliczny();
            if (this.lista.FocusedItem != null)
            {
                int num = int.Parse(this.lista.FocusedItem.SubItems[0].Text);
                dokD.Wczytaj(num);
                NowyDokument document = new NowyDokument();
                document.Detaliczny = true;
                document.dokD = dokD;
                document.TrybEdycji = true;
                // This form is TopMost, so it gives that up while the edit dialog is shown, then
                // takes it back afterwards so that the dialog can appear on top.
                base.TopMost = false;
                document.TopMost = true;
                document.BringToFront();
                if (document.ShowDialog() == DialogResult.OK)
                {
                    this.WypelnijListViewDokument();
                }
                base.TopMost = true;
            }
        }

        /// <summary>
        /// Writes each document's lines as a separate XML fragment to one file, encoded with code
        /// page 1250 (0x4e2). It queries pozycje_detal directly with one reused parameterised
        /// command. An exception while writing shows its message and returns BladOtwarciaPliku.
        /// </summary>
        private enumRezultatZapisu SaveDetaliczneToFile(string nazwa)
        {
            SQLiteCommand command = new SQLiteCommand("SELECT Iddok FROM dokumenty_detal", Program.SqlConnZamowienia);
            List<int> list = new JalvezoSQLite().FillListOfInt32(command, 0);
            try
            {
                command.Dispose();
            }
            catch
            {
            }
            SQLiteCommand command2 = new SQLiteCommand("select * from pozycje_detal WHERE IdDok=@iddok", Program.SqlConnZamowienia);
            StreamWriter writer = null;
            writer = new StreamWriter(nazwa, false, Encoding.GetEncoding(0x4e2));
            try
            {
                foreach (int num in list)
                {
                    // Clearing the parameters on each pass keeps exactly one @iddok bound, set to
                    // the current document id.
                    command2.Parameters.Clear();
                    command2.Parameters.AddWithValue("@iddok", num);
                    ClassDokumentDetaliczny dokD = new ClassDokumentDetaliczny();
                    dokD.Wczytaj(num);
                    DataTable table = new DataTable();
                    table = new JalvezoSQLite().FillDataTableSQL(command2);
                    table.TableName = "dokument_detaliczny";
                    table.ExtendedProperties.Add("typ", "detaliczny");
                    table.ExtendedProperties.Add("datastart", dokD.DataUtworzenia);
                    table.ExtendedProperties.Add("opis", dokD.Opis);
                    table.ExtendedProperties.Add("flaga", dokD.Flaga);
                    table.WriteXml(writer, XmlWriteMode.IgnoreSchema, true);
                }
                writer.Close();
            }
            catch (Exception exception)
            {
                command2.Dispose();
                new MessageBoxEx().Show(exception.Message);
                if (writer != null)
                {
                    try
                    {
                        writer.Dispose();
                    }
                    catch
                    {
                    }
                }
                return enumRezultatZapisu.BladOtwarciaPliku;
            }
            if (writer != null)
            {
                try
                {
                    writer.Dispose();
                }
                catch
                {
                }
            }
            command2.Dispose();
            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Builds one DataSet named detaliczne with one table per document, in the order the
        /// unsorted SELECT returns the ids. It writes that DataSet with its schema, so the extended
        /// properties (creation date as both datastart and dataend, description, flag) reach the
        /// file as schema annotations. With no documents, an empty DataSet is still written.
        /// </summary>
        public enumRezultatZapisu SaveDetaliczneToFile2(string nazwa)
        {
            SQLiteCommand command = new SQLiteCommand("SELECT Iddok FROM dokumenty_detal", Program.SqlConnZamowienia);
            List<int> list = new JalvezoSQLite().FillListOfInt32(command, 0);
            try
            {
                command.Dispose();
            }
            catch
            {
            }
            DataSet set = new DataSet("detaliczne");
            int num = 1;
            foreach (int num2 in list)
            {
                ClassDokumentDetaliczny dokD = new ClassDokumentDetaliczny();
                dokD.Wczytaj(num2);
                DataTable table = new DataTable();
                table = dokD.WszystkiePozycje();
                // A DataSet needs distinct table names, so the tables are numbered by position
                // rather than by id. Three documents with ids 7, 9 and 12 become Doc_1, Doc_2 and
                // Doc_3.
                table.TableName = "Doc_" + num.ToString();
                table.ExtendedProperties.Add("typ", "");
                table.ExtendedProperties.Add("datastart", dokD.DataUtworzenia);
                table.ExtendedProperties.Add("dataend", dokD.DataUtworzenia);
                table.ExtendedProperties.Add("opis", dokD.Opis);
                table.ExtendedProperties.Add("flaga", dokD.Flaga);
                set.Tables.Add(table);
                set.AcceptChanges();
                num++;
            }
            set.WriteXml(nazwa, XmlWriteMode.WriteSchema);
            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Sends the file over TCP to the configured PC. It resolves the address, connects with
        /// retries, waits for a 256-byte handshake that must read PC_WAIT_FOR_DATA, then streams
        /// the file in 8 KB blocks while updating PanelT. It returns true on a complete send. On
        /// failure it returns false; in most failure paths it deletes the file, and in some it sets
        /// TrError. PanelT must already exist before this is called.
        /// </summary>
        private bool SendFileToPC(string NazwaPliku, ref string TrError)
        {
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            Cursor.Show();
            this.PanelT.progressBar1.Visible = false;
            this.PanelT.label_import.Visible = false;
            this.PanelT.label_transmisja.Text = this.t1;
            this.PanelT.label_transmisja.Visible = true;
            this.PanelT.Show();
            this.PanelT.progressBar1.Value = 0;
            this.PanelT.Refresh();
            string transmisjaDefaultHost = Parametry.TransmisjaDefaultHost;
            byte[] buffer = new byte[0x100];
            IPHostEntry defaultHost;
            try
            {
                // With TransmisjaUSB set, the address comes from a DNS lookup of the default host,
                // and the first address in the result is used. Otherwise the user-entered host
                // string is used as it is.
                if (Parametry.TransmisjaUSB)
                {
                    defaultHost = Dns.GetHostEntry(transmisjaDefaultHost);
                }
                else
                {
                    defaultHost = null;
                }
            }
            catch (Exception exception)
            {
                // A failed lookup is shown directly and returns false without setting TrError, so
                // the caller shows no second message.
                new MessageBoxEx().Show(exception.Message);
                return false;
            }
            bool blad = false;
            this.PanelT.label_transmisja.Text = "Oczekuję na połączenie..";
            this.PanelT.label_transmisja.Refresh();
            int proby = 0;
            Stream stream = null;
            TcpClient client = null;
            NetworkStream networkStream = null;
            string adres = "";
            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    adres = defaultHost.AddressList[0].ToString();
                }
                else
                {
                    adres = Parametry.TransmisjaUserHost;
                }
            }
            catch
            {
            }
            // An empty address (including an empty AddressList, which throws above and is
            // swallowed) ends the send with an error text before the file is opened.
            if (adres == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }
            this.Timeout = false;
            try
            {
                stream = File.OpenRead(NazwaPliku);
                // Both retry loops count failures in proby against Parametry.TransmisjaTimeout; the
                // connect loop allows one attempt more than the handshake loop, so hitting
                // TransmisjaTimeout+1 there means no connection was ever made.
                while (proby < (Parametry.TransmisjaTimeout + 1))
                {
                    blad = false;
                    if (this.Timeout)
                    {
                        throw new Exception("Przekroczony czas oczekiwania na połączenie");
                    }
                    try
                    {
                        // On the first pass, and after a failed data transfer sets client to null,
                        // a new TcpClient is created and connected in one step. Otherwise the
                        // existing client is reconnected.
                        if (client == null)
                        {
                            client = new TcpClient(adres, Parametry.TransmisjaDefaultPort);
                        }
                        else
                        {
                            client.Connect(adres, Parametry.TransmisjaDefaultPort);
                        }
                    }
                    catch
                    {
                        proby++;
                        Application.DoEvents();
                        continue;
                    }
                    networkStream = client.GetStream();
                    int przeczytano = 0;
                    int count = 0x2000;
                    byte[] blok = new byte[count];
                    this.PanelT.label_transmisja.Text = "Wysyłanie: 0";
                    int wyslano = 0;
                    // The file length is taken once per connection for the percentage. The int
                    // cast limits it to files under 2 GB.
                    int rozmiar = (int) stream.Length;
                    // Handshake: the PC must send a full 256-byte block before any data goes out.
                    // A zero-byte read means the peer closed, so the client reconnects after one
                    // second and counts an attempt; CzytajNaglowek reads a block that comes in pieces.
                    while (proby < Parametry.TransmisjaTimeout)
                    {
                        try
                        {
                            int odebrano = 0;
                            odebrano = Common.CzytajNaglowek(networkStream, buffer);
                            if (odebrano == 0)
                            {
                                throw new Exception();
                            }
                            if (odebrano == 0x100)
                            {
                                break;
                            }
                        }
                        catch
                        {
                            networkStream.Flush();
                            networkStream.Close();
                            client.Close();
                            Thread.Sleep(0x3e8);
                            client = new TcpClient();
                            // If this reconnect throws, the exception is not caught by the inner
                            // handler. It goes to the outer catch and ends the whole send as a
                            // failure.
                            client.Connect(adres, Parametry.TransmisjaDefaultPort);
                            networkStream = client.GetStream();
                            proby++;
                        }
                    }
                    // This also triggers when the connect retries already used up
                    // TransmisjaTimeout attempts. In that case the handshake loop never runs and
                    // no handshake was received.
                    if (proby == Parametry.TransmisjaTimeout)
                    {
                        throw new Exception();
                    }
                    // The handshake block is read as ASCII with trailing spaces trimmed. Any other
                    // text closes everything and returns false, without setting TrError and
                    // without deleting the file.
                    if (Encoding.ASCII.GetString(buffer, 0, 0x100).TrimEnd(new char[] { ' ' }) != "PC_WAIT_FOR_DATA")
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
                            client.Close();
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
                            przeczytano = stream.Read(blok, 0, count);
                            networkStream.Write(blok, 0, przeczytano);
                            wyslano += przeczytano;
                            // Progress is a float ratio clamped to 100. For a 20000-byte file,
                            // after the first 8192-byte block it shows 8 KB (8192/1024, integer
                            // division) and 40 % (8192/20000*100 = 40.96, truncated).
                            int procent = (int) (((wyslano / ((float) rozmiar)) * 100f));
                            if (procent > 100)
                            {
                                procent = 100;
                            }
                            this.PanelT.label_transmisja.Text = "Wysyłanie: " + (wyslano / 0x400).ToString() + " KB  [" + procent.ToString() + " %]";
                            this.PanelT.label_transmisja.Refresh();
                            this.PanelT.progressBar1.Value = procent;
                            if (przeczytano == 0)
                            {
                                // Setting proby past both limits is what ends the outer connect
                                // loop after a complete send; it also keeps the
                                // TransmisjaTimeout+1 check below from flagging a failure.
                                proby = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }
                        catch
                        {
                            // A failed read or write drops the connection and reopens the file
                            // from the start. It then waits one second, counts an attempt and
                            // returns to the connect loop. That loop builds a new client, and the
                            // resend restarts at byte 0 with progress reset.
                            networkStream.Close();
                            client.Close();
                            stream.Close();
                            client = null;
                            stream = File.OpenRead(NazwaPliku);
                            blad = true;
                            Thread.Sleep(0x3e8);
                            proby++;
                            break;
                        }
                    }
                }
                // Reaching exactly TransmisjaTimeout+1 means the connect loop ran out of attempts
                // without a complete send, which counts as a failure.
                if (proby == (Parametry.TransmisjaTimeout + 1))
                {
                    blad = true;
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
                    client.Close();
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
                // Any exception thrown in the transfer becomes the error text for the caller.
                // Resources are closed individually and the export file is removed.
                TrError = ex.Message;
                blad = true;
                try
                {
                    networkStream.Close();
                }
                catch
                {
                }
                if (client != null)
                {
                    client.Close();
                }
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
            // On failure the export file is deleted, so a later send starts with a fresh export.
            if (blad)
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
                return !blad;
            }
            if (File.Exists(NazwaPliku))
            {
                blad = false;
            }
            this.Timeout = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return !blad;
        }

        /// <summary>
        /// Lays out the controls for a 240×320 screen with no border or control box. Delete is
        /// wired to button3_Click, and Escape is handled through the form's KeyPress event.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonDodaj = new Button();
            this.buttonWyslij = new Button();
            this.buttonWybierz = new Button();
            this.buttonUsun = new Button();
            this.buttonEdytuj = new Button();
            this.button1 = new Button();
            this.lista = new ListView();
            this.buttonZmienDate = new Button();
            base.SuspendLayout();
            this.buttonDodaj.BackColor = Color.WhiteSmoke;
            this.buttonDodaj.Location = new Point(0x79, 0xfa);
            this.buttonDodaj.Name = "buttonDodaj";
            this.buttonDodaj.Size = new Size(0x3a, 0x22);
            this.buttonDodaj.TabIndex = 9;
            this.buttonDodaj.Text = "Dodaj nowy";
            this.buttonDodaj.Click += new EventHandler(this.buttonDodaj_Click);
            this.buttonWyslij.BackColor = Color.WhiteSmoke;
            this.buttonWyslij.Location = new Point(80, 0x11d);
            this.buttonWyslij.Name = "buttonWyslij";
            this.buttonWyslij.Size = new Size(0x5f, 0x22);
            this.buttonWyslij.TabIndex = 11;
            this.buttonWyslij.Text = "Wyslij zamówienia";
            this.buttonWyslij.Click += new EventHandler(this.buttonWyslij_Click);
            this.buttonWybierz.BackColor = Color.WhiteSmoke;
            this.buttonWybierz.Location = new Point(1, 0xfa);
            this.buttonWybierz.Name = "buttonWybierz";
            this.buttonWybierz.Size = new Size(0x3a, 0x22);
            this.buttonWybierz.TabIndex = 7;
            this.buttonWybierz.Text = "Wybierz";
            this.buttonWybierz.Click += new EventHandler(this.buttonWybierz_Click);
            this.buttonUsun.BackColor = Color.WhiteSmoke;
            this.buttonUsun.Location = new Point(0xb5, 0x11d);
            this.buttonUsun.Name = "buttonUsun";
            this.buttonUsun.Size = new Size(0x3a, 0x22);
            this.buttonUsun.TabIndex = 12;
            this.buttonUsun.Text = "Usuń";
            this.buttonUsun.Click += new EventHandler(this.button3_Click);
            this.buttonEdytuj.BackColor = Color.WhiteSmoke;
            this.buttonEdytuj.Location = new Point(0x3d, 0xfa);
            this.buttonEdytuj.Name = "buttonEdytuj";
            this.buttonEdytuj.Size = new Size(0x3a, 0x22);
            this.buttonEdytuj.TabIndex = 8;
            this.buttonEdytuj.Text = "Podgląd";
            this.buttonEdytuj.Click += new EventHandler(this.buttonEdytuj_Click);
            this.button1.BackColor = Color.WhiteSmoke;
            this.button1.Location = new Point(0, 0x11d);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x4c, 0x22);
            this.button1.TabIndex = 10;
            this.button1.Text = "[ESC] Wróć";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.lista.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.lista.FullRowSelect = true;
            this.lista.Location = new Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new Size(240, 0xf4);
            this.lista.TabIndex = 13;
            this.lista.View = View.Details;
            this.lista.ColumnClick += new ColumnClickEventHandler(this.lista_ColumnClick);
            this.buttonZmienDate.BackColor = Color.WhiteSmoke;
            this.buttonZmienDate.Location = new Point(0xb6, 0xfa);
            this.buttonZmienDate.Name = "buttonZmienDate";
            this.buttonZmienDate.Size = new Size(0x3a, 0x22);
            this.buttonZmienDate.TabIndex = 14;
            this.buttonZmienDate.Text = "Zmień";
            this.buttonZmienDate.Click += new EventHandler(this.buttonZmienDate_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            base.ClientSize = new Size(240, 320);
            base.ControlBox = false;
            base.Controls.Add(this.buttonZmienDate);
            base.Controls.Add(this.lista);
            base.Controls.Add(this.buttonDodaj);
            base.Controls.Add(this.buttonWyslij);
            base.Controls.Add(this.buttonWybierz);
            base.Controls.Add(this.buttonUsun);
            base.Controls.Add(this.buttonEdytuj);
            base.Controls.Add(this.button1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ListaDokumentowDetal";
            this.Text = "ListaDokumentowDetal";
            base.TopMost = true;
            base.Load += new EventHandler(this.ListaDokumentowDetal_Load);
            base.KeyPress += new KeyPressEventHandler(this.lista_KeyPress);
            base.ResumeLayout(false);
        }

        private void ListaDokumentowDetal_Load(object sender, EventArgs e)
        {
            MultiLineButton.MakeButtonMultiline(this.buttonDodaj);
            MultiLineButton.MakeButtonMultiline(this.buttonWyslij);
            // The net effect of these three assignments is that both the Podgląd and Usuń buttons
            // are visible.
            this.buttonEdytuj.Visible = this.buttonUsun.Visible = false;
            this.buttonEdytuj.Visible = true;
            this.buttonUsun.Visible = true;
            // The sort state must be set before the first fill because WypelnijListViewDokument
            // puts both values directly into the ORDER BY clause.
            this.SortColumn = "idDok";
            this.SortOrder = "asc";
            this.WypelnijListViewDokument();
            this.lista.Focus();
            if (this.lista.Items.Count > 0)
            {
                this.lista.Items[0].Focused = true;
                this.lista.Items[0].Selected = true;
            }
            okno.CursorHide();
        }

        /// <summary>
        /// Clicking the id column does nothing. The other two columns set the sort field, and every
        /// accepted click flips the one shared direction. For example, starting from idDok asc,
        /// clicking column 1 gives Utworzony desc, and then clicking column 2 gives Opis asc.
        /// </summary>
        private void lista_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != 0)
            {
                if (e.Column == 1)
                {
                    this.SortColumn = "Utworzony";
                }
                if (e.Column == 2)
                {
                    this.SortColumn = "Opis";
                }
                if (this.SortOrder == "asc")
                {
                    this.SortOrder = "desc";
                }
                else
                {
                    this.SortOrder = "asc";
                }
                this.WypelnijListViewDokument();
            }
        }

        private void lista_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void lista_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\x001b' is Escape. It closes the form directly, while the Wróć button first sets
            // DialogResult to Cancel.
            if (e.KeyChar == '\x001b')
            {
                base.Close();
            }
        }

        [DllImport("coredll.dll")]
        private static extern void SystemIdleTimerReset();
        /// <summary>
        /// SortColumn and SortOrder are concatenated into the SQL, so they are only ever set to the
        /// column aliases idDok, Utworzony or Opis and to asc or desc. Widths 0, 120 and 118 hide
        /// the id column.
        /// </summary>
        private void WypelnijListViewDokument()
        {
            SQLiteCommand command = null;
            command = new SQLiteCommand("", Program.SqlConnZamowienia);
            command.CommandText = "SELECT idDok,data_start as [Utworzony],opis as [Opis] FROM dokumenty_detal order by " + this.SortColumn + " " + this.SortOrder;
            this.FillListView(command, new string[] { "idDok", "Utworzony", "Opis" }, new int[] { 0, 120, 0x76 }, this.lista);
            command.Dispose();
        }
        /// <summary>
        /// Rebuilds the ListView from the reader. The first result column becomes the item text,
        /// and each further column up to kolumny.Length becomes a subitem. The query must return at
        /// least as many columns as names are given. The control is hidden while it is refilled,
        /// and the method returns the row count.
        /// </summary>
        public int FillListView(SQLiteCommand command, string[] kolumny, int[] szerokosci, ListView l)
        {
            l.Visible = false;
            l.SuspendLayout();
            l.Items.Clear();
            l.Columns.Clear();
            // Widths are designed for a 240-pixel-wide screen and scaled by the real width. On a
            // 480-wide screen the factor is 2, so 120 becomes 240. The caller's array is changed
            // in place.
            float num = Screen.PrimaryScreen.Bounds.Width / 240f;
            for (int i = 0; i < kolumny.Length; i++)
            {
                if (num != 1f)
                {
                    szerokosci[i] = (int) (szerokosci[i] * num);
                }
            }
            for (int j = 0; j < kolumny.Length; j++)
            {
                l.Columns.Add(kolumny[j], szerokosci[j], HorizontalAlignment.Left);
            }
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                ListViewItem item = new ListViewItem();
                item.Text = reader[0].ToString();
                for (int i = 0; i < (kolumny.Length - 1); i++)
                {
                    // DateTime values are formatted as yyyy-MM-dd HH:mm. Everything else,
                    // including DBNull, goes through ToString, and DBNull gives an empty cell.
                    if (reader[1 + i].GetType() == typeof(DateTime))
                    {
                        item.SubItems.Add(reader.GetDateTime(1 + i).ToString("yyyy-MM-dd HH:mm"));
                        continue;
                    }
                    item.SubItems.Add(reader[1 + i].ToString());
                }
                l.Items.Add(item);
            }
            l.ResumeLayout();
            l.Visible = true;
            reader.Close();
            reader.Dispose();
            this.SetHeight(l, 20);
            return l.Items.Count;
        }

        /// <summary>
        /// A ListView sizes its rows to the small image height, so attaching a 1×height ImageList
        /// makes every row at least that many pixels tall. A new list is attached on each refresh.
        /// </summary>
        private void SetHeight(ListView listView, int height)
        {
            ImageList list = new ImageList();
            list.ImageSize = new Size(1, height);
            listView.SmallImageList = list;
        }

        private bool Pending { get; set; }

        /// <summary>
        /// Created on the first USB send and reused by SendFileToPC for its status label and
        /// progress bar.
        /// </summary>
        private PanTran PanelT { get; set; }

        private string SortColumn { get; set; }

        private string SortOrder { get; set; }

        private bool Timeout { get; set; }

        /// <summary>
        /// Status text put on the transfer panel before the connection attempt starts.
        /// </summary>
        private string t1 = "Przygotowywanie do transmisji...";
    }
}
