/*
 * A plain record for one item's history entry: barcode, name, counts, description, start and end
 * dates, promo flag, and document, order, price and supplier data. Data is stored either in
 * private fields behind properties or in public fields. The alias properties read and write the
 * same storage as the newer members, so a value set under one name can be read under the other.
 */
using System;

namespace PriceChecker
{
    public class ClassItemHistoria
    {
        /// <summary>
        /// Backs both PieceCount and Ilesztuk, so either property changes the same value.
        /// </summary>
        private decimal ilesztuk;
        private string eAN;
        private string nazwa;
        private int ilecoli;
        private int ilewcoli;
        private string opis;
        private DateTime dataStart;
        private DateTime dataEnd;
        private bool promocyjne;

        public string OpisDok;
        public bool Zakonczone;
        public float Order;
        public bool WymuszoneZrealizowane;
        public string ItemCode;
        public decimal NetPrice;
        public decimal GrossPrice;
        public int DeliveryDays;
        public string infod;
        public string Nomenclature;
        public string dostawca;
        public string ActiveStatus;
        public int VatRate;
        // Names the older code uses for the members below.
        public string EAN { get { return Barcode; } set { Barcode = value; } }
        public string Nazwa { get { return Name; } set { Name = value; } }
        public string ITM8 { get { return ItemCode; } set { ItemCode = value; } }
        public decimal Ilesztuk { get { return PieceCount; } set { PieceCount = value; } }
        public decimal cn { get { return NetPrice; } set { NetPrice = value; } }
        public decimal cb { get { return GrossPrice; } set { GrossPrice = value; } }
        public int dvl { get { return DeliveryDays; } set { DeliveryDays = value; } }

        /// <summary>
        /// Init runs before any caller sees the object, so no string member starts as null.
        /// </summary>
        public ClassItemHistoria() { Init(); }
        private void Init()
        {
            // The chained assignment gives eAN, nazwa and opis the same empty string value.
            eAN = nazwa = opis = "";
            ilecoli = ilewcoli = 0;
            ilesztuk = 0;
            // DataStart and DataEnd read as DateTime.MinValue until they are assigned.
            dataStart = dataEnd = DateTime.MinValue;
            promocyjne = false;

            // Public fields are reset here as well as the private ones, so a new object has false
            // flags, zero numbers and empty strings throughout.
            Zakonczone = false;
            Order = 0;
            OpisDok = "";
            WymuszoneZrealizowane = false;
            ItemCode = "";
            NetPrice = GrossPrice = 0;
            DeliveryDays = 0;
            infod = "";
            Nomenclature = dostawca = ActiveStatus = "";
            VatRate = 0;
        }

        public bool Promocyjne
        {
            set{ promocyjne = value;}
            get { return promocyjne; }
        }

        public string Barcode
        {
            set { eAN = value; }
            get { return eAN; }
        }
        
        public string Name
        {
            set { nazwa = value; }
            get { return nazwa; }
        }

        public decimal PieceCount
        {
            set { ilesztuk = value; }
            get { return ilesztuk; }
        }

        public int Ilecoli
        {
            set { ilecoli = value; }
            get { return ilecoli; }
        }

        public int Ilewcoli
        {
            set { ilewcoli = value; }
            get { return ilewcoli; }
        }

        public string Opis
        {
            set { opis = value; }
            get { return opis; }
        }

        public DateTime DataStart
        {
            set { dataStart = value; }
            get{ return dataStart;}
        }

        public DateTime DataEnd
        {
            set { dataEnd = value; }
            get { return dataEnd; }
        }
        

    }
    
}
