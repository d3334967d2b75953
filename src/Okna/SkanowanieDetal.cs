/*
 * Scanning screen for a retail document. A code comes from the Motorola scanner, or is typed into
 * textBox1, and is looked up; the result is shown in labelInfo and can then be added with a
 * quantity to the ClassDokumentDetaliczny passed to the constructor. Load sets up the scanner and
 * shows the document header and total. The scan handler, Enter and the SZUKAJ button all go
 * through Searchitem, which fills the shared Item field and calls ShowItem. The add picture is
 * shown only after a found item, and Escape or POWRÓT detach and dispose the scanner before
 * closing.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Symbol.Barcode2;
using Symbol.Keyboard;
using PriceChecker.Properties;
using PriviLor.Okna;

namespace PriceChecker.Okna
{
	public class SkanowanieDetal : Form
	{
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_zamowienie;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button_search;
        private System.Windows.Forms.Button button_exit;
        private System.Windows.Forms.Label labelInfo;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.Label labelSearching;
        private System.Windows.Forms.PictureBox pictureBoxDodaj;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelDokWartosc;

        /// <summary>
        /// Created in Load only on Motorola terminals and stays null elsewhere. The add handler
        /// therefore wraps every call on it in try/catch.
        /// </summary>
        Barcode2 MyReader2;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkanowanieDetal));
            this.label_zamowienie = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button_search = new System.Windows.Forms.Button();
            this.button_exit = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.labelSearching = new System.Windows.Forms.Label();
            this.pictureBoxDodaj = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelDokWartosc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_zamowienie
            // 
            this.label_zamowienie.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Regular);
            this.label_zamowienie.Location = new System.Drawing.Point(0, 0);
            this.label_zamowienie.Name = "label_zamowienie";
            this.label_zamowienie.Size = new System.Drawing.Size(240, 12);
            this.label_zamowienie.Text = "U:2014-10-28 R:2015-02-02";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(1, 19);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(102, 23);
            this.textBox1.TabIndex = 6;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.GotFocus += new System.EventHandler(this.textboxGotFocus);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.LostFocus += new System.EventHandler(this.textboxLostFocus);
            // 
            // button_search
            // 
            this.button_search.BackColor = System.Drawing.Color.LightYellow;
            this.button_search.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.button_search.Location = new System.Drawing.Point(105, 18);
            this.button_search.Name = "button_search";
            this.button_search.Size = new System.Drawing.Size(52, 24);
            this.button_search.TabIndex = 7;
            this.button_search.Text = "SZUKAJ";
            this.button_search.Click += new System.EventHandler(this.button_search_Click);
            // 
            // button_exit
            // 
            this.button_exit.BackColor = System.Drawing.Color.LightYellow;
            this.button_exit.Location = new System.Drawing.Point(177, 18);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new System.Drawing.Size(63, 24);
            this.button_exit.TabIndex = 8;
            this.button_exit.Text = "POWRÓT";
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelInfo.Location = new System.Drawing.Point(2, 61);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(237, 172);
            this.labelInfo.Text = "labelInfo\r\n2\r\n3\r\n4\r\n5\r\n6\r\n7";
            // 
            // labelSearching
            // 
            this.labelSearching.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelSearching.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSearching.ForeColor = System.Drawing.Color.Red;
            this.labelSearching.Location = new System.Drawing.Point(18, 83);
            this.labelSearching.Name = "labelSearching";
            this.labelSearching.Size = new System.Drawing.Size(204, 37);
            this.labelSearching.Text = "Wyszukiwanie...";
            this.labelSearching.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxDodaj
            // 
            this.pictureBoxDodaj.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDodaj.Image")));
            this.pictureBoxDodaj.Location = new System.Drawing.Point(189, 238);
            this.pictureBoxDodaj.Name = "pictureBoxDodaj";
            this.pictureBoxDodaj.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxDodaj.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 252);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(0, 306);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 14);
            this.label1.Text = "sprzedaż detaliczna";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelDokWartosc
            // 
            this.labelDokWartosc.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelDokWartosc.Location = new System.Drawing.Point(0, 288);
            this.labelDokWartosc.Name = "labelDokWartosc";
            this.labelDokWartosc.Size = new System.Drawing.Size(240, 16);
            this.labelDokWartosc.Text = "Wartość dokumentu: ";
            // 
            // SkanowanieDetal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.labelDokWartosc);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxDodaj);
            this.Controls.Add(this.labelSearching);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button_search);
            this.Controls.Add(this.button_exit);
            this.Controls.Add(this.label_zamowienie);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SkanowanieDetal";
            this.Text = "SkanowanieDetal";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SkanowanieDetal_Load);
            this.ResumeLayout(false);
        }

        DateTime LastKeyDate = DateTime.Now;
        /// <summary>
        /// Result of the latest search. It is reset to an empty ClassItem before each lookup and by
        /// NullItem, and read by ShowItem and the add handler.
        /// </summary>
        ClassItem Item = new ClassItem();
		/// <summary>
		/// dokument must be set here because Load reads its creation date, description and value.
		/// </summary>
		public SkanowanieDetal(ClassDokumentDetaliczny _dok)
		{
			this.InitializeComponent();
			okno.CheckMC3000(this);
            dokument = _dok;
		}


		private void SkanowanieDetal_Load(object sender, EventArgs e)
		{
            label_zamowienie.Text =dokument.DataUtworzenia.ToString("yyyy-MM-dd HH:mm")+" "+dokument.Opis;

            pictureBox1.Image = global::PriceChecker.Properties.Resources.klawiatura_white;
            pictureBoxDodaj.Visible = false;

            //init scanner
            if (Program.TypTerminala == enumTTypTerminala.Motorola && MyReader2 == null)
			{			
				Symbol.Barcode2.Device device = null;
				// Walks the supported devices in list order and takes the first one that is
				// INTERNAL1D, INTERNAL2D or LI3678.
				for (int i = 0; i < Symbol.Barcode2.Devices.SupportedDevices.Length; i++)
				{
					if (Symbol.Barcode2.Devices.SupportedDevices[i].DeviceType == Symbol.Barcode2.DEVICETYPES.INTERNAL1D)
					{
						device = Symbol.Barcode2.Devices.SupportedDevices[i];
						break;
					}
					if (Symbol.Barcode2.Devices.SupportedDevices[i].DeviceType == Symbol.Barcode2.DEVICETYPES.INTERNAL2D)
					{
						device = Symbol.Barcode2.Devices.SupportedDevices[i];
						break;
					}
					if (Symbol.Barcode2.Devices.SupportedDevices[i].DeviceType == Symbol.Barcode2.DEVICETYPES.LI3678)
					{
						device = Symbol.Barcode2.Devices.SupportedDevices[i];
						break;
					}
				}			
				// Returning here ends the whole Load, so the document total, NullItem and focus
				// steps below are skipped as well.
				if (device == null)
				{			
					new MessageBoxEx().Show("Błąd inicjacji skanera. Zamknij okno  i spróbuj otworzyć je ponownie");
					return;
				}
				MyReader2 = new Barcode2(device);
				MyReader2.Enable();

                // An empty wave file and zero beep time silence the scanner's own decode feedback.
                // The scan handler plays its own sounds when PlayDecodeBeep is set.
                MyReader2.Config.Scanner.DecodeWaveFile = "";
                MyReader2.Config.Scanner.DecodeBeepTime = 0;

                // The UPC-A preamble depends on EanUpcaPominZero: none when it is set, the system
                // character otherwise. A device that rejects the setting is ignored.
                if (Parametry.EanUpcaPominZero)
                    try
                    {
                        MyReader2.Config.Decoders.UPCA.Preamble = Preambles.PREAMBLE_NONE;
                    }
                    catch
                    {
                    }
                else
                    try
                    {
                        MyReader2.Config.Decoders.UPCA.Preamble = Preambles.PREAMBLE_SYSTEMCHAR;
                    }
                    catch
                    {
                    }

                // SetAllParameters pushes the config changes above to the device, so it has to
                // follow them. The handler is then attached and the first read started.
                MyReader2.Config.SetAllParameters();
                MyReader2.OnScan += new Barcode2.OnScanHandler(this.MyReader2_OnScan);
                MyReader2.Scan();
            }

            okno.CursorHide();

            try
            {
                // Puts the keypad into non-alpha mode. Where the keypad cannot be created, the
                // error is swallowed.
                Symbol.Keyboard.KeyPad pad = new KeyPad();
                pad.AlphaMode = false;
            }
            catch { }
            labelDokWartosc.Text = "Wartość dokumentu: "+ dokument.Wartosc.ToString("0.00");
            

            // Starts with an empty Item, a blank info label and the add picture hidden.
            this.NullItem();
            okno.CursorHide();
            this.textBox1.Focus();
		}

		private void MyReader2_OnScan(ScanDataCollection scancollection)
		{
            // While IgnoreScan is set, a scan is dropped without starting another read.
            if (IgnoreScan)
                return;

            string nrseryjny = "";
            string code = "";
			ScanData firstScanData = scancollection.GetFirst;
            if (firstScanData != null)
            {
                code = "";
                // Line breaks sent by the scanner are stripped, so a code that is only CR/LF ends
                // the handler.
                code = firstScanData.Text.Replace("\r", "").Replace("\n", "");
                if (code == "") return;

                Symbol.Barcode2.DecoderTypes t = firstScanData.Type;
                String s = t.ToString();
                if (firstScanData.Type == Symbol.Barcode2.DecoderTypes.MicroPDF)
                {

                    try
                    {
                        nrseryjny = code;
                        // For MicroPDF the full text is kept in nrseryjny and only the part before
                        // the first ';' becomes the code. For example, "A;B" gives code "A" and
                        // nrseryjny "A;B".
                        code = code.Split(new char[] { ';' })[0];

                    }
                    catch
                    {
                    }

                    if (Parametry.PlayDecodeBeep)
                        new Common().PlaySound(Program.ApplicationPath + "\\decode2d.wav");
                }
                else
                {
                    if (Parametry.PlayDecodeBeep)
                        new Common().PlaySound(Program.ApplicationPath + "\\ok.wav");

                }

                // The code is also put into textBox1. The MicroPDF text goes as the second
                // argument, and a non-empty one makes Searchitem return before any lookup.
                textBox1.Text = code;
                this.Searchitem(code, nrseryjny);
			}
			// A new read is started after each handled result so scanning continues.
			this.MyReader2.Scan();
		}

		


        
		

		/// <summary>
		/// Resets the screen to its no-item state and replaces Item with an empty instance, which
		/// makes the add handler do nothing.
		/// </summary>
		private void NullItem()
		{
			this.labelSearching.Visible = false;
            this.pictureBoxDodaj.Visible = false;
			this.textBox1.Text = "";
			this.labelInfo.Text = "";
            this.Item = new ClassItem();
			
		}

        bool IgnoreScan;

		private void textBox1_TextChanged(object sender, EventArgs e)
		{
		
		}

		
		/// <summary>
		/// Shared by focus events to highlight the active text box in green; the lost-focus handler
		/// below restores the window color.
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


        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape detaches the scan handler before disposing the reader, then closes the form.
            if (e.KeyChar == 27)
            {
                if (Program.TypTerminala == enumTTypTerminala.Motorola && MyReader2 != null)
                {
                    MyReader2.OnScan -= new Barcode2.OnScanHandler(this.MyReader2_OnScan);
                    MyReader2.Dispose();
                }
                Close();
            }
            else
            {
                if (e.KeyChar == 13)
                {
                    // Enter on an empty box only refocuses it, so no empty search runs. Otherwise
                    // search errors are shown as a message.
                    if (textBox1.Text == "")
                        textBox1.Focus();
                    else
                    {
                        try
                        {
                            this.Searchitem(this.textBox1.Text, "");
                        }
                        catch (Exception f)
                        {
                            MessageBox.Show(f.Message);
                        }

                    }
                }
                else
                {


                    // Backspace always passes, so a full box can still be shortened.
                    if (e.KeyChar == 8)
                    {


                    }
                    else
                    {
                        if ((textBox1.SelectedText != ""))
                        {


                        }
                        else
                        {
                            // With no selection, typing stops at 13 characters: when the text is
                            // already 13 long, the next key is rejected. When text is selected,
                            // the key replaces it and is allowed.
                            if (textBox1.Text.Length > 12)
                            {
                                e.Handled = true;
                            }
                        }
                    }
                }
            }
        }


		

		/// <summary>
		/// Same search as Enter; an empty box does nothing.
		/// </summary>
		private void button_search_Click(object sender, EventArgs e)
		{
			if (this.textBox1.Text == "")
			{
				return;
			}
			try
			{
				this.Searchitem(this.textBox1.Text,"");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Frees the scanner as Escape does, and also hides the soft keyboard before closing.
		/// </summary>
		private void button_exit_Click(object sender, EventArgs e)
		{
            if (Program.TypTerminala == enumTTypTerminala.Motorola && MyReader2 != null)
            {
                MyReader2.OnScan -= new Barcode2.OnScanHandler(this.MyReader2_OnScan);
                MyReader2.Dispose();
            }
            try
			{
			    inputPanel1.Enabled = false;
			}
			catch
			{
			}
		    Close();
		}
		

        /// <summary>
        /// Looks up code and shows the result. A non-empty code2d, or BlokadaSkanera being set,
        /// ends the method with no lookup.
        /// </summary>
        private void Searchitem(string code, string code2d)
        {
            // Keeps the code as entered, before the prefix rewrite below changes it.
            string EanOriginalny = code;
            
            try
            {
              
                Symbol.Keyboard.KeyPad pad = new KeyPad();
                pad.AlphaMode = false;
            }
            catch { }
            if (code == "")
            {
                return;
            }
            if (code2d != "")
            {
                return;
            }
            // Item is cleared before the BlokadaSkanera check, so a blocked call leaves it not
            // found.
            Item = new ClassItem();

            if (BlokadaSkanera)
                return;
            try
            {
                inputPanel1.Enabled = false;
            }
            catch
            {
            }
            // The lookup runs on the UI thread, so the Refresh calls paint the searching label
            // before the call blocks.
            this.Refresh();
            okno.CursorShow();
            this.labelSearching.Visible = true;
            this.labelSearching.BringToFront();
            this.labelSearching.Refresh();
            if (code.Length == 13)
            {
                if (code.StartsWith("21") || code.StartsWith("24") || code.StartsWith("29") || code.StartsWith("25") || code.StartsWith("27") || code.StartsWith("28"))
                {
                    // A 13-character code starting with 21, 24, 25, 27, 28 or 29 keeps its first 7
                    // characters and has the rest zeroed. For example, 2112345012345 is searched
                    // as 2112345000000.
                    code = code.Substring(0, 7) + "000000";
                }
            }
            // Tries the main search first, then SearchITM8 when SzukajPoITM8 is set, then
            // SearchDodatkowe. Each step runs only if the one before found nothing.
            Item = ClassSearch.Search(code);
            if (!Item.Found)
            {
                if(Parametry.SzukajPoITM8)
                    Item = ClassSearch.SearchITM8(code);
                
                if (!Item.Found)
                {
                    Item = ClassSearch.SearchDodatkowe(code);
                }
            }
                        

            this.labelSearching.Visible = false;
            okno.CursorHide();
            if (Parametry.PlaySound)
            {
                okno.CursorHide();
                if (Item.Found)
                {
                    new Common().PlaySound(Program.ApplicationPath + "\\found.wav");
                }
                else
                {
                    new Common().PlaySound(Program.ApplicationPath + "\\nofound.wav");
                }
            }
            // On a miss the screen is cleared, "Nieznany towar" is shown and the text is selected,
            // so the next typed code replaces it.
            if (!Item.Found)
            {
                this.NullItem();
                this.labelInfo.Text = "Nieznany towar";
                this.textBox1.Focus();
                this.textBox1.SelectAll();
                return;
            }
            // The rewritten code is still 13 long, so this test holds whenever the prefix rewrite
            // ran. Item.EAN then gets back the full scanned code, which ShowItem and the document
            // use.
            if (code.Length == 13)
            {
                if (EanOriginalny.StartsWith("21") || EanOriginalny.StartsWith("24") || EanOriginalny.StartsWith("29") || EanOriginalny.StartsWith("25") || EanOriginalny.StartsWith("27") || EanOriginalny.StartsWith("28"))
                {
                    Item.EAN = EanOriginalny;
                }
            }
            
            

            ShowItem();
        }

        ClassDokumentDetaliczny dokument;
        /// <summary>
        /// Writes the item details into labelInfo and reveals the add picture. Without a found item
        /// it falls back to the empty state.
        /// </summary>
        private void ShowItem()
        {
            
            if (!Item.Found)
            {

                NullItem();
                this.textBox1.Focus();
                return;
            }
            string opis = "";
            // The active flag is shown as T when aktywny equals TAK in any letter case, otherwise
            // N.
            opis += Item.EAN + "   " + (Item.aktywny.ToUpper() == "TAK" ? "T" : "N") + "   " + Item.Nomenclature + "\n";
            opis += Item.ITM8 + "\n";
            // Character 128 is removed from the name before display, as in the add dialog.
            opis += Item.Nazwa.Replace(((char)128).ToString(), "") + "\n";
            opis += Item.Marka + "\n";
            opis += "Cena sprzedaży: " + Item.CenaSprzedazy.ToString("0.00") + "\n";

            if (Item.Deposit > 0)
            {
                opis += "   +kaucja:" + Item.Deposit.ToString("0.00");
            }
            opis += "\n";

            decimal ilosc = 0;
            int id = -1;
            // Reads how much of this EAN the document already holds. The "0.##" format shows 3 as
            // "3" and 2.5 as "2.5".
            dokument.ZnajdzPozycje(Item.EAN, out id, out ilosc);

            opis += "W dokumencie: " + ilosc.ToString("0.##") + "\n\n";
            
            labelInfo.Text = opis;
            pictureBoxDodaj.Visible = true;
            

        }
        bool BlokadaSkanera;

        /// <summary>
        /// Asks for a quantity and adds it to the document for the shown item.
        /// </summary>
        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            if (!Item.Found)
                return;
            try
            {
                // The scanner is disabled while the quantity dialog is open and re-enabled on both
                // the cancel and the OK path.
                MyReader2.Disable();
                Application.DoEvents();
            }
            catch { }

            string opis = Item.Nazwa.Replace(((char)128).ToString(), "") + "\n\n";
            opis += "Cena sprzedaży: " + Item.CenaSprzedazy.ToString("0.00") + "\n\n";

            InputBox inputbox = new InputBox(Item.Nazwa.Replace(((char)128).ToString(), "") + "\n" +opis+   "Podaj ilość sztuk towaru", "", false);
            inputbox.NumericOnly = true;
            inputbox.ZeZnakiem = true;
            inputbox.labelDodatkowe.Visible = false;
            if (inputbox.ShowDialog() != DialogResult.OK)
            {
                try
                {
                    MyReader2.Enable();
                    Application.DoEvents();
                    MyReader2.Scan();
                }
                catch { }
                return;
            }
            try
            {
                MyReader2.Enable();
                Application.DoEvents();
                MyReader2.Scan();
            }
            catch { }

            // Parsing tries the text as typed, then with comma changed to dot, then with dot
            // changed to comma. This way both "1,5" and "1.5" parse under whichever decimal
            // separator is current.
            decimal iloscSztuk = 0;
            try
            {
                iloscSztuk = Convert.ToDecimal(inputbox.textBox1.Text);
            }
            catch
            {
                try
                {
                    iloscSztuk = Convert.ToDecimal(inputbox.textBox1.Text.Replace(",", "."));
                }
                catch
                {
                    try
                    {
                        iloscSztuk = Convert.ToDecimal(inputbox.textBox1.Text.Replace(".", ","));
                    }
                    catch
                    {
                        new MessageBoxEx().Show("Nieprawidłowy format liczby.");
                        return;
                    }
                }
            }

            decimal ilosc = 0;
            int id = -1;
            dokument.ZnajdzPozycje(Item.EAN, out id, out ilosc);

            // A negative quantity may only remove what is already there. With 3 on the document,
            // -2 passes and -4 is rejected.
            if (iloscSztuk < 0 && Math.Abs(iloscSztuk) > ilosc)
            {
                new MessageBoxEx().Show("Nie można podać ujemnej ilości towaru przekraczającej ilość zapisaną na dokumencie.\r\nIlość tego towaru zapisana na dokumencie: " + ilosc.ToString("0.##"));
                return;
            }
                
            // Zero is rejected after the negative check, so nothing is written.
            if (iloscSztuk == 0)
            {
                new MessageBoxEx().Show("Podana ilość zero jest nieprawidłowa");
                return;
            }

            // After the line is added, ShowItem is run again so the "W dokumencie" quantity
            // updates, and then the total label is refreshed.
            dokument.DodajPozycje(Item.EAN, Item.ITM8, Item.Nazwa, iloscSztuk,Item.CenaSprzedazy,true);
            
            ShowItem();

            labelDokWartosc.Text = "Wartość dokumentu: "+ dokument.Wartosc.ToString("0.00");

            // The code stays selected, so the next scan or keystroke replaces it.
            textBox1.SelectAll();
            textBox1.Focus();
        }

        /// <summary>
        /// Toggles the soft keyboard; when it opens, the code box is focused with its text
        /// selected.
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
            catch { }
        }

    }
}
