/*
 * Lists stored inventory documents, or PZ documents in station mode, from the shared SQLite
 * connection, and lets the user open, preview, add, delete and export them, and refresh the
 * station goods table. Handlers load the focused row's hidden id into the shared
 * Program.DokumentInw, which the scanning and preview forms are opened after, and reload the list
 * after each change. Export writes the document to a file under Program.ApplicationPath and moves
 * it either through a pendrive dialog or over TCP with SendFileToPC. The goods refresh pulls a
 * semicolon-separated file with GetFileFromPC and rebuilds the towarysp table from it. Both TCP
 * routines run a header handshake with the PC, retry up to Parametry.TransmisjaTimeout times,
 * report on the shared PanelT panel, and delete the local file when they end with the error flag
 * set.
 */
using System;
using System.Drawing;
using System.Text;
using PriviLor;
using System.Windows.Forms;
using System.Data;
using System.Net;
using System.Net.Sockets;
using PriceChecker;
using System.Runtime.InteropServices;
using InTheHand.Net.Sockets;
using System.Threading;
using System.Net.NetworkInformation;
using System.IO;
using Ionic.Zip;
using PriviLor.Okna;

namespace PriceChecker.Okna
{
    public partial class ListaInwentur : Form
    {
        /// <summary>
        /// False for inventory mode and true for station mode. It picks the table the list reads,
        /// the export file names and writers, and the captions and buttons shown in
        /// DokPodgladL_Load.
        /// </summary>
        bool TrybStacji;
        /// <summary>
        /// Created on the first ActiveSync transfer by whichever handler runs it, and added to this
        /// form's controls. SendFileToPC and GetFileFromPC write to it without a null check, so it
        /// must exist before they are called.
        /// </summary>
        PanTran PanelT;
        /// <summary>
        /// Reset to false before and after each TCP transfer. It is checked at the start of every
        /// connection attempt, where true aborts with a timeout message.
        /// </summary>
        private bool Timeout;
        bool Pending;
        /// <summary>
        /// Sort state set in DokPodgladL_Load and changed by lista_ColumnClick.
        /// </summary>
        private string SortColumn;
        private string SortOrder;
        /// <summary>
        /// Status text shown on PanelT at the start of every transfer.
        /// </summary>
        string t1 = "Przygotowywanie do transmisji...";

        /// <summary>
        /// Windows CE import from coredll.dll that resets the system idle timer, which keeps the
        /// device from suspending for inactivity.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern void SystemIdleTimerReset();


        /// <summary>
        /// Inventory mode only. InitializeComponent runs first, so the controls exist before the
        /// form is handed to okno.Full and okno.CheckMC3000.
        /// </summary>
        public ListaInwentur()
        {
            InitializeComponent();
            TrybStacji = false;
            okno.Full(this);
            okno.CheckMC3000(this);
        }
        /// <summary>
        /// tryb 1 selects inventory mode and tryb 2 station mode. Any other value leaves TrybStacji
        /// at its default false, which is the same as the parameterless constructor.
        /// </summary>
        public ListaInwentur(int tryb)
        {
            InitializeComponent();
            if (tryb == 1) TrybStacji = false;
            if (tryb == 2) TrybStacji = true;
            okno.Full(this);
            okno.CheckMC3000(this);
        }

        /// <summary>
        /// Sets up the buttons for the current mode, then fills the list and selects the first row.
        /// This gives Wybierz, Podgląd, Usuń and the send buttons a FocusedItem to act on.
        /// </summary>
        private void DokPodgladL_Load(object sender, EventArgs e)
        {
            MultiLineButton.MakeButtonMultiline(buttonDodaj);
            MultiLineButton.MakeButtonMultiline(buttonZmienDate);
            MultiLineButton.MakeButtonMultiline(buttonSendDocuments);
            MultiLineButton.MakeButtonMultiline(buttonSendDocuments2);
            MultiLineButton.MakeButtonMultiline(buttonWyslij);
            MultiLineButton.MakeButtonMultiline(buttonAktualizujTowary);
            // Both buttons stay disabled in either mode, whatever their Visible setting.
            buttonSendDocuments2.Enabled = buttonGetDocuments.Enabled = false;
            // Station mode hides the buttons that send all documents, shows the goods refresh
            // button, and shows the current number of station goods in labelProgress.
            if (TrybStacji)
            {
                buttonZmienDate.Visible = false;
                buttonWyslij.Text = "Wyślij PZ";
                tabPage1.Text = "Stacja Paliw";
                buttonGetDocuments.Visible = false;
                buttonSendDocuments.Visible = false;
                buttonSendDocuments2.Visible = false;
                buttonAktualizujTowary.Visible = true;
                int ile = new Common().IleTowarySp;
                labelProgress.Text = "Towary stacja: " + ile.ToString();
                // The update time is appended only when goods exist and Parametry.LastSpUpdate
                // differs from 2000-01-01. buttonAktualizujTowary_Click applies the same check
                // after a refresh. The "\n" puts the time on a second label line.
                if (ile > 0 && Parametry.LastSpUpdate != DateTime.Parse("2000-01-01")) labelProgress.Text += "\nAktualizacja: " + Parametry.LastSpUpdate.ToString("yyyy-MM-dd HH:mm");
                labelProgress.Visible = true;
            }
            else
            {
                buttonAktualizujTowary.Visible = false;
                // In inventory mode, the button wired to WyslijPetrostation appears only when
                // Parametry.StacjaPaliw is set.
                if (Parametry.StacjaPaliw) buttonZmienDate.Visible = true;
            }


            this.buttonEdytuj.Visible = this.buttonUsun.Visible = false;
            this.buttonEdytuj.Visible = true;
            this.buttonUsun.Visible = true;
            // Starting sort state. lista_ColumnClick toggles SortOrder from here, so the first
            // header click switches it to desc.
            SortColumn = "idDok";
            SortOrder = "asc";
            WypelnijListViewDokument();
            this.lista.Focus();
            // With an empty list no row is selected, FocusedItem stays null, and the row handlers
            // return early.
            if (this.lista.Items.Count > 0)
            {
                this.lista.Items[0].Focused = true;
                this.lista.Items[0].Selected = true;
            }
            okno.CursorHide();
        }

        /// <summary>
        /// Closes with DialogResult.Cancel. The Escape path in DokPodgladL_KeyPress closes without
        /// setting a result.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Reloads lista with rows whose typ is 0, from dokumentyinw or, in station mode, from
        /// dokumentysp. The ORDER BY first sorts on Date()&gt;data_end, so rows where that
        /// comparison is false (0) come before those where it is true (1). Within each group, rows
        /// are then ordered by data_end.
        /// </summary>
        private void WypelnijListViewDokument()
        {

            System.Data.SQLite.SQLiteCommand command = null;
            command = new System.Data.SQLite.SQLiteCommand("", Program.SqlConnZamowienia);
            command.CommandText = "SELECT idDok,data_start as [Utworzony],opis as [Opis] FROM dokumentyinw WHERE typ=@typ order by Date()>data_end, data_end";
            if (TrybStacji) command.CommandText = "SELECT idDok,data_start as [Utworzony],opis as [Opis] FROM dokumentysp WHERE typ=@typ order by Date()>data_end, data_end";
            command.Parameters.AddWithValue("@typ", 0);
            // The idDok column gets width 0, so it is hidden, and scaling keeps it at 0. Every row
            // handler still reads this text through SubItems[0] and Convert.ToInt32 to find the
            // document.
            this.FillListView(command, new string[] { "idDok", "Utworzony", "Opis" }, new int[] { 0, 80, 160 }, this.lista);
            command.Dispose();
        }

        /// <summary>
        /// Rebuilds the columns and rows of l from the command's result and returns the number of
        /// rows. The first result column becomes the item text and each later one a subitem.
        /// kolumny must therefore have one entry per returned column, and szerokosci at least as
        /// many widths.
        /// </summary>
        public int FillListView(System.Data.SQLite.SQLiteCommand command, string[] kolumny, int[] szerokosci, ListView l)
        {
            // The list is hidden and its layout suspended while it is rebuilt, so it is not
            // redrawn for every added row.
            l.Visible = false;
            l.SuspendLayout();
            l.Items.Clear();
            l.Columns.Clear();
            int i = 0;
            // Widths are given for a 240-pixel-wide screen and scaled by the screen's ratio. On a
            // 480-pixel screen mnoznik is 2, so 0, 80 and 160 become 0, 160 and 320. The array is
            // scaled in place, which is why callers pass a fresh array each time; a reused array
            // would be scaled again on every call.
            float mnoznik = Screen.PrimaryScreen.Bounds.Width / 240.00f;
            for (i = 0; i < kolumny.Length; i++)
            {
                if (mnoznik != 1.0f)
                {
                    szerokosci[i] = (int)(szerokosci[i] * mnoznik);
                }
            }
            for (i = 0; i < kolumny.Length; i++)
            {
                l.Columns.Add(kolumny[i], szerokosci[i], HorizontalAlignment.Left);
            }
            System.Data.SQLite.SQLiteDataReader reader = command.ExecuteReader();
            ListViewItem x;
            while (reader.Read())
            {
                x = new ListViewItem();
                x.Text = reader[0].ToString();
                for (int o = 0; o < kolumny.Length - 1; o++)
                {
                    // Checking each value's runtime type lets date columns show without the time,
                    // as yyyy-MM-dd. All other values go through ToString, so a NULL column
                    // (DBNull) shows as an empty string.
                    if (reader[1 + o].GetType() == typeof(DateTime)) x.SubItems.Add(reader.GetDateTime(1 + o).ToString("yyyy-MM-dd"));
                    else x.SubItems.Add(reader[1 + o].ToString());
                }
                l.Items.Add(x);
            }
            l.ResumeLayout();
            l.Visible = true;
            reader.Close();
            reader.Dispose();
            // Row height is applied after filling; see SetHeight.
            SetHeight(l, 20);
            return l.Items.Count;
        }

        /// <summary>
        /// Sets the row height by giving the list a small image list of 1 x height images. A
        /// Details-view ListView sizes its rows to fit the small image height, so rows become at
        /// least height pixels tall. A new ImageList is created on each call.
        /// </summary>
        private void SetHeight(ListView listView, int height)
        {
            ImageList imgList = new ImageList();
            imgList.ImageSize = new Size(1, height);
            listView.SmallImageList = imgList;
        }

        /// <summary>
        /// Column 0 is the hidden id, and clicking it does nothing. A click on column 1 or 2 stores
        /// that column's name in SortColumn, flips SortOrder between asc and desc, and reloads the
        /// list. Two clicks in a row therefore return to the starting order.
        /// </summary>
        private void lista_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == 0)
            {
                return;
            }
            else if (e.Column == 1)
            {
                SortColumn = "Utworzony";
            }
            else if (e.Column == 2)
            {
                SortColumn = "Opis";
            }

            if (SortOrder == "asc")
            {
                SortOrder = "desc";
            }

            else
            {
                SortOrder = "asc";
            }
            WypelnijListViewDokument();
        }

        /// <summary>
        /// Deletes the focused document after a Yes answer. When Parametry.PinUsuwania is
        /// non-empty, it also needs a matching password. A cancelled box or empty input aborts
        /// silently, while a wrong password shows a message. Nothing happens while the Transfer tab
        /// (index 1) is selected.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == 1)
            {
                return;
            }
            else if (this.tabControl1.SelectedIndex == 0)
            {
                if (lista.FocusedItem == null) return;
                if (new MessageBoxEx().Show("Czy na pewno usunąć dokument?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                if (Parametry.PinUsuwania != "")
                {
                    InputBox input = new InputBox("Podaj hasło do usuwania dokumentów.", "", true);

                    if (input.ShowDialog() != DialogResult.OK) return;
                    if (input.textBox1.Text == "") return;
                    if (input.textBox1.Text != Parametry.PinUsuwania)
                    {
                        new MessageBoxEx().Show("Nieprawidłowe hasło !");
                        return;
                    }
                }

                // SubItems[0] holds the hidden idDok text. TrybStacji is passed along so the
                // delete matches the mode the list was filled in.
                new Common().UsunDokumentInw(Convert.ToInt32(lista.FocusedItem.SubItems[0].Text), TrybStacji);
                WypelnijListViewDokument();
            }
            // Clearing the list drops the previous focus, so after the reload the first row is
            // focused and selected again.
            if (this.lista.Items.Count > 0)
            {
                this.lista.Items[0].Focused = true;
                this.lista.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Character 27 is Escape. It closes the form without setting DialogResult, unlike
        /// button1_Click.
        /// </summary>
        private void DokPodgladL_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        private void lista_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void lista_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Loads the focused document into the shared Program.DokumentInw, then opens SkanowanieInw
        /// modally. SkanowanieInw is built without arguments; the shared field is set just before
        /// it opens.
        /// </summary>
        private void buttonWybierz_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == 1)
            {
                return;
            }
            else if (this.tabControl1.SelectedIndex == 0)
            {
                if (lista.FocusedItem == null) return;
                int idDok = Convert.ToInt32(lista.FocusedItem.SubItems[0].Text);
                Program.DokumentInw = new ClassDokumentInw(TrybStacji);
                Program.DokumentInw.Wczytaj(idDok);

            }

            // IdDok of 0 or less means no document was loaded, so the scanning form is not opened.
            if (Program.DokumentInw.IdDok <= 0) return;
            // In inventory mode, the 0x02 bit of Flaga asks for confirmation before scanning
            // continues. 2 is the value buttonWyslij_Click passes to SetFlaga after a successful
            // send. Station documents skip this check.
            if (!TrybStacji && (Program.DokumentInw.Flaga & 0x02) == 0x02)
                if (new MessageBoxEx().Show("Inwentaryzacja była już wysłana do komputera.\nCzy na pewno chcesz kontynuować wybraną inwentaryzację?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
            SkanowanieInw frm = new SkanowanieInw();
            frm.ShowDialog();
        }

        /// <summary>
        /// Exports the focused document and moves it to the PC. It loads the document, refuses an
        /// empty one, deletes the old export file, writes a new one, picks a transfer mode and
        /// sends. Only then does it flag the document with SetFlaga(2) and offer to delete it.
        /// Every failure before the flag returns without changing the document.
        /// </summary>
        private void buttonWyslij_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == 1)
            {
                return;
            }
            else if (this.tabControl1.SelectedIndex == 0)
            {
                if (lista.FocusedItem == null) return;
                int idDok = Convert.ToInt32(lista.FocusedItem.SubItems[0].Text);
                Program.DokumentInw = new ClassDokumentInw(TrybStacji);
                Program.DokumentInw.Wczytaj(idDok);

            }
            if (Program.DokumentInw.IlePozycji == 0)
            {
                new MessageBoxEx().Show("Dokument nie zawiera żadnych pozycji");
                return;
            }
            if (Program.DokumentInw.IlePozycji == 0)
            {
                new MessageBoxEx().Show("Dokument nie zawiera żadnych pozycji");
                return;
            }
            if (TrybStacji)
            {
                try
                {
                    // Removing the old file first means a cancelled or failed write cannot leave
                    // an older export to be sent. Any error from the delete is ignored.
                    System.IO.File.Delete(Program.ApplicationPath + "\\dokumentsp.txt");
                }
                catch { }
            }
            else
            {
                try
                {
                    System.IO.File.Delete(Program.ApplicationPath + "\\dokumentinw.txt");
                }
                catch { }
            }
            if (Program.Demo) new MessageBoxEx().Show("Wersja demonstracyjna eksportuje tylko 10 pierwszych pozycji dokumentu");
            enumRezultatZapisu result = enumRezultatZapisu.BrakDanych;
            // In station mode, a Wybor of 0 from WyborSpTr ends the handler silently. 1 and 2 pick
            // ZapiszDoPlikuStacja or ZapiszDoPlikuStacjaTxt. Any other value leaves result at
            // BrakDanych, which the next check reports.
            if (TrybStacji)
            {
                int TrybPliku = 0;
                WyborSpTr f3 = new WyborSpTr();
                f3.ShowDialog();
                TrybPliku = f3.Wybor;
                f3.Dispose();
                if (TrybPliku == 0) return;
                if (TrybPliku == 1) result = Program.DokumentInw.ZapiszDoPlikuStacja(Program.ApplicationPath + "\\dokumentsp.txt");
                if (TrybPliku == 2) result = Program.DokumentInw.ZapiszDoPlikuStacjaTxt(Program.ApplicationPath + "\\dokumentsp.txt");
            }
            else result = Program.DokumentInw.ZapiszDoPliku(Program.ApplicationPath + "\\dokumentinw.txt");

            // Any result other than Powodzenie is shown by its enum name and stops the handler
            // before anything is sent.
            if (result != enumRezultatZapisu.Powodzenie)
            {
                new MessageBoxEx().Show(result.ToString());
                return;
            }

            bool trTCP = false;
            string trError = "";
            enumTrybTransmisji trybTransmisji = Parametry.TrybTransmisji;
            // Pytaj means the mode is asked on each transfer through WybierzTryb. The choice is
            // used for this transfer only and is not written back to Parametry.
            if (trybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb f = new WybierzTryb();
                f.ShowDialog();
                trybTransmisji = f.tryb;
            }
            // ActiveSync path: PanelT is created once, placed at (0, 20) and reset to show t1
            // before SendFileToPC uses it. Exceptions from the send are swallowed, which leaves
            // trTCP false.
            if (trybTransmisji == enumTrybTransmisji.ActiveSync)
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
                    if (TrybStacji) trTCP = SendFileToPC(Program.ApplicationPath + "\\dokumentsp.txt", ref trError);
                    else trTCP = SendFileToPC(Program.ApplicationPath + "\\dokumentinw.txt", ref trError);
                }
                catch
                {

                }
                PanelT.Hide();
            }

            // Pendrive modes hand the file to the TransmisjaPendrive dialog and take its result
            // and error text instead of a TCP transfer.
            if (trybTransmisji == enumTrybTransmisji.Pendrive || trybTransmisji == enumTrybTransmisji.Pendrive2)
            {

                TransmisjaPendrive WybranyPlik = null;

                if (TrybStacji) WybranyPlik = new TransmisjaPendrive(Program.ApplicationPath + "\\dokumentsp.txt", "\\dokumentsp.txt", false);
                else WybranyPlik = new TransmisjaPendrive(Program.ApplicationPath + "\\dokumentinw.txt", "\\dokumentinw.txt", false);
                WybranyPlik.ShowDialog();
                trTCP = WybranyPlik.result;
                trError = WybranyPlik.trError;
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            // A mode that is neither ActiveSync nor a pendrive mode leaves trTCP false and trError
            // empty, so the handler returns without any message.
            if (!trTCP)
            {
                if (trError != "") new MessageBoxEx().Show(trError);
                return;
            }
            // The document is flagged only after a successful transfer. The delete offered next is
            // optional, and declining keeps the flagged document in the list.
            Program.DokumentInw.SetFlaga(2);
            if (TrybStacji)
            {
                if (new MessageBoxEx().Show("Czy usunąć wysłany dokument PZ?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
            }
            else
            {
                if (new MessageBoxEx().Show("Czy usunąć wysłaną inwenturę?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
            }
            // Deletes by the IdDok of the document that was just sent, then reloads the list.
            new Common().UsunDokumentInw(Program.DokumentInw.IdDok, TrybStacji);
            WypelnijListViewDokument();
        }

        /// <summary>
        /// A blank ClassDokumentInw is placed in Program.DokumentInw first. On OK the dialog's dok
        /// replaces it. Otherwise the blank one stays, and the IdDok &lt; 1 check decides whether
        /// the list is reloaded.
        /// </summary>
        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            Program.DokumentInw = new ClassDokumentInw(TrybStacji);
            NowyDokumentInw f = new NowyDokumentInw(TrybStacji);
            // In station mode, the dialog's captions are changed before it is shown.
            if (TrybStacji) { f.label4.Text = "NOWe PZ STACJI PALIW"; f.label1.Text = "Data utworzenia PZ"; }
            if (f.ShowDialog() == DialogResult.OK)
            {
                Program.DokumentInw = f.dok;
            }
            f.Dispose();
            if (Program.DokumentInw.IdDok < 1) return;

            WypelnijListViewDokument();
        }

        /// <summary>
        /// Sends the file at NazwaPliku to the PC over TCP and returns true on success; on failure
        /// it returns false and may set TrError. It resolves the host, connects with retries, and
        /// waits for the PC's 256-byte header reading PC_WAIT_FOR_DATA. It then streams the file in
        /// 8192-byte blocks up to end of file. One tryb counter is shared by connect, header and
        /// write retries, so Parametry.TransmisjaTimeout caps all of them together.
        /// </summary>
        private bool SendFileToPC(string NazwaPliku, ref string TrError)
        {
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
            IPHostEntry hostsEntry;
            byte[] readBuffer = new byte[256];
            try
            {

                // In USB mode, Parametry.TransmisjaDefaultHost is resolved by DNS and its first
                // address is used. Otherwise Parametry.TransmisjaUserHost is taken as given. A
                // resolution error is shown at once and ends the send.
                if (Parametry.TransmisjaUSB) hostsEntry = Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
                else hostsEntry = null;
            }
            catch (Exception e)
            {
                new MessageBoxEx().Show(e.Message);
                return false;
            }

            bool isError = false;
            PanelT.label_transmisja.Text = "Oczekuję na połączenie..";
            PanelT.label_transmisja.Refresh();
            int tryb = 0;
            System.IO.Stream infy=null;
            TcpClient SocketForSendingFile = null;
            NetworkStream ns = null;
            string hostIP_W4ST = "";
            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    hostIP_W4ST = hostsEntry.AddressList[0].ToString();
                }
                else
                {
                    hostIP_W4ST = Parametry.TransmisjaUserHost;
                }
            }
            catch
            {
            }
            // An empty address ends the send with an error text instead of trying to connect. This
            // happens, for example, when the DNS result has no addresses and AddressList[0]
            // throws.
            if (hostIP_W4ST == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }
            Timeout = false;

            try
            {
                // The file is opened once before the loop. It is reopened from the start only
                // after a write failure, so every retry sends the whole file.
                infy = System.IO.File.OpenRead(NazwaPliku);
                // Outer retry loop. With TransmisjaTimeout = 3, attempts run while tryb is 0 to 3.
                // Four failed connects leave tryb at 4, which the check after the loop treats as
                // an error. A finished send sets tryb to TransmisjaTimeout + 2, which leaves the
                // loop without matching that check.
                while (tryb < Parametry.TransmisjaTimeout + 1)
                {
                    isError = false;
                    // When the Timeout field is true, the outer catch turns this message into
                    // TrError and deletes the file.
                    if(Timeout) throw new Exception("Przekroczony czas oczekiwania na połączenie");
                    try
                    {
                        // Each attempt creates the client together with its connection; a write
                        // error drops the closed client first.
                        if (SocketForSendingFile == null) SocketForSendingFile = new TcpClient(hostIP_W4ST, Parametry.TransmisjaDefaultPort);
                        else SocketForSendingFile.Connect(hostIP_W4ST, Parametry.TransmisjaDefaultPort);
                    }
                    catch
                    {
                        // A failed connect counts as one attempt, with no pause before the next
                        // one. DoEvents keeps the form responsive between attempts.
                        tryb++;
                        Application.DoEvents();
                        continue;
                    }
                    ns = SocketForSendingFile.GetStream();
                    int LICZstream1 = 0;
                    int LICZstream2 = 8192;
                    byte[] buffer = new byte[LICZstream2];
                    PanelT.label_transmisja.Text = "Wysyłanie: 0";
                    int cnt = 0;
                    int ileznak = (int)infy.Length;
                    // Waits for the PC's header block of 256 bytes, which may arrive over several
                    // reads. A zero-byte read means the PC closed the connection, so the socket
                    // is rebuilt after a one-second pause and the attempt is counted.
                    while (tryb < Parametry.TransmisjaTimeout)
                    {
                        try
                        {
                            int testcnt = 0;
                            testcnt = Common.CzytajNaglowek(ns, readBuffer);
                            if (testcnt == 0) throw new Exception();
                            if (testcnt == 256) break;
                        }
                        catch
                        {
                            ns.Flush();
                            ns.Close();
                            SocketForSendingFile.Close();
                            Thread.Sleep(1000);
                            SocketForSendingFile = new TcpClient();
                            SocketForSendingFile.Connect(hostIP_W4ST, Parametry.TransmisjaDefaultPort);
                            ns = SocketForSendingFile.GetStream();
                            tryb++;
                            continue;
                        }
                    }
                    // Reaching the limit inside the header loop throws a plain exception. The
                    // outer catch then puts that exception's default message into TrError and
                    // deletes the file.
                    if (tryb == Parametry.TransmisjaTimeout) throw new Exception();
                    // The 256-byte header, with trailing spaces trimmed, must equal
                    // PC_WAIT_FOR_DATA exactly. Any other header closes the file, stream and
                    // socket and returns false. In that case TrError is left unchanged and the
                    // file is kept.
                    if (System.Text.Encoding.ASCII.GetString(readBuffer, 0, 256).TrimEnd(' ') != "PC_WAIT_FOR_DATA")
                    {
                        try
                        {
                            infy.Close();
                        }
                        catch
                        {
                        }
                        try
                        {
                            ns.Close();
                        }
                        catch
                        {
                        }
                        try
                        {
                            SocketForSendingFile.Close();
                        }
                        catch
                        {
                        }
                        return false;
                    }
                    // Copy loop: each pass reads up to 8192 bytes and writes them to the socket. A
                    // read of 0 marks end of file; it is handled after the 0-byte write and the
                    // progress update.
                    while (true)
                    {
                        try
                        {
                            LICZstream1 = infy.Read(buffer, 0, LICZstream2);
                            ns.Write(buffer, 0, LICZstream1);
                            cnt = cnt + LICZstream1;
                            // Percent sent, capped at 100. For a 20000-byte file the passes reach
                            // 8192 (40 %), 16384 (81 %) and 20000 (100 %), and the next 0-byte
                            // read ends the loop. The label shows whole kilobytes by integer
                            // division, so 16384 / 1024 gives 16 KB.
                            int procent = (int)((double)((double)cnt / (double)ileznak) * 100.00);
                            if (procent > 100) procent = 100;
                            PanelT.label_transmisja.Text = "Wysyłanie: " + (cnt / 1024) + " KB" + "  [" + procent.ToString() + " %]";
                            PanelT.label_transmisja.Refresh();
                            PanelT.progressBar1.Value = procent;
                            if (LICZstream1 == 0)
                            {
                                tryb = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }
                        catch
                        {
                            // A failed write closes everything, reopens the file at byte 0, sets
                            // isError, waits one second and counts an attempt. The outer loop then
                            // reconnects, and its next pass clears isError before trying again.
                            ns.Close();
                            SocketForSendingFile.Close();
                            infy.Close();
                            SocketForSendingFile = null;
                            infy = System.IO.File.OpenRead(NazwaPliku);
                            isError = true;
                            Thread.Sleep(1000);
                            tryb++;
                            break;
                        }
                    }
                }
                // Exactly TransmisjaTimeout + 1 means the outer loop ran out of attempts. tryb
                // rises by one per failure, so it lands on that value rather than passing it.
                if (tryb == Parametry.TransmisjaTimeout + 1) isError = true;
                // Each close has its own try, so one failure does not stop the others. This
                // includes a null ns when no connection was ever made.
                try
                {
                    ns.Close();
                }
                catch
                {
                }
                try
                {
                    SocketForSendingFile.Close();
                }
                catch
                {
                }
                try
                {
                    infy.Close();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the transfer, including the Timeout and header-limit ones.
                // TrError gets its message, resources are closed, and the file at NazwaPliku is
                // deleted.
                TrError = ex.Message;
                isError = true;
                try
                {
                    ns.Close();
                }
                catch
                {
                }
                if (SocketForSendingFile != null) SocketForSendingFile.Close();
                try
                {
                    infy.Close();
                }
                catch
                {
                }
                if (System.IO.File.Exists(NazwaPliku))
                {
                    try
                    {
                        System.IO.File.Delete(NazwaPliku);
                    }
                    catch { }
                }
            }
            // With the error flag set, the file is deleted here too. After a failed send the
            // caller must write a new export before retrying; buttonWyslij_Click writes one on
            // every click.
            if (isError == true)
            {
                try
                {
                    System.IO.File.Delete(NazwaPliku);
                }
                catch
                {

                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                return !isError;
            }
            if (System.IO.File.Exists(NazwaPliku)) isError = false;
            Timeout = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return !isError;
        }
        /// <summary>
        /// Loads the focused document into Program.DokumentInw and refuses an empty one with a
        /// message. Otherwise it shows DokPodgladL3 modally with Inwentura set, and disposes it
        /// afterwards.
        /// </summary>
        private void buttonEdytuj_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == 1)
            {
                return;
            }
            else if (this.tabControl1.SelectedIndex == 0)
            {
                if (lista.FocusedItem == null) return;
                int idDok = Convert.ToInt32(lista.FocusedItem.SubItems[0].Text);
                Program.DokumentInw = new ClassDokumentInw(TrybStacji);
                Program.DokumentInw.Wczytaj(idDok);
            }
            if (Program.DokumentInw.IlePozycji == 0)
            {
                new MessageBoxEx().Show("Dokument nie zawiera żadnych pozycji");
                return;
            }
            PriviLor.Okna.DokPodgladL3 f = new PriviLor.Okna.DokPodgladL3();
            f.Inwentura = true;
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Receives a file from the PC over TCP into NazwaPliku and returns true on success. It
        /// follows SendFileToPC: the same host lookup, the shared tryb retry counter and the PanelT
        /// status. The differences are that an existing target file is deleted first, the header
        /// must begin with PC_SENDING_DATA, and data is read until the PC closes the connection.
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
            IPHostEntry hostsEntry;
            byte[] readBuffer = new byte[256];
            try
            {
                if (Parametry.TransmisjaUSB) hostsEntry = Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
                else hostsEntry = null;
            }
            catch (Exception e)
            {
                new MessageBoxEx().Show(e.Message);
                return false;
            }
            // The old file is removed up front so a failed download cannot leave stale data to
            // import. If it cannot be deleted, the download does not start and TrError gets the
            // reason.
            if (System.IO.File.Exists(NazwaPliku))
            {
                try
                {
                    System.IO.File.Delete(NazwaPliku);
                }
                catch (Exception ex)
                {
                    TrError = ex.Message;
                    return false;
                }
            }

            bool isError = false;
            PanelT.label_transmisja.Text = "Oczekuję na dane...";
            PanelT.label_transmisja.Refresh();
            int tryb = 0;
            System.IO.Stream infy = null;
            TcpClient SocketForSendingFile = null;
            NetworkStream ns = null;
            string hostIP_W4ST = "";
            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    hostIP_W4ST = hostsEntry.AddressList[0].ToString();
                }
                else
                {
                    hostIP_W4ST = Parametry.TransmisjaUserHost;
                }
            }
            catch
            {
            }
            if (hostIP_W4ST == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }
            Timeout = false;

            try
            {
                // FileMode.Create creates an empty file, or truncates an existing one, before any
                // connection is tried.
                infy = System.IO.File.Open(NazwaPliku, FileMode.Create);
                while (tryb < Parametry.TransmisjaTimeout + 1)
                {
                    isError = false;
                    if (Timeout) throw new Exception("Przekroczony czas oczekiwania na połączenie");
                    try
                    {
                        if (SocketForSendingFile == null) SocketForSendingFile = new TcpClient(hostIP_W4ST, Parametry.TransmisjaDefaultPort);
                        else SocketForSendingFile.Connect(hostIP_W4ST, Parametry.TransmisjaDefaultPort);
                    }
                    catch
                    {
                        tryb++;
                        Application.DoEvents();
                        continue;
                    }
                    ns = SocketForSendingFile.GetStream();
                    int LICZstream1 = 0;
                    int LICZstream2 = 8192;
                    byte[] buffer = new byte[LICZstream2];
                    int cnt = 0;
                    while (tryb < Parametry.TransmisjaTimeout)
                    {
                        try
                        {
                            int testcnt = 0;
                            testcnt = Common.CzytajNaglowek(ns, readBuffer);
                            if (testcnt == 0) throw new Exception();
                            // A full header also carries a time: the 19 ASCII characters from
                            // offset 15 are parsed as a date-time and passed to
                            // Common().UstawCzas. A header whose time does not parse is still
                            // accepted, because that error is swallowed.
                            if (testcnt == 256)
                            {
                                try
                                {
                                    new Common().UstawCzas(DateTime.Parse(System.Text.Encoding.ASCII.GetString(readBuffer, 15, 19)));
                                }
                                catch { }
                                break;
                            }
                        }
                        catch
                        {
                            ns.Flush();
                            ns.Close();
                            SocketForSendingFile.Close();
                            Thread.Sleep(1000);
                            SocketForSendingFile = new TcpClient();
                            SocketForSendingFile.Connect(hostIP_W4ST, Parametry.TransmisjaDefaultPort);
                            ns = SocketForSendingFile.GetStream();
                            tryb++;
                            continue;
                        }
                    }
                    // Running out of attempts while waiting for the header throws. The outer catch
                    // records the message and deletes the partly created file.
                    if (tryb == Parametry.TransmisjaTimeout) throw new Exception();
                    // Only the first 15 characters are compared, because the time follows them. A
                    // trimmed header shorter than 15 characters makes Substring throw, which ends
                    // in the outer catch.
                    if (System.Text.Encoding.ASCII.GetString(readBuffer, 0, 256).TrimEnd(' ').Substring(0, 15) != "PC_SENDING_DATA")
                    {
                        try
                        {
                            infy.Close();
                        }
                        catch
                        {
                        }
                        try
                        {
                            ns.Close();
                        }
                        catch
                        {
                        }
                        try
                        {
                            SocketForSendingFile.Close();
                        }
                        catch
                        {
                        }
                        return false;
                    }
                    // Receive loop: each block is written to the file and the kilobytes received
                    // are shown. No percentage is shown because the length is not known in
                    // advance. A read of 0 bytes, meaning the PC closed the connection, is the
                    // normal end of data.
                    while (true)
                    {
                        try
                        {
                            LICZstream1 = ns.Read(buffer, 0, LICZstream2);
                            infy.Write(buffer, 0, LICZstream1);
                            cnt = cnt + LICZstream1;
                            PanelT.label_transmisja.Text = "Pobieranie: " + (cnt / 1024).ToString() + " KB";
                            PanelT.label_transmisja.Refresh();
                            if (LICZstream1 == 0)
                            {
                                tryb = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }
                        catch
                        {
                            ns.Close();
                            SocketForSendingFile.Close();
                            infy.Close();
                            isError = true;
                            Thread.Sleep(1000);
                            tryb++;
                            break;
                        }
                    }
                }
                // Running out of attempts sets the timeout text in TrError, which SendFileToPC
                // does not do on this path.
                if (tryb == Parametry.TransmisjaTimeout + 1)
                {
                    isError = true;
                    TrError = "Przekroczony czas oczekiwania na połączenie";
                }
                try
                {
                    ns.Close();
                }
                catch
                {
                }
                try
                {
                    SocketForSendingFile.Close();
                }
                catch
                {
                }
                try
                {
                    infy.Close();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                isError = true;
                TrError = ex.Message;
                try
                {
                    ns.Close();
                }
                catch
                {
                }
                if (SocketForSendingFile != null) SocketForSendingFile.Close();
                try
                {
                    infy.Close();
                }
                catch
                {
                }
                if (System.IO.File.Exists(NazwaPliku))
                {
                    try
                    {
                        System.IO.File.Delete(NazwaPliku);
                    }
                    catch { }
                }
            }
            if (isError == true)
            {
                try
                {
                    System.IO.File.Delete(NazwaPliku);
                }
                catch
                {

                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                return !isError;
            }
            if (System.IO.File.Exists(NazwaPliku)) isError = false;
            Timeout = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return !isError;
        }

        /// <summary>
        /// Sends the whole document database: zamowienia.db is copied to z_kolektora.db, and the
        /// copy is transferred. The shared connection is closed while the file is copied. It is
        /// reopened on both the success and failure paths, because WypelnijListViewDokument and the
        /// other handlers keep using Program.SqlConnZamowienia.
        /// </summary>
        private void buttonSendDocuments_Click(object sender, EventArgs e)
        {
            // An empty list means nothing to send, and the handler returns at once.
            if (lista.Items.Count == 0)
            {
                return;
            }
            okno.CursorShow();
            Program.SqlConnZamowienia.Close();
            try
            {
                // The true argument overwrites any copy left by an earlier send.
                System.IO.File.Copy(Program.ApplicationPath + "\\zamowienia.db", Program.ApplicationPath + "\\z_kolektora.db", true);
            }
            catch (Exception ex)
            {
                new MessageBoxEx().Show(ex.Message);
                Program.SqlConnZamowienia.Open();
                return;
            }
            Program.SqlConnZamowienia.Open();

            bool trTCP = false;
            string trError = "";
            enumTrybTransmisji trybTransmisji = Parametry.TrybTransmisji;
            if (trybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb f = new WybierzTryb();
                f.ShowDialog();
                trybTransmisji = f.tryb;
            }
            // Same ActiveSync panel setup as in buttonWyslij_Click, but the database copy is sent.
            if (trybTransmisji == enumTrybTransmisji.ActiveSync)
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
                    trTCP = SendFileToPC(Program.ApplicationPath + "\\z_kolektora.db", ref trError);
                }
                catch
                {

                }
                PanelT.Hide();
            }

   
            if (trybTransmisji == enumTrybTransmisji.Pendrive || trybTransmisji == enumTrybTransmisji.Pendrive2)
            {
                // The two-argument TransmisjaPendrive constructor is used here, not the
                // three-argument one used for single documents.
                TransmisjaPendrive WybranyPlik = new TransmisjaPendrive(Program.ApplicationPath + "\\z_kolektora.db", false);
                WybranyPlik.ShowDialog();
                trTCP = WybranyPlik.result;
                trError = WybranyPlik.trError;
            }
            okno.CursorHide();
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!trTCP)
            {
                if (trError != "") new MessageBoxEx().Show(trError);
                return;
            }
            // After success every document is flagged with 2. In inventory mode, deleting them all
            // needs a Yes. In station mode the && short-circuits, so all documents are deleted
            // without asking.
            new Common().UstawWszystkieFlagi(2);
            if (!TrybStacji && new MessageBoxEx().Show("Czy usunąć wszystkie wysłane inwentury?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
            new Common().UsunDokumentInwWszystkie(TrybStacji);
            WypelnijListViewDokument();
        }

        private void buttonZmienDate_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Like buttonSendDocuments_Click, but before sending it opens its own connection on the
        /// copy and runs Common().UsunDokumentyWyslane there. Only the copy loses rows; the working
        /// database keeps them. Errors in that step are swallowed and the copy is sent as it
        /// stands. Success flags all documents with 2 and deletes nothing.
        /// </summary>
        private void buttonSendDocuments2_Click(object sender, EventArgs e)
        {
            if (lista.Items.Count == 0) return;
            okno.CursorShow();
            // Program.SqlConnZamowienia stays closed until the copy has been processed. It is
            // reopened after the separate connection is closed, or right away if the copy fails.
            Program.SqlConnZamowienia.Close();
            try
            {
                System.IO.File.Copy(Program.ApplicationPath + "\\zamowienia.db", Program.ApplicationPath + "\\z_kolektora.db", true);
            }
            catch (Exception ex)
            {
                new MessageBoxEx().Show(ex.Message);
                Program.SqlConnZamowienia.Open();
                return;
            }
            System.Data.SQLite.SQLiteConnection DokumentySql = null;
            try
            {
                DokumentySql = new System.Data.SQLite.SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\z_kolektora.db;");
                DokumentySql.Open();
                new Common().UsunDokumentyWyslane(DokumentySql, true);
                DokumentySql.Close();
                DokumentySql.Dispose();
            }
            catch
            {
                // DokumentySql can still be null here if its constructor failed. The resulting
                // error is swallowed as well.
                try
                {
                    DokumentySql.Close();
                    DokumentySql.Dispose();
                }
                catch
                { }
            }
            Program.SqlConnZamowienia.Open();

            bool trTCP = false;
            string trError = "";
            enumTrybTransmisji trybTransmisji = Parametry.TrybTransmisji;
            if (trybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb f = new WybierzTryb();
                f.ShowDialog();
                trybTransmisji = f.tryb;
            }
            // Same ActiveSync setup as the other send handlers. Here the cursor is hidden through
            // okno before the panel is hidden.
            if (trybTransmisji == enumTrybTransmisji.ActiveSync)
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
                    trTCP = SendFileToPC(Program.ApplicationPath + "\\z_kolektora.db", ref trError);
                }
                catch
                {

                }
                okno.CursorHide();
                PanelT.Hide();
            }

            
            if (trybTransmisji == enumTrybTransmisji.Pendrive || trybTransmisji == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive WybranyPlik = new TransmisjaPendrive(Program.ApplicationPath + "\\z_kolektora.db", false);
                WybranyPlik.ShowDialog();
                trTCP = WybranyPlik.result;
                trError = WybranyPlik.trError;
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!trTCP)
            {
                if (trError != "") new MessageBoxEx().Show(trError);
                return;
            }
            new Common().UstawWszystkieFlagi(2);
        }

        /// <summary>
        /// Downloads the station goods file towarysp.txt and rebuilds the towarysp table from it.
        /// The old rows are deleted only after the transfer reports success. Each line is then
        /// inserted inside one transaction, and the label ends showing the new row count and update
        /// time.
        /// </summary>
        private void buttonAktualizujTowary_Click(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            bool trTCP = false;
            string trError = "";
            enumTrybTransmisji trybTransmisji = Parametry.TrybTransmisji;
            // A configured pendrive mode is changed to Pytaj, so in that case the user is always
            // asked. Choosing a pendrive mode in the dialog still goes through TransmisjaPendrive
            // below.
            if (trybTransmisji == enumTrybTransmisji.Pendrive || trybTransmisji == enumTrybTransmisji.Pendrive2) trybTransmisji = enumTrybTransmisji.Pytaj;
            if (trybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb f = new WybierzTryb();
                f.ShowDialog();
                trybTransmisji = f.tryb;
            }
            // PanelT is created if needed but not reset here, because GetFileFromPC shows and
            // resets it itself.
            if (trybTransmisji == enumTrybTransmisji.ActiveSync)
            {
                new Common().UstawActiveSync();
                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    this.Controls.Add(PanelT);
                    PanelT.Location = new Point(0, 20);
                }
                // With Program.NoTransmission set, nothing is downloaded and trTCP is true. The
                // import then reads whatever towarysp.txt is already present.
                if (Program.NoTransmission == false)
                {
                    try
                    {
                        trTCP = GetFileFromPC(Program.ApplicationPath + "\\towarysp.txt", ref trError);
                    }
                    catch
                    {
                    }
                }
                else trTCP = true;
                PanelT.Hide();
            }

            if (trybTransmisji == enumTrybTransmisji.Pendrive || trybTransmisji == enumTrybTransmisji.Pendrive2)
            {

                // This call passes true, where the sending handlers pass false.
                TransmisjaPendrive WybranyPlik = new TransmisjaPendrive(Program.ApplicationPath + "\\towarysp.txt",true);
                WybranyPlik.ShowDialog();
                trTCP = WybranyPlik.result;
                trError = WybranyPlik.trError;
            }
            this.Refresh();
            Application.DoEvents();
            Pending = false;
            okno.CursorHide();
            // Without a successful transfer, the existing towarysp rows are left untouched.
            if (!trTCP)
            {
                if (trError != "") new MessageBoxEx().Show(trError);
                return;
            }
            // Uses the separate Program.SqlConnTowarySp connection. All rows are deleted and the
            // database is vacuumed before the import. VACUUM errors are ignored, but an error from
            // the DELETE propagates out of the handler.
            System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand("", Program.SqlConnTowarySp);
            command.CommandText = "DELETE FROM towarysp";
            command.ExecuteNonQuery();
            try
            {
                command.CommandText = "VACUUM";
                command.ExecuteNonQuery();
            }
            catch
            {
            }
            command.Parameters.Clear();
            // BEGIN and the later COMMIT wrap all inserts in one SQLite transaction, so the rows
            // are written in a single commit rather than one per line.
            command.CommandText = "BEGIN";
            command.ExecuteNonQuery();
            int ile = 0;
            labelProgress.Text = "Przetwarzanie " + ile.ToString();
            labelProgress.Refresh();
            ile++;
            StreamReader pliktxt = null;
            command.CommandText = "INSERT INTO towarysp(ean,cz,cs,stan,jm,vat,id,nazwa) VALUES (@ean,@cz,@cs,@stan,@jm,@vat,@id,@nazwa)";
            try
            {
                // The file is read as Windows-1250 text, one record per line, with fields split on
                // ';'. Fields map as 0 to @id, 1 to @nazwa, 2 to @jm, 3 to @ean, 4 to @stan, 5 to
                // @cz, 6 to @cs and 8 to @vat. Field 7 is not read.
                pliktxt = new StreamReader(Program.ApplicationPath + "\\towarysp.txt", System.Text.Encoding.GetEncoding(1250));
                string linia = "";
                while ((linia = pliktxt.ReadLine()) != null)
                {
                    try
                    {
                        // A line that fails at any step is skipped by the catch and not counted.
                        // Examples are a line with fewer than nine fields or a number that does
                        // not parse.
                        string[] split = linia.Split(';');
                        if (split.Length == 0) continue;
                        command.Parameters.AddWithValue("@ean", split[3]);
                        // Numbers are parsed with the current culture first. If that throws, they
                        // are parsed again with '.' replaced by ','. For example, a '12.50' the
                        // culture rejects is retried as '12,50'.
                        try { command.Parameters.AddWithValue("@cz", decimal.Parse(split[5])); }
                        catch { command.Parameters.AddWithValue("@cz", decimal.Parse(split[5].Replace(".", ","))); }
                        try { command.Parameters.AddWithValue("@cs", decimal.Parse(split[6])); }
                        catch { command.Parameters.AddWithValue("@cs", decimal.Parse(split[6].Replace(".", ","))); }
                        try { command.Parameters.AddWithValue("@stan", decimal.Parse(split[4])); }
                        catch { command.Parameters.AddWithValue("@stan", decimal.Parse(split[4].Replace(".", ","))); }
                        command.Parameters.AddWithValue("@jm", split[2]);
                        int vat = 0;
                        try { vat = (int)decimal.Parse(split[8]); }
                        catch { vat = (int)decimal.Parse(split[8].Replace(".", ",")); }
                        // VAT is truncated to an integer, and values over 100 are divided by 100.
                        // '2300' becomes 23, while '23' and '23.00' stay 23.
                        if (vat > 100) vat = vat / 100;
                        command.Parameters.AddWithValue("@vat", vat);
                        command.Parameters.AddWithValue("@id", int.Parse(split[0]));
                        command.Parameters.AddWithValue("@nazwa", split[1]);
                        command.ExecuteNonQuery();
                        ile++;
                    }
                    catch
                    {
                    }
                    // The label is refreshed each time ile reaches a multiple of 100. The extra
                    // ile++ moves ile off that multiple, so a run of skipped lines, which leave
                    // ile unchanged, does not refresh the label again on every line.
                    if (ile % 100 == 0) { labelProgress.Text = "Przetwarzanie " + ile.ToString(); labelProgress.Refresh(); ile++; }
                }
                
            }
            catch
            {

            }
            // The reader is closed whether or not the loop failed. If the file could not be
            // opened, no rows are inserted but COMMIT still runs, so the table stays empty after
            // the earlier DELETE.
            if (pliktxt != null) pliktxt.Close();
            command.Parameters.Clear();
            try
            {
                command.CommandText = "COMMIT";
                command.ExecuteNonQuery();
            }
            catch
            {
            }
            // This VACUUM comes after COMMIT because SQLite does not allow VACUUM inside an open
            // transaction.
            command.CommandText = "VACUUM";
            command.ExecuteNonQuery();
            command.Dispose();
            int ile2 = new Common().IleTowarySp;
            labelProgress.Text = "Towary stacja: " + ile2.ToString();
            // Only a non-empty table updates Parametry.LastSpUpdate, saves the parameters and
            // deletes towarysp.txt. With zero rows the file stays, and the label shows only the
            // count.
            if (ile2 > 0)
            {
                Parametry.LastSpUpdate = DateTime.Now;
                Parametry.SaveParameters();
                if (Parametry.LastSpUpdate != DateTime.Parse("2000-01-01")) labelProgress.Text += "\nAktualizacja: " + Parametry.LastSpUpdate.ToString("yyyy-MM-dd HH:mm");
                try
                {
                    System.IO.File.Delete(Program.ApplicationPath + "\\towarysp.txt");
                }
                catch { }
            }
        }

        /// <summary>
        /// Exports the focused document with ZapiszDoPlikuPetrostationTxt to inwentura_sp.txt and
        /// sends it in the chosen mode, following the same flow as buttonWyslij_Click. Both
        /// TrybStacji branches use the same file name. Success leads straight to the optional
        /// delete, without calling SetFlaga.
        /// </summary>
        private void WyslijPetrostation(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == 1)
            {
                return;
            }
            else if (this.tabControl1.SelectedIndex == 0)
            {
                if (lista.FocusedItem == null) return;
                int idDok = Convert.ToInt32(lista.FocusedItem.SubItems[0].Text);
                Program.DokumentInw = new ClassDokumentInw(TrybStacji);
                Program.DokumentInw.Wczytaj(idDok);

            }
            if (Program.DokumentInw.IlePozycji == 0)
            {
                new MessageBoxEx().Show("Dokument nie zawiera żadnych pozycji");
                return;
            }
            if (Program.DokumentInw.IlePozycji == 0)
            {
                new MessageBoxEx().Show("Dokument nie zawiera żadnych pozycji");
                return;
            }
            try
            {
                // Any earlier export is removed first, and errors from the delete are ignored.
                System.IO.File.Delete(Program.ApplicationPath + "\\inwentura_sp.txt");
            }
            catch { }
            if (Program.Demo) new MessageBoxEx().Show("Wersja demonstracyjna eksportuje tylko 10 pierwszych pozycji dokumentu");
            enumRezultatZapisu result = enumRezultatZapisu.BrakDanych;
            result = Program.DokumentInw.ZapiszDoPlikuPetrostationTxt(Program.ApplicationPath + "\\inwentura_sp.txt");
            if (result != enumRezultatZapisu.Powodzenie)
            {
                new MessageBoxEx().Show(result.ToString());
                return;
            }

            bool trTCP = false;
            string trError = "";
            enumTrybTransmisji trybTransmisji = Parametry.TrybTransmisji;
            if (trybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb f = new WybierzTryb();
                f.ShowDialog();
                trybTransmisji = f.tryb;
            }
            // Same ActiveSync setup as in buttonWyslij_Click. PanelT is created here if no earlier
            // transfer has created it.
            if (trybTransmisji == enumTrybTransmisji.ActiveSync)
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
                    if (TrybStacji) trTCP = SendFileToPC(Program.ApplicationPath + "\\inwentura_sp.txt", ref trError);
                    else trTCP = SendFileToPC(Program.ApplicationPath + "\\inwentura_sp.txt", ref trError);
                }
                catch
                {

                }
                PanelT.Hide();
            }

            if (trybTransmisji == enumTrybTransmisji.Pendrive || trybTransmisji == enumTrybTransmisji.Pendrive2)
            {

                TransmisjaPendrive WybranyPlik = null;

                if (TrybStacji) WybranyPlik = new TransmisjaPendrive(Program.ApplicationPath + "\\inwentura_sp.txt", "\\inwentura_sp.txt", false);
                else WybranyPlik = new TransmisjaPendrive(Program.ApplicationPath + "\\inwentura_sp.txt", "\\inwentura_sp.txt", false);
                WybranyPlik.ShowDialog();
                trTCP = WybranyPlik.result;
                trError = WybranyPlik.trError;
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!trTCP)
            {
                if (trError != "") new MessageBoxEx().Show(trError);
                return;
            }
            // Declining keeps the document. Accepting deletes it by the IdDok of the document just
            // exported, then reloads the list.
            if (new MessageBoxEx().Show("Czy usunąć wysłaną inwenturę?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
            new Common().UsunDokumentInw(Program.DokumentInw.IdDok, TrybStacji);
            WypelnijListViewDokument();
        }
    }
}
