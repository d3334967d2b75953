namespace PriceChecker.Okna
{
    partial class Wyszukiwanie
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxn3 = new System.Windows.Forms.TextBox();
            this.textBoxn2 = new System.Windows.Forms.TextBox();
            this.textBoxn1 = new System.Windows.Forms.TextBox();
            this.textBoxMarka = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxNazwa = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButton307 = new System.Windows.Forms.RadioButton();
            this.radioButton306 = new System.Windows.Forms.RadioButton();
            this.radioButton305 = new System.Windows.Forms.RadioButton();
            this.radioButton304 = new System.Windows.Forms.RadioButton();
            this.radioButton303 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButton302 = new System.Windows.Forms.RadioButton();
            this.radioButton301 = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButton402 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButton401 = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.textBoxDostawca = new System.Windows.Forms.TextBox();
            this.radioButton202 = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.radioButton201 = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonWybierz = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.buttonSzukaj = new System.Windows.Forms.Button();
            this.lista = new System.Windows.Forms.ListView();
            this.radioButtonPL02 = new System.Windows.Forms.RadioButton();
            this.radioButtonPL01 = new System.Windows.Forms.RadioButton();
            this.label19 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.textBoxCS1 = new System.Windows.Forms.TextBox();
            this.textBoxCS2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxPRIO = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.panel1.Controls.Add(this.textBoxn3);
            this.panel1.Controls.Add(this.textBoxn2);
            this.panel1.Controls.Add(this.textBoxn1);
            this.panel1.Controls.Add(this.textBoxMarka);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.textBoxNazwa);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(236, 38);
            // 
            // textBoxn3
            // 
            this.textBoxn3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxn3.Location = new System.Drawing.Point(209, 14);
            this.textBoxn3.Name = "textBoxn3";
            this.textBoxn3.Size = new System.Drawing.Size(22, 19);
            this.textBoxn3.TabIndex = 16;
            this.textBoxn3.GotFocus += new System.EventHandler(this.textboxGotFocus);
            this.textBoxn3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxn3_KeyPress);
            this.textBoxn3.LostFocus += new System.EventHandler(this.textboxLostFocus);
            // 
            // textBoxn2
            // 
            this.textBoxn2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxn2.Location = new System.Drawing.Point(185, 14);
            this.textBoxn2.Name = "textBoxn2";
            this.textBoxn2.Size = new System.Drawing.Size(22, 19);
            this.textBoxn2.TabIndex = 15;
            this.textBoxn2.GotFocus += new System.EventHandler(this.textboxGotFocus);
            this.textBoxn2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxn2_KeyPress);
            this.textBoxn2.LostFocus += new System.EventHandler(this.textboxLostFocus);
            // 
            // textBoxn1
            // 
            this.textBoxn1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxn1.Location = new System.Drawing.Point(161, 14);
            this.textBoxn1.Name = "textBoxn1";
            this.textBoxn1.Size = new System.Drawing.Size(22, 19);
            this.textBoxn1.TabIndex = 14;
            this.textBoxn1.GotFocus += new System.EventHandler(this.textboxGotFocus);
            this.textBoxn1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxn1_KeyPress);
            this.textBoxn1.LostFocus += new System.EventHandler(this.textboxLostFocus);
            // 
            // textBoxMarka
            // 
            this.textBoxMarka.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxMarka.Location = new System.Drawing.Point(51, 15);
            this.textBoxMarka.Name = "textBoxMarka";
            this.textBoxMarka.Size = new System.Drawing.Size(50, 19);
            this.textBoxMarka.TabIndex = 9;
            this.textBoxMarka.GotFocus += new System.EventHandler(this.textboxGotFocus);
            this.textBoxMarka.LostFocus += new System.EventHandler(this.textboxLostFocus);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(52, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 12);
            this.label7.Text = "marka";
            // 
            // textBoxNazwa
            // 
            this.textBoxNazwa.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxNazwa.Location = new System.Drawing.Point(107, 15);
            this.textBoxNazwa.Name = "textBoxNazwa";
            this.textBoxNazwa.Size = new System.Drawing.Size(50, 19);
            this.textBoxNazwa.TabIndex = 6;
            this.textBoxNazwa.GotFocus += new System.EventHandler(this.textboxGotFocus);
            this.textBoxNazwa.LostFocus += new System.EventHandler(this.textboxLostFocus);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(104, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 12);
            this.label2.Text = "nazwa";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(157, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 12);
            this.label6.Text = "nomenklatura";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 38);
            this.label1.Text = "pole zawiera tekst";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.panel2.Controls.Add(this.radioButton307);
            this.panel2.Controls.Add(this.radioButton306);
            this.panel2.Controls.Add(this.radioButton305);
            this.panel2.Controls.Add(this.radioButton304);
            this.panel2.Controls.Add(this.radioButton303);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.radioButton302);
            this.panel2.Controls.Add(this.radioButton301);
            this.panel2.Location = new System.Drawing.Point(-2, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(234, 95);
            // 
            // radioButton307
            // 
            this.radioButton307.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton307.Location = new System.Drawing.Point(97, 49);
            this.radioButton307.Name = "radioButton307";
            this.radioButton307.Size = new System.Drawing.Size(136, 20);
            this.radioButton307.TabIndex = 4;
            this.radioButton307.Text = "zerowym lub dodatnim";
            // 
            // radioButton306
            // 
            this.radioButton306.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton306.Location = new System.Drawing.Point(97, 71);
            this.radioButton306.Name = "radioButton306";
            this.radioButton306.Size = new System.Drawing.Size(136, 20);
            this.radioButton306.TabIndex = 6;
            this.radioButton306.Text = "zerowym lub ujemnym";
            // 
            // radioButton305
            // 
            this.radioButton305.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton305.Location = new System.Drawing.Point(0, 49);
            this.radioButton305.Name = "radioButton305";
            this.radioButton305.Size = new System.Drawing.Size(94, 20);
            this.radioButton305.TabIndex = 3;
            this.radioButton305.Text = "dodatnim";
            // 
            // radioButton304
            // 
            this.radioButton304.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton304.Location = new System.Drawing.Point(0, 71);
            this.radioButton304.Name = "radioButton304";
            this.radioButton304.Size = new System.Drawing.Size(94, 20);
            this.radioButton304.TabIndex = 5;
            this.radioButton304.Text = "ujemnym";
            // 
            // radioButton303
            // 
            this.radioButton303.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton303.Location = new System.Drawing.Point(137, 26);
            this.radioButton303.Name = "radioButton303";
            this.radioButton303.Size = new System.Drawing.Size(98, 20);
            this.radioButton303.TabIndex = 2;
            this.radioButton303.Text = "różnym od zera";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.Text = "o stanie";
            // 
            // radioButton302
            // 
            this.radioButton302.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton302.Location = new System.Drawing.Point(71, 26);
            this.radioButton302.Name = "radioButton302";
            this.radioButton302.Size = new System.Drawing.Size(66, 20);
            this.radioButton302.TabIndex = 1;
            this.radioButton302.Text = "zerowym";
            // 
            // radioButton301
            // 
            this.radioButton301.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton301.Location = new System.Drawing.Point(-1, 26);
            this.radioButton301.Name = "radioButton301";
            this.radioButton301.Size = new System.Drawing.Size(74, 20);
            this.radioButton301.TabIndex = 0;
            this.radioButton301.Text = "dowolnym";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.panel3.Controls.Add(this.radioButton402);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.radioButton401);
            this.panel3.Location = new System.Drawing.Point(0, 104);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 20);
            // 
            // radioButton402
            // 
            this.radioButton402.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton402.Location = new System.Drawing.Point(139, 0);
            this.radioButton402.Name = "radioButton402";
            this.radioButton402.Size = new System.Drawing.Size(94, 20);
            this.radioButton402.TabIndex = 1;
            this.radioButton402.Text = "tylko aktywne";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(0, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.Text = "aktywność";
            // 
            // radioButton401
            // 
            this.radioButton401.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton401.Location = new System.Drawing.Point(68, 0);
            this.radioButton401.Name = "radioButton401";
            this.radioButton401.Size = new System.Drawing.Size(96, 20);
            this.radioButton401.TabIndex = 0;
            this.radioButton401.Text = "wszystkie";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Wheat;
            this.panel4.Controls.Add(this.textBoxDostawca);
            this.panel4.Controls.Add(this.radioButton202);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.radioButton201);
            this.panel4.Location = new System.Drawing.Point(0, 40);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(233, 37);
            // 
            // textBoxDostawca
            // 
            this.textBoxDostawca.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxDostawca.Location = new System.Drawing.Point(166, 16);
            this.textBoxDostawca.Name = "textBoxDostawca";
            this.textBoxDostawca.Size = new System.Drawing.Size(66, 19);
            this.textBoxDostawca.TabIndex = 2;
            this.textBoxDostawca.GotFocus += new System.EventHandler(this.textboxGotFocus);
            this.textBoxDostawca.LostFocus += new System.EventHandler(this.textboxLostFocus);
            // 
            // radioButton202
            // 
            this.radioButton202.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton202.Location = new System.Drawing.Point(68, 17);
            this.radioButton202.Name = "radioButton202";
            this.radioButton202.Size = new System.Drawing.Size(108, 20);
            this.radioButton202.TabIndex = 1;
            this.radioButton202.Text = "nazwa zawiera";
            this.radioButton202.CheckedChanged += new System.EventHandler(this.r200Changed);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(3, 1);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 13);
            this.label5.Text = "dostawcy towaru";
            // 
            // radioButton201
            // 
            this.radioButton201.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton201.Location = new System.Drawing.Point(0, 17);
            this.radioButton201.Name = "radioButton201";
            this.radioButton201.Size = new System.Drawing.Size(66, 20);
            this.radioButton201.TabIndex = 0;
            this.radioButton201.Text = "wszyscy";
            this.radioButton201.CheckedChanged += new System.EventHandler(this.r200Changed);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(1, 296);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(56, 24);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Anuluj";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonWybierz
            // 
            this.buttonWybierz.BackColor = System.Drawing.Color.White;
            this.buttonWybierz.Location = new System.Drawing.Point(162, 296);
            this.buttonWybierz.Name = "buttonWybierz";
            this.buttonWybierz.Size = new System.Drawing.Size(76, 24);
            this.buttonWybierz.TabIndex = 0;
            this.buttonWybierz.Text = "Użyj towar";
            this.buttonWybierz.Click += new System.EventHandler(this.buttonWybierz_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(126, 303);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 14);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // buttonSzukaj
            // 
            this.buttonSzukaj.BackColor = System.Drawing.Color.White;
            this.buttonSzukaj.Location = new System.Drawing.Point(66, 296);
            this.buttonSzukaj.Name = "buttonSzukaj";
            this.buttonSzukaj.Size = new System.Drawing.Size(56, 24);
            this.buttonSzukaj.TabIndex = 12;
            this.buttonSzukaj.Text = "Szukaj";
            this.buttonSzukaj.Click += new System.EventHandler(this.buttonSzukaj_Click);
            // 
            // lista
            // 
            this.lista.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lista.FullRowSelect = true;
            this.lista.Location = new System.Drawing.Point(0, 81);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(232, 190);
            this.lista.TabIndex = 13;
            this.lista.View = System.Windows.Forms.View.Details;
            this.lista.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lista_ColumnClick_1);
            // 
            // radioButtonPL02
            // 
            this.radioButtonPL02.BackColor = System.Drawing.Color.LightPink;
            this.radioButtonPL02.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonPL02.Location = new System.Drawing.Point(78, 21);
            this.radioButtonPL02.Name = "radioButtonPL02";
            this.radioButtonPL02.Size = new System.Drawing.Size(120, 18);
            this.radioButtonPL02.TabIndex = 23;
            this.radioButtonPL02.Text = "tylko CAD sklep";
            // 
            // radioButtonPL01
            // 
            this.radioButtonPL01.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonPL01.Location = new System.Drawing.Point(78, 1);
            this.radioButtonPL01.Name = "radioButtonPL01";
            this.radioButtonPL01.Size = new System.Drawing.Size(122, 18);
            this.radioButtonPL01.TabIndex = 22;
            this.radioButtonPL01.Text = "wszystkie towary";
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label19.Location = new System.Drawing.Point(0, 2);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 13);
            this.label19.Text = "planogramy:";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Gainsboro;
            this.panel5.Controls.Add(this.radioButtonPL02);
            this.panel5.Controls.Add(this.radioButtonPL01);
            this.panel5.Controls.Add(this.label19);
            this.panel5.Location = new System.Drawing.Point(0, 136);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(240, 44);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 294);
            this.tabControl1.TabIndex = 19;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lista);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.panel4);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(232, 265);
            this.tabPage1.Text = "podstawowe";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.panel6);
            this.tabPage2.Controls.Add(this.checkBoxPRIO);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.panel5);
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 265);
            this.tabPage2.Text = "zaawansowane";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Wheat;
            this.panel6.Controls.Add(this.textBoxCS1);
            this.panel6.Controls.Add(this.textBoxCS2);
            this.panel6.Controls.Add(this.label9);
            this.panel6.Controls.Add(this.label8);
            this.panel6.Location = new System.Drawing.Point(0, 213);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(240, 27);
            // 
            // textBoxCS1
            // 
            this.textBoxCS1.Location = new System.Drawing.Point(114, 3);
            this.textBoxCS1.Name = "textBoxCS1";
            this.textBoxCS1.Size = new System.Drawing.Size(42, 23);
            this.textBoxCS1.TabIndex = 2;
            this.textBoxCS1.GotFocus += new System.EventHandler(this.textboxGotFocus);
            this.textBoxCS1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCS1_KeyPress);
            this.textBoxCS1.LostFocus += new System.EventHandler(this.textboxLostFocus);
            // 
            // textBoxCS2
            // 
            this.textBoxCS2.Location = new System.Drawing.Point(187, 3);
            this.textBoxCS2.Name = "textBoxCS2";
            this.textBoxCS2.Size = new System.Drawing.Size(42, 23);
            this.textBoxCS2.TabIndex = 5;
            this.textBoxCS2.GotFocus += new System.EventHandler(this.textboxGotFocus);
            this.textBoxCS2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCS2_KeyPress);
            this.textBoxCS2.LostFocus += new System.EventHandler(this.textboxLostFocus);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(162, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(22, 13);
            this.label9.Text = "do";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(1, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(121, 13);
            this.label8.Text = "cena sprzedaży od";
            // 
            // checkBoxPRIO
            // 
            this.checkBoxPRIO.Location = new System.Drawing.Point(6, 185);
            this.checkBoxPRIO.Name = "checkBoxPRIO";
            this.checkBoxPRIO.Size = new System.Drawing.Size(153, 20);
            this.checkBoxPRIO.TabIndex = 18;
            this.checkBoxPRIO.Text = "tylko towary PRIO";
            // 
            // Wyszukiwanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonSzukaj);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonWybierz);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Wyszukiwanie";
            this.Text = "Wyszukiwanie";
            this.Load += new System.EventHandler(this.Wyszukiwanie_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Wyszukiwanie_Closing);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioButton302;
        private System.Windows.Forms.RadioButton radioButton301;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton radioButton402;
        private System.Windows.Forms.RadioButton radioButton401;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox textBoxDostawca;
        private System.Windows.Forms.RadioButton radioButton202;
        private System.Windows.Forms.RadioButton radioButton201;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonWybierz;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.Button buttonSzukaj;
        private System.Windows.Forms.ListView lista;
        private System.Windows.Forms.RadioButton radioButtonPL02;
        private System.Windows.Forms.RadioButton radioButtonPL01;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox checkBoxPRIO;
        private System.Windows.Forms.RadioButton radioButton303;
        private System.Windows.Forms.RadioButton radioButton304;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxMarka;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxNazwa;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioButton307;
        private System.Windows.Forms.RadioButton radioButton306;
        private System.Windows.Forms.RadioButton radioButton305;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox textBoxCS2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxCS1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxn3;
        private System.Windows.Forms.TextBox textBoxn2;
        private System.Windows.Forms.TextBox textBoxn1;
    }
}
