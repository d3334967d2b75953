/*
 * Runs a handheld price-check screen. A code arrives from the integrated scanner, from the
 * keyboard or from the constructor; Searchitem looks it up, and ShowItem fills the labels and
 * action buttons from the results held in Items. A lookup tries ClassSearch.SearchList first, then
 * the ITM8 search when Parametry allows it, then the additional-code search. The label, loss,
 * markdown, restock, sticker and shelf-print handlers act on Items[0], and either insert rows
 * through Program.SqlConnZamowienia or pass the item to other dialogs. BlokadaSkanera is set while
 * a dialog or the weekly panel is open, and Searchitem drops any scan that arrives during that
 * time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using PriceChecker.Properties;
using PriviLor.Okna;
using Symbol.Barcode2;
using Symbol.Keyboard;

namespace PriceChecker.Okna
{
	/// <summary>
	/// The layout is built for a 240-pixel-wide screen. The client area is 480 wide so that
	/// panelWeeks can sit to the right at design time. Load moves that panel to the origin and
	/// hides it, and F1 later shows it over the main controls.
	/// </summary>
	public class PriceCheckWindow : Form
	{
		private IContainer components;
		private PictureBox pictureBox1;
		private TextBox textBox1;
		private Button button_search;
		private InputPanel inputPanel1;
		private Button button_exit;
		private Label label_lastupdate;
		private Label labelInfo;
		private Label labelSearching;
		private Button buttonNext;
		private Button buttonPrev;
		private Button buttonEtykieta;
		private Label labelDodatkowe;
		private Button buttonIlosci;
		private Button buttonStrata;
		private Label labelITM;
		private Label labelDetencja;
		private Label labelOkresy;
		private Label labelCenaSP;
		private Label labelCenaZ;
		private Button buttonWyszukiwanie;
		private Label labelNazwa;
		private Button buttonKompletuj;
		private Label labelFaceInfo;
		private Label labelDLV;
		private Label labelLikwidacje;
		private Button buttonDodajPrzecene;
		private Label labelCenaExtra;
		private Panel panelPromo;
		private Label labelProm2;
		private Label labelPromData;
		private Label labelProm;
		private PictureBox pictureBoxWydrukPolki;
		private Panel panelWeeks;
		private PictureBox pictureBoxPrev;
		private Label labelOkresyTygodniowe;
		private PictureBox pictureBoxTowarCadencier;
		private PictureBox pictureBoxTowarTop;
		private PictureBox pictureBoxTowarCC;
		/// <summary>
		/// Flipped by every search in demo mode, so the demo notice appears on every second search.
		/// </summary>
		private bool toggle;
		/// <summary>
		/// Only the three-argument constructor sets this to true.
		/// </summary>
		private bool InitialCodeItm8 = false;
		/// <summary>
		/// Index into Items of the result being shown. Only the Next and Prev buttons move it, and
		/// every new search resets it to zero.
		/// </summary>
		private int CurrentItem = 0;
		/// <summary>
		/// Copy of Items.Count taken when results are loaded. The paging buttons compare
		/// CurrentItem against it.
		/// </summary>
		private int TotalItems = 0;
		/// <summary>
		/// True while a modal dialog or the weekly panel is open. Searchitem clears the screen and
		/// then returns at once while it is set, so scans arriving then are ignored. Every dialog
		/// path resets it, including the cancel and error paths.
		/// </summary>
		private bool BlokadaSkanera = false;
		private PictureBox pictureBoxTowarN;
		private Button buttonNaklejka;
		private System.Windows.Forms.Timer timerKolory;
		/// <summary>
		/// Color values as decimal ARGB strings, rotated by timerKolory_Tick to flash the name label.
		/// ShowItem creates it empty, so the timer only starts if something fills it with more than
		/// one entry.
		/// </summary>
		private Queue<string> Kolory;
		/// <summary>
		/// Stamped on every KeyDown. The F2 KeyUp handler measures how long the key was held from
		/// this value.
		/// </summary>
		private DateTime LastKeyDate = DateTime.Now;
		/// <summary>
		/// Current search results. The action handlers read Items[0], and ShowItem reads some
		/// fields from index nr.
		/// </summary>
		private List<ClassItem> Items = new List<ClassItem>();

		/// <summary>
		/// A non-empty value means the window was opened for one fixed code. The text box is then
		/// disabled, the search runs in Load, and no scanner is created.
		/// </summary>
		private string InitialCode = "";

		/// <summary>
		/// Created in Load only on a Motorola terminal when InitialCode is empty. The exit button
		/// and the Escape key unhook it and dispose it.
		/// </summary>
		private Barcode2 MyReader2;

		/// <summary>
		/// Disposes the designer container, which holds inputPanel1.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds every control at fixed pixel positions. KeyPreview is switched on so the form's
		/// KeyDown and KeyUp handlers see F1 and F2 even while textBox1 has focus.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PriceCheckWindow));
			pictureBox1 = new PictureBox();
			textBox1 = new TextBox();
			button_search = new Button();
			inputPanel1 = new InputPanel(components);
			button_exit = new Button();
			label_lastupdate = new Label();
			labelInfo = new Label();
			labelSearching = new Label();
			buttonNext = new Button();
			buttonPrev = new Button();
			buttonEtykieta = new Button();
			labelDodatkowe = new Label();
			buttonIlosci = new Button();
			buttonStrata = new Button();
			labelITM = new Label();
			labelDetencja = new Label();
			labelOkresy = new Label();
			labelCenaSP = new Label();
			labelCenaZ = new Label();
			buttonWyszukiwanie = new Button();
			labelNazwa = new Label();
			buttonKompletuj = new Button();
			labelFaceInfo = new Label();
			labelDLV = new Label();
			labelLikwidacje = new Label();
			buttonDodajPrzecene = new Button();
			labelCenaExtra = new Label();
			panelPromo = new Panel();
			labelProm = new Label();
			labelProm2 = new Label();
			labelPromData = new Label();
			pictureBoxWydrukPolki = new PictureBox();
			panelWeeks = new Panel();
			labelOkresyTygodniowe = new Label();
			pictureBoxPrev = new PictureBox();
			pictureBoxTowarCadencier = new PictureBox();
			pictureBoxTowarTop = new PictureBox();
			pictureBoxTowarCC = new PictureBox();
			buttonNaklejka = new Button();
			pictureBoxTowarN = new PictureBox();
			panelPromo.SuspendLayout();
			panelWeeks.SuspendLayout();
			SuspendLayout();
			pictureBox1.Location = new Point(2, 1);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(30, 14);
			pictureBox1.Click += pictureBox1_Click;
			textBox1.Location = new Point(1, 17);
			textBox1.Name = "textBox1";
			textBox1.Size = new Size(101, 23);
			textBox1.TabIndex = 3;
			textBox1.GotFocus += textboxGotFocus;
			textBox1.KeyDown += PriceCheckWindow_KeyDown;
			textBox1.KeyPress += textBox1_KeyPress;
			textBox1.LostFocus += textboxLostFocus;
			button_search.BackColor = Color.LightYellow;
			button_search.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			button_search.Location = new Point(103, 17);
			button_search.Name = "button_search";
			button_search.Size = new Size(52, 24);
			button_search.TabIndex = 4;
			button_search.Text = "SZUKAJ";
			button_search.Click += button_search_Click;
			button_exit.BackColor = Color.LightYellow;
			button_exit.Location = new Point(177, 17);
			button_exit.Name = "button_exit";
			button_exit.Size = new Size(63, 24);
			button_exit.TabIndex = 5;
			button_exit.Text = "POWRÓT";
			button_exit.Click += button_exit_Click;
			label_lastupdate.Font = new Font("Tahoma", 8f, FontStyle.Regular);
			label_lastupdate.Location = new Point(35, 0);
			label_lastupdate.Name = "label_lastupdate";
			label_lastupdate.Size = new Size(204, 14);
			label_lastupdate.Text = "Aktualizowano: yyyy-MM-dd HH:mm:ss";
			labelInfo.Font = new Font("Tahoma", 8f, FontStyle.Regular);
			labelInfo.Location = new Point(2, 45);
			labelInfo.Name = "labelInfo";
			labelInfo.Size = new Size(236, 160);
			labelInfo.Text = "1\r\n2\r\n3\r\n4\r\n";
			labelSearching.BackColor = Color.FromArgb(255, 255, 192);
			labelSearching.Font = new Font("Tahoma", 9f, FontStyle.Bold);
			labelSearching.ForeColor = Color.Red;
			labelSearching.Location = new Point(18, 123);
			labelSearching.Name = "labelSearching";
			labelSearching.Size = new Size(204, 37);
			labelSearching.Text = "Wyszukiwanie...";
			labelSearching.TextAlign = ContentAlignment.TopCenter;
			buttonNext.BackColor = Color.LightYellow;
			buttonNext.Location = new Point(194, 275);
			buttonNext.Name = "buttonNext";
			buttonNext.Size = new Size(46, 45);
			buttonNext.TabIndex = 8;
			buttonNext.Text = "-->";
			buttonNext.Click += buttonNext_Click;
			buttonPrev.BackColor = Color.LightYellow;
			buttonPrev.Location = new Point(2, 275);
			buttonPrev.Name = "buttonPrev";
			buttonPrev.Size = new Size(46, 45);
			buttonPrev.TabIndex = 9;
			buttonPrev.Text = "<--";
			buttonPrev.Click += buttonPrev_Click;
			buttonEtykieta.BackColor = Color.LightYellow;
			buttonEtykieta.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			buttonEtykieta.Location = new Point(118, 298);
			buttonEtykieta.Name = "buttonEtykieta";
			buttonEtykieta.Size = new Size(74, 22);
			buttonEtykieta.TabIndex = 24;
			buttonEtykieta.Text = "ETYKIETA";
			buttonEtykieta.Click += buttonEtykieta_Click;
			labelDodatkowe.BackColor = Color.FromArgb(192, 255, 192);
			labelDodatkowe.Location = new Point(0, 237);
			labelDodatkowe.Name = "labelDodatkowe";
			labelDodatkowe.Size = new Size(240, 14);
			labelDodatkowe.Text = "MIN:0 MAX:0 OPT:0 A";
			buttonIlosci.BackColor = Color.LightYellow;
			buttonIlosci.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			buttonIlosci.Location = new Point(49, 298);
			buttonIlosci.Name = "buttonIlosci";
			buttonIlosci.Size = new Size(68, 22);
			buttonIlosci.TabIndex = 30;
			buttonIlosci.Text = "ILOŚCI";
			buttonIlosci.Click += DodajDodatkowe;
			buttonStrata.BackColor = Color.LightYellow;
			buttonStrata.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			buttonStrata.Location = new Point(49, 275);
			buttonStrata.Name = "buttonStrata";
			buttonStrata.Size = new Size(68, 22);
			buttonStrata.TabIndex = 35;
			buttonStrata.Text = "STRATA";
			buttonStrata.Click += buttonStrata_Click;
			labelITM.BackColor = Color.WhiteSmoke;
			labelITM.Location = new Point(0, 222);
			labelITM.Name = "labelITM";
			labelITM.Size = new Size(240, 14);
			labelITM.Text = "label3";
			labelDetencja.BackColor = Color.FromArgb(238, 239, 201);
			labelDetencja.Font = new Font("Tahoma", 8f, FontStyle.Regular);
			labelDetencja.Location = new Point(0, 208);
			labelDetencja.Name = "labelDetencja";
			labelDetencja.Size = new Size(240, 13);
			labelDetencja.Text = "BK:123,45 O2T:123,45 OT:123,45 TYP:Pierwsza cena";
			labelDetencja.Visible = false;
			labelOkresy.BackColor = Color.FromArgb(238, 239, 201);
			labelOkresy.Font = new Font("Segoe Condensed", 8f, FontStyle.Regular);
			labelOkresy.Location = new Point(148, 167);
			labelOkresy.Name = "labelOkresy";
			labelOkresy.Size = new Size(62, 38);
			labelOkresy.Text = "";
			labelCenaSP.BackColor = Color.WhiteSmoke;
			labelCenaSP.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			labelCenaSP.ForeColor = Color.Red;
			labelCenaSP.Location = new Point(2, 97);
			labelCenaSP.Name = "labelCenaSP";
			labelCenaSP.Size = new Size(74, 13);
			labelCenaSP.Text = "CS:0000,00";
			labelCenaZ.BackColor = Color.WhiteSmoke;
			labelCenaZ.Font = new Font("Tahoma", 8f, FontStyle.Regular);
			labelCenaZ.ForeColor = Color.Black;
			labelCenaZ.Location = new Point(72, 97);
			labelCenaZ.Name = "labelCenaZ";
			labelCenaZ.Size = new Size(162, 13);
			labelCenaZ.Text = "CS:0000,00";
			buttonWyszukiwanie.BackColor = Color.Wheat;
			buttonWyszukiwanie.ForeColor = Color.Black;
			buttonWyszukiwanie.Location = new Point(156, 17);
			buttonWyszukiwanie.Name = "buttonWyszukiwanie";
			buttonWyszukiwanie.Size = new Size(20, 24);
			buttonWyszukiwanie.TabIndex = 69;
			buttonWyszukiwanie.Text = "W";
			buttonWyszukiwanie.Visible = false;
			buttonWyszukiwanie.Click += buttonWyszukiwanie_Click;
			labelNazwa.BackColor = Color.White;
			labelNazwa.Font = new Font("Tahoma", 8f, FontStyle.Regular);
			labelNazwa.ForeColor = Color.Black;
			labelNazwa.Location = new Point(0, 70);
			labelNazwa.Name = "labelNazwa";
			labelNazwa.Size = new Size(240, 13);
			labelNazwa.Text = "CS:0000,00";
			buttonKompletuj.BackColor = Color.LightYellow;
			buttonKompletuj.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			buttonKompletuj.Location = new Point(118, 275);
			buttonKompletuj.Name = "buttonKompletuj";
			buttonKompletuj.Size = new Size(74, 22);
			buttonKompletuj.TabIndex = 80;
			buttonKompletuj.Text = "KOMPLETUJ";
			buttonKompletuj.Click += buttonKompletuj_Click;
			labelFaceInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			labelFaceInfo.Font = new Font("Tahoma", 8f, FontStyle.Regular);
			labelFaceInfo.Location = new Point(0, 193);
			labelFaceInfo.Name = "labelFaceInfo";
			labelFaceInfo.Size = new Size(148, 13);
			labelFaceInfo.Text = "F:23 C:44 MAX:10 (2)";
			labelDLV.BackColor = Color.Navy;
			labelDLV.Font = new Font("Tahoma", 8f, FontStyle.Regular);
			labelDLV.ForeColor = Color.White;
			labelDLV.Location = new Point(192, 238);
			labelDLV.Name = "labelDLV";
			labelDLV.Size = new Size(48, 28);
			labelDLV.Text = "DVL:120\r\nREAPRO";
			labelLikwidacje.BackColor = Color.FromArgb(218, 219, 211);
			labelLikwidacje.Font = new Font("Segoe Condensed", 8f, FontStyle.Regular);
			labelLikwidacje.Location = new Point(210, 167);
			labelLikwidacje.Name = "labelLikwidacje";
			labelLikwidacje.Size = new Size(30, 38);
			labelLikwidacje.Text = "102,34\r\n2:\r\n3:";
			buttonDodajPrzecene.BackColor = Color.LightYellow;
			buttonDodajPrzecene.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			buttonDodajPrzecene.Location = new Point(118, 252);
			buttonDodajPrzecene.Name = "buttonDodajPrzecene";
			buttonDodajPrzecene.Size = new Size(74, 22);
			buttonDodajPrzecene.TabIndex = 92;
			buttonDodajPrzecene.Text = "PRZECENA";
			buttonDodajPrzecene.Click += buttonDodajPrzecene_Click;
			labelCenaExtra.Font = new Font("Tahoma", 8f, FontStyle.Regular);
			labelCenaExtra.Location = new Point(194, 82);
			labelCenaExtra.Name = "labelCenaExtra";
			labelCenaExtra.Size = new Size(46, 13);
			labelCenaExtra.Text = "2345,00";
			labelCenaExtra.TextAlign = ContentAlignment.TopRight;
			panelPromo.BackColor = Color.FromArgb(255, 255, 192);
			panelPromo.Controls.Add(labelProm);
			panelPromo.Controls.Add(labelProm2);
			panelPromo.Controls.Add(labelPromData);
			panelPromo.Location = new Point(0, 142);
			panelPromo.Name = "panelPromo";
			panelPromo.Size = new Size(240, 13);
			labelProm.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			labelProm.Location = new Point(152, 1);
			labelProm.Name = "labelProm";
			labelProm.Size = new Size(47, 16);
			labelProm.Text = "999,99";
			labelProm2.Font = new Font("Tahoma", 8f, FontStyle.Bold | FontStyle.Strikeout);
			labelProm2.Location = new Point(192, 1);
			labelProm2.Name = "labelProm2";
			labelProm2.Size = new Size(47, 16);
			labelProm2.Text = "999,99";
			labelProm2.TextAlign = ContentAlignment.TopRight;
			labelPromData.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
			labelPromData.Location = new Point(0, 2);
			labelPromData.Name = "labelPromData";
			labelPromData.Size = new Size(155, 13);
			labelPromData.Text = "od 2019-01-01 do 2019-12-31";
			pictureBoxWydrukPolki.Image = (Image)resources.GetObject("pictureBoxWydrukPolki.Image");
			pictureBoxWydrukPolki.Location = new Point(210, 112);
			pictureBoxWydrukPolki.Name = "pictureBoxWydrukPolki";
			pictureBoxWydrukPolki.Size = new Size(28, 28);
			pictureBoxWydrukPolki.SizeMode = PictureBoxSizeMode.StretchImage;
			pictureBoxWydrukPolki.Visible = false;
			pictureBoxWydrukPolki.Click += pictureBoxWydrukPolki_Click;
			panelWeeks.BackColor = Color.White;
			panelWeeks.Controls.Add(labelOkresyTygodniowe);
			panelWeeks.Controls.Add(pictureBoxPrev);
			panelWeeks.Location = new Point(240, 0);
			panelWeeks.Name = "panelWeeks";
			panelWeeks.Size = new Size(240, 320);
			labelOkresyTygodniowe.BackColor = Color.White;
			labelOkresyTygodniowe.Font = new Font("Courier New", 8f, FontStyle.Regular);
			labelOkresyTygodniowe.Location = new Point(0, 0);
			labelOkresyTygodniowe.Name = "labelOkresyTygodniowe";
			labelOkresyTygodniowe.Size = new Size(240, 266);
			labelOkresyTygodniowe.Text = "label1";
			pictureBoxPrev.Image = (Image)resources.GetObject("pictureBoxPrev.Image");
			pictureBoxPrev.Location = new Point(2, 270);
			pictureBoxPrev.Name = "pictureBoxPrev";
			pictureBoxPrev.Size = new Size(48, 48);
			pictureBoxPrev.SizeMode = PictureBoxSizeMode.StretchImage;
			pictureBoxPrev.Click += pictureBoxPrev_Click;
			pictureBoxTowarCadencier.Image = (Image)resources.GetObject("pictureBoxTowarCadencier.Image");
			pictureBoxTowarCadencier.Location = new Point(223, 84);
			pictureBoxTowarCadencier.Name = "pictureBoxTowarCadencier";
			pictureBoxTowarCadencier.Size = new Size(14, 14);
			pictureBoxTowarCadencier.SizeMode = PictureBoxSizeMode.StretchImage;
			pictureBoxTowarTop.Image = (Image)resources.GetObject("pictureBoxTowarTop.Image");
			pictureBoxTowarTop.Location = new Point(208, 84);
			pictureBoxTowarTop.Name = "pictureBoxTowarTop";
			pictureBoxTowarTop.Size = new Size(14, 14);
			pictureBoxTowarTop.SizeMode = PictureBoxSizeMode.StretchImage;
			pictureBoxTowarCC.Image = (Image)resources.GetObject("pictureBoxTowarCC.Image");
			pictureBoxTowarCC.Location = new Point(193, 84);
			pictureBoxTowarCC.Name = "pictureBoxTowarCC";
			pictureBoxTowarCC.Size = new Size(14, 14);
			pictureBoxTowarCC.SizeMode = PictureBoxSizeMode.StretchImage;
			buttonNaklejka.BackColor = Color.LightYellow;
			buttonNaklejka.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			buttonNaklejka.Location = new Point(49, 252);
			buttonNaklejka.Name = "buttonNaklejka";
			buttonNaklejka.Size = new Size(68, 22);
			buttonNaklejka.TabIndex = 107;
			buttonNaklejka.Text = "NAKLEJKA";
			buttonNaklejka.Click += buttonNaklejka_Click;
			pictureBoxTowarN.Image = (Image)resources.GetObject("pictureBoxTowarN.Image");
			pictureBoxTowarN.Location = new Point(179, 84);
			pictureBoxTowarN.Name = "pictureBoxTowarN";
			pictureBoxTowarN.Size = new Size(14, 14);
			pictureBoxTowarN.SizeMode = PictureBoxSizeMode.StretchImage;
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			AutoScroll = true;
			BackColor = Color.White;
			ClientSize = new Size(480, 320);
			ControlBox = false;
			Controls.Add(pictureBoxTowarN);
			Controls.Add(buttonNaklejka);
			Controls.Add(pictureBoxTowarCC);
			Controls.Add(pictureBoxTowarCadencier);
			Controls.Add(pictureBoxTowarTop);
			Controls.Add(panelWeeks);
			Controls.Add(pictureBoxWydrukPolki);
			Controls.Add(panelPromo);
			Controls.Add(labelCenaExtra);
			Controls.Add(buttonDodajPrzecene);
			Controls.Add(labelDLV);
			Controls.Add(labelLikwidacje);
			Controls.Add(labelFaceInfo);
			Controls.Add(buttonKompletuj);
			Controls.Add(labelNazwa);
			Controls.Add(buttonWyszukiwanie);
			Controls.Add(labelCenaZ);
			Controls.Add(labelCenaSP);
			Controls.Add(labelOkresy);
			Controls.Add(labelDetencja);
			Controls.Add(labelITM);
			Controls.Add(buttonStrata);
			Controls.Add(buttonIlosci);
			Controls.Add(labelDodatkowe);
			Controls.Add(buttonEtykieta);
			Controls.Add(buttonPrev);
			Controls.Add(buttonNext);
			Controls.Add(labelSearching);
			Controls.Add(labelInfo);
			Controls.Add(label_lastupdate);
			Controls.Add(button_exit);
			Controls.Add(button_search);
			Controls.Add(textBox1);
			Controls.Add(pictureBox1);
			FormBorderStyle = FormBorderStyle.None;
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			KeyPreview = true;
			MinimizeBox = false;
			Name = "PriceCheckWindow";
			Text = "PriceCheck";
			Load += PriceCheckWindow_Load;
			Closing += PriceCheckWindow_Closing;
			KeyUp += PriceCheckWindow_KeyUp;
			KeyDown += PriceCheckWindow_KeyDown;
			panelPromo.ResumeLayout(false);
			panelWeeks.ResumeLayout(false);
			ResumeLayout(false);
		}

		public PriceCheckWindow()
		{
			InitializeComponent();
			// okno.Full and okno.CheckMC3000 run after InitializeComponent because they act on
			// controls that already exist.
			okno.Full(this);
			okno.CheckMC3000(this);
		}

		public PriceCheckWindow(string _InitialCode)
		{
			InitializeComponent();
			okno.Full(this);
			okno.CheckMC3000(this);
			// Storing the code is enough: Load sees the non-empty value, searches for it, and
			// skips creating the scanner.
			InitialCode = _InitialCode;
		}

		/// <summary>
		/// Shrinks the form to 240 pixels and puts panelWeeks at the origin here instead of waiting
		/// for Load, then stores the code as the two-argument constructor does.
		/// </summary>
		public PriceCheckWindow(string _InitialCode, bool itm8)
		{
			InitializeComponent();
			panelWeeks.Width = 240;
			panelWeeks.Height = 320;
			panelWeeks.Location = new Point(0, 0);
			base.Width = 240;
			okno.Full(this);
			okno.CheckMC3000(this);
			InitialCode = _InitialCode;
			InitialCodeItm8 = true;
		}

		/// <summary>
		/// Highlights the focused text box in green. textboxLostFocus restores the system window
		/// colour.
		/// </summary>
		private void textboxGotFocus(object sender, EventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			textBox.BackColor = Color.LightGreen;
		}

		private void textboxLostFocus(object sender, EventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			textBox.BackColor = SystemColors.Window;
		}

		/// <summary>
		/// Resets every result label and button to its empty state, then either searches for
		/// InitialCode or starts the integrated scanner. The controls stay hidden until Searchitem
		/// finds something.
		/// </summary>
		private void PriceCheckWindow_Load(object sender, EventArgs e)
		{
			// The list icons start hidden. ShowItem switches each one on again per item, but only
			// when the item is Found.
			pictureBoxTowarTop.Visible = (pictureBoxTowarCadencier.Visible = (pictureBoxTowarCC.Visible = (pictureBoxTowarN.Visible = false)));
			panelWeeks.Visible = false;
			labelOkresyTygodniowe.Text = "";
			pictureBoxWydrukPolki.Visible = false;
			labelDLV.Text = (labelLikwidacje.Text = "");
			labelDetencja.Text = "";
			labelDetencja.Visible = Parametry.ShowDetencja;
			labelOkresy.Visible = Parametry.ShowOkresy;
			if (Parametry.ShowOkresy)
			{
				// When okresy are enabled, the label is shown only if Common reports that period
				// data exists.
				labelOkresy.Visible = new Common().IstniejaOkresy();
			}
			labelITM.Text = "";
			labelNazwa.Text = "";
			labelFaceInfo.Text = "";
			labelFaceInfo.Visible = Parametry.ShowFace;
			labelCenaExtra.Text = "";
			labelCenaExtra.BackColor = labelInfo.BackColor;
			labelCenaExtra.Visible = false;
			MultiLineButton.MakeButtonMultiline(button_exit);
			pictureBox1.Image = Resources.keb;
			// The date 2000-01-01 is treated as "never updated" and shown as dashes. Any other
			// date is printed with its time.
			label_lastupdate.Text = ((!(Parametry.LastUpdate.Date.ToString("yyyy-MM-dd") == "2000-01-01")) ? ("Aktualizowano: " + Parametry.LastUpdate.ToString("yyyy-MM-dd HH:mm:ss")) : "Aktualizowano:  ----");
			buttonEtykieta.Visible = false;
			buttonIlosci.Visible = false;
			buttonStrata.Visible = false;
			buttonDodajPrzecene.Visible = false;
			buttonNaklejka.Visible = false;
			buttonKompletuj.Visible = false;
			buttonNext.Visible = (buttonPrev.Visible = false);
			panelPromo.Visible = false;
			// The promo panel takes labelDetencja's place. ShowItem hides labelDetencja whenever a
			// promotion applies, so the two do not overlap.
			panelPromo.Location = new Point(labelDetencja.Left, labelDetencja.Top);
			labelDLV.Visible = (labelOkresy.Visible = (labelLikwidacje.Visible = false));
			labelDodatkowe.Visible = (labelITM.Visible = (labelCenaZ.Visible = (labelCenaSP.Visible = false)));
			labelInfo.Text = (labelDodatkowe.Text = (labelCenaSP.Text = (labelCenaZ.Text = "")));
			labelNazwa.Text = "";
			labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
			labelDodatkowe.ForeColor = Color.Black;
			labelSearching.Visible = false;
			// The colour timer is built here rather than in InitializeComponent and left disabled.
			// Its 700 ms interval sets the flashing rate of the name label.
			timerKolory = new System.Windows.Forms.Timer();
			timerKolory.Interval = 700;
			timerKolory.Tick += timerKolory_Tick;
			timerKolory.Enabled = false;
			// With a fixed code, the text box is locked and the search runs immediately, so no
			// scanner is set up on this path.
			if (InitialCode != "")
			{
				textBox1.Text = InitialCode;
				textBox1.Enabled = false;
				Searchitem(InitialCode, "");
			}
			else if (Program.TypTerminala == enumTTypTerminala.Motorola && MyReader2 == null)
			{
				// Takes the first entry in SupportedDevices whose type is an integrated scanner,
				// laser or imager. The order of the device list decides which one wins, not the
				// order of these tests.
				Device device = null;
				for (int i = 0; i < Devices.SupportedDevices.Length; i++)
				{
					if (Devices.SupportedDevices[i].DeviceType == DEVICETYPES.IntegratedScanner)
					{
						device = Devices.SupportedDevices[i];
						break;
					}
					if (Devices.SupportedDevices[i].DeviceType == DEVICETYPES.IntegratedLaser)
					{
						device = Devices.SupportedDevices[i];
						break;
					}
					if (Devices.SupportedDevices[i].DeviceType == DEVICETYPES.IntegratedImagerScanner)
					{
						device = Devices.SupportedDevices[i];
						break;
					}
				}
				if (device == null)
				{
					// Without a device, Load returns here and skips the cursor and keypad steps
					// below. The window stays usable for typed codes only.
					new MessageBoxEx().Show("Błąd inicjacji skanera. Zamknij okno  i spróbuj otworzyć je ponownie");
					return;
				}
				MyReader2 = new Barcode2(device);
				// The reader's own decode sound is silenced. MyReader2_OnScan plays its own wav
				// files when PlayDecodeBeep is set.
				MyReader2.Config.Scanner.DecodeWaveFile = "";
				MyReader2.Config.Scanner.DecodeBeepTime = 0u;
				// The UPC-A preamble setting is wrapped in try so that a reader which rejects it
				// still starts. Parametry.EanUpcaPominZero chooses NONE, otherwise SYSTEM_CHAR.
				try
				{
					if (Parametry.EanUpcaPominZero)
					{
						MyReader2.Config.Decoders.UPCA.Preamble = Preambles.NONE;
					}
					else
					{
						MyReader2.Config.Decoders.UPCA.Preamble = Preambles.SYSTEM_CHAR;
					}
				}
				catch
				{
				}
				// Pushes the changed configuration to the device before it is enabled and the
				// first read is started.
				MyReader2.Config.SetAllParameters();
				MyReader2.OnScan += MyReader2_OnScan;
				MyReader2.Enable();
				// Arms the first read. Each handled scan calls Scan again at the end of
				// MyReader2_OnScan to wait for the next code.
				MyReader2.Scan();
			}
			okno.CursorHide();
			panelWeeks.Location = new Point(0, 0);
			try
			{
				// Turns off alpha mode so the keypad enters digits. The catch covers terminals
				// where KeyPad cannot be used.
				new KeyPad().AlphaMode = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Takes the front colour, applies it to labelNazwa and puts it back at the end of the
		/// queue. With two entries the background therefore alternates every 700 ms.
		/// </summary>
		private void timerKolory_Tick(object sender, EventArgs e)
		{
			string value = Kolory.Dequeue();
			labelNazwa.BackColor = Color.FromArgb(int.Parse(value));
			Kolory.Enqueue(value);
		}

		/// <summary>
		/// Handles one decoded barcode: strips line breaks, separates a DataMatrix payload, plays
		/// the matching sound, searches, and finally re-arms the reader.
		/// </summary>
		private void MyReader2_OnScan(ScanDataCollection scancollection)
		{
			string text = "";
			string code2d = "";
			ScanData first = scancollection.GetFirst;
			if (first != null)
			{
				text = "";
				// Carriage returns and line feeds are removed so that a scanner suffix does not
				// become part of the code.
				text = first.Text.Replace("\r", "").Replace("\n", "");
				if (text == "")
				{
					// An empty read leaves before the search and before the closing Scan call.
					return;
				}
				first.Type.ToString();
				// For DataMatrix, the part before the first ';' is the code to search, and the
				// full payload is kept in code2d. For example "5901234567890;12.99" searches
				// 5901234567890, and ShowItem later reads 12.99 as the printed label price.
				if (first.Type == DecoderTypes.DATAMATRIX)
				{
					try
					{
						code2d = text;
						text = text.Split(';')[0];
					}
					catch
					{
					}
					if (Parametry.PlayDecodeBeep)
					{
						new Common().PlaySound(Program.ApplicationPath + "\\decode2d.wav");
					}
				}
				else if (Parametry.PlayDecodeBeep)
				{
					new Common().PlaySound(Program.ApplicationPath + "\\ok.wav");
				}
				// The code is shown in the text box before the search. ShowItem clears the box
				// again when results are found.
				textBox1.Text = text;
				Searchitem(text, code2d);
			}
			MyReader2.Scan();
		}

		/// <summary>
		/// Stops the colour timer, the soft keyboard and alpha mode. Each step has its own try, so
		/// one failure does not skip the others.
		/// </summary>
		private void PriceCheckWindow_Closing(object sender, CancelEventArgs e)
		{
			try
			{
				timerKolory.Enabled = false;
			}
			catch
			{
			}
			try
			{
				inputPanel1.Enabled = false;
			}
			catch
			{
			}
			try
			{
				new KeyPad().AlphaMode = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Tapping the icon toggles the on-screen keyboard. When it opens, the text box is focused
		/// and its text selected so typing replaces it.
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
		/// The scanner exists only when no initial code was given on a Motorola terminal, so only
		/// then is OnScan unhooked before Dispose, to stop callbacks into a closing form.
		/// </summary>
		private void button_exit_Click(object sender, EventArgs e)
		{
			if (InitialCode == "" && Program.TypTerminala == enumTTypTerminala.Motorola && MyReader2 != null)
			{
				MyReader2.OnScan -= MyReader2_OnScan;
				MyReader2.Dispose();
			}
			base.Close();
		}

		/// <summary>
		/// Clears the flashing and result labels, then either searches the typed code or opens the
		/// browse dialog.
		/// </summary>
		private void button_search_Click(object sender, EventArgs e)
		{
			labelNazwa.BackColor = Color.White;
			pictureBoxWydrukPolki.Visible = false;
			labelDLV.Visible = (labelOkresy.Visible = (labelLikwidacje.Visible = false));
			labelDodatkowe.Visible = (labelITM.Visible = (labelCenaZ.Visible = (labelCenaSP.Visible = false)));
			timerKolory.Enabled = false;
			// With an empty box, the result labels are made visible again and
			// buttonWyszukiwanie_Click opens the browse dialog, seeded with the current item's
			// nom.
			if (textBox1.Text == "")
			{
				labelDLV.Visible = (labelOkresy.Visible = (labelLikwidacje.Visible = true));
				labelDodatkowe.Visible = (labelITM.Visible = (labelCenaZ.Visible = (labelCenaSP.Visible = true)));
				buttonWyszukiwanie_Click(null, null);
			}
			else
			{
				Searchitem(textBox1.Text, "");
			}
		}

		/// <summary>
		/// Escape closes the weekly panel if it is open, and otherwise closes the window. Enter
		/// searches. Other keys are limited to 13 characters.
		/// </summary>
		private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// When the weekly panel is open, Escape only closes it and lifts the scanner block.
			// When the panel is closed, Escape releases the scanner and closes the form.
			if ((int)e.KeyChar == 27)
			{
				if (panelWeeks.Visible)
				{
					e.Handled = true;
					panelWeeks.Visible = false;
					BlokadaSkanera = false;
					textBox1.Focus();
				}
				else
				{
					if (Program.TypTerminala == enumTTypTerminala.Motorola && MyReader2 != null)
					{
						MyReader2.OnScan -= MyReader2_OnScan;
						MyReader2.Dispose();
					}
					base.Close();
				}
			}
			else if (e.KeyChar == '\r')
			{
				// Enter goes through button_search_Click, so an empty box opens the browse dialog
				// just as the SZUKAJ button does.
				button_search_Click(null, null);
			}
			else if ((int)e.KeyChar != 8 && textBox1.Text.Length >= 13 && textBox1.SelectedText.Length != 13)
			{
				// Any key other than backspace is swallowed once 13 characters are present. The
				// exception is when all 13 are selected: for example after SelectAll on
				// "5901234567890", a typed digit replaces the text.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Resets the display, runs up to three lookups, and fills the shared per-search labels
		/// from Items[0] before handing off to ShowItem.
		/// </summary>
		private void Searchitem(string code, string code2d)
		{
			// The reset runs before the BlokadaSkanera check, so a scan during a dialog still
			// blanks these labels before it is dropped.
			pictureBoxTowarTop.Visible = (pictureBoxTowarCadencier.Visible = (pictureBoxTowarCC.Visible = (pictureBoxTowarN.Visible = false)));
			try
			{
				new KeyPad().AlphaMode = false;
			}
			catch
			{
			}
			pictureBoxWydrukPolki.Visible = false;
			labelDLV.Visible = (labelOkresy.Visible = (labelLikwidacje.Visible = false));
			labelDodatkowe.Visible = (labelITM.Visible = (labelCenaZ.Visible = (labelCenaSP.Visible = false)));
			labelDLV.Text = "";
			labelLikwidacje.Text = "";
			labelCenaExtra.Text = "";
			labelCenaExtra.BackColor = labelInfo.BackColor;
			panelPromo.Visible = false;
			labelNazwa.BackColor = Color.White;
			timerKolory.Enabled = false;
			if (BlokadaSkanera)
			{
				return;
			}
			try
			{
				// Closes the soft keyboard so it does not cover the results.
				inputPanel1.Enabled = false;
			}
			catch
			{
			}
			// Refresh forces the cleared screen to paint before the lookup blocks the UI thread.
			// labelSearching gets the same treatment below.
			Refresh();
			if (Program.Demo)
			{
				// In demo mode the notice appears only when toggle was true, so it shows on every
				// second search.
				if (toggle)
				{
					new MessageBoxEx().Show("Wersja demonstracyjna programu.\nTo okno nie bedzie się pojawiac po aktywacji programu do pełnej wersji");
				}
				toggle = !toggle;
			}
			Items = new List<ClassItem>();
			okno.CursorShow();
			labelSearching.Visible = true;
			labelSearching.BringToFront();
			labelSearching.Refresh();
			// Each fallback runs only when the previous lookup returned nothing. The ITM8 lookup
			// is also gated by Parametry.SzukajPoITM8.
			Items = ClassSearch.SearchList(code);
			if (Items.Count == 0 && Parametry.SzukajPoITM8)
			{
				Items = ClassSearch.SearchITM8List(code);
			}
			if (Items.Count == 0)
			{
				Items = ClassSearch.SearchDodatkoweList(code);
			}
			okno.CursorHide();
			labelSearching.Visible = false;
			CurrentItem = 0;
			TotalItems = Items.Count;
			// Paging restarts at the first result. Next is shown only when there are at least two
			// results, and Prev stays hidden.
			buttonPrev.Visible = (buttonNext.Visible = false);
			if (TotalItems > 1)
			{
				buttonNext.Visible = true;
			}
			if (TotalItems > 0)
			{
				// Only the first result is completed with UzupelnijDodatkowe. The action handlers
				// and many labels read Items[0].
				Items[0].UzupelnijDodatkowe();
			}
			if (TotalItems > 0)
			{
				if (Parametry.BTPrinterUse)
				{
					pictureBoxWydrukPolki.Visible = true;
				}
				labelDLV.Visible = (labelOkresy.Visible = (labelLikwidacje.Visible = true));
				labelDodatkowe.Visible = (labelITM.Visible = (labelCenaZ.Visible = (labelCenaSP.Visible = true)));
			}
			if (TotalItems == 0)
			{
				// Without results, code2d is cleared so ShowItem never runs the label-price
				// comparison.
				code2d = "";
			}
			if (Parametry.PlaySound)
			{
				okno.CursorHide();
				if (Items.Count > 0)
				{
					new Common().PlaySound(Program.ApplicationPath + "\\found.wav");
				}
				else
				{
					new Common().PlaySound(Program.ApplicationPath + "\\nofound.wav");
				}
			}
			if (Parametry.ShowDetencja)
			{
				if (Items.Count > 0)
				{
					// The detencja text comes from the first result, whatever CurrentItem will be.
					labelDetencja.Text = Items[0].GetDetencja();
				}
				else
				{
					labelDetencja.Text = "";
				}
			}
			else
			{
				labelDetencja.Text = "";
			}
			if (Parametry.ShowOkresy)
			{
				if (Items.Count > 0)
				{
					// Liquidation and period texts come from Items[0]. Both are blanked when
					// nothing was found.
					labelLikwidacje.Text = Items[0].GetOkresyLikwidacji();
					labelOkresy.Text = Items[0].GetOkresy();
				}
				else
				{
					labelOkresy.Text = "";
					labelLikwidacje.Text = "";
				}
			}
			ShowItem(0, code2d);
		}

		/// <summary>
		/// Shows result nr when there are several results, or the single result otherwise, and sets
		/// the action buttons. Prices, promo, DLV, colours and icons are read from Items[0] in both
		/// branches.
		/// </summary>
		private void ShowItem(int nr, string code2d)
		{
			labelNazwa.BackColor = Color.White;
			labelITM.ForeColor = Color.Black;
			if (Items.Count > 0)
			{
				buttonEtykieta.Visible = true;
				buttonIlosci.Visible = true;
				buttonStrata.Visible = true;
				buttonDodajPrzecene.Visible = true;
				buttonNaklejka.Visible = true;
				buttonKompletuj.Visible = true;
				pictureBoxWydrukPolki.Visible = true;
				if (!Parametry.ZezwalajIlosci)
				{
					buttonIlosci.Visible = false;
				}
				// The ETYKIETA button turns red when labels for this EAN are already queued, and
				// green otherwise.
				if (new Common().IleEtykietEan(Items[nr].EAN) > 0)
				{
					buttonEtykieta.ForeColor = Color.Red;
				}
				else
				{
					buttonEtykieta.ForeColor = Color.Green;
				}
				// The DLV line appears only for a positive value. Zarzad is always appended after
				// a carriage return.
				labelDLV.Text = ((Items[0].DLV > 0) ? ("DLV:" + Items[0].DLV) : "");
				labelDLV.Text = labelDLV.Text + "\r" + Items[0].Zarzad;
				buttonEtykieta.Refresh();
				string text = "";
				// With several results, text fields and prices follow Items[nr] so paging changes
				// them. The promo check still uses Items[0].
				if (Items.Count > 1)
				{
					text = text + Items[nr].EAN + "   " + ((Items[nr].aktywny.ToUpper() == "TAK") ? "T" : "N") + "   " + Items[nr].nom + "\n";
					text = text + Items[nr].dostawca + "\n";
					text += "\n";
					// Every U+0080 character is removed from the name before it is shown. The
					// insert methods strip it the same way.
					labelNazwa.Text = Items[nr].Nazwa.Replace('\u0080'.ToString(), "");
					if (Program.JestPlanogramSklepu)
					{
						// With a store planogram loaded, names of items outside it are shown in
						// red.
						labelNazwa.ForeColor = (Items[nr].WPlanogramie ? Color.Black : Color.Red);
					}
					else
					{
						labelNazwa.ForeColor = Color.Black;
					}
					text = text + Items[nr].Marka + ((Items[nr].Kaucja > 0m) ? ("      +kaucja:" + Items[nr].Kaucja.ToString("0.00")) : "") + "\n";
					text += "\n";
					labelCenaZ.Text = "CZ:" + Items[nr].CenaZakupu.ToString("0.00") + "  VAT:" + Items[nr].vat + "%";
					text = text + "Stan:" + Items[nr].StanMag.ToString("0.##") + "\n";
					if (Program.JestInwentaryzacja)
					{
						// The format "+0.##;-0.##;0" gives the sign explicitly: 2.5 shows as
						// "+2.5", -1 as "-1" and 0 as "0".
						text = text + "I:" + Items[nr].StanNowe.ToString("0.##") + "  R:" + Items[nr].Roznica.ToString("+0.##;-0.##;0") + "\n";
					}
					else
					{
						text += "\n";
					}
					text = text + "Rot:" + Items[nr].Rotacja.ToString("0.##") + Items[nr].RotacjaSiecString + Items[nr].Zapas + "\n";
					text = text + "COLI:" + Items[nr].COLI + "\n";
					text += ((Items[nr].Priorytet == 1) ? "PRIO\n" : "");
					text = text + Items[nr].CenaZaJM_Napis + "\n";
					labelITM.Text = "ITM8:" + Items[nr].ITM8;
					// An eight-character ITM8 that starts with "6" is shown in red. An EAN2
					// further down overrides this colour with blue.
					if (Items[nr].ITM8.Length == 8 && Items[nr].ITM8.Substring(0, 1) == "6")
					{
						labelITM.ForeColor = Color.Red;
					}
					else
					{
						labelITM.ForeColor = Color.Black;
					}
					labelInfo.Text = text;
					labelCenaSP.Text = "CS:" + Items[nr].CenaSprzedazy.ToString("0.00");
					ClassItemPromo classItemPromo = ClassSearch.CheckPromo(Items[0].EAN, Items[0].ITM8);
					new Common().PokazCenyPromocyjne(labelPromData, labelProm, labelProm2, classItemPromo, Items[0]);
					// When a promotion applies, labelDetencja is hidden so panelPromo, placed in
					// the same spot in Load, is not covered.
					if (classItemPromo.IsPromo)
					{
						labelDetencja.Visible = false;
					}
				}
				else
				{
					text = text + Items[0].EAN + "   " + ((Items[0].aktywny.ToUpper() == "TAK") ? "T" : "N") + "   " + Items[0].nom + "\n";
					text = text + Items[0].dostawca + "\n";
					text += "\n";
					labelNazwa.Text = Items[nr].Nazwa.Replace('\u0080'.ToString(), "");
					if (Program.JestPlanogramSklepu)
					{
						labelNazwa.ForeColor = (Items[nr].WPlanogramie ? Color.Black : Color.Red);
					}
					else
					{
						labelNazwa.ForeColor = Color.Black;
					}
					text = text + Items[0].Marka + ((Items[nr].Kaucja > 0m) ? ("      +kaucja:" + Items[nr].Kaucja.ToString("0.00")) : "") + "\n";
					text += "\n";
					labelCenaZ.Text = "CZ:" + Items[0].CenaZakupu.ToString("0.00") + "  VAT:" + Items[0].vat + "%";
					text = text + "Stan:" + Items[nr].StanMag.ToString("0.##") + "\n";
					if (Program.JestInwentaryzacja)
					{
						text = text + "I:" + Items[nr].StanNowe.ToString("0.##") + "  R:" + Items[nr].Roznica.ToString("+0.##;-0.##;0") + "\n";
					}
					else
					{
						text += "\n";
					}
					text = text + "Rot:" + Items[0].Rotacja.ToString("0.##") + Items[0].RotacjaSiecString + Items[0].Zapas + "\n";
					text = text + "COLI:" + Items[0].COLI + "\n";
					text += ((Items[0].Priorytet == 1) ? "PRIO\n" : "");
					text = text + Items[0].CenaZaJM_Napis + "\n";
					labelITM.Text = "ITM8:" + Items[0].ITM8;
					if (Items[0].ITM8.Length == 8 && Items[0].ITM8.Substring(0, 1) == "6")
					{
						labelITM.ForeColor = Color.Red;
					}
					else
					{
						labelITM.ForeColor = Color.Black;
					}
					// The dynamic margin is appended only in the single-result branch, and only
					// when it is non-zero.
					if (Items[0].MarzaDynamiczna != 0m)
					{
						labelCenaZ.Text = labelCenaZ.Text + "  M:" + Items[0].MarzaDynamiczna.ToString("0.00") + "%";
					}
					labelInfo.Text = text;
					labelCenaSP.Text = "CS:" + Items[0].CenaSprzedazy.ToString("0.00");
					ClassItemPromo classItemPromo2 = ClassSearch.CheckPromo(Items[0].EAN, Items[0].ITM8);
					new Common().PokazCenyPromocyjne(labelPromData, labelProm, labelProm2, classItemPromo2, Items[0]);
					if (classItemPromo2.IsPromo)
					{
						labelDetencja.Visible = false;
					}
				}
				labelDodatkowe.Text = Items[0].InfoDodatkowe;
				// Kolor is an ARGB integer. Only pure black switches the text to white so it stays
				// readable.
				labelDodatkowe.BackColor = Color.FromArgb(Items[0].Kolor);
				if (Items[0].Kolor == Color.Black.ToArgb())
				{
					labelDodatkowe.ForeColor = Color.White;
				}
				else
				{
					labelDodatkowe.ForeColor = Color.Black;
				}
				// Shows the quantity already queued for restocking as "KOM n", or the default
				// caption when it is zero.
				buttonKompletuj.Text = ((Items[0].IloscKompletacja > 0) ? ("KOM " + Items[0].IloscKompletacja) : "KOMPLETUJ");
				if (Items[0].Found)
				{
					// The list icons are set only for items marked Found. Otherwise they stay
					// hidden from Searchitem's reset.
					pictureBoxTowarCadencier.Visible = Items[0].IsListaCadencier;
					pictureBoxTowarTop.Visible = Items[0].IsListaTop;
					pictureBoxTowarN.Visible = Items[0].IsListaNowosci;
					if (Parametry.ShowCieszyCenka)
					{
						// Method "I" shows the CC icon. Any other method shows the same flag as an
						// orange name background instead.
						if (Parametry.ShowCieszyCenkaMethod == "I")
						{
							pictureBoxTowarCC.Visible = Items[0].IsCieszyCenka;
						}
						else if (Items[0].IsCieszyCenka)
						{
							labelNazwa.BackColor = Program.OrangeTFT;
						}
					}
				}
				// The queue is rebuilt empty on every display, so the flashing timer stays off
				// after this check.
				Kolory = new Queue<string>();
				if (Kolory.Count > 1)
				{
					timerKolory.Enabled = true;
				}
				// A second EAN is appended after the ITM8 and the line turns blue.
				if (Items[0].EAN2 != "")
				{
					labelITM.Text = labelITM.Text + "          " + Items[0].EAN2;
					labelITM.ForeColor = Color.Blue;
				}
				if (Parametry.ShowFace)
				{
					labelFaceInfo.Text = Items[0].FaceInfo;
				}
				// The box is cleared and focused for the next code. When the window has a fixed
				// code, it is written back into the box at the end of this method.
				textBox1.Text = "";
				textBox1.Focus();
				// A DataMatrix payload carries a label price in its second ';' field, which is
				// compared with the stored sale price.
				if (code2d != "")
				{
					decimal cenaSprzedazy = Items[0].CenaSprzedazy;
					decimal cenaEtykieta = 0m;
					try
					{
						// The first parse uses the current culture. The retry replaces dots with
						// commas, so "12.99" becomes 12,99 under a comma culture. If both parses
						// fail, the sale price is used, so no warning appears.
						cenaEtykieta = decimal.Parse(code2d.Split(';')[1]);
					}
					catch
					{
						try
						{
							cenaEtykieta = decimal.Parse(code2d.Split(';')[1].Replace(".", ","));
						}
						catch
						{
							cenaEtykieta = cenaSprzedazy;
						}
					}
					// The warning shows only when the prices differ. Yes triggers a shelf-label
					// print only when the Bluetooth printer is enabled; otherwise the dialog
					// carries no print question.
					if (cenaSprzedazy != cenaEtykieta && new MessageBoxEx().Show("Cena sprzedaży z kartoteki jest inna niż cena na etykiecie.\r\n\r\nCena sprzedaży: " + cenaSprzedazy.ToString("0.00") + "\r\nCena na etykiecie: " + cenaEtykieta.ToString("0.00") + "\r\n" + ((Parametry.BTPrinterUse) ? "Czy wydrukować teraz etykietę na półkę?" : ""), "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes && Parametry.BTPrinterUse)
					{
						pictureBoxWydrukPolki_Click(null, null);
					}
				}
			}
			else
			{
				// Nothing found: every action button is hidden and the info area shows "Nieznany
				// towar". The text stays selected so a typed correction replaces it.
				buttonEtykieta.Visible = false;
				buttonStrata.Visible = false;
				buttonDodajPrzecene.Visible = false;
				buttonNaklejka.Visible = false;
				buttonIlosci.Visible = false;
				buttonKompletuj.Visible = false;
				labelInfo.Text = "Nieznany towar";
				labelCenaSP.Text = (labelCenaZ.Text = "");
				labelNazwa.Text = "";
				labelDodatkowe.Text = "";
				labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
				labelDodatkowe.ForeColor = Color.Black;
				labelDodatkowe.ForeColor = Color.Black;
				labelITM.Text = "";
				labelFaceInfo.Text = "";
				panelPromo.Visible = false;
				pictureBoxWydrukPolki.Visible = false;
				textBox1.Focus();
				textBox1.SelectAll();
			}
			if (InitialCode != "")
			{
				textBox1.Text = InitialCode;
			}
		}

		/// <summary>
		/// Steps forward one result and keeps the arrows in step. For example, with TotalItems 3,
		/// moving from 0 to 1 keeps Next visible, and moving from 1 to 2 hides it. Prev is always
		/// shown after moving.
		/// </summary>
		private void buttonNext_Click(object sender, EventArgs e)
		{
			if (CurrentItem < TotalItems - 1)
			{
				CurrentItem++;
				if (CurrentItem < TotalItems - 1)
				{
					buttonNext.Visible = true;
				}
				else
				{
					buttonNext.Visible = false;
				}
				buttonPrev.Visible = true;
				ShowItem(CurrentItem, "");
			}
			else
			{
				buttonNext.Visible = false;
			}
		}

		/// <summary>
		/// The mirror of Next. Reaching index 0 hides Prev, and Next is always shown after moving
		/// back.
		/// </summary>
		private void buttonPrev_Click(object sender, EventArgs e)
		{
			if (CurrentItem > 0)
			{
				CurrentItem--;
				if (CurrentItem > 0)
				{
					buttonPrev.Visible = true;
				}
				else
				{
					buttonPrev.Visible = false;
				}
				buttonNext.Visible = true;
				ShowItem(CurrentItem, "");
			}
			else
			{
				buttonPrev.Visible = false;
			}
		}

		/// <summary>
		/// Queues a price label for Items[0] after an optional quantity prompt and a label-type
		/// choice. The scanner is blocked while the dialogs are open.
		/// </summary>
		private void buttonEtykieta_Click(object sender, EventArgs e)
		{
			if (Items == null || Items.Count == 0)
			{
				return;
			}
			// The label-type list is loaded once per program run from rodzajeetykiet.txt. If
			// reading fails, a default three-row table is created and written back with its schema
			// so later reads succeed.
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
					Program.ListaRodzajeEtykiet.Rows.Add("Zwykła");
					Program.ListaRodzajeEtykiet.Rows.Add("Promocyjna");
					Program.ListaRodzajeEtykiet.Rows.Add("Bocian");
					Program.ListaRodzajeEtykiet.WriteXml(Program.ApplicationPath + "\\rodzajeetykiet.txt", XmlWriteMode.WriteSchema);
				}
			}
			int ileEtykiet = new Common().IleEtykietEan(Items[0].EAN);
			// When labels for this EAN are already queued, the user must confirm before another is
			// added. Answering No ends here and adds nothing.
			if (ileEtykiet > 0 && new MessageBoxEx().Show("Liczba etykiet:" + ileEtykiet + "\nEtykieta z tym EAN jest już na liście.\nCzy dodać kolejną etykietę?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
			{
				textBox1.Focus();
				textBox1.SelectAll();
				return;
			}
			BlokadaSkanera = true;
			int ilosc = 0;
			if (Parametry.PodawajIloscEtykiet)
			{
				InputBox inputBox = new InputBox("Podaj ilość etykiet", "1", password: false);
				inputBox.NumericOnly = true;
				inputBox.ZeZnakiem = true;
				if (inputBox.ShowDialog() != DialogResult.OK)
				{
					BlokadaSkanera = false;
					textBox1.Focus();
					textBox1.SelectAll();
					return;
				}
				try
				{
					// The entered quantity is truncated to an integer, so "2,7" gives 2. A parse
					// failure shows the exception text and adds nothing.
					ilosc = (int)decimal.Parse(inputBox.textBox1.Text);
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
			WyborLista wyborLista = new WyborLista(Program.ListaRodzajeEtykiet, "Rodzaj etykiety");
			if (wyborLista.ShowDialog() != DialogResult.OK)
			{
				BlokadaSkanera = false;
				textBox1.Focus();
				textBox1.SelectAll();
				return;
			}
			BlokadaSkanera = false;
			string rodzaj = wyborLista.Nazwa;
			labelSearching.Text = "Dodaję etykietę...";
			labelSearching.Visible = true;
			labelSearching.Refresh();
			DodajEtykiete(Items[0], rodzaj, ilosc);
			// The pause keeps the status message on screen long enough to be read.
			Thread.Sleep(400);
			labelSearching.Visible = false;
			labelSearching.Text = "Wyszukiwanie...";
			textBox1.Focus();
			textBox1.SelectAll();
		}

		/// <summary>
		/// Inserts one label row with IdDok -1 and zeroed coli fields. It returns true only when
		/// the insert succeeds, and any database error just makes it return false.
		/// </summary>
		internal bool DodajEtykiete(ClassItem Item, string rodzaj, int ilosc)
		{
			bool result = false;
			SQLiteCommand sQLiteCommand = new SQLiteCommand("", Program.SqlConnZamowienia);
			sQLiteCommand.CommandText = "INSERT INTO etykiety(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj)";
			sQLiteCommand.Parameters.AddWithValue("@IdDok", -1);
			sQLiteCommand.Parameters.AddWithValue("@ean", Item.EAN);
			sQLiteCommand.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
			sQLiteCommand.Parameters.AddWithValue("@ilecoli", 0);
			sQLiteCommand.Parameters.AddWithValue("@ilewcoli", 0);
			sQLiteCommand.Parameters.AddWithValue("@ilosc", ilosc);
			sQLiteCommand.Parameters.AddWithValue("@minilosc", 0);
			sQLiteCommand.Parameters.AddWithValue("@itmdostawy", Item.ITM8);
			sQLiteCommand.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
			sQLiteCommand.Parameters.AddWithValue("@rodzaj", rodzaj);
			try
			{
				sQLiteCommand.ExecuteNonQuery();
				result = true;
			}
			catch
			{
			}
			sQLiteCommand.Dispose();
			return result;
		}

		/// <summary>
		/// Opens the extra-data editor for Items[0] with the scanner blocked. On OK, labelDodatkowe
		/// is redrawn from the edited text and the item's Kolor.
		/// </summary>
		private void DodajDodatkowe(object sender, EventArgs e)
		{
			if (Items == null || Items.Count == 0)
			{
				textBox1.SelectAll();
				textBox1.Focus();
				return;
			}
			BlokadaSkanera = true;
			InputBoxDodatkowe inputBoxDodatkowe = new InputBoxDodatkowe(Items[0]);
			if (inputBoxDodatkowe.ShowDialog() == DialogResult.OK)
			{
				labelDodatkowe.Text = inputBoxDodatkowe.Item.InfoDodatkowe;
				labelDodatkowe.BackColor = Color.FromArgb(Items[0].Kolor);
				if (Items[0].Kolor == Color.Black.ToArgb())
				{
					labelDodatkowe.ForeColor = Color.White;
				}
				else
				{
					labelDodatkowe.ForeColor = Color.Black;
				}
			}
			BlokadaSkanera = false;
			textBox1.SelectAll();
			textBox1.Focus();
		}

		/// <summary>
		/// Inserts a loss row with the name unchanged and without operator, date or purchase price.
		/// The result is false on any database error.
		/// </summary>
		internal bool DodajStrate(ClassItem Item, decimal _ilosc, string _rodzaj)
		{
			bool result = false;
			SQLiteCommand sQLiteCommand = new SQLiteCommand("", Program.SqlConnZamowienia);
			sQLiteCommand.CommandText = "INSERT INTO straty(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj)";
			sQLiteCommand.Parameters.AddWithValue("@IdDok", -1);
			sQLiteCommand.Parameters.AddWithValue("@ean", Item.EAN);
			sQLiteCommand.Parameters.AddWithValue("@nazwa", Item.Nazwa);
			sQLiteCommand.Parameters.AddWithValue("@ilecoli", 0);
			sQLiteCommand.Parameters.AddWithValue("@ilewcoli", 0);
			sQLiteCommand.Parameters.AddWithValue("@ilosc", _ilosc);
			sQLiteCommand.Parameters.AddWithValue("@minilosc", 0);
			sQLiteCommand.Parameters.AddWithValue("@itmdostawy", Item.ITM8);
			sQLiteCommand.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
			sQLiteCommand.Parameters.AddWithValue("@rodzaj", _rodzaj);
			try
			{
				sQLiteCommand.ExecuteNonQuery();
				result = true;
			}
			catch
			{
			}
			sQLiteCommand.Dispose();
			return result;
		}

		/// <summary>
		/// Records a loss with operator, brand, timestamp and purchase price. Like the other
		/// inserts, it reports failure only through its return value.
		/// </summary>
		internal bool DodajStrate(ClassItem Item, decimal _ilosc, string _rodzaj, string oper, string marka, decimal _czakup)
		{
			bool result = false;
			SQLiteCommand sQLiteCommand = new SQLiteCommand("", Program.SqlConnZamowienia);
			sQLiteCommand.CommandText = "INSERT INTO straty(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj,operator,marka,data,czakup) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj,@operator,@marka,@data,@czakup)";
			sQLiteCommand.Parameters.AddWithValue("@IdDok", -1);
			// With StratyZapiszPriorytetowy off and a non-empty EAN2, the row stores EAN2. In
			// every other case it stores the main EAN.
			sQLiteCommand.Parameters.AddWithValue("@ean", (!Parametry.StratyZapiszPriorytetowy) ? ((!(Item.EAN2 != "")) ? Item.EAN : Item.EAN2) : Item.EAN);
			sQLiteCommand.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
			sQLiteCommand.Parameters.AddWithValue("@ilecoli", 0);
			sQLiteCommand.Parameters.AddWithValue("@ilewcoli", 0);
			sQLiteCommand.Parameters.AddWithValue("@ilosc", _ilosc);
			sQLiteCommand.Parameters.AddWithValue("@minilosc", 0);
			sQLiteCommand.Parameters.AddWithValue("@itmdostawy", Item.ITM8);
			sQLiteCommand.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
			sQLiteCommand.Parameters.AddWithValue("@rodzaj", _rodzaj);
			sQLiteCommand.Parameters.AddWithValue("@operator", oper);
			sQLiteCommand.Parameters.AddWithValue("@marka", marka);
			sQLiteCommand.Parameters.AddWithValue("@data", DateTime.Now);
			sQLiteCommand.Parameters.AddWithValue("@czakup", Item.CenaZakupu);
			try
			{
				sQLiteCommand.ExecuteNonQuery();
				result = true;
			}
			catch
			{
			}
			sQLiteCommand.Dispose();
			return result;
		}

		/// <summary>
		/// Inserts a markdown row. The expiry date column is written only when UseDataWaznosci is
		/// set, and only its date part is kept.
		/// </summary>
		internal bool DodajPrzecene(ClassItem Item, string oper, decimal nowacena, DateTime datawaznosci, bool UseDataWaznosci, decimal ilosc, string przyczyna)
		{
			bool result = false;
			SQLiteCommand sQLiteCommand = new SQLiteCommand("", Program.SqlConnZamowienia);
			// There are two statements so that the data_waznosci column is left out when no expiry
			// date applies. The matching parameter is added further down only in that case.
			if (UseDataWaznosci)
			{
				sQLiteCommand.CommandText = "INSERT INTO przeceny(IdDok,ean,nazwa,ilosc,cenas,cenasprz,data_waznosci,marka,operator,data,stan,itm8,przyczyna) VALUES (@IdDok,@ean,@nazwa,@ilosc,@cenas,@cenasprz,@data_waznosci,@marka,@operator,@data,@stan,@itm8,@przyczyna)";
			}
			else
			{
				sQLiteCommand.CommandText = "INSERT INTO przeceny(IdDok,ean,nazwa,ilosc,cenas,cenasprz,marka,operator,data,stan,itm8,przyczyna) VALUES (@IdDok,@ean,@nazwa,@ilosc,@cenas,@cenasprz,@marka,@operator,@data,@stan,@itm8,@przyczyna)";
			}
			sQLiteCommand.Parameters.AddWithValue("@IdDok", -1);
			sQLiteCommand.Parameters.AddWithValue("@ean", Item.EAN);
			sQLiteCommand.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
			sQLiteCommand.Parameters.AddWithValue("@ilosc", ilosc);
			sQLiteCommand.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
			sQLiteCommand.Parameters.AddWithValue("@itm8", Item.ITM8);
			sQLiteCommand.Parameters.AddWithValue("@cenasprz", nowacena);
			sQLiteCommand.Parameters.AddWithValue("@operator", oper);
			sQLiteCommand.Parameters.AddWithValue("@marka", Item.Marka);
			sQLiteCommand.Parameters.AddWithValue("@stan", Item.StanMag);
			sQLiteCommand.Parameters.AddWithValue("@data", DateTime.Now);
			sQLiteCommand.Parameters.AddWithValue("@przyczyna", przyczyna);
			if (UseDataWaznosci)
			{
				sQLiteCommand.Parameters.AddWithValue("@data_waznosci", datawaznosci.Date);
			}
			try
			{
				sQLiteCommand.ExecuteNonQuery();
				result = true;
			}
			catch
			{
			}
			sQLiteCommand.Dispose();
			return result;
		}

		/// <summary>
		/// Records a loss for Items[0]: quantity, then reason, then insert. Each cancel or error
		/// clears BlokadaSkanera.
		/// </summary>
		private void buttonStrata_Click(object sender, EventArgs e)
		{
			if (Items == null || Items.Count == 0)
			{
				textBox1.SelectAll();
				textBox1.Focus();
				return;
			}
			// The loss-reason list is loaded once from powodystrat.txt, or rebuilt with three
			// defaults and saved when that file cannot be read.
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
					Program.ListaPowodStrat.Rows.Add("Uszkodzone");
					Program.ListaPowodStrat.Rows.Add("Przeterminowane");
					Program.ListaPowodStrat.Rows.Add("Inne");
					Program.ListaPowodStrat.WriteXml(Program.ApplicationPath + "\\powodystrat.txt", XmlWriteMode.WriteSchema);
				}
			}
			BlokadaSkanera = true;
			// The dialog caption uses at most the first 20 characters of the name.
			string nazwa = ((Items[0].Nazwa.Length <= 20) ? Items[0].Nazwa : Items[0].Nazwa.Substring(0, 20));
			string info = nazwa + " Cz=" + Items[0].CenaZakupu.ToString("0.00") + "    Cs=" + Items[0].CenaSprzedazy.ToString("0.00");
			string defaultValue = "1";
			// For weighed items the quantity encoded in the EAN is offered as the default, written
			// with a dot, for example 0.75. Otherwise the default is 1.
			if (Parametry.ZmiennowagoweGetIlosc && Items[0].IloscZEAN > 0m)
			{
				defaultValue = Items[0].IloscZEAN.ToString().Replace(",", ".");
			}
			InputBoxStraty inputBoxStraty = new InputBoxStraty("Podaj ilość:", defaultValue, false, true);
			inputBoxStraty.Item = Items[0];
			inputBoxStraty.labelInfo.Text = info;
			if (inputBoxStraty.ShowDialog() != DialogResult.OK)
			{
				textBox1.SelectAll();
				textBox1.Focus();
				BlokadaSkanera = false;
				return;
			}
			if (inputBoxStraty.textBox1.Text == "")
			{
				textBox1.SelectAll();
				textBox1.Focus();
				BlokadaSkanera = false;
				return;
			}
			// The culture parse is tried first, then a dot-to-comma retry. A value that fails both
			// stays 0 and is rejected by the check below.
			decimal ilosc = 0m;
			try
			{
				ilosc = Convert.ToDecimal(inputBoxStraty.textBox1.Text);
			}
			catch
			{
				try
				{
					ilosc = Convert.ToDecimal(inputBoxStraty.textBox1.Text.Replace(".", ","));
				}
				catch
				{
				}
			}
			try
			{
				// Zero, negative or unparsed quantities all lead to the same error message and
				// nothing is stored.
				if (ilosc <= 0m)
				{
					throw new Exception();
				}
			}
			catch
			{
				new MessageBoxEx().Show("Nieprawidłowa ilość");
				BlokadaSkanera = false;
				textBox1.SelectAll();
				textBox1.Focus();
				return;
			}
			// A reason must be chosen. Cancelling here lifts the scanner block and stores nothing.
			WyborLista wyborLista = new WyborLista(Program.ListaPowodStrat, "Powód straty");
			if (wyborLista.ShowDialog() != DialogResult.OK)
			{
				BlokadaSkanera = false;
				return;
			}
			string rodzaj = wyborLista.Nazwa;
			BlokadaSkanera = false;
			labelSearching.Text = "Dodaję stratę...";
			labelSearching.Visible = true;
			labelSearching.Refresh();
			DodajStrate(Items[0], ilosc, rodzaj, Program.Uzytkownik.Nazwa, Items[0].Marka, Items[0].cenaZakupu);
			Thread.Sleep(400);
			labelSearching.Visible = false;
			labelSearching.Text = "Wyszukiwanie...";
			textBox1.SelectAll();
			textBox1.Focus();
		}

		/// <summary>
		/// Opens the search dialog, seeded with the current result's nom when there is one. The
		/// chosen item replaces Items as a single result, and the shared labels are filled much as
		/// Searchitem does.
		/// </summary>
		private void buttonWyszukiwanie_Click(object sender, EventArgs e)
		{
			BlokadaSkanera = true;
			string szukaj = "";
			try
			{
				// With no results, the index fails and the seed stays empty.
				szukaj = Items[CurrentItem].nom;
			}
			catch
			{
			}
			// The old results are kept until a new item is chosen, so Cancel leaves the shown
			// item and its actions working.
			try
			{
				Wyszukiwanie wyszukiwanie = new Wyszukiwanie(szukaj);
				if (wyszukiwanie.ShowDialog() != DialogResult.OK)
				{
					BlokadaSkanera = false;
					textBox1.Focus();
					return;
				}
				// Items is replaced only after OK, which is why Cancel leaves the previous results
				// in place.
				Items = new List<ClassItem>();
				Items.Add(wyszukiwanie.Item);
			}
			catch (Exception ex)
			{
				BlokadaSkanera = false;
				new MessageBoxEx().Show(ex.Message);
				return;
			}
			BlokadaSkanera = false;
			CurrentItem = 0;
			TotalItems = Items.Count;
			buttonPrev.Visible = (buttonNext.Visible = false);
			if (TotalItems > 1)
			{
				buttonNext.Visible = true;
			}
			if (TotalItems > 0)
			{
				Items[0].UzupelnijDodatkowe();
			}
			pictureBoxWydrukPolki.Visible = true;
			if (Parametry.ShowDetencja)
			{
				if (Items.Count > 0)
				{
					labelDetencja.Text = Items[0].GetDetencja();
				}
				else
				{
					labelDetencja.Text = "";
				}
			}
			else
			{
				labelDetencja.Text = "";
			}
			if (Parametry.ShowOkresy)
			{
				if (Items.Count > 0)
				{
					labelOkresy.Text = Items[0].GetOkresy();
				}
				else
				{
					labelOkresy.Text = "";
				}
			}
			ShowItem(0, "");
		}

		/// <summary>
		/// Adds a restock quantity for Items[0], limited to the stock on hand. Any exception,
		/// including an empty result list, ends in a message box followed by the usual status
		/// reset.
		/// </summary>
		private void buttonKompletuj_Click(object sender, EventArgs e)
		{
			try
			{
				if (Items[0] == null || !Items[0].Found)
				{
					return;
				}
				BlokadaSkanera = true;
				InputBox inputBox = new InputBox("Uzupełnienie towaru\n" + Items[0].Nazwa.Replace('\u0080'.ToString(), "") + "\n\nDostępna ilość:" + Items[0].StanMag.ToString("0.##"), "", password: false);
				// Passing StanMag with SprawdzajPrzekroczenieStanu set lets the input box check
				// the entry against the available stock.
				inputBox.StanMag = Items[0].StanMag;
				inputBox.SprawdzajPrzekroczenieStanu = true;
				inputBox.NumericOnly = true;
				inputBox.ZeZnakiem = true;
				if (inputBox.ShowDialog() != DialogResult.OK)
				{
					BlokadaSkanera = false;
					textBox1.Focus();
					textBox1.SelectAll();
					return;
				}
				int ilosc = 0;
				try
				{
					// The entered quantity is truncated to an integer before it is added.
					ilosc = (int)decimal.Parse(inputBox.textBox1.Text);
				}
				catch (Exception ex)
				{
					new MessageBoxEx().Show(ex.Message);
					BlokadaSkanera = false;
					textBox1.Focus();
					textBox1.SelectAll();
					return;
				}
				BlokadaSkanera = false;
				labelSearching.Text = "Dodaję do kompletacji...";
				labelSearching.Visible = true;
				labelSearching.Refresh();
				new Common().DodajUzupelnienie(Items[0], ilosc);
				// The caption is refreshed from IloscKompletacja after DodajUzupelnienie, so it
				// shows the updated queued total.
				buttonKompletuj.Text = ((Items[0].IloscKompletacja > 0) ? ("KOM " + Items[0].IloscKompletacja) : "KOMPLETUJ");
			}
			catch (Exception ex2)
			{
				new MessageBoxEx().Show(ex2.Message);
			}
			Thread.Sleep(400);
			labelSearching.Visible = false;
			labelSearching.Text = "Wyszukiwanie...";
			textBox1.Focus();
			textBox1.SelectAll();
		}

		/// <summary>
		/// Records a markdown for Items[0]: new price and quantity, an optional reason, and an
		/// optional sticker print before the insert.
		/// </summary>
		private void buttonDodajPrzecene_Click(object sender, EventArgs e)
		{
			if (Items == null || Items.Count == 0)
			{
				textBox1.SelectAll();
				textBox1.Focus();
				return;
			}
			// The markdown-reason list is loaded once from przyczynyprzecen.txt, or rebuilt with
			// five defaults and saved when that file cannot be read.
			if (Program.ListaPrzyczynPrzeceny == null)
			{
				try
				{
					Program.ListaPrzyczynPrzeceny = new DataTable();
					Program.ListaPrzyczynPrzeceny.ReadXml(Program.ApplicationPath + "\\przyczynyprzecen.txt");
				}
				catch
				{
					Program.ListaPrzyczynPrzeceny = new DataTable();
					Program.ListaPrzyczynPrzeceny.TableName = "PrzyczynyPrzecen";
					Program.ListaPrzyczynPrzeceny.Columns.Add("nazwa", typeof(string));
					Program.ListaPrzyczynPrzeceny.Rows.Add("Bliski koniec terminu przydatności");
					Program.ListaPrzyczynPrzeceny.Rows.Add("Końcówka serii");
					Program.ListaPrzyczynPrzeceny.Rows.Add("Promocja");
					Program.ListaPrzyczynPrzeceny.Rows.Add("Przecena zwykła");
					Program.ListaPrzyczynPrzeceny.Rows.Add("Przecena na krótkich kodach");
					Program.ListaPrzyczynPrzeceny.WriteXml(Program.ApplicationPath + "\\przyczynyprzecen.txt", XmlWriteMode.WriteSchema);
				}
			}
			BlokadaSkanera = true;
			string nazwa = ((Items[0].Nazwa.Length <= 20) ? Items[0].Nazwa : Items[0].Nazwa.Substring(0, 20));
			InputBoxPrzeceny inputBoxPrzeceny = new InputBoxPrzeceny("Nowa cena:", "", zeZnakiem: true, Items[0]);
			inputBoxPrzeceny.labelInfo.Text = nazwa + "\nCs=" + Items[0].CenaSprzedazy.ToString("0.00") + " Stan=" + Items[0].StanMag.ToString("0.00");
			if (inputBoxPrzeceny.ShowDialog() != DialogResult.OK)
			{
				textBox1.SelectAll();
				textBox1.Focus();
				BlokadaSkanera = false;
				return;
			}
			if (inputBoxPrzeceny.textBox1.Text == "")
			{
				textBox1.SelectAll();
				textBox1.Focus();
				BlokadaSkanera = false;
				return;
			}
			string text = "";
			// A reason is asked for only when ZapisujPrzyczynePrzeceny is set. Otherwise an empty
			// reason is stored.
			if (Parametry.ZapisujPrzyczynePrzeceny)
			{
				WyborLista wyborLista = new WyborLista(Program.ListaPrzyczynPrzeceny, "Powód przeceny");
				if (wyborLista.ShowDialog() != DialogResult.OK)
				{
					BlokadaSkanera = false;
					return;
				}
				text = wyborLista.Nazwa;
			}
			// When the sticker box is ticked, the print dialog opens before the row is inserted,
			// with the quantity truncated to an integer.
			if (inputBoxPrzeceny.checkBoxNaklejka.Checked)
			{
				PrzecenaWydruk przecenaWydruk = new PrzecenaWydruk(Items[0], text, (int)inputBoxPrzeceny.NowaIlosc, inputBoxPrzeceny.NowaCena, Items[0].CenaSprzedazy, inputBoxPrzeceny.dateTimePicker2.Value, "PRZECENA");
				przecenaWydruk.ShowDialog();
			}
			labelSearching.Text = "Dodaję przecenę...";
			labelSearching.Visible = true;
			labelSearching.Refresh();
			// The expiry date is stored only when its checkbox is ticked. DodajPrzecene picks the
			// matching statement from that flag.
			DodajPrzecene(Items[0], Program.Uzytkownik.Nazwa, inputBoxPrzeceny.NowaCena, inputBoxPrzeceny.dateTimePicker2.Value, inputBoxPrzeceny.checkBoxDataWaznosci.Checked, inputBoxPrzeceny.NowaIlosc, text);
			BlokadaSkanera = false;
			Thread.Sleep(400);
			labelSearching.Visible = false;
			labelSearching.Text = "Wyszukiwanie...";
			textBox1.SelectAll();
			textBox1.Focus();
		}

		/// <summary>
		/// Chooses the shelf-label type for Items[0] from its promotion, automatically or by asking
		/// the user, and sends it to PrintPolka.
		/// </summary>
		private void pictureBoxWydrukPolki_Click(object sender, EventArgs e)
		{
			if (Items == null || Items.Count == 0)
			{
				return;
			}
			ClassItemPromo classItemPromo = ClassSearch.CheckPromo(Items[0].EAN, Items[0].ITM8);
			enumRodzajEtykiety rodzajEtykiety = enumRodzajEtykiety.Standardowa;
			if (classItemPromo.IsPromo)
			{
				// In automatic mode a promo label is chosen only while today lies within the promo
				// dates and the sale price equals the promo price. For example, old 9.99 and promo
				// 7.99 gives Promocyjna, while old 7.99 and promo 7.99 gives PromocyjnaTaSamaCena.
				if (Parametry.PolkiAutoWyborPromo)
				{
					if (classItemPromo.IsPromo && DateTime.Now.Date >= classItemPromo.data_start && DateTime.Now.Date <= classItemPromo.data_end)
					{
						if (Items[0].CenaSprzedazy == classItemPromo.promocyjna)
						{
							if (classItemPromo.stara > classItemPromo.promocyjna)
							{
								rodzajEtykiety = enumRodzajEtykiety.Promocyjna;
							}
							if (classItemPromo.promocyjna >= classItemPromo.stara)
							{
								rodzajEtykiety = enumRodzajEtykiety.PromocyjnaTaSamaCena;
							}
						}
						else
						{
							// A promo active today whose price differs from the item's sale price
							// brings a warning about the promotions file, and a standard label is
							// printed.
							new MessageBoxEx().Show("UWAGA – prawdopodobnie plik z danymi o promocjach jest NIEKATUALNY. Wygeneruj na nowo plik aktualnych promocji.");
							rodzajEtykiety = enumRodzajEtykiety.Standardowa;
						}
					}
					else
					{
						rodzajEtykiety = enumRodzajEtykiety.Standardowa;
					}
				}
				else
				{
					// In manual mode the user picks Standardowa or the promo entry, which shows
					// the promo dates. Cancel prints nothing.
					List<string> list = new List<string>();
					list.Add("Standardowa");
					list.Add("Promocyjna\r\n" + classItemPromo.data_start.ToString("yyyy-MM-dd") + " do " + classItemPromo.data_end.ToString("yyyy-MM-dd"));
					WyborLista wyborLista = new WyborLista(list, "Wydruk etykiety " + DateTime.Today.ToString("yyyy-MM-dd"));
					if (wyborLista.ShowDialog() != DialogResult.OK)
					{
						return;
					}
					// The choice is matched by text. A promo whose price is not below the old
					// price still gets the same-price variant.
					if (wyborLista.Nazwa.ToLower().Contains("promocyjna"))
					{
						rodzajEtykiety = enumRodzajEtykiety.Promocyjna;
						if (classItemPromo.promocyjna >= classItemPromo.stara)
						{
							rodzajEtykiety = enumRodzajEtykiety.PromocyjnaTaSamaCena;
						}
					}
				}
			}
			// A standard label is printed when no promotion exists, and also for automatic cases
			// outside the promo dates.
			new Common().PrintPolka(Items[0], classItemPromo, rodzajEtykiety);
		}

		/// <summary>
		/// F1 toggles the weekly-sales panel. Closing it lifts the scanner block that
		/// PokazOkresyTygodniowe set.
		/// </summary>
		private void PriceCheckWindow_KeyDown(object sender, KeyEventArgs e)
		{
			LastKeyDate = DateTime.Now;
			if (e.KeyCode == Keys.F1)
			{
				e.Handled = true;
				if (panelWeeks.Visible)
				{
					panelWeeks.Visible = false;
					BlokadaSkanera = false;
				}
				else
				{
					PokazOkresyTygodniowe();
				}
			}
		}

		/// <summary>
		/// Fills the full-screen panel with weekly sales of Items[0] and blocks scanning until the
		/// panel is closed.
		/// </summary>
		private void PokazOkresyTygodniowe()
		{
			if (Items == null || Items.Count == 0)
			{
				return;
			}
			BlokadaSkanera = true;
			panelWeeks.Visible = true;
			// EAN and ITM8 are parsed as numbers for the history query, so a non-numeric value
			// throws here.
			DataTable dataTable = ClassSearch.Historia(long.Parse(Items[0].EAN), int.Parse(Items[0].ITM8), true, false);
			string text = "Sprzedaż w tygodniach:\r\n";
			text += Items[0].Nazwa;
			text += "\r\n";
			text = text + "Stan: " + Items[0].StanMag.ToString("0.##");
			text += "\r\n\r\n";
			text += "Od        ";
			text += " ";
			text += "Do   ";
			text += " ";
			text += "   Ilość";
			text += " ";
			text += " Śr.Cena";
			text += "\r\n";
			text += "----------------------------------";
			text += "\r\n";
			foreach (DataRow row in dataTable.Rows)
			{
				DateTime dateTime = Convert.ToDateTime(row["okres_start"]);
				string text2 = dateTime.ToString("yyyy-MM-dd");
				text2 += " ";
				text2 += Convert.ToDateTime(row["okres_end"]).ToString("MM-dd");
				text2 += " ";
				// Quantities and prices are padded to eight characters so they line up in the
				// Courier New label. For example, 12.5 becomes "   12.50".
				text2 += Convert.ToDecimal(row["ilosc"]).ToString("0.00").PadLeft(8);
				text2 += " ";
				text2 += Convert.ToDecimal(row["cena"]).ToString("0.00").PadLeft(8);
				text2 += "\r\n";
				text += text2;
			}
			labelOkresyTygodniowe.Text = text;
			panelWeeks.BringToFront();
		}

		/// <summary>
		/// The on-panel back arrow does what Escape and F1 do when the panel is open.
		/// </summary>
		private void pictureBoxPrev_Click(object sender, EventArgs e)
		{
			panelWeeks.Visible = false;
			BlokadaSkanera = false;
		}

		/// <summary>
		/// F2 depends on how long the key was held, measured from the KeyDown stamp in LastKeyDate.
		/// Two seconds or more queues one price label; a shorter press prints a shelf label, unless
		/// the scanner is blocked. Without a Bluetooth printer, F2 is only consumed.
		/// </summary>
		private void PriceCheckWindow_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				if (!Parametry.BTPrinterUse)
				{
					e.Handled = true;
				}
				else if ((DateTime.Now - LastKeyDate).Seconds >= 2)
				{
					// The held-key path needs a result to label. With none, it returns before
					// marking the key handled.
					if (Items == null || Items.Count == 0)
					{
						return;
					}
					labelSearching.Text = "Dodaję cenówkę do listy wydruku...";
					labelSearching.Visible = true;
					labelSearching.Refresh();
					DodajEtykiete(Items[0], "", 1);
					Thread.Sleep(900);
					labelSearching.Visible = false;
					labelSearching.Text = "Wyszukiwanie...";
					e.Handled = true;
				}
				else
				{
					// A short press prints a shelf label only when no dialog or panel holds the
					// scanner block.
					if (!BlokadaSkanera)
					{
						pictureBoxWydrukPolki_Click(null, null);
					}
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Opens the sticker print for Items[0] with quantity 1 and a new price of 0. The scanner
		/// is blocked until that dialog closes.
		/// </summary>
		private void buttonNaklejka_Click(object sender, EventArgs e)
		{
			if (Items == null || Items.Count == 0)
			{
				return;
			}
			BlokadaSkanera = true;
			PrzecenaWydruk przecenaWydruk = new PrzecenaWydruk(Items[0], "", 1, 0m, Items[0].CenaSprzedazy, DateTime.Today, "PRZECENA");
			przecenaWydruk.ShowDialog();
			BlokadaSkanera = false;
		}
	}
}
