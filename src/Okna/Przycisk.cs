using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    /// <summary>
    /// The white buttons the dialogs added to the program are built of.
    /// </summary>
    internal static class Przycisk
    {
        internal static Button Dodaj(Control rodzic, string napis, Rectangle miejsce, EventHandler akcja)
        {
            Button przycisk = new Button();
            przycisk.BackColor = Color.White;
            przycisk.Bounds = miejsce;
            przycisk.Text = napis;
            przycisk.Click += akcja;
            rodzic.Controls.Add(przycisk);
            return przycisk;
        }

        /// <summary>
        /// Anuluj and OK along the bottom of a 240x320 dialog; Anuluj closes it cancelled.
        /// </summary>
        internal static void AnulujOk(Form okno, EventHandler ok)
        {
            Dodaj(okno, "Anuluj", new Rectangle(5, 260, 100, 40), delegate { okno.DialogResult = DialogResult.Cancel; okno.Close(); });
            Dodaj(okno, "OK", new Rectangle(135, 260, 100, 40), ok);
        }
    }
}
