/*
 * Shows a borderless, top-most dialog that asks for one text value and, below it, lists the twenty
 * newest rows of the straty table as StrataControl rows in a scrolling panel. Each constructor
 * saves the keypad alpha mode, and the Closing handler restores it. Load queries the table and
 * builds the list and totals through PokazHistorie, then lays the form out for one of three modes:
 * print-only, full info with a live value preview, or plain. The checked rows can be deleted,
 * which rebuilds the list with the same query, or printed as labels on a Bluetooth serial printer.
 * OK or Enter returns the typed text in result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriviLor.Okna
{
    public class InputBoxStraty : Form
    {
        /// <summary>
        /// Container that owns inputPanel1, so Dispose releases the input panel with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBox1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label labelSummary;
        public System.Windows.Forms.Label labelWartosc;
        public System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.PictureBox pictureBoxPrint;
        private System.Windows.Forms.PictureBox pictureBoxOK;
        private System.Windows.Forms.PictureBox pictureBoxDelete;
        private System.Windows.Forms.PictureBox pictureBoxCancel;
        private System.Windows.Forms.PictureBox pictureBoxCheckToggle;
        private System.Windows.Forms.PictureBox pictureBoxPrintRazyIlosc;

        /// <summary>
        /// Set only by the parameterless constructor. It selects the print-only layout in Load and
        /// the row threshold of five in PokazHistorie.
        /// </summary>
        private bool TylkoWydruk;

        /// <summary>
        /// Releases the designer container before the base form. Without it, inputPanel1 would stay
        /// alive after the dialog closes.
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
        /// Designer layout. Both the form's and textBox1's KeyPress go to KeyPressed, and Load and
        /// Closing are wired here. Positions assume a 240x320 client area, and Load later shifts
        /// them by fixed offsets.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputBoxStraty));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelSummary = new System.Windows.Forms.Label();
            this.labelWartosc = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.pictureBoxPrint = new System.Windows.Forms.PictureBox();
            this.pictureBoxOK = new System.Windows.Forms.PictureBox();
            this.pictureBoxDelete = new System.Windows.Forms.PictureBox();
            this.pictureBoxCancel = new System.Windows.Forms.PictureBox();
            this.pictureBoxCheckToggle = new System.Windows.Forms.PictureBox();
            this.pictureBoxPrintRazyIlosc = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(192, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 28);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 14);
            this.label1.Text = "prompt\r\n2\r\n3";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.textBox1.Location = new System.Drawing.Point(105, 1);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(59, 24);
            this.textBox1.TabIndex = 5;
            this.textBox1.Text = "textBox1";
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(0, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 13);
            this.label2.Text = "Historia";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(0, 106);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 214);
            // 
            // labelSummary
            // 
            this.labelSummary.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.labelSummary.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelSummary.Location = new System.Drawing.Point(48, 91);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(192, 14);
            this.labelSummary.Text = "Historia";
            // 
            // labelWartosc
            // 
            this.labelWartosc.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.labelWartosc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelWartosc.Location = new System.Drawing.Point(0, 41);
            this.labelWartosc.Name = "labelWartosc";
            this.labelWartosc.Size = new System.Drawing.Size(240, 13);
            this.labelWartosc.Text = "Historia";
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.labelInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelInfo.Location = new System.Drawing.Point(0, 28);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(240, 13);
            this.labelInfo.Text = "Historia";
            // 
            // pictureBoxPrint
            // 
            this.pictureBoxPrint.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrint.Image")));
            this.pictureBoxPrint.Location = new System.Drawing.Point(149, 54);
            this.pictureBoxPrint.Name = "pictureBoxPrint";
            this.pictureBoxPrint.Size = new System.Drawing.Size(44, 36);
            this.pictureBoxPrint.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPrint.Click += new System.EventHandler(this.pictureBoxPrint_Click);
            // 
            // pictureBoxOK
            // 
            this.pictureBoxOK.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxOK.Image")));
            this.pictureBoxOK.Location = new System.Drawing.Point(36, 54);
            this.pictureBoxOK.Name = "pictureBoxOK";
            this.pictureBoxOK.Size = new System.Drawing.Size(36, 36);
            this.pictureBoxOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxOK.Click += new System.EventHandler(this.button2_Click);
            // 
            // pictureBoxDelete
            // 
            this.pictureBoxDelete.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDelete.Image")));
            this.pictureBoxDelete.Location = new System.Drawing.Point(74, 54);
            this.pictureBoxDelete.Name = "pictureBoxDelete";
            this.pictureBoxDelete.Size = new System.Drawing.Size(36, 36);
            this.pictureBoxDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDelete.Click += new System.EventHandler(this.pictureBoxDelete_Click);
            // 
            // pictureBoxCancel
            // 
            this.pictureBoxCancel.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCancel.Image")));
            this.pictureBoxCancel.Location = new System.Drawing.Point(0, 54);
            this.pictureBoxCancel.Name = "pictureBoxCancel";
            this.pictureBoxCancel.Size = new System.Drawing.Size(36, 36);
            this.pictureBoxCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCancel.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBoxCheckToggle
            // 
            this.pictureBoxCheckToggle.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCheckToggle.Image")));
            this.pictureBoxCheckToggle.Location = new System.Drawing.Point(111, 54);
            this.pictureBoxCheckToggle.Name = "pictureBoxCheckToggle";
            this.pictureBoxCheckToggle.Size = new System.Drawing.Size(36, 36);
            this.pictureBoxCheckToggle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCheckToggle.Click += new System.EventHandler(this.pictureBoxCheckToggle_Click);
            // 
            // pictureBoxPrintRazyIlosc
            // 
            this.pictureBoxPrintRazyIlosc.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrintRazyIlosc.Image")));
            this.pictureBoxPrintRazyIlosc.Location = new System.Drawing.Point(195, 54);
            this.pictureBoxPrintRazyIlosc.Name = "pictureBoxPrintRazyIlosc";
            this.pictureBoxPrintRazyIlosc.Size = new System.Drawing.Size(44, 36);
            this.pictureBoxPrintRazyIlosc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPrintRazyIlosc.Click += new System.EventHandler(this.pictureBoxPrintRazyIlosc_Click);
            // 
            // InputBoxStraty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBoxPrintRazyIlosc);
            this.Controls.Add(this.pictureBoxCheckToggle);
            this.Controls.Add(this.pictureBoxCancel);
            this.Controls.Add(this.pictureBoxDelete);
            this.Controls.Add(this.pictureBoxOK);
            this.Controls.Add(this.pictureBoxPrint);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelWartosc);
            this.Controls.Add(this.labelSummary);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBoxStraty";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.UstalDlugosc_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.UstalDlugosc_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays empty unless OK is chosen through button2_Click, so a cancelled or print-only
        /// dialog leaves it as "".
        /// </summary>
        public string result = "";
        /// <summary>
        /// Null when reading the keypad failed, and Closing then leaves the keypad mode untouched.
        /// </summary>
        private bool? AlphaMode = null;

        /// <summary>
        /// Because NumericOnly keeps its default of false here, KeyPressed accepts any character.
        /// </summary>
        public InputBoxStraty(string napis_info, string wartosc_domyslna,bool password)
        {
            InitializeComponent();

            PriceChecker.okno.Full(this);
            PriceChecker.okno.CheckMC3000(this);

            try
            {
                // Any failure, including a missing keypad API, is swallowed and leaves AlphaMode
                // null.
                AlphaMode = new Symbol.Keyboard.KeyPad().AlphaMode;
            }
            catch
            {
            }

            label1.Text = napis_info;
            textBox1.Text = wartosc_domyslna;
            // The mask only changes the display, and button2_Click still copies the plain text
            // into result.
            if (password)
            {
                textBox1.PasswordChar = '*';
            }
        }

        public bool NumericOnly;
        /// <summary>
        /// Numeric variant. The original keypad mode is read before it is forced off. Reversing
        /// that order would save false, and Closing would then restore numeric mode instead of the
        /// user's mode.
        /// </summary>
        public InputBoxStraty(string napis_info, string wartosc_domyslna, bool password,bool _numericonly)
        {
            InitializeComponent();

            PriceChecker.okno.Full(this);
            PriceChecker.okno.CheckMC3000(this);

            NumericOnly = _numericonly;

            try
            {
                AlphaMode = new Symbol.Keyboard.KeyPad().AlphaMode;
            }
            catch
            {
            }

            if (NumericOnly)
            {
                try
                {
                    // A separate KeyPad instance switches alpha mode off. Failures are ignored, so
                    // on devices where this throws, only KeyPressed filtering limits the input.
                    Symbol.Keyboard.KeyPad KP = new Symbol.Keyboard.KeyPad();
                    KP.AlphaMode = false;
                    KP.Dispose();
                }
                catch
                {
                }
            }

            label1.Text = napis_info;
            textBox1.Text = wartosc_domyslna;
            if (password)
            {
                textBox1.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Print-only variant: the input controls and the OK picture are hidden, and result stays
        /// "". TylkoWydruk is set here so that Load and PokazHistorie pick the print-only layout.
        /// </summary>
        public InputBoxStraty()
        {
            InitializeComponent();

            TylkoWydruk = true;

            PriceChecker.okno.Full(this);
            PriceChecker.okno.CheckMC3000(this);

            pictureBoxOK.Visible = false;
            pictureBox1.Visible = false;
            textBox1.Visible = false;
            label1.Visible = labelInfo.Visible = labelWartosc.Visible = false;

            try
            {
                AlphaMode = new Symbol.Keyboard.KeyPad().AlphaMode;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles the on-screen input panel. When it opens, the text is focused and selected so
        /// typing replaces it.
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
        /// Must be assigned before the form loads in full-info mode, because textBox1_TextChanged
        /// reads its prices for any non-zero quantity. A null Item makes that read throw, and the
        /// catch then blanks the label.
        /// </summary>
        public PriceChecker.ClassItem Item;
      
        /// <summary>
        /// Fills the history first, then adjusts the layout. Print-only moves everything up 52 px,
        /// so the buttons go from 54 to 2. The panel goes from 106 to 54 and grows from 214 to 266,
        /// keeping its bottom at 320. Plain mode moves up 28 px instead, hiding the two 13 px info
        /// labels at 28 and 41.
        /// </summary>
        private void UstalDlugosc_Load(object sender, EventArgs e)
        {
            labelSummary.Text = "";
           
            Jalvezo.JalvezoSQLite SQLite = new Jalvezo.JalvezoSQLite();
            System.Data.DataTable dt = SQLite.FillDataTableSQL(PriceChecker.Program.SqlConnZamowienia, "SELECT * FROM straty order by data DESC LIMIT 20");
            PokazHistorie(dt);

            pictureBox1.Image = PriceChecker.Properties.Resources.klawiaturayellow;
            textBox1.Focus();
            textBox1.SelectAll();

            if (TylkoWydruk)
            {
                //wersja tylko wydruk
                labelWartosc.Visible = labelInfo.Visible = false;
                pictureBoxOK.Top = pictureBoxOK.Top - 52;
                pictureBoxCheckToggle.Top = pictureBoxCheckToggle.Top - 52;
                pictureBoxDelete.Top = pictureBoxDelete.Top - 52;
                pictureBoxCancel.Top = pictureBoxCancel.Top - 52;
                pictureBoxPrintRazyIlosc.Top = pictureBoxPrintRazyIlosc.Top - 52;
                labelSummary.Top = labelSummary.Top - 52;
                pictureBoxPrint.Top = pictureBoxPrint.Top - 52;
                label2.Top = label2.Top - 52;
                panel1.Top = panel1.Top - 52;
                panel1.Height = panel1.Height + 52;
            }
            else if (PriceChecker.Parametry.StratyFullInfo == true)
            {
                //tryb normalny z informacjami o wartościach
                textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
                // Runs the handler once so labelWartosc shows the value of the default quantity
                // before any edit. Only this mode subscribes, so the other modes never compute
                // values.
                textBox1_TextChanged(null, null);
            }
            else
            {
                //tryb normalny bez wartości
                labelWartosc.Visible = labelInfo.Visible = false;
                pictureBoxOK.Top = pictureBoxOK.Top - 28;
                pictureBoxCheckToggle.Top = pictureBoxCheckToggle.Top - 28;
                pictureBoxDelete.Top = pictureBoxDelete.Top - 28;
                pictureBoxCancel.Top = pictureBoxCancel.Top - 28;
                labelSummary.Top = labelSummary.Top - 28;
                pictureBoxPrint.Top = pictureBoxPrint.Top - 28;
                pictureBoxPrintRazyIlosc.Top = pictureBoxPrintRazyIlosc.Top - 28;
                label2.Top = label2.Top - 28;
                panel1.Top = panel1.Top - 28;
                panel1.Height = panel1.Height + 28;
            }

            // Hides the cursor once loading is done.
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }

        /// <summary>
        /// Parses with the invariant culture, so '.' is the decimal separator, the same one
        /// KeyPressed allows. For example, "2.5" with CenaZakupu 4 gives zk=10.00. Empty or
        /// unparsable text throws, and the label is blanked. Zero is handled first without touching
        /// Item.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                decimal ilosc = Convert.ToDecimal(textBox1.Text, System.Globalization.CultureInfo.InvariantCulture);
                if (ilosc==0)
                {
                    labelWartosc.Text = "Wartość pozycji: zk=0.00   sp=0.00";
                }
                else                
                {
                    labelWartosc.Text = "Wartość pozycji: zk=" + (ilosc * Item.CenaZakupu).ToString("0.00") +
                        "   sp=" + (ilosc*Item.CenaSprzedazy).ToString("0.00");
                }
            }
            catch
            {
                labelWartosc.Text = "";
            }
        }


        /// <summary>
        /// Rebuilds the panel from dt. The print buttons show only when a Bluetooth printer is
        /// configured and dt has rows. duze becomes true above five rows, or above four in
        /// full-info mode. While duze is false, each row is widened to 240 px (320 on MC3000) and
        /// its button, checkbox and printed icon move right 20 px.
        /// </summary>
        private void PokazHistorie(System.Data.DataTable dt)
        {
            if (PriceChecker.Parametry.BTPrinterUse)
            {
                pictureBoxPrint.Visible = dt.Rows.Count > 0;
                pictureBoxPrintRazyIlosc.Visible = dt.Rows.Count > 0;
            }
            else
            {
                pictureBoxPrint.Visible = false;
                pictureBoxPrintRazyIlosc.Visible = false;
            }
            panel1.Controls.Clear();
            int licznik = 0;

            decimal sumazakup = 0;
            decimal sumasprzedaz = 0;

            bool duze = false;

            if (TylkoWydruk == true)
            {
                /* tylko wydruki
                */
                if (dt.Rows.Count > 5)
                {
                    duze = true;
                }
            }
            else if(PriceChecker.Parametry.StratyFullInfo==true)
            {
                /* pełne informacje , sprzedaz + historia + wartości zk/sp
                */
                if (dt.Rows.Count > 4)
                {
                    duze = true;
                }
            }
            else 
            {
                /* pełna informacja zamówienie + historia ale bez wartości zk/sp
                 */
                if (dt.Rows.Count > 5)
                {
                    duze = true;
                }
            }

            
            // Rows are stacked top to bottom at licznik with a 2 px gap. For example, rows 30 px
            // high land at y = 0, 32, 64.
            foreach (System.Data.DataRow Row in dt.Rows)
            {
                PriceChecker.Okna.StrataControl c = new PriceChecker.Okna.StrataControl();
                if (duze == false)
                {
                    c.Width = 240;
                    c.label1.Width = 240;

                    if (PriceChecker.Program.MC3000)
                    {
                        c.Width = 320;
                        c.label1.Width = 320;
                    }

                    c.button1.Left = c.button1.Left + 20;
                    c.checkBox1.Left = c.checkBox1.Left + 20;
                    c.pictureBoxPrinted.Left = c.pictureBoxPrinted.Left + 20;

                }
                c.ShowItem(Row);
                c.Location = new Point(0, licznik);
                licznik = licznik + c.Height + 2;
                // Each row reports its own deletion through c_ItemDeleted, which re-queries and
                // rebuilds the whole panel.
                c.ItemDeleted +=new PriceChecker.Okna.ItemDeletedHandler(c_ItemDeleted);
                panel1.Controls.Add(c);

                //Do sumowania
                sumazakup += Convert.ToDecimal(Row["ilosc"], System.Globalization.CultureInfo.InvariantCulture) * Convert.ToDecimal(Row["czakup"], System.Globalization.CultureInfo.InvariantCulture);
                sumasprzedaz += Convert.ToDecimal(Row["ilosc"], System.Globalization.CultureInfo.InvariantCulture) * Convert.ToDecimal(Row["cenas"], System.Globalization.CultureInfo.InvariantCulture);
            }

            labelSummary.Text = "∑ zk=" + sumazakup.ToString("0.00") + "   ∑ sp=" + sumasprzedaz.ToString("0.00");
        }

        /// <summary>
        /// Runs the same twenty-row query as Load, so the list and totals match the table after a
        /// row deletes itself.
        /// </summary>
        private void c_ItemDeleted()
        {
            Jalvezo.JalvezoSQLite SQLite = new Jalvezo.JalvezoSQLite();
            System.Data.DataTable dt = SQLite.FillDataTableSQL(PriceChecker.Program.SqlConnZamowienia, "SELECT * FROM straty order by data DESC LIMIT 20");
            PokazHistorie(dt);
        }

        /// <summary>
        /// Cancel keeps result unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Copies the text as typed. The only check on the value is KeyPressed filtering in numeric
        /// mode.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.result = textBox1.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Restores the saved keypad mode and closes the input panel, each in its own try so that
        /// one failure does not skip the other. The close is never cancelled.
        /// </summary>
        private void UstalDlugosc_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (AlphaMode.HasValue)
                {
                    new Symbol.Keyboard.KeyPad().AlphaMode = AlphaMode.Value;
                }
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
        }

        #region KlasaInputBox
        /// <summary>
        /// Esc (27) cancels and Enter (13) confirms, both marked handled. In numeric mode, only
        /// control characters, digits and a single '.' pass. The dot check looks at the whole
        /// current text, so with "12.5" another '.' is rejected even if that dot is selected.
        /// </summary>
        private void KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)27)
            {
                button1_Click(null, null); e.Handled = true; return;
            }
            if (e.KeyChar == (char)13)
            {
                button2_Click(null, null); e.Handled = true; return;
            }
            if (NumericOnly)
            {
                if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                // Allow one decimal point
                if (e.KeyChar == '.' && textBox1.Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                }
            }
        }
        #endregion


        /// <summary>
        /// Prints one label for each checked row.
        /// </summary>
        private void pictureBoxPrint_Click(object sender, EventArgs e)
        {
            PrintBT(false);
           
        }

        /// <summary>
        /// Counts the checked rows and asks a singular or plural confirmation, then deletes each
        /// checked row by its Id and re-queries. Every panel child is cast to StrataControl, which
        /// holds because PokazHistorie adds only those. The loop can index the panel directly
        /// because the panel is rebuilt only after all deletions.
        /// </summary>
        private void pictureBoxDelete_Click(object sender, EventArgs e)
        {
            if (panel1.Controls.Count == 0) return;
            int ile_zaznaczonych = 0;
            //Sprawdz ile zaznaczonych
            PriceChecker.okno.CursorShow();
            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                PriceChecker.Okna.StrataControl c = (PriceChecker.Okna.StrataControl)panel1.Controls[i];
                if (c.checkBox1.Checked)
                {
                    ile_zaznaczonych++;
                }
            }

            if (ile_zaznaczonych == 0)
            {
                PriceChecker.okno.CursorHide();
                new PriceChecker.MessageBoxEx().Show("Nie zaznaczono pozycji do usunięcia");
                return;
            }

            if (ile_zaznaczonych == 1)
            {
                PriceChecker.okno.CursorHide();
                if (new PriceChecker.MessageBoxEx().Show("Czy na pewno usunąć zaznaczoną pozycję?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    //anulowano wiec powrot
                    return;
                }
            }
            else
            {
                PriceChecker.okno.CursorHide();
                if (new PriceChecker.MessageBoxEx().Show("Czy na pewno usunąć zaznaczone pozycje?\n\nZaznaczone pozycje: " + ile_zaznaczonych.ToString(), "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    //anulowano wiec powrot
                    return;
                }
            }

            PriceChecker.okno.CursorShow();
            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                PriceChecker.Okna.StrataControl c = (PriceChecker.Okna.StrataControl)panel1.Controls[i];
                if (c.checkBox1.Checked)
                {
                    new PriceChecker.Common().UsunStrate(c.Id);
                }
            }

            PriceChecker.okno.CursorHide();

            Jalvezo.JalvezoSQLite SQLite = new Jalvezo.JalvezoSQLite();
            System.Data.DataTable dt = SQLite.FillDataTableSQL(PriceChecker.Program.SqlConnZamowienia, "SELECT * FROM straty order by data DESC LIMIT 20");
            PokazHistorie(dt);
        }

        /// <summary>
        /// Inverts each checkbox separately, so a mixed selection becomes its complement rather
        /// than all checked or none checked.
        /// </summary>
        private void pictureBoxCheckToggle_Click(object sender, EventArgs e)
        {
            if (panel1.Controls.Count == 0) return;
            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                PriceChecker.Okna.StrataControl c = (PriceChecker.Okna.StrataControl)panel1.Controls[i];
                c.checkBox1.Checked = !c.checkBox1.Checked;
            }
        }

        /// <summary>
        /// Prints as many labels per checked row as its quantity.
        /// </summary>
        private void pictureBoxPrintRazyIlosc_Click(object sender, EventArgs e)
        {
            PrintBT(true);
        }

        /// <summary>
        /// Checks run in order: a selection, a printer name, Bluetooth enabled, the port created,
        /// and a template read. The template file depends on BTPRinterDpi. With any value other
        /// than 200 or 300, plik stays null, ReadToEnd throws, and the "Błąd drukarki" message
        /// appears. The port opens on the first checked row and is reused for the rest.
        /// </summary>
        private void PrintBT(bool razyIlosc)
        {
            if (panel1.Controls.Count == 0) return;
            int ile_zaznaczonych = 0;
            //Sprawdz ile zaznaczonych
            PriceChecker.okno.CursorShow();
            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                PriceChecker.Okna.StrataControl c = (PriceChecker.Okna.StrataControl)panel1.Controls[i];
                if (c.checkBox1.Checked)
                {
                    ile_zaznaczonych++;
                }
            }
            if (ile_zaznaczonych == 0)
            {
                PriceChecker.okno.CursorHide();
                new PriceChecker.MessageBoxEx().Show("Nie zaznaczono pozycji do wydruku");
                return;
            }

            if (PriceChecker.Parametry.BTPrinterName == "")
            {
                PriceChecker.okno.CursorHide();
                new PriceChecker.MessageBoxEx().Show("Nie zdefiniowano drukarki Bluetooth");
                return;
            }
            Symbol.WPAN.Bluetooth.Bluetooth myBT = new Symbol.WPAN.Bluetooth.Bluetooth();
            if (!myBT.IsEnabled)
            {
                myBT.Enable();
            }
            System.IO.Ports.SerialPort serialPort1 = null;
            try
            {
                serialPort1 = new System.IO.Ports.SerialPort(PriceChecker.Parametry.BTPrinterPort);
            }
            catch (Exception ex1)
            {
                PriceChecker.okno.CursorHide();
                new PriceChecker.MessageBoxEx().Show("Błąd przy próbie utworzenia portu.\n" + ex1.Message);
                return;
            }
            serialPort1.BaudRate = PriceChecker.Parametry.BTPrinterBaudrate;
            serialPort1.WriteBufferSize = 4096;
            serialPort1.WriteTimeout = 10000; //10 sekund

            string tekst_do_drukowania = "";

            try
            {
                System.IO.StreamReader plik = null;
                if (PriceChecker.Parametry.BTPRinterDpi == 200)
                {
                    plik = new System.IO.StreamReader(PriceChecker.Program.ApplicationPath + "\\szablony\\" + PriceChecker.Parametry.EtykietyStratySzablon + "(200dpi).ets", System.Text.Encoding.ASCII);
                }
                if (PriceChecker.Parametry.BTPRinterDpi == 300)
                {
                    plik = new System.IO.StreamReader(PriceChecker.Program.ApplicationPath + "\\szablony\\" + PriceChecker.Parametry.EtykietyStratySzablon + "(300dpi).ets", System.Text.Encoding.ASCII);
                }

                tekst_do_drukowania = plik.ReadToEnd();
                plik.Close();
            }
            catch (Exception ex2)
            {
                PriceChecker.okno.CursorHide();
                new PriceChecker.MessageBoxEx().Show(ex2.Message, "Błąd drukarki");
                return;
            }

            // Each checked row is printed and then marked with IdDok=-2. The printed icon appears
            // only if that UPDATE reports success. On any exception the loop stops, and rows
            // already printed keep their mark.
            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                PriceChecker.Okna.StrataControl c = (PriceChecker.Okna.StrataControl)panel1.Controls[i];
                if (c.checkBox1.Checked)
                {
                    //Jest zaznaczony
                    try
                    {
                        if (!serialPort1.IsOpen) serialPort1.Open();

                        int ile_etykiet = 1;
                        
                        if (razyIlosc)
                        {
                            try
                            {
                                // The quantity is truncated. For example, 3.7 gives 3 labels, and
                                // 0.5 gives one. If the value cannot be converted, one label is
                                // printed.
                                ile_etykiet = Math.Max(1, (int)Convert.ToDecimal(c.Row["ilosc"]));
                            }
                            catch
                            {
                            }
                        }

                        // A single label gets an empty position text. With several labels each one
                        // gets "position/count", so a quantity of 3 prints "1/3", "2/3" and "3/3".
                        string szosty_sztuka = "";
                        int poz = 1;
                        
                        if (ile_etykiet == 1)
                        {
                            string s = new PriceChecker.Common().EtykietaDoWydrukuStraty(tekst_do_drukowania, c.Row["nazwa"].ToString(), c.Row["ean"].ToString(), c.Row["itmdostawy"].ToString(), Convert.ToDecimal(c.Row["cenas"]), Convert.ToDecimal(c.Row["ilosc"]), 
                                c.Row["rodzaj"].ToString(), c.Row["operator"].ToString(), Convert.ToDateTime(c.Row["data"]), "", c.Row["marka"].ToString(), Convert.ToDecimal(c.Row["czakup"]), 1);
                            serialPort1.Write(s);
                        }
                        else
                        {
                            for (int j = 0; j < ile_etykiet; j++)
                            {
                                szosty_sztuka = poz.ToString() + "/" + ile_etykiet.ToString();

                                string s = new PriceChecker.Common().EtykietaDoWydrukuStraty(tekst_do_drukowania, c.Row["nazwa"].ToString(), c.Row["ean"].ToString(), c.Row["itmdostawy"].ToString(), Convert.ToDecimal(c.Row["cenas"]), Convert.ToDecimal(c.Row["ilosc"]), 
                                    c.Row["rodzaj"].ToString(), c.Row["operator"].ToString(), Convert.ToDateTime(c.Row["data"]), szosty_sztuka, c.Row["marka"].ToString(), Convert.ToDecimal(c.Row["czakup"]), 1);
                                poz++;
                                serialPort1.Write(s);
                            }
                        }

                        //Zaznaczono wydruk
                        Jalvezo.JalvezoSQLite SQLite = new Jalvezo.JalvezoSQLite();
                        // The Id goes through Convert.ToInt64 and invariant formatting, so the SQL
                        // text holds only a number.
                        bool wynik = SQLite.ExecuteSql("UPDATE straty set IdDok=-2 WHERE Id=" + Convert.ToInt64(c.Row["Id"]).ToString(System.Globalization.CultureInfo.InvariantCulture), PriceChecker.Program.SqlConnZamowienia);
                        if (wynik)
                        {
                            c.pictureBoxPrinted.Visible = true;
                        }
                    }
                    catch (Exception ex2)
                    {
                        PriceChecker.okno.CursorHide();
                        MessageBox.Show("Błąd przy próbie wydruku.\n" + ex2.Message);
                        break;
                    }
                }
            }
            PriceChecker.okno.CursorHide();

            // Closes and disposes the port. Errors here are ignored, so a failed close does not
            // show a second message.
            if (serialPort1 == null) return;
            try
            {
                if (serialPort1.IsOpen) serialPort1.Close();
                serialPort1.Dispose();
            }
            catch
            {
            }
        }

    }
}
