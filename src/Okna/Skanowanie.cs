/*
 * Runs the main scanning screen of a handheld price checker and order taker: a code arrives from
 * the barcode reader or the text box, is looked up in several ways, and the product's stock,
 * prices, promotion and order history rows are shown. Searchitem, buttonWyszukiwanie_Click and
 * buttonDodaj_Click share one flow: fill Item, load ItemsH for the EAN, pick a starting row into
 * CurrentItem and call ShowItem to paint it. The buttons then act on the current Item: add it to
 * Program.Dokument, queue shelf labels, record losses or restocking, or print a shelf price.
 * BlokadaSkanera is raised while a dialog or the weekly sales panel is open so that Searchitem
 * ignores scans, and IgnoreScan stops the reader handler while another window is using the
 * scanner. The Motorola reader is created and armed in the Load handler, re-armed at the end of
 * the scan handler, and disposed by the exit button or by Escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Symbol.Barcode2;

using SysDrawing = System.Drawing;

namespace PriceChecker.Okna
{
    public class Skanowanie : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;
        TextBox textBox1;
        Button button_search;
        Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        Button button_exit;
        Label label_zamowienie;
        Label labelInfo;
        private Label labelSearching;
        private Button buttonNext;
        private Button buttonPrev;
        private Panel panel1;
        private Label labelZamSzczeg;
        private Label label1;
        private Button buttonDodaj;
        private Label label_promocyjne;
        private Button buttonEtykieta;
        private PictureBox pictureBoxOK;
        private Label labelDodatkowe;
        private Button buttonIlosci;
        private Button buttonStrata;
        private Label label2;
        private Label labelITM;
        private LinkLabel linkLabel1;
        private Label labelDetencja;
        private Label labelOkresy;
        private Button buttonKompletuj;
        private Label labelCenaSP;
        private Label labelCenaZ;
        private Label labelPrio;
        private Button buttonWyszukiwanie;
        private Label labelNazwa;
        private Label labelFaceInfo;
        private Label labelDLV;
        private Label labelLikwidacje;
        private Label labelCenaExtra;
        private Panel panelPromo;
        private Label labelProm2;
        private Label labelPromData;
        private Label labelProm;
        private PictureBox pictureBoxWydrukPolki;
        private Label labelPtaszekIlosc;
        private Panel panelWeeks;
        private Label labelOkresyTygodniowe;
        private PictureBox pictureBoxPrev;
        private PictureBox pictureBoxTowarCadencier;
        private PictureBox pictureBoxTowarTop;
        private PictureBox pictureBoxTowarCC;
        private PictureBox pictureBoxTowarN;
        /// <summary>
        /// Checked first in MyReader2_OnScan; linkLabel1_Click holds it true for as long as the
        /// price comparison window is open modally.
        /// </summary>
        bool IgnoreScan = false; //od formularza porównania cen nie wolno pracować ze skanerem głównym

        /// <summary>
        /// Stamped on each KeyDown; Skanowanie_KeyUp compares it with the time of the F2 release to
        /// choose between queueing a price label and printing one.
        /// </summary>
        DateTime LastKeyDate = System.DateTime.Now;

        /// <summary>
        /// Product on screen; replaced on each search, reset to a new ClassItem after an order row
        /// is added or changed, and read by the action buttons, several of which first check Found
        /// before doing anything.
        /// </summary>
        ClassItem Item = new ClassItem();
        /// <summary>
        /// Order rows that ClassSearch.SearchH returned for the current EAN; CurrentItem indexes
        /// into it and ShowItem paints one row at a time.
        /// </summary>
        List<ClassItemHistoria> ItemsH = new List<ClassItemHistoria>();
        /// <summary>
        /// Set by the caller before the form loads; when true the form acts as a plain price
        /// checker: Load starts a fresh Program.Dokument, the add button stays hidden and the
        /// product search button is shown.
        /// </summary>
        public bool ZabronDodawania = false;

        //Symbol scan
        Symbol.Barcode2.Barcode2 MyReader2 = null;
        /// <summary>
        /// Index of the history row on screen; the arrow handlers keep it between 0 and
        /// TotalItems-1 and hide the arrow that would step past either end.
        /// </summary>
        int CurrentItem = 0;
        /// <summary>
        /// Row count captured after each history load; the arrow handlers test against this value,
        /// not ItemsH.Count.
        /// </summary>
        int TotalItems = 0;
        /// <summary>
        /// Background colours for labelNazwa held as decimal ARGB strings; timerKolory cycles
        /// through them when more than one is queued.
        /// </summary>
        Queue<string> Kolory;
        /// <summary>
        /// When true, Searchitem clears part of the display and returns before searching, so scans
        /// that arrive while a dialog or the weekly panel is open do not replace the product.
        /// </summary>
        private bool BlokadaSkanera;

        /// <summary>
        /// Drives the name-colour rotation every 700 ms; created in Load and stopped at the start
        /// of each search and when the form closes.
        /// </summary>
        System.Windows.Forms.Timer timerKolory;

        /// <summary>
        /// Disposing components also disposes inputPanel1, which InitializeComponent created inside
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout for a 480 by 320 client area: the main view uses the left 240 pixels and
        /// panelWeeks sits at x=240 until the constructor moves it. Many placeholder texts set here
        /// are overwritten by the Load handler before the form is seen.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Skanowanie));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button_search = new System.Windows.Forms.Button();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.button_exit = new System.Windows.Forms.Button();
            this.label_zamowienie = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelSearching = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelZamSzczeg = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonDodaj = new System.Windows.Forms.Button();
            this.label_promocyjne = new System.Windows.Forms.Label();
            this.buttonEtykieta = new System.Windows.Forms.Button();
            this.pictureBoxOK = new System.Windows.Forms.PictureBox();
            this.labelDodatkowe = new System.Windows.Forms.Label();
            this.buttonIlosci = new System.Windows.Forms.Button();
            this.buttonStrata = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.labelITM = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelDetencja = new System.Windows.Forms.Label();
            this.labelOkresy = new System.Windows.Forms.Label();
            this.buttonKompletuj = new System.Windows.Forms.Button();
            this.labelCenaSP = new System.Windows.Forms.Label();
            this.labelCenaZ = new System.Windows.Forms.Label();
            this.labelPrio = new System.Windows.Forms.Label();
            this.buttonWyszukiwanie = new System.Windows.Forms.Button();
            this.labelNazwa = new System.Windows.Forms.Label();
            this.labelFaceInfo = new System.Windows.Forms.Label();
            this.labelDLV = new System.Windows.Forms.Label();
            this.labelLikwidacje = new System.Windows.Forms.Label();
            this.labelCenaExtra = new System.Windows.Forms.Label();
            this.panelPromo = new System.Windows.Forms.Panel();
            this.labelProm2 = new System.Windows.Forms.Label();
            this.labelPromData = new System.Windows.Forms.Label();
            this.labelProm = new System.Windows.Forms.Label();
            this.pictureBoxWydrukPolki = new System.Windows.Forms.PictureBox();
            this.labelPtaszekIlosc = new System.Windows.Forms.Label();
            this.panelWeeks = new System.Windows.Forms.Panel();
            this.labelOkresyTygodniowe = new System.Windows.Forms.Label();
            this.pictureBoxPrev = new System.Windows.Forms.PictureBox();
            this.pictureBoxTowarCadencier = new System.Windows.Forms.PictureBox();
            this.pictureBoxTowarTop = new System.Windows.Forms.PictureBox();
            this.pictureBoxTowarCC = new System.Windows.Forms.PictureBox();
            this.pictureBoxTowarN = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panelPromo.SuspendLayout();
            this.panelWeeks.SuspendLayout();
            this.SuspendLayout();

            this.pictureBox1.Location = new System.Drawing.Point(18, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 14);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);

            this.textBox1.Location = new System.Drawing.Point(1, 14);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(102, 23);
            this.textBox1.TabIndex = 3;
            this.textBox1.GotFocus += new System.EventHandler(this.textboxGotFocus);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Skanowanie_KeyDown);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.LostFocus += new System.EventHandler(this.textboxLostFocus);

            this.button_search.BackColor = System.Drawing.Color.LightYellow;
            this.button_search.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.button_search.Location = new System.Drawing.Point(105, 13);
            this.button_search.Name = "button_search";
            this.button_search.Size = new System.Drawing.Size(52, 24);
            this.button_search.TabIndex = 4;
            this.button_search.Text = "SZUKAJ";
            this.button_search.Click += new System.EventHandler(this.button_search_Click);

            this.button_exit.BackColor = System.Drawing.Color.LightYellow;
            this.button_exit.Location = new System.Drawing.Point(177, 13);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new System.Drawing.Size(63, 24);
            this.button_exit.TabIndex = 5;
            this.button_exit.Text = "POWRÓT";
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);

            this.label_zamowienie.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Regular);
            this.label_zamowienie.Location = new System.Drawing.Point(90, 0);
            this.label_zamowienie.Name = "label_zamowienie";
            this.label_zamowienie.Size = new System.Drawing.Size(150, 12);
            this.label_zamowienie.Text = "U:2014-10-28 R:2015-02-02";

            this.labelInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelInfo.Location = new System.Drawing.Point(1, 39);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(237, 110);
            this.labelInfo.Text = "labelInfo\r\n2\r\n3\r\n4\r\n5\r\n6\r\n7";

            this.labelSearching.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.labelSearching.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSearching.ForeColor = System.Drawing.Color.Red;
            this.labelSearching.Location = new System.Drawing.Point(18, 97);
            this.labelSearching.Name = "labelSearching";
            this.labelSearching.Size = new System.Drawing.Size(204, 37);
            this.labelSearching.Text = "Wyszukiwanie...";
            this.labelSearching.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.buttonNext.BackColor = System.Drawing.Color.LightYellow;
            this.buttonNext.Location = new System.Drawing.Point(194, 275);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(46, 45);
            this.buttonNext.TabIndex = 8;
            this.buttonNext.Text = "-->";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);

            this.buttonPrev.BackColor = System.Drawing.Color.LightYellow;
            this.buttonPrev.Location = new System.Drawing.Point(2, 275);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(46, 45);
            this.buttonPrev.TabIndex = 9;
            this.buttonPrev.Text = "<--";
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);

            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.labelZamSzczeg);
            this.panel1.Location = new System.Drawing.Point(2, 197);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(170, 77);

            this.labelZamSzczeg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelZamSzczeg.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelZamSzczeg.Location = new System.Drawing.Point(0, 0);
            this.labelZamSzczeg.Name = "labelZamSzczeg";
            this.labelZamSzczeg.Size = new System.Drawing.Size(170, 77);
            this.labelZamSzczeg.Text = "labelZamSzczeg";

            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 12);
            this.label1.Text = "P";

            this.buttonDodaj.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.buttonDodaj.Location = new System.Drawing.Point(174, 217);
            this.buttonDodaj.Name = "buttonDodaj";
            this.buttonDodaj.Size = new System.Drawing.Size(64, 54);
            this.buttonDodaj.TabIndex = 15;
            this.buttonDodaj.Text = "Dodaj";
            this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);

            this.label_promocyjne.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Bold);
            this.label_promocyjne.ForeColor = System.Drawing.Color.Red;
            this.label_promocyjne.Location = new System.Drawing.Point(69, 184);
            this.label_promocyjne.Name = "label_promocyjne";
            this.label_promocyjne.Size = new System.Drawing.Size(36, 13);
            this.label_promocyjne.Text = "promo";
            this.label_promocyjne.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.buttonEtykieta.BackColor = System.Drawing.Color.LightYellow;
            this.buttonEtykieta.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonEtykieta.Location = new System.Drawing.Point(116, 298);
            this.buttonEtykieta.Name = "buttonEtykieta";
            this.buttonEtykieta.Size = new System.Drawing.Size(74, 22);
            this.buttonEtykieta.TabIndex = 23;
            this.buttonEtykieta.Text = "ETYKIETA";
            this.buttonEtykieta.Click += new System.EventHandler(this.buttonEtykieta_Click);

            this.pictureBoxOK.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxOK.Image")));
            this.pictureBoxOK.Location = new System.Drawing.Point(110, 181);
            this.pictureBoxOK.Name = "pictureBoxOK";
            this.pictureBoxOK.Size = new System.Drawing.Size(18, 18);

            this.labelDodatkowe.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.labelDodatkowe.Location = new System.Drawing.Point(0, 168);
            this.labelDodatkowe.Name = "labelDodatkowe";
            this.labelDodatkowe.Size = new System.Drawing.Size(240, 16);
            this.labelDodatkowe.Text = "labelDodatkowe";

            this.buttonIlosci.BackColor = System.Drawing.Color.LightYellow;
            this.buttonIlosci.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonIlosci.Location = new System.Drawing.Point(51, 298);
            this.buttonIlosci.Name = "buttonIlosci";
            this.buttonIlosci.Size = new System.Drawing.Size(62, 22);
            this.buttonIlosci.TabIndex = 33;
            this.buttonIlosci.Text = "ILOŚCI";
            this.buttonIlosci.Click += new System.EventHandler(this.DodajDodatkowe);

            this.buttonStrata.BackColor = System.Drawing.Color.LightYellow;
            this.buttonStrata.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonStrata.Location = new System.Drawing.Point(51, 275);
            this.buttonStrata.Name = "buttonStrata";
            this.buttonStrata.Size = new System.Drawing.Size(62, 22);
            this.buttonStrata.TabIndex = 34;
            this.buttonStrata.Text = "STRATA";
            this.buttonStrata.Click += new System.EventHandler(this.buttonStrata_Click);

            this.label2.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(2, 184);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 12);
            this.label2.Text = "HISTORIA";

            this.labelITM.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelITM.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelITM.Location = new System.Drawing.Point(156, 39);
            this.labelITM.Name = "labelITM";
            this.labelITM.Size = new System.Drawing.Size(84, 24);
            this.labelITM.Text = "ITM8:01234567";

            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.linkLabel1.Location = new System.Drawing.Point(174, 200);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(66, 16);
            this.linkLabel1.TabIndex = 43;
            this.linkLabel1.Text = "kody ITM";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);

            this.labelDetencja.BackColor = System.Drawing.Color.FromArgb(238, 239, 201);
            this.labelDetencja.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelDetencja.Location = new System.Drawing.Point(0, 155);
            this.labelDetencja.Name = "labelDetencja";
            this.labelDetencja.Size = new System.Drawing.Size(240, 13);
            this.labelDetencja.Text = "BK:123,45 O2T:123,45 OT:123,45 TYP:Pierwsza cena";

            this.labelOkresy.BackColor = System.Drawing.Color.FromArgb(238, 239, 201);
            this.labelOkresy.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Regular);
            this.labelOkresy.Location = new System.Drawing.Point(148, 115);
            this.labelOkresy.Name = "labelOkresy";
            this.labelOkresy.Size = new System.Drawing.Size(62, 38);
            this.labelOkresy.Text = "1:\r\n2:\r\n3:";

            this.buttonKompletuj.BackColor = System.Drawing.Color.LightYellow;
            this.buttonKompletuj.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonKompletuj.Location = new System.Drawing.Point(116, 275);
            this.buttonKompletuj.Name = "buttonKompletuj";
            this.buttonKompletuj.Size = new System.Drawing.Size(74, 22);
            this.buttonKompletuj.TabIndex = 54;
            this.buttonKompletuj.Text = "KOMPLETUJ";
            this.buttonKompletuj.Click += new System.EventHandler(this.buttonKompletuj_Click);

            this.labelCenaSP.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCenaSP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelCenaSP.ForeColor = System.Drawing.Color.Red;
            this.labelCenaSP.Location = new System.Drawing.Point(1, 91);
            this.labelCenaSP.Name = "labelCenaSP";
            this.labelCenaSP.Size = new System.Drawing.Size(74, 13);
            this.labelCenaSP.Text = "CS:0000,00";

            this.labelCenaZ.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCenaZ.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelCenaZ.ForeColor = System.Drawing.Color.Black;
            this.labelCenaZ.Location = new System.Drawing.Point(77, 91);
            this.labelCenaZ.Name = "labelCenaZ";
            this.labelCenaZ.Size = new System.Drawing.Size(162, 13);
            this.labelCenaZ.Text = "CS:0000,00";

            this.labelPrio.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelPrio.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelPrio.Location = new System.Drawing.Point(208, 92);
            this.labelPrio.Name = "labelPrio";
            this.labelPrio.Size = new System.Drawing.Size(30, 12);
            this.labelPrio.Text = "PRIO";
            this.labelPrio.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.buttonWyszukiwanie.BackColor = System.Drawing.Color.Wheat;
            this.buttonWyszukiwanie.ForeColor = System.Drawing.Color.Black;
            this.buttonWyszukiwanie.Location = new System.Drawing.Point(157, 13);
            this.buttonWyszukiwanie.Name = "buttonWyszukiwanie";
            this.buttonWyszukiwanie.Size = new System.Drawing.Size(20, 24);
            this.buttonWyszukiwanie.TabIndex = 68;
            this.buttonWyszukiwanie.Text = "W";
            this.buttonWyszukiwanie.Visible = false;
            this.buttonWyszukiwanie.Click += new System.EventHandler(this.buttonWyszukiwanie_Click);

            this.labelNazwa.BackColor = System.Drawing.Color.White;
            this.labelNazwa.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelNazwa.ForeColor = System.Drawing.Color.Black;
            this.labelNazwa.Location = new System.Drawing.Point(0, 65);
            this.labelNazwa.Name = "labelNazwa";
            this.labelNazwa.Size = new System.Drawing.Size(240, 13);
            this.labelNazwa.Text = "Nazwa";

            this.labelFaceInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelFaceInfo.Location = new System.Drawing.Point(0, 135);
            this.labelFaceInfo.Name = "labelFaceInfo";
            this.labelFaceInfo.Size = new System.Drawing.Size(146, 12);
            this.labelFaceInfo.Text = "F:23 C:44 MAX:10 (2)";

            this.labelDLV.BackColor = System.Drawing.Color.Navy;
            this.labelDLV.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelDLV.ForeColor = System.Drawing.Color.White;
            this.labelDLV.Location = new System.Drawing.Point(192, 170);
            this.labelDLV.Name = "labelDLV";
            this.labelDLV.Size = new System.Drawing.Size(48, 28);
            this.labelDLV.Text = "DVL:120\r\nSt.Mag";

            this.labelLikwidacje.BackColor = System.Drawing.Color.FromArgb(218, 219, 211);
            this.labelLikwidacje.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Regular);
            this.labelLikwidacje.Location = new System.Drawing.Point(210, 115);
            this.labelLikwidacje.Name = "labelLikwidacje";
            this.labelLikwidacje.Size = new System.Drawing.Size(30, 38);
            this.labelLikwidacje.Text = "102,34\r\n2:\r\n3:";

            this.labelCenaExtra.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelCenaExtra.Location = new System.Drawing.Point(194, 78);
            this.labelCenaExtra.Name = "labelCenaExtra";
            this.labelCenaExtra.Size = new System.Drawing.Size(46, 13);
            this.labelCenaExtra.Text = "2345,00";
            this.labelCenaExtra.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.panelPromo.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.panelPromo.Controls.Add(this.labelProm2);
            this.panelPromo.Controls.Add(this.labelPromData);
            this.panelPromo.Controls.Add(this.labelProm);
            this.panelPromo.Location = new System.Drawing.Point(0, 156);
            this.panelPromo.Name = "panelPromo";
            this.panelPromo.Size = new System.Drawing.Size(240, 13);

            this.labelProm2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Strikeout);
            this.labelProm2.Location = new System.Drawing.Point(193, 0);
            this.labelProm2.Name = "labelProm2";
            this.labelProm2.Size = new System.Drawing.Size(47, 16);
            this.labelProm2.Text = "999,99";
            this.labelProm2.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.labelPromData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.labelPromData.Location = new System.Drawing.Point(0, 0);
            this.labelPromData.Name = "labelPromData";
            this.labelPromData.Size = new System.Drawing.Size(156, 13);
            this.labelPromData.Text = "od 2019-01-01 do 2019-12-31";

            this.labelProm.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelProm.Location = new System.Drawing.Point(153, 0);
            this.labelProm.Name = "labelProm";
            this.labelProm.Size = new System.Drawing.Size(44, 16);
            this.labelProm.Text = "999,99";

            this.pictureBoxWydrukPolki.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWydrukPolki.Image")));
            this.pictureBoxWydrukPolki.Location = new System.Drawing.Point(112, 118);
            this.pictureBoxWydrukPolki.Name = "pictureBoxWydrukPolki";
            this.pictureBoxWydrukPolki.Size = new System.Drawing.Size(28, 28);
            this.pictureBoxWydrukPolki.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxWydrukPolki.Visible = false;
            this.pictureBoxWydrukPolki.Click += new System.EventHandler(this.pictureBoxWydrukPolki_Click);

            this.labelPtaszekIlosc.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Bold);
            this.labelPtaszekIlosc.ForeColor = System.Drawing.Color.Black;
            this.labelPtaszekIlosc.Location = new System.Drawing.Point(129, 185);
            this.labelPtaszekIlosc.Name = "labelPtaszekIlosc";
            this.labelPtaszekIlosc.Size = new System.Drawing.Size(38, 13);
            this.labelPtaszekIlosc.Text = "promo";

            this.panelWeeks.BackColor = System.Drawing.Color.White;
            this.panelWeeks.Controls.Add(this.labelOkresyTygodniowe);
            this.panelWeeks.Controls.Add(this.pictureBoxPrev);
            this.panelWeeks.Location = new System.Drawing.Point(240, 0);
            this.panelWeeks.Name = "panelWeeks";
            this.panelWeeks.Size = new System.Drawing.Size(240, 320);

            this.labelOkresyTygodniowe.BackColor = System.Drawing.Color.White;
            this.labelOkresyTygodniowe.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.labelOkresyTygodniowe.Location = new System.Drawing.Point(0, 0);
            this.labelOkresyTygodniowe.Name = "labelOkresyTygodniowe";
            this.labelOkresyTygodniowe.Size = new System.Drawing.Size(240, 266);
            this.labelOkresyTygodniowe.Text = "label1";

            this.pictureBoxPrev.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrev.Image")));
            this.pictureBoxPrev.Location = new System.Drawing.Point(2, 270);
            this.pictureBoxPrev.Name = "pictureBoxPrev";
            this.pictureBoxPrev.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxPrev.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPrev.Click += new System.EventHandler(this.pictureBoxPrev_Click);

            this.pictureBoxTowarCadencier.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTowarCadencier.Image")));
            this.pictureBoxTowarCadencier.Location = new System.Drawing.Point(222, 79);
            this.pictureBoxTowarCadencier.Name = "pictureBoxTowarCadencier";
            this.pictureBoxTowarCadencier.Size = new System.Drawing.Size(14, 14);
            this.pictureBoxTowarCadencier.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

            this.pictureBoxTowarTop.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTowarTop.Image")));
            this.pictureBoxTowarTop.Location = new System.Drawing.Point(208, 79);
            this.pictureBoxTowarTop.Name = "pictureBoxTowarTop";
            this.pictureBoxTowarTop.Size = new System.Drawing.Size(14, 14);
            this.pictureBoxTowarTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

            this.pictureBoxTowarCC.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTowarCC.Image")));
            this.pictureBoxTowarCC.Location = new System.Drawing.Point(193, 79);
            this.pictureBoxTowarCC.Name = "pictureBoxTowarCC";
            this.pictureBoxTowarCC.Size = new System.Drawing.Size(14, 14);
            this.pictureBoxTowarCC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

            this.pictureBoxTowarN.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTowarN.Image")));
            this.pictureBoxTowarN.Location = new System.Drawing.Point(179, 80);
            this.pictureBoxTowarN.Name = "pictureBoxTowarN";
            this.pictureBoxTowarN.Size = new System.Drawing.Size(14, 14);
            this.pictureBoxTowarN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBoxTowarN);
            this.Controls.Add(this.panelPromo);
            this.Controls.Add(this.pictureBoxTowarCC);
            this.Controls.Add(this.pictureBoxTowarCadencier);
            this.Controls.Add(this.pictureBoxTowarTop);
            this.Controls.Add(this.panelWeeks);
            this.Controls.Add(this.label_promocyjne);
            this.Controls.Add(this.pictureBoxWydrukPolki);
            this.Controls.Add(this.labelPtaszekIlosc);
            this.Controls.Add(this.labelCenaExtra);
            this.Controls.Add(this.labelDLV);
            this.Controls.Add(this.labelLikwidacje);
            this.Controls.Add(this.labelFaceInfo);
            this.Controls.Add(this.labelOkresy);
            this.Controls.Add(this.labelPrio);
            this.Controls.Add(this.labelITM);
            this.Controls.Add(this.labelCenaZ);
            this.Controls.Add(this.labelCenaSP);
            this.Controls.Add(this.labelNazwa);
            this.Controls.Add(this.buttonWyszukiwanie);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.buttonKompletuj);
            this.Controls.Add(this.labelSearching);
            this.Controls.Add(this.labelDetencja);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.button_search);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonEtykieta);
            this.Controls.Add(this.pictureBoxOK);
            this.Controls.Add(this.buttonStrata);
            this.Controls.Add(this.buttonIlosci);
            this.Controls.Add(this.buttonDodaj);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.label_zamowienie);
            this.Controls.Add(this.button_exit);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelDodatkowe);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "Skanowanie";
            this.Text = "PriceCheck";
            this.Load += new System.EventHandler(this.PriceCheckWindow_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PriceCheckWindow_Closing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Skanowanie_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Skanowanie_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panelPromo.ResumeLayout(false);
            this.panelWeeks.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// After the layout is built, panelWeeks is moved over the main view at 0,0 and the form is
        /// narrowed to 240, so the weekly sales panel acts as an overlay that PokazOkresyTygodniowe
        /// shows and that F1, Escape or pictureBoxPrev hides.
        /// </summary>
        public Skanowanie() {
            
            InitializeComponent();
            panelWeeks.Width = 240;
            panelWeeks.Height = 320;
            panelWeeks.Location = new System.Drawing.Point(0,0);
            this.Width = 240;
            okno.Full(this);
            okno.CheckMC3000(this);
        }

        /// <summary>
        /// Tints the text box light green while it has focus; textboxLostFocus below restores the
        /// system window colour.
        /// </summary>
        void textboxGotFocus(System.Object sender, System.EventArgs e) {
            TextBox txtbox = (TextBox)sender;
            txtbox.BackColor = System.Drawing.Color.LightGreen;
        }
        void textboxLostFocus(System.Object sender, System.EventArgs e) {
            TextBox txtbox = (TextBox)sender;
            txtbox.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Resets the display labels and buttons to empty or hidden, applies the Parametry switches
        /// for detention, periods and facings, sets the header for price-check mode or for the open
        /// document, then creates and arms the Motorola reader and creates the colour timer. Item
        /// is replaced with a fresh ClassItem here so the button handlers see an object that is not
        /// Found until a search succeeds.
        /// </summary>
        void PriceCheckWindow_Load(System.Object sender, System.EventArgs e) {
            this.pictureBoxTowarTop.Visible = this.pictureBoxTowarCadencier.Visible = pictureBoxTowarCC.Visible = pictureBoxTowarN.Visible = false;
            pictureBoxWydrukPolki.Visible = false;
            panelWeeks.Visible = false;
            labelOkresyTygodniowe.Text = "";
            this.labelLikwidacje.Text = "";
            this.labelDLV.Text = "";
            this.labelCenaExtra.Text = "";

            // Giving the extra-price label labelInfo's background makes it blend in while it has
            // nothing to show.
            this.labelCenaExtra.BackColor = this.labelInfo.BackColor;

            this.labelCenaExtra.Visible = false;
            this.Item = new ClassItem();

            this.label_promocyjne.Visible = false;
            this.labelDetencja.Text = "";
            this.labelDetencja.Visible = Parametry.ShowDetencja;

            // Both period labels follow ShowOkresy; when it is on, labelOkresy is hidden again if
            // Common reports no periods, while labelLikwidacje keeps the plain setting.
            this.labelOkresy.Visible = Parametry.ShowOkresy;
            this.labelLikwidacje.Visible = Parametry.ShowOkresy;
            if (Parametry.ShowOkresy == true)
                this.labelOkresy.Visible = (new Common()).IstniejaOkresy();

            this.labelITM.Text = "";
            this.labelNazwa.Text = "";
            this.pictureBoxOK.Visible = false;

            this.labelFaceInfo.Visible = Parametry.ShowFace;
            this.labelFaceInfo.Text = "";

            panelPromo.Visible = false;
            // panelPromo is placed exactly over labelDetencja; ShowItem hides labelDetencja
            // whenever CheckPromo reports an active promotion, so the two do not overlap.
            panelPromo.Location = new Point(this.labelDetencja.Left, this.labelDetencja.Top);

            MultiLineButton.MakeButtonMultiline(button_exit);

            labelPtaszekIlosc.Text = "";

            this.pictureBox1.Image = PriceChecker.Properties.Resources.keb;

            // Price-check mode: a new empty document is created, and the header shows the last
            // update time, or dashes when LastUpdate's date equals the sentinel date the code
            // compares against.
            if (this.ZabronDodawania == true) {
                Program.Dokument = new ClassDokument();
                this.label_zamowienie.Text = (Parametry.LastUpdate.Date.ToString("yyyy-MM-dd") == "2000-01-01" ? "Aktualizowano:  ----" : "Aktualizowano: " + Parametry.LastUpdate.ToString("yyyy-MM-dd HH:mm:ss"));
                label1.Visible = false;
                buttonWyszukiwanie.Visible = true;
            }
            else {
                // Order mode: the header shows Dokument.DataUtworzenia after U: and DataRealizacji
                // after R:, and the red P marker appears only for documents of type 1.
                this.label_zamowienie.Text = "U:" + Program.Dokument.DataUtworzenia.ToString("yyyy-MM-dd") + "  R:" + Program.Dokument.DataRealizacji.ToString("yyyy-MM-dd");
                label1.Visible = (Program.Dokument.Typ == 1);
            }

            this.buttonNext.Visible = this.buttonPrev.Visible = false;
            this.buttonDodaj.Visible = false;
            this.labelZamSzczeg.Text = "";

            this.buttonEtykieta.Visible = this.buttonKompletuj.Visible = this.buttonStrata.Visible = this.buttonIlosci.Visible = false;

            this.labelInfo.Text = this.labelDodatkowe.Text = this.labelCenaSP.Text = this.labelCenaZ.Text = "";
            this.labelNazwa.Text = "";
            this.labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
            this.labelDodatkowe.ForeColor = Color.Black;
            this.labelPrio.Text = "";
            this.labelSearching.Visible = false;
            this.BringToFront();


            // Only Motorola terminals get a reader; on other terminals MyReader2 stays null, and
            // the later Disable, Enable and Scan calls sit behind null checks or inside try
            // blocks.
            switch (Program.TypTerminala) {
                case enumTTypTerminala.Motorola:

                    if (MyReader2 == null) {
                        Symbol.Barcode2.Device MyDevice = null;
                        // Takes the first supported device, in the order the SDK lists them, whose
                        // type is internal scanner, linear laser or camera; the three tests run
                        // inside one loop, so list order decides, not the type.
                        for (int n = 0; n < Symbol.Barcode2.Devices.SupportedDevices.Length; ++n) {
                            if (Symbol.Barcode2.Devices.SupportedDevices[n].DeviceType == Symbol.Barcode2.DEVICETYPES.INTERNAL_SCANNER) { MyDevice = Symbol.Barcode2.Devices.SupportedDevices[n]; break; }
                            if (Symbol.Barcode2.Devices.SupportedDevices[n].DeviceType == Symbol.Barcode2.DEVICETYPES.LASER_LINEAR) { MyDevice = Symbol.Barcode2.Devices.SupportedDevices[n]; break; }
                            if (Symbol.Barcode2.Devices.SupportedDevices[n].DeviceType == Symbol.Barcode2.DEVICETYPES.CAMERA) { MyDevice = Symbol.Barcode2.Devices.SupportedDevices[n]; break; }
                        }
                        // With no usable device the message is shown and the break leaves the
                        // switch, so no reader is created and hardware scanning stays off until
                        // the form is opened again.
                        if (MyDevice == null) {
                            new MessageBoxEx().Show("Błąd inicjacji skanera. Zamknij okno  i spróbuj otworzyć je ponownie");
                            break;
                        }

                        MyReader2 = new Symbol.Barcode2.Barcode2(MyDevice);
                        MyReader2.Enable();
                        // The reader's own decode sound and beep are turned off; MyReader2_OnScan
                        // plays the application's wave files instead when PlayDecodeBeep is set.
                        MyReader2.Config.Scanner.DecodeWaveFile = "";
                        MyReader2.Config.Scanner.DecodeBeepTime = 0;
                        try {
                            // EanUpcaPominZero selects whether UPC-A codes come without a preamble
                            // or with the system character in front; any exception while setting
                            // it leaves the preamble as it was.
                            if (Parametry.EanUpcaPominZero == true) {
                                MyReader2.Config.Decoders.UPCA.Preamble = Symbol.Barcode2.Preambles.NONE;
                            }
                            else {
                                MyReader2.Config.Decoders.UPCA.Preamble = Symbol.Barcode2.Preambles.SYS_CHAR;
                            }
                        }
                        catch { }

                        // SetAllParameters pushes the configuration changes above to the device;
                        // only after that is the handler attached and the first read armed with
                        // Scan.
                        MyReader2.Config.SetAllParameters();
                        MyReader2.OnScan += new Symbol.Barcode2.Barcode2.OnScanHandler(this.MyReader2_OnScan);
                        MyReader2.Scan();
                    }
                    break;
                default:
                    break;
            }

            // In test mode a fixed sample EAN is placed in the box, so a search can be started
            // with the SZUKAJ button without a scanner.
            okno.CursorHide();
            if (Program.Test == true)
                this.textBox1.Text = "7622210025753";


            // The timer is created disabled; ShowItem enables it only when Kolory holds more than
            // one colour.
            timerKolory = new System.Windows.Forms.Timer();
            timerKolory.Interval = 700;
            timerKolory.Tick +=new EventHandler(timerKolory_Tick);
            timerKolory.Enabled = false;

            panelWeeks.Location = new System.Drawing.Point(0, 0);


            if (ZabronDodawania == true) {
                this.buttonDodaj.Visible = false;
            }

            // Turns alpha mode off on the Symbol keypad; any exception is ignored. The same reset
            // is repeated at the start of Searchitem and on closing.
            try {
                (new Symbol.Keyboard.KeyPad()).AlphaMode = false;
            } catch { }
        }
        /// <summary>
        /// Shows the colour at the head of Kolory and moves it to the tail, so each tick advances
        /// one step around the queue; with colours A, B and C queued the label shows A, B, C, A,
        /// and so on every 700 ms.
        /// </summary>
        void timerKolory_Tick(object sender, EventArgs e) {
            string kol = Kolory.Dequeue();
            labelNazwa.BackColor = System.Drawing.Color.FromArgb(Int32.Parse(kol));
            Kolory.Enqueue(kol);
        }

        /// <summary>
        /// Handles a completed read: drops it when IgnoreScan is set, strips line breaks, and for
        /// PDF417 keeps the whole text as code2d while searching only the part before the first
        /// ';'. Example: a PDF417 text 5901234567890;12.99 searches for 5901234567890 and passes
        /// the full text on, so ShowItem can compare 12.99 with the stored sale price.
        /// </summary>
        void MyReader2_OnScan(Symbol.Barcode2.ScanDataCollection scancollection) {

            if (this.IgnoreScan)
                return;

            string code2d = "";
            string code = "";

            ScanData scandata = scancollection.GetFirst;
            
            if (scandata != null) {
                //Decode Data
                code = "";
                code = scandata.Text.Replace("\r", "").Replace("\n", "");
                if (code == "")
                    return;

                string ty = scandata.Type.ToString();

                if (scandata.Type == Symbol.Barcode2.DecoderTypes.PDF417) {
                    try {
                        code2d = code;
                        code = code.Split(';')[0];
                    } catch { }
                    // Separate sound files mark a 2D read and a linear read, played only when
                    // PlayDecodeBeep is set, because the reader's own beep was silenced in Load.
                    if (Parametry.PlayDecodeBeep == true) {
                        (new Common()).PlaySound(Program.ApplicationPath + "\\decode2d.wav");
                    }
                }
                else {
                    if (Parametry.PlayDecodeBeep == true)
                        (new Common()).PlaySound(Program.ApplicationPath + "\\ok.wav");
                }

                //Display results
                this.textBox1.Text = code;
                // The scanned text is also written to textBox1; ShowItem clears it after a
                // successful lookup, while a failed lookup leaves it selected so it can be
                // corrected and retried.
                Searchitem(code, code2d);
            }

            //This will start listening again for another scan automatically disabled each time there scan is done
            MyReader2.Scan();
        }

        /// <summary>
        /// Stops the colour timer, hides the input panel and resets keypad alpha mode, each in its
        /// own try so one failure does not skip the rest. The reader is released by the exit button
        /// and by Escape, not by this handler.
        /// </summary>
        void PriceCheckWindow_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e) {
            try {
                timerKolory.Enabled = false;
            } catch { }

            try {
                inputPanel1.Enabled = false;
            }
            catch { }

            try {
                (new Symbol.Keyboard.KeyPad()).AlphaMode = false;
            } catch { }

        }

        /// <summary>
        /// Toggles the on-screen input panel; when it opens, the text box gets focus with its text
        /// selected, so typing replaces the previous code.
        /// </summary>
        void pictureBox1_Click(System.Object sender, System.EventArgs e) {
            try {
                inputPanel1.Enabled = !inputPanel1.Enabled;
                if (inputPanel1.Enabled == true) {
                    textBox1.Focus();
                    textBox1.SelectAll();
                }
            } catch {
            } 
        }

        /// <summary>
        /// Detaches the scan handler before disposing the reader so no read arrives at a form that
        /// is closing.
        /// </summary>
        void button_exit_Click(System.Object sender, System.EventArgs e) {
            switch (Program.TypTerminala) {
                case enumTTypTerminala.Motorola:
                    if (MyReader2 != null) {
                        MyReader2.OnScan -= new Symbol.Barcode2.Barcode2.OnScanHandler(MyReader2_OnScan);
                        MyReader2.Dispose();
                    }
                    break;
                default:
                    break;
            }

            this.Close();
        }

        /// <summary>
        /// Clears the per-item marks first; an empty box opens the product search dialog instead of
        /// searching, and any exception from the search is shown in a message box.
        /// </summary>
        void button_search_Click(System.Object sender, System.EventArgs e) {
            labelPtaszekIlosc.Text = "";
            labelNazwa.BackColor = System.Drawing.Color.White;
            this.pictureBoxWydrukPolki.Visible = false;
            timerKolory.Enabled = false;
            if (textBox1.Text == "") {
                buttonWyszukiwanie_Click(null, null);
                return;
            }
            try {
                this.Searchitem(this.textBox1.Text, "");
            } catch (Exception E) {
                System.Windows.Forms.MessageBox.Show(E.Message);
            }
        }


        /// <summary>
        /// Gives the text box its key rules: Escape closes the weekly panel or the form, Enter
        /// searches, Backspace passes, and the other keys are limited to a 13-character code.
        /// </summary>
        void textBox1_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e) {
            if (e.KeyChar == 27)    //escape
            {
                // When the weekly panel is open, Escape only closes it and lifts BlokadaSkanera;
                // Handled stops the key from going further.
                if (panelWeeks.Visible == true) {
                    e.Handled = true;
                    panelWeeks.Visible = false;
                    this.BlokadaSkanera = false;
                    textBox1.Focus();
                    return;
                }

                // Otherwise Escape leaves the screen, releasing the reader the same way as the
                // exit button.
                switch (Program.TypTerminala) {
                    case enumTTypTerminala.Motorola:
                        if (MyReader2 != null) {
                            MyReader2.OnScan -= new Symbol.Barcode2.Barcode2.OnScanHandler(MyReader2_OnScan);
                            MyReader2.Dispose();
                        }
                        break;
                    default:
                        break;
                }

                this.Close();
                return;
            }

            // Enter with an empty box just keeps focus; with text it searches, and exceptions are
            // shown rather than propagated.
            if (e.KeyChar == 13) //enter
            {

                if (textBox1.Text == "") {
                    textBox1.Focus();
                    return;
                }
                try {
                    this.Searchitem(this.textBox1.Text, "");
                } catch (Exception E) {
                    System.Windows.Forms.MessageBox.Show(E.Message);
                }
                return;
            }

            if (e.KeyChar == 8)//Backspace
            {
                return;
            }

            // A selection lets the next key replace the selected text, so the length limit below
            // is skipped.
            if (textBox1.SelectedText != "")
                return;

            // With no selection, once the box holds 13 characters further keys are swallowed,
            // capping input at EAN-13 length; e.g. with a full 13-digit code a 14th digit is
            // ignored, while selecting the text first lets a new code replace it.
            if (textBox1.Text.Length < 13) //ean8 lub ean13
                return;

            
            e.Handled = true;
            
        }

        /// <summary>
        /// Looks up a scanned or typed code, fills the screen from Item and its history, and then
        /// offers to change an existing document row or, for type 1 documents, opens the add dialog
        /// at once. Shares the row selection and arrow logic with buttonWyszukiwanie_Click and
        /// buttonDodaj_Click.
        /// </summary>
        void Searchitem(string code, string code2d) {

            labelLikwidacje.Visible = false;

           
            
            // Icons, the print picture, extra price, liquidation and DLV texts and the promotion
            // panel are cleared before the blocking check, so they are cleared even when the scan
            // is ignored.
            this.pictureBoxTowarTop.Visible = this.pictureBoxTowarCadencier.Visible = pictureBoxTowarCC.Visible = pictureBoxTowarN.Visible = false;

            try {
                (new Symbol.Keyboard.KeyPad()).AlphaMode = false;
            }
            catch { }

            pictureBoxWydrukPolki.Visible = false;
            labelPtaszekIlosc.Text = "";
            this.labelCenaExtra.Text = "";
            
            this.labelCenaExtra.BackColor = this.labelInfo.BackColor;

            this.labelLikwidacje.Text = "";
            this.labelDLV.Text = "";
            this.labelNazwa.BackColor = System.Drawing.Color.White;
            this.panelPromo.Visible = false;
            timerKolory.Enabled = false;
            // Returning here leaves Item and ItemsH unchanged, because they are replaced only
            // after this check.
            if (this.BlokadaSkanera == true)
                return;
            try {
                this.inputPanel1.Enabled = false;
            } catch {
            } 
            this.labelNazwa.BackColor = System.Drawing.Color.White;
            // Refresh forces the cleared screen, and below the 'Wyszukiwanie...' banner, to paint
            // before the lookup runs.
            this.Refresh();
            Item = new ClassItem();
            ItemsH = new List<ClassItemHistoria>();
            okno.CursorShow();
            labelSearching.Visible = true;
            labelSearching.BringToFront();
            labelSearching.Refresh();
            try {
                // Lookup order: by the code as given, then by ITM8 when SzukajPoITM8 is set, then
                // among the extra codes. When a fallback finds the product, code is replaced by
                // Item.EAN so history, label counts and the duplicate check below all use the EAN;
                // e.g. typing an ITM8 number loads the history kept under the product's EAN.
                Item = ClassSearch.Search(code);
                if (Item.Found == false) {
                    if (Parametry.SzukajPoITM8 == true)
                        Item = ClassSearch.SearchITM8(code);
                    if (Item.Found == false)
                        Item = ClassSearch.SearchDodatkowe(code);
                    if (Item.Found == true)
                        code = Item.EAN;
                }



                // Found and not-found sounds play only when PlaySound is set; the cursor is hidden
                // first.
                if (Parametry.PlaySound == true) {
                    okno.CursorHide();
                    if (Item.Found == true)
                        (new Common()).PlaySound(Program.ApplicationPath + "\\found.wav");
                    else
                        (new Common()).PlaySound(Program.ApplicationPath + "\\nofound.wav");
                }
            }
            catch
            {
            }
            // Exceptions in the lookup are swallowed, so Item keeps whatever it held when the
            // exception arose and its Found flag decides this branch. The not-found branch clears
            // the display, shows 'Nieznany towar' and leaves the typed code selected.
            if (Item.Found == false) {
                code2d = "";

                this.buttonEtykieta.Visible = this.buttonKompletuj.Visible = this.buttonStrata.Visible = this.buttonIlosci.Visible = false;
                this.labelSearching.Visible = false;
                this.labelInfo.Text = this.labelDodatkowe.Text = this.labelCenaSP.Text = this.labelCenaZ.Text = "";
                this.labelNazwa.Text = "";
                labelPrio.Text = "";
                this.labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
                this.labelDodatkowe.ForeColor = Color.Black;
                this.labelZamSzczeg.Text = "";
                this.buttonDodaj.Visible = false;
                this.buttonPrev.Visible = this.buttonNext.Visible = false;
                label_promocyjne.Visible = false;
                this.pictureBoxOK.Visible = false;

                this.labelFaceInfo.Text = "";

                this.labelITM.Text = "";

                this.labelInfo.Text = "Nieznany towar";

                textBox1.Focus();
                textBox1.SelectAll();
                okno.CursorHide();
                return;
            }





            // The shelf-print icon appears only when a Bluetooth printer is configured.
            if (Parametry.BTPrinterUse == true) {
                this.pictureBoxWydrukPolki.Visible = true;
            }

            // UzupelnijDodatkowe has to run before InfoDodatkowe and Kolor are read; a black
            // background gets white text so the line stays readable.
            Item.UzupelnijDodatkowe();
            this.labelDodatkowe.Text = Item.InfoDodatkowe;

            this.labelDodatkowe.BackColor = Color.FromArgb(Item.Kolor);
            if (Item.Kolor == Color.Black.ToArgb())
                this.labelDodatkowe.ForeColor = Color.White;
            else
                this.labelDodatkowe.ForeColor = Color.Black;

            // Dodaj visibility is set again after the history load below; the later assignment is
            // the one that lasts.
            this.buttonDodaj.Visible = true;
            if (ZabronDodawania == true)
                this.buttonDodaj.Visible = false;
            
            
            this.buttonEtykieta.Visible = true;
            this.buttonKompletuj.Visible = true;
            this.buttonStrata.Visible = true;
            this.buttonIlosci.Visible = true;
            // The quantities button is hidden when ZezwalajIlosci is off.
            if (Parametry.ZezwalajIlosci == false)
                this.buttonIlosci.Visible = false;
  
            // The label button turns red when the label list already holds entries for this EAN
            // and green otherwise; buttonEtykieta_Click uses the same count for its duplicate
            // prompt.
            if ((new Common()).IleEtykietEan(code) > 0)
                this.buttonEtykieta.ForeColor = Color.Red;
            else
                this.buttonEtykieta.ForeColor = Color.Green;

            // The DLV part is left out for zero or negative values and Zarzad follows after a
            // carriage return; e.g. DLV 120 gives DLV:120 followed by the Zarzad text.
            labelDLV.Text = Item.DLV > 0 ? "DLV:" + Item.DLV.ToString() : "";
            labelDLV.Text += "\r" + Item.Zarzad;


            this.buttonEtykieta .Refresh();
            // Detention text is filled only when ShowDetencja is on; an exception from GetDetencja
            // leaves the previous text in place.
            if (Parametry.ShowDetencja == true) {
                if (Item.Found == true) {
                    try {
                        labelDetencja.Text = Item.GetDetencja();
                    }
                    catch {
                    }
                }
                else
                    labelDetencja.Text = "";
            }    
            else
                labelDetencja.Text = "";
            // Cadencier, top-list and new-product icons mirror the item's list flags.
            if (Item.Found == true) {
                pictureBoxTowarCadencier.Visible = Item.IsListaCadencier;
                pictureBoxTowarTop.Visible = Item.IsListaTop;
                pictureBoxTowarN.Visible = Item.IsListaNowosci;
            }

            // With ShowOkresy on, the period and liquidation labels are filled, and the
            // CieszyCenka flag is shown as an icon when the method is I, or as an orange name
            // background for any other method.
            if (Parametry.ShowOkresy == true) {
                if (Item.Found == true) {
                    this.labelOkresy.Text = Item.GetOkresy();
                    labelLikwidacje.Visible = true;
                    labelLikwidacje.Text = Item.GetOkresyLikwidacji();
                    if (Parametry.ShowCieszyCenka == true) {
                        if (Parametry.ShowCieszyCenkaMethod == "I") {

                            pictureBoxTowarCC.Visible = Item.IsCieszyCenka;
                        }
                        else {
                            if (Item.IsCieszyCenka == true) {
                                this.labelNazwa.BackColor = Program.OrangeTFT;
                            }
                        }
                    }
                }
                else {
                    this.labelOkresy.Text = "";
                    this.labelLikwidacje.Text = "";
                }
            }


            // A failing history search leaves ItemsH as the empty list created earlier in this
            // method.
            try {
                this.ItemsH = ClassSearch.SearchH(code);
            }
            catch {
            }

            // Each history row receives the product's ItemMaxColi; a failing cast only skips that
            // row.
            for (int n = 0; n < ItemsH.Count; ++n) {
                try {
                    ItemsH[n].Ilewcoli = (int)Item.ItemMaxColi;
                } catch { }
            }

            // Without history the order-detail text, arrows, promo marker and tick are cleared.
            if (ItemsH.Count == 0) {
                this.labelZamSzczeg.Text = "";
                this.buttonPrev.Visible = false;
                this.buttonNext.Visible = false;
                label_promocyjne.Visible = false;
                this.pictureBoxOK.Visible = false;

            }
            okno.CursorHide();
            labelSearching.Visible = false;
            CurrentItem = 0;
            // TotalItems is captured here and drives the arrow handlers until the next load.
            TotalItems = ItemsH.Count;
            this.buttonDodaj.Visible = Item.Found;
            if (ZabronDodawania == true)
                this.buttonDodaj.Visible = false;

            // The arrows are reset first; with more than one row the next arrow appears, and the
            // block below recomputes both arrows from the chosen row.
            this.buttonPrev.Visible = this.buttonNext.Visible = false;
            if (TotalItems > 1) {
                this.buttonNext.Visible = true;
            }


                // Picks the starting row: the first with Order > 0, otherwise the last row,
                // because cur is overwritten on each row without an order until a match breaks
                // out. Example: Orders 0,5,0 give row 1; Orders 0,0,0 give row 2. Then the first
                // row whose DataEnd is today overrides either choice.
                int cur = -1;
                if (TotalItems > 0) {
                    for (int n = 0; n < TotalItems; ++n)
                        if (ItemsH[n].Order > 0) {
                            cur = n;
                            break;
                        }
                        else {
                            cur = n;
                        }
                }
                if (cur != -1) {
                    CurrentItem = cur;
                    //znajdź wg. daty danej DataStart<=dzisiaj<=DataEnd
                    for (int n = 0; n < ItemsH.Count; ++n) {
                        if (ItemsH[n].DataEnd.Date == DateTime.Today.Date) {
                            CurrentItem = n;
                            break;
                        }
                    }


                    // Next shows unless the chosen row is the last; previous shows unless it is
                    // the first. E.g. with 3 rows and row 2 chosen, only the previous arrow shows.
                    if (CurrentItem < TotalItems - 1) {
                        this.buttonNext.Visible = true;
                    }
                    else {
                        this.buttonNext.Visible = false;
                    }
                    this.buttonPrev.Visible = true;
                    if (CurrentItem == 0) {
                        this.buttonPrev.Visible = false;
                    }

                    // Only this call passes code2d, so the label price check runs on the first
                    // display after a scan and not when paging.
                    ShowItem(CurrentItem,code2d);
                }
                else {
                    // cur is -1 only when there are no history rows; ShowItem(0) then takes its
                    // branch for an empty history.
                    ShowItem(0,code2d);
                }
                // In demo mode with ten or more positions the add button is disabled and the
                // method ends before the existing-position check and the automatic add.
                if (Program.Demo == true && Program.Dokument.IlePozycji >= 10) {
                    this.buttonDodaj.Enabled = false;
                    new MessageBoxEx().Show("Wersja demonstracyjna ograniczona jest do 10 pozycji w dokumencie");
                    return;
                }

            // If the EAN is already on the document, a Yes lets the clerk change its quantity
            // through AktualizujPozycje and the method ends there; otherwise a type 1 document
            // opens the add dialog straight away, as if Dodaj had been pressed.
            if (Item.Found == true) { 
                    int idpoz = -1;
                    int ilejest = 0;
                    Program.Dokument.ZnajdzPozycje(Item.EAN, ref idpoz, ref ilejest);
                    if (idpoz > -1) {
                        if (new MessageBoxEx().Show("Czy chcesz zmienić ilość towaru w zamówieniu?\nIlość COLI w zamówieniu:" + ilejest.ToString() + "\n" + labelInfo.Text, "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                            return;
                        this.Invoke(new MethodInvoker4(AktualizujPozycje), idpoz, ilejest);
                        return;
                    }
                    if (Program.Dokument.Typ == 1) {
                        this.Invoke(new MethodInvoker3(buttonDodaj_Click), new object[] { null, null });
                    }
                }
        }
        /// <summary>
        /// Paints Item and history row nr: labelInfo gets the product text, labelZamSzczeg the row
        /// text and colour, and the promotion, delivery tick, price and face labels are updated.
        /// The branch for more than one row and the other branch build the same text; the second
        /// also handles an empty history. nr has to be a valid index whenever ItemsH is not empty.
        /// For a PDF417 scan the price in code2d is checked against the stored sale price.
        /// </summary>
        void ShowItem(int nr, string code2d) {
            labelITM.ForeColor = System.Drawing.Color.Black;
            if (this.Item.Found == true) {
                string temp = "";
                string info = "";
                
                if (this.ItemsH.Count > 1) {
                    // An aktywny value of TAK in any letter case shows T, anything else N; the
                    // character '\x80' is removed from the name before display.
                    temp = temp + this.Item.EAN + "   " + (this.Item.aktywny.ToUpper() == "TAK" ? "T" : "N") + "   " + this.Item.nom + "\n";
                    temp = temp + this.Item.dostawca + "\n";
                    temp = temp + "\n";
                    this.labelNazwa.Text = this.Item.Nazwa.Replace('\x80'.ToString(), "");
                    if (Program.JestPlanogramSklepu == true) {
                        // With a store planogram loaded, a product missing from it gets a red
                        // name.
                        labelNazwa.ForeColor = (Item.WPlanogramie == true ? Color.Black : Color.Red);
                    }
                    else {
                        labelNazwa.ForeColor = Color.Black;
                    }
                    temp = temp + this.Item.Marka + (Item.Kaucja > 0 ? "      +kaucja:" + Item.Kaucja.ToString("0.00") : "") + "\n";
                    temp = temp + "\n";
                    this.labelCenaZ.Text = "CZ:" + Item.CenaZakupu.ToString("0.00") + "  VAT:" + Item.vat.ToString() + "%";
                    // The format 0.## prints at most two decimals and drops trailing zeros, e.g.
                    // 3.50 shows as 3.5 and 4.00 as 4.
                    temp = temp + "Rot:" + Item.Rotacja.ToString("0.##") + Item.RotacjaSiecString + Item.Zapas + "   ";
                    temp = temp + "COLI:" + Item.COLI + "\n";
                    temp = temp + "Stan:" + Item.StanMag.ToString("0.##") + "  ";
                    if (Program.JestInwentaryzacja) {
                        // The format +0.##;-0.##;0 signs the difference explicitly: 2 shows as +2,
                        // -1.5 as -1.5 and zero as 0.
                        temp = temp + "I:" + Item.StanNowe.ToString("0.##") + "  R:" + Item.Roznica.ToString("+0.##;-0.##;0") + "\n";
                    }
                    else {
                        temp = temp + "\n";
                    }

                    this.labelITM.Text = "ITM8:" + Item.ITM8;
                    labelPrio.Text = (Item.Priorytet == 1 ? "PRIO" : "");
                    // An 8-character ITM8 starting with 6 turns the ITM label red;
                    // buttonDodaj_Click warns about the same pattern before ordering.
                    if (Item.ITM8.Length == 8 && Item.ITM8.Substring(0, 1) == "6")
                        this.labelITM.ForeColor = System.Drawing.Color.Red;
                    else
                        this.labelITM.ForeColor = System.Drawing.Color.Black;

                    // Colour precedence follows statement order: red for Zakonczone, then blue for
                    // an end date of today (or today or tomorrow when NiebieskiKolorTylkoDzisiaj
                    // is off), then red again for WymuszoneZrealizowane, and last green for a
                    // promotional row ending later with zero COLI. Example: a finished row ending
                    // today shows blue unless it is WymuszoneZrealizowane.
                    if (this.ItemsH[nr].Zakonczone == true)
                        this.labelZamSzczeg.ForeColor = System.Drawing.Color.Red;
                    else
                        this.labelZamSzczeg.ForeColor = System.Drawing.Color.Black;

                    if (Parametry.NiebieskiKolorTylkoDzisiaj) {
                        if (this.ItemsH[nr].DataEnd.Date == System.DateTime.Today.Date) this.labelZamSzczeg.ForeColor = System.Drawing.Color.Blue;
                    } else {
                        if (this.ItemsH[nr].DataEnd.Date >= System.DateTime.Today.Date && this.ItemsH[nr].DataEnd.Date <= System.DateTime.Today.Date.AddDays(1)) this.labelZamSzczeg.ForeColor = System.Drawing.Color.Blue;
                    }


                    if (this.ItemsH[nr].WymuszoneZrealizowane == true) this.labelZamSzczeg.ForeColor = System.Drawing.Color.Red;
                    if (this.ItemsH[nr].Promocyjne == true) {
                        // DataEnd.Date is midnight of the end day, so a row ending today is not
                        // later than Now and stays out of the green case.
                        if (this.ItemsH[nr].DataEnd.Date > System.DateTime.Now && this.ItemsH[nr].Ilecoli == 0) this.labelZamSzczeg.ForeColor = Program.GreenTFT;
                    }

                    info = this.ItemsH[nr].DataStart.ToString("yyyy-MM-dd") + "/" + this.ItemsH[nr].DataEnd.ToString("yyyy-MM-dd") + "\n";
                    // When cn is non-zero, COLI and Sztuk share one line and a price line with S,
                    // Z and DLV follows; otherwise COLI gets a line of its own.
                    if (this.ItemsH[nr].cn != 0) {
                        info = info + "COLI:" + this.ItemsH[nr].Ilecoli.ToString() + "  ";
                    } else {
                        info = info + "COLI:" + this.ItemsH[nr].Ilecoli.ToString() + "\n";
                    }
                    info = info + "Sztuk:" + this.ItemsH[nr].Ilesztuk.ToString() + "\n";
                    if (this.ItemsH[nr].infod != "") info = info + this.ItemsH[nr].infod;
                    if (this.ItemsH[nr].cn != 0) info = info + "\nS:" + this.ItemsH[nr].cb.ToString("0.00") + "  Z:" + this.ItemsH[nr].cn.ToString("0.00") + "  DLV:" + this.ItemsH[nr].dvl;
                    if (this.ItemsH[nr].OpisDok != "") info = info + "\nOpis:" + this.ItemsH[nr].OpisDok;

                    // For a promotional row with a delivery ITM8, and only when delivery codes
                    // exist, the OK tick and its count text come from ClassSearch for that ITM8.
                    this.label_promocyjne.Visible = this.ItemsH[nr].Promocyjne;

                    //Jeżeli promocyjne to pokazuj czy jest już ptaszek z podanym w pozycji kodem ITM8 dostawy
                    // Jeżeli dostawa nie została zanotowana to pokaż że nie ma ptaszka
                    if (this.ItemsH[nr].Promocyjne == true) {
                        if (this.ItemsH[nr].ITM8 != "" && Program.IstniejaKodyDostaw == true) {
                            pictureBoxOK.Visible = ClassSearch.CheckPtaszek(this.ItemsH[nr].ITM8);
                            labelPtaszekIlosc.Text = ClassSearch.TekstPtaszek(this.ItemsH[nr].ITM8);
                        }
                    }
                    else {
                        pictureBoxOK.Visible = false;
                    }

                    // The promotion prices come from a fresh CheckPromo lookup by EAN and ITM8; an
                    // active promotion hides labelDetencja, which panelPromo covers.
                    ClassItemPromo pena = ClassSearch.CheckPromo(Item.EAN, Item.ITM8);
                    (new Common()).PokazCenyPromocyjne(labelPromData, labelProm, labelProm2, pena,Item);
                    if (pena.IsPromo == true) {
                            this.labelDetencja.Visible = false;
                    }
                } else {
                    temp = temp + this.Item.EAN + "   " + (this.Item.aktywny.ToUpper() == "TAK" ? "T" : "N") + "   " + this.Item.nom + "\n";
                    temp = temp + this.Item.dostawca + "\n";
                    temp = temp + "\n";
                    this.labelNazwa.Text = this.Item.Nazwa.Replace('\x80'.ToString(), "");
                    if (Program.JestPlanogramSklepu == true) {
                        labelNazwa.ForeColor = (Item.WPlanogramie == true ? Color.Black : Color.Red);
                    }
                    else {
                        labelNazwa.ForeColor = Color.Black;
                    }
                    temp = temp + this.Item.Marka + (Item.Kaucja > 0 ? "      +kaucja:" + Item.Kaucja.ToString("0.00") : "") +"\n";
                    temp = temp + "\n";
                    this.labelCenaZ.Text = "CZ:" + Item.CenaZakupu.ToString("0.00") + "  VAT:" + Item.vat.ToString() + "%";
                    temp = temp + "Rot:" + Item.Rotacja.ToString("0.##") + Item.RotacjaSiecString + Item.Zapas + "   ";
                    temp = temp + "COLI:" + Item.COLI + "\n";
                    temp = temp + "Stan:" + Item.StanMag.ToString("0.##") + "  ";
                    if (Program.JestInwentaryzacja) {
                        temp = temp + "I:" + Item.StanNowe.ToString("0.##") + "  R:" + Item.Roznica.ToString("+0.##;-0.##;0");
                    }
                    else {
                        temp = temp + "\n";
                    }

                    this.labelITM.Text = "ITM8:" + Item.ITM8;
                    labelPrio.Text = (Item.Priorytet == 1 ? "PRIO" : "");
                    if (Item.ITM8.Length == 8 && Item.ITM8.Substring(0, 1) == "6")
                        this.labelITM.ForeColor = System.Drawing.Color.Red;
                    else
                        this.labelITM.ForeColor = System.Drawing.Color.Black;

                    // With no history the order area is emptied, but the promotion lookup still
                    // runs so promotion prices show for products never ordered.
                    if (this.ItemsH.Count == 0) {
                        info = "";
                        this.label_promocyjne.Visible = false;
                        this.pictureBoxOK.Visible = false;

                        ClassItemPromo pena = ClassSearch.CheckPromo(Item.EAN, Item.ITM8);
                        (new Common()).PokazCenyPromocyjne(labelPromData, labelProm, labelProm2, pena, Item);
                        if (pena.IsPromo == true) {
                            this.labelDetencja.Visible = false;
                        }
                    } else {
                        if (this.ItemsH[nr].Zakonczone == true)
                            this.labelZamSzczeg.ForeColor = System.Drawing.Color.Red;
                        else
                            this.labelZamSzczeg.ForeColor = System.Drawing.Color.Black;

                        if (Parametry.NiebieskiKolorTylkoDzisiaj) {
                            if (this.ItemsH[nr].DataEnd.Date == System.DateTime.Today.Date) this.labelZamSzczeg.ForeColor = System.Drawing.Color.Blue;
                        } else {
                            if (this.ItemsH[nr].DataEnd.Date >= System.DateTime.Today.Date && this.ItemsH[nr].DataEnd.Date <= System.DateTime.Today.Date.AddDays(1)) this.labelZamSzczeg.ForeColor = System.Drawing.Color.Blue;
                        }


                        if (this.ItemsH[nr].WymuszoneZrealizowane == true) this.labelZamSzczeg.ForeColor = System.Drawing.Color.Red;
                        if (this.ItemsH[nr].Promocyjne == true) {
                            if (this.ItemsH[nr].DataEnd.Date > System.DateTime.Now && this.ItemsH[nr].Ilecoli == 0) this.labelZamSzczeg.ForeColor = Program.GreenTFT;
                        }

                        info = this.ItemsH[nr].DataStart.ToString("yyyy-MM-dd") + "/" + this.ItemsH[0].DataEnd.ToString("yyyy-MM-dd") + "\n";
                        if (this.ItemsH[nr].cn != 0) {
                            info = info + "COLI:" + this.ItemsH[nr].Ilecoli.ToString() + "  ";
                        } else {
                            info = info + "COLI:" + this.ItemsH[nr].Ilecoli.ToString() + "\n";
                        }
                        info = info + "Sztuk:" + this.ItemsH[nr].Ilesztuk.ToString() + "\n";
                        if (this.ItemsH[nr].infod != "") info = info + this.ItemsH[nr].infod;
                        if (this.ItemsH[nr].cn != 0) info = info + "\nS:" + this.ItemsH[nr].cb.ToString("0.00") + "  Z:" + this.ItemsH[nr].cn.ToString("0.00") + "  DLV:" + this.ItemsH[nr].dvl;
                        if (this.ItemsH[nr].OpisDok != "") info = info + "\nOpis:" + this.ItemsH[nr].OpisDok;

                        this.label_promocyjne.Visible = this.ItemsH[nr].Promocyjne;
                        //Jeżeli promocyjne to pokazuj czy jest już ptaszek z podanym w pozycji kodem ITM8 dostawy
                        // Jeżeli dostawa nie została zanotowana to pokaż że nie ma ptaszka
                        if (this.ItemsH[nr].Promocyjne == true) {
                            if (this.ItemsH[nr].ITM8 != "" && Program.IstniejaKodyDostaw == true) {
                                pictureBoxOK.Visible = ClassSearch.CheckPtaszek(this.ItemsH[nr].ITM8);
                                labelPtaszekIlosc.Text = ClassSearch.TekstPtaszek(this.ItemsH[nr].ITM8);
                            }
                        }
                        else {
                            pictureBoxOK.Visible = false;
                        }


                        ClassItemPromo pena = ClassSearch.CheckPromo(Item.EAN, Item.ITM8);
                        (new Common()).PokazCenyPromocyjne(labelPromData, labelProm, labelProm2, pena, Item);
                        if (pena.IsPromo == true) {
                            this.labelDetencja.Visible = false;
                        }
                    }
                }

                // A brand starting with '^' tints the add button pink; otherwise the default blue
                // is restored, because the same button is reused from product to product.
                if (Item.Marka.IndexOf('^') == 0)
                    this.buttonDodaj.BackColor = System.Drawing.Color.LightPink;
                else
                    this.buttonDodaj.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);


                this.labelInfo.Text = temp;
                // The margin is appended to the purchase-price line only when MarzaDynamiczna is
                // non-zero.
                if (Item.MarzaDynamiczna != 0) this.labelCenaZ.Text += "  M:" + Item.MarzaDynamiczna.ToString("0.00") + "%";
                this.labelCenaSP.Text = "CS:" + Item.CenaSprzedazy.ToString("0.00");
                this.labelZamSzczeg.Text = info;

                // The restock button shows the quantity already queued, e.g. KOM 4, or KOMPLETUJ
                // when there is none.
                buttonKompletuj.Text = (Item.IloscKompletacja > 0 ? "KOM " + Item.IloscKompletacja.ToString() : "KOMPLETUJ");

                if (Parametry.ShowFace == true) {
                    this.labelFaceInfo.Text = Item.FaceInfo;
                }

                // A new empty queue on each display; the timer starts only when more than one
                // colour is queued.
                Kolory = new Queue<string>();

                if (Parametry.ShowCieszyCenka == true && Parametry.ShowCieszyCenkaMethod == "B" && Item.IsCieszyCenka == true) {
                    this.labelNazwa.BackColor = Program.OrangeTFT;
                }

                if (Kolory.Count > 1) timerKolory.Enabled = true;

                if (this.Item.EAN2 != "") {
                    this.labelITM.Text += "\r\n" + Item.EAN2;
                    labelITM.ForeColor = System.Drawing.Color.Blue;
                }

                // The second ';' field of the 2D text is the label price: parsed in the current
                // culture, then again with dots turned into commas, and if both fail it is set
                // equal to the stored price so no warning appears. Example: a label reading 12.99
                // against a stored 11.99 warns, and with a Bluetooth printer a Yes prints a new
                // shelf label.
                if (code2d != "") {
                    decimal cs = Item.CenaSprzedazy;
                    decimal cs2 = 0;
                    try {
                        cs2 = decimal.Parse(code2d.Split(';')[1]);
                    } catch {
                        try {
                            cs2 = decimal.Parse(code2d.Split(';')[1].Replace(".", ","));
                        } catch {
                            cs2 = cs;
                        }
                    }

                    if (cs != cs2) {
                        string mtext = "Cena sprzedaży z kartoteki jest inna niż cena na etykiecie.\r\n\r\n";
                        mtext += "Cena sprzedaży: " + cs.ToString("0.00") + "\r\n";
                        mtext += "Cena na etykiecie: " + cs2.ToString("0.00") + "\r\n";
                        if (Parametry.BTPrinterUse == true)
                            mtext += "Czy wydrukować teraz etykietę na półkę?";
                        if (new MessageBoxEx().Show(mtext, "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            if (Parametry.BTPrinterUse == true)
                                pictureBoxWydrukPolki_Click(null, null);
                    }
                }

                // Clearing the box after a successful display means the next typed code starts
                // fresh.
                textBox1.Text = "";
                textBox1.Focus();

                return;
            } else {
                // Reached when Item is not Found: the product labels are cleared and the typed
                // code stays selected for correction.
                labelInfo.Text = "Nieznany towar";
                labelCenaSP.Text = labelCenaZ.Text = "";
                labelPrio.Text = "";
                labelNazwa.Text = "";
                labelDodatkowe.Text = "";
                labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
                labelDodatkowe.ForeColor = Color.Black;
                labelITM.Text = "";
                buttonKompletuj.Text = "KOMPLETUJ";

                labelFaceInfo.Text = "";
                panelPromo.Visible = false;

                textBox1.Focus();
                textBox1.SelectAll();
                label_promocyjne.Visible = false;
            }
        }

        /// <summary>
        /// Moves one row forward and shows it without code2d; the next arrow hides on the last row
        /// and the previous arrow shows after any move. Example: with 3 rows and row 1 shown, a
        /// click shows row 2 and hides next.
        /// </summary>
        void buttonNext_Click(System.Object sender, System.EventArgs e) {
            if (CurrentItem < TotalItems - 1) {
                CurrentItem++;
                if (CurrentItem < TotalItems - 1) {
                    buttonNext.Visible = true;
                }
                else {
                    buttonNext.Visible = false;
                }
                buttonPrev.Visible = true;
                    ShowItem(CurrentItem,"");
            } else {
                this.buttonNext.Visible = false;
            }
        }

        /// <summary>
        /// Mirror of buttonNext_Click: moves one row back, hides previous on row 0 and shows next
        /// after any move.
        /// </summary>
        void buttonPrev_Click(System.Object sender, System.EventArgs e) {
            if (CurrentItem > 0) {
                CurrentItem--;
                if (CurrentItem > 0) {
                    this.buttonPrev.Visible = true;
                }
                else {
                    this.buttonPrev.Visible = false;
                }
                buttonNext.Visible = true;
                    this.ShowItem(CurrentItem,"");
            } else {
                this.buttonPrev.Visible = false;
            }
        }
       
        /// <summary>
        /// Adds the current Item to Program.Dokument after supplier and activity checks, a COLI
        /// quantity dialog and, for type 1 documents with flag bit 4, a delivery ITM8 prompt. The
        /// reader is disabled while the dialogs are open and re-enabled and re-armed afterwards. A
        /// successful add reloads and redraws the history; when DodajPozycje returns false or
        /// throws, the screen is reset and Item cleared.
        /// </summary>
        void buttonDodaj_Click(System.Object sender, System.EventArgs e) {

            
            if (ZabronDodawania == true)
                return;
            if (Program.Dokument.Typ == 0) {
                // For type 0 documents with flag bit 16 the supplier is matched by
                // case-insensitive prefix against the nazwa column of ListaDostawcowBaza; e.g.
                // supplier XYZ 1 matches a row xyz. Inactive items are refused unless
                // AllowInactiveTowar is set; otherwise a Yes/No warning covers inactive, unlisted,
                // or both. These checks are skipped when the list is empty or the item has no
                // supplier.
                if ((Program.Dokument.Flaga & 16) == 16) {
                    if (Program.ListaDostawcowBaza.Rows.Count > 0 && Item.dostawca != "") {
                        bool dok = false;
                        foreach (DataRow dr in Program.ListaDostawcowBaza.Rows) {
                            if (Item.dostawca.ToUpper().StartsWith(dr["nazwa"].ToString().ToUpper())) {
                                dok = true;
                                break;
                            }
                        }
                        if (Item.aktywny.ToUpper() != "TAK" && Parametry.AllowInactiveTowar == false) {
                            new MessageBoxEx().Show("Nie można zamówić towaru, który jest nieaktywny", "Błąd");
                            return;
                        }
                        if (Item.aktywny.ToUpper() != "TAK" && dok == false) {
                            if (new MessageBoxEx().Show("Towar nieaktywny, ponadto dostawcą dla artykułu jest dostawca lokalny.\nCzy nadal chcesz zamówić ten towar", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                                return;


                        } else if (Item.aktywny.ToUpper() != "TAK") {
                            if (new MessageBoxEx().Show("Towar nieaktywny a dostawcą jest \"baza\". Sprawdź w przyszłości.\nCzy nadal chcesz zamówić ten towar", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                                return;
                        }
                        else if (dok == false) {
                            if (new MessageBoxEx().Show("Towar aktywny, jednakże dostawcą towaru nie jest \"baza\".\nCzy nadal chcesz zamówić ten towar", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                                return;


                        }
                    }
                }
                else {
                    // Without flag bit 16, an 8-character ITM8 starting with 6 asks for
                    // confirmation when CheckITMStandardowe is on.
                    if (Parametry.CheckITMStandardowe && Item.ITM8 != "" && Item.ITM8.StartsWith("6") == true && Item.ITM8.Length == 8)
                        if (new MessageBoxEx().Show("Uwaga towar niedostępny w CADENCIER – towar promocyjny. Czy na pewno zamówić?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                            return;
                }
            }


            String info = "";
            // Type 1 documents show sale and purchase price, rotation, COLI and stock in the
            // dialog above the prompt; other types show only the name and the prompt.
            if (Program.Dokument.Typ == 1) {

                info = info + "CenaS:" + Item.CenaSprzedazy + "   CenaZ:" + Item.CenaZakupu + "\n";
                info = info + "Rot:" + Item.Rotacja.ToString("0.##") + Item.RotacjaSiecString + Item.Zapas + "   ";
                info = info + "COLI:" + Item.COLI + "\n";
                info = info + "Stan:" + Item.StanMag + "  ";

                if (Program.JestInwentaryzacja) {
                    info = info + "I:" + Item.StanNowe + "  R:" + Item.Roznica.ToString("+#;-#;0") + "\n";
                }
                else {
                    info = info + "\n";
                }

            }

            try {
                // The reader is disabled while the dialog is open so a scan cannot start a search
                // behind it; DoEvents lets pending messages run first.
                MyReader2.Disable();
                System.Windows.Forms.Application.DoEvents();
            } catch { }

            PriviLor.Okna.InputBox form = new PriviLor.Okna.InputBox(Item.Nazwa.Replace('\x80'.ToString(), 
                "") + "\n" + info + "Podaj ilość COLI towaru", "", false);


            form.NumericOnly = true;
            form.labelDodatkowe.Visible = true;

            form.labelDodatkowe.Text = this.labelDodatkowe.Text;
            form.labelDodatkowe.BackColor = this.labelDodatkowe.BackColor;
            // Compares with Color.Black exactly, so only a pure black background copied from
            // labelDodatkowe switches the dialog text to white.
            if (form.labelDodatkowe.BackColor == Color.Black)
                form.labelDodatkowe.ForeColor = Color.White;
            if (Parametry.ShowDetencja == true) {
                if (Item.Found == true) {
                    form.labelDetencja.Visible = true;
                    form.labelDetencja.Text = Item.GetDetencja();
                }
                else
                    form.labelDetencja.Text = "";
            }
            else
                labelDetencja.Text = "";


            // Periods are copied into the dialog only when they are both enabled and currently
            // visible on this screen.
            if (Parametry.ShowOkresy == true && this.labelOkresy.Visible == true) {
                if (Item.Found == true) {
                    form.labelOkresy.Visible = true;
                    form.labelOkresy.Text = Item.GetOkresy();
                }
                else
                    form.labelOkresy.Text = "";
            }

            // Cancel re-enables and re-arms the reader and returns without touching the document
            // or the screen.
            if (form.ShowDialog() != DialogResult.OK) {
                try {
                    MyReader2.Enable();
                    System.Windows.Forms.Application.DoEvents();
                    MyReader2.Scan();
                } catch { }

                return;
            }



            try {
                MyReader2.Enable();
                System.Windows.Forms.Application.DoEvents();
                MyReader2.Scan();
            } catch { }


            // Empty input or text that Convert.ToDecimal rejects ends the add without a message;
            // the value is later converted again with ToInt32, so a fractional value passes here
            // but throws there and lands in the catch that resets the screen.
            if (form.textBox1.Text == "")
                return;
            try {
                System.Convert.ToDecimal(form.textBox1.Text);
            } catch {
                return;
            }
            string itm = "";

            //Obsluga linku	
            if (Program.Dokument.Typ == 1) {
                // Type 1 documents with flag bit 4 ask for the delivery ITM8; type 1 without that
                // bit leaves itm empty, and other document types use the product's own ITM8.
                if ((Program.Dokument.Flaga & 4) == 4) {
                    PriviLor.Okna.InputBox formlink = new PriviLor.Okna.InputBox(Item.Nazwa + "\nKod ITM8 dostawy:", "", false);
                    if (Parametry.ShowDetencja == true) {
                        if (Item.Found == true) {
                            form.labelDetencja.Visible = true;
                            form.labelDetencja.Text = Item.GetDetencja();
                        }
                        else
                            form.labelDetencja.Text = "";
                    }
                    else
                        labelDetencja.Text = "";


                    if (Parametry.ShowOkresy == true && this.labelOkresy.Visible == true) {
                        if (Item.Found == true) {
                            form.labelOkresy.Visible = true;
                            form.labelOkresy.Text = Item.GetOkresy();
                        }
                        else
                            form.labelOkresy.Text = "";
                    }


                    // The delivery code is taken from the box after the dialog closes, whatever
                    // button closed it.
                    formlink.ShowDialog();
                    itm = formlink.textBox1.Text;
                }
            }
            else
                itm = Item.ITM8;



            try {
                int cc = System.Convert.ToInt32(form.textBox1.Text);
                int cswcoli = System.Convert.ToInt32(Item.COLI);

                // DodajPozycje receives the COLI count, the item's COLI size, the delivery code,
                // the PrzyDodawaniuAtualizuj switch and the current prices and DLV; only a true
                // result takes the refresh path.
                if (Program.Dokument.DodajPozycje(Item, System.Convert.ToInt32(form.textBox1.Text), System.Convert.ToInt32(Item.COLI),
                    itm, Parametry.PrzyDodawaniuAtualizuj, Item.CenaZakupu, Item.CenaSprzedazy, Item.DLV)) {
                    textBox1.Focus();
                    textBox1.SelectAll();
                    // Variable-weight EANs with prefix 21, 24, 25, 27, 28 or 29 and 13 characters
                    // keep their first 7 characters and end in six zeros before the history
                    // search; e.g. 2912345012345 becomes 2912345000000.
                    if (Item.EAN.StartsWith("21") || Item.EAN.StartsWith("24") || Item.EAN.StartsWith("29") || Item.EAN.StartsWith("25") || Item.EAN.StartsWith("27") || Item.EAN.StartsWith("28")) {
                        if (Item.EAN.Length == 13) {
                            Item.EAN = Item.EAN.Substring(0, 7) + "000000";
                        }
                    }
                    

                    // History is reloaded so the new document row appears among the order rows,
                    // with ItemMaxColi copied to each row as in Searchitem.
                    ItemsH = ClassSearch.SearchH(Item.EAN);
                    for (int n = 0; n < ItemsH.Count; ++n) {
                        try {
                            ItemsH[n].Ilewcoli = (int)Item.ItemMaxColi;
                        } catch { }
                    }
                    TotalItems = ItemsH.Count;
                    this.buttonDodaj.Visible = Item.Found;
                    if (ZabronDodawania == true)
                        this.buttonDodaj.Visible = false;

                    this.buttonPrev.Visible = this.buttonNext.Visible = false;
                    if (TotalItems > 1) {
                        this.buttonNext.Visible = true;
                    }

                    // Same starting-row rule as in Searchitem: the first row with Order > 0, else
                    // the last row, overridden by the first row ending today.
                    int cur = -1;
                    if (TotalItems > 0) {
                        for (int n = 0; n < TotalItems; ++n)
                            if (ItemsH[n].Order > 0) {
                                cur = n;
                                break;
                            }
                            else {
                                cur = n;
                            }
                    }
                    if (cur != -1) {
                        CurrentItem = cur;
                        //znajdź wg. daty danej DataStart<=dzisiaj<=DataEnd
                        for (int n = 0; n < ItemsH.Count; ++n) {
                            if (ItemsH[n].DataEnd.Date == DateTime.Today.Date) {
                                CurrentItem = n;
                                break;
                            }
                        }

                        if (CurrentItem < TotalItems - 1) {
                            this.buttonNext.Visible = true;
                        }
                        else {
                            this.buttonNext.Visible = false;
                        }
                        this.buttonPrev.Visible = true;
                        if (CurrentItem == 0) {
                            this.buttonPrev.Visible = false;
                        }
                        this.ShowItem(CurrentItem,"");
                    }
                    else {
                        this.ShowItem(0,"");
                    }



                    // The restock caption is refreshed because ShowItem has just repainted the
                    // item.
                    buttonKompletuj.Text = (Item.IloscKompletacja > 0 ? "KOM " + Item.IloscKompletacja.ToString() : "KOMPLETUJ");

                    return;
                }
            } catch (Exception E) {
                new MessageBoxEx().Show(E.Message);
            }

            // Reached when DodajPozycje returned false or threw: the arrows and add button are
            // hidden, the history emptied, Item replaced with a fresh ClassItem and the product
            // labels cleared.
            buttonKompletuj.Text = "KOMPLETUJ";
            this.buttonNext.Visible = this.buttonPrev.Visible = false;
            this.buttonDodaj.Visible = false;
            this.labelZamSzczeg.Text = "";
            CurrentItem = 0;
            ItemsH.Clear();
            this.Item = new ClassItem();
            
            TotalItems = 0;
            this.textBox1.Focus();

            this.labelCenaZ.Text = this.labelCenaSP.Text = "";
            labelPrio.Text = "";
            this.labelNazwa.Text = "";
            this.labelInfo.Text = this.labelDodatkowe.Text = "";
            this.labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
            this.labelDodatkowe.ForeColor = Color.Black;
            this.labelSearching.Visible = false;
            labelITM.Text = "";
            this.labelNazwa.BackColor = System.Drawing.Color.White;

        }
        /// <summary>
        /// Lets the clerk change the COLI count of an existing document row idpoz, starting from
        /// ilejest, then clears the screen as after an add. The second field of InputBox2 and its
        /// label are hidden so only the count is asked.
        /// </summary>
        void AktualizujPozycje(int idpoz, int ilejest) {
            PriviLor.Okna.InputBox2 form = new PriviLor.Okna.InputBox2("Ilość COLI w zamówieniu:" + ilejest.ToString(), ilejest.ToString(), false);
            form.NumericOnly = true;
            form.label2.Text = "Ile COLI";
            form.label3.Visible = false;
            form.textBox2.Visible = false;
            if (form.ShowDialog() == DialogResult.OK) {
                int il = -1;
                try {
                    // Parsed with a fresh NumberFormatInfo, so the result does not depend on the
                    // device culture; a failed parse leaves -1. Negative or unreadable input gives
                    // the error message, 0 removes the row and a positive value becomes the new
                    // COLI count.
                    il = Int32.Parse(form.textBox1.Text, new System.Globalization.NumberFormatInfo());
                } catch {
                }
                if (il < 0) {
                    new MessageBoxEx().Show("Nieprawidłowa ilość");
                }
                else if (il == 0) {
                    Program.Dokument.UsunPozycje(idpoz);
                }
                else {
                    Program.Dokument.ZMienIloscPozycji(idpoz, (decimal)il);
                }
            }
            form.Dispose();

            // The screen is cleared whether the dialog was confirmed or cancelled, so the next
            // scan starts from a blank product.
            this.buttonNext.Visible = this.buttonPrev.Visible = false;
            this.buttonDodaj.Visible = false;
            this.labelZamSzczeg.Text = "";
            CurrentItem = 0;
            ItemsH.Clear();
            this.Item = new ClassItem();
            TotalItems = 0;
            this.textBox1.Focus();

            this.labelCenaSP.Text = this.labelCenaZ.Text = "";
            labelPrio.Text = "";
            this.labelNazwa.Text = "";
            this.labelInfo.Text = this.labelDodatkowe.Text = "";
            this.labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
            this.labelDodatkowe.ForeColor = Color.Black;
            this.labelSearching.Visible = false;
        }

        /// <summary>
        /// Queues shelf labels for the current product: loads or creates the list of label kinds,
        /// warns when the EAN is already on the label list, asks for a count when
        /// PodawajIloscEtykiet is set, lets the clerk pick a kind and calls Dokument.DodajEtykiete.
        /// BlokadaSkanera is raised for the dialogs and lowered on each exit path.
        /// </summary>
        void buttonEtykieta_Click(System.Object sender, System.EventArgs e) {
            string rodzaj;
            if (Item == null)
                return;
            if (Item.Found == false)
                return;

            // The label kinds are read once per program run from rodzajeetykiet.txt; if reading
            // fails, three default kinds are created and written back with the schema so the next
            // read succeeds.
            if (Program.ListaRodzajeEtykiet == null) {
                try {
                    Program.ListaRodzajeEtykiet = new DataTable();
                    Program.ListaRodzajeEtykiet.ReadXml(Program.ApplicationPath + "\\rodzajeetykiet.txt");
                } catch {
                    Program.ListaRodzajeEtykiet = new DataTable();
                    Program.ListaRodzajeEtykiet.TableName = "RodzajeEtykiet";
                    Program.ListaRodzajeEtykiet.Columns.Add("nazwa", typeof(string));


                    Program.ListaRodzajeEtykiet.Rows.Add(new object[] { "Zwykła" });
                    Program.ListaRodzajeEtykiet.Rows.Add(new object[] { "Promocyjna" });
                    Program.ListaRodzajeEtykiet.Rows.Add(new object[] { "Bocian" });



                    Program.ListaRodzajeEtykiet.WriteXml(Program.ApplicationPath + "\\rodzajeetykiet.txt", XmlWriteMode.WriteSchema);
                }
            }

            // The count comes from Common.IleEtykietEan, the same value that colours the label
            // button red; a No cancels before any dialog.
            int il = (new Common()).IleEtykietEan(Item.EAN);
            if (il > 0)
                if (new MessageBoxEx().Show("Liczba etykiet:" + il.ToString() + "\nEtykieta z tym EAN jest już na liście.\nCzy dodać kolejną etykietę?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;
            BlokadaSkanera = true;
            int ilosc = 0;
            if (Parametry.PodawajIloscEtykiet == true) {
                PriviLor.Okna.InputBox form = new PriviLor.Okna.InputBox("Podaj ilość etykiet", "1", false);
                form.NumericOnly = true;
                form.ZeZnakiem = true;
                if (form.ShowDialog() != DialogResult.OK) {
                    BlokadaSkanera = false;
                    textBox1.Focus();
                    textBox1.SelectAll();
                    return;
                }

                try {
                    // The cast truncates toward zero, e.g. an entry of 2.9 gives 2 labels; text
                    // decimal.Parse rejects shows the parse message and cancels.
                    ilosc = (int)decimal.Parse(form.textBox1.Text);
                } catch (Exception E) {
                    new MessageBoxEx().Show(E.Message);
                    BlokadaSkanera = false;
                    textBox1.Focus();
                    textBox1.SelectAll();
                    return;
                }
            }
            else
                ilosc = 1;


            WyborLista form2 = new WyborLista(Program.ListaRodzajeEtykiet,"Rodzaj etykiety");
            if (form2.ShowDialog() != DialogResult.OK) {
                textBox1.Focus();
                textBox1.SelectAll();
                BlokadaSkanera = false;
                return;
            }
            
            // The kind chosen is passed by its displayed name to DodajEtykiete.
            rodzaj = form2.Nazwa;

            BlokadaSkanera = false;
            labelSearching.Text = "Dodaję etykietę...";
            this.labelSearching.Visible = true;
            this.labelSearching.Refresh();

            Program.Dokument.DodajEtykiete(Item,rodzaj,ilosc);

            // The pause keeps the 'Dodaję etykietę...' banner visible before it is hidden and the
            // search caption restored.
            System.Threading.Thread.Sleep(400);

            this.labelSearching.Visible = false;
            labelSearching.Text = "Wyszukiwanie...";
            textBox1.Focus();
            textBox1.SelectAll();
        }
        /// <summary>
        /// Opens InputBoxDodatkowe for the current item when it is Found, and on OK repaints
        /// labelDodatkowe from the item's InfoDodatkowe and Kolor, again using white text on black.
        /// </summary>
        void DodajDodatkowe(System.Object sender, System.EventArgs e) {
            if (Item == null) {
                textBox1.SelectAll();
                textBox1.Focus();
                return;

            }
            if (Item.Found == false) {
                textBox1.SelectAll();
                textBox1.Focus();
                return;
            }
            BlokadaSkanera = true;
            PriviLor.Okna.InputBoxDodatkowe form = new PriviLor.Okna.InputBoxDodatkowe(Item);
            if (form.ShowDialog() == DialogResult.OK) {
                this.labelDodatkowe.Text = form.Item.InfoDodatkowe;
                this.labelDodatkowe.BackColor = Color.FromArgb(Item.Kolor);
                if (Item.Kolor == Color.Black.ToArgb())
                    this.labelDodatkowe.ForeColor = Color.White;
                else
                    this.labelDodatkowe.ForeColor = Color.Black;
            }
            BlokadaSkanera = false;

            textBox1.SelectAll();
            textBox1.Focus();
        }
        /// <summary>
        /// Records a loss for the current product: loads or creates the list of loss reasons, asks
        /// for a quantity, validates it as positive, asks for a reason and calls
        /// Dokument.DodajStrate with the user's name, brand and purchase price. BlokadaSkanera is
        /// raised for the dialogs and lowered on each exit path.
        /// </summary>
        private void buttonStrata_Click(object sender, EventArgs e) {

            if (Item == null) {
                textBox1.SelectAll();
                textBox1.Focus();
                return;

            }
            if (Item.Found == false) {
                textBox1.SelectAll();
                textBox1.Focus();
                return;
            }

            // Loss reasons are read once from powodystrat.txt; if reading fails, three default
            // reasons are created and saved with the schema.
            if (Program.ListaPowodStrat == null) {
                try {
                    Program.ListaPowodStrat = new DataTable();
                    Program.ListaPowodStrat.ReadXml(Program.ApplicationPath + "\\powodystrat.txt");
                } catch {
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
            // The dialog line shows at most the first 20 characters of the name followed by
            // purchase and sale prices.
            string info = Item.Nazwa.Length > 20 ? Item.Nazwa.Substring(0, 20) : Item.Nazwa;
            info += " Cz=" + Item.CenaZakupu.ToString("0.00") + "    Cs=" + Item.CenaSprzedazy.ToString("0.00");
            string def = "1";
            // For variable-weight items the quantity taken from the EAN is offered as default when
            // ZmiennowagoweGetIlosc is set, with a decimal comma turned into a dot, e.g. 1,250
            // becomes 1.250; otherwise the default is 1.
            if (Parametry.ZmiennowagoweGetIlosc)
                if (Item.IloscZEAN > 0)
                    def = Item.IloscZEAN.ToString().Replace(",", ".");
            PriviLor.Okna.InputBoxStraty form = new PriviLor.Okna.InputBoxStraty("Podaj ilość:", def, false, true);
            form.Item = Item;
            form.labelInfo.Text = info;
            if (form.ShowDialog() != DialogResult.OK) {
                textBox1.SelectAll();
                textBox1.Focus();
                BlokadaSkanera = false;
                return;
            }



            if (form.textBox1.Text == "") {
                textBox1.SelectAll();
                textBox1.Focus();
                BlokadaSkanera = false;
                return;
            }
            // The quantity is parsed in the current culture, then with dots turned into commas; if
            // both fail il stays 0, which the check below rejects.
            decimal il = 0;
            try {
                il = System.Convert.ToDecimal(form.textBox1.Text);
            } catch {
                try {
                    il = System.Convert.ToDecimal(form.textBox1.Text.Replace(".", ","));
                } catch {
                }
            }
            try {


                // Zero, negative and unparseable quantities all reach the same 'Nieprawidłowa
                // ilość' message through this throw.
                if (il <= 0)
                    throw new Exception();
            } catch {
                new MessageBoxEx().Show("Nieprawidłowa ilość");
                BlokadaSkanera = false;
                textBox1.SelectAll();
                textBox1.Focus();
                return;
            }


            WyborLista form3 = new WyborLista(Program.ListaPowodStrat, "Powód straty");
            if (form3.ShowDialog() != DialogResult.OK) {
                textBox1.Focus();
                textBox1.SelectAll();
                BlokadaSkanera = false;
                return;
            }

            string wg = form3.Nazwa;

            BlokadaSkanera = false;
            labelSearching.Text = "Dodaję stratę...";
            this.labelSearching.Visible = true;
            this.labelSearching.Refresh();

            Program.Dokument.DodajStrate(Item, il, wg, Program.Uzytkownik.Nazwa, Item.Marka,Item.cenaZakupu);

            System.Threading.Thread.Sleep(400);

            this.labelSearching.Visible = false;
            labelSearching.Text = "Wyszukiwanie...";
            textBox1.SelectAll();
            textBox1.Focus();
        }

        /// <summary>
        /// Opens PriceCheckWindow for the current EAN; IgnoreScan is held true while it is open so
        /// this form's scan handler drops reads meant for that window.
        /// </summary>
        private void linkLabel1_Click(object sender, EventArgs e) {
            if (Item == null)
                return;
            if (Item.Found == false)
                return;
            if (Item.EAN == "")
                return;
            IgnoreScan = true;
            PriceCheckWindow x = new PriceCheckWindow(Item.EAN);
            x.ShowDialog();
            IgnoreScan = false;
        }

        /// <summary>
        /// Adds a restock quantity for the current product. The input box is given StanMag and
        /// asked to check against it; the entry is truncated to an integer, sent to
        /// Dokument.DodajUzupelnienie and the button caption updated from IloscKompletacja.
        /// </summary>
        private void buttonKompletuj_Click(object sender, EventArgs e) {
            if (Item == null)
                return;
            if (Item.Found == false)
                return;
            try {
                BlokadaSkanera = true;
                PriviLor.Okna.InputBox form = new PriviLor.Okna.InputBox("Uzupełnienie towaru\n" + Item.Nazwa.Replace('\x80'.ToString(), "") + "\n\nDostępna ilość:" + Item.StanMag.ToString("0.##"), "", false);
                form.StanMag = Item.StanMag;
                form.SprawdzajPrzekroczenieStanu = true;
                form.NumericOnly = true;
                form.ZeZnakiem = true;
                if (form.ShowDialog() != DialogResult.OK) {
                    BlokadaSkanera = false;
                    return;
                }


                int il = 0;
                try {
                    // A parse failure shows the message and returns before the banner appears;
                    // exceptions from the dialog or from DodajUzupelnienie are shown by the outer
                    // catch, after which the banner is still hidden and focus restored.
                    il = (int)decimal.Parse(form.textBox1.Text);
                } catch (Exception E) {
                    new MessageBoxEx().Show(E.Message);
                    BlokadaSkanera = false;
                    return;
                }

                BlokadaSkanera = false;
                labelSearching.Text = "Dodaję do kompletacji...";
                this.labelSearching.Visible = true;
                this.labelSearching.Refresh();
                Program.Dokument.DodajUzupelnienie(Item, il);
                buttonKompletuj.Text = (Item.IloscKompletacja > 0 ? "KOM " + Item.IloscKompletacja.ToString() : "KOMPLETUJ");
            } catch (Exception E) {
                new MessageBoxEx().Show(E.Message);
            }
            System.Threading.Thread.Sleep(400);
            this.labelSearching.Visible = false;
            labelSearching.Text = "Wyszukiwanie...";
            textBox1.Focus();
            textBox1.SelectAll();
        }

        /// <summary>
        /// Opens the Wyszukiwanie product search, seeded with the current item's nom when it can be
        /// read, and displays the chosen item the way Searchitem does, without the label price
        /// check and without the automatic add for type 1 documents.
        /// </summary>
        private void buttonWyszukiwanie_Click(object sender, EventArgs e) {
            labelPtaszekIlosc.Text = "";
            BlokadaSkanera = true;
            string nom = "";
            try
            {
                nom = this.Item.nom;
            }
            catch
            {
            }
            Wyszukiwanie x;
            try {
                 x = new Wyszukiwanie(nom);
                 if (x.ShowDialog() != DialogResult.OK) {
                     BlokadaSkanera = false;
                     textBox1.Focus();
                     return;
                 }
                 // The item picked in the dialog replaces Item; a cancel returns before any
                 // display change.
                 this.Item = x.Item;
            }
            catch (Exception E) {
                BlokadaSkanera = false;
                new MessageBoxEx().Show(E.Message);
                return;
            }
            BlokadaSkanera = false;

            // A pick that is not Found clears the screen like a failed scan and hides the print
            // icon.
            if (Item.Found == false) {

                this.buttonEtykieta.Visible = this.buttonKompletuj.Visible = this.buttonStrata.Visible = this.buttonIlosci.Visible = false;
                this.labelSearching.Visible = false;
                this.labelInfo.Text = this.labelDodatkowe.Text = this.labelCenaSP.Text = this.labelCenaZ.Text = "";
                this.labelNazwa.Text = "";
                labelPrio.Text = "";
                this.labelDodatkowe.BackColor = Color.FromArgb(Program.ColorGreen);
                this.labelDodatkowe.ForeColor = Color.Black;
                this.labelFaceInfo.Text = "";
                this.buttonDodaj.Visible = false;
                this.buttonPrev.Visible = false;
                this.buttonNext.Visible = false;

                this.textBox1.Focus();
                this.pictureBoxWydrukPolki.Visible = false;
                okno.CursorHide();
                return;
            }

            Item.UzupelnijDodatkowe();
            this.labelDodatkowe.Text = Item.InfoDodatkowe;

            this.labelDodatkowe.BackColor = Color.FromArgb(Item.Kolor);
            if (Item.Kolor == Color.Black.ToArgb())
                this.labelDodatkowe.ForeColor = Color.White;
            else
                this.labelDodatkowe.ForeColor = Color.Black;

            this.buttonDodaj.Visible = true;
            if (ZabronDodawania == true)
                this.buttonDodaj.Visible = false;

            this.buttonEtykieta.Visible = true;
            this.buttonKompletuj.Visible = true;
            this.buttonStrata.Visible = true;
            this.buttonIlosci.Visible = true;
            if (Parametry.ZezwalajIlosci == false)
                this.buttonIlosci.Visible = false;

            if ((new Common()).IleEtykietEan(Item.EAN) > 0)
                this.buttonEtykieta.ForeColor = Color.Red;
            else
                this.buttonEtykieta.ForeColor = Color.Green;
            // Here the print icon is shown without testing BTPrinterUse, unlike Searchitem.
            this.pictureBoxWydrukPolki.Visible = true;
            this.buttonEtykieta.Refresh();
            if (Parametry.ShowDetencja == true) {
                if (Item.Found == true) {
                    labelDetencja.Text = Item.GetDetencja();

                }
                else
                    labelDetencja.Text = "";
            }
            else
                labelDetencja.Text = "";
            if (Parametry.ShowOkresy == true && this.labelOkresy.Visible == true) {
                if (Item.Found == true) {
                    this.labelOkresy.Text = Item.GetOkresy();
                }
                else
                    this.labelOkresy.Text = "";
            }


            // History is loaded by the item's EAN with ItemMaxColi copied to each row, as in
            // Searchitem.
            this.ItemsH = ClassSearch.SearchH(Item.EAN);
            for (int n = 0; n < ItemsH.Count; ++n) {
                try {
                    ItemsH[n].Ilewcoli = (int)Item.ItemMaxColi;
                } catch { }
            }
            if (ItemsH.Count == 0) {
                this.labelZamSzczeg.Text = "";
                this.buttonPrev.Visible = false;
                this.buttonNext.Visible = false;
                label_promocyjne.Visible = false;
                this.pictureBoxOK.Visible = false;
            }
            okno.CursorHide();
            labelSearching.Visible = false;
            CurrentItem = 0;
            TotalItems = ItemsH.Count;
            this.buttonDodaj.Visible = Item.Found;
            if (ZabronDodawania == true)
                this.buttonDodaj.Visible = false;

            this.buttonPrev.Visible = this.buttonNext.Visible = false;
            if (TotalItems > 1) {
                this.buttonNext.Visible = true;
            }


                // Same starting-row rule as in Searchitem: the first row with Order > 0, else the
                // last row, overridden by the first row ending today.
                int cur = -1;
                if (TotalItems > 0) {
                    for (int n = 0; n < TotalItems; ++n)
                        if (ItemsH[n].Order > 0) {
                            cur = n;
                            break;
                        }
                        else {
                            cur = n;
                        }
                }
                if (cur != -1) {
                    CurrentItem = cur;
                    //znajdź wg. daty danej DataStart<=dzisiaj<=DataEnd
                    for (int n = 0; n < ItemsH.Count; ++n) {
                        if (ItemsH[n].DataEnd.Date == DateTime.Today.Date) {
                            CurrentItem = n;
                            break;
                        }
                    }


                    if (CurrentItem < TotalItems - 1) {
                        this.buttonNext.Visible = true;
                    }
                    else {
                        this.buttonNext.Visible = false;
                    }
                    this.buttonPrev.Visible = true;
                    if (CurrentItem == 0) {
                        this.buttonPrev.Visible = false;
                    }

                    ShowItem(CurrentItem,"");
                }
                else {
                    ShowItem(0,"");
                }
                // Same demo limit as in Searchitem: ten or more positions disable Dodaj and end
                // the method.
                if (Program.Demo == true && Program.Dokument.IlePozycji >= 10) {
                    this.buttonDodaj.Enabled = false;
                    new MessageBoxEx().Show("Wersja demonstracyjna ograniczona jest do 10 pozycji w dokumencie");
                    return;
                }

                //tylko jak znalazlo
                if (Item.Found == true) {
                    int idpoz = -1;
                    int ilejest = 0;
                    Program.Dokument.ZnajdzPozycje(Item.EAN, ref idpoz, ref ilejest);
                    if (idpoz > -1) {
                        if (new MessageBoxEx().Show("Czy chcesz zmienić ilość towaru w zamówieniu?\nIlość COLI w zamówieniu:" + ilejest.ToString() + "\n" + labelInfo.Text, "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                            return;
                        this.Invoke(new MethodInvoker4(AktualizujPozycje), idpoz, ilejest);
                    }
                }
        }



        //Buton drukowania cenówek
        private void pictureBoxWydrukPolki_Click(object sender, EventArgs e) {
            // Picks the shelf label kind and prints through Common.PrintPolka; without an active
            // promotion the kind is Standardowa, and cancelling the manual choice prints nothing.
            if (Item == null)
                return;
            if (Item.EAN == "")
                return;
            ClassItemPromo pena = ClassSearch.CheckPromo(Item.EAN, Item.ITM8);
            enumRodzajEtykiety rodz = enumRodzajEtykiety.Standardowa;
            if (pena.IsPromo == true) {
                if (Parametry.PolkiAutoWyborPromo == true) {
                    if (pena.IsPromo) {
                        // Automatic choice needs today within the promotion dates and the sale
                        // price equal to the promotion price; then an old price above the
                        // promotion gives Promocyjna, otherwise PromocyjnaTaSamaCena. Example:
                        // stara 10.00 and promocyjna 8.00 give Promocyjna. A price that differs
                        // warns that the promotion data is out of date and prints a standard
                        // label.
                        if (System.DateTime.Now.Date >= pena.data_start &&
                         System.DateTime.Now.Date <= pena.data_end) {
                            if (Item.CenaSprzedazy == pena.promocyjna) {
                                if (pena.stara > pena.promocyjna) rodz = enumRodzajEtykiety.Promocyjna;
                                if (pena.promocyjna >= pena.stara) rodz = enumRodzajEtykiety.PromocyjnaTaSamaCena;
                            }
                            else {
                                new MessageBoxEx().Show("UWAGA – prawdopodobnie plik z danymi o promocjach jest NIEKATUALNY. Wygeneruj na nowo plik aktualnych promocji.");
                                rodz = enumRodzajEtykiety.Standardowa;
                            }
                        }
                        else {
                            rodz = enumRodzajEtykiety.Standardowa;
                        }
                    }
                    else {
                        rodz = enumRodzajEtykiety.Standardowa;
                    }
                }
                else {
                    
                    // Manual choice: the second list entry names the promotion and its date range,
                    // and a choice containing 'promocyjna' prints a promotion label, switched to
                    // PromocyjnaTaSamaCena when the promotion price is not lower than the old one.
                    List<string> lista = new List<string>();
                    lista.Add("Standardowa");
                    lista.Add("Promocyjna\r\n" + pena.data_start.ToString("yyyy-MM-dd") + " do " + pena.data_end.ToString("yyyy-MM-dd"));
                    WyborLista form = new WyborLista(lista, "Wydruk etykiety "+System.DateTime.Today.ToString("yyyy-MM-dd"));
                    if (form.ShowDialog() != DialogResult.OK)
                        return;
                    if (form.Nazwa.ToLower().Contains("promocyjna")) {
                        rodz = enumRodzajEtykiety.Promocyjna;
                        if (pena.promocyjna >= pena.stara) rodz = enumRodzajEtykiety.PromocyjnaTaSamaCena;

                    }
                    else {
                        rodz = enumRodzajEtykiety.Standardowa;
                    }
                }
               
            }
            else {
                rodz = enumRodzajEtykiety.Standardowa;
            }

                
            (new Common()).PrintPolka(Item,pena,rodz);
        }

        /// <summary>
        /// F1 toggles the weekly sales panel, hiding it and lifting BlokadaSkanera when open, or
        /// filling and showing it when closed; any other key just refreshes LastKeyDate.
        /// </summary>
        private void Skanowanie_KeyDown(object sender, KeyEventArgs e) {
            this.LastKeyDate = System.DateTime.Now;
            if (e.KeyCode == Keys.F1) {
                e.Handled = true;
                if (this.panelWeeks.Visible == true) {
                    this.panelWeeks.Visible = false;
                    this.BlokadaSkanera = false;
                }
                else {
                    PokazOkresyTygodniowe();
                }
                return;

            }
        }

        /// <summary>
        /// The back picture on the weekly panel closes it and lets scans through again.
        /// </summary>
        private void pictureBoxPrev_Click(object sender, EventArgs e) {
            panelWeeks.Visible = false;
            this.BlokadaSkanera = false;
        }

        /// <summary>
        /// Fills the weekly sales overlay for the current product from ClassSearch.Historia and
        /// raises BlokadaSkanera while it is shown. EAN and ITM8 are parsed as numbers for the
        /// query, so both must hold digits only.
        /// </summary>
        private void PokazOkresyTygodniowe() {
            if (this.Item == null || this.Item.EAN == "")
                return;
            this.BlokadaSkanera = true;

            this.panelWeeks.Visible = true;


            DataTable dt = ClassSearch.Historia(long.Parse(this.Item.EAN), int.Parse(this.Item.ITM8), true, false);
            string tekst = "Sprzedaż w tygodniach:\r\n";
            tekst += this.Item.Nazwa;
            tekst += "\r\n";
            tekst += "Stan: " + this.Item.StanMag.ToString("0.##");
            tekst += "\r\n\r\n";
            // The header is padded by hand to line up with the data columns; this works because
            // labelOkresyTygodniowe uses the monospaced Courier New font.
            tekst += "Od        ";
            tekst += " ";
            tekst += "Do   ";
            tekst += " ";
            tekst += "   Ilość";
            tekst += " ";
            tekst += " Śr.Cena";
            tekst += "\r\n";
            tekst += "----------------------------------";
            tekst += "\r\n";

            string line;
            // Each row is start date, end month and day, then quantity and average price each
            // right-padded to 8 characters; e.g. a quantity of 12.5 becomes '   12.50'.
            foreach (DataRow dr in dt.Rows) {
                line = Convert.ToDateTime(dr["okres_start"]).ToString("yyyy-MM-dd");
                line += " ";
                line += Convert.ToDateTime(dr["okres_end"]).ToString("MM-dd");
                line += @" ";
                line += Convert.ToDecimal(dr["ilosc"]).ToString("0.00").PadLeft(8, ' ');
                line += @" ";
                line += Convert.ToDecimal(dr["cena"]).ToString("0.00").PadLeft(8, ' ');
                line += "\r\n";

                tekst += line;

            }

            this.labelOkresyTygodniowe.Text = tekst;
            this.panelWeeks.BringToFront();
        }

        /// <summary>
        /// F2 does nothing without a Bluetooth printer. With one, if at least two seconds have
        /// passed since the last KeyDown, the current item is queued as a price label; otherwise a
        /// shelf label is printed at once unless scanning is blocked.
        /// </summary>
        private void Skanowanie_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F2) {
                if (Parametry.BTPrinterUse == false) {
                    e.Handled = true;
                    return;
                }
                
                // Seconds is the whole-seconds part of the span, so a 2.5 second gap gives 2 and
                // takes the queueing branch.
                if ((System.DateTime.Now - this.LastKeyDate).Seconds >= 2) {
                    if (Item == null)
                        return;
                    this.labelSearching.Text = @"Dodaję cenówkę do listy wydruku...";
                    this.labelSearching.Visible = true;
                    this.labelSearching.Refresh();
                    // The label is inserted with an empty kind and a count of 1, and the banner
                    // stays up for 900 ms before the search caption returns.
                    DodajEtykiete(Item, "", 1);
                    System.Threading.Thread.Sleep(900);
                    this.labelSearching.Visible = false;
                    labelSearching.Text = "Wyszukiwanie...";
                    e.Handled = true;

                    return;
                }
                
                if (this.BlokadaSkanera == false)
                this.pictureBoxWydrukPolki_Click(null, null);
                e.Handled = true;
                return;
                
            }

            
        }

        /// <summary>
        /// Dodaj wycenkę do etykiet
        /// </summary>
        internal bool DodajEtykiete(ClassItem Item, string rodzaj, int ilosc) {
            // Inserts one row into the etykiety table through Program.SqlConnZamowienia with IdDok
            // -1, zero COLI fields and the item's EAN, name, ITM8 and sale price; returns true
            // only when the insert did not throw.
            bool ok = false;
            System.Data.SQLite.SQLiteCommand cmd =
                new System.Data.SQLite.SQLiteCommand("", Program.SqlConnZamowienia);



            cmd.CommandText =
                "INSERT INTO etykiety(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj)";



            cmd.Parameters.AddWithValue("@IdDok", -1);
            cmd.Parameters.AddWithValue("@ean", Item.EAN);
            // The name is stored with the character '\x80' removed, matching how the name is shown
            // on screen.
            cmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\x80'.ToString(), ""));            
            cmd.Parameters.AddWithValue("@ilecoli", 0);
            cmd.Parameters.AddWithValue("@ilewcoli", 0);
            cmd.Parameters.AddWithValue("@ilosc", ilosc);
            cmd.Parameters.AddWithValue("@minilosc", 0);
            cmd.Parameters.AddWithValue("@itmdostawy", Item.ITM8);
            cmd.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
            cmd.Parameters.AddWithValue("@rodzaj", rodzaj);


            try {
                cmd.ExecuteNonQuery();
                ok = true;
            }
            catch {
            }
            // The command is disposed on both outcomes because the exception is caught above
            // rather than propagated.
            cmd.Dispose();
            return ok;


        }
   }
}
