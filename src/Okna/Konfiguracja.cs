/*
 * Holds the Konfiguracja form's controls as private fields, together with a soft-keyboard
 * InputPanel and a Symbol WPAN Bluetooth object, plus four native imports from the Windows CE core
 * library and the form's Dispose override. The imports give managed code access to memory status,
 * power status and starting an application when a system event occurs. GlobalMemoryStatus is
 * public static, so other classes can call it through Konfiguracja; the other three imports are
 * private to the class. Dispose releases the components container first and then hands off to the
 * Form base class, which frees the window and its child controls.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PriceChecker.Okna
{
    public partial class Konfiguracja : Form
    {
        /// <summary>
        /// Container for designer-created components that need explicit disposal; it may stay null
        /// when no such component is registered, which is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Windows CE soft input panel; as a component rather than a control, it has no place in
        /// the form's Controls collection, so its cleanup goes through the components container.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioButton_wifi;
        private System.Windows.Forms.NumericUpDown numericUpDown_transmisja;
        private System.Windows.Forms.TextBox textBox_hostadres;
        private System.Windows.Forms.Label labelCzasOczekiwania;
        private System.Windows.Forms.RadioButton radioButton_usb;
        private System.Windows.Forms.Label labelAdresHosta;
        private System.Windows.Forms.TabPage TP_Podstawowe;
        private System.Windows.Forms.Label labelPlayFoundOrNoFound;
        private System.Windows.Forms.CheckBox checkBoxWavOK;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.NumericUpDown numericUpDownPortHosta;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Label label_product_version;
        private System.Windows.Forms.Label labelSN;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label labelinfoBaza;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage TP_Info;
        private System.Windows.Forms.Label labelDemo;
        private System.Windows.Forms.Button buttonEdiTKod;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelSN2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelTypKolektora;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonDodajRodzaj;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonUsunRodzaj;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button buttonEditLic;
        private System.Windows.Forms.Button buttonUsunPowod;
        private System.Windows.Forms.Button buttonDodajPowod;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckBox checkBoxIlosciDodatkowe;
        private System.Windows.Forms.CheckBox checkBox_checkITM8standardowe;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TabPage TP_USERS;
        private System.Windows.Forms.ListBox listBoxUsers;
        private System.Windows.Forms.Button buttonChangeUserPin;
        private System.Windows.Forms.Button buttonDeleteUser;
        private System.Windows.Forms.Button buttonAddUser;
        private System.Windows.Forms.CheckBox checkBoxLogowanie;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox checkBoxRememberLastSearch;
        private System.Windows.Forms.NumericUpDown numericUpDownSearchLimit;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox checkBoxProponujNomenklature;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button buttonUsunDostawce;
        private System.Windows.Forms.Button buttonDodajDostawce;
        private System.Windows.Forms.ListBox listBox3;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox checkBoxOrange;
        private System.Windows.Forms.CheckBox checkBoxYellow;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.CheckBox checkBoxShowFace;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox checkBoxWavDecode;
        private System.Windows.Forms.CheckBox checkBoxNowosci;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.CheckBox checkBoxTFT;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.CheckBox checkBox_podajiloscetykiet;
        private System.Windows.Forms.CheckBox checkBoxAllowInactive;
        private System.Windows.Forms.CheckBox checkBoxOstrzegajZmienioneDokumenty;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button buttonRDP;
        private System.Windows.Forms.CheckBox checkBoxStacjaPaliw;
        private System.Windows.Forms.RadioButton radioButtonTrybPytaj;
        private System.Windows.Forms.RadioButton radioButtonTrybPendrive;
        private System.Windows.Forms.RadioButton radioButtonTrybActiveSync;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonUstawActiveSync;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button buttonUstawPendrive;
        private System.Windows.Forms.Button buttonCleaner;
        private System.Windows.Forms.RadioButton radioButtonStraty02;
        private System.Windows.Forms.RadioButton radioButtonStraty01;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.CheckBox checkBoxStratyFullInfo;
        private System.Windows.Forms.LinkLabel linkLabelAktualizacja;
        private System.Windows.Forms.LinkLabel linkLabelDeleteAll;
        private System.Windows.Forms.TabPage TP_Printer;
        private System.Windows.Forms.CheckBox checkBoxUseBTPrinter;
        private System.Windows.Forms.ComboBox bt_comboBox1;
        private System.Windows.Forms.ComboBox bt_comboBox2;
        private System.Windows.Forms.ListBox listBoxBTDevices;
        private System.Windows.Forms.LinkLabel linkLabelBTSearch;
        private System.Windows.Forms.Label labelBTPrinterName;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.LinkLabel linkLabelBTDelete;
        private System.Windows.Forms.LinkLabel linkLabelBTPair;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel panelBT;
        private System.Windows.Forms.ComboBox comboBoxEtykietyStraty;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox bt_comboBox3;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Button buttonUsunPrzyczyne;
        private System.Windows.Forms.Button buttonDodajPrzyczyne;
        private System.Windows.Forms.ListBox listBox4;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.CheckBox checkBoxZapisujPrzyczynePrzeceny;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.RadioButton radioButtonPolkiWyborReczny;
        private System.Windows.Forms.CheckBox checkBoxPolkiRozszerzone;
        private System.Windows.Forms.RadioButton radioButtonPolkiWyborAuto;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox comboBoxEtykietaSize;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.CheckBox checkBoxDrukuj2D;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.NumericUpDown numericUpDownBTTimeoutOff;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.NumericUpDown numericUpDownBTSleepTiemout;
        private System.Windows.Forms.CheckBox checkBoxBTSleepMode;
        private System.Windows.Forms.CheckBox checkBoxBTWiFiEnabled;
        private System.Windows.Forms.TextBox textBoxBTPIN;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.NumericUpDown numericUpDownBTPrzesuniecie;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.RadioButton radioButtonTrybPendrive2;
        private System.Windows.Forms.CheckBox checkBoxPokazZapas;
        private System.Windows.Forms.PictureBox pictureBoxTowarCC;
        private System.Windows.Forms.RadioButton radioButtonShowCCIcon;
        private System.Windows.Forms.RadioButton radioButtonShowCCBackground;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.RadioButton radioButtonIM02;
        private System.Windows.Forms.RadioButton radioButtonIM01;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.CheckBox checkBoxInwentarzyacjaAutoOknoIlosci;
        private System.Windows.Forms.LinkLabel linkLabelBTSendSettings;
        private System.Windows.Forms.LinkLabel linkLabelBTCalibrate;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox comboBoxHeadCloseAction;
        private System.Windows.Forms.CheckBox checkBoxZmiennowagoweGetIlosc;
        private System.Windows.Forms.CheckBox checkBoxShowMarzazDodatkowych;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.CheckBox checkBoxEanUpcaPominZero;
        private System.Windows.Forms.CheckBox checkBoxEtykietaJakoNaklejka;
        private System.Windows.Forms.CheckBox checkBoxNowyFormatEtykiet;
        private System.Windows.Forms.LinkLabel linkLabelBTSendFonts;
        private System.Windows.Forms.LinkLabel linkLabelTestWydruku;
        /// <summary>
        /// Comes from the Symbol.WPAN library rather than System.Windows.Forms, and is declared as
        /// a plain field, so neither the Controls collection nor the components null check in
        /// Dispose covers it.
        /// </summary>
        private Symbol.WPAN.Bluetooth.Bluetooth m_Bluetooth;

        /// <summary>
        /// Fills the caller's MEMORYSTATUS in place through the ref parameter, so the managed
        /// Tools.MEMORYSTATUS layout must match the native structure field for field or the values
        /// read back will be shifted. Being public static, it can be called without an instance of
        /// the form.
        /// </summary>
        [DllImport("CoreDll.dll")]
        public static extern void GlobalMemoryStatus(ref Tools.MEMORYSTATUS lpBuffer);

        /// <summary>
        /// Returns nonzero on success and zero on failure. With fUpdate true, the native call asks
        /// the battery driver for current readings instead of cached ones, which costs more time.
        /// The structure is passed without ref, so any results reach the caller only through how
        /// SYSTEM_POWER_STATUS_EX is marshaled.
        /// </summary>
        [DllImport("coredll")]
        private static extern uint GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX lpSystemPowerStatus, bool fUpdate);

        /// <summary>
        /// Unlike the call above, this one takes the buffer size in dwLen and returns the number of
        /// bytes it copied, with zero meaning failure. Callers can compare the return value with
        /// dwLen to see whether the whole structure was filled. fUpdate has the same
        /// fresh-versus-cached meaning as above.
        /// </summary>
        [DllImport("coredll", EntryPoint = "GetSystemPowerStatusEx2")]
        private static extern uint GetSystemPowerStatusEx2(SYSTEM_POWER_STATUS_EX2 lpSystemPowerStatus, uint dwLen, bool fUpdate);
        
        /// <summary>
        /// Registers the named executable to be started when the given system event occurs; by the
        /// Windows CE notification API, passing NOTIFICATION_EVENT_NONE as lWhichEvent removes that
        /// application's registrations instead. SetLastError=true lets a false result be diagnosed
        /// with Marshal.GetLastWin32Error right after the call, before any other interop call
        /// overwrites the code. With no access modifier, the declaration is private.
        /// </summary>
        [DllImport("coredll.dll",SetLastError=true)]
        static extern bool CeRunAppAtEvent(string pwszAppName, int lWhichEvent);

        /// <summary>
        /// Runs with disposing true when called through Dispose() and false when called from the
        /// finalizer. Only in the true case is it valid to touch other managed objects such as the
        /// components container, because during finalization they may already be collected.
        /// base.Dispose runs in both cases and comes last, so Form can still destroy its window
        /// handle and child controls after the container is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions are needed: disposing guards against touching managed objects from
            // the finalizer path, and the null check covers a form whose container was never
            // created. Disposing the container disposes every component added to it, such as the
            // InputPanel when it is registered there.
            if (disposing && this.components != null)
                this.components.Dispose();
            // Always reached, even when the container was null, so the base Form cleanup is never
            // skipped.
            base.Dispose(disposing);
        }
    }
}
