/*
 * Reuses the NowyDokument form for stock counts. Its Load handler is added after the base one, so
 * it hides the order-type buttons after the base has set them. Zapisz always creates a new
 * ClassDokumentInw of the standard type.
 */
using System;

namespace PriceChecker.Okna
{
    /// <summary>
    /// Creates a stock-count document, or with trybStacji a fuel-station PZ document.
    /// </summary>
    public class NowyDokumentInw : NowyDokument
    {
        /// <summary>
        /// Hides the base dok: the created document is reachable only through a NowyDokumentInw
        /// reference.
        /// </summary>
        public new ClassDokumentInw dok;
        private readonly bool trybStacji;

        public NowyDokumentInw(bool trybStacji)
        {
            this.trybStacji = trybStacji;
            this.dok = new ClassDokumentInw(trybStacji);
            this.label4.Text = "NOWA INWENTURA";
            this.Load += delegate { this.radioButtonStandardowe.Visible = this.radioButtonPromocyjne.Visible = false; };
        }

        protected override void Zapisz(DateTime poczatek, DateTime koniec)
        {
            // TrybEdycji and Detaliczny are not consulted here, so every OK creates a new
            // document.
            dok = new Common().UtworzDokumentInw(poczatek, koniec, enumTypZamowienia.StandardoweZamowienie, this.textBoxOpis.Text, 0, trybStacji);
        }
    }
}
