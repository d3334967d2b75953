/*
 * Settings dialog: Konfiguracja_Load copies values from the static Parametry store and shared
 * Program lists into the controls, button2_Click copies them back and persists them with one
 * Parametry.SaveParameters call, and button1_Click closes without writing anything. Several change
 * handlers are attached only after the initial values are loaded, and they keep dependent panels
 * and options enabled in step with the control that governs them. Enter and Escape on the tab
 * control map to save and cancel, but while the on-screen input panel is open they only close that
 * panel. A separate licence flow edits the code and licensee, recomputes demo mode and writes both
 * to a file named after the device serial number. Some list-check options are relabelled and
 * remapped by program version value, and the later threshold overrides the earlier one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using InTheHand.Net.Sockets;
using InTheHand.Net.Bluetooth;

namespace PriceChecker.Okna
{
    public partial class Konfiguracja : Form
    {
        /// <summary>
        /// InitializeComponent must run first so that the controls exist before the layout helpers
        /// run and before the tab control is pinned to the left edge.
        /// </summary>
        public Konfiguracja()
        {
            InitializeComponent();
            okno.Full(this);
            okno.CheckMC3000(this);
            tabControl1.Left = 0;
        }

        /// <summary>
        /// Builds a short status text with a free-RAM line and then a row count of the towary
        /// table. Each part sits in its own try block, so a failure in one only drops that line and
        /// the other can still appear; if both fail the result is an empty string.
        /// </summary>
        public string ShowMemory()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                Tools.MEMORYSTATUS mst = new Tools.MEMORYSTATUS();
                GlobalMemoryStatus(ref mst);
                // Byte counts from the memory status are divided by 1024 with integer division, so
                // 8,388,608 free bytes shows as 8192 KB and any remainder is dropped.
                UInt32 PhysOnDevice = mst.dwTotalPhys / 1024;
                UInt32 PhysFree = mst.dwAvailPhys / 1024;
                sb.Append("Wolny RAM " + PhysFree + " KB\n\n");
            }
            catch
            {
            }

            
            try
            {
                
                // Runs on the shared Program.SqlConnTowary connection, which must already be open;
                // the scalar result is converted to int for display.
                SQLiteCommand sqlComm = new SQLiteCommand("SELECT COUNT(*) FROM towary", Program.SqlConnTowary);
                sb.Append("Baza kartotek: " + Convert.ToInt32(sqlComm.ExecuteScalar()).ToString() + "\n");
                sqlComm.Dispose();
            }
            catch
            {
            }
            
            return sb.ToString();
        }

        /// <summary>
        /// Fills every tab from Parametry and Program. Event handlers are attached after the
        /// matching controls get their stored values, so loading does not trigger them and they
        /// respond only to user changes.
        /// </summary>
        private void Konfiguracja_Load(object sender, EventArgs e)
        {
            pictureBox1.Image = Properties.Resources.klawiaturablue;

            // Off Windows CE the form gets a fixed dialog border, so it cannot be resized on a
            // desktop host.
            if (System.Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                FormBorderStyle = FormBorderStyle.FixedDialog;
            }
            // Each stored transfer mode checks its matching radio button; a value that matches
            // none of the four leaves them all as the designer set them.
            if (Parametry.TrybTransmisji == enumTrybTransmisji.ActiveSync)
            {
                radioButtonTrybActiveSync.Checked = true;
            }
            if (Parametry.TrybTransmisji == enumTrybTransmisji.Pendrive)
            {
                radioButtonTrybPendrive.Checked = true;
            }
            if (Parametry.TrybTransmisji == enumTrybTransmisji.Pytaj)
            {
                radioButtonTrybPytaj.Checked = true;
            }
            if (Parametry.TrybTransmisji == enumTrybTransmisji.Pendrive2)
            {
                radioButtonTrybPendrive2.Checked = true;
            }

            radioButtonTrybActiveSync.CheckedChanged += new EventHandler(radioButtonTrybActiveSync_CheckedChanged);
            radioButtonTrybPendrive.CheckedChanged += new EventHandler(radioButtonTrybActiveSync_CheckedChanged);
            radioButtonTrybPytaj.CheckedChanged += new EventHandler(radioButtonTrybActiveSync_CheckedChanged);

            panel2.Enabled = radioButtonTrybActiveSync.Checked;


            checkBoxWavOK.Checked = Parametry.PlaySound;
            checkBoxWavDecode.Checked =Parametry.PlayDecodeBeep;
            comboBox1.Text = Parametry.Separator;

            textBox_hostadres.Text = Parametry.TransmisjaUserHost;

            // USB and Wi-Fi are mutually exclusive here, and the host address box is editable only
            // in Wi-Fi mode, matching TransmisjaRadioChanged.
            radioButton_usb.Checked = Parametry.TransmisjaUSB;
            radioButton_wifi.Checked = !radioButton_usb.Checked;
            textBox_hostadres.Enabled = !radioButton_usb.Checked;
            // Setting NumericUpDown.Value outside its Minimum..Maximum range throws, so a stored
            // timeout outside the control's range falls back to 5 instead of aborting the load.
            try
            {
                numericUpDown_transmisja.Value = Parametry.TransmisjaTimeout;
            }
            catch
            {
                numericUpDown_transmisja.Value = 5;
            }

            try
            {
                // Same range guard for the port: a stored port the control cannot show is replaced
                // by 8080.
                numericUpDownPortHosta.Value = Parametry.TransmisjaDefaultPort;
            }
            catch
            {
                numericUpDownPortHosta.Value = 8080;
            }

            // The list boxes bind to shared Program tables and show and return the "nazwa" column,
            // so those tables need a column with that name.
            listBox1.DataSource = Program.ListaRodzajeEtykiet;
            listBox1.DisplayMember = "nazwa";
            listBox1.ValueMember = "nazwa";

            // Loss reasons are loaded once and then reused through Program.ListaPowodStrat. If the
            // file is missing or unreadable, three default reasons are built and written back with
            // the schema, so the next ReadXml can rebuild the table and its "nazwa" column.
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
                    Program.ListaPowodStrat.TableName="PowodyStrat";
                    Program.ListaPowodStrat.Columns.Add("nazwa", typeof(string));
                    Program.ListaPowodStrat.Rows.Add(new object[] { "Uszkodzone" });
                    Program.ListaPowodStrat.Rows.Add(new object[] { "Przeterminowane" });
                    Program.ListaPowodStrat.Rows.Add(new object[] { "Inne" });
                    Program.ListaPowodStrat.WriteXml(Program.ApplicationPath + "\\powodystrat.txt", XmlWriteMode.WriteSchema);
                }
            }

            this.listBox2.DataSource =Program.ListaPowodStrat;
            listBox2.DisplayMember = "nazwa";
            listBox2.ValueMember = "nazwa";

            // Inventory mode is a pair of radios: radioButton1 holds the stored InwentDodawanie
            // flag and radioButton2 its opposite.
            this.radioButton1.Checked = Parametry.InwentDodawanie;
            this.radioButton2.Checked = !radioButton1.Checked;

            checkBoxRememberLastSearch.Checked = Parametry.RememberLastSearch;
            numericUpDownSearchLimit.Value = Parametry.SearchLimit;
            checkBoxProponujNomenklature.Checked = Parametry.ProponujNomenklature;
            checkBoxInwentarzyacjaAutoOknoIlosci.Checked = Parametry.InwentaryzacjaAutoOknoIlosci;

            this.listBox3.DataSource = Program.ListaDostawcowBaza;
            listBox3.DisplayMember = "nazwa";
            listBox3.ValueMember = "nazwa";

            checkBoxOrange.Checked = Parametry.ShowOrange;
            checkBoxYellow.Checked = Parametry.ShowYellow;
            checkBoxNowosci.Checked = Parametry.ShowNowosci;
            checkBoxShowFace.Checked = Parametry.ShowFace;
            checkBoxTFT.Checked = Parametry.LcdTFT;
            checkBoxOrange.Checked = Parametry.ShowCieszyCenka;
            checkBoxPokazZapas.Checked = Parametry.PokazZapas;

            // Only the exact value "B" selects background highlighting; any other value, including
            // an empty string, selects the icon option.
            if (Parametry.ShowCieszyCenkaMethod == "B")
            {
                radioButtonShowCCBackground.Checked = true;
                radioButtonShowCCIcon.Checked = false;
            }
            else
            {
                radioButtonShowCCBackground.Checked = false;
                radioButtonShowCCIcon.Checked = true;
            }


            // Attached after checkBoxOrange gets its stored state, so the two display-method
            // radios are enabled or disabled only when the user toggles the checkbox.
            checkBoxOrange.CheckStateChanged += new EventHandler(checkBoxOrange_CheckStateChanged);
            checkBoxOstrzegajZmienioneDokumenty.Checked = Parametry.OstrzegajZmienioneZamowienia;
            checkBox_podajiloscetykiet.Checked = Parametry.PodawajIloscEtykiet;
            checkBoxAllowInactive.Checked = Parametry.AllowInactiveTowar;

            
            // Save mode for losses is stored as one boolean, so radioButtonStraty02 is always set
            // to the opposite of radioButtonStraty01.
            radioButtonStraty01.Checked = Parametry.StratyZapiszPriorytetowy;
            radioButtonStraty02.Checked = !Parametry.StratyZapiszPriorytetowy;
            checkBoxStratyFullInfo.Checked = Parametry.StratyFullInfo;

            checkBoxZmiennowagoweGetIlosc.Checked = Parametry.ZmiennowagoweGetIlosc;


            checkBoxShowMarzazDodatkowych.Checked = Parametry.ShowMarzazDodatkowych;
            
            listBox4.DataSource = Program.ListaPrzyczynPrzeceny;
            listBox4.DisplayMember = "nazwa";
            listBox4.ValueMember = "nazwa";

            checkBoxZapisujPrzyczynePrzeceny.Checked = Parametry.ZapisujPrzyczynePrzeceny;

            checkBoxEanUpcaPominZero.Checked = Parametry.EanUpcaPominZero;

            // Users come from users.txt beside the application. This read has no try block, so an
            // exception here ends Load before the remaining settings are filled in.
            DataTable users = new DataTable();
            users.ReadXml(Program.ApplicationPath + "\\users.txt");
            listBoxUsers.DataSource = users;
            listBoxUsers.DisplayMember = "nazwa";
            listBoxUsers.ValueMember = "nazwa";
            if (Program.Uzytkownik.Typ == 0)
            {
                // obsluga jest mozliwa tylko dla admina
                buttonAddUser.Enabled = buttonDeleteUser.Enabled = false;
            }
            
            checkBoxLogowanie.Checked = Parametry.UzyjLogowania;
            if (Program.Uzytkownik.Typ == 0)
            {
                // obsluga jest mozliwa tylko dla admina
                checkBoxLogowanie.Enabled = false;
            }

            // The Bluetooth panel follows the stored "use printer" flag at load and then follows
            // the checkbox through checkBoxUseBTPrinter_CheckStateChanged.
            checkBoxUseBTPrinter.Checked = Parametry.BTPrinterUse;
            panelBT.Enabled = Parametry.BTPrinterUse;
            checkBoxDrukuj2D.Checked = Parametry.BTPrinter2DKontrolny;
            labelBTPrinterName.Text = Parametry.BTPrinterName;
            // The link that removes a paired printer is shown only when a printer name is stored.
            if (labelBTPrinterName.Text != "")
            {
                linkLabelBTDelete.Visible = true;
            }
            checkBoxUseBTPrinter.CheckStateChanged += new EventHandler(checkBoxUseBTPrinter_CheckStateChanged);

            checkBoxNowyFormatEtykiet.Checked = Parametry.BTNowyFormatEtykiet;
            
            // The template list holds only "58x43". With a non-empty stored template the combo
            // first takes that name, unless it contains ".ets", and the one-item check then sets
            // it to "58x43". For example, a stored "60x40" ends as "58x43". An empty stored value
            // leaves the text blank.
            comboBoxEtykietyStraty.Items.Clear();
            try
            {
                comboBoxEtykietyStraty.Items.Add("58x43");
            }
            catch
            {
            }
            
            if (Parametry.EtykietyStratySzablon != "")
            {
                if (Parametry.EtykietyStratySzablon.Contains(".ets") == false)
                {
                    comboBoxEtykietyStraty.Text = Parametry.EtykietyStratySzablon;
                }
                if (comboBoxEtykietyStraty.Items.Count == 1)
                {
                    comboBoxEtykietyStraty.Text = "58x43";
                }
            }

            try
            {
                int i;
                
                // Ports COM1 to COM9 are added only when the combo has no items, so
                // designer-supplied items are kept as they are.
                if (this.bt_comboBox1.Items == null || this.bt_comboBox1.Items.Count == 0)
                {
                    bt_comboBox1.Items.Add("COM1");
                    bt_comboBox1.Items.Add("COM2");
                    bt_comboBox1.Items.Add("COM3");
                    bt_comboBox1.Items.Add("COM4");
                    bt_comboBox1.Items.Add("COM5");
                    bt_comboBox1.Items.Add("COM6");
                    bt_comboBox1.Items.Add("COM7");
                    bt_comboBox1.Items.Add("COM8");
                    bt_comboBox1.Items.Add("COM9");
                }

                // Selects the item whose text equals the stored port. With no match the selection
                // stays unchanged. The baud, DPI and label-size loops below work the same way.
                for (i = 0; i < bt_comboBox1.Items.Count; i++)
                {
                    if (bt_comboBox1.Items[i].ToString() == Parametry.BTPrinterPort)
                    {
                        bt_comboBox1.SelectedIndex = i;
                        break;
                    }
                }

                for (i = 0; i < bt_comboBox2.Items.Count; i++)
                {
                    if (bt_comboBox2.Items[i].ToString() == Parametry.BTPrinterBaudrate.ToString())
                    {
                        bt_comboBox2.SelectedIndex = i;
                        break;
                    }
                }


                // The stored DPI is set to 200 before matching, so the DPI combo selects its "200"
                // item if it has one, whatever value was stored before.
                Parametry.BTPRinterDpi = 200;

                for (i = 0; i < bt_comboBox3.Items.Count; i++)
                {
                    if (bt_comboBox3.Items[i].ToString() == Parametry.BTPRinterDpi.ToString())
                    {
                        bt_comboBox3.SelectedIndex = i;
                        break;
                    }
                }
                
                for (i = 0; i < comboBoxEtykietaSize.Items.Count; i++)
                {
                    if (comboBoxEtykietaSize.Items[i].ToString() == Parametry.BTPolkaEtykietaSize)
                    {
                        comboBoxEtykietaSize.SelectedIndex = i;
                        break;
                    }
                }
            }
            catch
            {
            }

            // Exactly one of the two shelf-selection radios is checked: automatic when the stored
            // flag is true, manual otherwise.
            if (Parametry.PolkiAutoWyborPromo == true)
            {
                radioButtonPolkiWyborAuto.Checked = true;
            }
            else
            {
                radioButtonPolkiWyborReczny.Checked = true;
            }

            checkBoxPolkiRozszerzone.Checked = Parametry.PolkiDrukujRozszerzone;

            checkBoxBTSleepMode.Checked = Parametry.BTSleepModeOn;
            // These two Value assignments have no range guard, unlike the transfer fields, so a
            // stored timeout outside a control's range throws out of Load.
            this.numericUpDownBTSleepTiemout.Value = Parametry.BTSleepModeTimeout;
            this.numericUpDownBTTimeoutOff.Value = Parametry.BTPrinterOffTimeout;
            // The sleep timeout can be edited only while sleep mode is on, and
            // checkBoxBTSleepMode_CheckStateChanged keeps it that way after load.
            this.numericUpDownBTSleepTiemout.Enabled = Parametry.BTSleepModeOn;
            checkBoxBTSleepMode.CheckStateChanged += new EventHandler(checkBoxBTSleepMode_CheckStateChanged);



            checkBoxBTWiFiEnabled.Checked = Parametry.BTWiFiEnabled;
            textBoxBTPIN.Text = Parametry.BTPIN;
            // An offset outside the control's range is reset to 0.
            try
            {
                numericUpDownBTPrzesuniecie.Value = Parametry.BTEtykietaPrzesuniecie;
            }
            catch
            {
                numericUpDownBTPrzesuniecie.Value = 0;
            }
            // Stored printer head actions use English codes that map to Polish combo labels;
            // button2_Click applies the reverse mapping. An unknown code leaves the combo text as
            // the designer set it.
            if (Parametry.BTPrinterHeadAction == "calibrate")
            {
                comboBoxHeadCloseAction.Text = "Kalibracja";
            }
            if (Parametry.BTPrinterHeadAction == "feed")
            {
                comboBoxHeadCloseAction.Text = "Wysunięcie etykiety";
            }
            if (Parametry.BTPrinterHeadAction == "short cal")
            {
                comboBoxHeadCloseAction.Text = "Krótka kalibracja";
            }
            if (Parametry.BTPrinterHeadAction == "no motion")
            {
                comboBoxHeadCloseAction.Text = "Brak akcji";
            }
            checkBoxEtykietaJakoNaklejka.Checked = Parametry.BTEtykietaJakoNaklejka;

            // The serial appears in two labels; labelSN carries the "SN:" prefix. Both licence
            // boxes stay disabled until button_editUC_Click unlocks the code box.
            labelSN.Text = "SN:" + Program.SerialNumber;
            labelSN2.Text = Program.SerialNumber;
            textBox1.Text = Parametry.KodLicencji;
            textBox2.Text = Parametry.Licencjobiorca;
            textBox1.Enabled = textBox2.Enabled = false;
            if (Parametry.KodLicencji != "")
            {
                textBox1.Text = Parametry.KodLicencji;
            }
            labelDemo.Visible = Program.Demo;

            // Pobierz typ kolektora
            labelTypKolektora.Text = Program.TypTerminala.ToString();

            // Pobierz nume wersji aplikacji
            label_product_version.Text = "Wersja " + Program.Wersja;

            // Oblicz liczbe towarow w bazie
            Common okTowary = new Common();
            // The item count comes from Common.ItemsCount, separate from the SQL count used in
            // ShowMemory.
            labelinfoBaza.Text = "Towary: " + okTowary.ItemsCount.ToString();

            // adres IP
            try
            {
                string hostName = System.Net.Dns.GetHostName();
                System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostEntry(hostName);
                string ipAddress = hostEntry.AddressList[0].ToString();
            }
            catch
            {
            }

            
            // - raporty
            checkBoxStacjaPaliw.Checked = Parametry.StacjaPaliw;

            // - szukaj
            radioButtonIM01.Checked = !Parametry.Zenvenix;
            // The two search-mode radios store one flag: radioButtonIM02 checked means Zenvenix is
            // true.
            radioButtonIM02.Checked = Parametry.Zenvenix;
            
            // --- Sprzedaz
            radioButton3.Checked = Parametry.NiebieskiKolorTylkoDzisiaj;
            // Sales colour mode is one flag: radioButton3 holds it and radioButton4 its opposite.
            radioButton4.Checked = !radioButton3.Checked;
            checkBox1.Checked = Parametry.SzukajPoITM8;
            checkBox2.Checked = Parametry.ShowDetencja;
            checkBox3.Checked = Parametry.ShowOkresy;

            // Assigned without a range guard, so a stored day count outside the control's range
            // throws.
            numericUpDown1.Value = Parametry.PrzechowujDokumentyDni;
            checkBoxIlosciDodatkowe.Checked=Parametry.ZezwalajIlosci;
            checkBox_checkITM8standardowe.Checked = Parametry.CheckITMStandardowe;

            // Version-dependent relabelling. Above this first threshold the orange and yellow
            // checkboxes are repurposed and loaded from ShowNowaNizszaCena and ShowMiniCenka.
            // Above the second threshold as well, the next block also runs and overrides this one,
            // hiding the yellow option and loading orange from ShowCieszyCenka. A value between
            // the two thresholds gets only this block.
            if (Program.WersjaProgramuCurrent > 10180423)
            {
                // v4.3l
                checkBoxOrange.Visible=checkBoxYellow.Visible = true;
                checkBoxNowosci.Visible = false;
                label19.Text = "Sprawdzaj czy towar jest na liście NOWA NIŻSZA CENA";
                label22.Text = "Sprawdzaj czy towar jest na liście  MINI CENKA";
                label22.BackColor=checkBoxYellow.BackColor=Color.FromArgb(Program.ColorGreen);
                label26.Visible = false;
                checkBoxYellow.Checked = Parametry.ShowMiniCenka;
                checkBoxOrange.Checked= Parametry.ShowNowaNizszaCena;



            }

            // Runs after the previous block, so with both thresholds passed these settings win.
            // For example, any value above both thresholds ends with only checkBoxOrange visible
            // and with the yellow and novelty boxes unchecked.
            if (Program.WersjaProgramuCurrent > 10190228)
            {
                checkBoxOrange.Visible = true;
                checkBoxNowosci.Visible = checkBoxYellow.Visible = false;
                label19.Text = "Sprawdzaj czy towar jest na liście TalvaFen";
                label22.Text = "Sprawdzaj czy towar jest na liście  MINI CENKA";
                label22.BackColor = checkBoxYellow.BackColor = Color.FromArgb(Program.ColorGreen);
                label22.Visible = false;
                label26.Visible = false;
                checkBoxYellow.Checked = false;
                checkBoxNowosci.Checked = false;
                checkBoxOrange.Checked = Parametry.ShowCieszyCenka ;
            }

            // Restores the default cursor and hides it once loading finishes.
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }


        /// <summary>
        /// The background and icon radios are meaningful only while checkBoxOrange is checked, so
        /// both follow its state.
        /// </summary>
        void checkBoxOrange_CheckStateChanged(object sender, EventArgs e)
        {
            radioButtonShowCCBackground.Enabled = radioButtonShowCCIcon.Enabled = checkBoxOrange.Checked;
        }

        void checkBoxBTSleepMode_CheckStateChanged(object sender, EventArgs e)
        {
            numericUpDownBTSleepTiemout.Enabled = checkBoxBTSleepMode.Checked;
        }

        /// <summary>
        /// Enables or disables the whole Bluetooth printer panel together with the use-printer
        /// checkbox.
        /// </summary>
        void checkBoxUseBTPrinter_CheckStateChanged(object sender, EventArgs e)
        {
            panelBT.Enabled = checkBoxUseBTPrinter.Checked;
        }

        void radioButtonTrybActiveSync_CheckedChanged(object sender, EventArgs e)
        {
            panel2.Enabled = radioButtonTrybActiveSync.Checked;
        }

        /// <summary>
        /// Cancel path: it closes without writing any Parametry values, so edits made in the form
        /// are discarded. It is also reached through Escape in tabControl1_KeyPress.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Close();
        }

        /// <summary>
        /// Save path: copies every control back into Parametry, applies a few runtime effects on
        /// Program, then calls SaveParameters once and closes. It is also reached through Enter in
        /// tabControl1_KeyPress, with null arguments, which this method does not read.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Parametry.PlaySound=checkBoxWavOK.Checked;
            Parametry.PlayDecodeBeep=checkBoxWavDecode.Checked;
            Parametry.Separator = comboBox1.Text;
            Parametry.TransmisjaUserHost= textBox_hostadres.Text;
            Parametry.TransmisjaUSB=radioButton_usb.Checked;
            Parametry.TransmisjaTimeout=(int)numericUpDown_transmisja.Value;
            Parametry.TransmisjaDefaultPort= (int)numericUpDownPortHosta.Value;
            // These checks run in order and each one can overwrite the mode; if no radio is
            // checked, the previous transfer mode is kept.
            if (radioButtonTrybActiveSync.Checked)
            {
                Parametry.TrybTransmisji = enumTrybTransmisji.ActiveSync;
            }
            if (radioButtonTrybPendrive.Checked)
            {
                Parametry.TrybTransmisji = enumTrybTransmisji.Pendrive;
            }
            if (radioButtonTrybPytaj.Checked)
            {
                Parametry.TrybTransmisji = enumTrybTransmisji.Pytaj;
            }
            if (radioButtonTrybPendrive2.Checked)
            {
                Parametry.TrybTransmisji = enumTrybTransmisji.Pendrive2;
            }
            Parametry.InwentDodawanie = radioButton1.Checked;
            Parametry.NiebieskiKolorTylkoDzisiaj = radioButton3.Checked;
            Parametry.SzukajPoITM8 = checkBox1.Checked;
            Parametry.ShowDetencja = checkBox2.Checked;
            Parametry.ShowOkresy = checkBox3.Checked;
            Parametry.PrzechowujDokumentyDni=(int)numericUpDown1.Value;
            Parametry.ZezwalajIlosci = checkBoxIlosciDodatkowe.Checked;
            Parametry.CheckITMStandardowe = checkBox_checkITM8standardowe.Checked;
            Parametry.ProponujNomenklature = checkBoxProponujNomenklature.Checked;
            Parametry.RememberLastSearch = checkBoxRememberLastSearch.Checked;
            Parametry.SearchLimit = (int)numericUpDownSearchLimit.Value;
            Parametry.InwentaryzacjaAutoOknoIlosci = checkBoxInwentarzyacjaAutoOknoIlosci.Checked;
            // ShowOrange and ShowCieszyCenka both come from checkBoxOrange, so they are always
            // saved as the same value. The version block below can then reset ShowOrange.
            Parametry.ShowOrange = checkBoxOrange.Checked;
            Parametry.ShowYellow = checkBoxYellow.Checked;
            Parametry.ShowFace = checkBoxShowFace.Checked;
            Parametry.LcdTFT = checkBoxTFT.Checked;
            Parametry.ShowNowosci = checkBoxNowosci.Checked;
            Parametry.ShowCieszyCenka = checkBoxOrange.Checked;

            // The TFT setting changes the shared Program colours at once, independently of
            // SaveParameters: softer custom shades for TFT screens, standard named colours
            // otherwise.
            if (checkBoxTFT.Checked)
            {
                //128-208-128
                Program.GreenTFT = Color.FromArgb(128, 208, 128);
                Program.OrangeTFT = Color.NavajoWhite;
                Program.BlueTFT = Color.FromArgb(192, 224, 255);

            }
            else
            {
                Program.GreenTFT = Color.LightGreen;
                Program.OrangeTFT = Color.Orange;
                Program.BlueTFT = Color.LightSkyBlue;
            }


            Parametry.PokazZapas = checkBoxPokazZapas.Checked;

            // Stores "B" for background or "I" for icon, the same codes Konfiguracja_Load reads
            // back.
            if (radioButtonShowCCBackground.Checked == true)
            {
                Parametry.ShowCieszyCenkaMethod = "B";
            }
            else
            {
                Parametry.ShowCieszyCenkaMethod = "I";
            }

            Parametry.OstrzegajZmienioneZamowienia = checkBoxOstrzegajZmienioneDokumenty.Checked;

            Parametry.PodawajIloscEtykiet = checkBox_podajiloscetykiet.Checked;
            Parametry.AllowInactiveTowar = checkBoxAllowInactive.Checked;

            
            Parametry.StratyZapiszPriorytetowy = radioButtonStraty01.Checked;
            Parametry.StratyFullInfo = checkBoxStratyFullInfo.Checked;

            Parametry.ZmiennowagoweGetIlosc = checkBoxZmiennowagoweGetIlosc.Checked;

            
            Parametry.ShowMarzazDodatkowych = checkBoxShowMarzazDodatkowych.Checked;
            Parametry.ZapisujPrzyczynePrzeceny = checkBoxZapisujPrzyczynePrzeceny.Checked;
            Parametry.EanUpcaPominZero = checkBoxEanUpcaPominZero.Checked;
            Parametry.UzyjLogowania = checkBoxLogowanie.Checked;
            // Turning login off replaces the current user with a new classUser, so the previous
            // logged-in user no longer applies.
            if (checkBoxLogowanie.Checked == false)
            {
                Program.Uzytkownik = new classUser();
            }
            
            Parametry.BTPrinterUse = checkBoxUseBTPrinter.Checked;
            Parametry.BTPrinterPort = bt_comboBox1.Text;
            Parametry.BTPrinterName = labelBTPrinterName.Text;
            Parametry.EtykietyStratySzablon = comboBoxEtykietyStraty.Text;
            Parametry.PolkiAutoWyborPromo = radioButtonPolkiWyborAuto.Checked;
            Parametry.PolkiDrukujRozszerzone = checkBoxPolkiRozszerzone.Checked;
            Parametry.BTPrinter2DKontrolny = checkBoxDrukuj2D.Checked;
            Parametry.BTNowyFormatEtykiet = checkBoxNowyFormatEtykiet.Checked;

            // A baud text that is not an integer, including an empty one, is saved as 19200.
            try
            {
                Parametry.BTPrinterBaudrate = int.Parse(bt_comboBox2.Text);
            }
            catch
            {
                Parametry.BTPrinterBaudrate = 19200;
            }

            // Empty or non-numeric DPI text keeps the previous DPI value.
            try
            {
                Parametry.BTPRinterDpi = int.Parse(bt_comboBox3.Text);
            }
            catch
            {
            }
            Parametry.BTPolkaEtykietaSize = comboBoxEtykietaSize.Text;

            Parametry.BTSleepModeOn = checkBoxBTSleepMode.Checked;
            Parametry.BTSleepModeTimeout = (int)numericUpDownBTSleepTiemout.Value;
            Parametry.BTPrinterOffTimeout = (int)numericUpDownBTTimeoutOff.Value;
            Parametry.BTWiFiEnabled = checkBoxBTWiFiEnabled.Checked;
            Parametry.BTPIN = textBoxBTPIN.Text;
            Parametry.BTEtykietaPrzesuniecie = (int)numericUpDownBTPrzesuniecie.Value;
            // Reverse of the load mapping. Combo text that matches none of the four labels leaves
            // the stored head action unchanged.
            if (comboBoxHeadCloseAction.Text == "Kalibracja")
            {
                Parametry.BTPrinterHeadAction = "calibrate";
            }
            if (comboBoxHeadCloseAction.Text == "Wysunięcie etykiety")
            {
                Parametry.BTPrinterHeadAction = "feed";
            }
            if (comboBoxHeadCloseAction.Text == "Krótka kalibracja")
            {
                Parametry.BTPrinterHeadAction = "short cal";
            }
            if (comboBoxHeadCloseAction.Text == "Brak akcji")
            {
                Parametry.BTPrinterHeadAction = "no motion";
            }
            Parametry.BTEtykietaJakoNaklejka = checkBoxEtykietaJakoNaklejka.Checked;

            // Fuel-station mode is written both to the persisted parameters and to the runtime
            // Program flag, so it takes effect without a restart.
            Parametry.StacjaPaliw = checkBoxStacjaPaliw.Checked;
            Program.StacjaPaliw = checkBoxStacjaPaliw.Checked;

            // v4.3l
            if (Program.WersjaProgramuCurrent > 10180423)
            {

                Parametry.ShowNowosci = false;
                Parametry.ShowOrange = false;
                Parametry.ShowYellow = false;

                Parametry.ShowMiniCenka = checkBoxYellow.Checked ;
                Parametry.ShowNowaNizszaCena = checkBoxOrange.Checked;
            }

            if (Program.WersjaProgramuCurrent > 10190228)
            {
                Parametry.ShowMiniCenka =false;
                Parametry.ShowNowaNizszaCena = false ;
            }



            Parametry.Zenvenix = radioButtonIM02.Checked;


            // One save for all fields, after every assignment above, so nothing is written if an
            // earlier step throws.
            Parametry.SaveParameters();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Close();
        }

        /// <summary>
        /// Escape (27) cancels and Enter (13) saves, but if the on-screen input panel is open the
        /// key only closes it and returns. An exception from reading the panel is ignored, and the
        /// key then falls through to cancel or save.
        /// </summary>
        private void tabControl1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                try
                {
                    if(inputPanel1.Enabled)
                    {
                        inputPanel1.Enabled = !inputPanel1.Enabled;
                        return;
                    }
                }
                catch
                {
                }
                button1_Click(null, null);
            }
            if (e.KeyChar == 13)
            {
                try
                {
                    if (inputPanel1.Enabled)
                    {
                        inputPanel1.Enabled = !inputPanel1.Enabled;
                        return;
                    }
                }
                catch
                {
                }
                button2_Click(null, null);
            }
        }

        private void checkBox2_CheckStateChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the Bluetooth object if one was created, drops TopMost and hides the input
        /// panel, so none of these outlast the dialog. Errors from the panel are ignored.
        /// </summary>
        private void Konfiguracja_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(m_Bluetooth!=null)
            {
                m_Bluetooth.Dispose();
            }
            this.TopMost = false;
            try
            {
                if (inputPanel1.Enabled == true)
                {
                    inputPanel1.Enabled = false;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Two-click toggle. The first click unlocks the code box and relabels the button "Zapisz".
        /// The second click saves the code and licensee, recomputes demo mode from serial, licensee
        /// and code, and rewrites the key file. If the SN label is empty, the method forces demo
        /// mode, shows a message and stops.
        /// </summary>
        private void button_editUC_Click(object sender, EventArgs e)
        {
            if (labelSN.Text == "")
            {
                Program.Demo = true;
                MessageBoxEx messageBoxEx = new MessageBoxEx();
                messageBoxEx.Show("Nie udało się odczytać numeru seryjnego urządzenia!.");
                return;
            }

            textBox1.Enabled = !textBox1.Enabled;
            if (textBox1.Enabled == true)
            {
                textBox1.Focus();
                buttonEdiTKod.Text = "Zapisz";
                return;
            }
            else
            {
                Parametry.KodLicencji = textBox1.Text;
                Parametry.Licencjobiorca = textBox2.Text;
                Parametry.SaveParameters();

                // Demo status is recalculated right after saving, so the demo label reflects the
                // code just entered.
                Common okCommon = new Common();
                Program.Demo = okCommon.CheckDemo(Program.SerialNumber, Parametry.Licencjobiorca, Parametry.KodLicencji);
                
                labelDemo.Visible = Program.Demo;
                buttonEdiTKod.Text = "Edycja";


                // zapis klucza
                try
                {
                    // The key file lives beside the application and is named after the serial
                    // number. It holds three CRLF-separated lines in UTF-8: serial, licence code,
                    // licensee. A failed delete or write is ignored and leaves demo status as
                    // computed above.
                    File.Delete(Program.ApplicationPath + @"\" + Program.SerialNumber);
                }
                catch
                { }
                StreamWriter sw = null;
                try
                {
                    sw = new StreamWriter(Program.ApplicationPath + @"\" + Program.SerialNumber, false, Encoding.UTF8);
                    sw.Write(Program.SerialNumber + "\r\n" + Parametry.KodLicencji + "\r\n" + Parametry.Licencjobiorca);
                    sw.Close();
                }
                catch
                {
                    
                }
            }
        }

        /// <summary>
        /// Clicking the keyboard image toggles the on-screen input panel; exceptions from the panel
        /// are ignored.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                inputPanel1.Enabled = !inputPanel1.Enabled;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The host address applies only to Wi-Fi transfer, so it is editable only while USB is not
        /// selected.
        /// </summary>
        private void TransmisjaRadioChanged(object sender, EventArgs e)
        {
            textBox_hostadres.Enabled = !radioButton_usb.Checked;
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }

        void SetStartupsEvents()
        {
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
