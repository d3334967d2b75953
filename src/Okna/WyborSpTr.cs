using System.Windows.Forms;

namespace PriceChecker.Okna
{
    /// <summary>
    /// Picks the file format of a fuel-station document: Wybor 1 XML, 2 TXT, 0 cancelled.
    /// </summary>
    public class WyborSpTr : Form
    {
        public int Wybor = 0;

        public WyborSpTr()
        {
            WybierzTryb.Zbuduj(this, "Format pliku dokumentu",
                new WyborPrzycisku("XML", delegate { Wybor = 1; }),
                new WyborPrzycisku("TXT", delegate { Wybor = 2; }));
        }
    }
}
