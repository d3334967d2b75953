using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    /// <summary>
    /// Asks how to transfer this time. tryb stays Pytaj when the user backs out.
    /// </summary>
    public class WybierzTryb : Form
    {
        public enumTrybTransmisji tryb = enumTrybTransmisji.Pytaj;

        public WybierzTryb()
        {
            WybierzTryb.Zbuduj(this, "Wybierz tryb transmisji",
                new WyborPrzycisku("ActiveSync, WMDC", delegate { tryb = enumTrybTransmisji.ActiveSync; }),
                new WyborPrzycisku("PENDRIVE", delegate { tryb = enumTrybTransmisji.Pendrive; }),
                new WyborPrzycisku("PENDRIVE (2)", delegate { tryb = enumTrybTransmisji.Pendrive2; }));
        }

        /// <summary>
        /// Lays out a choice window: its title, one button per choice and Anuluj; a button runs
        /// its choice and closes the window.
        /// </summary>
        internal static void Zbuduj(Form forma, string tytul, params WyborPrzycisku[] wybory)
        {
            forma.SuspendLayout();
            Label label1 = new Label();
            label1.Location = new Point(10, 10);
            label1.Size = new Size(220, 30);
            label1.Text = tytul;
            label1.TextAlign = ContentAlignment.TopCenter;
            forma.Controls.Add(label1);
            int y = 50;
            foreach (WyborPrzycisku wybor in wybory)
            {
                Action akcja = wybor.Akcja;
                Przycisk.Dodaj(forma, wybor.Napis, new Rectangle(20, y, 200, 50), delegate { akcja(); forma.Close(); });
                y += 60;
            }
            Przycisk.Dodaj(forma, "Anuluj", new Rectangle(20, 250, 200, 50), delegate { forma.Close(); });
            forma.BackColor = Color.White;
            forma.ClientSize = new Size(240, 320);
            forma.ResumeLayout(false);
            okno.Full(forma);
            okno.CheckMC3000(forma);
        }
    }

    internal class WyborPrzycisku
    {
        public readonly string Napis;
        public readonly Action Akcja;

        public WyborPrzycisku(string napis, Action akcja)
        {
            Napis = napis;
            Akcja = akcja;
        }
    }
}
