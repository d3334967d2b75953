using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    partial class Konfiguracja
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceChecker.Okna.Konfiguracja));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.numericUpDown_transmisja = new System.Windows.Forms.NumericUpDown();
            this.textBox_hostadres = new System.Windows.Forms.TextBox();
            this.numericUpDownPortHosta = new System.Windows.Forms.NumericUpDown();
            this.labelPort = new System.Windows.Forms.Label();
            this.radioButton_wifi = new System.Windows.Forms.RadioButton();
            this.labelCzasOczekiwania = new System.Windows.Forms.Label();
            this.radioButton_usb = new System.Windows.Forms.RadioButton();
            this.labelAdresHosta = new System.Windows.Forms.Label();
            this.buttonRDP = new System.Windows.Forms.Button();
            this.TP_Podstawowe = new System.Windows.Forms.TabPage();
            this.buttonUstawActiveSync = new System.Windows.Forms.Button();
            this.buttonUstawPendrive = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.checkBoxWavDecode = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.labelinfoBaza = new System.Windows.Forms.Label();
            this.labelPlayFoundOrNoFound = new System.Windows.Forms.Label();
            this.checkBoxWavOK = new System.Windows.Forms.CheckBox();
            this.label_product_version = new System.Windows.Forms.Label();
            this.labelSN = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButtonTrybPendrive = new System.Windows.Forms.RadioButton();
            this.radioButtonTrybPendrive2 = new System.Windows.Forms.RadioButton();
            this.label27 = new System.Windows.Forms.Label();
            this.radioButtonTrybPytaj = new System.Windows.Forms.RadioButton();
            this.radioButtonTrybActiveSync = new System.Windows.Forms.RadioButton();
            this.linkLabelAktualizacja = new System.Windows.Forms.LinkLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonUsunPowod = new System.Windows.Forms.Button();
            this.buttonDodajPowod = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.buttonUsunRodzaj = new System.Windows.Forms.Button();
            this.buttonDodajRodzaj = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label43 = new System.Windows.Forms.Label();
            this.checkBoxInwentarzyacjaAutoOknoIlosci = new System.Windows.Forms.CheckBox();
            this.linkLabelDeleteAll = new System.Windows.Forms.LinkLabel();
            this.label20 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.checkBoxProponujNomenklature = new System.Windows.Forms.CheckBox();
            this.numericUpDownSearchLimit = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.checkBoxRememberLastSearch = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.checkBox_checkITM8standardowe = new System.Windows.Forms.CheckBox();
            this.checkBoxIlosciDodatkowe = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pictureBoxTowarCC = new System.Windows.Forms.PictureBox();
            this.radioButtonShowCCIcon = new System.Windows.Forms.RadioButton();
            this.radioButtonShowCCBackground = new System.Windows.Forms.RadioButton();
            this.checkBoxPokazZapas = new System.Windows.Forms.CheckBox();
            this.checkBoxTFT = new System.Windows.Forms.CheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.checkBoxNowosci = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.checkBoxShowFace = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.checkBoxYellow = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.checkBoxOrange = new System.Windows.Forms.CheckBox();
            this.buttonUsunDostawce = new System.Windows.Forms.Button();
            this.buttonDodajDostawce = new System.Windows.Forms.Button();
            this.listBox3 = new System.Windows.Forms.ListBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label45 = new System.Windows.Forms.Label();
            this.checkBoxShowMarzazDodatkowych = new System.Windows.Forms.CheckBox();
            this.checkBoxZmiennowagoweGetIlosc = new System.Windows.Forms.CheckBox();
            this.checkBoxStratyFullInfo = new System.Windows.Forms.CheckBox();
            this.radioButtonStraty02 = new System.Windows.Forms.RadioButton();
            this.radioButtonStraty01 = new System.Windows.Forms.RadioButton();
            this.label28 = new System.Windows.Forms.Label();
            this.buttonCleaner = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.checkBoxOstrzegajZmienioneDokumenty = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowInactive = new System.Windows.Forms.CheckBox();
            this.checkBox_podajiloscetykiet = new System.Windows.Forms.CheckBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.checkBoxEanUpcaPominZero = new System.Windows.Forms.CheckBox();
            this.checkBoxZapisujPrzyczynePrzeceny = new System.Windows.Forms.CheckBox();
            this.buttonUsunPrzyczyne = new System.Windows.Forms.Button();
            this.buttonDodajPrzyczyne = new System.Windows.Forms.Button();
            this.listBox4 = new System.Windows.Forms.ListBox();
            this.label34 = new System.Windows.Forms.Label();
            this.TP_USERS = new System.Windows.Forms.TabPage();
            this.checkBoxLogowanie = new System.Windows.Forms.CheckBox();
            this.buttonChangeUserPin = new System.Windows.Forms.Button();
            this.buttonDeleteUser = new System.Windows.Forms.Button();
            this.buttonAddUser = new System.Windows.Forms.Button();
            this.listBoxUsers = new System.Windows.Forms.ListBox();
            this.TP_Printer = new System.Windows.Forms.TabPage();
            this.panelBT = new System.Windows.Forms.Panel();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.textBoxBTPIN = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.labelBTPrinterName = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.bt_comboBox1 = new System.Windows.Forms.ComboBox();
            this.bt_comboBox3 = new System.Windows.Forms.ComboBox();
            this.linkLabelBTSearch = new System.Windows.Forms.LinkLabel();
            this.listBoxBTDevices = new System.Windows.Forms.ListBox();
            this.linkLabelBTDelete = new System.Windows.Forms.LinkLabel();
            this.label30 = new System.Windows.Forms.Label();
            this.bt_comboBox2 = new System.Windows.Forms.ComboBox();
            this.linkLabelBTPair = new System.Windows.Forms.LinkLabel();
            this.label31 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.comboBoxEtykietyStraty = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.checkBoxNowyFormatEtykiet = new System.Windows.Forms.CheckBox();
            this.checkBoxEtykietaJakoNaklejka = new System.Windows.Forms.CheckBox();
            this.label41 = new System.Windows.Forms.Label();
            this.numericUpDownBTPrzesuniecie = new System.Windows.Forms.NumericUpDown();
            this.checkBoxDrukuj2D = new System.Windows.Forms.CheckBox();
            this.label36 = new System.Windows.Forms.Label();
            this.comboBoxEtykietaSize = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.radioButtonPolkiWyborAuto = new System.Windows.Forms.RadioButton();
            this.radioButtonPolkiWyborReczny = new System.Windows.Forms.RadioButton();
            this.label35 = new System.Windows.Forms.Label();
            this.checkBoxPolkiRozszerzone = new System.Windows.Forms.CheckBox();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.linkLabelBTSendFonts = new System.Windows.Forms.LinkLabel();
            this.label44 = new System.Windows.Forms.Label();
            this.comboBoxHeadCloseAction = new System.Windows.Forms.ComboBox();
            this.linkLabelBTCalibrate = new System.Windows.Forms.LinkLabel();
            this.linkLabelBTSendSettings = new System.Windows.Forms.LinkLabel();
            this.checkBoxBTWiFiEnabled = new System.Windows.Forms.CheckBox();
            this.label39 = new System.Windows.Forms.Label();
            this.numericUpDownBTTimeoutOff = new System.Windows.Forms.NumericUpDown();
            this.label38 = new System.Windows.Forms.Label();
            this.numericUpDownBTSleepTiemout = new System.Windows.Forms.NumericUpDown();
            this.checkBoxBTSleepMode = new System.Windows.Forms.CheckBox();
            this.checkBoxUseBTPrinter = new System.Windows.Forms.CheckBox();
            this.TP_Info = new System.Windows.Forms.TabPage();
            this.label42 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.radioButtonIM02 = new System.Windows.Forms.RadioButton();
            this.radioButtonIM01 = new System.Windows.Forms.RadioButton();
            this.checkBoxStacjaPaliw = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.buttonEditLic = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.labelDemo = new System.Windows.Forms.Label();
            this.buttonEdiTKod = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.labelSN2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelTypKolektora = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabelTestWydruku = new System.Windows.Forms.LinkLabel();
            this.panel2.SuspendLayout();
            this.TP_Podstawowe.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.TP_USERS.SuspendLayout();
            this.TP_Printer.SuspendLayout();
            this.panelBT.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.TP_Info.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.LightYellow;
            this.button1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.button1.Location = new System.Drawing.Point(1, 283);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(83, 36);
            this.button1.TabIndex = 1;
            this.button1.Text = "Anuluj [ESC]";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.LightYellow;
            this.button2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.button2.Location = new System.Drawing.Point(158, 283);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 36);
            this.button2.TabIndex = 2;
            this.button2.Text = "OK [ENTER]";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(96, 283);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.numericUpDown_transmisja);
            this.panel2.Controls.Add(this.textBox_hostadres);
            this.panel2.Controls.Add(this.numericUpDownPortHosta);
            this.panel2.Controls.Add(this.labelPort);
            this.panel2.Controls.Add(this.radioButton_wifi);
            this.panel2.Controls.Add(this.labelCzasOczekiwania);
            this.panel2.Controls.Add(this.radioButton_usb);
            this.panel2.Controls.Add(this.labelAdresHosta);
            this.panel2.Location = new System.Drawing.Point(11, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(220, 97);
            // 
            // numericUpDown_transmisja
            // 
            this.numericUpDown_transmisja.Location = new System.Drawing.Point(166, 68);
            this.numericUpDown_transmisja.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown_transmisja.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_transmisja.Name = "numericUpDown_transmisja";
            this.numericUpDown_transmisja.Size = new System.Drawing.Size(49, 24);
            this.numericUpDown_transmisja.TabIndex = 4;
            this.numericUpDown_transmisja.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // textBox_hostadres
            // 
            this.textBox_hostadres.Location = new System.Drawing.Point(87, 40);
            this.textBox_hostadres.Name = "textBox_hostadres";
            this.textBox_hostadres.Size = new System.Drawing.Size(128, 23);
            this.textBox_hostadres.TabIndex = 1;
            this.textBox_hostadres.Text = "textBox adreshosta";
            // 
            // numericUpDownPortHosta
            // 
            this.numericUpDownPortHosta.Location = new System.Drawing.Point(39, 68);
            this.numericUpDownPortHosta.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownPortHosta.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPortHosta.Name = "numericUpDownPortHosta";
            this.numericUpDownPortHosta.Size = new System.Drawing.Size(63, 24);
            this.numericUpDownPortHosta.TabIndex = 8;
            this.numericUpDownPortHosta.Value = new decimal(new int[] {
            8080,
            0,
            0,
            0});
            // 
            // labelPort
            // 
            this.labelPort.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelPort.Location = new System.Drawing.Point(1, 71);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(33, 14);
            this.labelPort.Text = "Port:";
            this.labelPort.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // radioButton_wifi
            // 
            this.radioButton_wifi.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton_wifi.Location = new System.Drawing.Point(4, 23);
            this.radioButton_wifi.Name = "radioButton_wifi";
            this.radioButton_wifi.Size = new System.Drawing.Size(161, 16);
            this.radioButton_wifi.TabIndex = 1;
            this.radioButton_wifi.TabStop = false;
            this.radioButton_wifi.Text = "Połączenie  WiFi/Ethernet";
            this.radioButton_wifi.CheckedChanged += new System.EventHandler(this.TransmisjaRadioChanged);
            // 
            // labelCzasOczekiwania
            // 
            this.labelCzasOczekiwania.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelCzasOczekiwania.Location = new System.Drawing.Point(114, 72);
            this.labelCzasOczekiwania.Name = "labelCzasOczekiwania";
            this.labelCzasOczekiwania.Size = new System.Drawing.Size(57, 15);
            this.labelCzasOczekiwania.Text = "Timeout:";
            // 
            // radioButton_usb
            // 
            this.radioButton_usb.Checked = true;
            this.radioButton_usb.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton_usb.Location = new System.Drawing.Point(4, 3);
            this.radioButton_usb.Name = "radioButton_usb";
            this.radioButton_usb.Size = new System.Drawing.Size(211, 16);
            this.radioButton_usb.TabIndex = 0;
            this.radioButton_usb.Text = "Połączenie USB (ActiveSync, WMDC)";
            this.radioButton_usb.CheckedChanged += new System.EventHandler(this.TransmisjaRadioChanged);
            // 
            // labelAdresHosta
            // 
            this.labelAdresHosta.Location = new System.Drawing.Point(6, 42);
            this.labelAdresHosta.Name = "labelAdresHosta";
            this.labelAdresHosta.Size = new System.Drawing.Size(84, 14);
            this.labelAdresHosta.Text = "Adres Hosta:";
            // 
            // buttonRDP
            // 
            this.buttonRDP.BackColor = System.Drawing.Color.White;
            this.buttonRDP.Location = new System.Drawing.Point(6, 221);
            this.buttonRDP.Name = "buttonRDP";
            this.buttonRDP.Size = new System.Drawing.Size(49, 27);
            this.buttonRDP.TabIndex = 12;
            this.buttonRDP.Text = "RDP";
            this.buttonRDP.Visible = false;
            this.buttonRDP.Click += new System.EventHandler(this.buttonRDP_Click);
            // 
            // TP_Podstawowe
            // 
            this.TP_Podstawowe.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.TP_Podstawowe.Controls.Add(this.buttonUstawActiveSync);
            this.TP_Podstawowe.Controls.Add(this.buttonUstawPendrive);
            this.TP_Podstawowe.Controls.Add(this.label24);
            this.TP_Podstawowe.Controls.Add(this.checkBoxWavDecode);
            this.TP_Podstawowe.Controls.Add(this.label2);
            this.TP_Podstawowe.Controls.Add(this.comboBox1);
            this.TP_Podstawowe.Controls.Add(this.labelinfoBaza);
            this.TP_Podstawowe.Controls.Add(this.panel2);
            this.TP_Podstawowe.Controls.Add(this.labelPlayFoundOrNoFound);
            this.TP_Podstawowe.Controls.Add(this.checkBoxWavOK);
            this.TP_Podstawowe.Controls.Add(this.label_product_version);
            this.TP_Podstawowe.Controls.Add(this.labelSN);
            this.TP_Podstawowe.Controls.Add(this.panel3);
            this.TP_Podstawowe.Location = new System.Drawing.Point(4, 25);
            this.TP_Podstawowe.Name = "TP_Podstawowe";
            this.TP_Podstawowe.Size = new System.Drawing.Size(232, 251);
            this.TP_Podstawowe.Text = "Podstawowe";
            // 
            // buttonUstawActiveSync
            // 
            this.buttonUstawActiveSync.BackColor = System.Drawing.Color.White;
            this.buttonUstawActiveSync.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonUstawActiveSync.Location = new System.Drawing.Point(68, 162);
            this.buttonUstawActiveSync.Name = "buttonUstawActiveSync";
            this.buttonUstawActiveSync.Size = new System.Drawing.Size(72, 20);
            this.buttonUstawActiveSync.TabIndex = 29;
            this.buttonUstawActiveSync.Text = "ActiveSync";
            this.buttonUstawActiveSync.Visible = false;
            this.buttonUstawActiveSync.Click += new System.EventHandler(this.buttonUstawActiveSync_Click);
            // 
            // buttonUstawPendrive
            // 
            this.buttonUstawPendrive.BackColor = System.Drawing.Color.White;
            this.buttonUstawPendrive.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonUstawPendrive.Location = new System.Drawing.Point(146, 162);
            this.buttonUstawPendrive.Name = "buttonUstawPendrive";
            this.buttonUstawPendrive.Size = new System.Drawing.Size(72, 20);
            this.buttonUstawPendrive.TabIndex = 30;
            this.buttonUstawPendrive.Text = "Pendrive";
            this.buttonUstawPendrive.Visible = false;
            this.buttonUstawPendrive.Click += new System.EventHandler(this.buttonUstawPendrive_Click);
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label24.Location = new System.Drawing.Point(22, 207);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(212, 13);
            this.label24.Text = "Odtwórz dźwięk odczytu kodu EAN";
            // 
            // checkBoxWavDecode
            // 
            this.checkBoxWavDecode.Location = new System.Drawing.Point(-2, 204);
            this.checkBoxWavDecode.Name = "checkBoxWavDecode";
            this.checkBoxWavDecode.Size = new System.Drawing.Size(24, 20);
            this.checkBoxWavDecode.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(12, 200);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.Text = "Separator pól";
            this.label2.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox1.Items.Add(";");
            this.comboBox1.Items.Add(",");
            this.comboBox1.Items.Add("[TAB]");
            this.comboBox1.Location = new System.Drawing.Point(90, 196);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(64, 23);
            this.comboBox1.TabIndex = 7;
            this.comboBox1.Visible = false;
            // 
            // labelinfoBaza
            // 
            this.labelinfoBaza.BackColor = System.Drawing.Color.White;
            this.labelinfoBaza.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelinfoBaza.Location = new System.Drawing.Point(116, 224);
            this.labelinfoBaza.Name = "labelinfoBaza";
            this.labelinfoBaza.Size = new System.Drawing.Size(115, 12);
            // 
            // labelPlayFoundOrNoFound
            // 
            this.labelPlayFoundOrNoFound.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelPlayFoundOrNoFound.Location = new System.Drawing.Point(21, 185);
            this.labelPlayFoundOrNoFound.Name = "labelPlayFoundOrNoFound";
            this.labelPlayFoundOrNoFound.Size = new System.Drawing.Size(211, 14);
            this.labelPlayFoundOrNoFound.Text = "Odtwórz dźwięki znaleziony/nie znaleziony ";
            // 
            // checkBoxWavOK
            // 
            this.checkBoxWavOK.Location = new System.Drawing.Point(-1, 183);
            this.checkBoxWavOK.Name = "checkBoxWavOK";
            this.checkBoxWavOK.Size = new System.Drawing.Size(24, 20);
            this.checkBoxWavOK.TabIndex = 0;
            // 
            // label_product_version
            // 
            this.label_product_version.BackColor = System.Drawing.Color.White;
            this.label_product_version.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label_product_version.Location = new System.Drawing.Point(0, 237);
            this.label_product_version.Name = "label_product_version";
            this.label_product_version.Size = new System.Drawing.Size(231, 12);
            // 
            // labelSN
            // 
            this.labelSN.BackColor = System.Drawing.Color.White;
            this.labelSN.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelSN.Location = new System.Drawing.Point(0, 224);
            this.labelSN.Name = "labelSN";
            this.labelSN.Size = new System.Drawing.Size(231, 12);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel3.Controls.Add(this.radioButtonTrybPendrive);
            this.panel3.Controls.Add(this.radioButtonTrybPendrive2);
            this.panel3.Controls.Add(this.label27);
            this.panel3.Controls.Add(this.radioButtonTrybPytaj);
            this.panel3.Controls.Add(this.radioButtonTrybActiveSync);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(234, 177);
            // 
            // radioButtonTrybPendrive
            // 
            this.radioButtonTrybPendrive.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.radioButtonTrybPendrive.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonTrybPendrive.Location = new System.Drawing.Point(4, 161);
            this.radioButtonTrybPendrive.Name = "radioButtonTrybPendrive";
            this.radioButtonTrybPendrive.Size = new System.Drawing.Size(114, 16);
            this.radioButtonTrybPendrive.TabIndex = 1;
            this.radioButtonTrybPendrive.TabStop = false;
            this.radioButtonTrybPendrive.Text = "Tryb PENDRIVE";
            this.radioButtonTrybPendrive.Visible = false;
            // 
            // radioButtonTrybPendrive2
            // 
            this.radioButtonTrybPendrive2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.radioButtonTrybPendrive2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonTrybPendrive2.Location = new System.Drawing.Point(4, 126);
            this.radioButtonTrybPendrive2.Name = "radioButtonTrybPendrive2";
            this.radioButtonTrybPendrive2.Size = new System.Drawing.Size(158, 16);
            this.radioButtonTrybPendrive2.TabIndex = 0;
            this.radioButtonTrybPendrive2.TabStop = false;
            this.radioButtonTrybPendrive2.Text = "Tryb PENDRIVE";
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label27.Location = new System.Drawing.Point(68, 161);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(64, 14);
            this.label27.Text = "Ustaw tryb";
            this.label27.Visible = false;
            // 
            // radioButtonTrybPytaj
            // 
            this.radioButtonTrybPytaj.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.radioButtonTrybPytaj.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonTrybPytaj.Location = new System.Drawing.Point(4, 149);
            this.radioButtonTrybPytaj.Name = "radioButtonTrybPytaj";
            this.radioButtonTrybPytaj.Size = new System.Drawing.Size(208, 16);
            this.radioButtonTrybPytaj.TabIndex = 4;
            this.radioButtonTrybPytaj.TabStop = false;
            this.radioButtonTrybPytaj.Text = "Pytaj przed rozpoczęciem transmisji";
            // 
            // radioButtonTrybActiveSync
            // 
            this.radioButtonTrybActiveSync.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.radioButtonTrybActiveSync.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonTrybActiveSync.Location = new System.Drawing.Point(4, 3);
            this.radioButtonTrybActiveSync.Name = "radioButtonTrybActiveSync";
            this.radioButtonTrybActiveSync.Size = new System.Drawing.Size(150, 16);
            this.radioButtonTrybActiveSync.TabIndex = 0;
            this.radioButtonTrybActiveSync.TabStop = false;
            this.radioButtonTrybActiveSync.Text = "Tryb ActiveSync,WMDC";
            // 
            // linkLabelAktualizacja
            // 
            this.linkLabelAktualizacja.BackColor = System.Drawing.Color.White;
            this.linkLabelAktualizacja.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.linkLabelAktualizacja.Location = new System.Drawing.Point(127, 221);
            this.linkLabelAktualizacja.Name = "linkLabelAktualizacja";
            this.linkLabelAktualizacja.Size = new System.Drawing.Size(73, 15);
            this.linkLabelAktualizacja.TabIndex = 0;
            this.linkLabelAktualizacja.Text = "Aktualizacja aplikacji (tryb PENDRIVE)";
            this.linkLabelAktualizacja.Visible = false;
            this.linkLabelAktualizacja.Click += new System.EventHandler(this.linkLabelAktualizacja_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabControl1.Controls.Add(this.TP_Podstawowe);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.TP_USERS);
            this.tabControl1.Controls.Add(this.TP_Printer);
            this.tabControl1.Controls.Add(this.TP_Info);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 280);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tabControl1_KeyPress);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.tabPage1.Controls.Add(this.buttonUsunPowod);
            this.tabPage1.Controls.Add(this.buttonDodajPowod);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.listBox2);
            this.tabPage1.Controls.Add(this.buttonUsunRodzaj);
            this.tabPage1.Controls.Add(this.buttonDodajRodzaj);
            this.tabPage1.Controls.Add(this.listBox1);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(232, 251);
            this.tabPage1.Text = "1";
            // 
            // buttonUsunPowod
            // 
            this.buttonUsunPowod.BackColor = System.Drawing.Color.White;
            this.buttonUsunPowod.Location = new System.Drawing.Point(161, 208);
            this.buttonUsunPowod.Name = "buttonUsunPowod";
            this.buttonUsunPowod.Size = new System.Drawing.Size(72, 32);
            this.buttonUsunPowod.TabIndex = 11;
            this.buttonUsunPowod.Text = "Usuń";
            this.buttonUsunPowod.Click += new System.EventHandler(this.buttonUsunPowod_Click);
            // 
            // buttonDodajPowod
            // 
            this.buttonDodajPowod.BackColor = System.Drawing.Color.White;
            this.buttonDodajPowod.Location = new System.Drawing.Point(161, 170);
            this.buttonDodajPowod.Name = "buttonDodajPowod";
            this.buttonDodajPowod.Size = new System.Drawing.Size(72, 32);
            this.buttonDodajPowod.TabIndex = 10;
            this.buttonDodajPowod.Text = "Dodaj";
            this.buttonDodajPowod.Click += new System.EventHandler(this.buttonDodajPowod_Click);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(3, 153);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(102, 13);
            this.label8.Text = "Powód straty";
            // 
            // listBox2
            // 
            this.listBox2.Location = new System.Drawing.Point(2, 166);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size(152, 82);
            this.listBox2.TabIndex = 7;
            // 
            // buttonUsunRodzaj
            // 
            this.buttonUsunRodzaj.BackColor = System.Drawing.Color.White;
            this.buttonUsunRodzaj.Location = new System.Drawing.Point(160, 108);
            this.buttonUsunRodzaj.Name = "buttonUsunRodzaj";
            this.buttonUsunRodzaj.Size = new System.Drawing.Size(72, 32);
            this.buttonUsunRodzaj.TabIndex = 4;
            this.buttonUsunRodzaj.Text = "Usuń";
            this.buttonUsunRodzaj.Click += new System.EventHandler(this.buttonUsunRodzaj_Click);
            // 
            // buttonDodajRodzaj
            // 
            this.buttonDodajRodzaj.BackColor = System.Drawing.Color.White;
            this.buttonDodajRodzaj.Location = new System.Drawing.Point(160, 70);
            this.buttonDodajRodzaj.Name = "buttonDodajRodzaj";
            this.buttonDodajRodzaj.Size = new System.Drawing.Size(72, 32);
            this.buttonDodajRodzaj.TabIndex = 3;
            this.buttonDodajRodzaj.Text = "Dodaj";
            this.buttonDodajRodzaj.Click += new System.EventHandler(this.buttonDodajRodzaj_Click);
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(2, 67);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(152, 82);
            this.listBox1.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(4, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(102, 13);
            this.label6.Text = "Rodzaje etykiet";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(-1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(233, 49);
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(124, 25);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(104, 20);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.Text = "odejmowanie";
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(5, 25);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(100, 20);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.Text = "dodawanie";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(6, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 16);
            this.label1.Text = "Uwzględnianie stanów inwentaryzacji:";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.tabPage2.Controls.Add(this.button4);
            this.tabPage2.Controls.Add(this.button3);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.numericUpDown1);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.checkBox3);
            this.tabPage2.Controls.Add(this.checkBox2);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.checkBox1);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.radioButton4);
            this.tabPage2.Controls.Add(this.radioButton3);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 251);
            this.tabPage2.Text = "2";
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.Location = new System.Drawing.Point(148, 178);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(85, 26);
            this.button4.TabIndex = 34;
            this.button4.Text = "Ustaw";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(148, 148);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(85, 26);
            this.button3.TabIndex = 33;
            this.button3.Text = "Ustaw";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label14.Location = new System.Drawing.Point(7, 178);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(135, 30);
            this.label14.Text = "Hasło do usuwania dokumentów ";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(9, 219);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(47, 24);
            this.numericUpDown1.TabIndex = 19;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label12.Location = new System.Drawing.Point(62, 230);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(150, 14);
            this.label12.Text = "dni (wg daty realizacji). ";
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label13.Location = new System.Drawing.Point(62, 216);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(161, 14);
            this.label13.Text = "Usuwaj zamówienia starsze niż";
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(1, 123);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(228, 20);
            this.checkBox3.TabIndex = 13;
            this.checkBox3.Text = "Pokazuj dane okresów sprzedaży";
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(1, 100);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(217, 20);
            this.checkBox2.TabIndex = 9;
            this.checkBox2.Text = "Pokazuj dane o detencji";
            this.checkBox2.Visible = false;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label11.Location = new System.Drawing.Point(7, 148);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(135, 30);
            this.label11.Text = "Hasło edycji dokumentów wysłanych";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(25, 68);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(202, 37);
            this.label10.Text = "Szukaj po ITM8 jeśli nie znaleziono EAN";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(1, 68);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(217, 20);
            this.checkBox1.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label9.Location = new System.Drawing.Point(9, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(200, 14);
            this.label9.Text = "Niebieski kolor w zamówieniach";
            // 
            // radioButton4
            // 
            this.radioButton4.Location = new System.Drawing.Point(9, 43);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(135, 20);
            this.radioButton4.TabIndex = 1;
            this.radioButton4.Text = "bieżacy dzień +1";
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(9, 20);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(120, 20);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.Text = "bieżący dzień";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.tabPage3.Controls.Add(this.label43);
            this.tabPage3.Controls.Add(this.checkBoxInwentarzyacjaAutoOknoIlosci);
            this.tabPage3.Controls.Add(this.linkLabelDeleteAll);
            this.tabPage3.Controls.Add(this.label20);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Controls.Add(this.checkBoxProponujNomenklature);
            this.tabPage3.Controls.Add(this.numericUpDownSearchLimit);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.checkBoxRememberLastSearch);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.checkBox_checkITM8standardowe);
            this.tabPage3.Controls.Add(this.checkBoxIlosciDodatkowe);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(232, 251);
            this.tabPage3.Text = "3";
            // 
            // label43
            // 
            this.label43.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label43.Location = new System.Drawing.Point(29, 216);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(189, 30);
            this.label43.Text = "Inwentaryzacja: automatycznie wyświetlaj okno dodania ilości";
            // 
            // checkBoxInwentarzyacjaAutoOknoIlosci
            // 
            this.checkBoxInwentarzyacjaAutoOknoIlosci.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxInwentarzyacjaAutoOknoIlosci.Location = new System.Drawing.Point(0, 215);
            this.checkBoxInwentarzyacjaAutoOknoIlosci.Name = "checkBoxInwentarzyacjaAutoOknoIlosci";
            this.checkBoxInwentarzyacjaAutoOknoIlosci.Size = new System.Drawing.Size(229, 20);
            this.checkBoxInwentarzyacjaAutoOknoIlosci.TabIndex = 25;
            // 
            // linkLabelDeleteAll
            // 
            this.linkLabelDeleteAll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.linkLabelDeleteAll.Location = new System.Drawing.Point(3, 175);
            this.linkLabelDeleteAll.Name = "linkLabelDeleteAll";
            this.linkLabelDeleteAll.Size = new System.Drawing.Size(182, 20);
            this.linkLabelDeleteAll.TabIndex = 19;
            this.linkLabelDeleteAll.Text = "Usuń wszystkie dokumenty";
            this.linkLabelDeleteAll.Click += new System.EventHandler(this.buttonDeleteAll_Click);
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label20.Location = new System.Drawing.Point(66, 63);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(108, 13);
            this.label20.Text = "WYSZUKIWANIE";
            this.label20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label18.Location = new System.Drawing.Point(22, 143);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(211, 32);
            this.label18.Text = "Przy wyszukiwaniu proponuj nomenklaturę ostatnio skanowanego towaru";
            // 
            // checkBoxProponujNomenklature
            // 
            this.checkBoxProponujNomenklature.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxProponujNomenklature.Location = new System.Drawing.Point(0, 143);
            this.checkBoxProponujNomenklature.Name = "checkBoxProponujNomenklature";
            this.checkBoxProponujNomenklature.Size = new System.Drawing.Size(43, 20);
            this.checkBoxProponujNomenklature.TabIndex = 13;
            // 
            // numericUpDownSearchLimit
            // 
            this.numericUpDownSearchLimit.Location = new System.Drawing.Point(161, 112);
            this.numericUpDownSearchLimit.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDownSearchLimit.Name = "numericUpDownSearchLimit";
            this.numericUpDownSearchLimit.Size = new System.Drawing.Size(65, 24);
            this.numericUpDownSearchLimit.TabIndex = 8;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label17.Location = new System.Drawing.Point(7, 110);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(148, 30);
            this.label17.Text = "Ograniczenie wyszukiwanych pozycji. (0-500)";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label16.Location = new System.Drawing.Point(29, 77);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(204, 32);
            this.label16.Text = "Pamiętaj parametry ostatniego wyszukiwania ręcznego";
            // 
            // checkBoxRememberLastSearch
            // 
            this.checkBoxRememberLastSearch.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxRememberLastSearch.Location = new System.Drawing.Point(0, 77);
            this.checkBoxRememberLastSearch.Name = "checkBoxRememberLastSearch";
            this.checkBoxRememberLastSearch.Size = new System.Drawing.Size(43, 20);
            this.checkBoxRememberLastSearch.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label15.Location = new System.Drawing.Point(25, 29);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(204, 32);
            this.label15.Text = "Sprawdzaj ITM8 w zamówieniach standardowych (czy nie jest promocyjne)";
            // 
            // checkBox_checkITM8standardowe
            // 
            this.checkBox_checkITM8standardowe.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBox_checkITM8standardowe.Location = new System.Drawing.Point(0, 28);
            this.checkBox_checkITM8standardowe.Name = "checkBox_checkITM8standardowe";
            this.checkBox_checkITM8standardowe.Size = new System.Drawing.Size(43, 20);
            this.checkBox_checkITM8standardowe.TabIndex = 2;
            // 
            // checkBoxIlosciDodatkowe
            // 
            this.checkBoxIlosciDodatkowe.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxIlosciDodatkowe.Location = new System.Drawing.Point(0, 4);
            this.checkBoxIlosciDodatkowe.Name = "checkBoxIlosciDodatkowe";
            this.checkBoxIlosciDodatkowe.Size = new System.Drawing.Size(229, 20);
            this.checkBoxIlosciDodatkowe.TabIndex = 1;
            this.checkBoxIlosciDodatkowe.Text = "Dozwolona edycja ilości dodatkowych";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.tabPage4.Controls.Add(this.pictureBoxTowarCC);
            this.tabPage4.Controls.Add(this.radioButtonShowCCIcon);
            this.tabPage4.Controls.Add(this.radioButtonShowCCBackground);
            this.tabPage4.Controls.Add(this.checkBoxPokazZapas);
            this.tabPage4.Controls.Add(this.checkBoxTFT);
            this.tabPage4.Controls.Add(this.label26);
            this.tabPage4.Controls.Add(this.checkBoxNowosci);
            this.tabPage4.Controls.Add(this.label23);
            this.tabPage4.Controls.Add(this.checkBoxShowFace);
            this.tabPage4.Controls.Add(this.label22);
            this.tabPage4.Controls.Add(this.checkBoxYellow);
            this.tabPage4.Controls.Add(this.label19);
            this.tabPage4.Controls.Add(this.checkBoxOrange);
            this.tabPage4.Controls.Add(this.buttonUsunDostawce);
            this.tabPage4.Controls.Add(this.buttonDodajDostawce);
            this.tabPage4.Controls.Add(this.listBox3);
            this.tabPage4.Controls.Add(this.label21);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(232, 251);
            this.tabPage4.Text = "4";
            // 
            // pictureBoxTowarCC
            // 
            this.pictureBoxTowarCC.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTowarCC.Image")));
            this.pictureBoxTowarCC.Location = new System.Drawing.Point(209, 147);
            this.pictureBoxTowarCC.Name = "pictureBoxTowarCC";
            this.pictureBoxTowarCC.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxTowarCC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // radioButtonShowCCIcon
            // 
            this.radioButtonShowCCIcon.Location = new System.Drawing.Point(115, 146);
            this.radioButtonShowCCIcon.Name = "radioButtonShowCCIcon";
            this.radioButtonShowCCIcon.Size = new System.Drawing.Size(94, 17);
            this.radioButtonShowCCIcon.TabIndex = 57;
            this.radioButtonShowCCIcon.Text = "pokaż ikonę";
            // 
            // radioButtonShowCCBackground
            // 
            this.radioButtonShowCCBackground.Location = new System.Drawing.Point(8, 146);
            this.radioButtonShowCCBackground.Name = "radioButtonShowCCBackground";
            this.radioButtonShowCCBackground.Size = new System.Drawing.Size(101, 17);
            this.radioButtonShowCCBackground.TabIndex = 56;
            this.radioButtonShowCCBackground.Text = "wyróżnij tło";
            // 
            // checkBoxPokazZapas
            // 
            this.checkBoxPokazZapas.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxPokazZapas.Location = new System.Drawing.Point(-1, 172);
            this.checkBoxPokazZapas.Name = "checkBoxPokazZapas";
            this.checkBoxPokazZapas.Size = new System.Drawing.Size(228, 17);
            this.checkBoxPokazZapas.TabIndex = 49;
            this.checkBoxPokazZapas.Text = "Pokaż zapas towaru (wg stanu i rotacji)";
            // 
            // checkBoxTFT
            // 
            this.checkBoxTFT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxTFT.Location = new System.Drawing.Point(-1, 198);
            this.checkBoxTFT.Name = "checkBoxTFT";
            this.checkBoxTFT.Size = new System.Drawing.Size(234, 23);
            this.checkBoxTFT.TabIndex = 43;
            this.checkBoxTFT.Text = "ekran TFT (inne odwzorowanie kolorów)";
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label26.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label26.Location = new System.Drawing.Point(22, 170);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(207, 26);
            this.label26.Text = "Sprawdzaj czy towar jest na liście cen NOWOŚCI";
            this.label26.Visible = false;
            // 
            // checkBoxNowosci
            // 
            this.checkBoxNowosci.BackColor = System.Drawing.Color.LightSkyBlue;
            this.checkBoxNowosci.Location = new System.Drawing.Point(-1, 170);
            this.checkBoxNowosci.Name = "checkBoxNowosci";
            this.checkBoxNowosci.Size = new System.Drawing.Size(23, 26);
            this.checkBoxNowosci.TabIndex = 38;
            this.checkBoxNowosci.Visible = false;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label23.Location = new System.Drawing.Point(21, 222);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(211, 26);
            this.label23.Text = "Pokaż: ilość FACE, pojemność półki, maksymalna ilośc towaru do zamówienia";
            // 
            // checkBoxShowFace
            // 
            this.checkBoxShowFace.Location = new System.Drawing.Point(-2, 225);
            this.checkBoxShowFace.Name = "checkBoxShowFace";
            this.checkBoxShowFace.Size = new System.Drawing.Size(23, 20);
            this.checkBoxShowFace.TabIndex = 15;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Yellow;
            this.label22.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label22.Location = new System.Drawing.Point(21, 143);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(208, 26);
            this.label22.Text = "Sprawdzaj czy towar jest na liście cen żółtych";
            this.label22.Visible = false;
            // 
            // checkBoxYellow
            // 
            this.checkBoxYellow.BackColor = System.Drawing.Color.Yellow;
            this.checkBoxYellow.Location = new System.Drawing.Point(-1, 143);
            this.checkBoxYellow.Name = "checkBoxYellow";
            this.checkBoxYellow.Size = new System.Drawing.Size(23, 26);
            this.checkBoxYellow.TabIndex = 12;
            this.checkBoxYellow.Visible = false;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Orange;
            this.label19.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label19.Location = new System.Drawing.Point(22, 117);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(207, 26);
            this.label19.Text = "Sprawdzaj czy towar jest na liście cen TalvaFen";
            // 
            // checkBoxOrange
            // 
            this.checkBoxOrange.BackColor = System.Drawing.Color.Orange;
            this.checkBoxOrange.Location = new System.Drawing.Point(-1, 117);
            this.checkBoxOrange.Name = "checkBoxOrange";
            this.checkBoxOrange.Size = new System.Drawing.Size(23, 26);
            this.checkBoxOrange.TabIndex = 10;
            // 
            // buttonUsunDostawce
            // 
            this.buttonUsunDostawce.BackColor = System.Drawing.Color.White;
            this.buttonUsunDostawce.Location = new System.Drawing.Point(159, 80);
            this.buttonUsunDostawce.Name = "buttonUsunDostawce";
            this.buttonUsunDostawce.Size = new System.Drawing.Size(72, 32);
            this.buttonUsunDostawce.TabIndex = 8;
            this.buttonUsunDostawce.Text = "Usuń";
            this.buttonUsunDostawce.Click += new System.EventHandler(this.buttonUsunDostawce_Click);
            // 
            // buttonDodajDostawce
            // 
            this.buttonDodajDostawce.BackColor = System.Drawing.Color.White;
            this.buttonDodajDostawce.Location = new System.Drawing.Point(159, 42);
            this.buttonDodajDostawce.Name = "buttonDodajDostawce";
            this.buttonDodajDostawce.Size = new System.Drawing.Size(72, 32);
            this.buttonDodajDostawce.TabIndex = 7;
            this.buttonDodajDostawce.Text = "Dodaj";
            this.buttonDodajDostawce.Click += new System.EventHandler(this.buttonDodajDostawce_Click);
            // 
            // listBox3
            // 
            this.listBox3.Location = new System.Drawing.Point(3, 42);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new System.Drawing.Size(152, 66);
            this.listBox3.TabIndex = 6;
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label21.Location = new System.Drawing.Point(4, 2);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(229, 38);
            this.label21.Text = "Początek nazwy dostawcy oznaczającego \"bazę\" dla zamówień standardowych \r\n(3 lub w" +
                "ięcej liter)";
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.tabPage5.Controls.Add(this.label45);
            this.tabPage5.Controls.Add(this.checkBoxShowMarzazDodatkowych);
            this.tabPage5.Controls.Add(this.checkBoxZmiennowagoweGetIlosc);
            this.tabPage5.Controls.Add(this.checkBoxStratyFullInfo);
            this.tabPage5.Controls.Add(this.radioButtonStraty02);
            this.tabPage5.Controls.Add(this.radioButtonStraty01);
            this.tabPage5.Controls.Add(this.label28);
            this.tabPage5.Controls.Add(this.buttonCleaner);
            this.tabPage5.Controls.Add(this.label25);
            this.tabPage5.Controls.Add(this.checkBoxOstrzegajZmienioneDokumenty);
            this.tabPage5.Controls.Add(this.checkBoxAllowInactive);
            this.tabPage5.Controls.Add(this.checkBox_podajiloscetykiet);
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(232, 251);
            this.tabPage5.Text = "5";
            // 
            // label45
            // 
            this.label45.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label45.Location = new System.Drawing.Point(25, 98);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(199, 32);
            this.label45.Text = "Pokaż marżę dla towaru z dodatkowych okresów sprzedaży";
            // 
            // checkBoxShowMarzazDodatkowych
            // 
            this.checkBoxShowMarzazDodatkowych.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxShowMarzazDodatkowych.Location = new System.Drawing.Point(1, 94);
            this.checkBoxShowMarzazDodatkowych.Name = "checkBoxShowMarzazDodatkowych";
            this.checkBoxShowMarzazDodatkowych.Size = new System.Drawing.Size(232, 27);
            this.checkBoxShowMarzazDodatkowych.TabIndex = 16;
            // 
            // checkBoxZmiennowagoweGetIlosc
            // 
            this.checkBoxZmiennowagoweGetIlosc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxZmiennowagoweGetIlosc.Location = new System.Drawing.Point(3, 225);
            this.checkBoxZmiennowagoweGetIlosc.Name = "checkBoxZmiennowagoweGetIlosc";
            this.checkBoxZmiennowagoweGetIlosc.Size = new System.Drawing.Size(230, 20);
            this.checkBoxZmiennowagoweGetIlosc.TabIndex = 13;
            this.checkBoxZmiennowagoweGetIlosc.Text = "Proponuj ilość z EAN zmiennowagowych";
            // 
            // checkBoxStratyFullInfo
            // 
            this.checkBoxStratyFullInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.checkBoxStratyFullInfo.Location = new System.Drawing.Point(3, 202);
            this.checkBoxStratyFullInfo.Name = "checkBoxStratyFullInfo";
            this.checkBoxStratyFullInfo.Size = new System.Drawing.Size(230, 20);
            this.checkBoxStratyFullInfo.TabIndex = 10;
            this.checkBoxStratyFullInfo.Text = "Pełne info w oknie dodawania straty";
            // 
            // radioButtonStraty02
            // 
            this.radioButtonStraty02.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.radioButtonStraty02.Location = new System.Drawing.Point(5, 182);
            this.radioButtonStraty02.Name = "radioButtonStraty02";
            this.radioButtonStraty02.Size = new System.Drawing.Size(216, 20);
            this.radioButtonStraty02.TabIndex = 7;
            this.radioButtonStraty02.Text = "zapisz EAN dodatkowy towaru";
            // 
            // radioButtonStraty01
            // 
            this.radioButtonStraty01.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.radioButtonStraty01.Location = new System.Drawing.Point(5, 158);
            this.radioButtonStraty01.Name = "radioButtonStraty01";
            this.radioButtonStraty01.Size = new System.Drawing.Size(216, 20);
            this.radioButtonStraty01.TabIndex = 6;
            this.radioButtonStraty01.Text = "zapisz EAN priorytetowy towaru";
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label28.Location = new System.Drawing.Point(8, 138);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(100, 13);
            this.label28.Text = "Lista strat";
            // 
            // buttonCleaner
            // 
            this.buttonCleaner.BackColor = System.Drawing.Color.White;
            this.buttonCleaner.Location = new System.Drawing.Point(3, 218);
            this.buttonCleaner.Name = "buttonCleaner";
            this.buttonCleaner.Size = new System.Drawing.Size(189, 30);
            this.buttonCleaner.TabIndex = 3;
            this.buttonCleaner.Text = "Format FlashDisk \"Platform\"";
            this.buttonCleaner.Visible = false;
            this.buttonCleaner.Click += new System.EventHandler(this.buttonCleaner_Click);
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label25.Location = new System.Drawing.Point(22, 50);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(208, 48);
            this.label25.Text = "Pozwalaj nadpisać dokument jeśli pobierany z PC ma inną zawartość niż dokument w k" +
                "olektorze";
            // 
            // checkBoxOstrzegajZmienioneDokumenty
            // 
            this.checkBoxOstrzegajZmienioneDokumenty.Location = new System.Drawing.Point(1, 52);
            this.checkBoxOstrzegajZmienioneDokumenty.Name = "checkBoxOstrzegajZmienioneDokumenty";
            this.checkBoxOstrzegajZmienioneDokumenty.Size = new System.Drawing.Size(24, 17);
            this.checkBoxOstrzegajZmienioneDokumenty.TabIndex = 2;
            // 
            // checkBoxAllowInactive
            // 
            this.checkBoxAllowInactive.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.checkBoxAllowInactive.Location = new System.Drawing.Point(1, 27);
            this.checkBoxAllowInactive.Name = "checkBoxAllowInactive";
            this.checkBoxAllowInactive.Size = new System.Drawing.Size(220, 20);
            this.checkBoxAllowInactive.TabIndex = 1;
            this.checkBoxAllowInactive.Text = "Można zamówić towar nieaktywny";
            // 
            // checkBox_podajiloscetykiet
            // 
            this.checkBox_podajiloscetykiet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.checkBox_podajiloscetykiet.Location = new System.Drawing.Point(1, 4);
            this.checkBox_podajiloscetykiet.Name = "checkBox_podajiloscetykiet";
            this.checkBox_podajiloscetykiet.Size = new System.Drawing.Size(220, 20);
            this.checkBox_podajiloscetykiet.TabIndex = 0;
            this.checkBox_podajiloscetykiet.Text = "Podawaj ilość etykiet";
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.tabPage6.Controls.Add(this.checkBoxEanUpcaPominZero);
            this.tabPage6.Controls.Add(this.checkBoxZapisujPrzyczynePrzeceny);
            this.tabPage6.Controls.Add(this.buttonUsunPrzyczyne);
            this.tabPage6.Controls.Add(this.buttonDodajPrzyczyne);
            this.tabPage6.Controls.Add(this.listBox4);
            this.tabPage6.Controls.Add(this.label34);
            this.tabPage6.Location = new System.Drawing.Point(4, 25);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(232, 251);
            this.tabPage6.Text = "6";
            // 
            // checkBoxEanUpcaPominZero
            // 
            this.checkBoxEanUpcaPominZero.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.checkBoxEanUpcaPominZero.Location = new System.Drawing.Point(1, 133);
            this.checkBoxEanUpcaPominZero.Name = "checkBoxEanUpcaPominZero";
            this.checkBoxEanUpcaPominZero.Size = new System.Drawing.Size(220, 20);
            this.checkBoxEanUpcaPominZero.TabIndex = 12;
            this.checkBoxEanUpcaPominZero.Text = "Pomiń wiodące 0 dla kodów UPCA";
            // 
            // checkBoxZapisujPrzyczynePrzeceny
            // 
            this.checkBoxZapisujPrzyczynePrzeceny.Location = new System.Drawing.Point(6, 6);
            this.checkBoxZapisujPrzyczynePrzeceny.Name = "checkBoxZapisujPrzyczynePrzeceny";
            this.checkBoxZapisujPrzyczynePrzeceny.Size = new System.Drawing.Size(214, 20);
            this.checkBoxZapisujPrzyczynePrzeceny.TabIndex = 10;
            this.checkBoxZapisujPrzyczynePrzeceny.Text = "Zapisuj przyczynę przeceny";
            // 
            // buttonUsunPrzyczyne
            // 
            this.buttonUsunPrzyczyne.BackColor = System.Drawing.Color.White;
            this.buttonUsunPrzyczyne.Location = new System.Drawing.Point(159, 86);
            this.buttonUsunPrzyczyne.Name = "buttonUsunPrzyczyne";
            this.buttonUsunPrzyczyne.Size = new System.Drawing.Size(72, 32);
            this.buttonUsunPrzyczyne.TabIndex = 8;
            this.buttonUsunPrzyczyne.Text = "Usuń";
            this.buttonUsunPrzyczyne.Click += new System.EventHandler(this.buttonUsunPrzyczyne_Click);
            // 
            // buttonDodajPrzyczyne
            // 
            this.buttonDodajPrzyczyne.BackColor = System.Drawing.Color.White;
            this.buttonDodajPrzyczyne.Location = new System.Drawing.Point(159, 48);
            this.buttonDodajPrzyczyne.Name = "buttonDodajPrzyczyne";
            this.buttonDodajPrzyczyne.Size = new System.Drawing.Size(72, 32);
            this.buttonDodajPrzyczyne.TabIndex = 7;
            this.buttonDodajPrzyczyne.Text = "Dodaj";
            this.buttonDodajPrzyczyne.Click += new System.EventHandler(this.buttonDodajPrzyczyne_Click);
            // 
            // listBox4
            // 
            this.listBox4.Location = new System.Drawing.Point(1, 45);
            this.listBox4.Name = "listBox4";
            this.listBox4.Size = new System.Drawing.Size(152, 82);
            this.listBox4.TabIndex = 6;
            // 
            // label34
            // 
            this.label34.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label34.Location = new System.Drawing.Point(3, 31);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(102, 13);
            this.label34.Text = "Przyczyny przecen";
            // 
            // TP_USERS
            // 
            this.TP_USERS.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.TP_USERS.Controls.Add(this.checkBoxLogowanie);
            this.TP_USERS.Controls.Add(this.buttonChangeUserPin);
            this.TP_USERS.Controls.Add(this.buttonDeleteUser);
            this.TP_USERS.Controls.Add(this.buttonAddUser);
            this.TP_USERS.Controls.Add(this.listBoxUsers);
            this.TP_USERS.Location = new System.Drawing.Point(4, 25);
            this.TP_USERS.Name = "TP_USERS";
            this.TP_USERS.Size = new System.Drawing.Size(232, 251);
            this.TP_USERS.Text = "Użytkownicy";
            // 
            // checkBoxLogowanie
            // 
            this.checkBoxLogowanie.Location = new System.Drawing.Point(11, 230);
            this.checkBoxLogowanie.Name = "checkBoxLogowanie";
            this.checkBoxLogowanie.Size = new System.Drawing.Size(222, 20);
            this.checkBoxLogowanie.TabIndex = 4;
            this.checkBoxLogowanie.Text = "Używaj logowania do aplikacji";
            // 
            // buttonChangeUserPin
            // 
            this.buttonChangeUserPin.BackColor = System.Drawing.Color.White;
            this.buttonChangeUserPin.Location = new System.Drawing.Point(154, 91);
            this.buttonChangeUserPin.Name = "buttonChangeUserPin";
            this.buttonChangeUserPin.Size = new System.Drawing.Size(76, 30);
            this.buttonChangeUserPin.TabIndex = 3;
            this.buttonChangeUserPin.Text = "Zmień PIN";
            this.buttonChangeUserPin.Click += new System.EventHandler(this.buttonChangeUserPin_Click);
            // 
            // buttonDeleteUser
            // 
            this.buttonDeleteUser.BackColor = System.Drawing.Color.White;
            this.buttonDeleteUser.Location = new System.Drawing.Point(154, 55);
            this.buttonDeleteUser.Name = "buttonDeleteUser";
            this.buttonDeleteUser.Size = new System.Drawing.Size(76, 30);
            this.buttonDeleteUser.TabIndex = 2;
            this.buttonDeleteUser.Text = "Usuń";
            this.buttonDeleteUser.Click += new System.EventHandler(this.buttonDeleteUser_Click);
            // 
            // buttonAddUser
            // 
            this.buttonAddUser.BackColor = System.Drawing.Color.White;
            this.buttonAddUser.Location = new System.Drawing.Point(154, 19);
            this.buttonAddUser.Name = "buttonAddUser";
            this.buttonAddUser.Size = new System.Drawing.Size(76, 30);
            this.buttonAddUser.TabIndex = 1;
            this.buttonAddUser.Text = "Dodaj";
            this.buttonAddUser.Click += new System.EventHandler(this.buttonAddUser_Click);
            // 
            // listBoxUsers
            // 
            this.listBoxUsers.Location = new System.Drawing.Point(7, 19);
            this.listBoxUsers.Name = "listBoxUsers";
            this.listBoxUsers.Size = new System.Drawing.Size(140, 194);
            this.listBoxUsers.TabIndex = 0;
            // 
            // TP_Printer
            // 
            this.TP_Printer.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.TP_Printer.Controls.Add(this.panelBT);
            this.TP_Printer.Controls.Add(this.checkBoxUseBTPrinter);
            this.TP_Printer.Location = new System.Drawing.Point(4, 25);
            this.TP_Printer.Name = "TP_Printer";
            this.TP_Printer.Size = new System.Drawing.Size(232, 251);
            this.TP_Printer.Text = "Drukarka";
            // 
            // panelBT
            // 
            this.panelBT.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.panelBT.Controls.Add(this.tabControl2);
            this.panelBT.Location = new System.Drawing.Point(0, 25);
            this.panelBT.Name = "panelBT";
            this.panelBT.Size = new System.Drawing.Size(234, 223);
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage9);
            this.tabControl2.Controls.Add(this.tabPage7);
            this.tabControl2.Controls.Add(this.tabPage8);
            this.tabControl2.Controls.Add(this.tabPage10);
            this.tabControl2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(231, 220);
            this.tabControl2.TabIndex = 20;
            // 
            // tabPage9
            // 
            this.tabPage9.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.tabPage9.Controls.Add(this.textBoxBTPIN);
            this.tabPage9.Controls.Add(this.label40);
            this.tabPage9.Controls.Add(this.labelBTPrinterName);
            this.tabPage9.Controls.Add(this.label29);
            this.tabPage9.Controls.Add(this.bt_comboBox1);
            this.tabPage9.Controls.Add(this.bt_comboBox3);
            this.tabPage9.Controls.Add(this.linkLabelBTSearch);
            this.tabPage9.Controls.Add(this.listBoxBTDevices);
            this.tabPage9.Controls.Add(this.linkLabelBTDelete);
            this.tabPage9.Controls.Add(this.label30);
            this.tabPage9.Controls.Add(this.bt_comboBox2);
            this.tabPage9.Controls.Add(this.linkLabelBTPair);
            this.tabPage9.Controls.Add(this.label31);
            this.tabPage9.Controls.Add(this.label33);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(223, 194);
            this.tabPage9.Text = "Drukarka";
            // 
            // textBoxBTPIN
            // 
            this.textBoxBTPIN.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textBoxBTPIN.Location = new System.Drawing.Point(133, 164);
            this.textBoxBTPIN.Name = "textBoxBTPIN";
            this.textBoxBTPIN.Size = new System.Drawing.Size(52, 21);
            this.textBoxBTPIN.TabIndex = 41;
            // 
            // label40
            // 
            this.label40.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label40.Location = new System.Drawing.Point(132, 134);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(90, 28);
            this.label40.Text = "PIN (jeśli wymagany)";
            // 
            // labelBTPrinterName
            // 
            this.labelBTPrinterName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelBTPrinterName.Location = new System.Drawing.Point(102, 6);
            this.labelBTPrinterName.Name = "labelBTPrinterName";
            this.labelBTPrinterName.Size = new System.Drawing.Size(120, 16);
            this.labelBTPrinterName.Text = "label31";
            // 
            // label29
            // 
            this.label29.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label29.Location = new System.Drawing.Point(4, 40);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(26, 13);
            this.label29.Text = "Port";
            // 
            // bt_comboBox1
            // 
            this.bt_comboBox1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.bt_comboBox1.Location = new System.Drawing.Point(3, 56);
            this.bt_comboBox1.Name = "bt_comboBox1";
            this.bt_comboBox1.Size = new System.Drawing.Size(61, 19);
            this.bt_comboBox1.TabIndex = 20;
            // 
            // bt_comboBox3
            // 
            this.bt_comboBox3.Enabled = false;
            this.bt_comboBox3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.bt_comboBox3.Items.Add("200");
            this.bt_comboBox3.Items.Add("300");
            this.bt_comboBox3.Location = new System.Drawing.Point(148, 56);
            this.bt_comboBox3.Name = "bt_comboBox3";
            this.bt_comboBox3.Size = new System.Drawing.Size(74, 19);
            this.bt_comboBox3.TabIndex = 35;
            // 
            // linkLabelBTSearch
            // 
            this.linkLabelBTSearch.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.linkLabelBTSearch.Location = new System.Drawing.Point(2, 83);
            this.linkLabelBTSearch.Name = "linkLabelBTSearch";
            this.linkLabelBTSearch.Size = new System.Drawing.Size(137, 16);
            this.linkLabelBTSearch.TabIndex = 23;
            this.linkLabelBTSearch.Text = "Odśwież listę urządzeń";
            this.linkLabelBTSearch.Click += new System.EventHandler(this.linkLabelBTSearch_Click);
            // 
            // listBoxBTDevices
            // 
            this.listBoxBTDevices.Location = new System.Drawing.Point(4, 103);
            this.listBoxBTDevices.Name = "listBoxBTDevices";
            this.listBoxBTDevices.Size = new System.Drawing.Size(123, 82);
            this.listBoxBTDevices.TabIndex = 22;
            this.listBoxBTDevices.SelectedIndexChanged += new System.EventHandler(this.listBoxBTDevices_SelectedIndexChanged);
            // 
            // linkLabelBTDelete
            // 
            this.linkLabelBTDelete.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.linkLabelBTDelete.Location = new System.Drawing.Point(175, 22);
            this.linkLabelBTDelete.Name = "linkLabelBTDelete";
            this.linkLabelBTDelete.Size = new System.Drawing.Size(44, 16);
            this.linkLabelBTDelete.TabIndex = 25;
            this.linkLabelBTDelete.Text = "Usuń";
            this.linkLabelBTDelete.Visible = false;
            this.linkLabelBTDelete.Click += new System.EventHandler(this.linkLabelBTDelete_Click);
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label30.Location = new System.Drawing.Point(69, 41);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(50, 13);
            this.label30.Text = "Prędkość";
            // 
            // bt_comboBox2
            // 
            this.bt_comboBox2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.bt_comboBox2.Items.Add("115200");
            this.bt_comboBox2.Items.Add("57600");
            this.bt_comboBox2.Items.Add("38400");
            this.bt_comboBox2.Items.Add("19200");
            this.bt_comboBox2.Items.Add("9600");
            this.bt_comboBox2.Location = new System.Drawing.Point(69, 56);
            this.bt_comboBox2.Name = "bt_comboBox2";
            this.bt_comboBox2.Size = new System.Drawing.Size(74, 19);
            this.bt_comboBox2.TabIndex = 21;
            // 
            // linkLabelBTPair
            // 
            this.linkLabelBTPair.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.linkLabelBTPair.Location = new System.Drawing.Point(136, 104);
            this.linkLabelBTPair.Name = "linkLabelBTPair";
            this.linkLabelBTPair.Size = new System.Drawing.Size(39, 16);
            this.linkLabelBTPair.TabIndex = 24;
            this.linkLabelBTPair.Text = "Użyj";
            this.linkLabelBTPair.Visible = false;
            this.linkLabelBTPair.Click += new System.EventHandler(this.linkLabelBTPair_Click);
            // 
            // label31
            // 
            this.label31.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label31.Location = new System.Drawing.Point(2, 6);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(105, 20);
            this.label31.Text = "Używana drukarka:";
            // 
            // label33
            // 
            this.label33.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label33.Location = new System.Drawing.Point(149, 41);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(70, 13);
            this.label33.Text = "DPI";
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.tabPage7.Controls.Add(this.comboBoxEtykietyStraty);
            this.tabPage7.Controls.Add(this.label32);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(223, 194);
            this.tabPage7.Text = "Etykiety zwykłe";
            // 
            // comboBoxEtykietyStraty
            // 
            this.comboBoxEtykietyStraty.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.comboBoxEtykietyStraty.Location = new System.Drawing.Point(8, 24);
            this.comboBoxEtykietyStraty.Name = "comboBoxEtykietyStraty";
            this.comboBoxEtykietyStraty.Size = new System.Drawing.Size(136, 21);
            this.comboBoxEtykietyStraty.TabIndex = 27;
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label32.Location = new System.Drawing.Point(8, 7);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(100, 14);
            this.label32.Text = "Szablon etykiet";
            // 
            // tabPage8
            // 
            this.tabPage8.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.tabPage8.Controls.Add(this.checkBoxNowyFormatEtykiet);
            this.tabPage8.Controls.Add(this.checkBoxEtykietaJakoNaklejka);
            this.tabPage8.Controls.Add(this.label41);
            this.tabPage8.Controls.Add(this.numericUpDownBTPrzesuniecie);
            this.tabPage8.Controls.Add(this.checkBoxDrukuj2D);
            this.tabPage8.Controls.Add(this.label36);
            this.tabPage8.Controls.Add(this.comboBoxEtykietaSize);
            this.tabPage8.Controls.Add(this.label37);
            this.tabPage8.Controls.Add(this.radioButtonPolkiWyborAuto);
            this.tabPage8.Controls.Add(this.radioButtonPolkiWyborReczny);
            this.tabPage8.Controls.Add(this.label35);
            this.tabPage8.Controls.Add(this.checkBoxPolkiRozszerzone);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(223, 194);
            this.tabPage8.Text = "Etykiety na półki";
            // 
            // checkBoxNowyFormatEtykiet
            // 
            this.checkBoxNowyFormatEtykiet.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxNowyFormatEtykiet.Location = new System.Drawing.Point(0, 109);
            this.checkBoxNowyFormatEtykiet.Name = "checkBoxNowyFormatEtykiet";
            this.checkBoxNowyFormatEtykiet.Size = new System.Drawing.Size(133, 20);
            this.checkBoxNowyFormatEtykiet.TabIndex = 59;
            this.checkBoxNowyFormatEtykiet.Text = "Nowy format etykiet";
            // 
            // checkBoxEtykietaJakoNaklejka
            // 
            this.checkBoxEtykietaJakoNaklejka.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxEtykietaJakoNaklejka.Location = new System.Drawing.Point(0, 87);
            this.checkBoxEtykietaJakoNaklejka.Name = "checkBoxEtykietaJakoNaklejka";
            this.checkBoxEtykietaJakoNaklejka.Size = new System.Drawing.Size(199, 20);
            this.checkBoxEtykietaJakoNaklejka.TabIndex = 54;
            this.checkBoxEtykietaJakoNaklejka.Text = "Wydruk etykiety na naklejce";
            // 
            // label41
            // 
            this.label41.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.label41.Location = new System.Drawing.Point(61, 162);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(159, 26);
            this.label41.Text = "Przesunięcie etykiety do dołu w milimetrach";
            // 
            // numericUpDownBTPrzesuniecie
            // 
            this.numericUpDownBTPrzesuniecie.Location = new System.Drawing.Point(5, 163);
            this.numericUpDownBTPrzesuniecie.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownBTPrzesuniecie.Name = "numericUpDownBTPrzesuniecie";
            this.numericUpDownBTPrzesuniecie.Size = new System.Drawing.Size(50, 24);
            this.numericUpDownBTPrzesuniecie.TabIndex = 50;
            this.numericUpDownBTPrzesuniecie.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBoxDrukuj2D
            // 
            this.checkBoxDrukuj2D.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxDrukuj2D.Location = new System.Drawing.Point(0, 64);
            this.checkBoxDrukuj2D.Name = "checkBoxDrukuj2D";
            this.checkBoxDrukuj2D.Size = new System.Drawing.Size(176, 20);
            this.checkBoxDrukuj2D.TabIndex = 46;
            this.checkBoxDrukuj2D.Text = "Drukuj kod 2D dla kontroli cen";
            // 
            // label36
            // 
            this.label36.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label36.Location = new System.Drawing.Point(160, 138);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(39, 13);
            this.label36.Text = "mm";
            // 
            // comboBoxEtykietaSize
            // 
            this.comboBoxEtykietaSize.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxEtykietaSize.Items.Add("52,5x38");
            this.comboBoxEtykietaSize.Items.Add("52,5x30");
            this.comboBoxEtykietaSize.Location = new System.Drawing.Point(61, 135);
            this.comboBoxEtykietaSize.Name = "comboBoxEtykietaSize";
            this.comboBoxEtykietaSize.Size = new System.Drawing.Size(95, 19);
            this.comboBoxEtykietaSize.TabIndex = 43;
            // 
            // label37
            // 
            this.label37.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label37.Location = new System.Drawing.Point(3, 139);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(52, 13);
            this.label37.Text = "Rozmiar";
            // 
            // radioButtonPolkiWyborAuto
            // 
            this.radioButtonPolkiWyborAuto.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonPolkiWyborAuto.Location = new System.Drawing.Point(94, 16);
            this.radioButtonPolkiWyborAuto.Name = "radioButtonPolkiWyborAuto";
            this.radioButtonPolkiWyborAuto.Size = new System.Drawing.Size(126, 20);
            this.radioButtonPolkiWyborAuto.TabIndex = 2;
            this.radioButtonPolkiWyborAuto.Text = "Wybór automatyczny";
            // 
            // radioButtonPolkiWyborReczny
            // 
            this.radioButtonPolkiWyborReczny.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonPolkiWyborReczny.Location = new System.Drawing.Point(2, 17);
            this.radioButtonPolkiWyborReczny.Name = "radioButtonPolkiWyborReczny";
            this.radioButtonPolkiWyborReczny.Size = new System.Drawing.Size(92, 20);
            this.radioButtonPolkiWyborReczny.TabIndex = 1;
            this.radioButtonPolkiWyborReczny.Text = "Wybór ręczny";
            // 
            // label35
            // 
            this.label35.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label35.Location = new System.Drawing.Point(19, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(172, 13);
            this.label35.Text = "Wydruk STANDARD lub PROMO";
            // 
            // checkBoxPolkiRozszerzone
            // 
            this.checkBoxPolkiRozszerzone.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxPolkiRozszerzone.Location = new System.Drawing.Point(0, 41);
            this.checkBoxPolkiRozszerzone.Name = "checkBoxPolkiRozszerzone";
            this.checkBoxPolkiRozszerzone.Size = new System.Drawing.Size(176, 20);
            this.checkBoxPolkiRozszerzone.TabIndex = 0;
            this.checkBoxPolkiRozszerzone.Text = "Drukuj informacje dodatkowe";
            // 
            // tabPage10
            // 
            this.tabPage10.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.tabPage10.Controls.Add(this.linkLabelTestWydruku);
            this.tabPage10.Controls.Add(this.linkLabelBTSendFonts);
            this.tabPage10.Controls.Add(this.label44);
            this.tabPage10.Controls.Add(this.comboBoxHeadCloseAction);
            this.tabPage10.Controls.Add(this.linkLabelBTCalibrate);
            this.tabPage10.Controls.Add(this.linkLabelBTSendSettings);
            this.tabPage10.Controls.Add(this.checkBoxBTWiFiEnabled);
            this.tabPage10.Controls.Add(this.label39);
            this.tabPage10.Controls.Add(this.numericUpDownBTTimeoutOff);
            this.tabPage10.Controls.Add(this.label38);
            this.tabPage10.Controls.Add(this.numericUpDownBTSleepTiemout);
            this.tabPage10.Controls.Add(this.checkBoxBTSleepMode);
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Size = new System.Drawing.Size(223, 194);
            this.tabPage10.Text = "Narzędzia";
            // 
            // linkLabelBTSendFonts
            // 
            this.linkLabelBTSendFonts.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.linkLabelBTSendFonts.Location = new System.Drawing.Point(3, 156);
            this.linkLabelBTSendFonts.Name = "linkLabelBTSendFonts";
            this.linkLabelBTSendFonts.Size = new System.Drawing.Size(144, 16);
            this.linkLabelBTSendFonts.TabIndex = 59;
            this.linkLabelBTSendFonts.Text = "Wyślij czcionki do drukarki";
            this.linkLabelBTSendFonts.Click += new System.EventHandler(this.linkLabelBTSendFonts_Click);
            // 
            // label44
            // 
            this.label44.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.label44.Location = new System.Drawing.Point(2, 95);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(220, 16);
            this.label44.Text = "Akcja po zamknięciu bębna z etykietami";
            // 
            // comboBoxHeadCloseAction
            // 
            this.comboBoxHeadCloseAction.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.comboBoxHeadCloseAction.Items.Add("Kalibracja");
            this.comboBoxHeadCloseAction.Items.Add("Wysunięcie etykiety");
            this.comboBoxHeadCloseAction.Items.Add("Krótka kalibracja");
            this.comboBoxHeadCloseAction.Items.Add("Brak akcji");
            this.comboBoxHeadCloseAction.Location = new System.Drawing.Point(3, 112);
            this.comboBoxHeadCloseAction.Name = "comboBoxHeadCloseAction";
            this.comboBoxHeadCloseAction.Size = new System.Drawing.Size(203, 21);
            this.comboBoxHeadCloseAction.TabIndex = 56;
            // 
            // linkLabelBTCalibrate
            // 
            this.linkLabelBTCalibrate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.linkLabelBTCalibrate.Location = new System.Drawing.Point(114, 137);
            this.linkLabelBTCalibrate.Name = "linkLabelBTCalibrate";
            this.linkLabelBTCalibrate.Size = new System.Drawing.Size(107, 16);
            this.linkLabelBTCalibrate.TabIndex = 25;
            this.linkLabelBTCalibrate.Text = "Kalibracja etykiet";
            this.linkLabelBTCalibrate.Click += new System.EventHandler(this.buttonBTCalibrate_Click);
            // 
            // linkLabelBTSendSettings
            // 
            this.linkLabelBTSendSettings.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.linkLabelBTSendSettings.Location = new System.Drawing.Point(3, 137);
            this.linkLabelBTSendSettings.Name = "linkLabelBTSendSettings";
            this.linkLabelBTSendSettings.Size = new System.Drawing.Size(95, 16);
            this.linkLabelBTSendSettings.TabIndex = 24;
            this.linkLabelBTSendSettings.Text = "Prześlij ustawienia";
            this.linkLabelBTSendSettings.Click += new System.EventHandler(this.buttonBTSendSettings_Click);
            // 
            // checkBoxBTWiFiEnabled
            // 
            this.checkBoxBTWiFiEnabled.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxBTWiFiEnabled.Location = new System.Drawing.Point(2, 76);
            this.checkBoxBTWiFiEnabled.Name = "checkBoxBTWiFiEnabled";
            this.checkBoxBTWiFiEnabled.Size = new System.Drawing.Size(212, 14);
            this.checkBoxBTWiFiEnabled.TabIndex = 10;
            this.checkBoxBTWiFiEnabled.Text = "WiFi w drukarce aktywne";
            // 
            // label39
            // 
            this.label39.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label39.Location = new System.Drawing.Point(57, 53);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(157, 15);
            this.label39.Text = "czas do wyłączenia w minutach";
            // 
            // numericUpDownBTTimeoutOff
            // 
            this.numericUpDownBTTimeoutOff.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.numericUpDownBTTimeoutOff.Location = new System.Drawing.Point(2, 48);
            this.numericUpDownBTTimeoutOff.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownBTTimeoutOff.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownBTTimeoutOff.Name = "numericUpDownBTTimeoutOff";
            this.numericUpDownBTTimeoutOff.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownBTTimeoutOff.TabIndex = 3;
            this.numericUpDownBTTimeoutOff.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label38
            // 
            this.label38.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label38.Location = new System.Drawing.Point(57, 26);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(164, 12);
            this.label38.Text = "czas do \"uśpienia\" w minutach";
            // 
            // numericUpDownBTSleepTiemout
            // 
            this.numericUpDownBTSleepTiemout.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.numericUpDownBTSleepTiemout.Location = new System.Drawing.Point(2, 23);
            this.numericUpDownBTSleepTiemout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownBTSleepTiemout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownBTSleepTiemout.Name = "numericUpDownBTSleepTiemout";
            this.numericUpDownBTSleepTiemout.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownBTSleepTiemout.TabIndex = 1;
            this.numericUpDownBTSleepTiemout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBoxBTSleepMode
            // 
            this.checkBoxBTSleepMode.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxBTSleepMode.Location = new System.Drawing.Point(2, 3);
            this.checkBoxBTSleepMode.Name = "checkBoxBTSleepMode";
            this.checkBoxBTSleepMode.Size = new System.Drawing.Size(218, 14);
            this.checkBoxBTSleepMode.TabIndex = 0;
            this.checkBoxBTSleepMode.Text = "Tryb \"uśpienia\" drukarki  aktywny";
            // 
            // checkBoxUseBTPrinter
            // 
            this.checkBoxUseBTPrinter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.checkBoxUseBTPrinter.Location = new System.Drawing.Point(3, 3);
            this.checkBoxUseBTPrinter.Name = "checkBoxUseBTPrinter";
            this.checkBoxUseBTPrinter.Size = new System.Drawing.Size(200, 20);
            this.checkBoxUseBTPrinter.TabIndex = 19;
            this.checkBoxUseBTPrinter.Text = "Wydruk na drukarce Bluetooth";
            // 
            // TP_Info
            // 
            this.TP_Info.BackColor = System.Drawing.Color.White;
            this.TP_Info.Controls.Add(this.label42);
            this.TP_Info.Controls.Add(this.pictureBox2);
            this.TP_Info.Controls.Add(this.pictureBox3);
            this.TP_Info.Controls.Add(this.radioButtonIM02);
            this.TP_Info.Controls.Add(this.radioButtonIM01);
            this.TP_Info.Controls.Add(this.linkLabelAktualizacja);
            this.TP_Info.Controls.Add(this.buttonRDP);
            this.TP_Info.Controls.Add(this.checkBoxStacjaPaliw);
            this.TP_Info.Controls.Add(this.textBox2);
            this.TP_Info.Controls.Add(this.buttonEditLic);
            this.TP_Info.Controls.Add(this.label7);
            this.TP_Info.Controls.Add(this.labelDemo);
            this.TP_Info.Controls.Add(this.buttonEdiTKod);
            this.TP_Info.Controls.Add(this.textBox1);
            this.TP_Info.Controls.Add(this.label5);
            this.TP_Info.Controls.Add(this.labelSN2);
            this.TP_Info.Controls.Add(this.label4);
            this.TP_Info.Controls.Add(this.labelTypKolektora);
            this.TP_Info.Controls.Add(this.label3);
            this.TP_Info.Location = new System.Drawing.Point(4, 25);
            this.TP_Info.Name = "TP_Info";
            this.TP_Info.Size = new System.Drawing.Size(232, 251);
            this.TP_Info.Text = "Info";
            // 
            // label42
            // 
            this.label42.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label42.Location = new System.Drawing.Point(6, 179);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(100, 14);
            this.label42.Text = "Funkcjonalność:";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(29, 200);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(72, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(159, 200);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(72, 16);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // radioButtonIM02
            // 
            this.radioButtonIM02.Location = new System.Drawing.Point(135, 197);
            this.radioButtonIM02.Name = "radioButtonIM02";
            this.radioButtonIM02.Size = new System.Drawing.Size(25, 20);
            this.radioButtonIM02.TabIndex = 33;
            // 
            // radioButtonIM01
            // 
            this.radioButtonIM01.Location = new System.Drawing.Point(6, 197);
            this.radioButtonIM01.Name = "radioButtonIM01";
            this.radioButtonIM01.Size = new System.Drawing.Size(49, 20);
            this.radioButtonIM01.TabIndex = 32;
            // 
            // checkBoxStacjaPaliw
            // 
            this.checkBoxStacjaPaliw.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.checkBoxStacjaPaliw.Location = new System.Drawing.Point(1, 154);
            this.checkBoxStacjaPaliw.Name = "checkBoxStacjaPaliw";
            this.checkBoxStacjaPaliw.Size = new System.Drawing.Size(228, 16);
            this.checkBoxStacjaPaliw.TabIndex = 24;
            this.checkBoxStacjaPaliw.Text = "Włącz funkcjonalność \"Stacja Paliw\"";
            // 
            // textBox2
            // 
            this.textBox2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textBox2.Location = new System.Drawing.Point(6, 59);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(166, 32);
            this.textBox2.TabIndex = 16;
            // 
            // buttonEditLic
            // 
            this.buttonEditLic.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonEditLic.Location = new System.Drawing.Point(175, 59);
            this.buttonEditLic.Name = "buttonEditLic";
            this.buttonEditLic.Size = new System.Drawing.Size(57, 27);
            this.buttonEditLic.TabIndex = 15;
            this.buttonEditLic.Text = "Edycja";
            this.buttonEditLic.Click += new System.EventHandler(this.buttonEditLic_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 41);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(167, 15);
            this.label7.Text = "Licencjobiorca:";
            // 
            // labelDemo
            // 
            this.labelDemo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDemo.ForeColor = System.Drawing.Color.Red;
            this.labelDemo.Location = new System.Drawing.Point(68, 235);
            this.labelDemo.Name = "labelDemo";
            this.labelDemo.Size = new System.Drawing.Size(161, 16);
            this.labelDemo.Text = "Wersja demonstracyjna";
            this.labelDemo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonEdiTKod
            // 
            this.buttonEdiTKod.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonEdiTKod.Location = new System.Drawing.Point(176, 117);
            this.buttonEdiTKod.Name = "buttonEdiTKod";
            this.buttonEdiTKod.Size = new System.Drawing.Size(57, 27);
            this.buttonEdiTKod.TabIndex = 8;
            this.buttonEdiTKod.Text = "Edycja";
            this.buttonEdiTKod.Click += new System.EventHandler(this.button_editUC_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(6, 119);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(166, 23);
            this.textBox1.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 16);
            this.label5.Text = "Kod aktywacyjny:";
            // 
            // labelSN2
            // 
            this.labelSN2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelSN2.Location = new System.Drawing.Point(101, 19);
            this.labelSN2.Name = "labelSN2";
            this.labelSN2.Size = new System.Drawing.Size(128, 15);
            this.labelSN2.Text = "Numer seryjny";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(4, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 20);
            this.label4.Text = "Numer seryjny:";
            // 
            // labelTypKolektora
            // 
            this.labelTypKolektora.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelTypKolektora.Location = new System.Drawing.Point(101, 1);
            this.labelTypKolektora.Name = "labelTypKolektora";
            this.labelTypKolektora.Size = new System.Drawing.Size(128, 15);
            this.labelTypKolektora.Text = "Typ kolektora:";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(4, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 15);
            this.label3.Text = "Typ kolektora:";
            // 
            // linkLabelTestWydruku
            // 
            this.linkLabelTestWydruku.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.linkLabelTestWydruku.Location = new System.Drawing.Point(3, 176);
            this.linkLabelTestWydruku.Name = "linkLabelTestWydruku";
            this.linkLabelTestWydruku.Size = new System.Drawing.Size(95, 16);
            this.linkLabelTestWydruku.TabIndex = 63;
            this.linkLabelTestWydruku.Text = "Test wydruku";
            this.linkLabelTestWydruku.Click += new System.EventHandler(this.linkLabelTestWydruku_Click);
            // 
            // Konfiguracja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Konfiguracja";
            this.Text = "Konfiguracja";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Konfiguracja_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Konfiguracja_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tabControl1_KeyPress);
            this.panel2.ResumeLayout(false);
            this.TP_Podstawowe.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.TP_USERS.ResumeLayout(false);
            this.TP_Printer.ResumeLayout(false);
            this.panelBT.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.TP_Info.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
