using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriceChecker.Okna
{
    /// <summary>
    /// The main menu: one button for each window of the program.
    /// </summary>
    public class MenuGlowne : Form
    {
        private int nastepnyY = 10;

        public MenuGlowne()
        {
            this.SuspendLayout();
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 320);
            this.AutoScroll = true;
            this.Name = "MenuGlowne";
            this.Text = Program.NazwaProgramu + (Program.Demo ? " (DEMO)" : "");
            DodajPrzycisk("Sprawdzanie cen", () => new PriceCheckWindow());
            DodajPrzycisk("Zamówienia", () => new ListaDokumentow());
            DodajPrzycisk("Dokumenty detaliczne", () => new ListaDokumentowDetal());
            DodajPrzycisk("Inwentaryzacja", () => new ListaInwentur(1));
            if (Parametry.StacjaPaliw)
                DodajPrzycisk("PZ stacji paliw", () => new ListaInwentur(2));
            DodajPrzycisk("Import", () => new ImportNowy());
            DodajPrzycisk("Eksport", () => new EksportNowy());
            DodajPrzycisk("Ustawienia", () => new Konfiguracja());
            DodajPrzycisk("Narzędzia", () => new Tools());
            this.ResumeLayout(false);
        }

        private void DodajPrzycisk(string napis, Func<Form> okno)
        {
            Przycisk.Dodaj(this, napis, new Rectangle(10, nastepnyY, 220, 30), delegate
            {
                using (Form f = okno())
                    f.ShowDialog();
            });
            nastepnyY += 34;
        }
    }
}
