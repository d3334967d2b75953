/*
 * Holds one promotion record: a barcode, an item code, the stara and promocyjna prices and a date
 * range. ean and itm8 read and write the same fields as Barcode and ItemCode.
 */
using System;

namespace PriceChecker
{
    public class ClassItemPromo
    {
        public string Barcode;
        public string ItemCode;
        public string ean { get { return Barcode; } set { Barcode = value; } }
        public string itm8 { get { return ItemCode; } set { ItemCode = value; } }
        public decimal stara;
        public decimal promocyjna;

        public DateTime data_start;

        public DateTime data_end;

        public bool IsPromo;

        public ClassItemPromo() { Init(); }

        private void Init()
        {
            IsPromo = false;

            Barcode = "";

            ItemCode = "";

            stara = promocyjna = 0;

            // Both dates start at midnight on 1 January 2000, not DateTime.MinValue.
            data_start = data_end = DateTime.Parse("2000-01-01");
        }
        
    }
}
