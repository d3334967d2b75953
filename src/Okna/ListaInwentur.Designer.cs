namespace PriceChecker.Okna
{
    partial class ListaInwentur
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button buttonGetDocuments;
        private System.Windows.Forms.Button buttonSendDocuments;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.Button buttonZmienDate;
        private System.Windows.Forms.Button buttonSendDocuments2;
        private System.Windows.Forms.Button buttonAktualizujTowary;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lista = new System.Windows.Forms.ListView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.buttonAktualizujTowary = new System.Windows.Forms.Button();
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
            this.panel1.Size = new System.Drawing.Size(640, 249);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 249);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lista);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(232, 220);
            this.tabPage1.Text = "Inwentury";
            // 
            // lista
            // 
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
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tabPage4.Controls.Add(this.buttonAktualizujTowary);
            this.tabPage4.Controls.Add(this.buttonSendDocuments2);
            this.tabPage4.Controls.Add(this.labelProgress);
            this.tabPage4.Controls.Add(this.buttonGetDocuments);
            this.tabPage4.Controls.Add(this.buttonSendDocuments);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(232, 220);
            this.tabPage4.Text = "Transfer";
            // 
            // buttonAktualizujTowary
            // 
            this.buttonAktualizujTowary.BackColor = System.Drawing.Color.White;
            this.buttonAktualizujTowary.Location = new System.Drawing.Point(32, 40);
            this.buttonAktualizujTowary.Name = "buttonAktualizujTowary";
            this.buttonAktualizujTowary.Size = new System.Drawing.Size(176, 51);
            this.buttonAktualizujTowary.TabIndex = 6;
            this.buttonAktualizujTowary.Text = "Pobierz dane towarów ze stacji";
            this.buttonAktualizujTowary.Click += new System.EventHandler(this.buttonAktualizujTowary_Click);
            // 
            // buttonSendDocuments2
            // 
            this.buttonSendDocuments2.BackColor = System.Drawing.Color.White;
            this.buttonSendDocuments2.Location = new System.Drawing.Point(32, 65);
            this.buttonSendDocuments2.Name = "buttonSendDocuments2";
            this.buttonSendDocuments2.Size = new System.Drawing.Size(176, 51);
            this.buttonSendDocuments2.TabIndex = 4;
            this.buttonSendDocuments2.Text = "Wyślij tylko nowe inwentury";
            this.buttonSendDocuments2.Visible = false;
            this.buttonSendDocuments2.Click += new System.EventHandler(this.buttonSendDocuments2_Click);
            // 
            // labelProgress
            // 
            this.labelProgress.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelProgress.Location = new System.Drawing.Point(1, 192);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(230, 26);
            this.labelProgress.Text = "label1";
            this.labelProgress.Visible = false;
            // 
            // buttonGetDocuments
            // 
            this.buttonGetDocuments.BackColor = System.Drawing.Color.White;
            this.buttonGetDocuments.Location = new System.Drawing.Point(32, 132);
            this.buttonGetDocuments.Name = "buttonGetDocuments";
            this.buttonGetDocuments.Size = new System.Drawing.Size(176, 51);
            this.buttonGetDocuments.TabIndex = 3;
            this.buttonGetDocuments.Text = "Pobierz inwentury";
            this.buttonGetDocuments.Visible = false;
            // 
            // buttonSendDocuments
            // 
            this.buttonSendDocuments.BackColor = System.Drawing.Color.White;
            this.buttonSendDocuments.Location = new System.Drawing.Point(32, 40);
            this.buttonSendDocuments.Name = "buttonSendDocuments";
            this.buttonSendDocuments.Size = new System.Drawing.Size(176, 51);
            this.buttonSendDocuments.TabIndex = 2;
            this.buttonSendDocuments.Text = "Wyślij wszystkie inwentury";
            this.buttonSendDocuments.Click += new System.EventHandler(this.buttonSendDocuments_Click);
            // 
            // buttonUsun
            // 
            this.buttonUsun.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonUsun.Location = new System.Drawing.Point(181, 286);
            this.buttonUsun.Name = "buttonUsun";
            this.buttonUsun.Size = new System.Drawing.Size(58, 34);
            this.buttonUsun.TabIndex = 6;
            this.buttonUsun.Text = "Usuń";
            this.buttonUsun.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonEdytuj
            // 
            this.buttonEdytuj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonEdytuj.Location = new System.Drawing.Point(61, 251);
            this.buttonEdytuj.Name = "buttonEdytuj";
            this.buttonEdytuj.Size = new System.Drawing.Size(58, 34);
            this.buttonEdytuj.TabIndex = 1;
            this.buttonEdytuj.Text = "Podgląd";
            this.buttonEdytuj.Click += new System.EventHandler(this.buttonEdytuj_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button1.Location = new System.Drawing.Point(0, 286);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(76, 34);
            this.button1.TabIndex = 4;
            this.button1.Text = "[ESC] Wróć";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonWybierz
            // 
            this.buttonWybierz.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonWybierz.Location = new System.Drawing.Point(1, 251);
            this.buttonWybierz.Name = "buttonWybierz";
            this.buttonWybierz.Size = new System.Drawing.Size(58, 34);
            this.buttonWybierz.TabIndex = 0;
            this.buttonWybierz.Text = "Wybierz";
            this.buttonWybierz.Click += new System.EventHandler(this.buttonWybierz_Click);
            // 
            // buttonWyslij
            // 
            this.buttonWyslij.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonWyslij.Location = new System.Drawing.Point(80, 286);
            this.buttonWyslij.Name = "buttonWyslij";
            this.buttonWyslij.Size = new System.Drawing.Size(99, 34);
            this.buttonWyslij.TabIndex = 5;
            this.buttonWyslij.Text = "Wyslij inwenturę";
            this.buttonWyslij.Click += new System.EventHandler(this.buttonWyslij_Click);
            // 
            // buttonDodaj
            // 
            this.buttonDodaj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDodaj.Location = new System.Drawing.Point(121, 251);
            this.buttonDodaj.Name = "buttonDodaj";
            this.buttonDodaj.Size = new System.Drawing.Size(58, 34);
            this.buttonDodaj.TabIndex = 2;
            this.buttonDodaj.Text = "Dodaj nowy";
            this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
            // 
            // buttonZmienDate
            // 
            this.buttonZmienDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonZmienDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonZmienDate.Location = new System.Drawing.Point(181, 251);
            this.buttonZmienDate.Name = "buttonZmienDate";
            this.buttonZmienDate.Size = new System.Drawing.Size(58, 34);
            this.buttonZmienDate.TabIndex = 3;
            this.buttonZmienDate.Text = "Wyślij do Petrostation";
            this.buttonZmienDate.Visible = false;
            this.buttonZmienDate.Click += new System.EventHandler(this.WyslijPetrostation);
            // 
            // ListaInwentur
            // 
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
            this.Name = "ListaInwentur";
            this.Text = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DokPodgladL_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DokPodgladL_KeyPress);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
