/*
 * Holds one item's barcode, name, unit, stock, purchase and sale prices and VAT rate. It also
 * computes a margin from those prices. Jm, Vat, Nazwa and Ean are aliases over the public fields.
 */
namespace PriceChecker
{
    public class ClassItemStacjaPaliw
    {
        public string Barcode;
        public string Unit;
        public decimal CenaSprzedazy;
        public decimal CenaZakupu;
        public decimal Stan;
        public int VatRate;
        public int Id;
        public bool Found;
        public string Name;
        public string Ean { get { return Barcode; } set { Barcode = value; } }
        public string Nazwa { get { return Name; } set { Name = value; } }
        public int Vat { get { return VatRate; } set { VatRate = value; } }
        public string Jm { get { return Unit; } set { Unit = value; } }

        public ClassItemStacjaPaliw() { Init(); }

        private void Init()
        {
            Barcode = Unit = "";
            Found = false;
            Stan = CenaSprzedazy = CenaZakupu = 0;
            VatRate = 0;
            Id = 0;
            Name = "";
        }

        /// <summary>
        /// Strips VAT from the sale price, subtracts the purchase price, and divides by the
        /// VAT-inclusive sale price, as a percentage. With CenaSprzedazy 123, VatRate 23 and
        /// CenaZakupu 80, this gives 123 / 1.23 = 100, then 100 - 80 = 20, then 20 / 123 * 100 ≈
        /// 16.26. A sale price of 0 throws DivideByZeroException, and the outer catch returns 0.
        /// </summary>
        public decimal MarzaDynamiczna
        {
            get
            {
                try
                {
                    decimal zakup = 0;
                    decimal sprzedaz = 0;

                    try
                    { zakup = this.CenaZakupu; }
                    catch { }

                    try
                    { sprzedaz = this.CenaSprzedazy; }
                    catch { }
                    //marża to zysk podzielony o przychód
                    return (100 * ((((sprzedaz) / ((decimal)(100 + VatRate) / 100)) - (zakup)) / (sprzedaz)));
                }
                catch { return 0; }
            }

        }
    }
    
}
