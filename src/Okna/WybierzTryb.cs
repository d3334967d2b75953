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
                Przycisk(forma, wybor.Napis, y, wybor.Akcja);
                y += 60;
            }
            Przycisk(forma, "Anuluj", 250, delegate { });
            forma.BackColor = Color.White;
            forma.ClientSize = new Size(240, 320);
            forma.ResumeLayout(false);
            okno.Full(forma);
            okno.CheckMC3000(forma);
        }

        private static void Przycisk(Form forma, string napis, int y, Action akcja)
        {
            Button przycisk = new Button();
            przycisk.BackColor = Color.White;
            przycisk.Location = new Point(20, y);
            przycisk.Size = new Size(200, 50);
            przycisk.Text = napis;
            przycisk.Click += delegate
            {
                akcja();
                forma.Close();
            };
            forma.Controls.Add(przycisk);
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
