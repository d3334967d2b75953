/*
 * Shows an item's MIN/MAX/OPT quantities, note and colour in editable fields. The OK handler
 * parses all three quantities, writes every value back into the item and saves it with
 * ZapiszDodatkowe. The item is changed only in that handler, so closing any other way leaves it as
 * it was. Colours are stored on the item as ARGB ints, and the Kolory and NazwyKolorow arrays pair
 * up by index.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using PriceChecker;

namespace PriviLor.Okna
{
	/// <summary>
	/// Edits an item's min/max/opt quantities, note and colour, saved with Item.ZapiszDodatkowe.
	/// </summary>
	public class InputBoxDodatkowe : Form
	{
		public ClassItem Item;
		private TextBox textBoxMin;
		private TextBox textBoxMax;
		private TextBox textBoxOpt;
		private TextBox textBoxOpis;
		private ComboBox comboBoxKolor;
		/// <summary>
		/// The same index selects a colour here and its name in NazwyKolorow, so both arrays need
		/// the same length and order.
		/// </summary>
		private static readonly Color[] Kolory = { Color.White, Color.LightGreen, Color.Yellow, Color.Orange, Color.Red, Color.LightSkyBlue, Color.Black };
		private static readonly string[] NazwyKolorow = { "biały", "zielony", "żółty", "pomarańczowy", "czerwony", "niebieski", "czarny" };

		public InputBoxDodatkowe(ClassItem item)
		{
			Item = item;
			this.SuspendLayout();
			Label labelNazwa = new Label();
			labelNazwa.Location = new Point(5, 5);
			labelNazwa.Size = new Size(230, 36);
			// Removes every character 128 from the name before showing it.
			labelNazwa.Text = item.Nazwa.Replace(((char)128).ToString(), "");
			this.Controls.Add(labelNazwa);
			this.textBoxMin = Pole("Ilość MIN:", item.IloscMin.ToString("0.##", CultureInfo.InvariantCulture), 45);
			this.textBoxMax = Pole("Ilość MAX:", item.IloscMax.ToString("0.##", CultureInfo.InvariantCulture), 75);
			this.textBoxOpt = Pole("Ilość OPT:", item.IloscOpt.ToString("0.##", CultureInfo.InvariantCulture), 105);
			this.textBoxOpis = Pole("Opis:", item.IlosciOpis, 135);
			Label labelKolor = new Label();
			labelKolor.Location = new Point(5, 168);
			labelKolor.Size = new Size(80, 22);
			labelKolor.Text = "Kolor:";
			this.comboBoxKolor = new ComboBox();
			this.comboBoxKolor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxKolor.Location = new Point(90, 165);
			this.comboBoxKolor.Size = new Size(145, 22);
			this.comboBoxKolor.Items.AddRange(NazwyKolorow);
			// A stored colour that is not in Kolory gives index -1, which Math.Max turns into 0
			// (white). Pressing OK then saves white.
			this.comboBoxKolor.SelectedIndex = Math.Max(0, Array.FindIndex(Kolory, k => k.ToArgb() == item.Kolor));
			this.Controls.Add(labelKolor);
			this.Controls.Add(this.comboBoxKolor);
			PriceChecker.Okna.Przycisk.AnulujOk(this, this.buttonOK_Click);
			this.BackColor = Color.FromArgb(255, 255, 192);
			this.ClientSize = new Size(240, 320);
			this.Name = "InputBoxDodatkowe";
			this.ResumeLayout(false);
			PriceChecker.okno.Full(this);
			PriceChecker.okno.CheckMC3000(this);
		}

		/// <summary>
		/// Puts a label at x 5 and a text box at x 90 on row y, with the label 3 px lower so the
		/// texts line up. It returns the box.
		/// </summary>
		private TextBox Pole(string napis, string wartosc, int y)
		{
			Label label = new Label();
			label.Location = new Point(5, y + 3);
			label.Size = new Size(80, 22);
			label.Text = napis;
			TextBox pole = new TextBox();
			pole.Location = new Point(90, y);
			pole.Size = new Size(145, 22);
			pole.Text = wartosc;
			this.Controls.Add(label);
			this.Controls.Add(pole);
			return pole;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			decimal min, max, opt;
			// All three quantities must parse before anything is written, so a bad value leaves
			// the item untouched.
			if (!Liczba(textBoxMin, out min) || !Liczba(textBoxMax, out max) || !Liczba(textBoxOpt, out opt))
			{
				new MessageBoxEx().Show("Podaj ilości liczbami");
				return;
			}
			Item.IloscMin = min;
			Item.IloscMax = max;
			Item.IloscOpt = opt;
			Item.IlosciOpis = textBoxOpis.Text;
			// The DropDownList style and the index set in the constructor keep SelectedIndex a
			// valid Kolory index.
			Item.Kolor = Kolory[comboBoxKolor.SelectedIndex].ToArgb();
			Item.ZapiszDodatkowe();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private static bool Liczba(TextBox pole, out decimal wartosc)
		{
			// A comma is read as the decimal sign, so "1,5" gives 1.5. An empty field counts as
			// valid and gives 0.
			string tekst = pole.Text.Trim().Replace(',', '.');
			if (tekst == "")
			{
				wartosc = 0;
				return true;
			}
			return decimal.TryParse(tekst, NumberStyles.Number, CultureInfo.InvariantCulture, out wartosc);
		}
	}
}
