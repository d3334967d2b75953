/*
 * Builds the main menu in code. Its buttons are rebuilt only when Program.StacjaPaliw differs from
 * the value last used, since that setting adds or removes the PZ button. Each button opens its
 * window modally and disposes it. It then calls Zbuduj again, so changes made in that window show
 * up.
 */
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
        private int nastepnyY;
        /// <summary>
        /// Nullable so the first Zbuduj always builds: null never equals a bool.
        /// </summary>
        private bool? stacja;

        public MenuGlowne()
        {
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 320);
            this.AutoScroll = true;
            this.Name = "MenuGlowne";
            Zbuduj();
        }

        /// <summary>
        /// Shows the licence state in the title, and lays the buttons out again when a window
        /// (Settings) changed the fuel-station setting.
        /// </summary>
        private void Zbuduj()
        {
            // The title is refreshed on every call, even when the buttons are kept.
            this.Text = Program.NazwaProgramu + (Program.Demo ? " (DEMO)" : "");
            if (stacja == Program.StacjaPaliw)
                return;
            stacja = Program.StacjaPaliw;
            this.SuspendLayout();
            // Clearing and restarting at y 10 stops a second set of buttons stacking below the
            // first.
            this.Controls.Clear();
            nastepnyY = 10;
            DodajPrzycisk("Sprawdzanie cen", () => new PriceCheckWindow());
            DodajPrzycisk("Zamówienia", () => new ListaDokumentow());
            DodajPrzycisk("Dokumenty detaliczne", () => new ListaDokumentowDetal());
            DodajPrzycisk("Inwentaryzacja", () => new ListaInwentur(1));
            if (Program.StacjaPaliw)
                DodajPrzycisk("PZ stacji paliw", () => new ListaInwentur(2));
            DodajPrzycisk("Import", () => new ImportNowy());
            DodajPrzycisk("Eksport", () => new EksportNowy());
            DodajPrzycisk("Ustawienia", () => new Konfiguracja());
            DodajPrzycisk("Narzędzia", () => new Tools());
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Takes a factory rather than a form, so each click gets a fresh window that can be
        /// disposed.
        /// </summary>
        private void DodajPrzycisk(string napis, Func<Form> okno)
        {
            Przycisk.Dodaj(this, napis, new Rectangle(10, nastepnyY, 220, 30), delegate
            {
                using (Form f = okno())
                    f.ShowDialog();
                Zbuduj();
            });
            // A 30-pixel button plus a 4-pixel gap. Nine buttons end at y 312, inside the
            // 320-pixel client area.
            nastepnyY += 34;
        }
    }
}
