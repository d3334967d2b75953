/*
 * Drives a scanning screen that looks up a product code and records quantities against the current
 * document in Program.DokumentInw. A code comes from the Barcode2 reader's OnScan event, from
 * Enter in the text box, or from the SZUKAJ button. Searchitem checks the code and looks it up in
 * several places: the main search, then QUALEFEN8 and additional codes, then the document's own
 * rows, and in station mode also the towarysp table. ShowItem then paints the result. The product
 * found is kept in the shared Item field, plus ItemSp for station data, and the add, delete,
 * completion, label, loss and shelf-print handlers all read it, so a search has to run before any
 * of them does anything. BlokadaSkanera and IgnoreScan are set around modal dialogs so that a scan
 * cannot start a new lookup while a dialog is open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Drawing;
using System.Data.SQLite;
using System.Data;

using Symbol.Barcode2;
using PriceChecker;
using System.Data.Common;



namespace PriceChecker.Okna
{
    public class SkanowanieInw : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;


        private PictureBox pictureBox1;
        private TextBox textBox1;
        private Button button_search;
        private InputPanel inputPanel1;
        private Button button_exit;
        private Label label_zamowienie;

        private Label labelInfo;
        private Label labelSearching;
        private Label labelDodatkowe;
        private Label labelQUALEFEN;
        private LinkLabel linkLabel1;
        private Label labelCenaSP;
        private Label labelCenaZ;
        private Button buttonWyszukiwanie;

        private Label labelNazwa;
        private Label labelIloscDokument;
        private PictureBox pictureBox2;
        private Label labelInfoSp;

        private Button buttonKompletuj;
        private Button buttonEtykieta;

        private Button buttonStrata;

        private Button buttonIlosci;
        private PictureBox pictureBoxDelete;
        private PictureBox pictureBoxDodaj;

        private Label labelSumaSuma;
        /// <summary>
        /// When true, MyReader2_OnScan returns at once, so a scan is dropped instead of being
        /// searched; linkLabel1_Click sets it while another window is shown modally.
        /// </summary>
        bool IgnoreScan=false;
        /// <summary>
        /// Screen-local copy of Parametry.SumaWeWszystkichDokumentach. F1 toggles it, it decides
        /// whether totals across all documents are appended to the quantity label, and
        /// PriceCheckWindow_Closing saves it back only when it differs from the stored parameter.
        /// </summary>
        bool SumaWeWszystkichDokumentach;

        /// <summary>
        /// Created in PriceCheckWindow_Load only on Motorola terminals; on other terminals it stays
        /// null, which is why the enable/disable calls on it are wrapped in empty catch blocks.
        /// </summary>
        Symbol.Barcode2.Barcode2 MyReader2;
        int CurrentItem;
        int TotalItems;
        /// <summary>
        /// While true, Searchitem stops after its format checks and does no lookup. Dialog handlers
        /// set it before ShowDialog and clear it on every exit path, so a scan that arrives during
        /// the dialog does not change the product on screen.
        /// </summary>
        bool BlokadaSkanera;

        
        /// <summary>
        /// Updated on every KeyDown; the F2 handler in KeyUp compares against it to measure how
        /// long the key was held.
        /// </summary>
        DateTime LastKeyDate = DateTime.Now;

        /// <summary>
        /// Product currently on screen. It is replaced by each search, reset to an empty ClassItem
        /// on invalid codes, after deletion and after a failed add, and read by every action
        /// handler.
        /// </summary>
        ClassItem Item = new ClassItem();
        /// <summary>
        /// Station-mode data for the same code, filled by SearchSP; in non-station mode it stays an
        /// empty object.
        /// </summary>
        ClassItemStacjaPaliw ItemSp = new ClassItemStacjaPaliw();

        /// <summary>
        /// Disposes designer-created components (the input panel) only on an explicit dispose, then
        /// lets the base form release its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy Windows

        /// <summary>
        /// Metoda wymagana dla obsługi projektanta - nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkanowanieInw));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button_search = new System.Windows.Forms.Button();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.button_exit = new System.Windows.Forms.Button();
            this.label_zamowienie = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelSearching = new System.Windows.Forms.Label();
            this.labelDodatkowe = new System.Windows.Forms.Label();
            this.labelQUALEFEN = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelCenaSP = new System.Windows.Forms.Label();
            this.labelCenaZ = new System.Windows.Forms.Label();
            this.buttonWyszukiwanie = new System.Windows.Forms.Button();
            this.labelNazwa = new System.Windows.Forms.Label();
            this.labelIloscDokument = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelInfoSp = new System.Windows.Forms.Label();
            this.buttonKompletuj = new System.Windows.Forms.Button();
            this.buttonEtykieta = new System.Windows.Forms.Button();
            this.buttonStrata = new System.Windows.Forms.Button();
            this.buttonIlosci = new System.Windows.Forms.Button();
            this.pictureBoxDelete = new System.Windows.Forms.PictureBox();
            this.pictureBoxDodaj = new System.Windows.Forms.PictureBox();
            this.labelSumaSuma = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(18, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 14);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(1, 16);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(102, 23);
            this.textBox1.TabIndex = 3;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.GotFocus += new System.EventHandler(this.textboxGotFocus);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.LostFocus += new System.EventHandler(this.textboxLostFocus);
            // 
            // button_search
            // 
            this.button_search.BackColor = System.Drawing.Color.LightYellow;
            this.button_search.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.button_search.Location = new System.Drawing.Point(105, 15);
            this.button_search.Name = "button_search";
            this.button_search.Size = new System.Drawing.Size(52, 24);
            this.button_search.TabIndex = 4;
            this.button_search.Text = "SZUKAJ";
            this.button_search.Click += new System.EventHandler(this.button_search_Click);
            // 
            // button_exit
            // 
            this.button_exit.BackColor = System.Drawing.Color.LightYellow;
            this.button_exit.Location = new System.Drawing.Point(177, 15);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new System.Drawing.Size(63, 24);
            this.button_exit.TabIndex = 5;
            this.button_exit.Text = "POWRÓT";
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // label_zamowienie
            // 
            this.label_zamowienie.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Regular);
            this.label_zamowienie.Location = new System.Drawing.Point(90, 0);
            this.label_zamowienie.Name = "label_zamowienie";
            this.label_zamowienie.Size = new System.Drawing.Size(150, 12);
            this.label_zamowienie.Text = "U:2014-10-28 R:2015-02-02";
            // 
            // labelInfo
            // 
            this.labelInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelInfo.Location = new System.Drawing.Point(2, 42);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(236, 108);
            this.labelInfo.Text = "labelInfo\r\n2\r\n3\r\n4\r\n5\r\n6\r\n7";
            // 
            // labelSearching
            // 
            this.labelSearching.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.labelSearching.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSearching.ForeColor = System.Drawing.Color.Red;
            this.labelSearching.Location = new System.Drawing.Point(18, 99);
            this.labelSearching.Name = "labelSearching";
            this.labelSearching.Size = new System.Drawing.Size(204, 37);
            this.labelSearching.Text = "Wyszukiwanie...";
            this.labelSearching.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelDodatkowe
            // 
            this.labelDodatkowe.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.labelDodatkowe.Location = new System.Drawing.Point(0, 155);
            this.labelDodatkowe.Name = "labelDodatkowe";
            this.labelDodatkowe.Size = new System.Drawing.Size(240, 16);
            this.labelDodatkowe.Text = "labelDodatkowe";
            // 
            // labelQUALEFEN
            // 
            this.labelQUALEFEN.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelQUALEFEN.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelQUALEFEN.Location = new System.Drawing.Point(1, 140);
            this.labelQUALEFEN.Name = "labelQUALEFEN";
            this.labelQUALEFEN.Size = new System.Drawing.Size(236, 12);
            this.labelQUALEFEN.Text = "label3";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.linkLabel1.Location = new System.Drawing.Point(174, 183);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(66, 16);
            this.linkLabel1.TabIndex = 43;
            this.linkLabel1.Text = "kody QUALEFEN";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabel1.Visible = false;
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
            // 
            // labelCenaSP
            // 
            this.labelCenaSP.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCenaSP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelCenaSP.ForeColor = System.Drawing.Color.Red;
            this.labelCenaSP.Location = new System.Drawing.Point(1, 94);
            this.labelCenaSP.Name = "labelCenaSP";
            this.labelCenaSP.Size = new System.Drawing.Size(74, 13);
            this.labelCenaSP.Text = "CS:0000,00";
            // 
            // labelCenaZ
            // 
            this.labelCenaZ.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCenaZ.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelCenaZ.ForeColor = System.Drawing.Color.Black;
            this.labelCenaZ.Location = new System.Drawing.Point(77, 94);
            this.labelCenaZ.Name = "labelCenaZ";
            this.labelCenaZ.Size = new System.Drawing.Size(162, 13);
            this.labelCenaZ.Text = "CS:0000,00";
            // 
            // buttonWyszukiwanie
            // 
            this.buttonWyszukiwanie.BackColor = System.Drawing.Color.Wheat;
            this.buttonWyszukiwanie.ForeColor = System.Drawing.Color.Black;
            this.buttonWyszukiwanie.Location = new System.Drawing.Point(157, 15);
            this.buttonWyszukiwanie.Name = "buttonWyszukiwanie";
            this.buttonWyszukiwanie.Size = new System.Drawing.Size(20, 24);
            this.buttonWyszukiwanie.TabIndex = 68;
            this.buttonWyszukiwanie.Text = "W";
            this.buttonWyszukiwanie.Visible = false;
            this.buttonWyszukiwanie.Click += new System.EventHandler(this.buttonWyszukiwanie_Click);
            // 
            // labelNazwa
            // 
            this.labelNazwa.BackColor = System.Drawing.Color.White;
            this.labelNazwa.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelNazwa.ForeColor = System.Drawing.Color.Black;
            this.labelNazwa.Location = new System.Drawing.Point(0, 66);
            this.labelNazwa.Name = "labelNazwa";
            this.labelNazwa.Size = new System.Drawing.Size(240, 13);
            this.labelNazwa.Text = "CS:0000,00";
            // 
            // labelIloscDokument
            // 
            this.labelIloscDokument.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelIloscDokument.Location = new System.Drawing.Point(0, 174);
            this.labelIloscDokument.Name = "labelIloscDokument";
            this.labelIloscDokument.Size = new System.Drawing.Size(177, 28);
            this.labelIloscDokument.Text = "W dokumencie: 132\r\nΣ= 1|2|2|1|2|8|1|2|4|5|7|8|8|1|1|2|4|55|5|6|7";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(1, 206);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // labelInfoSp
            // 
            this.labelInfoSp.BackColor = System.Drawing.Color.White;
            this.labelInfoSp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelInfoSp.ForeColor = System.Drawing.Color.Navy;
            this.labelInfoSp.Location = new System.Drawing.Point(27, 206);
            this.labelInfoSp.Name = "labelInfoSp";
            this.labelInfoSp.Size = new System.Drawing.Size(150, 58);
            this.labelInfoSp.Text = "label1\r\n2\r\n3\r\n4";
            // 
            // buttonKompletuj
            // 
            this.buttonKompletuj.BackColor = System.Drawing.Color.LightYellow;
            this.buttonKompletuj.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonKompletuj.Location = new System.Drawing.Point(83, 274);
            this.buttonKompletuj.Name = "buttonKompletuj";
            this.buttonKompletuj.Size = new System.Drawing.Size(74, 22);
            this.buttonKompletuj.TabIndex = 81;
            this.buttonKompletuj.Text = "KOMPLETUJ";
            this.buttonKompletuj.Click += new System.EventHandler(this.buttonKompletuj_Click);
            // 
            // buttonEtykieta
            // 
            this.buttonEtykieta.BackColor = System.Drawing.Color.LightYellow;
            this.buttonEtykieta.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonEtykieta.Location = new System.Drawing.Point(83, 297);
            this.buttonEtykieta.Name = "buttonEtykieta";
            this.buttonEtykieta.Size = new System.Drawing.Size(74, 22);
            this.buttonEtykieta.TabIndex = 78;
            this.buttonEtykieta.Text = "ETYKIETA";
            this.buttonEtykieta.Click += new System.EventHandler(this.buttonEtykieta_Click);
            // 
            // buttonStrata
            // 
            this.buttonStrata.BackColor = System.Drawing.Color.LightYellow;
            this.buttonStrata.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonStrata.Location = new System.Drawing.Point(18, 274);
            this.buttonStrata.Name = "buttonStrata";
            this.buttonStrata.Size = new System.Drawing.Size(62, 22);
            this.buttonStrata.TabIndex = 80;
            this.buttonStrata.Text = "STRATA";
            this.buttonStrata.Click += new System.EventHandler(this.buttonStrata_Click);
            // 
            // buttonIlosci
            // 
            this.buttonIlosci.BackColor = System.Drawing.Color.LightYellow;
            this.buttonIlosci.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonIlosci.Location = new System.Drawing.Point(18, 297);
            this.buttonIlosci.Name = "buttonIlosci";
            this.buttonIlosci.Size = new System.Drawing.Size(62, 22);
            this.buttonIlosci.TabIndex = 79;
            this.buttonIlosci.Text = "ILOŚCI";
            // 
            // pictureBoxDelete
            // 
            this.pictureBoxDelete.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDelete.Image")));
            this.pictureBoxDelete.Location = new System.Drawing.Point(192, 272);
            this.pictureBoxDelete.Name = "pictureBoxDelete";
            this.pictureBoxDelete.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDelete.Click += new System.EventHandler(this.pictureBoxDelete_Click);
            // 
            // pictureBoxDodaj
            // 
            this.pictureBoxDodaj.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDodaj.Image")));
            this.pictureBoxDodaj.Location = new System.Drawing.Point(192, 206);
            this.pictureBoxDodaj.Name = "pictureBoxDodaj";
            this.pictureBoxDodaj.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxDodaj.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
            // 
            // labelSumaSuma
            // 
            this.labelSumaSuma.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelSumaSuma.Location = new System.Drawing.Point(0, 306);
            this.labelSumaSuma.Name = "labelSumaSuma";
            this.labelSumaSuma.Size = new System.Drawing.Size(12, 12);
            this.labelSumaSuma.Text = "Σ";
            // 
            // SkanowanieInw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.labelSumaSuma);
            this.Controls.Add(this.pictureBoxDodaj);
            this.Controls.Add(this.pictureBoxDelete);
            this.Controls.Add(this.labelIloscDokument);
            this.Controls.Add(this.buttonKompletuj);
            this.Controls.Add(this.buttonEtykieta);
            this.Controls.Add(this.buttonStrata);
            this.Controls.Add(this.buttonIlosci);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.labelNazwa);
            this.Controls.Add(this.buttonWyszukiwanie);
            this.Controls.Add(this.labelCenaZ);
            this.Controls.Add(this.labelCenaSP);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelSearching);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.labelQUALEFEN);
            this.Controls.Add(this.button_search);
            this.Controls.Add(this.labelDodatkowe);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.label_zamowienie);
            this.Controls.Add(this.button_exit);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelInfoSp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "SkanowanieInw";
            this.Text = "PriceCheck";
            this.Load += new System.EventHandler(this.PriceCheckWindow_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PriceCheckWindow_Closing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SkanowanieInw_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SkanowanieInw_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Builds the controls, runs the okno screen helpers, then copies the sum-across-documents
        /// flag so the Σ marker reflects its stored state from the first paint.
        /// </summary>
        public SkanowanieInw()
        {
            InitializeComponent();
            okno.Full(this);
            okno.CheckMC3000(this);

            SumaWeWszystkichDokumentach = Parametry.SumaWeWszystkichDokumentach;

            labelSumaSuma.Visible = SumaWeWszystkichDokumentach;
         }

        /// <summary>
        /// Shared GotFocus handler: colours the focused text box light green as a visual cue;
        /// textboxLostFocus restores the system window colour.
        /// </summary>
        private void textboxGotFocus(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.BackColor = Color.LightGreen;
        }

        private void textboxLostFocus(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Prepares a blank screen, then on Motorola terminals opens the scanner and arms the first
        /// read. The action buttons start hidden and appear only after a product is found. In
        /// station mode the station price box and its icon are shown; otherwise the quantity label
        /// grows to 90 pixels to use the freed space.
        /// </summary>
        private void PriceCheckWindow_Load(object sender, System.EventArgs e)
        {
            buttonEtykieta.Visible = false;
            buttonKompletuj.Visible = false;
            buttonStrata.Visible = false;
            buttonIlosci.Visible = false;

            pictureBox2.Visible = Program.DokumentInw.TrybStacji;
            labelInfoSp.Visible = Program.DokumentInw.TrybStacji;
            labelInfoSp.Text = "";
            if (!Program.DokumentInw.TrybStacji)
            {
                labelIloscDokument.Height = 90;
            }

            labelQUALEFEN.Text = "";
            labelNazwa.Text = "";
            MultiLineButton.MakeButtonMultiline(button_exit);
            
            pictureBox1.Image = global::PriceChecker.Properties.Resources.keb;
            label_zamowienie.Text = "U:" + Program.DokumentInw.DataUtworzenia.ToString("yyyy-MM-dd");
            pictureBoxDodaj.Visible = false;
            pictureBoxDelete.Visible = false;

            // Chained assignment clears four labels at once; the designer texts are placeholders
            // that must not be shown before the first search.
            labelInfo.Text = labelDodatkowe.Text = labelCenaSP.Text = labelCenaZ.Text = "";           
            labelNazwa.Text = "";
            labelIloscDokument.Text = "";

            labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
            labelDodatkowe.ForeColor = Color.Black;
            labelSearching.Visible = false;

            BringToFront();


           // The reader is created only once per form (null check), so a second Load on the same
           // instance does not open the device twice.
           if (Program.TypTerminala == enumTTypTerminala.Motorola)
            {
                if(MyReader2==null)
                {
                    Symbol.Barcode2.Device barcodeDevice = null;
                    // Takes the first supported device whose type is a barcode device, a 2D imager
                    // or an embedded 2D imager, in the order the library lists them; any other
                    // device type is skipped.
                    for (int i = 0; i < Symbol.Barcode2.Devices.SupportedDevices.Length; i++)
                    {
                        if (Symbol.Barcode2.Devices.SupportedDevices[i].DeviceType == DEVICETYPES.BARCODE_DEVICE)
                        {
                            barcodeDevice = Symbol.Barcode2.Devices.SupportedDevices[i];
                            break;
                        }
                        else if (Symbol.Barcode2.Devices.SupportedDevices[i].DeviceType == DEVICETYPES.IMAGER_2D)
                        {
                            barcodeDevice = Symbol.Barcode2.Devices.SupportedDevices[i];
                            break;
                        }
                        else if (Symbol.Barcode2.Devices.SupportedDevices[i].DeviceType == DEVICETYPES.EMBEDDED_IMAGER_2D)
                        {
                            barcodeDevice = Symbol.Barcode2.Devices.SupportedDevices[i];
                            break;
                        }
                    }
                    
                    // Without a device the method returns here, so the cursor hiding, test
                    // prefill, delivery-code check and keypad reset further down are also skipped.
                    if (barcodeDevice == null)
                    {
                        new MessageBoxEx().Show("Błąd inicjacji skanera. Zamknij okno  i spróbuj otworzyć je ponownie");
                        return;
                    }
                
                    // Initialize barcode reader
                    MyReader2 = new Symbol.Barcode2.Barcode2(barcodeDevice);

                    // Enable barcode device
                    MyReader2.Enable();

                    //zmiana: sygnał audio wyłączony.
                    MyReader2.Config.Scanner.DecodeWaveFile = "";
                    // Decode sound and beep are turned off in the reader; MyReader2_OnScan plays
                    // its own sounds according to Parametry.PlayDecodeBeep instead.
                    MyReader2.Config.Scanner.DecodeBeepTime = 0;

                    // Chooses whether UPC-A codes are reported with or without the
                    // system-character preamble; a device that rejects the setting is ignored and
                    // keeps its default.
                    try
                    {
                        if (Parametry.EanUpcaPominZero)
                        {
                            MyReader2.Config.Decoders.UPCA.Preamble = Symbol.Barcode2.Preambles.NONE;
                        }
                        else
                        {
                            MyReader2.Config.Decoders.UPCA.Preamble = Symbol.Barcode2.Preambles.SYSTEM_CHARACTER;
                        }
                    }
                    catch
                    {
                        //nie ma to znaczenia
                    }


                    // Writes all Config changes above to the device; setting the properties alone
                    // is not enough, so this must come after them and before scanning starts.
                    MyReader2.Config.SetAllParameters();

                    // Subscribe before Scan(): Scan arms a single read, and the handler re-arms it
                    // after each result to keep scanning continuous.
                    MyReader2.OnScan += new Symbol.Barcode2.Barcode2.OnScanHandler(this.MyReader2_OnScan);
                    MyReader2.Scan();
                }
            }


            okno.CursorHide();

            // Test mode prefills the text box with a fixed code so a search can be tried without a
            // scanner.
            if (Program.Test)
            {
                textBox1.Text = "7622210025753";
            }

            // Program.IstniejaKodyDostaw is assigned only when the count query succeeds; if it
            // throws, the flag keeps whatever value it had before.
            try
            {
                Program.IstniejaKodyDostaw = new Jalvezo.JalvezoSQLite().GetInt("SELECT COUNT(*) FROM kodydostaw", Program.SqlConnTowary) > 0;
            }
            catch { /*jeśli nie ma plików na karcie to zapisuje wartość false*/ }

            // Switches a physical alpha keypad back to numeric mode; terminals without one throw
            // and are ignored.
            try
            {
                Symbol.Keyboard.KeyPad kp = new Symbol.Keyboard.KeyPad();
                kp.AlphaMode = false;
            }
            catch { /*jeśli nie ma alfanumerycznej klawiatury*/}


            
       }

        /// <summary>
        /// Scanner callback. It takes the first decoded item, strips CR and LF, and ignores empty
        /// results. For PDF417 symbols the full text is kept as code2d and only the part before the
        /// first ';' becomes the product code; for example "5901234123457;12" gives code
        /// "5901234123457". The code is put in the text box and searched, then Scan() re-arms the
        /// reader. The IgnoreScan return skips that re-arm.
        /// </summary>
        private void MyReader2_OnScan(Symbol.Barcode2.ScanDataCollection scancollection)
        {
            if (IgnoreScan)
                return;

            string code2d = "";
            string code = "";

            // Get first item in scan data collection
            ScanData firstitem = scancollection.GetFirst;

            // Check if items are valid
            if (firstitem != null)
            {
                code = "";
                code = firstitem.Text.Replace("\r", "").Replace("\n","");
                if (code == "")
                    return;

                string type = firstitem.Type.ToString();

                // Split on a string without ';' returns the whole string as element 0, so a PDF417
                // symbol without separators is searched as-is.
                if (firstitem.Type == DecoderTypes.PDF_417)
                {
                    try
                    {
                        code2d = code;
                    	code = code.Split(';')[0];
	                }
	                catch	
	                {
	                }

	                if (Parametry.PlayDecodeBeep)
                        new Common().PlaySound(Program.ApplicationPath + "\\decode2d.wav");
                }
                else
                {
                    if (Parametry.PlayDecodeBeep)
                        new Common().PlaySound(Program.ApplicationPath + "\\ok.wav");
                }


                textBox1.Text = code;
                
                Searchitem(code,code2d);
            }
            // Runs even when the scan data was empty, so the reader keeps listening after a bad
            // read.
            MyReader2.Scan();
        }

     /// <summary>
     /// Hides the soft keyboard and resets the keypad to numeric before the form goes away. The F1
     /// choice is saved to disk only when it was changed during this screen, avoiding a parameter
     /// write on every close.
     /// </summary>
     private void PriceCheckWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                inputPanel1.Enabled = false;
            }
            catch { }

            try
            {
                Symbol.Keyboard.KeyPad kp = new Symbol.Keyboard.KeyPad();
                kp.AlphaMode = false;
            }
            catch { /*jeśli nie ma alfanumerycznej klawiatury*/}


            if (Parametry.SumaWeWszystkichDokumentach != SumaWeWszystkichDokumentach)
            {
                Parametry.SumaWeWszystkichDokumentach = SumaWeWszystkichDokumentach;
                Parametry.SaveParameters();
            }
        }

        /// <summary>
        /// Tapping the keyboard icon toggles the soft input panel; when it opens, focus moves to
        /// the code box with its text selected so typing replaces it.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                inputPanel1.Enabled = !inputPanel1.Enabled;
                if (inputPanel1.Enabled)
                {
                    textBox1.Focus();
                    textBox1.SelectAll();
                }
            }
            catch
            {
            }
        }
       
        /// <summary>
        /// Unsubscribes and disposes the reader before closing, so a late scan cannot call into a
        /// closed form and the device is freed for the next screen; textBox1_KeyPress repeats this
        /// for Esc.
        /// </summary>
        private void button_exit_Click(object sender, EventArgs e)
        {
            if (Program.TypTerminala == enumTTypTerminala.Motorola)
            {
                if (MyReader2 != null)
                {
                    MyReader2.OnScan -= new Symbol.Barcode2.Barcode2.OnScanHandler(this.MyReader2_OnScan);
                    MyReader2.Dispose();
                }
            }
            this.Close();
        }

        /// <summary>
        /// An empty box opens the search-by-name dialog instead of a code lookup; a non-empty box
        /// is searched with no 2D data, and any exception is shown as a message rather than ending
        /// the application.
        /// </summary>
        private void button_search_Click(object sender, EventArgs e)
        {
            if (textBox1.Text == "")
            {
                pictureBoxDelete.Visible = false;
                buttonWyszukiwanie_Click(null, null);
                return;
            }

            try
            {
                Searchitem(textBox1.Text,"");
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Keyboard handling for the code box: Esc (27) releases the scanner and closes the form,
        /// Enter (13) searches the typed text, backspace is always allowed, and other characters
        /// are blocked once the box holds 13 characters.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region end
            if (e.KeyChar == 27)
            {
                if (Program.TypTerminala == enumTTypTerminala.Motorola)
                {
                    if (MyReader2 != null)
                    {
                        MyReader2.OnScan -= new Symbol.Barcode2.Barcode2.OnScanHandler(this.MyReader2_OnScan);
                        MyReader2.Dispose();
                    }
                }
                this.Close();
                return;
            }
            #endregion

            #region search
            if (e.KeyChar == 13)
            {
                if (textBox1.Text == "")
                {
                    textBox1.Focus();
                    return;
                }

                try
                {
                    Searchitem(textBox1.Text,"");
                }
                catch (Exception ex)
                { MessageBox.Show(ex.Message); }
                return;
            }
            #endregion


            // Backspace returns before the length limit, so a full 13-character box can still be
            // edited.
            if (e.KeyChar == 8)//backspace
                return;


            #region aby po zaznaczeniu tekstu w okienku nie dopisywać znaków tylko go usuwać
            // With text selected, the typed character replaces the selection, so the length limit
            // is not applied; a full box can be overwritten after select-all.
            if (textBox1.SelectedText != "")
            {
                return;
            }
            #endregion

            #region jeśli za długi tekst to wpisywanie niemożliwe
            // Limit check: at 13 characters, for example a full EAN-13, the 14th key is swallowed
            // via e.Handled; at 12 or fewer, input goes through.
            if (textBox1.Text.Length < 13) //dowolne podanie kodu. Jesli wpisuje dowolny to wash
            {
                //nie blokuje
            }
            else //dowolne
            {
                //zabokuje wpisywanie
                e.Handled = true;
            }
            #endregion
        }

        /// <summary>
        /// Looks up the code in the towarysp table on Program.SqlConnTowarySp and maps the first
        /// matching row into a ClassItemStacjaPaliw with Found set. On no row or any read error,
        /// the empty item created at the start is returned.
        /// </summary>
        internal ClassItemStacjaPaliw SearchSP(string ean)
        {
            #region inicjuj zwracaną zmienną
            ClassItemStacjaPaliw item = new ClassItemStacjaPaliw();
            try
            {
                // Round-trips a numeric code through long to drop leading zeros, for example
                // "0005901234" becomes "5901234", so it matches codes stored without them;
                // non-numeric or too-long input stays as given.
                ean = long.Parse(ean).ToString();
            }
            catch
            {
            }
            #endregion

            #region --- wykonanie SELECT ---
            SQLiteCommand cmd = new SQLiteCommand("SELECT ean,cz,cs,stan,vat,jm,id,nazwa FROM towarysp WHERE ean=@ean", Program.SqlConnTowarySp);
            cmd.Parameters.AddWithValue("@ean", ean);

            SQLiteDataReader reader = null;
            try
            {
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // Column order in the SELECT must match the Get* indexes here; reordering the
                    // query without updating them would read the wrong columns or throw, and the
                    // throw would be swallowed as "not found".
                    item = new ClassItemStacjaPaliw()
                    {
                        Ean = reader.GetString(0),
                        CenaZakupu = reader.GetDecimal(1),
                        CenaSprzedazy = reader.GetDecimal(2),
                        Stan = reader.GetDecimal(3),
                        Vat = reader.GetInt32(4),
                        Jm = reader.GetString(5),
                        Id = reader.GetInt32(6),
                        Nazwa = reader.GetString(7),
                        Found = true
                    };
                }
            }
            catch
            {

            }

            // The reader is closed and disposed outside the try, so the connection is left free
            // for later commands even when reading failed.
            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    reader.Close();
                }
                reader.Dispose();
            }
            cmd.Dispose();
            #endregion


            return item;
        }




        /// <summary>
        /// Central search. It rejects codes shorter than 4 characters or not parseable as Int64,
        /// and 2D data shorter than 5 characters or non-numeric once ';' is removed. It then looks
        /// the code up through the fallbacks below and fills Item (and ItemSp in station mode).
        /// Each rejection plays the not-found sound and shows the empty state. These checks run
        /// before the BlokadaSkanera test, so a rejected code resets Item even while a dialog holds
        /// the lock.
        /// </summary>
        private void Searchitem(string code, string code2d)
        {
            if (code.Length < 4)
            {
                new Common().PlaySound(Program.ApplicationPath + "\\nofound.wav");

                Item = new ClassItem();
                ShowItem(0,"");

                return;
            }


            //sprawdz numeryczność EAN. Dodane aby skanery które skanują kod EAN+C44 nie wysyłały plusa razem z EANem
            try
            {
                // Only the parse result matters: "5901234123457+12", which contains a non-digit,
                // throws and is treated as not found.
                Convert.ToInt64(code);
            }
            catch
            {
                new Common().PlaySound(Program.ApplicationPath + "\\nofound.wav");

                Item = new ClassItem();
                ShowItem(0,"");
                
                return;
            }



            if (code2d != null)
            {
                if (code2d != "")
                {
                    if (code2d.Length < 5)
                    {
                        new Common().PlaySound(Program.ApplicationPath + "\\nofound.wav");

                        Item = new ClassItem();
                        ShowItem(0,"");

                        return;
                    }
                }
            }



            //sprawdz numeryczność EAN. Dodane aby skanery które skanują kod EAN+C44 nie wysyłały plusa razem z EANem
            if (code2d != "")
            {
                try
                {
                    // The whole 2D text with separators removed must be an integer; for example
                    // "12345;678" becomes "12345678" and passes, while any other non-digit rejects
                    // the scan.
                    Convert.ToInt64(code2d.Replace(";", ""));
                }
                catch
                {
                    new Common().PlaySound(Program.ApplicationPath + "\\nofound.wav");

                    Item = new ClassItem();
                    ShowItem(0,"");

                    return;
                }
            }


            try
            {
                Symbol.Keyboard.KeyPad kp = new Symbol.Keyboard.KeyPad();
                kp.AlphaMode = false;
            }
            catch { /*jeśli nie ma alfanumerycznej klawiatury*/}


            // The delete icon is hidden before the lock check so it never stays visible for a
            // product that is no longer on screen.
            pictureBoxDelete.Visible = false;
            
            if (BlokadaSkanera)
            {
                return;
            }

            try
            {
                inputPanel1.Enabled = false;
            }
            catch
            {
                
            }

            labelNazwa.BackColor = Color.White;
            // Forced repaints here and on labelSearching are needed because the lookup runs
            // synchronously on the UI thread, which would otherwise not redraw until the search
            // finished.
            this.Refresh();

            Item = new ClassItem();
            ItemSp = new ClassItemStacjaPaliw();

            // tempcode keeps the code exactly as scanned; the station-mode quantity display below
            // uses it even if code is later replaced by a fallback match.
            string tempcode = code;

            string codeSP = code;
            okno.CursorShow();
            
            labelSearching.Visible = true;
            labelSearching.BringToFront();
            labelSearching.Refresh();


            //gdyby mikołaj w towarysp to by sięzapętliło
            if (code.Length == 13)
            {
                // For 13-digit codes with one of these prefixes, the station lookup uses the first
                // 7 digits padded with zeros, for example "2912345678901" becomes "2912345000000";
                // the main search below still receives the full code.
                if (code.StartsWith("21") || code.StartsWith("24") || code.StartsWith("29") || code.StartsWith("25") || code.StartsWith("27") || code.StartsWith("28"))
                {
                    codeSP = code.Substring(0, 7) + "000000";

                }
            }

            Item = ClassSearch.Search(code);

            if (Program.DokumentInw.TrybStacji)
            {
                ItemSp = SearchSP(codeSP);
            }

            #region jeśli nie znalazł to wyszukiwanie po QUALEFEN8
            // Fallback order: QUALEFEN8 (only when enabled), then the additional-codes search. Each
            // step runs only if the previous one found nothing.
            if (!Item.Found)
            {
                if (Parametry.SzukajPoQUALEFEN8)
                {
                    Item = ClassSearch.SearchITM8(code);
                }

                if (!Item.Found)
                {
                    Item = ClassSearch.SearchDodatkowe(code);
                }

                // After a fallback hit, code switches to the product's main EAN, so label checks
                // and document quantities below refer to the catalogue code rather than the
                // scanned alias.
                if (Item.Found) //jeśli znalazł w QUALEFEN8 to wstaw do EAN w Itemie
                {
                    code = Item.EAN; //dzięki temu na dole można zapisać i nawet właściwy towar zapisze nie searche.
                }
            }
            #endregion

            // Last fallback outside station mode: the code, normalised with the same prefix rule,
            // is looked up among rows already on the current document. A match (DID above -1)
            // builds an item from the stored name and QUALEFEN8 with COLI "0".
            if (!Item.Found)
            {
                if (!Program.DokumentInw.TrybStacji)
                {
                    if (code.Length == 13)
                    {
                        if (code.StartsWith("21") || code.StartsWith("24") || code.StartsWith("29") || code.StartsWith("25") || code.StartsWith("27") || code.StartsWith("28"))
                        {
                            code = code.Substring(0, 7) + "000000";

                        }
                    }
                    int DID = -1;
                    decimal ILE = 0;
                    string podpowiedz = "";
                    string QUALEFEN8 = "";
                    Item.EAN = code;
                    Program.DokumentInw.ZnajdzPozycje(Item.EAN, ref DID, ref ILE, ref podpowiedz, ref QUALEFEN8);
                    if (DID > -1)
                    {
                        Item.EAN = code;
                        Item.Nazwa = podpowiedz;
                        Item.QUALEFEN8 = QUALEFEN8;
                        Item.Found = true;
                        Item.COLI = "0";
                    }
                }
            }

            // CursorHide is called inside this block only; when sounds are off, the cursor is
            // hidden later in either branch below.
            if (Parametry.PlaySound)
            {
                okno.CursorHide();
                if (Item.Found)
                    new Common().PlaySound(Program.ApplicationPath + "\\found.wav");
                else
                    new Common().PlaySound(Program.ApplicationPath + "\\nofound.wav");
            }

            // Outside station mode an unmatched code becomes a placeholder product named
            // Parametry.NowyTowar and marked found, so there Item.Found is always true from here
            // on and the not-found branch below is reached only in station mode.
            if (!Item.Found)
            {
                if (!Program.DokumentInw.TrybStacji)
                {
                    Item.Nazwa = Parametry.NowyTowar;
                    Item.EAN = code;
                    Item.COLI = "0";
                    Item.Found = true;
                }
            }

            // Not-found branch: clears product details and hides the action buttons. In station
            // mode a towarysp hit is still shown, with its prices, VAT, optional margin, stock and
            // id, and the add icon is enabled so the station item can be recorded on its own.
            if (!Item.Found)
            {
                code2d = "";
                buttonEtykieta.Visible = false;
                buttonKompletuj.Visible = false;
                buttonStrata.Visible = false;
                buttonIlosci.Visible = false;
                labelSearching.Visible = false;
                labelInfo.Text = labelDodatkowe.Text = labelCenaSP.Text = labelCenaZ.Text = "";
                labelQUALEFEN.Text = "";
                labelNazwa.Text = "";
                labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
                labelDodatkowe.ForeColor = Color.Black;
                pictureBoxDodaj.Visible = false;
                pictureBoxDelete.Visible = false;
                labelIloscDokument.Text = "";
                labelInfo.Text = "Nieznany towar";

                if (Program.DokumentInw.TrybStacji)
                {
                    if (ItemSp.Found)
                    {
                        labelNazwa.Text = ItemSp.Nazwa;
                        labelInfo.Text = "Nieznany towar w VELVIREN";
                        string Info = "";

                        Info = "CS:" + ItemSp.CenaSprzedazy.ToString("0.00") + "   ";
                        Info = Info + "CZ:" + ItemSp.CenaZakupu.ToString("0.00") + "\n";
                        Info = Info + "VAT:" + ItemSp.Vat.ToString() + "%";

                        if (ItemSp.MarzaDynamiczna != 0)
                        {
                            Info = Info + "  M:" + ItemSp.MarzaDynamiczna.ToString("0.00") + "%";
                        }
                        Info = Info + "\n";

                        Info = Info + "Stan:" + ItemSp.Stan.ToString("0.##") + "      ID:" + ItemSp.Id.ToString();
                        labelInfoSp.Text = Info;

                        pictureBoxDodaj.Visible = true;
                        // Document quantity for the station item uses its own EAN, since Item
                        // holds nothing here.
                        labelIloscDokument.Text = Program.DokumentInw.IloscDokument(ItemSp.Ean);
                    }
                    else
                    {
                        labelInfoSp.Text = "";
                    }
                }

                textBox1.Focus();
                textBox1.SelectAll();
                okno.CursorHide();
            }
            else
            {
                buttonEtykieta.Visible = true;
                buttonKompletuj.Visible = true;
                buttonStrata.Visible = true;

                #region etykieta sprawdz czy czasem nie ma już tej etykiety w szparce do wydruku
                // The label button turns red when labels for this code are already queued for
                // printing and green when none are, as a warning before adding a duplicate.
                if (new Common().IleEtykietEan(code) > 0)
                {
                    buttonEtykieta.ForeColor = Color.Red;
                }
                else
                {
                    buttonEtykieta.ForeColor = Color.Green;
                }
                #endregion

                Item.UzupelnijDodatkowe();

                labelDodatkowe.Text = Item.InfoDodatkowe;
                labelDodatkowe.BackColor = Color.FromArgb(Item.Kolor);
                if (Item.Kolor == Color.Black.ToArgb())
                    labelDodatkowe.ForeColor = Color.White;
                else
                    labelDodatkowe.ForeColor = Color.Black;

                pictureBoxDodaj.Visible = true;

                

                // Station mode shows the quantity for the code as scanned (tempcode); otherwise it
                // uses Item.EAN, which may be the fallback's main code, and appends the
                // all-documents total when F1 has turned it on.
                if (Program.DokumentInw.TrybStacji)
                {
                    labelIloscDokument.Text = Program.DokumentInw.IloscDokument(tempcode);
                }
                else
                {
                    labelIloscDokument.Text = Program.DokumentInw.IloscDokument(Item.EAN);
                    if (SumaWeWszystkichDokumentach)
                    {
                        labelIloscDokument.Text += Program.DokumentInw.IloscDokumentyWszystkie(Item.EAN);
                    }

                }

                okno.CursorHide();

                labelSearching.Visible = false;

                CurrentItem = 0;
                pictureBoxDodaj.Visible = Item.Found;
                ShowItem(0,code2d);
                

                #region wersja demo ograniczenia ilości pozycji
                // In demo builds, once the document holds 10 or more positions the add icon is
                // disabled and the method ends before the automatic quantity dialog can open.
                if (Program.Demo && Program.DokumentInw.IlePozycji >= 10)
                {
                    pictureBoxDodaj.Enabled = false;
                    new MessageBoxEx().Show("Wersja demonstracyjna ograniczona jest do 10 pozycji w dokumencie");
                    return;
                }
                #endregion

                // When Parametry.InwentaryzacjaAutoOknoIlosci is on, the quantity dialog opens
                // straight after a successful search through Invoke with two null arguments, as if
                // the add icon had been tapped.
                if (pictureBoxDodaj.Visible)
                {
                    if (Parametry.InwentaryzacjaAutoOknoIlosci)
                    {
                        MethodInvoker3 kwasMon2 = new MethodInvoker3(buttonDodaj_Click);
                        this.Invoke(kwasMon2, new object[2]);
                    }
                }
            }
        }


#region ShowItem

        /// <summary>
        /// Paints Item onto the labels. When found, it builds the multi-line info block (EAN,
        /// active flag T/N, supplier, brand, rotation, COLI, stock and, during stocktaking, counted
        /// and difference values), prices, QUALEFEN8 line and colour flags. It runs the 2D price
        /// comparison and station box, and shows the delete icon if the code is already on the
        /// document. When not found, it clears everything except the station box. The first
        /// argument is not read.
        /// </summary>
        private void ShowItem(int nr, string code2d)
        {
            labelQUALEFEN.ForeColor = Color.Black;
            if (Item.Found)
            {
                string str;
                str = "";
                // aktywny is compared case-insensitively to "TAK"; any other value, including
                // empty, is shown as "N".
                str = str + Item.EAN + "   " + (Item.aktywny.ToUpper() == "TAK" ? "T" : "N") + "   " + Item.nom + "\n";


                str = str + Item.dostawca + "\n";
                str = str + "\n";

                // Character code 0x80 is stripped from the name before display; the same removal
                // is repeated wherever the name is put into a dialog prompt.
                labelNazwa.Text = Item.Nazwa.Replace(((char)0x80).ToString(), "");
                str = str + Item.Marka + "\n";
                str = str + "\n";
                labelCenaZ.Text = "CZ:" + Item.CenaZakupu.ToString("0.00") + "  VAT:" + Item.vat.ToString() + "%";
                str = str + "Rot:" + Item.Rotacja.ToString("0.##") + Item.RotacjaSiecString + Item.Zapas + "   ";
                str = str + "COLI:" + Item.COLI + "\n";
                str = str + "Stan:" + Item.StanMag.ToString("0.##") + "  ";
                if (Program.JestInwentaryzacja)
                {
                    // The difference format puts an explicit sign on non-zero values and shows
                    // zero bare, for example 2.5 gives "+2.5", -1 gives "-1" and 0 gives "0".
                    str = str + "I:" + Item.StanNowe.ToString("0.##") + "  R:" + Item.Roznica.ToString("+0.##;-0.##;0") + "\n";
                }
                else
                {
                    str = str + "\n";
                }



                labelQUALEFEN.Text = "QUALEFEN8:" + Item.QUALEFEN8;
                // An 8-character QUALEFEN8 starting with "6" is shown in red.
                if (Item.QUALEFEN8.Length == 8 && Item.QUALEFEN8.Substring(0, 1) == "6")
                {
                    //towar w pimie
                    labelQUALEFEN.ForeColor = Color.Red;
                }
                else
                {
                    labelQUALEFEN.ForeColor = Color.Black;
                }
                
                labelInfo.Text = str;
                if (Item.MarzaDynamiczna != 0)
                {
                    labelCenaZ.Text += "  M:" + Item.MarzaDynamiczna.ToString("0.00") + "%";
                }

                labelCenaSP.Text = "CS:" + Item.CenaSprzedazy.ToString("0.00");

                // A second EAN is appended to the QUALEFEN8 line and turns it blue, which replaces
                // the red set just above.
                if (Item.EAN2 != "")
                {
                    labelQUALEFEN.Text += "          " + Item.EAN2;
                    labelQUALEFEN.ForeColor = Color.Blue;
                }

                // The completion button caption shows the quantity already requested, for example
                // "KOM 3", and falls back to "KOMPLETUJ" at zero.
                buttonKompletuj.Text = Item.IloscKompletacja > 0 ? "KOM " + Item.IloscKompletacja.ToString() : "KOMPLETUJ";

                // The checks run in order and each overwrites the previous colour, so a product
                // that is both mini-price and lower-price ends up orange. Searchitem resets the
                // colour to white before each search.
                if (Parametry.ShowMiniCenka && Item.IsMiniCenka)
                {
                    labelNazwa.BackColor = Program.GreenTFT;
                }
                if (Parametry.ShowNowaNizszaCena && Item.IsNowaNizszaCena)
                {
                    labelNazwa.BackColor = Program.OrangeTFT;
                }
                if (Parametry.ShowCieszyCenka && Item.IsCieszyCenka)
                {
                    labelNazwa.BackColor = Program.OrangeTFT;
                }


                #region zabezpieczenie przed walcowaniem kodu w ETYKIECIE
                // For PDF417 scans the second ';' field is read as the printed price and compared
                // with the catalogue selling price. Parsing is tried with the current culture,
                // then with '.' replaced by ','. If both fail, the catalogue price is used, so no
                // warning appears. For example, a catalogue price of 12.00 and a printed price of
                // 15 triggers the warning dialog.
                if (code2d != "")
                {
                    //dodanie zabezpieczenia przed cwaniakami walcującymi etykiety
                    decimal cenazautomatu = Item.CenaSprzedazy;
                    decimal cenazkodu = 0;

                    try
                    {
                        cenazkodu = decimal.Parse(code2d.Split(';')[1]);
                    }
                    catch
                    {
                        try
                        {
                            cenazkodu = decimal.Parse(code2d.Split(';')[1].Replace(".", ","));
                        }
                        catch
                        {
                            cenazkodu = cenazautomatu;
                        }
                    }

                    if (cenazautomatu != cenazkodu)
                    {
                        string txt = "Cena sprzedaży z kartoteki jest inna niż cena na etykiecie.\r\n\r\n";
                        txt += "Cena sprzedaży: " + cenazautomatu.ToString("0.00") + "\r\n";
                        txt += "Cena na etykiecie: " + cenazkodu.ToString("0.00") + "\r\n";

                        // The print question is added only when a Bluetooth printer is configured,
                        // and the Yes answer prints only in that case too.
                        if (Parametry.BTPrinterUse)
                            txt += "Czy wydrukować teraz etykietę na półkę?";
                        DialogResult res = new MessageBoxEx().Show(txt, "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                        if (res == DialogResult.Yes)
                        {
                            if (Parametry.BTPrinterUse)
                                pictureBoxWydrukPolki_Click(null, null);
                        }
                    }
                }
                #endregion

                #region stacja paliw
                if (Program.DokumentInw.TrybStacji)
                {
                    if (ItemSp.Found)
                    {
                        string Info = "";

                        Info = "CS:" + ItemSp.CenaSprzedazy.ToString("0.00") + "   ";
                        Info = Info + "CZ:" + ItemSp.CenaZakupu.ToString("0.00") + "\n";
                        Info = Info + "VAT:" + ItemSp.Vat.ToString() + "%";

                        if (ItemSp.MarzaDynamiczna != 0)
                        {
                            Info = Info + "  M:" + ItemSp.MarzaDynamiczna.ToString("0.00") + "%";
                        }
                        Info = Info + "\n";

                        Info = Info + "Stan:" + ItemSp.Stan.ToString("0.##") + "      ID:" + ItemSp.Id.ToString();
                        labelInfoSp.Text = Info;
                    }
                    else
                    {
                        labelInfoSp.Text = "";
                    }
                }

                #endregion

                // In station mode the delete icon depends on the station item being on pozycjesp;
                // otherwise it depends on Item.EAN being on pozycjeinw.
                if (Program.DokumentInw.TrybStacji)
                {
                    pictureBoxDelete.Visible = JestNaDokumencie(ItemSp.Ean);
                }
                else
                {
                    pictureBoxDelete.Visible = JestNaDokumencie(Item.EAN);
                }


                // The code box is emptied after a hit so the next manual entry starts fresh; in
                // the not-found path it is kept and selected instead.
                textBox1.Text = "";
                textBox1.Focus();

            }
            else
            {
                labelInfo.Text = "Nieznany towar";
                labelCenaSP.Text = labelCenaZ.Text = "";
                labelNazwa.Text = "";
                labelDodatkowe.Text = "";
                labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
                labelDodatkowe.ForeColor = Color.Black;
                labelQUALEFEN.Text = "";
                labelIloscDokument.Text = "";
                buttonKompletuj.Text = "KOMPLETUJ";

                if (Program.DokumentInw.TrybStacji)
                {
                    if (ItemSp.Found)
                    {
                        labelNazwa.Text = ItemSp.Nazwa;

                        string Info = "";

                        Info = "CS:" + ItemSp.CenaSprzedazy.ToString("0.00") + "   ";
                        Info = Info + "CZ:" + ItemSp.CenaZakupu.ToString("0.00") + "\n";
                        Info = Info + "VAT:" + ItemSp.Vat.ToString() + "%";

                        if (ItemSp.MarzaDynamiczna != 0)
                        {
                            Info = Info + "  M:" + ItemSp.MarzaDynamiczna.ToString("0.00") + "%";
                        }
                        Info = Info + "\n";

                        Info = Info + "Stan:" + ItemSp.Stan.ToString("0.##") + "      ID:" + ItemSp.Id.ToString();
                        labelInfoSp.Text = Info;
                    }
                    else
                    {
                        labelInfoSp.Text = "";
                    }
                }

                pictureBoxDelete.Visible = false;
                textBox1.Focus();
                textBox1.SelectAll();
            }
        }
#endregion

        /// <summary>
        /// Asks for a quantity for the current product and adds it to the document through
        /// DodajPozycje. The scanner is disabled while the dialog is open and re-armed whether or
        /// not the dialog is confirmed. Input is rejected when it is zero, unparseable, or negative
        /// beyond what the document already holds. A true result keeps the product on screen with
        /// refreshed totals; false or an exception clears the screen.
        /// </summary>
        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            #region Ominięcie głupiego kodu
            // Station mode accepts a hit in either source; otherwise a non-null Item is enough,
            // because Searchitem always marks it found there.
            if (Program.DokumentInw.TrybStacji)
            {
                if (ItemSp == null)
                    return;
                if (!Item.Found && !ItemSp.Found)
                    return;
            }
            else
            {
                if (Item == null)
                    return;
            }
            #endregion


            
            string input = "";

            PriviLor.Okna.InputBox ib = null;

            if (!Item.Found)
            {
                if (Program.DokumentInw.TrybStacji)
                {


                    ib = new PriviLor.Okna.InputBox(ItemSp.Nazwa.Replace(((char)0x80).ToString(), "") + "\n" + input + "Podaj ilość sztuk towaru", "", false);
                }
            }
            else
            {
                try //blokuj skaner
                {
                    MyReader2.Disable();
                    Application.DoEvents();
                }
                catch { }

                // Default quantity is 1, or the quantity carried in the code when that option is
                // on, with the decimal comma turned into a dot, for example 1,25 becomes "1.25".
                string tmp = "1";
                if (Parametry.ZmiennowagoweGetIlosc && Item.IloscZEAN > 0)
                {
                    tmp = Item.IloscZEAN.ToString().Replace(',', '.');
                }

                ib = new PriviLor.Okna.InputBox(Item.Nazwa.Replace(((char)0x80).ToString(), "") + "\n" + input + "Podaj ilość sztuk towaru", tmp, false);

            }

            // ZeZnakiem allows a signed entry, so a negative quantity can reduce what the document
            // holds; the check below limits how far.
            ib.NumericOnly = true;
            ib.ZeZnakiem = true;
            ib.labelDodatkowe.Visible = false;
            ib.labelOkresy.Visible = false;
            ib.labelDetencja.Visible = false;

            #region czy wszystko jest niepuste
            if (ib.ShowDialog() != DialogResult.OK)
            {
                try //odblokuj sknaer
                {
                    MyReader2.Enable();
                    Application.DoEvents();
                    MyReader2.Scan();
                }
                catch { }


                return;
            }

            try //odblokuj sknaer
            {
                MyReader2.Enable();
                Application.DoEvents();
                MyReader2.Scan();
            }
            catch { }


            if (ib.textBox1.Text == "")
                return;
            #endregion




            #region ilość prosta weryfikacja
            decimal ilosc2 = new decimal(0);

            // Three parse attempts cover both decimal separators: as typed, with ',' made '.',
            // then with '.' made ','. Only when all three fail is the number rejected.
            try
            {
                ilosc2 = Convert.ToDecimal(ib.textBox1.Text);
            }
            catch
            {
                try
                {
                    ilosc2 = Convert.ToDecimal(ib.textBox1.Text.Replace(",", "."));
                }
                catch
                {
                    try
                    {
                        ilosc2 = Convert.ToDecimal(ib.textBox1.Text.Replace(".", ","));
                    }
                    catch
                    {
                       new MessageBoxEx().Show("Nieprawidłowy format liczby.");
                        return;
                    }
                }
            }
            #endregion

            #region Sprawdz przekroczenie ujemnej ilości na dokumencie
            // A negative entry is summed against the rows already stored for this EAN (and for
            // EAN2 in station mode). For example, with 3 on the document, -2 is allowed and -5 is
            // refused, so the total cannot go below zero through this screen. A missing or NULL
            // sum counts as 0.
            decimal ilosc_na_dokumencie = new decimal(0);
            if (ilosc2 < 0)
            {
                SQLiteCommand cmdSuma = new SQLiteCommand("", Program.SqlConnZamowienia);
                if (Program.DokumentInw.TrybStacji)
                {
                    cmdSuma.CommandText = "SELECT SUM(ilosc) FROM pozycjesp WHERE IDDok=@dokid AND (ean=@ean OR ean=@ean2)";
                    cmdSuma.Parameters.AddWithValue("@ean2", Item.EAN2);
                }
                else
                {
                    cmdSuma.CommandText = "SELECT SUM(ilosc) FROM pozycjeinw WHERE IDDok=@dokid AND ean=@ean";
                }
                cmdSuma.Parameters.AddWithValue("@dokid", Program.DokumentInw.IdDok);
                cmdSuma.Parameters.AddWithValue("@ean", Item.EAN);
                try
                {
                    object suma = cmdSuma.ExecuteScalar();
                    if (suma != null && suma != DBNull.Value)
                        ilosc_na_dokumencie = Convert.ToDecimal(suma);
                }
                catch { }
                cmdSuma.Dispose();

                if(ilosc2 < 0 && Math.Abs(ilosc2) > ilosc_na_dokumencie)
                {
                    new MessageBoxEx().Show("Nie można podać ujemnej ilości towaru przekraczającej ilość zapisaną na dokumencie.\r\nIlość tego towaru zapisana na dokumencie: " + ilosc_na_dokumencie.ToString("0.##"));
                    return;
                }
            }
            #endregion
            
            if (ilosc2 == 0)
            {
                new MessageBoxEx().Show("Podana ilość zero jest nieprawidłowa");
                return;
            }


            string podpowiedz = "";
            podpowiedz = Item.QUALEFEN8;

            if (Item.COLI == "")
                Item.COLI = "0";

            try
            {
                #region zabezpieczenie promocje ilość fizyczna musi być co najmniej iloscobj
                // Repeats the same parse sequence on the same text, so ilosc equals ilosc2
                // validated above.
                decimal ilosc = new decimal(0);

                try
                {
                    ilosc = Convert.ToDecimal(ib.textBox1.Text);
                }
                catch
                {
                    try
                    {
                        ilosc = Convert.ToDecimal(ib.textBox1.Text.Replace(",", "."));
                    }
                    catch
                    {
                        try
                        {
                            ilosc = Convert.ToDecimal(ib.textBox1.Text.Replace(".", ","));
                        }
                        catch
                        {
                        }
                    }
                }

                int icoli = Convert.ToInt32(Item.COLI);

                bool przerwij = false;
                #endregion

           

                // Keeps the catalogue prices, VAT and stock, because station mode overwrites them
                // on Item with towarysp values before saving; they are restored before the screen
                // is repainted.
                ClassItem SwapItem = new ClassItem();
                SwapItem.cenaSprzedazy = Item.cenaSprzedazy;
                SwapItem.cenaZakupu = Item.cenaZakupu;
                SwapItem.vat = Item.vat;
                SwapItem.Stan2 = Item.Stan2;

                if (Item.Found)
                {
                    if (Program.DokumentInw.TrybStacji)
                    {
                        // In station mode a differing EAN2 replaces Item.EAN before saving, so the
                        // position is recorded under the second code together with station prices
                        // when towarysp had a match, or with stock 0 when it did not.
                        if (Item.EAN2 != "")
                        {
                            if (Item.EAN2 != Item.EAN)
                            {
                                Item.EAN = Item.EAN2;
                                if (ItemSp.Found)
                                {
                                    Item.cenaZakupu = ItemSp.CenaZakupu;
                                    Item.cenaSprzedazy = ItemSp.CenaSprzedazy;
                                    Item.Stan2 = ItemSp.Stan;
                                    Item.vat = ItemSp.Vat;
                                }
                                else
                                {
                                    Item.Stan2 = 0;
                                }
                                przerwij = Program.DokumentInw.DodajPozycje(Item,ilosc,Convert.ToInt32(Item.COLI), podpowiedz, false);
                            }
                            else
                            {
                                przerwij = Program.DokumentInw.DodajPozycje(Item, ilosc,Convert.ToInt32(Item.COLI), podpowiedz, false);
                            }

                        }
                        else
                        {
                            if (ItemSp.Found)
                            {
                                Item.cenaZakupu = ItemSp.CenaZakupu;
                                Item.cenaSprzedazy = ItemSp.CenaSprzedazy;
                                Item.Stan2 = ItemSp.Stan;
                                Item.vat = ItemSp.Vat;
                            }
                            else
                            {
                                Item.Stan2 = 0;
                            }
                            przerwij = Program.DokumentInw.DodajPozycje(Item, ilosc,Convert.ToInt32(Item.COLI), podpowiedz, false);
                        }
                    }
                    else
                    {
                        przerwij = Program.DokumentInw.DodajPozycje(Item, ilosc, Convert.ToInt32(Item.COLI), podpowiedz, false);
                    }
                }
                else
                {
                    // A station-only hit (Item not found) is saved from ItemSp with COLI 0.
                    przerwij = Program.DokumentInw.DodajPozycje(ItemSp, ilosc, 0, podpowiedz, false);
                }

                if (przerwij)
                {
                    textBox1.Focus();
                    textBox1.SelectAll();

                    // The EAN is normalised with the same 7-digit prefix rule used in Searchitem,
                    // so the quantity shown below matches how such codes are looked up on the
                    // document.
                    if (Item.EAN.StartsWith("21") || Item.EAN.StartsWith("24") || Item.EAN.StartsWith("29") || Item.EAN.StartsWith("25") || Item.EAN.StartsWith("27") || Item.EAN.StartsWith("28"))
                    {
                        if (Item.EAN.Length == 13)
                        {
                            Item.EAN = Item.EAN.Substring(0, 7) + "000000";
                        }
                    }

                    pictureBoxDodaj.Visible = Item.Found;

                    if (Program.DokumentInw.TrybStacji)
                    {
                        Item.cenaSprzedazy = SwapItem.cenaSprzedazy;
                        Item.cenaZakupu = SwapItem.cenaZakupu;
                        Item.vat = SwapItem.vat;
                        Item.Stan2 = SwapItem.Stan2;
                    }

                    ShowItem(0,"");



                    if (Item.EAN == "")
                    {
                        labelIloscDokument.Text = "";
                    }
                    else
                    {
                        labelIloscDokument.Text = Program.DokumentInw.IloscDokument(Item.EAN);

                        if (SumaWeWszystkichDokumentach)
                        {
                             labelIloscDokument.Text += Program.DokumentInw.IloscDokumentyWszystkie(Item.EAN);
                        }
                    }


                    buttonKompletuj.Text = Item.IloscKompletacja > 0 ? "KOM " + Item.IloscKompletacja.ToString() : "KOMPLETUJ";

                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Reached when DodajPozycje returned false or threw: the product is dropped and every
            // label is cleared, so the next action needs a new search.
            buttonKompletuj.Text = "KOMPLETUJ";
            pictureBoxDodaj.Visible = false;
            pictureBoxDelete.Visible = false;
            CurrentItem = 0;
            Item = new ClassItem();
            TotalItems = 0;

            textBox1.Focus();
            labelCenaZ.Text = labelCenaSP.Text = "";
            labelNazwa.Text = "";
            labelInfo.Text = labelDodatkowe.Text = "";
            labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
            labelDodatkowe.ForeColor = Color.Black;
            labelSearching.Visible = false;
            labelQUALEFEN.Text = "";
            labelIloscDokument.Text = "";

            labelNazwa.BackColor = Color.White;
        }

        /// <summary>
        /// Opens the additional-data dialog for a found product while BlokadaSkanera blocks scans.
        /// On OK it repaints the green info line from the dialog's item, using white text when the
        /// colour is black. Without a found product it only refocuses the code box.
        /// </summary>
        private void DodajDodatkowe(object sender, EventArgs e)
        {
            #region Ominiecie głupiego kodu
            if (Item == null)
            {
                textBox1.SelectAll();
                textBox1.Focus();
                return;
            }

            if (!Item.Found) 
            {
                textBox1.SelectAll();
                textBox1.Focus();
                return;
            }
            #endregion

            BlokadaSkanera = true;
            PriviLor.Okna.InputBoxDodatkowe ib = new PriviLor.Okna.InputBoxDodatkowe(Item);

            #region czy wszystko jest niepuste
            if (ib.ShowDialog() == DialogResult.OK)
            {
               labelDodatkowe.Text  = ib.Item.InfoDodatkowe;
               labelDodatkowe.BackColor = Color.FromArgb(Item.Kolor);
                if (Item.Kolor == Color.Black.ToArgb())
                    labelDodatkowe.ForeColor = Color.White;
                else
                    labelDodatkowe.ForeColor = Color.Black;
            }

            BlokadaSkanera = false;
           #endregion
            textBox1.SelectAll();
            textBox1.Focus();
        }

        /// <summary>
        /// Opens the price-check window for the current EAN. IgnoreScan is held for the whole modal
        /// call so scans made inside that window are not also handled here.
        /// </summary>
        private void linkLabel1_Click(object sender, EventArgs e)
        {
            #region Ominiecie głupiego kodu
            if (Item == null)
                return;
            if (!Item.Found)
                return;
            #endregion

            IgnoreScan = true;
            PriceCheckWindow pcw = new PriceCheckWindow(Item.EAN);
            pcw.ShowDialog();
            IgnoreScan = false;
        }

        /// <summary>
        /// Opens the search-by-name dialog, seeded with the current product's nom when there is
        /// one. The chosen item then replaces Item and is painted like a search hit: additional
        /// info, delete icon, document quantities, label colour and ShowItem without 2D data. A
        /// cancelled or failed dialog releases the scanner lock and leaves the screen as it was.
        /// </summary>
        private void buttonWyszukiwanie_Click(object sender, EventArgs e)
        {
            BlokadaSkanera = true;

            // Item.nom is read inside a try so a null Item or nom still opens the dialog with an
            // empty seed.
            string nom = "";
            try
            {
                nom = Item.nom;
            }
            catch { }

            try{
            Okna.Wyszukiwanie w = new Wyszukiwanie(nom);
            if (w.ShowDialog() != DialogResult.OK)
            {
                BlokadaSkanera = false;
                textBox1.Focus();
                return;
            }
            Item = w.Item;
            }
            catch (Exception ex)
            {
                BlokadaSkanera = false;
                new MessageBoxEx().Show(ex.Message);
                return;
            }


            BlokadaSkanera = false;

            // A dialog result without a found item hides the action buttons and clears the labels
            // and code box.
            if (!Item.Found)
            {
                buttonEtykieta.Visible = false;
                buttonKompletuj.Visible = false;
                buttonStrata.Visible = false;
                buttonIlosci.Visible = false;
                labelSearching.Visible = false;
                labelInfo.Text = labelDodatkowe.Text = labelCenaSP.Text = labelCenaZ.Text = "";
                labelNazwa.Text = "";
                labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
                labelDodatkowe.ForeColor = Color.Black;
                pictureBoxDodaj.Visible = false;
                labelIloscDokument.Text = "";
                textBox1.Text = "";

                okno.CursorHide();
                return;
            }


            Item.UzupelnijDodatkowe();
            labelDodatkowe.Text = Item.InfoDodatkowe;
            labelDodatkowe.BackColor = Color.FromArgb(Item.Kolor);
            if (Item.Kolor == Color.Black.ToArgb())
                labelDodatkowe.ForeColor = Color.White;
            else
                labelDodatkowe.ForeColor = Color.Black;


            pictureBoxDodaj.Visible = true;

            pictureBoxDelete.Visible = JestNaDokumencie(Item.EAN);

            labelIloscDokument.Text = Program.DokumentInw.IloscDokument(Item.EAN);
            if (SumaWeWszystkichDokumentach)
            {
                labelIloscDokument.Text += Program.DokumentInw.IloscDokumentyWszystkie(Item.EAN);
            }
            buttonEtykieta.Visible = true;
            buttonKompletuj.Visible = true;
            buttonStrata.Visible = true;


            #region etykieta sprawdz czy czasem nie ma już tej etykiety w szparce do wydruku
            if (new Common().IleEtykietEan(Item.EAN) > 0)
            {
                buttonEtykieta.ForeColor = Color.Red;
            }
            else
            {
                buttonEtykieta.ForeColor = Color.Green;
            }
            #endregion

            okno.CursorHide();
            labelSearching.Visible = false;

                CurrentItem = 0;
                pictureBoxDodaj.Visible = Item.Found;
                ShowItem(0, "");


                #region wersja demo ograniczenia ilości pozycji
                // Same demo limit as Searchitem: 10 or more positions disables the add icon.
                if (Program.Demo && Program.DokumentInw.IlePozycji >= 10)
                {
                    pictureBoxDodaj.Enabled = false;
                    new MessageBoxEx().Show("Wersja demonstracyjna ograniczona jest do 10 pozycji w dokumencie");
                    return;
                }
                #endregion


        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Asks for a completion quantity, which the dialog checks against Item.StanMag, and passes
        /// it to DodajUzupelnienie, then updates the button caption from Item.IloscKompletacja. The
        /// entry is truncated to an integer, for example 2.7 becomes 2. The scanner lock is
        /// released on cancel and on a parse error before the return.
        /// </summary>
        private void buttonKompletuj_Click(object sender, EventArgs e)
        {
            #region Ominiecie głupiego kodu
            if (Item == null)
                return;
            if (!Item.Found)
                return;
            #endregion



            try
            {

                BlokadaSkanera = true;
                PriviLor.Okna.InputBox ib = new PriviLor.Okna.InputBox("Uzupełnienie towaru\n" + Item.Nazwa.Replace(((char)0x80).ToString(), "") + "\n\nDostępna ilość:" + Item.StanMag.ToString("0.##"), "", false);
                ib.StanMag = Item.StanMag;
                ib.SprawdzajPrzekroczenieStanu = true;
                ib.NumericOnly = true;
                ib.ZeZnakiem = true;
                if (ib.ShowDialog() != DialogResult.OK)
                {
                    BlokadaSkanera = false;
                    return;
                }

                int ilosc = 0;
                try
                {
                    ilosc = (int)decimal.Parse(ib.textBox1.Text);
                }
                catch (Exception ex)
                {
                    new MessageBoxEx().Show(ex.Message);
                    BlokadaSkanera = false;
                    return;
                }
                BlokadaSkanera = false;
                

                labelSearching.Text = "Dodaję do kompletacji...";
                labelSearching.Visible = true;
                labelSearching.Refresh();

                Program.DokumentInw.DodajUzupelnienie(Item, ilosc);
                
                buttonKompletuj.Text = Item.IloscKompletacja > 0 ? "KOM " + Item.IloscKompletacja.ToString() : "KOMPLETUJ";

            }
            catch (Exception ex)
            {
                new MessageBoxEx().Show(ex.Message);
            }

            // The 400 ms pause keeps the status text readable. The text is then reset to
            // "Wyszukiwanie...", because the same label serves as the search indicator.
            System.Threading.Thread.Sleep(400);
            labelSearching.Visible = false;
            labelSearching.Text = "Wyszukiwanie...";
            textBox1.Focus();
            textBox1.SelectAll();

        }

        /// <summary>
        /// Queues a shelf label for the current product. It first makes sure the label-type list is
        /// loaded, warns when labels for this EAN are already queued, then asks for a count (or
        /// uses 1 when that option is off) and a label type, and finally calls DodajEtykiete.
        /// </summary>
        private void buttonEtykieta_Click(object sender, EventArgs e)
        {
            #region Ominiecie głupiego kodu
            if (Item == null)
                return;
            if (!Item.Found)
                return;
            #endregion



            // The type list is cached in Program.ListaRodzajeEtykiet, so the file is read only
            // while that field is null. If the file is missing or unreadable, three default types
            // are created and written back with schema so the next ReadXml can load them.
            if (Program.ListaRodzajeEtykiet == null)
            {
                try
                {
                	Program.ListaRodzajeEtykiet = new DataTable();
                	Program.ListaRodzajeEtykiet.ReadXml(Program.ApplicationPath + "\\rodzajeetykiet.txt");
                }
                catch
                {
                	Program.ListaRodzajeEtykiet = new DataTable();
                    Program.ListaRodzajeEtykiet.TableName = "RodzajeEtykiet";
                    Program.ListaRodzajeEtykiet.Columns.Add("nazwa", typeof(string));
                    Program.ListaRodzajeEtykiet.Rows.Add(new object[]{"Zwykła"});
                    Program.ListaRodzajeEtykiet.Rows.Add(new object[]{"Promocyjna"});
                    Program.ListaRodzajeEtykiet.Rows.Add(new object[]{"Bocian"});
                    Program.ListaRodzajeEtykiet.WriteXml(Program.ApplicationPath + "\\rodzajeetykiet.txt",XmlWriteMode.WriteSchema);
                }  
            }
            
            #region etykieta sprawdz czy czasem nie ma już tej etykiety w szparce do wydruku
            int cc = new Common().IleEtykietEan(Item.EAN);
            if (cc > 0)
            {
                if (new MessageBoxEx().Show("Liczba etykiet:" + cc.ToString() + "\nEtykieta z tym EAN jest już na liście.\nCzy dodać kolejną etykietę?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return;
                }
            }
            #endregion

            BlokadaSkanera = true;

            int ilosc = 0;
            if (Parametry.PodawajIloscEtykiet)
            {

                PriviLor.Okna.InputBox ib = new PriviLor.Okna.InputBox("Podaj ilość etykiet", "1", false);
                ib.NumericOnly = true;
                ib.ZeZnakiem = true;
                if (ib.ShowDialog() != DialogResult.OK)
                {
                    BlokadaSkanera = false;
                    textBox1.Focus();
                    textBox1.SelectAll();
                    return;
                }

                try
                {
                    // The count is truncated to an integer; a value outside the int range throws
                    // and is reported like any parse error.
                    ilosc = (int)decimal.Parse(ib.textBox1.Text);
                }
                catch (Exception ex)
                {
                    new MessageBoxEx().Show(ex.Message);
                    BlokadaSkanera = false;
                    textBox1.Focus();
                    textBox1.SelectAll();
                    return;
                }
            }
            else
            {
                ilosc = 1;
            }

            // Cancelling the type choice releases the scanner lock and nothing is queued.
            WyborLista wl = new WyborLista(Program.ListaRodzajeEtykiet, "Rodzaj etykiety");
            if (wl.ShowDialog() != DialogResult.OK)
            {
                textBox1.Focus();
                textBox1.SelectAll();
                BlokadaSkanera = false;
                return;
            }
            string rodzajetykiety = wl.Nazwa;
            
            BlokadaSkanera = false;
            labelSearching.Text = "Dodaję etykietę...";
            labelSearching.Visible = true;
            labelSearching.Refresh();

            Program.DokumentInw.DodajEtykiete(Item, rodzajetykiety, ilosc);

            System.Threading.Thread.Sleep(400);
            labelSearching.Visible = false;
            labelSearching.Text = "Wyszukiwanie...";
            textBox1.Focus();
            textBox1.SelectAll();
        }

        /// <summary>
        /// Records a loss for the current product: it loads or creates the loss-reason list the
        /// same way as the label types, asks for a positive quantity and a reason, then calls
        /// DodajStrate with the user name, brand and purchase price.
        /// </summary>
        private void buttonStrata_Click(object sender, EventArgs e)
        {
            #region Ominiecie głupiego kodu
            if (Item == null)
            {
                textBox1.SelectAll();
                textBox1.Focus();
                return;
            }
            
            if (!Item.Found)
            {
                textBox1.SelectAll();
                textBox1.Focus();
                return;
            }
            #endregion

            if (Program.ListaPowodStrat == null)
            {
                try
                {
                    Program.ListaPowodStrat = new DataTable();
                    Program.ListaPowodStrat.ReadXml(Program.ApplicationPath + "\\powodystrat.txt");
                }
                catch
                {
                    Program.ListaPowodStrat = new DataTable();
                    Program.ListaPowodStrat.TableName = "PowodyStrat";
                    Program.ListaPowodStrat.Columns.Add("nazwa", typeof(string));
                    Program.ListaPowodStrat.Rows.Add(new object[] { "Uszkodzone" });
                    Program.ListaPowodStrat.Rows.Add(new object[] { "Przeterminowane" });
                    Program.ListaPowodStrat.Rows.Add(new object[] { "Inne" });
                    Program.ListaPowodStrat.WriteXml(Program.ApplicationPath + "\\powodystrat.txt", XmlWriteMode.WriteSchema);
                }

            }

            BlokadaSkanera = true;
            string tmp = "1";
            // The default quantity follows the same rule as in the add dialog: 1, or the code's
            // own quantity when that option is on.
            if (Parametry.ZmiennowagoweGetIlosc && Item.IloscZEAN > 0)
            {
                tmp = Item.IloscZEAN.ToString().Replace(',', '.');
            }
            PriviLor.Okna.InputBoxStraty ib = new PriviLor.Okna.InputBoxStraty("Podaj ilość:", tmp, false, true);


            if (ib.ShowDialog() != DialogResult.OK)
            {
                textBox1.SelectAll();
                textBox1.Focus();
                BlokadaSkanera = false;
                return;
            }

            if (ib.textBox1.Text == "")
            {
                textBox1.SelectAll();
                textBox1.Focus();
                BlokadaSkanera = false;
                return;
            }

            decimal ilosc = new decimal(0);
            // Parsing tries the text as typed, then with '.' made ','; when both fail ilosc stays
            // 0, which the check below rejects.
            try
            {
                ilosc = Convert.ToDecimal(ib.textBox1.Text);
            }
            catch
            {
                try
                {
                    ilosc = Convert.ToDecimal(ib.textBox1.Text.Replace(".", ","));
                }
                catch
                {

                }
            }

            try
            {
                // Zero, negative and unparseable quantities all end here with the same message,
                // for example "-1" or "abc".
                if (ilosc <= 0)
                    throw new Exception();
            }
            catch
            {
                new MessageBoxEx().Show("Nieprawidłowa ilość");
                BlokadaSkanera = false;
                textBox1.SelectAll();
                textBox1.Focus();
                return;
            }



            WyborLista wl = new WyborLista(Program.ListaPowodStrat, "Powód straty");
            if (wl.ShowDialog() != DialogResult.OK)
            {
                textBox1.Focus();
                textBox1.SelectAll();
                BlokadaSkanera = false;
                return;
            }
            string powod = wl.Nazwa;
            BlokadaSkanera = false;
            labelSearching.Text = "Dodaję stratę...";
            labelSearching.Visible = true;
            labelSearching.Refresh();

            Program.DokumentInw.DodajStrate(Item, ilosc, powod, Program.Uzytkownik.Nazwa,Item.Marka,Item.cenaZakupu);

            System.Threading.Thread.Sleep(400);
            labelSearching.Visible = false;
            labelSearching.Text = "Wyszukiwanie...";
            textBox1.SelectAll();
            textBox1.Focus();
        }



        /// <summary>
        /// Counts rows for the current document in pozycjesp (station mode, using ItemSp.Ean) or
        /// pozycjeinw (otherwise, using Item.EAN), and returns true when there is at least one.
        /// </summary>
        bool JestNaDokumencie(string ean)
        {
            int il = 0;

            SQLiteCommand cmd = new SQLiteCommand("",Program.SqlConnZamowienia);
            if (Program.DokumentInw.TrybStacji)
            {
                cmd.CommandText = "SELECT COUNT(id) FROM pozycjesp WHERE IdDok=@DokId AND ean=@ean";
                cmd.Parameters.AddWithValue("@ean", ItemSp.Ean);
                cmd.Parameters.AddWithValue("@DokId", Program.DokumentInw.IdDok);

                il = new Jalvezo.JalvezoSQLite().GetInt(cmd);
            }
            else
            {
                cmd.CommandText = "SELECT COUNT(id) FROM pozycjeinw WHERE IdDok=@DokId AND ean=@ean";
                cmd.Parameters.AddWithValue("@ean", Item.EAN);
                cmd.Parameters.AddWithValue("@DokId", Program.DokumentInw.IdDok);

                il = new Jalvezo.JalvezoSQLite().GetInt(cmd);
            }
            cmd.Dispose();

            return il > 0;
        }

        /// <summary>
        /// After confirmation, deletes every row for the product's EAN in the current document,
        /// from pozycjesp in station mode or pozycjeinw otherwise. It then replaces the matching
        /// item field with an empty one and repaints, which shows the cleared state and hides the
        /// add icon.
        /// </summary>
        private void pictureBoxDelete_Click(object sender, EventArgs e)
        {
            #region message
            string nazwa = "";
            if (Program.DokumentInw.TrybStacji)
            {
                nazwa = ItemSp.Nazwa;
            }
            else
            {
                nazwa = Item.Nazwa;
            }
            if (new MessageBoxEx().Show(nazwa + "\r\n\r\nCzy na pewno usunąć ten towar z całej inwentaryzacji?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }
            #endregion

            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            if (Program.DokumentInw.TrybStacji)
            {
                cmd.CommandText = "DELETE FROM pozycjesp WHERE ean=@ean AND IdDok=@dokid";
                 cmd.Parameters.AddWithValue("@ean", ItemSp.Ean);
                cmd.Parameters.AddWithValue("@dokid", Program.DokumentInw.IdDok);

                cmd.ExecuteNonQuery();

                ItemSp = new ClassItemStacjaPaliw();
            }
            else
            {
                cmd.CommandText = "DELETE FROM pozycjeinw WHERE ean=@ean AND IdDok=@dokid";
                 cmd.Parameters.AddWithValue("@ean", Item.EAN);
                cmd.Parameters.AddWithValue("@dokid", Program.DokumentInw.IdDok);
                
                cmd.ExecuteNonQuery();

                Item = new ClassItem();
            }
            cmd.Dispose();
            

            ShowItem(0,"");

            pictureBoxDodaj.Visible = false;
            labelIloscDokument.Text = "";


        }

        /// <summary>
        /// Prints a shelf label for Item, choosing standard or promotional format from the
        /// promotion data ClassSearch.CheckPromo returns. Nothing happens without an item or with
        /// an empty EAN.
        /// </summary>
        private void pictureBoxWydrukPolki_Click(object sender, EventArgs e)
        {
            #region sprawdz czy currentitem jest poprawny
            if (Item == null)
                return;
            if (Item.EAN == "")
                return;
            #endregion


            ClassItemPromo ip = ClassSearch.CheckPromo(Item.EAN, Item.QUALEFEN8);
            enumRodzajEtykiety rodzajetykiety = enumRodzajEtykiety.Standardowa;

            // Automatic choice requires today to lie between the start and end dates inclusive and
            // the catalogue price to equal the promotional one. For example, old 10 and promo 8
            // with price 8 gives Promocyjna, while old 8 and promo 8 gives PromocyjnaTaSamaCena. A
            // price that differs shows a warning and falls back to standard.
            if (ip.IsPromo)
            {
                if (Parametry.PolkiAutoWyborPromo)
                {
                    if (ip.IsPromo)
                    {
                        if (DateTime.Now.Date >= ip.data_start)
                        {
                            if (DateTime.Now.Date <= ip.data_end)
                            {
                                if (Item.CenaSprzedazy == ip.promocyjna)
                                {
                                    if (ip.stara > ip.promocyjna)
                                    {
                                        rodzajetykiety = enumRodzajEtykiety.Promocyjna;
                                    }
                                    if (ip.promocyjna >= ip.stara)
                                    {
                                        rodzajetykiety = enumRodzajEtykiety.PromocyjnaTaSamaCena;
                                    }
                                }
                                else
                                {
                                    new MessageBoxEx().Show("UWAGA – prawdopodobnie plik z danymi o promocjach jest NIEKATUALNY. Wygeneruj na nowo plik aktualnych promocji.");
                                    rodzajetykiety = enumRodzajEtykiety.Standardowa;
                                }
                            }
                            else
                            {
                                rodzajetykiety = enumRodzajEtykiety.Standardowa;
                            }
                        }
                        else
                        {
                            rodzajetykiety = enumRodzajEtykiety.Standardowa;
                        }
                    }
                }
                else
                {
                    // Manual choice: the user picks from two entries, and any pick whose text
                    // contains "promocyjna" in any case selects promotional, switching to the
                    // same-price variant when the promo price is not below the old one.
                    List<string> nazwa = new List<string>();
                    nazwa.Add("Standardowa");
                    nazwa.Add("Promocyjna\r\n" + ip.data_start.ToString("yyyy-MM-dd") + " do " + ip.data_end.ToString("yyyy-MM-dd"));
                    WyborLista wl = new WyborLista(nazwa, "Wydruk etykiety " + DateTime.Today.ToString("yyyy-MM-dd"));
                    if (wl.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    if (wl.Nazwa.ToLower().Contains("promocyjna"))
                    {
                        rodzajetykiety = enumRodzajEtykiety.Promocyjna;
                        if (ip.promocyjna >= ip.stara)
                        {
                            rodzajetykiety = enumRodzajEtykiety.PromocyjnaTaSamaCena;
                        }
                    }
                }
            }

            
            new Common().PrintPolka(Item, ip, rodzajetykiety);
        }

        private void SkanowanieInw_KeyDown(object sender, KeyEventArgs e)
        {
            LastKeyDate = DateTime.Now;
        }

        /// <summary>
        /// F1 flips the all-documents total and its Σ marker; the new value takes effect on the
        /// next search and is saved on close. F2 prints a shelf label, but only with a Bluetooth
        /// printer, outside station mode and while no dialog holds the scanner lock.
        /// </summary>
        private void SkanowanieInw_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                SumaWeWszystkichDokumentach = !SumaWeWszystkichDokumentach;
                labelSumaSuma.Visible = SumaWeWszystkichDokumentach;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F2)
            {
                if (!Parametry.BTPrinterUse)
                {
                    e.Handled = true;
                    return;
                }

                // KeyDown set LastKeyDate just before, so this measures how long F2 was held: the
                // label prints only when the seconds part of that time is under 2, so a quick
                // press prints and a 3-second hold does not.
                if ((DateTime.Now - LastKeyDate).Seconds >= 2)
                {
                    e.Handled = true;
                    return;
                }

                if (!Program.DokumentInw.TrybStacji)
                {
                    if (!BlokadaSkanera)
                        pictureBoxWydrukPolki_Click(null, null);
                }
                e.Handled = true;
            }
        }


    }

}
