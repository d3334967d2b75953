/*
 * Asks for a markdown's new price and quantity, an optional expiry date and whether to print a
 * sticker. The caller reads NowaCena, NowaIlosc, textBox1, the two check boxes and dateTimePicker2
 * after OK. Both text fields share one KeyPressed handler, so Enter and Escape work the same in
 * each. The quantity starts at the item's stock, and the sticker box starts from
 * Parametry.BTPrinterUse.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using PriceChecker;

namespace PriviLor.Okna
{
	/// <summary>
	/// Asks for a markdown: new price (textBox1, NowaCena), quantity (NowaIlosc), an optional
	/// expiry date and whether to print a sticker.
	/// </summary>
	public class InputBoxPrzeceny : Form
	{
		public Label labelInfo;
		public TextBox textBox1;
		public CheckBox checkBoxNaklejka;
		public CheckBox checkBoxDataWaznosci;
		public DateTimePicker dateTimePicker2;
		public decimal NowaCena;
		public decimal NowaIlosc;
		private TextBox textBoxIlosc;
		private readonly bool zeZnakiem;

		public InputBoxPrzeceny(string napis_info, string wartosc_domyslna, bool zeZnakiem, ClassItem item)
		{
			this.zeZnakiem = zeZnakiem;
			this.SuspendLayout();
			this.labelInfo = new Label();
			this.labelInfo.Location = new Point(5, 5);
			this.labelInfo.Size = new Size(230, 48);
			Label label1 = new Label();
			label1.Location = new Point(5, 60);
			label1.Size = new Size(100, 22);
			label1.Text = napis_info;
			this.textBox1 = new TextBox();
			this.textBox1.Font = new Font("Tahoma", 12f, FontStyle.Bold);
			this.textBox1.Location = new Point(110, 56);
			this.textBox1.Size = new Size(125, 26);
			this.textBox1.Text = wartosc_domyslna;
			this.textBox1.KeyPress += new KeyPressEventHandler(this.KeyPressed);
			Label label2 = new Label();
			label2.Location = new Point(5, 96);
			label2.Size = new Size(100, 22);
			label2.Text = "Ilość:";
			this.textBoxIlosc = new TextBox();
			this.textBoxIlosc.Font = new Font("Tahoma", 12f, FontStyle.Bold);
			this.textBoxIlosc.Location = new Point(110, 92);
			this.textBoxIlosc.Size = new Size(125, 26);
			// Stock of 0 or below shows "1". Stock 12.50 shows "12.5".
			this.textBoxIlosc.Text = item.StanMag > 0 ? item.StanMag.ToString("0.##", CultureInfo.InvariantCulture) : "1";
			this.textBoxIlosc.KeyPress += new KeyPressEventHandler(this.KeyPressed);
			this.checkBoxDataWaznosci = new CheckBox();
			this.checkBoxDataWaznosci.Location = new Point(5, 130);
			this.checkBoxDataWaznosci.Size = new Size(230, 20);
			this.checkBoxDataWaznosci.Text = "Data ważności:";
			this.dateTimePicker2 = new DateTimePicker();
			this.dateTimePicker2.Format = DateTimePickerFormat.Short;
			this.dateTimePicker2.Location = new Point(5, 152);
			this.dateTimePicker2.Size = new Size(230, 22);
			this.checkBoxNaklejka = new CheckBox();
			this.checkBoxNaklejka.Location = new Point(5, 184);
			this.checkBoxNaklejka.Size = new Size(230, 20);
			this.checkBoxNaklejka.Text = "Drukuj naklejkę";
			// A sticker is offered by default only when the Bluetooth printer is enabled in the
			// settings.
			this.checkBoxNaklejka.Checked = Parametry.BTPrinterUse;
			this.Controls.AddRange(new Control[] { this.labelInfo, label1, this.textBox1, label2, this.textBoxIlosc, this.checkBoxDataWaznosci, this.dateTimePicker2, this.checkBoxNaklejka });
			PriceChecker.Okna.Przycisk.AnulujOk(this, this.buttonOK_Click);
			this.BackColor = Color.FromArgb(255, 255, 192);
			this.ClientSize = new Size(240, 320);
			this.Name = "InputBoxPrzeceny";
			this.ResumeLayout(false);
			PriceChecker.okno.Full(this);
			PriceChecker.okno.CheckMC3000(this);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// An empty price closes with OK and the caller then drops the markdown.
			if (textBox1.Text != "")
			{
				// Both fields must parse, otherwise a message appears and the window stays open.
				// With an empty price, NowaCena and NowaIlosc keep their earlier values.
				if (!decimal.TryParse(textBox1.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out NowaCena)
					|| !decimal.TryParse(textBoxIlosc.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out NowaIlosc))
				{
					new MessageBoxEx().Show("Podaj cenę i ilość liczbami");
					return;
				}
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Digits, one '.' and, when zeZnakiem, a leading '-'; Enter confirms, Escape cancels.
		/// </summary>
		private void KeyPressed(object sender, KeyPressEventArgs e)
		{
			// The handler is attached only to the two text boxes, so this cast always gets a
			// TextBox.
			TextBox pole = (TextBox)sender;
			if (e.KeyChar == '\r') { buttonOK_Click(null, null); e.Handled = true; return; }
			if (e.KeyChar == '\u001b') { this.DialogResult = DialogResult.Cancel; this.Close(); e.Handled = true; return; }
			if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)) return;
			// Either '.' or ',' is accepted as the one separator, and the comma is turned into '.'
			// before parsing, so "3,49" gives 3.49.
			if ((e.KeyChar == '.' || e.KeyChar == ',') && pole.Text.IndexOfAny(new[] { '.', ',' }) < 0) return;
			// A '-' is let through only when the constructor allowed signs, at the start, and
			// once.
			if (e.KeyChar == '-' && zeZnakiem && pole.SelectionStart == 0 && pole.Text.IndexOf('-') < 0) return;
			e.Handled = true;
		}
	}
}
