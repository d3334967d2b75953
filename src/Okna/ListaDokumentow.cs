/*
 * Lists the locally stored order documents in two tabs and runs the per-document actions and file
 * transfers started from them. FillListView fills each tab from Program.SqlConnZamowienia and puts
 * the document id in a hidden first column. The button handlers parse that id from the focused row
 * of the selected tab and load it into Program.Dokument or a local ClassDokument. Sends go out as
 * dokument.txt or as a copy of zamowienia.db, and downloads merge do_kolektora.db into the main
 * database. Transfers use either the TCP exchange in SendFileToPC/GetFileFromPC, shown on PanTran,
 * or the TransmisjaPendrive dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using System.Data.SQLite;

using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Drawing.Imaging;



using InTheHand.Net.Sockets;
using InTheHand.Net;

using PriceChecker.Okna;

namespace PriceChecker.Okna
{
    /// <summary>
    /// A borderless, top-most 240x320 form with no control box. Tab 0 holds the standard documents
    /// and tab 1 the promotional ones. Every handler that reads a list first checks
    /// tabControl1.SelectedIndex to choose between lista and lista_p.
    /// </summary>
    public class ListaDokumentow : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView lista;
        private System.Windows.Forms.Button buttonUsun;
        private System.Windows.Forms.Button buttonEdytuj;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonWybierz;
        private System.Windows.Forms.Button buttonWyslij;
        private System.Windows.Forms.Button buttonDodaj;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView lista_p;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button buttonGetDocuments;
        private System.Windows.Forms.Button buttonSendDocuments;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.Button buttonZmienDate;
        private System.Windows.Forms.Button buttonSendDocuments2;
        private System.Windows.Forms.LinkLabel linkLabelDeleteDocs;

        /// <summary>
        /// The transfer progress panel. The first ActiveSync transfer creates it and adds it to the
        /// form, and later transfers reuse it. SendFileToPC and GetFileFromPC write to it without a
        /// null check, so the caller must create it before calling them.
        /// </summary>
        private PanTran PanelT;
        /// <summary>
        /// Each TCP transfer sets this to false at its start and again on success. The connect loop
        /// throws a timeout exception whenever it reads true.
        /// </summary>
        private bool Timeout;
        private bool Pending;
        /// <summary>
        /// The ORDER BY column and direction for the standard list. They are concatenated straight
        /// into the SQL text. The code in this form only assigns data_start or one of the aliases
        /// Utworzony, Realizacja or Opis, and asc or desc.
        /// </summary>
        private string SortColumn;
        private string SortOrder;
        /// <summary>
        /// The same sort state as SortColumn and SortOrder, kept separately for the promotional
        /// list so each tab remembers its own order.
        /// </summary>
        private string SortColumn_p;
        private string SortOrder_p;

        /// <summary>
        /// Windows CE call from coredll.dll that resets the system idle timer. The document import
        /// calls it once per document so a long merge keeps the device from idling.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SystemIdleTimerReset")]
        private static extern void SystemIdleTimerReset();

        /// <summary>
        /// Standard form disposal: the designer container is disposed only when it exists and
        /// disposal was requested explicitly.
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
        /// Builds the layout: the tab control fills the top 249 pixels and two rows of buttons sit
        /// below it. It also wires every handler. Note that the Usuń button is wired to
        /// button3_Click and the Wróć button to button1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lista = new System.Windows.Forms.ListView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lista_p = new System.Windows.Forms.ListView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.linkLabelDeleteDocs = new System.Windows.Forms.LinkLabel();
            this.buttonSendDocuments2 = new System.Windows.Forms.Button();
            this.labelProgress = new System.Windows.Forms.Label();
            this.buttonGetDocuments = new System.Windows.Forms.Button();
            this.buttonSendDocuments = new System.Windows.Forms.Button();
            this.buttonUsun = new System.Windows.Forms.Button();
            this.buttonEdytuj = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonWybierz = new System.Windows.Forms.Button();
            this.buttonWyslij = new System.Windows.Forms.Button();
            this.buttonDodaj = new System.Windows.Forms.Button();
            this.buttonZmienDate = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();

            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(640, 249);

            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 249);
            this.tabControl1.TabIndex = 1;

            this.tabPage1.Controls.Add(this.lista);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(232, 220);
            this.tabPage1.Text = "Standardowe";

            this.lista.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lista.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lista.FullRowSelect = true;
            this.lista.Location = new System.Drawing.Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(232, 220);
            this.lista.TabIndex = 0;
            this.lista.View = System.Windows.Forms.View.Details;
            this.lista.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lista_ColumnClick);
            this.lista.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lista_KeyPress);
            this.lista.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lista_KeyDown);

            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.tabPage2.Controls.Add(this.lista_p);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 220);
            this.tabPage2.Text = "Promocyjne";

            this.lista_p.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.lista_p.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lista_p.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lista_p.ForeColor = System.Drawing.Color.Black;
            this.lista_p.FullRowSelect = true;
            this.lista_p.Location = new System.Drawing.Point(0, 0);
            this.lista_p.Name = "lista_p";
            this.lista_p.Size = new System.Drawing.Size(232, 220);
            this.lista_p.TabIndex = 1;
            this.lista_p.View = System.Windows.Forms.View.Details;
            this.lista_p.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lista_p_ColumnClick);

            this.tabPage4.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.tabPage4.Controls.Add(this.linkLabelDeleteDocs);
            this.tabPage4.Controls.Add(this.buttonSendDocuments2);
            this.tabPage4.Controls.Add(this.labelProgress);
            this.tabPage4.Controls.Add(this.buttonGetDocuments);
            this.tabPage4.Controls.Add(this.buttonSendDocuments);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(232, 220);
            this.tabPage4.Text = "Transfer zbiorczy";

            this.linkLabelDeleteDocs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelDeleteDocs.Location = new System.Drawing.Point(24, 180);
            this.linkLabelDeleteDocs.Name = "linkLabelDeleteDocs";
            this.linkLabelDeleteDocs.Size = new System.Drawing.Size(185, 16);
            this.linkLabelDeleteDocs.TabIndex = 6;
            this.linkLabelDeleteDocs.Text = "Usuń wszystkie dokumenty";
            this.linkLabelDeleteDocs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabelDeleteDocs.Click += new System.EventHandler(this.linkLabelDeleteDocs_Click);

            this.buttonSendDocuments2.BackColor = System.Drawing.Color.White;
            this.buttonSendDocuments2.Location = new System.Drawing.Point(23, 65);
            this.buttonSendDocuments2.Name = "buttonSendDocuments2";
            this.buttonSendDocuments2.Size = new System.Drawing.Size(195, 51);
            this.buttonSendDocuments2.TabIndex = 4;
            this.buttonSendDocuments2.Text = "Wyślij tylko nowe zamówienia";
            this.buttonSendDocuments2.Click += new System.EventHandler(this.buttonSendDocuments2_Click);

            this.labelProgress.Location = new System.Drawing.Point(12, 200);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(215, 16);
            this.labelProgress.Text = "label1";
            this.labelProgress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelProgress.Visible = false;

            this.buttonGetDocuments.BackColor = System.Drawing.Color.White;
            this.buttonGetDocuments.Location = new System.Drawing.Point(23, 124);
            this.buttonGetDocuments.Name = "buttonGetDocuments";
            this.buttonGetDocuments.Size = new System.Drawing.Size(195, 51);
            this.buttonGetDocuments.TabIndex = 3;
            this.buttonGetDocuments.Text = "Pobierz zamówienia";
            this.buttonGetDocuments.Click += new System.EventHandler(this.buttonGetDocuments_Click);

            this.buttonSendDocuments.BackColor = System.Drawing.Color.White;
            this.buttonSendDocuments.Location = new System.Drawing.Point(23, 8);
            this.buttonSendDocuments.Name = "buttonSendDocuments";
            this.buttonSendDocuments.Size = new System.Drawing.Size(195, 51);
            this.buttonSendDocuments.TabIndex = 2;
            this.buttonSendDocuments.Text = "Wyślij wszystkie zamówienia";
            this.buttonSendDocuments.Click += new System.EventHandler(this.buttonSendDocuments_Click);

            this.buttonUsun.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonUsun.Location = new System.Drawing.Point(181, 286);
            this.buttonUsun.Name = "buttonUsun";
            this.buttonUsun.Size = new System.Drawing.Size(58, 34);
            this.buttonUsun.TabIndex = 6;
            this.buttonUsun.Text = "Usuń";
            this.buttonUsun.Click += new System.EventHandler(this.button3_Click);

            this.buttonEdytuj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonEdytuj.Location = new System.Drawing.Point(60, 251);
            this.buttonEdytuj.Name = "buttonEdytuj";
            this.buttonEdytuj.Size = new System.Drawing.Size(58, 34);
            this.buttonEdytuj.TabIndex = 1;
            this.buttonEdytuj.Text = "Podgląd";
            this.buttonEdytuj.Click += new System.EventHandler(this.buttonEdytuj_Click);

            this.button1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button1.Location = new System.Drawing.Point(0, 286);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(76, 34);
            this.button1.TabIndex = 4;
            this.button1.Text = "[ESC] Wróć";
            this.button1.Click += new System.EventHandler(this.button1_Click);

            this.buttonWybierz.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonWybierz.Location = new System.Drawing.Point(1, 251);
            this.buttonWybierz.Name = "buttonWybierz";
            this.buttonWybierz.Size = new System.Drawing.Size(58, 34);
            this.buttonWybierz.TabIndex = 0;
            this.buttonWybierz.Text = "Wybierz";
            this.buttonWybierz.Click += new System.EventHandler(this.buttonWybierz_Click);

            this.buttonWyslij.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonWyslij.Location = new System.Drawing.Point(80, 286);
            this.buttonWyslij.Name = "buttonWyslij";
            this.buttonWyslij.Size = new System.Drawing.Size(95, 34);
            this.buttonWyslij.TabIndex = 5;
            this.buttonWyslij.Text = "Wyslij zamówienie";
            this.buttonWyslij.Click += new System.EventHandler(this.buttonWyslij_Click);

            this.buttonDodaj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDodaj.Location = new System.Drawing.Point(119, 251);
            this.buttonDodaj.Name = "buttonDodaj";
            this.buttonDodaj.Size = new System.Drawing.Size(58, 34);
            this.buttonDodaj.TabIndex = 2;
            this.buttonDodaj.Text = "Dodaj nowy";
            this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);

            this.buttonZmienDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonZmienDate.Location = new System.Drawing.Point(178, 251);
            this.buttonZmienDate.Name = "buttonZmienDate";
            this.buttonZmienDate.Size = new System.Drawing.Size(61, 34);
            this.buttonZmienDate.TabIndex = 3;
            this.buttonZmienDate.Text = "Zmień datę";
            this.buttonZmienDate.Click += new System.EventHandler(this.buttonZmienDate_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.buttonZmienDate);
            this.Controls.Add(this.buttonDodaj);
            this.Controls.Add(this.buttonWyslij);
            this.Controls.Add(this.buttonWybierz);
            this.Controls.Add(this.buttonUsun);
            this.Controls.Add(this.buttonEdytuj);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListaDokumentow";
            this.Text = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DokPodgladL_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DokPodgladL_KeyPress);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
//------------------------------------------------------------------------------------------------
        string t1 = "Przygotowywanie do transmisji...";
        /// <summary>
        /// Both okno helpers receive the form only after InitializeComponent has created all of its
        /// controls.
        /// </summary>
        public ListaDokumentow()
        {
            InitializeComponent();

            okno.Full(this);

            okno.CheckMC3000(this);
        }
//------------------------------------------------------------------------------------------------
        private void DokPodgladL_Load(object sender, EventArgs e)
        {
            // Applied here in Load rather than in the constructor, so the buttons already exist
            // when they are switched to wrapped multi-line text.
            MultiLineButton.MakeButtonMultiline(this.buttonDodaj);
            MultiLineButton.MakeButtonMultiline(this.buttonZmienDate);
            MultiLineButton.MakeButtonMultiline(this.buttonSendDocuments);
            MultiLineButton.MakeButtonMultiline(this.buttonSendDocuments2);
            MultiLineButton.MakeButtonMultiline(this.buttonWyslij);
            // Together with the next two lines, the net result is that both Podgląd and Usuń end
            // up visible.
            this.buttonEdytuj.Visible = this.buttonUsun.Visible = false;
            this.buttonEdytuj.Visible = true;
            this.buttonUsun.Visible = true;

            // Both lists start sorted by creation date with the newest first. The first header
            // click on either list flips this to ascending.
            this.SortColumn = "data_start";
            this.SortOrder = "desc";
            this.SortColumn_p = "data_start";
            this.SortOrder_p = "desc";

            // Fills both tabs, then focuses and selects the first row of each. This gives the
            // button handlers a FocusedItem to act on without any user selection.
            this.WypelnijListViewDokument();
            this.WypelnijListViewDokumentPromocyjne();
            this.lista.Focus();
            if (this.lista.Items.Count > 0)
            {
                this.lista.Items[0].Focused = true;
                this.lista.Items[0].Selected = true;
            }
            if (this.lista_p.Items.Count > 0)
            {
                this.lista_p.Items[0].Focused = true;
                this.lista_p.Items[0].Selected = true;
            }

            // The demo build cannot run the bulk send of all documents or the bulk download.
            if(Program.Demo)
            {
                this.buttonSendDocuments.Enabled = this.buttonGetDocuments.Enabled = false;
            }

            // Disposes the third page, which carries the bulk transfer buttons, the delete-all
            // link and the progress label. Any exception from that disposal is ignored.
            try
            {
                this.tabPage4.Dispose();
            }
            catch
            {

            }

            okno.CursorHide();

        } // DokPodgladL_Load
//------------------------------------------------------------------------------------------------
        private void TabPage2BackColor()
        {
        }
        /// <summary>
        /// Returns Cancel to whoever opened this form with ShowDialog.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();

            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Fills the standard tab. The SQL aliases become the column headers, and lista_ColumnClick
        /// uses the same aliases as sort keys.
        /// </summary>
        private void WypelnijListViewDokument()
        {
            SQLiteCommand cmd = null;

            cmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            // Only the type is a parameter; the sort field and direction are pasted into the text.
            // Example: starting from desc, one click on column 3 produces "order by Opis asc".
            cmd.CommandText = "SELECT idDok,data_start as [Utworzony],data_end as [Realizacja],opis as [Opis] FROM dokumenty WHERE typ=@typ order by " + this.SortColumn + " " + this.SortOrder;
            cmd.Parameters.AddWithValue("@typ", (int)enumTypZamowienia.StandardoweZamowienie);
            // Width 0 hides the idDok column. Handlers still read the id through SubItems[0],
            // which in a ListView is the item's own Text.
            this.FillListView(cmd, new string[] { "idDok", "Utworzony", "Realizacja", "Opis" }, new int[] { 0, 80, 80, 100 }, lista);

            cmd.Dispose();

        } // WypelnijListViewDokument
        /// <summary>
        /// Promotional counterpart of WypelnijListViewDokument: same columns and widths, but
        /// filtered by PromocyjneZamowienie and sorted with the _p fields.
        /// </summary>
        private void WypelnijListViewDokumentPromocyjne()
        {
            SQLiteCommand cmd = null;

            cmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            cmd.CommandText = "SELECT idDok,data_start as [Utworzony],data_end as [Realizacja],opis as [Opis] FROM dokumenty WHERE typ=@typ order by " + this.SortColumn_p + " " + this.SortOrder_p;
            cmd.Parameters.AddWithValue("@typ", (int)enumTypZamowienia.PromocyjneZamowienie);
            this.FillListView(cmd, new string[] { "idDok", "Utworzony", "Realizacja", "Opis" }, new int[] { 0, 80, 80, 100 }, lista_p);

            cmd.Dispose();
        } // WypelnijListViewDokumentPromocyjne
        //----------------------------------------------------

        public int FillListView(SQLiteCommand command, string[] kolumny, int[] szerokosci, ListView l)
        {
            // FillListView rebuilds columns and items from scratch on every call. The list is
            // hidden and its layout suspended while rows are added, and both are restored before
            // the reader is closed.
            l.Visible = false;
            l.SuspendLayout();

            l.Items.Clear();
            l.Columns.Clear();
            // Column widths are designed for a 240-pixel-wide screen and scaled by the real width.
            // On a 480-pixel screen the scale is 2, so 0, 80, 80, 100 become 0, 160, 160, 200.
            float scale = (Screen.PrimaryScreen.Bounds.Width / 240.0f);
            for (int i = 0; i < kolumny.Length; i++)
            {
                if (scale != 1)
                {
                    // This overwrites the caller's array in place. Both callers pass a new array
                    // literal each time, so the scaling is never applied twice.
                    szerokosci[i] = (int)(((float)szerokosci[i]) * scale);
                }
            }
            for (int i = 0; i < kolumny.Length; i++)
                l.Columns.Add(kolumny[i], szerokosci[i], HorizontalAlignment.Left);

            // Reader column k must line up with kolumny[k]: column 0 becomes the item text and
            // columns 1 to n-1 become sub-items.
            SQLiteDataReader reader = command.ExecuteReader();

            ListViewItem item;
            while (reader.Read())
            {
                item = new ListViewItem();
                item.Text = reader[0].ToString();

                for (int j = 0; j < kolumny.Length - 1; j++)
                {
                    // DateTime values are shown as dates only, for example 2020-03-05. Other
                    // values use ToString, so a NULL (DBNull) appears as an empty cell.
                    if(reader[1 + j].GetType()==typeof(DateTime))
                    {
                        item.SubItems.Add(reader.GetDateTime(1 + j).ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        item.SubItems.Add(reader[1 + j].ToString());
                    }
                }
                l.Items.Add(item);

            }
            l.ResumeLayout();
            l.Visible = true;
            reader.Close();
            reader.Dispose();

            // Runs after every refill because the column and item rebuild happens in this method.
            SetHeight(l, 20);

            // Returns the number of rows loaded; zero for an empty result.
            return l.Items.Count;
        } // FillListView 
        /// <summary>
        /// Assigns a new ImageList whose images are 1 pixel wide and height pixels tall. The
        /// ListView sizes its rows to fit the small images, so rows become at least 20 pixels high.
        /// </summary>
        private void SetHeight(ListView listView, int height)
        {          
            ImageList imgList = new ImageList();   
            imgList.ImageSize = new Size(1, height);
            listView.SmallImageList = imgList;   
        }
        //-------
        private void lista_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the hidden id column does nothing, so the direction does not flip either.
            if(e.Column==0)
            {
                return;
            }
            // Maps the header index to the result alias used in ORDER BY: 1 is Utworzony, 2 is
            // Realizacja and 3 is Opis.
            if (e.Column == 1)
            {
                this.SortColumn = "Utworzony";
            }
            if (e.Column == 2)
            {
                this.SortColumn = "Realizacja";
            }
            if (e.Column == 3)
            {
                this.SortColumn = "Opis";
            }
            // The direction toggles on every click, even when the column changed. Example: with
            // desc active, clicking column 2 sorts Realizacja ascending, and clicking column 3
            // next sorts Opis descending.
            if(this.SortOrder=="asc")
            {
                this.SortOrder = "desc";
            }
            else
            {
                this.SortOrder = "asc";
            }
            // Re-runs the query so the database does the sorting, not the ListView.
            this.WypelnijListViewDokument();

        }// lista_ColumnClick  
//------------------------------------------------------------------------------------------------
        private void button3_Click(object sender, EventArgs e)
        {
            // Handler for the Usuń button. It deletes the focused document of the active tab after
            // confirmation and an optional PIN check.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Tab 2 has no document list, so there is nothing to delete.
            if (this.tabControl1.SelectedIndex == 2)
                return;
            // usuwanie dokumentu !
            if (this.tabControl1.SelectedIndex == 0)
            {
                if (this.lista.FocusedItem == null)
                    return;

                // Answering No or closing the box aborts without deleting anything.
                if (new MessageBoxEx().Show("Czy na pewno usunąć dokument?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;

                // An empty PinUsuwania skips the password prompt. Cancelling the prompt or leaving
                // it blank aborts silently, and only a wrong non-empty entry gets an error
                // message.
                if (Parametry.PinUsuwania != "")
                {
                    PriviLor.Okna.InputBox i = new PriviLor.Okna.InputBox("Podaj hasło do usuwania dokumentów.", "", true);
                    if (i.ShowDialog() != DialogResult.OK)
                        return;

                    if (i.textBox1.Text == "")
                        return;

                    if (i.textBox1.Text != Parametry.PinUsuwania)
                    {
                        new MessageBoxEx().Show("Nieprawidłowe hasło !");
                        return;
                    }
                }

                // The id comes from the hidden first column. After Common.UsunDokument the
                // standard list is reloaded from the database.
                new Common().UsunDokument(Int32.Parse(this.lista.FocusedItem.SubItems[0].Text));
                this.WypelnijListViewDokument();
            }
            else if (this.tabControl1.SelectedIndex == 1)
            {
                if (this.lista_p.FocusedItem == null)
                    return;

                // Same confirm, PIN and delete sequence as the standard branch, but applied to the
                // focused promotional row and followed by a reload of lista_p.
                if (new MessageBoxEx().Show("Czy usunąć dokument!", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;

                if (Parametry.PinUsuwania != "")
                {
                    PriviLor.Okna.InputBox i = new PriviLor.Okna.InputBox("Podaj hasło do usuwania dokumentów.", "", true);
                    if (i.ShowDialog() != DialogResult.OK)
                        return;

                    if (i.textBox1.Text == "")
                        return;

                    if (i.textBox1.Text != Parametry.PinUsuwania)
                    {
                        new MessageBoxEx().Show("Nieprawidłowe hasło !");
                        return;
                    }
                }

                new Common().UsunDokument(Int32.Parse(this.lista_p.FocusedItem.SubItems[0].Text));
                this.WypelnijListViewDokumentPromocyjne();
            }

            // Whichever tab was active, only the standard list gets its first row refocused.
            if (this.lista.Items.Count > 0)
            {
                this.lista.Items[0].Focused = true;
                this.lista.Items[0].Selected = true;
            }
            // In demo mode the Dodaj button is re-enabled once the combined count of both lists
            // drops below 5.
            int t = this.lista.Items.Count + this.lista_p.Items.Count;

            if (Program.Demo)
            {
                this.buttonDodaj.Enabled = (t < 5);
            }

        } // usuwanie dokumentu
//------------------------------------------------------------------------------------------------
        private void DokPodgladL_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape. It closes the form without setting DialogResult.
            if (e.KeyChar == 27)
            {
                this.Close();
                return;
            }
        }
        private void lista_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void lista_KeyDown(object sender, KeyEventArgs e)
        {
        }
        //------------------------------------------------------------------------------------------------
        private void buttonWybierz_Click(object sender, EventArgs e)
        {
            // Handler for Wybierz. It loads the focused document into Program.Dokument and opens
            // the Skanowanie dialog for it.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (this.tabControl1.SelectedIndex == 2)
                return;

            // Each branch replaces Program.Dokument with a new ClassDokument loaded from the
            // parsed id before any further checks are made.
            if (this.tabControl1.SelectedIndex == 0)
            {
                if (this.lista.FocusedItem == null)
                    return;
                int t = Int32.Parse(this.lista.FocusedItem.SubItems[0].Text);
                Program.Dokument = new ClassDokument();
                Program.Dokument.Wczytaj(t);
            }
            if (this.tabControl1.SelectedIndex == 1)
            {
                if (this.lista_p.FocusedItem == null)
                    return;
                int t = Int32.Parse(this.lista_p.FocusedItem.SubItems[0].Text);
                Program.Dokument = new ClassDokument();
                Program.Dokument.Wczytaj(t);
            }

            // Bit 2 is set by buttonWyslij and the bulk send handlers after a successful transfer.
            // For such a document, a configured PinEdycji must be entered before scanning opens,
            // and cancel, blank or wrong input returns.
            if((Program.Dokument.Flaga & 2)==2)
            {
                if(Parametry.PinEdycji!="")
                {
                    PriviLor.Okna.InputBox i = new PriviLor.Okna.InputBox("Próba edycji wyslanego dokumentu. Podaj hasło do edycji.", "", true);
                    if (i.ShowDialog() != DialogResult.OK)
                        return;

                    if (i.textBox1.Text == "")
                        return;

                    if (i.textBox1.Text != Parametry.PinEdycji)
                    {
                        new MessageBoxEx().Show("Nieprawidłowe hasło !");
                        return;
                    }
                }
            }

            // Nothing is opened when the loaded document has no positive IdDok.
            if (Program.Dokument.IdDok <= 0)
                return;

            // Any exception from creating or showing Skanowanie is swallowed and the handler just
            // returns.
            try
            {
                Skanowanie s = new Skanowanie();
                s.ShowDialog();
            }
            catch
            {
                return;
            }

        } // wybierz
//------------------------------------------------------------------------------------------------
        private void buttonWyslij_Click(object sender, EventArgs e)
        {
            // Handler for sending one document. It loads the focused document, writes it to
            // dokument.txt and transfers that file. On success it sets flag bit 2 on the document.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (this.tabControl1.SelectedIndex == 2)
                return;

            if (this.tabControl1.SelectedIndex == 0)
            {
                if (this.lista.FocusedItem == null)
                    return;

                int t = Int32.Parse(this.lista.FocusedItem.SubItems[0].Text);
                Program.Dokument = new ClassDokument();
                Program.Dokument.Wczytaj(t);
            }
            if (this.tabControl1.SelectedIndex == 1)
            {
                if (this.lista_p.FocusedItem == null)
                    return;

                int t = Int32.Parse(this.lista_p.FocusedItem.SubItems[0].Text);
                Program.Dokument = new ClassDokument();
                Program.Dokument.Wczytaj(t);
            }

            // A document with no positions is rejected before any file is written.
            if (Program.Dokument.IlePozycji == 0)
            {
                new MessageBoxEx().Show("Dokument nie zawiera żadnych pozycji");
                return;
            }

            if (Program.Dokument.IlePozycji == 0)
            {
                new MessageBoxEx().Show("Dokument nie zawiera żadnych pozycji");
                return;
            }

            try
            {
                // The previous dokument.txt is removed first and a failed delete is ignored.
                // ZapiszDoPliku then writes the file for this document.
                File.Delete(Program.ApplicationPath + "\\dokument.txt");
            }
            catch
            {
            }

            if (Program.Demo)
            {
                new MessageBoxEx().Show("Wersja demonstracyjna eksportuje tylko 10 pierwszych pozycji zamówienia");
            }

            // Any result other than Powodzenie is shown by its enum name, and no transfer is
            // attempted.
            enumRezultatZapisu er = Program.Dokument.ZapiszDoPliku(Program.ApplicationPath + "\\dokument.txt");
            if (er != enumRezultatZapisu.Powodzenie)
            {
                new MessageBoxEx().Show(er.ToString());
                return;
            }

            bool success = false;
            string TrError = "";
            // When the configured mode is Pytaj, the WybierzTryb dialog picks the mode for this
            // one transfer only.
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wt = new WybierzTryb();
                wt.ShowDialog();
                tryb = wt.tryb;
            }

            // The panel is created once at (0,20), brought to the front and reset to the
            // preparation text. SendFileToPC repeats the same label setup itself.
            if (tryb == enumTrybTransmisji.ActiveSync)
            {
                // USTAWIENIA ACTIVESYNCA
                new Common().UstawActiveSync();

                if (this.PanelT == null)
                {
                    this.PanelT = new PanTran();
                    this.Controls.Add(this.PanelT);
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
                    // Any exception escaping SendFileToPC is swallowed. success stays false, and
                    // if TrError is still empty the user sees no message.
                    success = this.SendFileToPC(Program.ApplicationPath + "\\dokument.txt", ref TrError);
                }
                catch
                {
                }

                this.PanelT.Hide();
            }
            // Both pendrive modes are accepted here. The dialog reports its outcome through result
            // and trError.
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive t = new TransmisjaPendrive(Program.ApplicationPath + "\\dokument.txt", false);
                t.ShowDialog();
                success = t.result;
                TrError = t.trError;
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();

            // A failure message is shown only when a transfer path supplied text. On success,
            // SetFlaga(2) marks the document so buttonWybierz will ask for the edit PIN next time.
            if (!success)
            {
                if (TrError != "")
                {
                    new MessageBoxEx().Show(TrError);
                }
            }
            else
            {
                Program.Dokument.SetFlaga(2);
            }

        } // buttonWyslij_Click
        //------------------------------------------------------------------------------------------------
        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            // Demo mode caps the total across both tabs at 5. At or above the cap, the button is
            // disabled and the dialog is not opened.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (Program.Demo)
            {
                int isDocs = lista.Items.Count + lista_p.Items.Count;
                if (isDocs >= 5)
                {
                    buttonDodaj.Enabled = false;
                    new MessageBoxEx().Show("Wersja demonstracyjna ograniczona jest do 5 dokumentów");
                    return;
                }
            }

            // The new empty document stays in place when the dialog is cancelled. Its IdDok below
            // 1 then stops the handler before any reload.
            Program.Dokument = new ClassDokument();
            NowyDokument nd = new NowyDokument();
            if (nd.ShowDialog() == DialogResult.OK)
            {
                Program.Dokument = nd.dok;
            }
            nd.Dispose();


            if (Program.Dokument.IdDok < 1)
                return;

            // Both lists are reloaded because the new document may have either type. Only the
            // active tab is then searched for the new row.
            this.WypelnijListViewDokument();
            this.WypelnijListViewDokumentPromocyjne();

            int i;
            if (this.tabControl1.SelectedIndex == 0)
            {
                // Rows are matched by the hidden id column. The first match is selected and
                // focused, so the new document is the target of the next button press.
                foreach (ListViewItem ii in this.lista.Items)
                {
                    i = Int32.Parse(ii.SubItems[0].Text);
                    if (i == Program.Dokument.IdDok)
                    {
                        this.lista.Items[ii.Index].Selected = true;
                        this.lista.Items[ii.Index].Focused = true;
                        break;
                    }                    
                }
            }
            if (this.tabControl1.SelectedIndex == 1)
            {
                foreach (ListViewItem ii in this.lista_p.Items)
                {
                    i = Int32.Parse(ii.SubItems[0].Text);
                    if (i == Program.Dokument.IdDok)
                    {
                        this.lista_p.Items[ii.Index].Selected = true;
                        this.lista_p.Items[ii.Index].Focused = true;
                        break;
                    }
                }
            }


        } // Nowy

        //========================================================================
        private bool SendFileToPC(string NazwaPliku, ref string TrError)
        {
            // SendFileToPC shows a wait cursor and the panel, resolves the host, then connects,
            // waits for a 256-byte header from the PC and streams the file in 8 KB chunks. It
            // returns true only when a full pass reaches end of file.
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


            System.Net.IPHostEntry addr;

            byte[] buffer = new byte[256];

            try
            {
                // In USB mode the host comes from a DNS lookup of TransmisjaDefaultHost, and the
                // first returned address is used. Otherwise TransmisjaUserHost is used as given. A
                // lookup exception is shown at once and the method returns false.
                if (Parametry.TransmisjaUSB)
                {
                    addr = System.Net.Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
                }
                else
                {
                    addr = null;
                }
            }
            catch (Exception exception)
            {
                new MessageBoxEx().Show(exception.Message);
                return false;
            }

            bool blad = false;

            this.PanelT.label_transmisja.Text = "Oczekuję na połączenie..";
            this.PanelT.label_transmisja.Refresh();
            int i = 0;
            Stream file_stream = null;
            TcpClient tcpc = null;
            System.Net.Sockets.NetworkStream stream = null;

            string hostname = "";

            try
            {
                if(Parametry.TransmisjaUSB)
                {
                    hostname = addr.AddressList[0].ToString();
                }
                else
                {
                    hostname = Parametry.TransmisjaUserHost;
                }
            }
            catch
            {
            }

            // An empty host name, for example from a lookup that returned no addresses, ends the
            // send with a message in TrError.
            if(hostname=="")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }

            this.Timeout = false;

            try
            {
                // The file is opened once before the retry loop. It is reopened only after a
                // failed write, so each new pass starts sending from byte 0.
                file_stream = System.IO.File.OpenRead(NazwaPliku);
                // i counts failed attempts across connects, handshakes and writes. With
                // TransmisjaTimeout = 10 the loop allows up to 11 attempts, and a finished send
                // sets i to 12 to leave it.
                while (i < (Parametry.TransmisjaTimeout+1))
                {
                    blad = false;

                    if(this.Timeout)
                    {
                        throw new Exception("Przekroczony czas oczekiwania na połączenie");
                    }
                    try
                    {
                        // The first pass constructs the client, which also connects. Later passes
                        // reconnect the existing client, unless a failed write set it back to
                        // null.
                        if(tcpc==null)
                        {
                            tcpc = new TcpClient(hostname, Parametry.TransmisjaDefaultPort);
                        }
                        else
                        {
                            tcpc.Connect(hostname, Parametry.TransmisjaDefaultPort);
                        }
                    }
                    catch
                    {
                        // A refused connection counts one attempt and pumps the message queue. The
                        // loop retries at once with no pause, unlike the handshake and write
                        // failures.
                        i++;
                        Application.DoEvents();
                        continue;
                    }

                    stream = tcpc.GetStream();

                    int nbytes = 0;
                    int size = 8192;
                    byte[] buff = new byte[size];
                    // ustalanie kierunku komunikacji

                    this.PanelT.label_transmisja.Text = "Wysyłanie: 0";
                    // calosc is the file length in bytes, used only for the percentage shown on
                    // the panel.
                    int wyslano = 0, calosc = (int)file_stream.Length;
                    // This handshake loop only runs while i is below TransmisjaTimeout. If exactly
                    // TransmisjaTimeout connect failures came before the connect that finally
                    // worked, it is skipped entirely and the check after it throws.
                    while (i < Parametry.TransmisjaTimeout)
                    {
                        try
                        {
                            int t_ile = 0;
                            t_ile = Common.CzytajNaglowek(stream, buffer);
                            if (t_ile == 0)
                            {
                                throw new Exception();
                            }
                            // The handshake waits until CzytajNaglowek has all 256 bytes. A
                            // read of 0 bytes means the peer closed, so the socket is reopened
                            // after a 1-second pause and counted as one attempt.
                            if (t_ile == 256)
                            {
                                break;
                            }
                        }
                        catch
                        {
                            stream.Flush();
                            stream.Close();
                            tcpc.Close();
                            System.Threading.Thread.Sleep(1000);
                            tcpc = new System.Net.Sockets.TcpClient();
                            tcpc.Connect(hostname, Parametry.TransmisjaDefaultPort);
                            stream = tcpc.GetStream();
                            i++;
                        }
                    }
                    // Running out of handshake attempts throws a plain Exception. The outer catch
                    // then stores its generic message in TrError and deletes the file.
                    if (i == Parametry.TransmisjaTimeout)
                    {
                        throw new Exception();
                    }

                    // After trailing spaces are trimmed, the header must equal PC_WAIT_FOR_DATA
                    // exactly. Any other header closes everything and returns false; TrError is
                    // left empty and the file is left in place.
                    if (Encoding.ASCII.GetString(buffer, 0, 256).TrimEnd(' ') != "PC_WAIT_FOR_DATA")
                    {
                        try
                        {
                            file_stream.Close();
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
                        try
                        {
                            tcpc.Close();
                        }
                        catch
                        {
                        }
                        return false;
                    }

                    // wysyłanie
                    while (true)
                    {
                        try
                        {
                            // Each pass reads up to 8192 bytes and writes them as read. Example:
                            // after 12288 of 20000 bytes the panel shows 12 KB and 61 %
                            // (12288/20000*100 = 61.44, truncated).
                            nbytes = file_stream.Read(buff, 0, size);
                            stream.Write(buff, 0, nbytes);
                            wyslano += nbytes;

                            int procent = (int)((((float)wyslano)/((float)calosc))*100);
                            if (procent > 100)
                                procent = 100;

                            this.PanelT.label_transmisja.Text = "Wysyłanie: " + ((wyslano ) / 1024).ToString() + " KB  [" + procent + " %]";
                            this.PanelT.label_transmisja.Refresh();

                            this.PanelT.progressBar1.Value = procent;
                           
                            // A read of 0 bytes means end of file. i becomes TransmisjaTimeout +
                            // 2, which ends the outer loop and also bypasses the
                            // exhausted-attempts test below.
                            if (nbytes == 0)
                            {
                                i = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }
                        catch
                        {
                            // A write error closes the socket and the file and marks the attempt
                            // failed. The next pass connects anew and sends the file from its
                            // start.
                            stream.Close();
                            tcpc.Close();
                            file_stream.Close();
                            tcpc = null;
                            file_stream = System.IO.File.OpenRead(NazwaPliku);
                            blad = true;
                            System.Threading.Thread.Sleep(1000);
                            i++;
                            break;                            
                        }
                    }
                }
                // The loop ended because attempts ran out rather than because the file was sent.
                if (i == (Parametry.TransmisjaTimeout+1))
                {
                    blad = true;
                }
                // Each close is wrapped on its own so that one failing close does not skip the
                // others.
                try
                {
                    stream.Close();
                }
                catch
                {
                }
                try
                {
                    tcpc.Close();
                }
                catch
                {
                }
                try
                {
                    file_stream.Close();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes the loop, including a failed reconnect inside the
                // handshake catch, ends here. Its message becomes TrError, and the streams and the
                // file being sent are released.
                TrError = ex.Message;

                blad = true;
                try
                {
                    stream.Close();
                }
                catch
                {
                }
                if (tcpc != null)
                {
                    tcpc.Close();
                }
                try
                {
                    file_stream.Close();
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
                    catch
                    {
                    }
                }
            }
            // On every failure path the file passed in is deleted. Callers therefore recreate it
            // before each send: buttonWyslij rewrites dokument.txt, and the bulk handlers copy the
            // database again.
            if (blad)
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

                return !blad;
            }
            else
            {
                if (System.IO.File.Exists(NazwaPliku))
                {
                    blad = false;
                }
            }


            // On success the flag is reset and a full collection is forced before returning true.
            this.Timeout = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return !blad;
        } // SendFileToPC
        //------------------------------------------------------------------------------
        private void buttonEdytuj_Click(object sender, EventArgs e)
        {
            // Handler for Podgląd. It loads the focused document into Program.Dokument and opens
            // the DokPodgladL3 dialog for it.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (this.tabControl1.SelectedIndex == 2)
                return;

            if (this.tabControl1.SelectedIndex == 0)
            {
                if (this.lista.FocusedItem == null)
                    return;

                int t = Int32.Parse(this.lista.FocusedItem.SubItems[0].Text);
                Program.Dokument = new ClassDokument();
                Program.Dokument.Wczytaj(t);
            }
            if (this.tabControl1.SelectedIndex == 1)
            {
                if (this.lista_p.FocusedItem == null)
                    return;

                int t = Int32.Parse(this.lista_p.FocusedItem.SubItems[0].Text);
                Program.Dokument = new ClassDokument();
                Program.Dokument.Wczytaj(t);
            }

            // Empty documents are not opened in the preview.
            if (Program.Dokument.IlePozycji == 0)
            {
                new MessageBoxEx().Show("Dokument nie zawiera żadnych pozycji");
                return;
            }

            // The preview dialog is modal and disposed as soon as it closes.
            PriviLor.Okna.DokPodgladL3 n = new PriviLor.Okna.DokPodgladL3();
            n.ShowDialog();

            n.Dispose();

        } // buttonEdytuj_Click
        //----------------------------------------------------
        private void lista_p_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Same header handling as lista_ColumnClick, applied to the promotional list's own
            // sort fields.
            if (e.Column == 0)
            {
                return;
            }
            if (e.Column == 1)
            {
                this.SortColumn_p = "Utworzony";
            }
            if (e.Column == 2)
            {
                this.SortColumn_p = "Realizacja";
            }
            if (e.Column == 3)
            {
                this.SortColumn_p = "Opis";
            }
            if (this.SortOrder_p == "asc")
            {
                this.SortOrder_p = "desc";
            }
            else
            {
                this.SortOrder_p = "asc";
            }
            this.WypelnijListViewDokumentPromocyjne();

        }// lista_p_ColumnClick  
        //========================================================================

        private bool GetFileFromPC(string NazwaPliku, ref string TrError)
        {
            // GetFileFromPC mirrors SendFileToPC in the receiving direction. Any existing target
            // file is removed, the PC's header must start with PC_SENDING_DATA, and socket data is
            // written to the file until the PC closes the connection.
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            Cursor.Show();


            this.PanelT.progressBar1.Visible = false;
            this.PanelT.label_import.Visible = false;
            this.PanelT.label_transmisja.Text = this.t1;
            this.PanelT.label_transmisja.Visible = true;

            this.PanelT.Show();
            this.PanelT.BringToFront();

            this.PanelT.progressBar1.Value = 0;
            this.PanelT.Refresh();


            System.Net.IPHostEntry addr;

            byte[] buffer = new byte[256];

            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    addr = System.Net.Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
                }
                else
                {
                    addr = null;
                }
            }
            catch (Exception exception)
            {
                new MessageBoxEx().Show(exception.Message);
                return false;
            }
            // A leftover file that cannot be deleted stops the download before any connection is
            // made, with the delete error in TrError.
            if (System.IO.File.Exists(NazwaPliku))
            {
                try
                {
                    System.IO.File.Delete(NazwaPliku);
                }
                catch(Exception e)
                {
                    TrError = e.Message;
                    return false;
                }
            }

            bool blad = false;

            this.PanelT.label_transmisja.Text = "Oczekuję na dane...";
            this.PanelT.label_transmisja.Refresh();

            int i = 0;
            Stream file_stream = null;
            TcpClient tcpc = null;
            System.Net.Sockets.NetworkStream stream = null;

            string hostname = "";

            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    hostname = addr.AddressList[0].ToString();
                }
                else
                {
                    hostname = Parametry.TransmisjaUserHost;
                }
            }
            catch
            {
            }

            if (hostname == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }

            this.Timeout = false;

            try
            {
                // FileMode.Create starts an empty file for the incoming data.
                file_stream = File.Open(NazwaPliku, FileMode.Create);
                while (i < (Parametry.TransmisjaTimeout + 1))
                {
                    blad = false;

                    if (this.Timeout)
                    {
                        throw new Exception("Przekroczony czas oczekiwania na połączenie");
                    }
                    try
                    {
                        if (tcpc == null)
                        {
                            tcpc = new TcpClient(hostname, Parametry.TransmisjaDefaultPort);
                        }
                        else
                        {
                            tcpc.Connect(hostname, Parametry.TransmisjaDefaultPort);
                        }
                    }
                    catch
                    {
                        i++;
                        Application.DoEvents();
                        continue;
                    }

                    stream = tcpc.GetStream();

                    int nbytes = 0;
                    int size = 8192;
                    byte[] buff = new byte[size];
                    // ustalanie kierunku komunikacji

                    int odebrano = 0;
                    while (i < Parametry.TransmisjaTimeout)
                    {
                        try
                        {
                            int t_ile = 0;
                            t_ile = Common.CzytajNaglowek(stream, buffer);
                            if (t_ile == 0)
                            {
                                throw new Exception();
                            }
                            // Once all 256 header bytes have arrived, the 19 characters after the
                            // 15-character marker are parsed as a DateTime and passed to
                            // Common.UstawCzas. A header whose text there does not parse is still
                            // accepted.
                            if (t_ile == 256)
                            {
                                try
                                {
                                   new Common().UstawCzas(DateTime.Parse(Encoding.ASCII.GetString(buffer, 15, 19)));
                                }
                                catch
                                {
                                }
                                break;
                            }
                        }
                        catch
                        {
                            stream.Flush();
                            stream.Close();
                            tcpc.Close();
                            System.Threading.Thread.Sleep(1000);
                            tcpc = new System.Net.Sockets.TcpClient();
                            tcpc.Connect(hostname, Parametry.TransmisjaDefaultPort);
                            stream = tcpc.GetStream(); i++;
                        }
                    }

                    if (i == Parametry.TransmisjaTimeout)
                    {
                        throw new Exception();
                    }

                    // Only the first 15 characters are compared. A header that is all spaces trims
                    // to an empty string, so Substring throws. The outer catch then reports the
                    // error and deletes the empty file.
                    if (Encoding.ASCII.GetString(buffer, 0, 256).TrimEnd(' ').Substring(0, 15) != "PC_SENDING_DATA")
                    {
                        try
                        {
                            file_stream.Close();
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
                        try
                        {
                            tcpc.Close();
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
                            // The total size is not known in advance, so progress shows only
                            // kilobytes received. A read of 0 bytes means the PC closed the stream
                            // and the file is complete.
                            nbytes = stream.Read(buff, 0, size);
                            file_stream.Write(buff, 0, nbytes);
                            odebrano += nbytes;

                            this.PanelT.label_transmisja.Text = "Pobieranie: " + (odebrano / 1024).ToString() + " KB";
                            this.PanelT.label_transmisja.Refresh();

                            if (nbytes == 0)
                            {
                                i = Parametry.TransmisjaTimeout + 2;
                                break;
                            }

                        }
                        catch
                        {
                            stream.Close();
                            tcpc.Close();
                            file_stream.Close();
                            blad = true;
                            System.Threading.Thread.Sleep(1000);
                            i++;
                            break;
                        }
                    }
                }
                // Running out of attempts sets an explicit timeout message, so the caller always
                // has text to show.
                if (i == (Parametry.TransmisjaTimeout + 1))
                {
                    blad = true;
                    TrError = "Przekroczony czas oczekiwania na połączenie";
                }

                try
                {
                    stream.Close();
                }
                catch
                {
                }
                try
                {
                    tcpc.Close();
                }
                catch
                {
                }
                try
                {
                    file_stream.Close();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                blad = true;
                TrError = ex.Message;
                try
                {
                    stream.Close();
                }
                catch
                {
                }
                if (tcpc != null)
                {
                    tcpc.Close();
                }
                try
                {
                    file_stream.Close();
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
                    catch
                    {
                    }
                }
            }
            // Any failure deletes the partial download, so the merge step never opens a truncated
            // do_kolektora.db.
            if (blad)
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

                return !blad;
            }
            else
            {
                if (System.IO.File.Exists(NazwaPliku))
                {
                    blad = false;
                }
            }


            this.Timeout = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return !blad;
        } // GetFileFromPC

        // ------------------------------------------------------------------------------                      
        private void buttonSendDocuments_Click(object sender, EventArgs e)
        {
            // Handler for sending the whole orders database. It does nothing when both lists are
            // empty.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (this.lista.Items.Count + this.lista_p.Items.Count == 0)
            {
                return;
            }

            okno.CursorShow();

            // The shared connection is closed during the copy and reopened on both the failure and
            // the success path, so later code always finds it open. The copy overwrites any
            // earlier z_kolektora.db.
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
            Program.SqlConnZamowienia.Open();

            bool success = false;
            string TrError = "";
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wt = new WybierzTryb();
                wt.ShowDialog();
                tryb = wt.tryb;
            }

            // Same ActiveSync panel setup and send sequence as buttonWyslij, but the file sent is
            // z_kolektora.db.
            if (tryb == enumTrybTransmisji.ActiveSync)
            {
                // USTAWIENIA ACTIVESYNCA
                new Common().UstawActiveSync();

                if (this.PanelT == null)
                {
                    this.PanelT = new PanTran();
                    this.Controls.Add(this.PanelT);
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
                     success = this.SendFileToPC(Program.ApplicationPath + "\\z_kolektora.db", ref TrError);
                }
                catch
                {
                }

                this.PanelT.Hide();
            }

            // Only Pendrive is handled here. A Pendrive2 choice leaves success false and TrError
            // empty, so the handler returns without a message.
            if (tryb == enumTrybTransmisji.Pendrive)
            {
                TransmisjaPendrive t = new TransmisjaPendrive(Program.ApplicationPath + "\\z_kolektora.db", false);
                t.ShowDialog();
                success = t.result;
                TrError = t.trError;
            }

            okno.CursorHide();

            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!success)
            {
                if (TrError != "")
                {
                    new MessageBoxEx().Show(TrError);
                }
                return;
            }

            // After a successful send, Common.UstawWszystkieFlagi(2) is called.
            new Common().UstawWszystkieFlagi(2);

        } // buttonSendDocuments_Click
        //------------------------------------------------------------------------------
        private void buttonGetDocuments_Click(object sender, EventArgs e)
        {
            // Handler for downloading documents. It obtains do_kolektora.db and merges its
            // documents into the main database: new ones are inserted and known ones may get a new
            // completion date.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            bool success = false;
            string TrError = "";
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wt = new WybierzTryb();
                wt.ShowDialog();
                tryb = wt.tryb;
            }

            if (tryb == enumTrybTransmisji.ActiveSync)
            {
                // USTAWIENIA ACTIVESYNCA
                new Common().UstawActiveSync();

                if (this.PanelT == null)
                {
                    this.PanelT = new PanTran();
                    this.Controls.Add(this.PanelT);
                    this.PanelT.Location = new Point(0, 20);
                }


                // With Program.NoTransmission set, no download happens. The do_kolektora.db
                // already on the device is merged as if it had just been received.
                if (!Program.NoTransmission)
                {
                    try
                    {
                        success = this.GetFileFromPC(Program.ApplicationPath + "\\do_kolektora.db", ref TrError);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    success = true;
                }
                this.PanelT.Hide();
            }
            // TransmisjaPendrive is constructed with true here and with false in the sending
            // handlers.
            if (tryb == enumTrybTransmisji.Pendrive)
            {
                TransmisjaPendrive t = new TransmisjaPendrive(Program.ApplicationPath + "\\do_kolektora.db", true);
                t.ShowDialog();
                success = t.result;
                TrError = t.trError;
            }

            this.Pending = false;

            okno.CursorHide();

            // Nothing is merged after a failed transfer.
            if (!success)
            {
                if (TrError != "")
                {
                    new MessageBoxEx().Show(TrError);
                }
                return;
            }

            SQLiteConnection SqlConnZamowienia2 = null;
            int add = 0;
            int changed = 0;
            // posz is 1-based for display. With 12 documents the label runs from "Przetwarzanie
            // 1/12" to "12/12".
            int posz = 1;
            try
            {
                // The downloaded file is opened on a second connection. Documents and positions
                // are read from it and written through the main connection.
                SqlConnZamowienia2 = new SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\do_kolektora.db;");
                SqlConnZamowienia2.Open();

                this.labelProgress.Visible = true;

                List<int> DocumentsIDs = new Jalvezo.JalvezoSQLite().FillListOfInt32(new SQLiteCommand("SELECT IdDok FROM dokumenty", SqlConnZamowienia2), 0);

                // One command object on the main connection is reused for BEGIN, the inserts and
                // COMMIT.
                SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);

                okno.CursorShow();
                foreach (int dokid in DocumentsIDs)
                {
                    SystemIdleTimerReset();
                    this.labelProgress.Text = "Przetwarzanie " + posz.ToString() + "/" + DocumentsIDs.Count.ToString();
                    this.labelProgress.Refresh();
                    posz += 1;
                    ClassDokument dok = new ClassDokument();
                    ClassDokument dok2 = new ClassDokument();

                    dok.Wczytaj(dokid, SqlConnZamowienia2);

                    bool istnieje = false;
                    // A received document counts as already present when
                    // Common.DokumentIstniejeNowy matches its creation date, type and description.
                    istnieje = new Common().DokumentIstniejeNowy(dok.DataUtworzenia, (enumTypZamowienia)dok.Typ, dok.Opis);
                    // With OstrzegajZmienioneZamowienia on, a matching document whose quantity sum
                    // differs from the received one prompts the user. Yes deletes the local copy
                    // and inserts the received one; No keeps the local copy.
                    if (PriceChecker.Parametry.OstrzegajZmienioneZamowienia)
                    {
                        if (istnieje)
                        {
                            int did = new Common().DokumentIstniejeNowyInt(dok.DataUtworzenia, dok.TypEnum, dok.Opis);
                            dok2.Wczytaj(did, PriceChecker.Program.SqlConnZamowienia);

                            if ((dok.SumaIlosciTemp(SqlConnZamowienia2) != dok2.SumaIlosci))
                            {
                                if (new MessageBoxEx().Show(dok.Opis + "\nTen dokument już istnieje.\nCzy zastąpić go dokumentem z kolektora?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    new Common().UsunDokument(did);
                                    istnieje = false;
                                }
                            }
 
                        }
                    }

                    // Before the local header is created, bit 2 is set on the received document's
                    // flag whether or not bit 8 was set.
                    if (!istnieje)
                    {
                        if ((dok.Flaga & 8) == 8)
                        {
                            dok.Flaga = dok.Flaga | 2;
                        }
                        dok.Flaga = dok.Flaga | 2;

                        // UtworzDokumnt2 returns the local document, and its IdDok becomes the
                        // foreign key of every inserted position.
                        dok2 = new Common().UtworzDokumnt2(dok.DataUtworzenia, dok.DataRealizacji, (enumTypZamowienia)dok.Typ, dok.Opis, dok.Flaga);

                        DataTable t = dok.WszystkiePozycje(SqlConnZamowienia2);

                        // BEGIN and COMMIT are each in their own try, so a failure to open or
                        // close the transaction does not stop the inserts.
                        try
                        {
                            cmd.CommandText = "BEGIN TRANSACTION";
                            cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                        }

                        // ilosc is stored as ilecoli times ilewcoli, for example 4 x 6 = 24, and
                        // minilosc is always 1.
                        cmd.CommandText = "INSERT INTO pozycje(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cn,cb,dvl,infod) " +
                            "VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cn,@cb,@dvl,@infod)";
                        for (int i = 0; i < t.Rows.Count; i++)
                        {
                            ClassItem item = new ClassItem();
                            item.EAN = t.Rows[i]["ean"].ToString();
                            item.Nazwa = t.Rows[i]["nazwa"].ToString();
                            item.ITM8 = t.Rows[i]["itmdostawy"].ToString();
                            cmd.Parameters.AddWithValue("@IdDok", dok2.IdDok);
                            cmd.Parameters.AddWithValue("@ean", item.EAN);
                            cmd.Parameters.AddWithValue("@nazwa", item.Nazwa);
                            cmd.Parameters.AddWithValue("@ilecoli", Convert.ToInt32(t.Rows[i]["ilecoli"]));
                            cmd.Parameters.AddWithValue("@ilewcoli", Convert.ToInt32(t.Rows[i]["ilewcoli"]));
                            cmd.Parameters.AddWithValue("@ilosc", Convert.ToInt32(t.Rows[i]["ilecoli"]) * Convert.ToInt32(t.Rows[i]["ilewcoli"]));
                            cmd.Parameters.AddWithValue("@minilosc", 1);
                            cmd.Parameters.AddWithValue("@itmdostawy", t.Rows[i]["itmdostawy"].ToString());
                            // The DataRow indexer throws when a column is missing. Received files
                            // without cn, cb or dvl therefore get 0 for those values.
                            try
                            {
                                cmd.Parameters.AddWithValue("@cn", t.Rows[i]["cn"]);
                            }
                            catch
                            {
                                cmd.Parameters.AddWithValue("@cn", (decimal)(0));
                            }
                            try
                            {
                                cmd.Parameters.AddWithValue("@cb", t.Rows[i]["cb"]);
                            }
                            catch
                            {
                                cmd.Parameters.AddWithValue("@cb", (decimal)(0));
                            }
                            try
                            {
                                cmd.Parameters.AddWithValue("@dvl", t.Rows[i]["dvl"]);
                            }
                            catch
                            {
                                cmd.Parameters.AddWithValue("@dvl", 0);
                            }
                            cmd.Parameters.AddWithValue("@infod", t.Rows[i]["infod"].ToString());
                            cmd.ExecuteNonQuery();

                            // AddWithValue appends to the parameter list, so the list is cleared
                            // after every row to keep each insert at exactly twelve parameters.
                            cmd.Parameters.Clear();
                        }

                        cmd.Parameters.Clear();

                        try
                        {
                            cmd.CommandText = "COMMIT";
                            cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                        }

                        // add counts documents inserted, including ones that replaced a local copy
                        // after a Yes.
                        add += 1;
                    }
                    else
                    {
                            // For a kept existing document, only the completion date is compared.
                            // When it differs, the local date is updated and the document is
                            // counted as changed.
                            ClassDokument dtemp = new ClassDokument();
                            dtemp.Wczytaj(dok.DataUtworzenia, (enumTypZamowienia)dok.Typ, dok.Opis);

                            if (dtemp.DataRealizacji != dok.DataRealizacji)
                            {
                                new Common().DokumentIstniejacyZmienDate(dok.DataUtworzenia, dok.DataRealizacji, (enumTypZamowienia)dok.Typ, dok.Opis);
                                changed++;
                            }
                    }
                } // foreach docs

                // A final COMMIT, whose failure is ignored, is followed by VACUUM, which is not
                // protected. A VACUUM error therefore lands in the catch below.
                cmd.Parameters.Clear();

                try
                {
                    cmd.CommandText = "COMMIT";
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                }
                cmd.CommandText = "VACUUM";
                cmd.ExecuteNonQuery();

                SqlConnZamowienia2.Close();
                SqlConnZamowienia2.Dispose();
            }
            catch (Exception ex)
            {
                // Any exception rolls back the main connection, closes the second one and shows
                // the message. Documents counted before the error still trigger the refresh and
                // report below.
                new Jalvezo.JalvezoSQLite().ExecuteSql("ROLLBACK", Program.SqlConnZamowienia);
                try
                {
                    if (SqlConnZamowienia2 != null)
                    {
                        SqlConnZamowienia2.Close();
                        SqlConnZamowienia2.Dispose();
                    }
                }
                catch
                {
                }
                okno.CursorHide();

                new MessageBoxEx().Show(ex.Message);
            }

            okno.CursorHide();

            this.labelProgress.Visible = false;

            // The lists are reloaded only if something was added or changed, and one message
            // reports whichever of the two counts is non-zero.
            if (add > 0 || changed > 0)
            {
                this.WypelnijListViewDokument();
                this.WypelnijListViewDokumentPromocyjne();
                if (add>0 && changed>0)
                {
                    System.Windows.Forms.MessageBox.Show("Dodane dokumenty:" + add.ToString() + "\nZmienione dokumenty:" + changed.ToString());
                }
                else if (add > 0)
                {
                    new MessageBoxEx().Show("Dodane dokumenty:" + add.ToString());
                }
                else if (changed > 0)
                {
                    new MessageBoxEx().Show("Zmienione dokumenty:" + changed.ToString());
                }
            }

        } // buttonGetDocuments_Click
//== EDYCJA DATY ==========================================================================
        private void buttonZmienDate_Click(object sender, EventArgs e)
        {
            // Handler for Zmień datę. It opens NowyDokument in edit mode on the focused document
            // and refreshes that tab's list when the dialog returns OK.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (this.tabControl1.SelectedIndex == 2)
                return;

            // The document is loaded into a local object, so Program.Dokument is not touched.
            ClassDokument dok = new ClassDokument();

            if (this.tabControl1.SelectedIndex == 0)
            {
                if (this.lista.FocusedItem == null)
                    return;

                int t = Int32.Parse(this.lista.FocusedItem.SubItems[0].Text);
                dok.Wczytaj(t);

            }
            if (this.tabControl1.SelectedIndex == 1)
            {
                if (this.lista_p.FocusedItem == null)
                    return;

                int t = Int32.Parse(this.lista_p.FocusedItem.SubItems[0].Text);
                dok.Wczytaj(t);
            }


            NowyDokument n = new NowyDokument();
            n.dok = dok;
            n.TrybEdycji = true;

            // This form is top-most, so it drops that status while the dialog is open and gets it
            // back afterwards whatever the dialog result.
            this.TopMost = false;
            n.TopMost = true;
            n.BringToFront();

            // Only the list of the active tab is reloaded, because editing does not move a
            // document between types.
            if (n.ShowDialog() == DialogResult.OK)
            {
                if(this.tabControl1.SelectedIndex == 0)
                {
                    this.WypelnijListViewDokument();
                }
                if (this.tabControl1.SelectedIndex == 1)
                {
                    this.WypelnijListViewDokumentPromocyjne();
                }
            }

            this.TopMost = true;
        } // buttonZmienDate_Click

// -----------------------------------------------------------------
        private void buttonSendDocuments2_Click(object sender, EventArgs e)
        {
            // Handler for sending only new orders. Like buttonSendDocuments it sends a copy of
            // zamowienia.db, but Common.UsunDokumentyWyslane is applied to the copy first.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (this.lista.Items.Count+this.lista_p.Items.Count == 0)
            {
                return;
            }

            okno.CursorShow();

            // The shared connection stays closed until the copy has been filtered, then it is
            // reopened.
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

//--------------------
            SQLiteConnection SqlConnZamowienia2 = null;
            try
            {
                SqlConnZamowienia2 = new SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\z_kolektora.db;");
                SqlConnZamowienia2.Open();

                // The filtering works on z_kolektora.db through its own connection, so the main
                // database keeps every document. If this step throws, the copy is sent as it
                // stands.
                new Common().UsunDokumentyWyslane(SqlConnZamowienia2, true);

                SqlConnZamowienia2.Close();
                SqlConnZamowienia2.Dispose();
            }
            catch
            {
                try
                {
                    SqlConnZamowienia2.Close();
                    SqlConnZamowienia2.Dispose();
                }
                catch
                {
                }
            }
            //-----------

            Program.SqlConnZamowienia.Open();

            bool success = false;
            string TrError = "";
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;
            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wt = new WybierzTryb();
                wt.ShowDialog();
                tryb = wt.tryb;
            }

            if (tryb == enumTrybTransmisji.ActiveSync)
            {
                // USTAWIENIA ACTIVESYNCA
                new Common().UstawActiveSync();

                if (this.PanelT == null)
                {
                    this.PanelT = new PanTran();
                    this.Controls.Add(this.PanelT);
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
                    success = this.SendFileToPC(Program.ApplicationPath + "\\z_kolektora.db", ref TrError);
                }
                catch
                {
                }

                this.PanelT.Hide();
            }

            // As in buttonSendDocuments, only Pendrive is handled here; Pendrive2 ends without a
            // transfer or a message.
            if (tryb == enumTrybTransmisji.Pendrive)
            {
                TransmisjaPendrive t = new TransmisjaPendrive(Program.ApplicationPath + "\\z_kolektora.db", false);
                t.ShowDialog();
                success = t.result;
                TrError = t.trError;
            }

            okno.CursorHide();

            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!success)
            {
                if (TrError != "")
                {
                    new MessageBoxEx().Show(TrError);
                }
                return;
            }
            else
            {
                // The call goes through Common on the main database, including documents that were
                // left out of the filtered copy.
                new Common().UstawWszystkieFlagi(2);
            }


        } // buttonSendDocuments2_Click

        /// <summary>
        /// Handler for the delete-all link. After one confirmation it deletes every document and
        /// every position row.
        /// </summary>
        private void linkLabelDeleteDocs_Click(object sender, EventArgs e)
        {
            if (new MessageBoxEx().Show("Czy na pewno usunąć wszystkie dokumenty?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;

            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            okno.CursorShow();
            // Headers are deleted before positions, and both deletes run even if the tables are
            // already empty.
            cmd.CommandText = "Delete from dokumenty";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "Delete from pozycje";
            cmd.ExecuteNonQuery();
            try
            {
                // When no transaction is open, SQLite rejects the COMMIT and the error is ignored.
                // VACUUM then shrinks the database file, also ignoring errors.
                cmd.CommandText = "COMMIT";
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            try
            {
                cmd.CommandText = "VACUUM";
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }

            // Reloads both now-empty lists and restores the first-row focus, the same steps as in
            // Load.
            this.WypelnijListViewDokument();
            this.WypelnijListViewDokumentPromocyjne();
            this.lista.Focus();
            if (this.lista.Items.Count > 0)
            {
                this.lista.Items[0].Focused = true;
                this.lista.Items[0].Selected = true;
            }
            if (this.lista_p.Items.Count > 0)
            {
                this.lista_p.Items[0].Focused = true;
                this.lista_p.Items[0].Selected = true;
            }
            okno.CursorHide();
        }
    } // class ListaDokumentow
} // namespace PriceChecker.Okna
