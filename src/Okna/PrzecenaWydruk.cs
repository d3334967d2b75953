/*
 * Shows an item's name, current price and reason. The user sets the new price, sticker count,
 * expiry date and two flags, then picks an action. Etykieta and Naklejka parse the price through
 * NowaCena, build printer commands with Common and send them to the Bluetooth printer set in
 * Parametry; Naklejka uses the sticker command path. Do listy passes the same values to
 * Common.NaklejkiDodaj instead of printing. Each of these actions closes the form once done, and a
 * price that fails to parse keeps it open.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    /// <summary>
    /// Prints a markdown label or sticker for an item from the przecena template, or keeps it in
    /// the sticker list (naklejki.txt) for later.
    /// </summary>
    public class PrzecenaWydruk : Form
    {
        private readonly ClassItem item;
        private readonly string przyczyna;
        private readonly decimal staraCena;
        private readonly string typ;
        private TextBox textBoxCena;
        private NumericUpDown numericUpDownIle;
        private DateTimePicker dateTimePickerWaznosc;
        private CheckBox checkBoxBezPrzeceny;
        private CheckBox checkBoxBezCeny;

        public PrzecenaWydruk(ClassItem item, string przyczyna, int ile, decimal nowaCena, decimal staraCena, DateTime dataWaznosci, string typ)
        {
            this.item = item;
            this.przyczyna = przyczyna;
            this.staraCena = staraCena;
            this.typ = typ;
            this.SuspendLayout();
            Label labelInfo = new Label();
            labelInfo.Location = new Point(5, 5);
            labelInfo.Size = new Size(230, 48);
            // Strips U+0080 from the name and shows the old price with two decimals, so 4.5
            // appears as 4.50.
            labelInfo.Text = item.Nazwa.Replace('\u0080'.ToString(), "") + "\nCena: " + staraCena.ToString("0.00") + "  " + przyczyna;
            Label labelCena = new Label();
            labelCena.Location = new Point(5, 60);
            labelCena.Size = new Size(100, 22);
            labelCena.Text = "Nowa cena:";
            this.textBoxCena = new TextBox();
            this.textBoxCena.Location = new Point(110, 56);
            this.textBoxCena.Size = new Size(125, 22);
            // Written with the invariant culture to match the parse in NowaCena: 12.5 appears as
            // 12.50.
            this.textBoxCena.Text = nowaCena.ToString("0.00", CultureInfo.InvariantCulture);
            Label labelIle = new Label();
            labelIle.Location = new Point(5, 92);
            labelIle.Size = new Size(100, 22);
            labelIle.Text = "Ilość naklejek:";
            this.numericUpDownIle = new NumericUpDown();
            this.numericUpDownIle.Location = new Point(110, 88);
            this.numericUpDownIle.Size = new Size(125, 22);
            this.numericUpDownIle.Minimum = 1;
            this.numericUpDownIle.Maximum = 999;
            // Clamped into the control's 1..999 range, since setting Value outside Minimum and
            // Maximum throws. For example, 0 becomes 1 and 1500 becomes 999.
            this.numericUpDownIle.Value = Math.Max(1, Math.Min(999, ile));
            this.dateTimePickerWaznosc = new DateTimePicker();
            this.dateTimePickerWaznosc.Format = DateTimePickerFormat.Short;
            this.dateTimePickerWaznosc.Location = new Point(5, 120);
            this.dateTimePickerWaznosc.Size = new Size(230, 22);
            this.dateTimePickerWaznosc.Value = dataWaznosci;
            this.checkBoxBezPrzeceny = new CheckBox();
            this.checkBoxBezPrzeceny.Location = new Point(5, 150);
            this.checkBoxBezPrzeceny.Size = new Size(230, 20);
            this.checkBoxBezPrzeceny.Text = "Bez przeceny";
            // A zero new price starts with Bez przeceny ticked; the user can still change it.
            this.checkBoxBezPrzeceny.Checked = nowaCena == 0;
            this.checkBoxBezCeny = new CheckBox();
            this.checkBoxBezCeny.Location = new Point(5, 172);
            this.checkBoxBezCeny.Size = new Size(230, 20);
            this.checkBoxBezCeny.Text = "Bez ceny";
            this.Controls.AddRange(new Control[] { labelInfo, labelCena, this.textBoxCena, labelIle, this.numericUpDownIle, this.dateTimePickerWaznosc, this.checkBoxBezPrzeceny, this.checkBoxBezCeny });
            Przycisk.Dodaj(this, "Etykieta", new Rectangle(5, 205, 110, 45), delegate { Drukuj(false); });
            Przycisk.Dodaj(this, "Naklejka", new Rectangle(125, 205, 110, 45), delegate { Drukuj(true); });
            Przycisk.Dodaj(this, "Do listy", new Rectangle(5, 260, 110, 45), delegate { DoListy(); });
            Przycisk.Dodaj(this, "Anuluj", new Rectangle(125, 260, 110, 45), delegate { this.Close(); });
            this.BackColor = Color.FromArgb(255, 255, 192);
            this.ClientSize = new Size(240, 320);
            this.Name = "PrzecenaWydruk";
            this.ResumeLayout(false);
            okno.Full(this);
            okno.CheckMC3000(this);
        }

        private bool NowaCena(out decimal cena)
        {
            // Commas become dots first, so both 3,99 and 3.99 parse as 3.99 whatever the device
            // culture.
            if (decimal.TryParse(textBoxCena.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out cena))
                return true;
            new MessageBoxEx().Show("Podaj nową cenę liczbą");
            return false;
        }

        private void Drukuj(bool naklejka)
        {
            decimal cena;
            if (!NowaCena(out cena))
                return;
            Common common = new Common();
            // The picker holds whole numbers from 1 to 999, so the cast loses nothing.
            int ile = (int)numericUpDownIle.Value;
            if (naklejka)
                common.PrintAnyCommandNaklejki(common.PrintPrzecenaNaklejka(staraCena, cena, item, ile, przyczyna, dateTimePickerWaznosc.Value, typ, item.EAN, checkBoxBezPrzeceny.Checked, checkBoxBezCeny.Checked), Parametry.BTPrinterName, Parametry.BTPrinterPort, Parametry.BTPrinterBaudrate);
            else
                common.PrintAnyCommand(common.PrintPrzecena(staraCena, cena, item, ile, przyczyna, dateTimePickerWaznosc.Value, typ, item.EAN, checkBoxBezPrzeceny.Checked, checkBoxBezCeny.Checked), Parametry.BTPrinterName, Parametry.BTPrinterPort, Parametry.BTPrinterBaudrate);
            // Reached once the print call returns.
            this.Close();
        }

        private void DoListy()
        {
            decimal cena;
            if (!NowaCena(out cena))
                return;
            // The same arguments as the print calls, stored to be printed later.
            new Common().NaklejkiDodaj(staraCena, cena, item, (int)numericUpDownIle.Value, przyczyna, dateTimePickerWaznosc.Value, typ, item.EAN, checkBoxBezPrzeceny.Checked, checkBoxBezCeny.Checked);
            this.Close();
        }
    }
}
