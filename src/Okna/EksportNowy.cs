/*
 * Shows a menu panel with seven sub-panels stacked on top of it, one per kind of queued data, and
 * lets the user send, preview, print or clear each list. Each menu button reads a fresh count from
 * a new Common instance into its panel's label and brings that panel to the front. The back
 * picture on any sub-panel hides all of them, so the menu beneath shows again. Send handlers share
 * one sequence: write or copy the data to a file under Program.ApplicationPath, pick a transfer
 * mode, push the file over TCP with SendFileToPC behind the shared PanelT panel or hand it to a
 * TransmisjaPendrive dialog, and offer to clear the local list only after success. SendFileToPC
 * and GetFileFromPC run the same socket exchange on the UI thread: connect with retries counted
 * against Parametry.TransmisjaTimeout, read a 256-byte header, check its marker text, then stream
 * the file in 8192-byte blocks until a zero-length read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Net.Sockets;
using PriceChecker;

namespace PriceChecker.Okna
{
    /// <summary>
    /// Borderless form with no control box, so the exit picture on the menu panel, which calls
    /// Close, is the only way out the form itself offers.
    /// </summary>
    public class EksportNowy : Form
    {
        /// <summary>
        /// Disposed in Dispose when not null; InitializeComponent here never assigns it, so it
        /// stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Menu panel. The constructor moves every sub-panel to the same origin as this one, so
        /// hiding the sub-panels is what reveals the menu again.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelZamowienia;
        private System.Windows.Forms.Panel panelEtykiety;
        private System.Windows.Forms.Panel panelStraty;
        private System.Windows.Forms.Panel panelMinMax;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelKompletacja;
        private System.Windows.Forms.Panel panelPrzeceny;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonPrzeceny;
        private System.Windows.Forms.Button buttonKompletacje;
        private System.Windows.Forms.Button buttonMinMaxOpt;
        private System.Windows.Forms.Button buttonStraty;
        private System.Windows.Forms.Button buttonEtykiety;
        private System.Windows.Forms.Button buttonZamowienia;
        private System.Windows.Forms.PictureBox pictureBoxPrev;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        /// <summary>
        /// Count labels, one per sub-panel; each is rewritten when its panel opens and again after
        /// any clear, preview or send that can change the list.
        /// </summary>
        private System.Windows.Forms.Label labelIleEtykiet;
        private System.Windows.Forms.Label labelIleStrat;
        private System.Windows.Forms.Label labelIlosciDodatkowe;
        private System.Windows.Forms.Label labelIleKompletacja;
        private System.Windows.Forms.Label labelIlePrzeceny;
        private System.Windows.Forms.PictureBox pictureBoxExit;
        /// <summary>
        /// Buttons of the labels panel: button2 sends the list, button3 clears it, button4 previews
        /// it, as wired in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button buttonWydrukStraty;
        private System.Windows.Forms.Button buttonPodgladStraty;
        private System.Windows.Forms.Button buttonUsunStraty;
        private System.Windows.Forms.Button buttonWyslijStraty;
        private System.Windows.Forms.Button buttonUsunMinMaxOpt;
        private System.Windows.Forms.Button buttonWyslijIlosci;
        private System.Windows.Forms.Button buttonPodgladKompletacja;
        private System.Windows.Forms.Button buttonusunKompletacja;
        private System.Windows.Forms.Button buttonWyslijKompletacja;
        private System.Windows.Forms.Button buttonShowPrzeceny;
        private System.Windows.Forms.Button buttonDeletePrzeceny;
        private System.Windows.Forms.Button buttonSendPrzeceny;
        private System.Windows.Forms.Button buttonSendDocuments2;
        private System.Windows.Forms.Button buttonSendDocuments;
        private System.Windows.Forms.LinkLabel linkLabelDeleteDocs;
        private System.Windows.Forms.Button buttonWydrukEtykiet;
        private System.Windows.Forms.Button buttonNaklejki;
        private System.Windows.Forms.Panel panelNaklejki;
        private System.Windows.Forms.Button buttonNaklejkiUsun;
        private System.Windows.Forms.Button buttonNaklejkiPodglad;
        private System.Windows.Forms.Label labelIleNaklejki;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label label9;

        /// <summary>
        /// Transfer progress panel, created by the first TCP send or receive and added to this
        /// form's Controls at (0,20); every later transfer reuses the same instance.
        /// </summary>
        private PanTran PanelT;
        /// <summary>
        /// Cleared at the start and on success of each transfer method and checked once per connect
        /// attempt; when true the attempt loop throws with the connection-timeout message.
        /// </summary>
        private bool Timeout;
        /// <summary>
        /// Only reset to false after a receive of the min/max/opt file.
        /// </summary>
        private bool Pending;

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base Form release the
        /// controls.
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
        /// Places each panel at its own spot on a 1210 by 682 design surface and wires every
        /// handler; the constructor later shrinks the form and moves all panels to one origin, so
        /// panel positions set here are overridden at run time.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EksportNowy));
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonNaklejki = new System.Windows.Forms.Button();
            this.pictureBoxExit = new System.Windows.Forms.PictureBox();
            this.buttonPrzeceny = new System.Windows.Forms.Button();
            this.buttonKompletacje = new System.Windows.Forms.Button();
            this.buttonMinMaxOpt = new System.Windows.Forms.Button();
            this.buttonStraty = new System.Windows.Forms.Button();
            this.buttonEtykiety = new System.Windows.Forms.Button();
            this.buttonZamowienia = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panelZamowienia = new System.Windows.Forms.Panel();
            this.linkLabelDeleteDocs = new System.Windows.Forms.LinkLabel();
            this.buttonSendDocuments2 = new System.Windows.Forms.Button();
            this.buttonSendDocuments = new System.Windows.Forms.Button();
            this.pictureBoxPrev = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelEtykiety = new System.Windows.Forms.Panel();
            this.buttonWydrukEtykiet = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.labelIleEtykiet = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panelStraty = new System.Windows.Forms.Panel();
            this.buttonWydrukStraty = new System.Windows.Forms.Button();
            this.buttonPodgladStraty = new System.Windows.Forms.Button();
            this.buttonUsunStraty = new System.Windows.Forms.Button();
            this.buttonWyslijStraty = new System.Windows.Forms.Button();
            this.labelIleStrat = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelMinMax = new System.Windows.Forms.Panel();
            this.buttonUsunMinMaxOpt = new System.Windows.Forms.Button();
            this.buttonWyslijIlosci = new System.Windows.Forms.Button();
            this.labelIlosciDodatkowe = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panelKompletacja = new System.Windows.Forms.Panel();
            this.buttonPodgladKompletacja = new System.Windows.Forms.Button();
            this.buttonusunKompletacja = new System.Windows.Forms.Button();
            this.buttonWyslijKompletacja = new System.Windows.Forms.Button();
            this.labelIleKompletacja = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelPrzeceny = new System.Windows.Forms.Panel();
            this.buttonShowPrzeceny = new System.Windows.Forms.Button();
            this.buttonDeletePrzeceny = new System.Windows.Forms.Button();
            this.buttonSendPrzeceny = new System.Windows.Forms.Button();
            this.labelIlePrzeceny = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panelNaklejki = new System.Windows.Forms.Panel();
            this.buttonNaklejkiUsun = new System.Windows.Forms.Button();
            this.buttonNaklejkiPodglad = new System.Windows.Forms.Button();
            this.labelIleNaklejki = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelZamowienia.SuspendLayout();
            this.panelEtykiety.SuspendLayout();
            this.panelStraty.SuspendLayout();
            this.panelMinMax.SuspendLayout();
            this.panelKompletacja.SuspendLayout();
            this.panelPrzeceny.SuspendLayout();
            this.panelNaklejki.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.buttonNaklejki);
            this.panel1.Controls.Add(this.pictureBoxExit);
            this.panel1.Controls.Add(this.buttonPrzeceny);
            this.panel1.Controls.Add(this.buttonKompletacje);
            this.panel1.Controls.Add(this.buttonMinMaxOpt);
            this.panel1.Controls.Add(this.buttonStraty);
            this.panel1.Controls.Add(this.buttonEtykiety);
            this.panel1.Controls.Add(this.buttonZamowienia);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(15, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 320);
            // 
            // buttonNaklejki
            // 
            this.buttonNaklejki.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonNaklejki.Location = new System.Drawing.Point(69, 277);
            this.buttonNaklejki.Name = "buttonNaklejki";
            this.buttonNaklejki.Size = new System.Drawing.Size(151, 36);
            this.buttonNaklejki.TabIndex = 8;
            this.buttonNaklejki.Text = "NAKLEJKI";
            this.buttonNaklejki.Click += new System.EventHandler(this.buttonNaklejki_Click);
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
            // buttonPrzeceny
            // 
            this.buttonPrzeceny.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonPrzeceny.Location = new System.Drawing.Point(69, 235);
            this.buttonPrzeceny.Name = "buttonPrzeceny";
            this.buttonPrzeceny.Size = new System.Drawing.Size(151, 36);
            this.buttonPrzeceny.TabIndex = 6;
            this.buttonPrzeceny.Text = "PRZECENY";
            this.buttonPrzeceny.Click += new System.EventHandler(this.buttonPrzeceny_Click);
            // 
            // buttonKompletacje
            // 
            this.buttonKompletacje.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonKompletacje.Location = new System.Drawing.Point(69, 194);
            this.buttonKompletacje.Name = "buttonKompletacje";
            this.buttonKompletacje.Size = new System.Drawing.Size(151, 36);
            this.buttonKompletacje.TabIndex = 5;
            this.buttonKompletacje.Text = "KOMPLETACJE";
            this.buttonKompletacje.Click += new System.EventHandler(this.buttonKompletacje_Click);
            // 
            // buttonMinMaxOpt
            // 
            this.buttonMinMaxOpt.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonMinMaxOpt.Location = new System.Drawing.Point(69, 153);
            this.buttonMinMaxOpt.Name = "buttonMinMaxOpt";
            this.buttonMinMaxOpt.Size = new System.Drawing.Size(151, 36);
            this.buttonMinMaxOpt.TabIndex = 4;
            this.buttonMinMaxOpt.Text = "MinMaxOpt";
            this.buttonMinMaxOpt.Click += new System.EventHandler(this.buttonMinMaxOpt_Click);
            // 
            // buttonStraty
            // 
            this.buttonStraty.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonStraty.Location = new System.Drawing.Point(69, 112);
            this.buttonStraty.Name = "buttonStraty";
            this.buttonStraty.Size = new System.Drawing.Size(151, 36);
            this.buttonStraty.TabIndex = 3;
            this.buttonStraty.Text = "STRATY";
            this.buttonStraty.Click += new System.EventHandler(this.buttonStraty_Click);
            // 
            // buttonEtykiety
            // 
            this.buttonEtykiety.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonEtykiety.Location = new System.Drawing.Point(69, 71);
            this.buttonEtykiety.Name = "buttonEtykiety";
            this.buttonEtykiety.Size = new System.Drawing.Size(151, 36);
            this.buttonEtykiety.TabIndex = 2;
            this.buttonEtykiety.Text = "ETYKIETY";
            this.buttonEtykiety.Click += new System.EventHandler(this.buttonEtykiety_Click);
            // 
            // buttonZamowienia
            // 
            this.buttonZamowienia.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonZamowienia.Location = new System.Drawing.Point(69, 30);
            this.buttonZamowienia.Name = "buttonZamowienia";
            this.buttonZamowienia.Size = new System.Drawing.Size(151, 36);
            this.buttonZamowienia.TabIndex = 1;
            this.buttonZamowienia.Text = "ZAMÓWIENIA";
            this.buttonZamowienia.Click += new System.EventHandler(this.buttonZamowienia_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 16);
            this.label1.Text = "EKSPORT DANYCH";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelZamowienia
            // 
            this.panelZamowienia.BackColor = System.Drawing.Color.White;
            this.panelZamowienia.Controls.Add(this.linkLabelDeleteDocs);
            this.panelZamowienia.Controls.Add(this.buttonSendDocuments2);
            this.panelZamowienia.Controls.Add(this.buttonSendDocuments);
            this.panelZamowienia.Controls.Add(this.pictureBoxPrev);
            this.panelZamowienia.Controls.Add(this.label2);
            this.panelZamowienia.Location = new System.Drawing.Point(310, 19);
            this.panelZamowienia.Name = "panelZamowienia";
            this.panelZamowienia.Size = new System.Drawing.Size(240, 320);
            // 
            // linkLabelDeleteDocs
            // 
            this.linkLabelDeleteDocs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelDeleteDocs.Location = new System.Drawing.Point(28, 201);
            this.linkLabelDeleteDocs.Name = "linkLabelDeleteDocs";
            this.linkLabelDeleteDocs.Size = new System.Drawing.Size(185, 16);
            this.linkLabelDeleteDocs.TabIndex = 7;
            this.linkLabelDeleteDocs.Text = "Usuń wszystkie dokumenty";
            this.linkLabelDeleteDocs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabelDeleteDocs.Click += new System.EventHandler(this.linkLabelDeleteDocs_Click);
            // 
            // buttonSendDocuments2
            // 
            this.buttonSendDocuments2.BackColor = System.Drawing.Color.White;
            this.buttonSendDocuments2.Location = new System.Drawing.Point(23, 113);
            this.buttonSendDocuments2.Name = "buttonSendDocuments2";
            this.buttonSendDocuments2.Size = new System.Drawing.Size(195, 51);
            this.buttonSendDocuments2.TabIndex = 6;
            this.buttonSendDocuments2.Text = "Wyślij tylko nowe zamówienia";
            this.buttonSendDocuments2.Click += new System.EventHandler(this.buttonSendDocuments2_Click);
            // 
            // buttonSendDocuments
            // 
            this.buttonSendDocuments.BackColor = System.Drawing.Color.White;
            this.buttonSendDocuments.Location = new System.Drawing.Point(23, 41);
            this.buttonSendDocuments.Name = "buttonSendDocuments";
            this.buttonSendDocuments.Size = new System.Drawing.Size(195, 51);
            this.buttonSendDocuments.TabIndex = 5;
            this.buttonSendDocuments.Text = "Wyślij wszystkie zamówienia";
            this.buttonSendDocuments.Click += new System.EventHandler(this.buttonSendDocuments_Click);
            // 
            // pictureBoxPrev
            // 
            this.pictureBoxPrev.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrev.Image")));
            this.pictureBoxPrev.Location = new System.Drawing.Point(190, 270);
            this.pictureBoxPrev.Name = "pictureBoxPrev";
            this.pictureBoxPrev.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxPrev.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPrev.Click += new System.EventHandler(this.pictureBoxPrev_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 16);
            this.label2.Text = "ZAMÓWIENIA";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelEtykiety
            // 
            this.panelEtykiety.BackColor = System.Drawing.Color.White;
            this.panelEtykiety.Controls.Add(this.buttonWydrukEtykiet);
            this.panelEtykiety.Controls.Add(this.button4);
            this.panelEtykiety.Controls.Add(this.button3);
            this.panelEtykiety.Controls.Add(this.button2);
            this.panelEtykiety.Controls.Add(this.labelIleEtykiet);
            this.panelEtykiety.Controls.Add(this.pictureBox1);
            this.panelEtykiety.Controls.Add(this.label3);
            this.panelEtykiety.Location = new System.Drawing.Point(591, 19);
            this.panelEtykiety.Name = "panelEtykiety";
            this.panelEtykiety.Size = new System.Drawing.Size(240, 320);
            // 
            // buttonWydrukEtykiet
            // 
            this.buttonWydrukEtykiet.BackColor = System.Drawing.Color.White;
            this.buttonWydrukEtykiet.Location = new System.Drawing.Point(32, 217);
            this.buttonWydrukEtykiet.Name = "buttonWydrukEtykiet";
            this.buttonWydrukEtykiet.Size = new System.Drawing.Size(176, 51);
            this.buttonWydrukEtykiet.TabIndex = 12;
            this.buttonWydrukEtykiet.Text = "Wydruk etykiet";
            this.buttonWydrukEtykiet.Click += new System.EventHandler(this.buttonWydrukEtykiet_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.Location = new System.Drawing.Point(31, 158);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(176, 51);
            this.button4.TabIndex = 8;
            this.button4.Text = "Podgląd etykiet";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(31, 99);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(176, 51);
            this.button3.TabIndex = 7;
            this.button3.Text = "Usuń listę etykiet";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(33, 41);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(176, 51);
            this.button2.TabIndex = 6;
            this.button2.Text = "Wyślij listę etykiet";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // labelIleEtykiet
            // 
            this.labelIleEtykiet.Location = new System.Drawing.Point(2, 300);
            this.labelIleEtykiet.Name = "labelIleEtykiet";
            this.labelIleEtykiet.Size = new System.Drawing.Size(188, 16);
            this.labelIleEtykiet.Text = "label1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(190, 270);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBoxPrev_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(240, 16);
            this.label3.Text = "ETYKIETY";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelStraty
            // 
            this.panelStraty.BackColor = System.Drawing.Color.White;
            this.panelStraty.Controls.Add(this.buttonWydrukStraty);
            this.panelStraty.Controls.Add(this.buttonPodgladStraty);
            this.panelStraty.Controls.Add(this.buttonUsunStraty);
            this.panelStraty.Controls.Add(this.buttonWyslijStraty);
            this.panelStraty.Controls.Add(this.labelIleStrat);
            this.panelStraty.Controls.Add(this.pictureBox2);
            this.panelStraty.Controls.Add(this.label4);
            this.panelStraty.Location = new System.Drawing.Point(890, 19);
            this.panelStraty.Name = "panelStraty";
            this.panelStraty.Size = new System.Drawing.Size(240, 320);
            // 
            // buttonWydrukStraty
            // 
            this.buttonWydrukStraty.BackColor = System.Drawing.Color.White;
            this.buttonWydrukStraty.Location = new System.Drawing.Point(32, 206);
            this.buttonWydrukStraty.Name = "buttonWydrukStraty";
            this.buttonWydrukStraty.Size = new System.Drawing.Size(176, 46);
            this.buttonWydrukStraty.TabIndex = 10;
            this.buttonWydrukStraty.Text = "Wydruk strat";
            this.buttonWydrukStraty.Click += new System.EventHandler(this.buttonWydrukStraty_Click);
            // 
            // buttonPodgladStraty
            // 
            this.buttonPodgladStraty.BackColor = System.Drawing.Color.White;
            this.buttonPodgladStraty.Location = new System.Drawing.Point(32, 152);
            this.buttonPodgladStraty.Name = "buttonPodgladStraty";
            this.buttonPodgladStraty.Size = new System.Drawing.Size(176, 46);
            this.buttonPodgladStraty.TabIndex = 9;
            this.buttonPodgladStraty.Text = "Podgląd strat";
            this.buttonPodgladStraty.Click += new System.EventHandler(this.buttonPodgladStraty_Click);
            // 
            // buttonUsunStraty
            // 
            this.buttonUsunStraty.BackColor = System.Drawing.Color.White;
            this.buttonUsunStraty.Location = new System.Drawing.Point(32, 98);
            this.buttonUsunStraty.Name = "buttonUsunStraty";
            this.buttonUsunStraty.Size = new System.Drawing.Size(176, 46);
            this.buttonUsunStraty.TabIndex = 8;
            this.buttonUsunStraty.Text = "Usuń listę strat";
            this.buttonUsunStraty.Click += new System.EventHandler(this.buttonUsunStraty_Click);
            // 
            // buttonWyslijStraty
            // 
            this.buttonWyslijStraty.BackColor = System.Drawing.Color.White;
            this.buttonWyslijStraty.Location = new System.Drawing.Point(32, 46);
            this.buttonWyslijStraty.Name = "buttonWyslijStraty";
            this.buttonWyslijStraty.Size = new System.Drawing.Size(176, 46);
            this.buttonWyslijStraty.TabIndex = 7;
            this.buttonWyslijStraty.Text = "Wyślij listę strat";
            this.buttonWyslijStraty.Click += new System.EventHandler(this.buttonWyslijStraty_Click);
            // 
            // labelIleStrat
            // 
            this.labelIleStrat.Location = new System.Drawing.Point(2, 300);
            this.labelIleStrat.Name = "labelIleStrat";
            this.labelIleStrat.Size = new System.Drawing.Size(188, 16);
            this.labelIleStrat.Text = "labelIleStrat";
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
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(240, 16);
            this.label4.Text = "STRATY";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelMinMax
            // 
            this.panelMinMax.BackColor = System.Drawing.Color.White;
            this.panelMinMax.Controls.Add(this.buttonUsunMinMaxOpt);
            this.panelMinMax.Controls.Add(this.buttonWyslijIlosci);
            this.panelMinMax.Controls.Add(this.labelIlosciDodatkowe);
            this.panelMinMax.Controls.Add(this.pictureBox3);
            this.panelMinMax.Controls.Add(this.label5);
            this.panelMinMax.Location = new System.Drawing.Point(15, 345);
            this.panelMinMax.Name = "panelMinMax";
            this.panelMinMax.Size = new System.Drawing.Size(240, 320);
            // 
            // buttonUsunMinMaxOpt
            // 
            this.buttonUsunMinMaxOpt.BackColor = System.Drawing.Color.White;
            this.buttonUsunMinMaxOpt.Location = new System.Drawing.Point(32, 133);
            this.buttonUsunMinMaxOpt.Name = "buttonUsunMinMaxOpt";
            this.buttonUsunMinMaxOpt.Size = new System.Drawing.Size(176, 51);
            this.buttonUsunMinMaxOpt.TabIndex = 8;
            this.buttonUsunMinMaxOpt.Text = "Usuń listę min,max,opt";
            this.buttonUsunMinMaxOpt.Click += new System.EventHandler(this.buttonUsunMinMaxOpt_Click);
            // 
            // buttonWyslijIlosci
            // 
            this.buttonWyslijIlosci.BackColor = System.Drawing.Color.White;
            this.buttonWyslijIlosci.Location = new System.Drawing.Point(32, 62);
            this.buttonWyslijIlosci.Name = "buttonWyslijIlosci";
            this.buttonWyslijIlosci.Size = new System.Drawing.Size(176, 51);
            this.buttonWyslijIlosci.TabIndex = 6;
            this.buttonWyslijIlosci.Text = "Wyślij ilości dodatkowe";
            this.buttonWyslijIlosci.Click += new System.EventHandler(this.buttonWyslijIlosci_Click);
            // 
            // labelIlosciDodatkowe
            // 
            this.labelIlosciDodatkowe.Location = new System.Drawing.Point(2, 300);
            this.labelIlosciDodatkowe.Name = "labelIlosciDodatkowe";
            this.labelIlosciDodatkowe.Size = new System.Drawing.Size(188, 16);
            this.labelIlosciDodatkowe.Text = "label1";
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
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(240, 16);
            this.label5.Text = "MinMaxOpt";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelKompletacja
            // 
            this.panelKompletacja.BackColor = System.Drawing.Color.White;
            this.panelKompletacja.Controls.Add(this.buttonPodgladKompletacja);
            this.panelKompletacja.Controls.Add(this.buttonusunKompletacja);
            this.panelKompletacja.Controls.Add(this.buttonWyslijKompletacja);
            this.panelKompletacja.Controls.Add(this.labelIleKompletacja);
            this.panelKompletacja.Controls.Add(this.pictureBox4);
            this.panelKompletacja.Controls.Add(this.label6);
            this.panelKompletacja.Location = new System.Drawing.Point(310, 345);
            this.panelKompletacja.Name = "panelKompletacja";
            this.panelKompletacja.Size = new System.Drawing.Size(240, 320);
            // 
            // buttonPodgladKompletacja
            // 
            this.buttonPodgladKompletacja.BackColor = System.Drawing.Color.White;
            this.buttonPodgladKompletacja.Location = new System.Drawing.Point(31, 199);
            this.buttonPodgladKompletacja.Name = "buttonPodgladKompletacja";
            this.buttonPodgladKompletacja.Size = new System.Drawing.Size(176, 51);
            this.buttonPodgladKompletacja.TabIndex = 11;
            this.buttonPodgladKompletacja.Text = "Podgląd kompletacji";
            this.buttonPodgladKompletacja.Click += new System.EventHandler(this.buttonPodgladKompletacja_Click);
            // 
            // buttonusunKompletacja
            // 
            this.buttonusunKompletacja.BackColor = System.Drawing.Color.White;
            this.buttonusunKompletacja.Location = new System.Drawing.Point(31, 132);
            this.buttonusunKompletacja.Name = "buttonusunKompletacja";
            this.buttonusunKompletacja.Size = new System.Drawing.Size(176, 51);
            this.buttonusunKompletacja.TabIndex = 10;
            this.buttonusunKompletacja.Text = "Usuń listę kompletacji";
            this.buttonusunKompletacja.Click += new System.EventHandler(this.buttonusunKompletacja_Click);
            // 
            // buttonWyslijKompletacja
            // 
            this.buttonWyslijKompletacja.BackColor = System.Drawing.Color.White;
            this.buttonWyslijKompletacja.Location = new System.Drawing.Point(33, 70);
            this.buttonWyslijKompletacja.Name = "buttonWyslijKompletacja";
            this.buttonWyslijKompletacja.Size = new System.Drawing.Size(176, 51);
            this.buttonWyslijKompletacja.TabIndex = 9;
            this.buttonWyslijKompletacja.Text = "Wyślij listę kompletacji";
            this.buttonWyslijKompletacja.Click += new System.EventHandler(this.buttonWyslijKompletacja_Click);
            // 
            // labelIleKompletacja
            // 
            this.labelIleKompletacja.ForeColor = System.Drawing.Color.Black;
            this.labelIleKompletacja.Location = new System.Drawing.Point(2, 300);
            this.labelIleKompletacja.Name = "labelIleKompletacja";
            this.labelIleKompletacja.Size = new System.Drawing.Size(188, 16);
            this.labelIleKompletacja.Text = "label1";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(190, 270);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(48, 48);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.Click += new System.EventHandler(this.pictureBoxPrev_Click);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(240, 16);
            this.label6.Text = "KOMPLETACJE";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelPrzeceny
            // 
            this.panelPrzeceny.BackColor = System.Drawing.Color.White;
            this.panelPrzeceny.Controls.Add(this.buttonShowPrzeceny);
            this.panelPrzeceny.Controls.Add(this.buttonDeletePrzeceny);
            this.panelPrzeceny.Controls.Add(this.buttonSendPrzeceny);
            this.panelPrzeceny.Controls.Add(this.labelIlePrzeceny);
            this.panelPrzeceny.Controls.Add(this.pictureBox5);
            this.panelPrzeceny.Controls.Add(this.label7);
            this.panelPrzeceny.Location = new System.Drawing.Point(591, 345);
            this.panelPrzeceny.Name = "panelPrzeceny";
            this.panelPrzeceny.Size = new System.Drawing.Size(240, 320);
            // 
            // buttonShowPrzeceny
            // 
            this.buttonShowPrzeceny.BackColor = System.Drawing.Color.White;
            this.buttonShowPrzeceny.Location = new System.Drawing.Point(31, 199);
            this.buttonShowPrzeceny.Name = "buttonShowPrzeceny";
            this.buttonShowPrzeceny.Size = new System.Drawing.Size(176, 51);
            this.buttonShowPrzeceny.TabIndex = 10;
            this.buttonShowPrzeceny.Text = "Podgląd przecen";
            this.buttonShowPrzeceny.Click += new System.EventHandler(this.buttonShowPrzeceny_Click);
            // 
            // buttonDeletePrzeceny
            // 
            this.buttonDeletePrzeceny.BackColor = System.Drawing.Color.White;
            this.buttonDeletePrzeceny.Location = new System.Drawing.Point(31, 132);
            this.buttonDeletePrzeceny.Name = "buttonDeletePrzeceny";
            this.buttonDeletePrzeceny.Size = new System.Drawing.Size(176, 51);
            this.buttonDeletePrzeceny.TabIndex = 9;
            this.buttonDeletePrzeceny.Text = "Usuń listę przecen";
            this.buttonDeletePrzeceny.Click += new System.EventHandler(this.buttonDeletePrzeceny_Click);
            // 
            // buttonSendPrzeceny
            // 
            this.buttonSendPrzeceny.BackColor = System.Drawing.Color.White;
            this.buttonSendPrzeceny.Location = new System.Drawing.Point(32, 62);
            this.buttonSendPrzeceny.Name = "buttonSendPrzeceny";
            this.buttonSendPrzeceny.Size = new System.Drawing.Size(176, 51);
            this.buttonSendPrzeceny.TabIndex = 8;
            this.buttonSendPrzeceny.Text = "Wyślij listę przecen";
            this.buttonSendPrzeceny.Click += new System.EventHandler(this.buttonSendPrzeceny_Click);
            // 
            // labelIlePrzeceny
            // 
            this.labelIlePrzeceny.Location = new System.Drawing.Point(2, 300);
            this.labelIlePrzeceny.Name = "labelIlePrzeceny";
            this.labelIlePrzeceny.Size = new System.Drawing.Size(188, 16);
            this.labelIlePrzeceny.Text = "label1";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(190, 270);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(48, 48);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.Click += new System.EventHandler(this.pictureBoxPrev_Click);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(240, 16);
            this.label7.Text = "PRZECENY";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelNaklejki
            // 
            this.panelNaklejki.BackColor = System.Drawing.Color.White;
            this.panelNaklejki.Controls.Add(this.buttonNaklejkiUsun);
            this.panelNaklejki.Controls.Add(this.buttonNaklejkiPodglad);
            this.panelNaklejki.Controls.Add(this.labelIleNaklejki);
            this.panelNaklejki.Controls.Add(this.pictureBox6);
            this.panelNaklejki.Controls.Add(this.label9);
            this.panelNaklejki.Location = new System.Drawing.Point(888, 345);
            this.panelNaklejki.Name = "panelNaklejki";
            this.panelNaklejki.Size = new System.Drawing.Size(240, 320);
            // 
            // buttonNaklejkiUsun
            // 
            this.buttonNaklejkiUsun.BackColor = System.Drawing.Color.White;
            this.buttonNaklejkiUsun.Location = new System.Drawing.Point(32, 133);
            this.buttonNaklejkiUsun.Name = "buttonNaklejkiUsun";
            this.buttonNaklejkiUsun.Size = new System.Drawing.Size(176, 51);
            this.buttonNaklejkiUsun.TabIndex = 8;
            this.buttonNaklejkiUsun.Text = "Usuń listę naklejek";
            this.buttonNaklejkiUsun.Click += new System.EventHandler(this.buttonNaklejkiUsun_Click);
            // 
            // buttonNaklejkiPodglad
            // 
            this.buttonNaklejkiPodglad.BackColor = System.Drawing.Color.White;
            this.buttonNaklejkiPodglad.Location = new System.Drawing.Point(32, 62);
            this.buttonNaklejkiPodglad.Name = "buttonNaklejkiPodglad";
            this.buttonNaklejkiPodglad.Size = new System.Drawing.Size(176, 51);
            this.buttonNaklejkiPodglad.TabIndex = 6;
            this.buttonNaklejkiPodglad.Text = "Podgląd listy naklejek";
            this.buttonNaklejkiPodglad.Click += new System.EventHandler(this.buttonNaklejkiPodglad_Click);
            // 
            // labelIleNaklejki
            // 
            this.labelIleNaklejki.Location = new System.Drawing.Point(2, 300);
            this.labelIleNaklejki.Name = "labelIleNaklejki";
            this.labelIleNaklejki.Size = new System.Drawing.Size(188, 16);
            this.labelIleNaklejki.Text = "label1";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(190, 270);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(48, 48);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox6.Click += new System.EventHandler(this.pictureBoxPrev_Click);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(240, 16);
            this.label9.Text = "MinMaxOpt";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // EksportNowy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1210, 682);
            this.ControlBox = false;
            this.Controls.Add(this.panelNaklejki);
            this.Controls.Add(this.panelPrzeceny);
            this.Controls.Add(this.panelKompletacja);
            this.Controls.Add(this.panelMinMax);
            this.Controls.Add(this.panelStraty);
            this.Controls.Add(this.panelEtykiety);
            this.Controls.Add(this.panelZamowienia);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EksportNowy";
            this.Text = "EksportNowy";
            this.Load += new System.EventHandler(this.EksportNowy_Load);
            this.panel1.ResumeLayout(false);
            this.panelZamowienia.ResumeLayout(false);
            this.panelEtykiety.ResumeLayout(false);
            this.panelStraty.ResumeLayout(false);
            this.panelMinMax.ResumeLayout(false);
            this.panelKompletacja.ResumeLayout(false);
            this.panelPrzeceny.ResumeLayout(false);
            this.panelNaklejki.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the controls, then reshapes the form for the device screen through okno before
        /// stacking the panels.
        /// </summary>
        public EksportNowy()
        {
            InitializeComponent();
            // Overrides the designer client size of 1210 by 682 with the 240 by 320 size every
            // panel uses.
            this.Size = new System.Drawing.Size(240, 320);

            okno.Full(this);
            okno.CheckMC3000(this);

            var rr = new System.Drawing.Point(0, 0);
            // Chained assignment puts all seven sub-panels at (0,0), exactly over the menu panel,
            // so only their visibility and z-order decide which one the user sees.
            this.panelEtykiety.Location = this.panelKompletacja.Location = this.panelMinMax.Location = this.panelPrzeceny.Location = this.panelStraty.Location = this.panelZamowienia.Location = this.panelNaklejki.Location 
                = rr;
            
            this.panel1.Visible = true;
            this.panel1.Location = rr;
            // Starts with only the menu showing; the sub-panels stay hidden until a menu button
            // opens one.
            UkryjPanele();
        }

        /// <summary>
        /// Shared by the back picture of every sub-panel, so going back always hides all sub-panels
        /// instead of only the current one.
        /// </summary>
        private void pictureBoxPrev_Click(object sender, EventArgs e)
        {
            UkryjPanele();
        }

        /// <summary>
        /// Hiding is enough to return to the menu because panel1 sits under the stacked sub-panels
        /// and is never hidden.
        /// </summary>
        private void UkryjPanele()
        {
            this.panelEtykiety.Visible = this.panelKompletacja.Visible = this.panelMinMax.Visible = this.panelPrzeceny.Visible = this.panelStraty.Visible = this.panelZamowienia.Visible = this.panelNaklejki.Visible = false;
        }

        private void pictureBoxExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs after the constructor; the label print button is shown only when the Bluetooth
        /// printer setting is on, otherwise hidden.
        /// </summary>
        private void EksportNowy_Load(object sender, EventArgs e)
        {
            this.buttonWydrukEtykiet.Visible = Parametry.BTPrinterUse;
            okno.CursorHide();
        }

        /// <summary>
        /// Opens the orders panel without a count label; the send handlers check the document count
        /// themselves.
        /// </summary>
        private void buttonZamowienia_Click(object sender, EventArgs e)
        {
            this.panelZamowienia.Visible = true;
            this.panelZamowienia.BringToFront();
        }

        private void buttonEtykiety_Click(object sender, EventArgs e)
        {
            // Reads the count through a new Common instance on each opening, so the label reflects
            // the list as it stands now, not as it was at form creation.
            this.labelIleEtykiet.Text = "Ilość etykiet:" + new Common().IleEtykiet.ToString();
            this.panelEtykiety.Visible = true;
            this.panelEtykiety.BringToFront();
        }

        private void buttonStraty_Click(object sender, EventArgs e)
        {
            this.labelIleStrat.Text = "Ilość strat:" + new Common().IleStraty.ToString();

            // The loss print button starts visible from the designer and is only ever hidden here
            // when the printer setting is off.
            if (!Parametry.BTPrinterUse)
            {
                buttonWydrukStraty.Visible = false;
            }

            this.panelStraty.Visible = true;
            this.panelStraty.BringToFront();
        }

        private void buttonMinMaxOpt_Click(object sender, EventArgs e)
        {
            this.labelIlosciDodatkowe.Text = "Ilości dodatkowe:" + new Common().IleIlosciDodatkowe.ToString();
            // Sending extra quantities is offered only when Parametry.ZezwalajIlosci is set;
            // clearing stays available either way.
            if (!Parametry.ZezwalajIlosci)
                this.buttonWyslijIlosci.Visible = false;
            this.panelMinMax.Visible = true;
            this.panelMinMax.BringToFront();
        }

        private void buttonKompletacje_Click(object sender, EventArgs e)
        {
            this.labelIleKompletacja.Text = "Ilość kompletacja:" + new Common().IleKompletacja.ToString();
            this.panelKompletacja.Visible = true;
            this.panelKompletacja.BringToFront();
        }

        private void buttonPrzeceny_Click(object sender, EventArgs e)
        {
            this.labelIlePrzeceny.Text = "Ilość przeceny:" + new Common().IlePrzeceny.ToString();
            this.panelPrzeceny.Visible = true;
            this.panelPrzeceny.BringToFront();
        }

        /// <summary>
        /// First status text shown on PanelT before every transfer; both transfer methods and each
        /// caller set it.
        /// </summary>
        string t1 = "Przygotowywanie do transmisji...";

        /// <summary>
        /// Sends the named file to the PC and returns true on success; on failure it returns false
        /// and usually fills TrError, which callers show only when it is not empty. A timeout or a
        /// transfer error deletes the file, so a caller must write it again before another try.
        /// </summary>
        bool SendFileToPC(string NazwaPliku, ref string TrError)
        {

            // Runs on the UI thread, so the wait cursor and progress panel are shown and refreshed
            // by hand; the progress bar stays hidden although its value is updated below.
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            System.Windows.Forms.Cursor.Show();
            PanelT.progressBar1.Visible = false;
            PanelT.label_import.Visible = false;
            PanelT.label_transmisja.Text = t1;
            PanelT.label_transmisja.Visible = true;
            PanelT.Show(); PanelT.progressBar1.Value = 0; PanelT.Refresh();

            // The default host name is resolved through DNS only in USB mode; otherwise the
            // address comes from TransmisjaUserHost.
            string host = Parametry.TransmisjaDefaultHost;

            IPHostEntry hi;
            byte[] rb = new byte[256];

            try
            {
                // With hi left null in the other mode, it is never read, because the same flag
                // chooses the branch below.
                if (Parametry.TransmisjaUSB)
                {
                    hi = Dns.GetHostEntry(host);
                }
                else
                {
                    hi = null;
                }
            }
            catch (Exception e)
            {
                // A DNS failure ends the send before the file is opened or any socket created,
                // with the exception text as the error.
                TrError = e.Message;
                return false;
            }

            bool b = false;
            PanelT.label_transmisja.Text = "Oczekuję na połączenie..";
            PanelT.label_transmisja.Refresh();


            // TrTime counts failed attempts against Parametry.TransmisjaTimeout; it is shared by
            // the connect loop and the header wait loop and also encodes how the loop ended.
            int TrTime = 0;
            Stream stream = null;
            TcpClient TS = null;
            NetworkStream TNS = null;
            string h1 = "";
            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    // Only the first resolved address is tried; an empty address list throws here
                    // and is swallowed, leaving h1 empty.
                    h1 = hi.AddressList[0].ToString();
                }
                else
                {
                    h1 = Parametry.TransmisjaUserHost;
                }
            }
            catch { }

            // An empty host, from a failed lookup or an empty setting, stops the send with a fixed
            // error text before any connection is attempted.
            if (h1 == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }
            Timeout = false;
            try
            {
                // The file is opened before connecting, so a missing file throws into the outer
                // catch and ends as a failure with its message.
                stream = File.OpenRead(NazwaPliku);

                // Runs at most TransmisjaTimeout + 1 connect attempts. With a setting of 5,
                // connect failures at TrTime 0 through 5 raise it to 6, the condition fails and
                // the timeout branch after the loop reports it.
                while (TrTime < Parametry.TransmisjaTimeout + 1)
                {

                    b = false;

                    if (Timeout)
                    {
                        throw new Exception("Przekroczony czas oczekiwania na połączenie");
                    }

                    #region Polaczenie
                    try
                    {
                        // The first attempt constructs the client with host and port, which
                        // connects at once; a failed constructor leaves TS null, so the next
                        // attempt constructs it again.
                        if (TS == null)
                        {
                            TS = new TcpClient(h1, Parametry.TransmisjaDefaultPort);
                        }
                        else
                        {
                            TS.Connect(h1, Parametry.TransmisjaDefaultPort);
                        }
                    }
                    catch
                    {
                        // Failed connects are retried immediately with no pause; DoEvents only
                        // lets the UI repaint between attempts.
                        TrTime++;
                        System.Windows.Forms.Application.DoEvents();
                        continue;
                    }
                    TNS = TS.GetStream();
                    // Resetting here gives the header wait its own full budget of attempts,
                    // separate from the connect failures before it.
                    TrTime = 0;
                    #endregion

                    int ile, wszystkie = 0;
                    #region Dane
                    ile = 0;
                    // Block size for both reading the file and writing the socket; progress is
                    // reported once per block.
                    int BufferSize = 8192;
                    byte[] DataBuffer = new byte[BufferSize];

                    PanelT.label_transmisja.Text = "Wysyłanie: 0";
                    int procent = 0;

                    long _fileSizeBefore;
                    // The length is taken once before sending and is the divisor of the percentage
                    // below.
                    _fileSizeBefore = stream.Length;
                    // Waits for the PC's handshake block of 256 bytes, which CzytajNaglowek reads
                    // whole without counting an attempt.
                    while (TrTime < Parametry.TransmisjaTimeout)
                    {
                        #region Oczekiwanie dane

                        int il;
                        try

                        {
                            il = 0;
                            il = Common.CzytajNaglowek(TNS, rb);
                            // A zero-byte header read is treated like an error and goes through
                            // the reconnect path in the catch.
                            if (il == 0)
                            {
                                throw new Exception();
                            }
                            // Any header length between 1 and 255 neither breaks nor counts an
                            // attempt, so the loop simply reads again.
                            if (il == 256)
                            {
                                break;
                            }
                        }
                        catch
                        {
                            // Drops the connection, waits one second, opens a fresh one and counts
                            // one attempt. A reconnect that throws here is not caught in this
                            // loop; it reaches the outer catch, which fails the send and deletes
                            // the file.
                            TNS.Flush();
                            TNS.Close();
                            TS.Close();

                            System.Threading.Thread.Sleep(1000);

                            TS = new TcpClient();
                            TS.Connect(h1, Parametry.TransmisjaDefaultPort);
                            TNS = TS.GetStream();
                            TrTime++;
                        }

                        #endregion

                    }
                    // Leaving the wait loop by count instead of by a full header throws an
                    // exception with the default message, which the outer catch copies into
                    // TrError.
                    if (TrTime == Parametry.TransmisjaTimeout)
                    {
                        throw new Exception();
                    }

                    // Only trailing spaces are trimmed, so the 256 bytes must be the marker text
                    // followed by spaces alone; any other content fails the check.
                    if (Encoding.ASCII.GetString(rb, 0, 256).TrimEnd(' ') != "PC_WAIT_FOR_DATA")
                    {
                        try
                        {
                            stream.Close();
                        }
                        catch { }
                        try 
                        {
                            TNS.Close();
                        }
                        catch { }
                        try 
                        {
                            TS.Close();
                        }
                        catch { }
                        // This path returns false without setting TrError and without deleting the
                        // file, so callers show no message for an unexpected header.
                        return false;
                    }
                    try
                    {
                        while (true)
                        {
                            // A read of zero bytes means end of file; the zero-length write that
                            // follows sends nothing before the loop ends below.
                            ile = stream.Read(DataBuffer, 0, BufferSize);
                            TNS.Write(DataBuffer, 0, ile);
                            wszystkie += ile;

                            // Example: for an 81920-byte file after three blocks, wszystkie is
                            // 24576, giving 30 percent and the text 24 KB. The cap keeps the
                            // progress bar within 0 to 100 if more bytes are read than the length
                            // taken before.
                            procent = (int)((float)wszystkie / (float)_fileSizeBefore * 100);
                            if (procent > 100)
                                procent = 100;

                            PanelT.label_transmisja.Text = "Wysyłanie: " + (wszystkie / 1024) + " KB  [" + procent + " %]";
                            PanelT.label_transmisja.Refresh();
                            PanelT.progressBar1.Value = procent;

                            if (ile == 0)
                            {
                                // Timeout + 2 ends the connect loop, whose bound is Timeout + 1,
                                // and differs from Timeout + 1 so the check after the loop does
                                // not report a timeout.
                                TrTime = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }
                        
                    }
                    catch
                    {
                        // A write error closes the socket and the file and marks the result as
                        // failed. This catch is outside the inner loop, so the break leaves the
                        // connect loop and the send ends there, with no retry.
                        TNS.Close();
                        TS.Close();
                        stream.Close();
                        b = true;
                        System.Threading.Thread.Sleep(1000);
                        TrTime++;
                        break;

                    }

#endregion
                
                }

                // Exactly Timeout + 1 is only reached by connect failures, so this reports that no
                // connection could be made at all.
                if (TrTime == Parametry.TransmisjaTimeout + 1)
                {
                    b = true;
                    TrError = "Przekroczony czas oczekiwania na połączenie";
                }
                // Each close is wrapped on its own because any of the three may be null or already
                // closed by an earlier branch.
                try
                {
                    TNS.Close();
                }
                catch { }
                try
                {
                    TS.Close();
                }
                catch { }
                try
                {
                    stream.Close();
                }
                catch { }
            }
            catch (Exception ex)
            {
                // Catches the file open, a reconnect inside the header loop, the header timeout
                // and the Timeout flag; each ends the send as failed with the exception text.
                b = true;
                TrError = ex.Message;
                try
                {
                    TNS.Close();
                }
                catch { }
                if (TS != null)
                {
                    TS.Close();
                }
                try
                {
                    stream.Close();
                }
                catch { }
                // The local file is deleted on this path, and again by the b branch below.
                if (File.Exists(NazwaPliku))
                {
                    try
                    {
                        File.Delete(NazwaPliku);
                    }
                    catch { }
                }
            }


            // Any failure flagged in b deletes the file and returns false after forcing a
            // collection and waiting for finalizers.
            if (b)
            {
                try
                {
                    File.Delete(NazwaPliku);
                }
                catch { }
                GC.Collect();
                GC.WaitForPendingFinalizers();

                return !b;
            }
                // Reaching this point means b is false, so the method returns true whether or not
                // the file still exists.
                if (File.Exists(NazwaPliku))
                {
                    b = false;
                }

                Timeout = false;

            GC.Collect();
            GC.WaitForPendingFinalizers();


                return !b;
        }

        /// <summary>
        /// Mirror of SendFileToPC for the opposite direction: it receives data from the PC into the
        /// named file, replacing any existing one, and returns true on success. A receive that
        /// fails on a timeout or an error deletes the partly written file.
        /// </summary>
        bool GetFileFromPC(string NazwaPliku, ref string TrError)
        {

            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            System.Windows.Forms.Cursor.Show();
            PanelT.progressBar1.Visible = false;
            PanelT.label_import.Visible = false;
            PanelT.label_transmisja.Text = t1;
            PanelT.label_transmisja.Visible = true;
            PanelT.Show(); PanelT.BringToFront(); PanelT.progressBar1.Value = 0; PanelT.Refresh();

            string host = Parametry.TransmisjaDefaultHost;

            IPHostEntry hi;
            byte[] rb = new byte[256];

            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    hi = Dns.GetHostEntry(host);
                }
                else
                {
                    hi = null;
                }
            }
            catch (Exception e)
            {
                // Unlike the send path, a DNS failure here is shown in a message box directly and
                // TrError is left as it was.
                new MessageBoxEx().Show(e.Message);
                return false;
            }

            // An old copy is removed first; if it cannot be deleted the receive stops before any
            // connection, with the delete error as TrError.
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

            bool b = false;
            PanelT.label_transmisja.Text = "Oczekuję na dane...";
            PanelT.label_transmisja.Refresh();


            int TrTime = 0;
            Stream stream = null;
            TcpClient TS = null;
            NetworkStream TNS = null;
            string h1 = "";
            try
            {
                if (Parametry.TransmisjaUSB)
                {
                    h1 = hi.AddressList[0].ToString();
                }
                else
                {
                    h1 = Parametry.TransmisjaUserHost;
                }
            }
            catch { }

            if (h1 == "")
            {
                TrError = "Nie można ustalić adresu hosta";
                return false;
            }
            Timeout = false;
            try
            {
                // FileMode.Create truncates or creates the target, so the file exists, possibly
                // empty, from this point on.
                stream = File.Open(NazwaPliku, FileMode.Create);

                while (TrTime < Parametry.TransmisjaTimeout+1)
                {

                    b = false;
                    if (Timeout)
                    {
                        throw new Exception("Przekroczony czas oczekiwania na połączenie");
                    }

                    #region Polaczenie
                    try
                    {
                        if (TS == null)
                        {
                            TS = new TcpClient(h1, Parametry.TransmisjaDefaultPort);
                        }
                        else
                        {
                            TS.Connect(h1, Parametry.TransmisjaDefaultPort);
                        }
                    }
                    catch
                    {
                        TrTime++;
                        System.Windows.Forms.Application.DoEvents();
                        continue;
                    }
                    // TrTime is not reset after connecting here, so connect failures eat into the
                    // header wait budget. With a setting of 5, two failed connects leave three
                    // header attempts; five failed connects make the header loop skip entirely and
                    // throw below.
                    TNS = TS.GetStream();
                    #endregion

                    #region Dane
                    int ile, wszystkie = 0;
                    int BufferSize = 8192;
                    byte[] DataBuffer = new byte[BufferSize];

                    while (TrTime < Parametry.TransmisjaTimeout)
                    {
                        #region Oczekiwanie dane

                        int il;
                        try
                        {
                            il = 0;
                            il = Common.CzytajNaglowek(TNS, rb);
                            if (il == 0)
                            {
                                throw new Exception();
                            }
                            if (il == 256)
                            {
                                try
                                {
                                    // Bytes 15 to 33 of the header are parsed as a date and time
                                    // and passed to Common.UstawCzas; a parse failure is ignored
                                    // and the receive continues.
                                    new Common().UstawCzas(DateTime.Parse(Encoding.ASCII.GetString(rb, 15, 19)));
                                }
                                catch { }
                                break;
                            }
                        }
                        catch
                        {
                            TNS.Flush();
                            TNS.Close();
                            TS.Close();
                            System.Threading.Thread.Sleep(1000);

                            TS = new TcpClient();
                            TS.Connect(h1, Parametry.TransmisjaDefaultPort);
                            TNS = TS.GetStream();

                            TrTime++;
                        }

                        #endregion

                    }
                    if (TrTime == Parametry.TransmisjaTimeout)
                    {
                        throw new Exception();
                    }
                    // The marker must fill the first 15 characters. A trimmed header shorter than
                    // 15 characters makes Substring throw, which ends in the outer catch with that
                    // exception's message.
                    if (Encoding.ASCII.GetString(rb, 0, 256).TrimEnd(' ').Substring(0, 15) != "PC_SENDING_DATA")
                    {
                        try
                        {
                            stream.Close();
                        }
                        catch { }
                        try
                        {
                            TNS.Close();
                        }
                        catch { }
                        try
                        {
                            TS.Close();
                        }
                        catch { }
                        return false;
                    }
                    ile = 0;
                    wszystkie = 0;
                    // Reads the socket until it returns zero bytes, writing each block to the file
                    // as it arrives; progress shows only kilobytes received, since the total size
                    // is not known.
                    while (true)
                    {
                        try
                        {
                            ile = TNS.Read(DataBuffer, 0, BufferSize);
                            stream.Write(DataBuffer, 0, ile); wszystkie += ile;
                            PanelT.label_transmisja.Text = "Pobieranie: " + (wszystkie / 1024) + " KB";
                            PanelT.label_transmisja.Refresh();

                            if (ile == 0)
                            {
                                TrTime = Parametry.TransmisjaTimeout + 2;
                                break;
                            }
                        }

                        catch
                        {
                            // This catch sits inside the read loop, so its break leaves only that
                            // loop; the outer connect loop then runs again with b reset, against
                            // the already closed client, counting attempts until the bound is
                            // reached.
                            TNS.Close();
                            TS.Close();
                            stream.Close();
                            b = true;
                            System.Threading.Thread.Sleep(1000);
                            TrTime++;
                            break;

                        }
                    }
                    #endregion

                }
                // A count of exactly Timeout + 1 becomes the connection-timeout error and marks
                // the receive as failed.
                if (TrTime == Parametry.TransmisjaTimeout + 1)
                {
                    b = true;
                    TrError = "Przekroczony czas oczekiwania na połączenie";
                }
                try
                {
                    TNS.Close();
                }
                catch { }
                try
                {
                    TS.Close();
                }
                catch { }
                try
                {
                    stream.Close();
                }
                catch { }
            }
            catch (Exception ex)
            {
                b = true;
                TrError = ex.Message;
                try
                {
                    TNS.Close();
                }
                catch { }
                if (TS != null)
                {
                    TS.Close();
                }
                try
                {
                    stream.Close();
                }
                catch { }
                // Removes the partial file so a failed receive leaves nothing for the import step
                // to read.
                if (File.Exists(NazwaPliku))
                {
                    try
                    {
                        File.Delete(NazwaPliku);
                    }
                    catch { }
                }
            }



            // As in the send path, b set here deletes the file and returns false after forcing a
            // collection.
            if (b)
            {
                try
                {
                    File.Delete(NazwaPliku);
                }
                catch { }
                GC.Collect();
                GC.WaitForPendingFinalizers();

                return !b;
            }
            if (File.Exists(NazwaPliku))
            {
                b = false;
            }
            
            Timeout = false;

            GC.Collect();
            GC.WaitForPendingFinalizers();


            return !b;
        }

        /// <summary>
        /// Sends the label list: writes it to a text file, transfers it in the chosen mode, and on
        /// success offers to clear the list.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // An empty list does nothing, with no message.
            if (new Common().IleEtykiet == 0)
                return;

            try
            {
                // Removes the previous export first; a failed delete is ignored and left to the
                // writer below.
                File.Delete(Program.ApplicationPath + "\\etykiety.txt");
            }
            catch { }

            // Any result other than Powodzenie is shown by its enum name and stops before a
            // transfer mode is chosen.
            enumRezultatZapisu rz = new Common().ZapiszEtykietyDoPliku(Program.ApplicationPath + "\\etykiety.txt");
            if (rz != enumRezultatZapisu.Powodzenie)
            {
                new MessageBoxEx().Show(rz.ToString());
                return;
            }

            enumTrybTransmisji tryb = Parametry.TrybTransmisji;

            // When the setting is Pytaj the user picks the mode in a dialog; a mode that matches
            // neither branch below leaves pom false and trError empty, so the handler returns with
            // no message.
            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wybor = new WybierzTryb();
                wybor.ShowDialog();
                tryb = wybor.tryb;
            }
            bool pom = false;
            string trError = "";
            if (tryb == enumTrybTransmisji.AS)
            {
                // Called before each TCP transfer in this form, ahead of creating or showing
                // PanelT.
                new Common().UstawActiveSync();

                // PanelT is created on first use and then kept in Controls for the life of the
                // form.
                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    Controls.Add(PanelT);
                    PanelT.Location = new System.Drawing.Point(0, 20);
                }
                PanelT.BringToFront();

                // Hide then Show with fresh texts resets the panel left visible or stale by an
                // earlier transfer.
                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show(); PanelT.progressBar1.Value = 0; PanelT.Refresh();

                try
                {
                    // Exceptions thrown out of SendFileToPC are swallowed. pom then stays false.
                    pom = SendFileToPC(Program.ApplicationPath + "\\etykiety.txt", ref trError);
                }
                catch { }

                PanelT.Hide();

            }

            // Both pendrive modes hand the file to the same dialog; false there is used for
            // outgoing files, true for the incoming one.
            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tt = new TransmisjaPendrive(Program.ApplicationPath + "\\etykiety.txt", false);
                tt.ShowDialog();
                pom = tt.result;
                trError = tt.trError;
            }

            // Restores the default cursor and hides it again whatever the outcome.
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            // On failure the list is kept, and a message is shown only if the transfer reported an
            // error text.
            if (!pom)
            {
                if (trError != "")
                {
                    new MessageBoxEx().Show(trError);
                }
                return;
            }
            // The list is cleared only after a successful transfer and a Yes, and the count label
            // is re-read afterwards.
            if (new MessageBoxEx().Show("Czy wyczyścić listę etykiet?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                new Common().WyczyscEtykiety();
                this.labelIleEtykiet.Text = "Ilość etykiet:" + new Common().IleEtykiet.ToString();
            }

        }

        /// <summary>
        /// Clears the label list after confirmation without sending it; an empty list does nothing.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (new Common().IleEtykiet == 0)
                return;
            if (new MessageBoxEx().Show("Czy wyczyścić listę etykiet?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                new Common().WyczyscEtykiety();
                this.labelIleEtykiet.Text = "Ilość etykiet:" + new Common().IleEtykiet.ToString();
            }
        }

        /// <summary>
        /// The count is re-read after the preview dialog closes, so any change made in the preview
        /// shows on the label.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (new Common().IleEtykiet == 0)
                return;
            new PriviLor.Okna.DokPodgladL3() { Etykiety = true }.ShowDialog();
            this.labelIleEtykiet.Text = "Ilość etykiet:" + new Common().IleEtykiet.ToString();
        }

        /// <summary>
        /// Prints shelf labels for the queued list on the Bluetooth printer and then offers to
        /// clear the list; clearing is offered whether or not printing succeeded.
        /// </summary>
        private void buttonWydrukEtykiet_Click(object sender, EventArgs e)
        {
            if (new Common().IleEtykiet == 0)
                return;


            // The price is cast to text in the query; Convert.ToDecimal below turns it back for
            // comparison.
            using (var cmd = new SQLiteCommand("select ean,nazwa,rodzaj,CAST (cenas as nvarchar) as [cenas],ilosc from etykiety", Program.SqlConnZamowienia))
            {
                DataTable tmpTable = new DataTable();
                tmpTable = new Jalvezo.JalvezoSQLite().FillDataTableSQL(cmd);

                ClassItem ci;
                // First pass: for each row found in the main or the additional search, a stored
                // price that differs from the current selling price is overwritten in the table;
                // rows whose price cannot be converted are skipped.
                for (int i = 0; i < tmpTable.Rows.Count; i++) 
                {
                    ci = ClassSearch.Search(tmpTable.Rows[i]["ean"].ToString());
                    if (!ci.Found)
                        ci = ClassSearch.SearchDodatkowe(tmpTable.Rows[i]["ean"].ToString());
                    if (ci.Found) 
                    {
                        try 
                        {
                            if (ci.CenaSprzedazy != Convert.ToDecimal(tmpTable.Rows[i]["cenas"]))
                            {
                                tmpTable.Rows[i]["cenas"] = ci.CenaSprzedazy;
                            }
                        }
                        catch { }
                        
                    }
                }
                
                List<ClassItem> lci = new List<ClassItem>();
                List<ClassItemPromo> lcip = new List<ClassItemPromo>();
                List<enumRodzajEtykiety> l_ere = new List<enumRodzajEtykiety>();
                List<int> l_ilosci = new List<int>();

                // Second pass: searches each EAN again and builds four parallel lists, one entry
                // per row at the same index, which PrintPolka receives together.
                for (int i = 0; i < tmpTable.Rows.Count; i++)
                {
                    string tmpEan = tmpTable.Rows[i]["ean"].ToString();
                    ci = ClassSearch.Search(tmpEan);
                    if (!ci.Found)
                    {
                        // The additional search result gets the row's EAN even when it finds
                        // nothing, so the promotion check and the label still carry the listed
                        // code.
                        ci = ClassSearch.SearchDodatkowe(tmpEan);
                        ci.EAN = tmpEan;
                    }
                    ClassItemPromo cip = ClassSearch.CheckPromo(ci.EAN, ci.ITM8);


                    // Example: old price 10, promotion 8, current price 8 gives Promocyjna; old 8,
                    // promotion 8, current 8 gives PromocyjnaTaSamaCena; a current price of 9
                    // gives Standardowa even during a promotion.
                    enumRodzajEtykiety ere = enumRodzajEtykiety.Standardowa;
                    if (cip.IsPromo)
                    {
                        if (ci.CenaSprzedazy == cip.promocyjna)
                        {
                            if (cip.stara > cip.promocyjna)
                            {
                                ere = enumRodzajEtykiety.Promocyjna;
                            }
                            if (cip.promocyjna >= cip.stara)
                            {
                                ere = enumRodzajEtykiety.PromocyjnaTaSamaCena;
                            }
                        }
                        else
                        {
                            ere = enumRodzajEtykiety.Standardowa;
                        }

                    }

                    lci.Add(ci);
                    lcip.Add(cip);
                    l_ere.Add(ere);
                    l_ilosci.Add(Convert.ToInt32(tmpTable.Rows[i]["ilosc"]));

                    // Prints in batches of 70 and clears all four lists together after each one;
                    // 150 rows print as 70, 70 and a final 10.
                    if (lci.Count % 70 == 0)
                    {
                        new Common().PrintPolka(lci, lcip, l_ere, l_ilosci);
                        lci.Clear();
                        lcip.Clear();
                        l_ere.Clear();
                        l_ilosci.Clear();


                        // A 700 ms pause follows each full batch before the next 70 are built.
                        System.Threading.Thread.Sleep(700);
                    }

                }

                // Prints whatever remains after the last full batch; a multiple of 70 leaves
                // nothing here.
                if (lci.Count > 0)
                {
                    new Common().PrintPolka(lci, lcip, l_ere, l_ilosci);

                }

            }

            // Runs after printing whether or not any row was printed.
            if (new MessageBoxEx().Show("Czy wyczyścić listę etykiet?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                new Common().WyczyscEtykiety();
                this.labelIleEtykiet.Text = "Ilość etykiet:" + new Common().IleEtykiet.ToString();
            }
        }

        /// <summary>
        /// Opens the loss print dialog for a non-empty list and re-reads the count afterwards.
        /// </summary>
        private void buttonWydrukStraty_Click(object sender, EventArgs e)
        {
            if (new Common().IleStraty == 0)
                return;
            var qt = new PriviLor.Okna.InputBoxStraty();
            qt.ShowDialog();

            this.labelIleStrat.Text = "Ilość strat:" + new Common().IleStraty.ToString();
        }

        /// <summary>
        /// Clears the loss list after confirmation; an empty list does nothing.
        /// </summary>
        private void buttonUsunStraty_Click(object sender, EventArgs e)
        {
            if (new Common().IleStraty == 0)
                return;

            if (new MessageBoxEx().Show("Czy wyczyścić listę strat?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                new Common().WyczyscStraty();
                this.labelIleStrat.Text = "Ilość strat:" + new Common().IleStraty.ToString();
            }
        }

        /// <summary>
        /// Previews losses in the shared preview window and re-reads the count after it closes.
        /// </summary>
        private void buttonPodgladStraty_Click(object sender, EventArgs e)
        {
            if (new Common().IleStraty == 0)
                return;
            new PriviLor.Okna.DokPodgladL3() { Straty = true }.ShowDialog();
            this.labelIleStrat.Text = "Ilość strat:" + new Common().IleStraty.ToString();
        }

        /// <summary>
        /// Same send sequence as the label list, writing the losses to their own text file and
        /// offering to clear them only after success.
        /// </summary>
        private void buttonWyslijStraty_Click(object sender, EventArgs e)
        {
            if (new Common().IleStraty == 0)
                return;
            try
            {
                File.Delete(Program.ApplicationPath + "\\straty.txt");
            }
            catch { }

            enumRezultatZapisu rz = new Common().ZapiszStratyDoPliku(Program.ApplicationPath + "\\straty.txt");
            if (rz != enumRezultatZapisu.Powodzenie)
            {
                new MessageBoxEx().Show(rz.ToString());
                return;
            }

            enumTrybTransmisji tryb = Parametry.TrybTransmisji;

            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wybor = new WybierzTryb();
                wybor.ShowDialog();
                tryb = wybor.tryb;
            }
            bool pom = false;
            string trError = "";
            if (tryb == enumTrybTransmisji.AS)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    Controls.Add(PanelT);
                    PanelT.Location = new System.Drawing.Point(0, 20);
                }
                PanelT.BringToFront();

                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show(); PanelT.progressBar1.Value = 0; PanelT.Refresh();

                try
                {
                    pom = SendFileToPC(Program.ApplicationPath + "\\straty.txt", ref trError);
                }
                catch { }

                PanelT.Hide();
            }

            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tt = new TransmisjaPendrive(Program.ApplicationPath + "\\straty.txt", false);
                tt.ShowDialog();
                pom = tt.result;
                trError = tt.trError;
            }


            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!pom)
            {
                if (trError != "")
                {
                    new MessageBoxEx().Show(trError);
                }
                return;
            }
            if (new MessageBoxEx().Show("Czy wyczyścić listę strat?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                new Common().WyczyscStraty();
                this.labelIleStrat.Text = "Ilość strat:" + new Common().IleStraty.ToString();
            }
        }

        /// <summary>
        /// Clears the extra quantity list after confirmation; an empty list does nothing.
        /// </summary>
        private void buttonUsunMinMaxOpt_Click(object sender, EventArgs e)
        {
            if (new Common().IleIlosciDodatkowe == 0)
                return;
            if (new MessageBoxEx().Show("Czy wyczyścić listę min,max,opt?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                new Common().WyczyscMinMaxOpt();
                this.labelIlosciDodatkowe.Text = "Ilości dodatkowe:" + new Common().IleIlosciDodatkowe.ToString();
            }
        }

        /// <summary>
        /// Receives a min/max/opt database from the PC or a pendrive and loads its dodatkowe table
        /// into the local extra quantities. Only a successful transfer reaches the import below.
        /// </summary>
        private void buttonPobierzIlosci_Click(object sender, EventArgs e)
        {
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;

            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wybor = new WybierzTryb();
                wybor.ShowDialog();
                tryb = wybor.tryb;
            }
            bool pom = false;
            string trError = "";
            if (tryb == enumTrybTransmisji.AS)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    Controls.Add(PanelT);
                    PanelT.Location = new System.Drawing.Point(0, 20);
                }
                // GetFileFromPC brings PanelT to the front itself, so this path skips the Hide,
                // Show and text setup the send handlers do.
                try
                {
                    pom = GetFileFromPC(Program.ApplicationPath + "\\imp_maxminout.db", ref trError);
                }
                catch { }
                PanelT.Hide();
                Pending = false;
                okno.CursorHide();


                if (!pom)
                {
                    if (trError != "")
                    {
                        new MessageBoxEx().Show(trError);
                    }
                    // A failed receive stops here, before the local list is touched.
                    return;
                }

            }

            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tt = new TransmisjaPendrive(Program.ApplicationPath + "\\imp_maxminout.db", true);
                tt.ShowDialog();
                pom = tt.result;
                trError = tt.trError;
                if (!pom)
                {
                    if (trError != "")
                        new MessageBoxEx().Show(trError);
                    return;
                }
            }

            SQLiteConnection TmpConn = null;
            try
            {
                // Opened as its own connection, closed and disposed right after the read so the
                // file is not held during the local writes.
                TmpConn = new SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\imp_maxminout.db;");
                TmpConn.Open();
                DataTable tt = new DataTable();
                tt = new Jalvezo.JalvezoSQLite().FillDataTableSQL(new SQLiteCommand("SELECT * FROM dodatkowe", TmpConn));
                TmpConn.Close();
                TmpConn.Dispose();
                // An empty table keeps the local list as it is; any rows at all first remove every
                // local entry.
                if (tt.Rows.Count > 0)
                {
                    new Common().UsunDodatkoweWszystkie();
                }


                // Rows are saved one at a time; a row whose quantity or colour cannot be converted
                // stops the loop, leaving earlier rows saved and the rest missing, and the catch
                // shows the error.
                foreach (DataRow dr in tt.Rows)
                {
                    new ClassItem()
                    {
                        EAN = dr["ean"].ToString(),
                        IlosciOpis = dr["opis"].ToString(),
                        IloscMax = Convert.ToDecimal(dr["ilosc_max"]),
                        IloscMin = Convert.ToDecimal(dr["ilosc_min"]),
                        IloscOpt = Convert.ToDecimal(dr["ilosc_opt"]),
                        Kolor = Convert.ToInt32(dr["kolor"]),
                        Nazwa = dr["nazwa"].ToString()
                    }.ZapiszDodatkoweBezUsuwania();
                }

            }
            catch (Exception ex)
            {
                // Closing again in the catch covers a failure before the explicit close above; a
                // repeated close or dispose error is ignored.
                try
                {
                    if (TmpConn != null)
                    {
                        TmpConn.Close();
                        TmpConn.Dispose();
                    }
                }
                catch { }
                new MessageBoxEx().Show(ex.Message);
            }


            // The count label is refreshed after the import whether it succeeded or not.
            this.labelIlosciDodatkowe.Text = "Ilości dodatkowe:" + new Common().IleIlosciDodatkowe.ToString();
        }

        /// <summary>
        /// Sends the extra quantities as a copy of the whole database with the other tables
        /// dropped; unlike the list handlers it offers no clearing afterwards.
        /// </summary>
        private void buttonWyslijIlosci_Click(object sender, EventArgs e)
        {
            if (new Common().IleIlosciDodatkowe == 0)
                return;

            // The shared connection is closed so the file is copied with no open handle from it,
            // and it is reopened on both the failure and the success path.
            Program.SqlConnZamowienia.Close();

            try
            {
                // Overwrites any earlier copy; a copy error is shown and the send stops.
                File.Copy(Program.ApplicationPath + "\\zamowienia.db", Program.ApplicationPath + "\\minmaxopt.db", true);
            }
            catch (Exception ex)
            {
                new MessageBoxEx().Show(ex.Message);
                Program.SqlConnZamowienia.Open();
                return;
            }

            Program.SqlConnZamowienia.Open();

            
            SQLiteConnection TmpConn = null;
            SQLiteCommand TmpCom;

            try
            {
                TmpConn = new SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\minmaxopt.db;");
                TmpConn.Open();
                TmpCom = new SQLiteCommand("", TmpConn);
                // Drops every table except the ones holding the extra quantities, then VACUUM
                // shrinks the file before transfer. An error from any of these is swallowed and
                // the file is sent as it then stands.
                TmpCom.CommandText = "DROP TABLE dokumenty;DROP TABLE pozycje;DROP TABLE etykiety;DROP TABLE straty;DROP TABLE dokumentyinw;DROP TABLE pozycjeinw;DROP TABLE dokumentysp;DROP TABLE pozycjesp"; TmpCom.ExecuteNonQuery();
                TmpCom.CommandText = "VACUUM"; TmpCom.ExecuteNonQuery();
                TmpCom.Dispose();
                TmpConn.Close();

            }
            catch { }
            // Disposed even when the block above threw before its own close.
            if (TmpConn != null)
                TmpConn.Dispose();


            bool pom = false;
            string trError = "";
            enumTrybTransmisji tryb = Parametry.TrybTransmisji;

            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wybor = new WybierzTryb();
                wybor.ShowDialog();
                tryb = wybor.tryb;
            }

            if (tryb == enumTrybTransmisji.AS)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    Controls.Add(PanelT);
                    PanelT.Location = new System.Drawing.Point(0, 20);
                }
                PanelT.BringToFront();

                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show(); PanelT.progressBar1.Value = 0; PanelT.Refresh();

                try
                {
                    pom = SendFileToPC(Program.ApplicationPath + "\\minmaxopt.db", ref trError);
                }
                catch { }

                PanelT.Hide();
            }

            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tt = new TransmisjaPendrive(Program.ApplicationPath + "\\minmaxopt.db", false);
                tt.ShowDialog();
                pom = tt.result;
                trError = tt.trError;
            }

            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            // Nothing follows a success here: the local extra quantities stay in place.
            if (!pom)
            {
                if (trError != "")
                {
                    new MessageBoxEx().Show(trError);
                }
                return;
            }
        }

        /// <summary>
        /// Clears the kompletacja list after confirmation; an empty list does nothing.
        /// </summary>
        private void buttonusunKompletacja_Click(object sender, EventArgs e)
        {
            if (new Common().IleKompletacja == 0)
                return;
            if (new MessageBoxEx().Show("Czy wyczyścić listę kompletacji?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                new Common().WyczyscKompletacja();
                this.labelIleKompletacja.Text = "Ilość kompletacja:" + new Common().IleKompletacja.ToString();
            }
        }

        /// <summary>
        /// Same send sequence as the label list, with the kompletacja list written to its own text
        /// file.
        /// </summary>
        private void buttonWyslijKompletacja_Click(object sender, EventArgs e)
        {
            if (new Common().IleKompletacja == 0)
                return;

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
            bool pom = false;
            string trError = "";

            enumTrybTransmisji tryb = Parametry.TrybTransmisji;

            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wybor = new WybierzTryb();
                wybor.ShowDialog();
                tryb = wybor.tryb;
            }

            if (tryb == enumTrybTransmisji.AS)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    Controls.Add(PanelT);
                    PanelT.Location = new System.Drawing.Point(0, 20);
                }
                PanelT.BringToFront();

                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show(); PanelT.progressBar1.Value = 0; PanelT.Refresh();

                try
                {
                    pom = SendFileToPC(Program.ApplicationPath + "\\kompletacja.txt", ref trError);
                }
                catch { }

                PanelT.Hide();
            }

            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tt = new TransmisjaPendrive(Program.ApplicationPath + "\\kompletacja.txt", false);
                tt.ShowDialog();
                pom = tt.result;
                trError = tt.trError;
            }


            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!pom)
            {
                if (trError != "")
                {
                    new MessageBoxEx().Show(trError);
                }
                return;
            }
            if (new MessageBoxEx().Show("Czy wyczyścić listę kompletacji?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                new Common().WyczyscKompletacja();
                this.labelIleKompletacja.Text = "Ilość kompletacja:" + new Common().IleKompletacja.ToString();
            }
        }

        private void buttonPodgladKompletacja_Click(object sender, EventArgs e)
        {
            if (new Common().IleKompletacja == 0)
                return;
            // Uses the preview window with both the Etykiety and Kompletacja flags set, then
            // re-reads the count.
            new PriviLor.Okna.DokPodgladL3() { Etykiety = true, Kompletacja = true }.ShowDialog();
            this.labelIleKompletacja.Text = "Ilość kompletacja:" + new Common().IleKompletacja.ToString();
        }

        /// <summary>
        /// Same send sequence as the label list, with the przeceny list written to its own text
        /// file and cleared only after success and a Yes.
        /// </summary>
        private void buttonSendPrzeceny_Click(object sender, EventArgs e)
        {
            if (new Common().IlePrzeceny == 0)
                return;

            try
            {
                File.Delete(Program.ApplicationPath + "\\przeceny.txt");
            }
            catch { }

            enumRezultatZapisu rz = new Common().ZapiszPrzecenyDoPliku(Program.ApplicationPath + "\\przeceny.txt");
            if (rz != enumRezultatZapisu.Powodzenie)
            {
                new MessageBoxEx().Show(rz.ToString());
                return;
            }

            enumTrybTransmisji tryb = Parametry.TrybTransmisji;

            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wybor = new WybierzTryb();
                wybor.ShowDialog();
                tryb = wybor.tryb;
            }
            bool pom = false;
            string trError = "";
            if (tryb == enumTrybTransmisji.AS)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    Controls.Add(PanelT);
                    PanelT.Location = new System.Drawing.Point(0, 20);
                }
                PanelT.BringToFront();

                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show(); PanelT.progressBar1.Value = 0; PanelT.Refresh();

                try
                {
                    pom = SendFileToPC(Program.ApplicationPath + "\\przeceny.txt", ref trError);
                }
                catch { }

                PanelT.Hide();
            }

            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tt = new TransmisjaPendrive(Program.ApplicationPath + "\\przeceny.txt", false);
                tt.ShowDialog();
                pom = tt.result;
                trError = tt.trError;
            }

            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!pom)
            {
                if (trError != "")
                {
                    new MessageBoxEx().Show(trError);
                }
                return;
            }
            if (new MessageBoxEx().Show("Czy wyczyścić listę przecen?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                new Common().WyczyscPrzeceny();
                this.labelIlePrzeceny.Text = "Ilość przeceny:" + new Common().IlePrzeceny.ToString();
            }

        }

        /// <summary>
        /// Clears the przeceny list after confirmation; an empty list does nothing.
        /// </summary>
        private void buttonDeletePrzeceny_Click(object sender, EventArgs e)
        {
            if (new Common().IlePrzeceny == 0)
                return;
            if (new MessageBoxEx().Show("Czy wyczyścić listę przecen?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                new Common().WyczyscPrzeceny();
                this.labelIlePrzeceny.Text = "Ilość przeceny:" + new Common().IlePrzeceny.ToString();
            }
        }

        /// <summary>
        /// Previews the przeceny list and re-reads the count after the dialog closes.
        /// </summary>
        private void buttonShowPrzeceny_Click(object sender, EventArgs e)
        {
            if (new Common().IlePrzeceny == 0)
                return;
            new PriviLor.Okna.DokPodgladL3() { Przeceny = true }.ShowDialog();
            this.labelIlePrzeceny.Text = "Ilość przeceny:" + new Common().IlePrzeceny.ToString();
        }

        /// <summary>
        /// Sends a copy of the orders database after running Common.UsunDokumentyWyslane on the
        /// copy, so only the copy is changed before transfer; the live database keeps every
        /// document.
        /// </summary>
        private void buttonSendDocuments2_Click(object sender, EventArgs e)
        {
            // Forces a collection and waits for finalizers before the count check and the database
            // close below.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (new Common().IleDokumenty() == 0)
                return;

            okno.CursorShow();
            // Closed for the file copy and reopened only after the copy has been processed, or at
            // once if the copy fails.
            Program.SqlConnZamowienia.Close();

            try
            {
                File.Copy(Program.ApplicationPath + "\\zamowienia.db", Program.ApplicationPath + "\\z_kolektora.db", true);
            }
            catch (Exception ex)
            {
                new MessageBoxEx().Show(ex.Message);
                Program.SqlConnZamowienia.Open();
                return;
            }

            SQLiteConnection TmpConn = null;
            try
            {
                TmpConn = new SQLiteConnection("Data Source=" + Program.ApplicationPath + "\\z_kolektora.db;");
                TmpConn.Open();
                // Works on the copy through its own connection, never on
                // Program.SqlConnZamowienia.
                new Common().UsunDokumentyWyslane(TmpConn, true);
                TmpConn.Close();
                TmpConn.Dispose();
            }
            catch
            {
                // A failure while processing the copy is swallowed, and the copy is sent as it was
                // left; a null connection here is caught by the inner try.
                try
                {
                    TmpConn.Close();
                    TmpConn.Dispose();
                }
                catch { }
            }



            Program.SqlConnZamowienia.Open();

            bool pom = false;
            string trError = "";

            enumTrybTransmisji tryb = Parametry.TrybTransmisji;

            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wybor = new WybierzTryb();
                wybor.ShowDialog();
                tryb = wybor.tryb;
            }

            if (tryb == enumTrybTransmisji.AS)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    Controls.Add(PanelT);
                    PanelT.Location = new System.Drawing.Point(0, 20);
                }
                PanelT.BringToFront();

                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show(); PanelT.progressBar1.Value = 0; PanelT.Refresh();

                try
                {
                    pom = SendFileToPC(Program.ApplicationPath + "\\z_kolektora.db", ref trError);
                }
                catch { }

                PanelT.Hide();

            }

            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tt = new TransmisjaPendrive(Program.ApplicationPath + "\\z_kolektora.db", false);
                tt.ShowDialog();
                pom = tt.result;
                trError = tt.trError;
            }


            okno.CursorHide();
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!pom)
            {
                if (trError != "")
                {
                    new MessageBoxEx().Show(trError);
                }
                return;
            }

            // After a successful send, Common.UstawWszystkieFlagi is called with 2 on the live
            // database, for both order send handlers.
            new Common().UstawWszystkieFlagi(2);
        }

        /// <summary>
        /// Sends an unchanged copy of the orders database; it differs from the handler above only
        /// in skipping the processing step on the copy.
        /// </summary>
        private void buttonSendDocuments_Click(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (new Common().IleDokumenty() == 0)
                return;

            okno.CursorShow();
            Program.SqlConnZamowienia.Close();

            try
            {
                File.Copy(Program.ApplicationPath + "\\zamowienia.db", Program.ApplicationPath + "\\z_kolektora.db", true);
            }
            catch (Exception ex)
            {
                new MessageBoxEx().Show(ex.Message);
                Program.SqlConnZamowienia.Open();
                return;
            }

            // Reopened straight after the copy, since this path does not touch the copy before
            // sending.
            Program.SqlConnZamowienia.Open();

            bool pom = false;
            string trError = "";

            enumTrybTransmisji tryb = Parametry.TrybTransmisji;

            if (tryb == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb wybor = new WybierzTryb();
                wybor.ShowDialog();
                tryb = wybor.tryb;
            }

            if (tryb == enumTrybTransmisji.AS)
            {
                new Common().UstawActiveSync();

                if (PanelT == null)
                {
                    PanelT = new PanTran();
                    Controls.Add(PanelT);
                    PanelT.Location = new System.Drawing.Point(0, 20);
                }
                PanelT.BringToFront();

                PanelT.Hide();
                PanelT.progressBar1.Visible = false;
                PanelT.label_import.Visible = false;
                PanelT.label_transmisja.Text = t1;
                PanelT.label_transmisja.Visible = true;
                PanelT.Show(); PanelT.progressBar1.Value = 0; PanelT.Refresh();

                try
                {
                    pom = SendFileToPC(Program.ApplicationPath + "\\z_kolektora.db", ref trError);
                }
                catch { }

                PanelT.Hide();
                
            }

            if (tryb == enumTrybTransmisji.Pendrive || tryb == enumTrybTransmisji.Pendrive2)
            {
                TransmisjaPendrive tt = new TransmisjaPendrive(Program.ApplicationPath + "\\z_kolektora.db", false);
                tt.ShowDialog();
                pom = tt.result;
                trError = tt.trError;
            }


            okno.CursorHide();
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (!pom)
            {
                if (trError != "")
                {
                    new MessageBoxEx().Show(trError);
                }
                return;
            }

            new Common().UstawWszystkieFlagi(2);
        }

        /// <summary>
        /// Deletes every row from dokumenty and pozycje in the live orders database after
        /// confirmation, with no count check and no transfer.
        /// </summary>
        private void linkLabelDeleteDocs_Click(object sender, EventArgs e)
        {
            if (new MessageBoxEx().Show("Czy na pewno usunąć wszystkie dokumenty?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                
                SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);
                okno.CursorShow();
                // The two deletes are not wrapped, so an error here leaves this handler before the
                // cursor is hidden again.
                cmd.CommandText = "Delete from dokumenty"; cmd.ExecuteNonQuery();
                cmd.CommandText = "Delete from pozycje"; cmd.ExecuteNonQuery(); 
                try
                {
                    // COMMIT fails when no transaction is open; that error is ignored, as is a
                    // failing VACUUM.
                    cmd.CommandText = "COMMIT"; cmd.ExecuteNonQuery();
                }
                catch { }
                try
                {
                    // VACUUM rewrites the file to reclaim the space freed by the deletes.
                    cmd.CommandText = "VACUUM"; cmd.ExecuteNonQuery();
                }
                catch { }
                okno.CursorHide();
            }
        }

        /// <summary>
        /// Opens the stickers panel with the count from Common.NaklejkiIle.
        /// </summary>
        private void buttonNaklejki_Click(object sender, EventArgs e)
        {
            this.labelIleNaklejki.Text = "Naklejki:" + new Common().NaklejkiIle().ToString();
            this.panelNaklejki.Visible = true;
            this.panelNaklejki.BringToFront();
        }

        /// <summary>
        /// Lists the queued stickers, one row each, as the loss list shows losses; a sticker
        /// removed there leaves the file, and the count here follows.
        /// </summary>
        private void buttonNaklejkiPodglad_Click(object sender, EventArgs e)
        {
            // The using block disposes the preview form after ShowDialog returns, along with the
            // controls built inside it.
            using (Form podglad = new Form())
            {
                podglad.ClientSize = new System.Drawing.Size(240, 320);
                okno.Full(podglad);
                Panel lista = new Panel();
                lista.Bounds = new System.Drawing.Rectangle(0, 0, 240, 260);
                lista.AutoScroll = true;
                podglad.Controls.Add(lista);
                Przycisk.Dodaj(podglad, "Powrót", new System.Drawing.Rectangle(70, 270, 100, 40), delegate { podglad.Close(); });
                // Declared as null first so the anonymous method can subscribe itself to each
                // row's ItemDeleted event; a deletion then rebuilds the whole list.
                ItemDeletedHandler pokaz = null;
                pokaz = delegate
                {
                    lista.Controls.Clear();
                    int licznik = 0;
                    foreach (DataRow r in new Common().NaklejkiOtworz().Rows)
                    {
                        NaklejkaControl c = new NaklejkaControl();
                        c.ShowItem(r);
                        c.Location = new System.Drawing.Point(0, licznik);
                        // Rows stack with a 2-pixel gap; with rows 40 pixels high they sit at 0,
                        // 42, 84 and so on, and the panel scrolls once they pass 260.
                        licznik = licznik + c.Height + 2;
                        c.ItemDeleted += pokaz;
                        lista.Controls.Add(c);
                    }
                    // The count comes from the controls just built, one per row, so it matches the
                    // rows read on this rebuild.
                    this.labelIleNaklejki.Text = "Naklejki:" + lista.Controls.Count.ToString();
                };
                pokaz();
                podglad.ShowDialog();
            }
        }



        /// <summary>
        /// Clears the stickers list after confirmation; an empty list does nothing.
        /// </summary>
        private void buttonNaklejkiUsun_Click(object sender, EventArgs e)
        {
            if (new Common().NaklejkiIle() == 0)
                return;
            // Unlike the other clear prompts, this one uses the Question icon and the default
            // button of the dialog.
            if (new MessageBoxEx().Show("Czy wyczyścić listę naklejek?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                new Common().NaklejkiWyczysc();
                this.labelIleNaklejki.Text = "Naklejki:" + new Common().NaklejkiIle().ToString();
            }
        }
    }
}
