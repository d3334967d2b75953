/*
 * Prompts for one text value, which the caller reads from textBox1 after ShowDialog returns OK.
 * Callers set NumericOnly, ZeZnakiem, SprawdzajPrzekroczenieStanu and StanMag after construction
 * and before showing, because Load and the key handler read them. The constructor remembers the
 * Symbol keypad's alpha mode, Load forces numeric mode for NumericOnly, and Closing restores the
 * remembered mode. Keypad errors are swallowed so the dialog also works where the keypad API
 * fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Symbol.Keyboard;

namespace PriviLor.Okna
{
	/// <summary>
	/// Asks for one value, like InputBox2 with a single field. NumericOnly takes digits and one
	/// '.', ZeZnakiem also a leading '-', and SprawdzajPrzekroczenieStanu refuses more than
	/// StanMag.
	/// </summary>
	public class InputBox : Form
	{
		private Button aNULUJ;
		private Button button2;
		private PictureBox pictureBox1;
		private InputPanel inputPanel1;
		public Label label1;
		public TextBox textBox1;
		public Label labelDodatkowe;
		public Label labelDetencja;
		public Label labelOkresy;

		public bool NumericOnly;
		public bool ZeZnakiem;
		public bool SprawdzajPrzekroczenieStanu;
		public decimal StanMag;

		/// <summary>
		/// Stays null when the keypad mode could not be read; closing then leaves it as it is.
		/// </summary>
		private bool? AlphaMode = null;

		private void InitializeComponent()
		{
			this.aNULUJ = new Button();
			this.button2 = new Button();
			this.pictureBox1 = new PictureBox();
			this.inputPanel1 = new InputPanel();
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.labelDodatkowe = new Label();
			this.labelDetencja = new Label();
			this.labelOkresy = new Label();
			base.SuspendLayout();
			this.aNULUJ.BackColor = Color.White;
			this.aNULUJ.Location = new Point(17, 238);
			this.aNULUJ.Size = new Size(72, 41);
			this.aNULUJ.Text = "Anuluj";
			this.aNULUJ.Click += new EventHandler(this.button1_Click);
			this.button2.BackColor = Color.White;
			this.button2.Location = new Point(152, 238);
			this.button2.Size = new Size(72, 41);
			this.button2.Text = "OK";
			this.button2.Click += new EventHandler(this.button2_Click);
			this.pictureBox1.Location = new Point(96, 247);
			this.pictureBox1.Size = new Size(48, 32);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
			this.label1.Location = new Point(5, 5);
			this.label1.Size = new Size(229, 110);
			this.label1.TextAlign = ContentAlignment.TopCenter;
			this.textBox1.Font = new Font("Tahoma", 12f, FontStyle.Bold);
			this.textBox1.Location = new Point(17, 120);
			this.textBox1.Size = new Size(207, 26);
			this.textBox1.KeyPress += new KeyPressEventHandler(this.KeyPressed);
			this.labelDodatkowe.Location = new Point(5, 152);
			this.labelDodatkowe.Size = new Size(229, 26);
			this.labelDetencja.Location = new Point(5, 180);
			this.labelDetencja.Size = new Size(229, 26);
			this.labelOkresy.Location = new Point(5, 208);
			this.labelOkresy.Size = new Size(229, 26);
			this.BackColor = Color.FromArgb(255, 255, 192);
			base.ClientSize = new Size(240, 320);
			base.Controls.Add(this.labelOkresy);
			base.Controls.Add(this.labelDetencja);
			base.Controls.Add(this.labelDodatkowe);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.aNULUJ);
			base.FormBorderStyle = FormBorderStyle.Fixed3D;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "InputBox";
			base.TopMost = true;
			base.Load += new EventHandler(this.InputBox_Load);
			base.Closing += new CancelEventHandler(this.InputBox_Closing);
			base.ResumeLayout(false);
		}

		public InputBox(string napis_info, string wartosc_domyslna, bool password)
		{
			this.InitializeComponent();
			PriceChecker.okno.Full(this);
			PriceChecker.okno.CheckMC3000(this);
			this.label1.Text = napis_info;
			this.textBox1.Text = wartosc_domyslna;
			if (password)
			{
				this.textBox1.PasswordChar = '*';
			}
			try
			{
				// If the keypad cannot be read, AlphaMode stays null and Closing leaves the mode
				// alone.
				this.AlphaMode = new KeyPad().AlphaMode;
			}
			catch
			{
			}
		}

		private void InputBox_Load(object sender, EventArgs e)
		{
			this.pictureBox1.Image = PriceChecker.Properties.Resources.klawiaturayellow;
			if (this.NumericOnly)
			{
				try
				{
					// Switches the hardware keypad to digits only when a number is expected.
					new KeyPad().AlphaMode = false;
				}
				catch
				{
				}
			}
			this.textBox1.Focus();
			// The default text is selected so that the first key replaces it.
			this.textBox1.SelectAll();
		}

		private void pictureBox1_Click(object sender, EventArgs e)
		{
			// The picture toggles the on-screen keyboard, and focus returns to the text box so
			// input keeps going there.
			this.inputPanel1.Enabled = !this.inputPanel1.Enabled;
			this.textBox1.Focus();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			if (this.NumericOnly && this.SprawdzajPrzekroczenieStanu)
			{
				decimal ilosc;
				// Only a parsable amount above StanMag is refused. With StanMag 5, "5,5" parses to
				// 5.5 and is rejected. Empty or unparsable text still closes with OK.
				if (decimal.TryParse(this.textBox1.Text.Replace(',', '.'), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out ilosc) && ilosc > this.StanMag)
				{
					new PriceChecker.MessageBoxEx().Show("Podana ilość przekracza stan magazynowy: " + this.StanMag.ToString("0.##"), "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return;
				}
			}
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		private void InputBox_Closing(object sender, CancelEventArgs e)
		{
			try
			{
				if (this.AlphaMode != null)
				{
					new KeyPad().AlphaMode = this.AlphaMode.Value;
				}
				// Hides the on-screen keyboard so it does not stay open over the next window.
				this.inputPanel1.Enabled = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Escape cancels and Enter confirms. With NumericOnly only digits, one '.' and, with
		/// ZeZnakiem, a '-' in front get through.
		/// </summary>
		private void KeyPressed(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\u001b')
			{
				this.button1_Click(null, null);
				e.Handled = true;
				return;
			}
			if (e.KeyChar == '\r')
			{
				this.button2_Click(null, null);
				e.Handled = true;
				return;
			}
			// Without NumericOnly every key passes. Control keys such as Backspace always pass.
			if (!this.NumericOnly || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
			{
				return;
			}
			// A '.' is let through only while the text has none. A ',' is refused in numeric mode.
			if (e.KeyChar == '.' && this.textBox1.Text.IndexOf('.') < 0)
			{
				return;
			}
			// A '-' is let through only at caret position 0 and only once.
			if (e.KeyChar == '-' && this.ZeZnakiem && this.textBox1.SelectionStart == 0 && this.textBox1.Text.IndexOf('-') < 0)
			{
				return;
			}
			e.Handled = true;
		}
	}
}
