namespace PriceChecker.Okna
{
    partial class Eksport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.labelIleEtykiet = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.buttonPodgladStraty = new System.Windows.Forms.Button();
            this.buttonUsunStraty = new System.Windows.Forms.Button();
            this.buttonWyslijStraty = new System.Windows.Forms.Button();
            this.labelIleStrat = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonUsunMinMaxOpt = new System.Windows.Forms.Button();
            this.labelIlosciDodatkowe = new System.Windows.Forms.Label();
            this.buttonPobierzIlosci = new System.Windows.Forms.Button();
            this.buttonWyslijIlosci = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.buttonPodgladKompletacja = new System.Windows.Forms.Button();
            this.buttonusunKompletacja = new System.Windows.Forms.Button();
            this.buttonWyslijKompletacja = new System.Windows.Forms.Button();
            this.labelIleKompletacja = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.buttonShowPrzeceny = new System.Windows.Forms.Button();
            this.buttonDeletePrzeceny = new System.Windows.Forms.Button();
            this.buttonSendPrzeceny = new System.Windows.Forms.Button();
            this.labelIlePrzeceny = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonWydrukStraty = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 280);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 280);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.tabPage3.Controls.Add(this.button4);
            this.tabPage3.Controls.Add(this.button3);
            this.tabPage3.Controls.Add(this.button2);
            this.tabPage3.Controls.Add(this.labelIleEtykiet);
            this.tabPage3.Location = new System.Drawing.Point(4, 27);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(232, 249);
            this.tabPage3.Text = "Etykiety";
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.Location = new System.Drawing.Point(31, 163);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(176, 51);
            this.button4.TabIndex = 4;
            this.button4.Text = "Podgląd etykiet";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(31, 96);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(176, 51);
            this.button3.TabIndex = 2;
            this.button3.Text = "Usuń listę etykiet";
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(33, 34);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(176, 51);
            this.button2.TabIndex = 1;
            this.button2.Text = "Wyślij listę etykiet";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // labelIleEtykiet
            // 
            this.labelIleEtykiet.Location = new System.Drawing.Point(20, 9);
            this.labelIleEtykiet.Name = "labelIleEtykiet";
            this.labelIleEtykiet.Size = new System.Drawing.Size(204, 20);
            this.labelIleEtykiet.Text = "label1";
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.tabPage5.Controls.Add(this.buttonWydrukStraty);
            this.tabPage5.Controls.Add(this.buttonPodgladStraty);
            this.tabPage5.Controls.Add(this.buttonUsunStraty);
            this.tabPage5.Controls.Add(this.buttonWyslijStraty);
            this.tabPage5.Controls.Add(this.labelIleStrat);
            this.tabPage5.Location = new System.Drawing.Point(4, 27);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(232, 249);
            this.tabPage5.Text = "Straty";
            // 
            // buttonPodgladStraty
            // 
            this.buttonPodgladStraty.BackColor = System.Drawing.Color.White;
            this.buttonPodgladStraty.Location = new System.Drawing.Point(31, 140);
            this.buttonPodgladStraty.Name = "buttonPodgladStraty";
            this.buttonPodgladStraty.Size = new System.Drawing.Size(176, 46);
            this.buttonPodgladStraty.TabIndex = 4;
            this.buttonPodgladStraty.Text = "Podgląd strat";
            this.buttonPodgladStraty.Click += new System.EventHandler(this.buttonPodgladStraty_Click);
            // 
            // buttonUsunStraty
            // 
            this.buttonUsunStraty.BackColor = System.Drawing.Color.White;
            this.buttonUsunStraty.Location = new System.Drawing.Point(31, 86);
            this.buttonUsunStraty.Name = "buttonUsunStraty";
            this.buttonUsunStraty.Size = new System.Drawing.Size(176, 46);
            this.buttonUsunStraty.TabIndex = 2;
            this.buttonUsunStraty.Text = "Usuń listę strat";
            this.buttonUsunStraty.Click += new System.EventHandler(this.buttonUsunStraty_Click);
            // 
            // buttonWyslijStraty
            // 
            this.buttonWyslijStraty.BackColor = System.Drawing.Color.White;
            this.buttonWyslijStraty.Location = new System.Drawing.Point(33, 34);
            this.buttonWyslijStraty.Name = "buttonWyslijStraty";
            this.buttonWyslijStraty.Size = new System.Drawing.Size(176, 46);
            this.buttonWyslijStraty.TabIndex = 1;
            this.buttonWyslijStraty.Text = "Wyślij listę strat";
            this.buttonWyslijStraty.Click += new System.EventHandler(this.buttonWyslijStraty_Click);
            // 
            // labelIleStrat
            // 
            this.labelIleStrat.Location = new System.Drawing.Point(20, 9);
            this.labelIleStrat.Name = "labelIleStrat";
            this.labelIleStrat.Size = new System.Drawing.Size(204, 20);
            this.labelIleStrat.Text = "labelIleStrat";
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.tabPage1.Controls.Add(this.buttonUsunMinMaxOpt);
            this.tabPage1.Controls.Add(this.labelIlosciDodatkowe);
            this.tabPage1.Controls.Add(this.buttonPobierzIlosci);
            this.tabPage1.Controls.Add(this.buttonWyslijIlosci);
            this.tabPage1.Location = new System.Drawing.Point(4, 27);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(232, 249);
            this.tabPage1.Text = "MinMaxOpt";
            // 
            // buttonUsunMinMaxOpt
            // 
            this.buttonUsunMinMaxOpt.BackColor = System.Drawing.Color.White;
            this.buttonUsunMinMaxOpt.Location = new System.Drawing.Point(31, 187);
            this.buttonUsunMinMaxOpt.Name = "buttonUsunMinMaxOpt";
            this.buttonUsunMinMaxOpt.Size = new System.Drawing.Size(176, 51);
            this.buttonUsunMinMaxOpt.TabIndex = 4;
            this.buttonUsunMinMaxOpt.Text = "Usuń listę min,max,opt";
            this.buttonUsunMinMaxOpt.Click += new System.EventHandler(this.buttonUsunMinMaxOpt_Click);
            // 
            // labelIlosciDodatkowe
            // 
            this.labelIlosciDodatkowe.Location = new System.Drawing.Point(17, 15);
            this.labelIlosciDodatkowe.Name = "labelIlosciDodatkowe";
            this.labelIlosciDodatkowe.Size = new System.Drawing.Size(204, 20);
            this.labelIlosciDodatkowe.Text = "label1";
            // 
            // buttonPobierzIlosci
            // 
            this.buttonPobierzIlosci.BackColor = System.Drawing.Color.White;
            this.buttonPobierzIlosci.Location = new System.Drawing.Point(32, 112);
            this.buttonPobierzIlosci.Name = "buttonPobierzIlosci";
            this.buttonPobierzIlosci.Size = new System.Drawing.Size(176, 51);
            this.buttonPobierzIlosci.TabIndex = 3;
            this.buttonPobierzIlosci.Text = "Pobierz ilości dodatkowe";
            this.buttonPobierzIlosci.Click += new System.EventHandler(this.buttonPobierzIlosci_Click);
            // 
            // buttonWyslijIlosci
            // 
            this.buttonWyslijIlosci.BackColor = System.Drawing.Color.White;
            this.buttonWyslijIlosci.Location = new System.Drawing.Point(31, 42);
            this.buttonWyslijIlosci.Name = "buttonWyslijIlosci";
            this.buttonWyslijIlosci.Size = new System.Drawing.Size(176, 51);
            this.buttonWyslijIlosci.TabIndex = 2;
            this.buttonWyslijIlosci.Text = "Wyślij ilości dodatkowe";
            this.buttonWyslijIlosci.Click += new System.EventHandler(this.buttonWyslijIlosci_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.Navy;
            this.tabPage2.Controls.Add(this.buttonPodgladKompletacja);
            this.tabPage2.Controls.Add(this.buttonusunKompletacja);
            this.tabPage2.Controls.Add(this.buttonWyslijKompletacja);
            this.tabPage2.Controls.Add(this.labelIleKompletacja);
            this.tabPage2.Location = new System.Drawing.Point(4, 27);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 249);
            this.tabPage2.Text = "Kompletacja";
            // 
            // buttonPodgladKompletacja
            // 
            this.buttonPodgladKompletacja.BackColor = System.Drawing.Color.White;
            this.buttonPodgladKompletacja.Location = new System.Drawing.Point(29, 169);
            this.buttonPodgladKompletacja.Name = "buttonPodgladKompletacja";
            this.buttonPodgladKompletacja.Size = new System.Drawing.Size(176, 51);
            this.buttonPodgladKompletacja.TabIndex = 8;
            this.buttonPodgladKompletacja.Text = "Podgląd kompletacji";
            this.buttonPodgladKompletacja.Click += new System.EventHandler(this.buttonPodgladKompletacja_Click);
            // 
            // buttonusunKompletacja
            // 
            this.buttonusunKompletacja.BackColor = System.Drawing.Color.White;
            this.buttonusunKompletacja.Location = new System.Drawing.Point(29, 102);
            this.buttonusunKompletacja.Name = "buttonusunKompletacja";
            this.buttonusunKompletacja.Size = new System.Drawing.Size(176, 51);
            this.buttonusunKompletacja.TabIndex = 7;
            this.buttonusunKompletacja.Text = "Usuń listę kompletacji";
            this.buttonusunKompletacja.Click += new System.EventHandler(this.buttonusunKompletacja_Click);
            // 
            // buttonWyslijKompletacja
            // 
            this.buttonWyslijKompletacja.BackColor = System.Drawing.Color.White;
            this.buttonWyslijKompletacja.Location = new System.Drawing.Point(31, 40);
            this.buttonWyslijKompletacja.Name = "buttonWyslijKompletacja";
            this.buttonWyslijKompletacja.Size = new System.Drawing.Size(176, 51);
            this.buttonWyslijKompletacja.TabIndex = 6;
            this.buttonWyslijKompletacja.Text = "Wyślij listę kompletacji";
            this.buttonWyslijKompletacja.Click += new System.EventHandler(this.buttonWyslijKompletacja_Click);
            // 
            // labelIleKompletacja
            // 
            this.labelIleKompletacja.ForeColor = System.Drawing.Color.White;
            this.labelIleKompletacja.Location = new System.Drawing.Point(18, 15);
            this.labelIleKompletacja.Name = "labelIleKompletacja";
            this.labelIleKompletacja.Size = new System.Drawing.Size(204, 20);
            this.labelIleKompletacja.Text = "label1";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.White;
            this.tabPage4.Controls.Add(this.buttonShowPrzeceny);
            this.tabPage4.Controls.Add(this.buttonDeletePrzeceny);
            this.tabPage4.Controls.Add(this.buttonSendPrzeceny);
            this.tabPage4.Controls.Add(this.labelIlePrzeceny);
            this.tabPage4.Location = new System.Drawing.Point(4, 27);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(232, 249);
            this.tabPage4.Text = "Przeceny";
            // 
            // buttonShowPrzeceny
            // 
            this.buttonShowPrzeceny.BackColor = System.Drawing.Color.White;
            this.buttonShowPrzeceny.Location = new System.Drawing.Point(27, 163);
            this.buttonShowPrzeceny.Name = "buttonShowPrzeceny";
            this.buttonShowPrzeceny.Size = new System.Drawing.Size(176, 51);
            this.buttonShowPrzeceny.TabIndex = 7;
            this.buttonShowPrzeceny.Text = "Podgląd przecen";
            this.buttonShowPrzeceny.Click += new System.EventHandler(this.buttonShowPrzeceny_Click);
            // 
            // buttonDeletePrzeceny
            // 
            this.buttonDeletePrzeceny.BackColor = System.Drawing.Color.White;
            this.buttonDeletePrzeceny.Location = new System.Drawing.Point(27, 96);
            this.buttonDeletePrzeceny.Name = "buttonDeletePrzeceny";
            this.buttonDeletePrzeceny.Size = new System.Drawing.Size(176, 51);
            this.buttonDeletePrzeceny.TabIndex = 6;
            this.buttonDeletePrzeceny.Text = "Usuń listę przecen";
            this.buttonDeletePrzeceny.Click += new System.EventHandler(this.buttonDeletePrzeceny_Click);
            // 
            // buttonSendPrzeceny
            // 
            this.buttonSendPrzeceny.BackColor = System.Drawing.Color.White;
            this.buttonSendPrzeceny.Location = new System.Drawing.Point(29, 34);
            this.buttonSendPrzeceny.Name = "buttonSendPrzeceny";
            this.buttonSendPrzeceny.Size = new System.Drawing.Size(176, 51);
            this.buttonSendPrzeceny.TabIndex = 5;
            this.buttonSendPrzeceny.Text = "Wyślij listę przecen";
            this.buttonSendPrzeceny.Click += new System.EventHandler(this.buttonSendPrzeceny_Click);
            // 
            // labelIlePrzeceny
            // 
            this.labelIlePrzeceny.Location = new System.Drawing.Point(14, 9);
            this.labelIlePrzeceny.Name = "labelIlePrzeceny";
            this.labelIlePrzeceny.Size = new System.Drawing.Size(204, 20);
            this.labelIlePrzeceny.Text = "label1";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.button1.Location = new System.Drawing.Point(0, 286);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(74, 34);
            this.button1.TabIndex = 1;
            this.button1.Text = "[ESC] Wróć";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonWydrukStraty
            // 
            this.buttonWydrukStraty.BackColor = System.Drawing.Color.White;
            this.buttonWydrukStraty.Location = new System.Drawing.Point(31, 194);
            this.buttonWydrukStraty.Name = "buttonWydrukStraty";
            this.buttonWydrukStraty.Size = new System.Drawing.Size(176, 46);
            this.buttonWydrukStraty.TabIndex = 6;
            this.buttonWydrukStraty.Text = "Wydruk strat";
            this.buttonWydrukStraty.Click += new System.EventHandler(this.buttonWydrukStraty_Click);
            // 
            // Eksport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Eksport";
            this.Text = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DokPodgladL_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DokPodgladL_KeyPress);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label labelIleEtykiet;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button buttonPodgladStraty;
        private System.Windows.Forms.Button buttonUsunStraty;
        private System.Windows.Forms.Button buttonWyslijStraty;
        private System.Windows.Forms.Label labelIleStrat;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button buttonPobierzIlosci;
        private System.Windows.Forms.Button buttonWyslijIlosci;
        private System.Windows.Forms.Label labelIlosciDodatkowe;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button buttonPodgladKompletacja;
        private System.Windows.Forms.Button buttonusunKompletacja;
        private System.Windows.Forms.Button buttonWyslijKompletacja;
        private System.Windows.Forms.Label labelIleKompletacja;
        private System.Windows.Forms.Button buttonUsunMinMaxOpt;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label labelIlePrzeceny;
        private System.Windows.Forms.Button buttonShowPrzeceny;
        private System.Windows.Forms.Button buttonDeletePrzeceny;
        private System.Windows.Forms.Button buttonSendPrzeceny;
        private System.Windows.Forms.Button buttonWydrukStraty;
    }
}
