/*
 * A modal input dialog that shows a prompt with a price field and a quantity field. It confirms
 * with OK or Enter and cancels with Anuluj or Escape, and callers read DialogResult and the public
 * text boxes after it closes. The picture toggles the on-screen input panel. When NumericOnly is
 * set, key filtering keeps both fields to digits, control keys and a single dot. The parameterless
 * constructor saves the keypad's alpha mode, and closing the form restores it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Symbol.Keyboard;

namespace PriviLor.Okna
{
	public class InputBox2 : Form
	{
		private IContainer components;

		private Button aNULUJ;

		private Button button2;

		private PictureBox pictureBox1;

		public Label label1;

		public TextBox textBox1;

		private InputPanel inputPanel1;

		public TextBox textBox2;

		public Label label2;

		public Label label3;

		public bool NumericOnly;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.aNULUJ = new Button();
			this.button2 = new Button();
			this.pictureBox1 = new PictureBox();
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.inputPanel1 = new InputPanel();
			this.textBox2 = new TextBox();
			this.label2 = new Label();
			this.label3 = new Label();
			base.SuspendLayout();
			this.aNULUJ.BackColor = Color.White;
			this.aNULUJ.Location = new Point(17, 238);
			this.aNULUJ.Name = "aNULUJ";
			this.aNULUJ.Size = new Size(72, 41);
			this.aNULUJ.TabIndex = 3;
			this.aNULUJ.Text = "Anuluj";
			this.aNULUJ.Click += new EventHandler(this.button1_Click);
			this.aNULUJ.KeyPress += new KeyPressEventHandler(this.KeyPressed);
			this.button2.BackColor = Color.White;
			this.button2.Location = new Point(152, 238);
			this.button2.Name = "button2";
			this.button2.Size = new Size(72, 41);
			this.button2.TabIndex = 2;
			this.button2.Text = "OK";
			this.button2.Click += new EventHandler(this.button2_Click);
			this.button2.KeyPress += new KeyPressEventHandler(this.KeyPressed);
			this.pictureBox1.Location = new Point(96, 247);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(48, 32);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
			this.label1.Location = new Point(5, 14);
			this.label1.Name = "label1";
			this.label1.Size = new Size(229, 85);
			this.label1.Text = "prompt";
			this.label1.TextAlign = ContentAlignment.TopCenter;
			this.textBox1.Font = new Font("Tahoma", 12f, FontStyle.Bold);
			this.textBox1.Location = new Point(108, 111);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(116, 26);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "textBox1";
			this.textBox1.KeyPress += new KeyPressEventHandler(this.KeyPressed);
			this.textBox2.Font = new Font("Tahoma", 12f, FontStyle.Bold);
			this.textBox2.Location = new Point(108, 167);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new Size(116, 26);
			this.textBox2.TabIndex = 1;
			this.textBox2.Text = "textBox2";
			this.textBox2.KeyPress += new KeyPressEventHandler(this.textBox2_KeyPress);
			this.label2.Location = new Point(6, 111);
			this.label2.Name = "label2";
			this.label2.Size = new Size(96, 46);
			this.label2.Text = "Cena:";
			this.label3.Location = new Point(6, 167);
			this.label3.Name = "label3";
			this.label3.Size = new Size(96, 46);
			this.label3.Text = "Ilość:";
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.AutoScroll = true;
			this.BackColor = Color.FromArgb(255, 255, 192);
			base.ClientSize = new Size(240, 320);
			base.ControlBox = false;
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.textBox2);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.aNULUJ);
			base.FormBorderStyle = FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "InputBox2";
			base.TopMost = true;
			base.WindowState = FormWindowState.Normal;
			base.Load += new EventHandler(this.UstalDlugosc_Load);
			base.Closing += new CancelEventHandler(this.UstalDlugosc_Closing);
			base.KeyPress += new KeyPressEventHandler(this.KeyPressed);
			base.ResumeLayout(false);
		}

		public InputBox2(string napis_info, string wartosc_domyslna, bool password)
		{
			this.InitializeComponent();
			this.textBox1.Text = (this.textBox2.Text = "");
			PriceChecker.okno.Full(this);
			// These lines replace the borderless, box-less settings from InitializeComponent, so
			// this variant shows a framed window with a control box.
			base.ControlBox = true;
			base.FormBorderStyle = FormBorderStyle.Fixed3D;
			base.WindowState = FormWindowState.Normal;
			this.label1.Text = napis_info;
			this.textBox1.Text = wartosc_domyslna;
			if (password)
			{
				this.textBox1.PasswordChar = '*';
			}
		}

		public InputBox2()
		{
			this.InitializeComponent();
			PriceChecker.okno.Full(this);
			this.textBox1.Text = (this.textBox2.Text = "");
			PriceChecker.okno.Full(this);
			PriceChecker.okno.CheckMC3000(this);
			try
			{
				// The mode is saved so Closing can put the keypad back. It stays null if reading
				// the keypad throws, and then Closing restores nothing.
				this.AlphaMode = new bool?(new KeyPad().AlphaMode);
			}
			catch
			{
			}
			if (this.NumericOnly)
			{
				try
				{
					((IDisposable)new KeyPad
					{
						AlphaMode = false
					}).Dispose();
				}
				catch
				{
				}
			}
			this.button2.Focus();
		}

		private void pictureBox1_Click(object sender, EventArgs e)
		{
			try
			{
				// Each click flips the panel. When it opens, focus and selection move to the first
				// field, so typing replaces its text.
				this.inputPanel1.Enabled = !this.inputPanel1.Enabled;
				if (this.inputPanel1.Enabled)
				{
					this.textBox1.Focus();
					this.textBox1.SelectAll();
				}
			}
			catch
			{
			}
		}

		private void UstalDlugosc_Load(object sender, EventArgs e)
		{
			this.pictureBox1.Image = PriceChecker.Properties.Resources.klawiaturayellow;
			this.textBox1.Focus();
			this.textBox1.SelectAll();
			Cursor.Current = Cursors.Default;
			Cursor.Hide();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// An empty first field shows a message and keeps the dialog open. Any other text
			// closes it with OK.
			if (this.textBox1.Text == "")
			{
				new PriceChecker.MessageBoxEx().Show("Podaj ilość COLI", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			try
			{
				int.Parse(this.textBox1.Text);
			}
			catch
			{
			}
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		private void UstalDlugosc_Closing(object sender, CancelEventArgs e)
		{
			try
			{
				// Only the parameterless constructor fills AlphaMode, so dialogs built with the
				// prompt constructor skip this restore.
				if (this.AlphaMode != null)
				{
					new KeyPad().AlphaMode = this.AlphaMode.Value;
				}
			}
			catch
			{
			}
			try
			{
				this.inputPanel1.Enabled = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// The buttons, the first field and the form all share this handler. Escape acts as Anuluj
		/// and Enter as OK, and both are checked before any numeric filtering.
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
			if (this.NumericOnly && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
			{
				e.Handled = true;
			}
			// This blocks a second dot in the sending box: with "12.5" already typed, a further
			// '.' is dropped.
			if (this.NumericOnly && e.KeyChar == '.' && sender is TextBox && (sender as TextBox).Text.IndexOf('.') > -1)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// This applies the same digit and single-dot filter as KeyPressed, but Enter and Escape
		/// get no special handling in this field.
		/// </summary>
		private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this.NumericOnly && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
			{
				e.Handled = true;
			}
			if (this.NumericOnly && e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
			{
				e.Handled = true;
			}
		}

		public string result = "";

		/// <summary>
		/// Null means no keypad mode was captured.
		/// </summary>
		private bool? AlphaMode = null;
	}
}
