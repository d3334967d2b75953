/*
 * Models one product record (codes, name, prices, stock, rotation, packaging) and looks up further
 * facts about it in SQLite. Callers or the Init defaults fill the plain fields. Many properties
 * and methods then query Program.SqlConnTowary or Program.SqlConnZamowienia on every call, keyed
 * by EAN, ITM8 or both, so those codes should be set first. Several lookups strip leading zeros
 * from a numeric EAN, while the ean-or-itm8 lookups pass the stored text unchanged. Many errors
 * are caught and become 0, "" or false, so a missing row and a failed query look alike.
 * UzupelnijDodatkowe and ZapiszDodatkowe read and write the same dodatkowe row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Windows.Forms;

namespace PriceChecker
{
    public class ClassItem
    {
        string eAN;
        string eAN2;
        string nazwa;
        string cOLI;
        string marka;
        string iTM8;
        /// <summary>
        /// Kept separate from EAN. IloscZEAN decodes a quantity from this value only. Init sets it
        /// to empty, so that property returns 0 until a caller stores a 13-character code here.
        /// </summary>
        public string eanOrg;
        /// <summary>
        /// Back StanMag, Stan2 and Roznica. StanNowe combines stanMag and roznica, and FaceInfo and
        /// Zapas read stanMag directly.
        /// </summary>
        decimal stanMag;
        decimal stan2;
        decimal roznica;
        public int Priorytet;
        public decimal cenaSprzedazy;
        public decimal cenaZakupu;
        public decimal rotacja;
        public decimal rotacjasiec;
        public int DeliveryLeadDays;
        /// <summary>
        /// Zarzad gives a label only for 2 and 3. Init's 0 and every other value show as empty.
        /// </summary>
        public int _zarzad;
        bool found;
        public string Alert;
        public decimal IloscMin;
        public decimal IloscMax;
        public decimal IloscOpt;
        public string IlosciOpis;
        /// <summary>
        /// Colour packed as an ARGB int (Color.ToArgb). This is the form written to and read from
        /// the kolor column of dodatkowe.
        /// </summary>
        public int Kolor;
        /// <summary>
        /// Set by MaxCOLI_Search and MaxCOLI_SearchITM8 to the largest COLI among the matching
        /// towary rows, or to 0 when none match.
        /// </summary>
        public decimal ItemMaxColi;
        public string DetencjaTyp;
        /// <summary>
        /// DetencjaTyp and the three Detention values are filled from the detencja table by
        /// GetDetencja and GetDetencjaOld.
        /// </summary>
        public decimal DetentionOt;
        public decimal DetentionO2t;      
        public decimal DetentionBk;
        public decimal PriceNet;
        public decimal PriceGross;
        public int DeliveryDays;
        public string infod;
        public string Nomenclature;
        public string dostawca;
        public string aktywny;
        public int VatRate;
        /// <summary>
        /// Divisor that CenaZaJM_Napis uses to turn the sale price into a price per unit. Init sets
        /// 1, so the per-unit price equals the sale price until a caller changes it. A value of 0
        /// makes that text empty.
        /// </summary>
        public decimal przelicznik;
        public string UnitOfMeasure;
        public decimal cenaZakupuCADENCIER;
        // Names the older code uses for the fields above.
        public int vat { get { return VatRate; } set { VatRate = value; } }
        public string nom { get { return Nomenclature; } set { Nomenclature = value; } }
        public string jm { get { return UnitOfMeasure; } set { UnitOfMeasure = value; } }
        public int DLV { get { return DeliveryDays; } set { DeliveryDays = value; } }
        /// <summary>
        /// Read-only alias; each read runs the Deposit query.
        /// </summary>
        public decimal Kaucja { get { return Deposit; } }
        public string QUALEFEN8 { get { return ITM8; } set { ITM8 = value; } }

        /// <summary>
        /// Runs Init, so a new item never holds null strings. The getters that call Replace and
        /// Length on them rely on this.
        /// </summary>
        public ClassItem()
        {
            Init();
        }

        void Init()
        {
            eanOrg = "";
            // Chained assignment through the property setters. Nazwa and Marka must be non-null
            // because their getters call Replace on every read.
            EAN = EAN2 = Nazwa = COLI = Marka = ITM8 = "";
            CenaSprzedazy = CenaZakupu = Rotacja = RotacjaSiec = 0;
            Found = false;            
            Stan2 = StanMag = Roznica = 0;
            IlosciOpis = "";
            IloscMax = IloscMin = IloscOpt = 0;
            // Default colour. UzupelnijDodatkowe also falls back to it when the stored colour
            // cannot be read as an int.
            Kolor = System.Drawing.Color.FromArgb(192, 255, 192).ToArgb();
            ItemMaxColi = 0;
            Priorytet = -1;
            PriceNet = PriceGross = 0;
            DeliveryDays = 0;
            DetencjaTyp = "";
            DetentionOt = DetentionO2t = DetentionBk = 0;
            infod = "";
            Nomenclature = "";
            dostawca="";
            aktywny = "";
            VatRate = 0;
            DeliveryLeadDays = 0;
            _zarzad = 0;
            przelicznik = 1;
            UnitOfMeasure = "";
            Alert = "";
            cenaZakupuCADENCIER = 0;
        }

        /// <summary>
        /// Returns the cena stored in kodyean for the given code paired with this item's ITM8. The
        /// code is bound as given, without the leading-zero stripping that other lookups apply.
        /// With no matching row, ExecuteScalar yields null and Convert.ToDecimal turns it into 0. A
        /// NULL column or a failed query also ends as 0 through the empty catch.
        /// </summary>
        public decimal CenaMultikodu(string multikod)
        {
            decimal cm = 0;
            SQLiteCommand commandCM = new SQLiteCommand("SELECT cena from kodyean WHERE ean=@ean AND itm8=@itm8", Program.SqlConnTowary);
            commandCM.Parameters.AddWithValue("@ean", multikod);
            commandCM.Parameters.AddWithValue("@itm8", ITM8);
            try
            {
                cm = Convert.ToDecimal(commandCM.ExecuteScalar());
            }
            catch { }
            commandCM.Dispose();
            return cm;
        }

        /// <summary>
        /// Builds up to three newline-terminated lines from the first okresy row for this item, one
        /// per column o1..o3. When Parametry.ShowMarzazDodatkowych is set, each line is prefixed
        /// with the matching m1..m3 value as a percent; otherwise only the o values are listed. No
        /// row, or a failure opening the reader, gives an empty string.
        /// </summary>
        public string GetOkresy()
        {
            string ret = "";
            string eanS = this.EAN;
            // Strips leading zeros, e.g. "0005901234" becomes "5901234". A code that does not
            // parse as a long, including an empty one, stays as it is.
            try { eanS = long.Parse(eanS).ToString(); }
            catch { }
            SQLiteCommand commandDetencja = new SQLiteCommand("", Program.SqlConnTowary);
            commandDetencja.CommandText = "SELECT o1,o2,o3,m1,m2,m3 FROM okresy WHERE ean=@ean";
            commandDetencja.Parameters.AddWithValue("@ean",  eanS);
            SQLiteDataReader readerDetencja = null;
            try
            {
                readerDetencja = commandDetencja.ExecuteReader();
                if (readerDetencja.Read())
                {
                    if (Parametry.ShowMarzazDodatkowych)
                    {
                        decimal o1, o2, o3;
                        o1 = 0; o2 = 0; o3 = 0;
                        try
                        {
                            o1 = readerDetencja.GetDecimal(0);
                            // A value whose "0.##" text is longer than five characters loses its
                            // fraction. For example, 123.45 (six characters) becomes 123, while
                            // 12.5 stays 12.5.
                            if (o1.ToString("0.##").Length > 5) o1=decimal.Floor(o1);
                        }
                        catch { }
                        try
                        {
                            o2 = readerDetencja.GetDecimal(1);
                            if (o2.ToString("0.##").Length > 5) o2=decimal.Floor(o2);
                        }
                        catch { }
                        try
                        {
                            o3 = readerDetencja.GetDecimal(2);
                            if (o3.ToString("0.##").Length > 5) o3=decimal.Floor(o3);
                        }
                        catch { }

                        try
                        {
                            // Each line is the percent from m1 (m2 and m3 below) padded to four
                            // characters, or four spaces when its text is "0", followed by the o
                            // value. For example, m1 = 15 and o1 = 3.5 give "15% 3.5". If the m
                            // column cannot be read the whole line is left out, whereas a failed o
                            // column still prints as 0.
                            ret = ret
                                + (readerDetencja.GetDecimal(3).ToString() != "0" ? (readerDetencja.GetDecimal(3).ToString("0") + "%").PadRight(4, ' ') : "    ") + o1.ToString("0.##") + "\n";
                        }
                        catch { }
                        try
                        {
                            ret = ret
                                + (readerDetencja.GetDecimal(4).ToString() != "0" ? (readerDetencja.GetDecimal(4).ToString("0") + "%").PadRight(4, ' ') : "    ") + o2.ToString("0.##") + "\n";
                        }
                        catch { }
                        try
                        {
                            ret = ret
                                + (readerDetencja.GetDecimal(5).ToString() != "0" ? (readerDetencja.GetDecimal(5).ToString("0") + "%").PadRight(4, ' ') : "    ") + o3.ToString("0.##") + "\n";
                        }
                        catch { }
                    }
                    else
                    {
                        // Without the percent prefix, a NULL or unreadable column simply drops its
                        // line, so the result can have fewer than three lines.
                        try
                        {
                            ret = ret + readerDetencja.GetDecimal(0).ToString("0.##") + "\n";
                        }
                        catch { }
                        try
                        {
                            ret = ret + readerDetencja.GetDecimal(1).ToString("0.##") + "\n";
                        }
                        catch { }
                        try
                        {
                            ret = ret + readerDetencja.GetDecimal(2).ToString("0.##") + "\n";
                        }
                        catch { }
                    }
                }
            }
            catch { }

            // The reader is closed before the command is disposed. It stays null when
            // ExecuteReader threw inside the try.
            if (readerDetencja != null)
            {
                if (!readerDetencja.IsClosed) readerDetencja.Close();
                readerDetencja.Dispose();
            }


            commandDetencja.Dispose();
            return ret;
        }

        /// <summary>
        /// Lists o1..o3 from okresy_likwidacji for the normalised EAN, one per line, using the
        /// decimal's default text rather than "0.##". Unlike GetOkresy, ExecuteReader runs outside
        /// any try, so a query failure reaches the caller.
        /// </summary>
        public string GetOkresyLikwidacji()
        {
            string ret = "";
            string eanS = this.EAN;
            try { eanS = long.Parse(eanS).ToString(); }
            catch { }
            SQLiteCommand commandDetencja = new SQLiteCommand("", Program.SqlConnTowary);
            commandDetencja.CommandText = "SELECT o1,o2,o3 FROM okresy_likwidacji WHERE ean=@ean";
            commandDetencja.Parameters.AddWithValue("@ean", eanS);
            SQLiteDataReader readerDetencja = commandDetencja.ExecuteReader();
            try
            {
                if (readerDetencja.Read())
                {
                    try
                    {
                        // Each column that is NULL or fails conversion is skipped without leaving
                        // a placeholder line.
                        ret = ret + readerDetencja.GetDecimal(0).ToString() + "\n";
                    }
                    catch { }
                    try
                    {
                        ret = ret + readerDetencja.GetDecimal(1).ToString() + "\n";
                    }
                    catch { }
                    try
                    {
                        ret = ret + readerDetencja.GetDecimal(2).ToString() + "\n";
                    }
                    catch { }
                }
            }
            catch { }
            try
            {
                if (readerDetencja != null)
                {
                    if (!readerDetencja.IsClosed) readerDetencja.Close();
                    readerDetencja.Dispose();
                }
            }
            catch { }
            commandDetencja.Dispose();
            return ret;
        }

        /// <summary>
        /// Reads bk, ot, o2t and typ from detencja for the normalised EAN. It copies them into
        /// DetentionBk, DetentionOt, DetentionO2t and DetencjaTyp and returns them as one summary
        /// line. With no row, the fields keep their previous values and the result is empty. A
        /// column that cannot be read becomes 0 or "". ExecuteReader is outside the try, so a
        /// failing query throws to the caller.
        /// </summary>
        public string GetDetencja()
        {
            string ret = "";
            string eanS = this.EAN;
            try { eanS = long.Parse(eanS).ToString(); }
            catch { }
            SQLiteCommand commandDetencja = new SQLiteCommand("", Program.SqlConnTowary);
            commandDetencja.CommandText = "SELECT bk,ot,o2t,typ FROM detencja WHERE ean=@ean";
            commandDetencja.Parameters.AddWithValue("@ean", eanS);
            SQLiteDataReader readerDetencja = commandDetencja.ExecuteReader();
            decimal bk_l, ot_l, o2t_l;
            bk_l = ot_l = o2t_l = 0;
            string typ_l = "";
            try
            {
                if (readerDetencja.Read())
                {
                    try
                    {
                        bk_l = readerDetencja.GetDecimal(0);
                    }
                    catch { }
                    try
                    {
                        ot_l = readerDetencja.GetDecimal(1);
                    }
                    catch { }
                    try
                    {
                        o2t_l = readerDetencja.GetDecimal(2);
                    }
                    catch { }
                    try
                    {
                        typ_l = readerDetencja.GetString(3);
                    }
                    catch { }
                    // Fields are overwritten only after all four reads, and only when a row was
                    // found.
                    DetentionBk = bk_l;
                    DetentionO2t = o2t_l;
                    DetentionOt = ot_l;
                    DetencjaTyp = typ_l;
                    // The text order is BK, O2T, OT, TYP, which differs from the column order,
                    // e.g. "BK:1  O2T:0  OT:2  TYP:A".
                    ret = "BK:" + bk_l.ToString() + "  O2T:" + o2t_l.ToString() + "  OT:" + ot_l.ToString() + "  TYP:" + typ_l;
                }
            }
            catch { }
            if (readerDetencja != null)
            {
                if (!readerDetencja.IsClosed) readerDetencja.Close();
                readerDetencja.Dispose();
            }
            commandDetencja.Dispose();
            return ret;
        }

        /// <summary>
        /// Same lookup as GetDetencja, but keyed by EAN exactly as stored, without leading-zero
        /// stripping. Each column is written straight into its field as it is read. Returns true
        /// whenever a row exists, even if some columns could not be read, and false when none does.
        /// </summary>
        public bool GetDetencjaOld()
        {
            bool ret = false;
            SQLiteCommand commandDetencja = new SQLiteCommand("", Program.SqlConnTowary);
            commandDetencja.CommandText = "SELECT bk,ot,o2t,typ FROM detencja WHERE ean=@ean";
            commandDetencja.Parameters.AddWithValue("@ean", EAN);
            SQLiteDataReader readerDetencja = commandDetencja.ExecuteReader();
            try
            {
                if (readerDetencja.Read())
                {
                    try
                    {
                        DetentionBk = readerDetencja.GetDecimal(0);
                    }
                    catch { }
                    try
                    {
                        DetentionOt = readerDetencja.GetDecimal(1);
                    }
                    catch { }
                    try
                    {
                        DetentionO2t = readerDetencja.GetDecimal(2);
                    }
                    catch { }
                    try
                    {
                        DetencjaTyp = readerDetencja.GetString(3);
                    }
                    catch { }
                    ret = true;
                }
            }
            catch { }
            if (readerDetencja != null)
            {
                if (!readerDetencja.IsClosed) readerDetencja.Close();
                readerDetencja.Dispose();
            }
            commandDetencja.Dispose();
            return ret;
        }

        /// <summary>
        /// Loads IloscMin, IloscMax, IloscOpt, IlosciOpis and Kolor from dodatkowe on
        /// Program.SqlConnZamowienia. The key is the normalised EAN, the same key ZapiszDodatkowe
        /// writes. Without a row every field keeps its current value; an unreadable number or
        /// description leaves only that field unchanged.
        /// </summary>
        public void UzupelnijDodatkowe()
        {
            SQLiteCommand commandIlosci = new SQLiteCommand("", Program.SqlConnZamowienia);
            commandIlosci.CommandText = "SELECT ilosc_min,ilosc_max,ilosc_opt,opis,kolor FROM dodatkowe WHERE ean=@ean";
            string eanS = this.EAN;
            try { eanS = long.Parse(eanS).ToString(); }
            catch { }
            commandIlosci.Parameters.AddWithValue("@ean", eanS);
            SQLiteDataReader readerIlosci = commandIlosci.ExecuteReader();
            try
            {
                if (readerIlosci.Read())
                {
                    try
                    {
                        IloscMin = readerIlosci.GetDecimal(0);
                    }
                    catch { }
                    try
                    {
                        IloscMax = readerIlosci.GetDecimal(1);
                    }
                    catch { }
                    try
                    {
                        IloscOpt = readerIlosci.GetDecimal(2);
                    }
                    catch { }
                    try
                    {
                        IlosciOpis = readerIlosci.GetString(3);
                    }
                    catch { }
                    try
                    {
                        // Unlike the other columns, a failed colour read resets Kolor to the Init
                        // default instead of keeping the old value.
                        Kolor = readerIlosci.GetInt32(4);
                    }
                    catch
                    {
                        Kolor = System.Drawing.Color.FromArgb(192, 255, 192).ToArgb();
                    }
                }
            }
            catch { }
            if (readerIlosci != null)
            {
                if (!readerIlosci.IsClosed) readerIlosci.Close();
                readerIlosci.Dispose();
            }
            commandIlosci.Dispose();
        }

        /// <summary>
        /// Reads a quantity embedded in eanOrg. Only 13-character codes starting with 21, 25, 27,
        /// 28 or 29 qualify; any other value gives 0.
        /// </summary>
        public decimal IloscZEAN
        {
            get
            {
                decimal ret=0;
                if(eanOrg.Length!=13)
                    return ret;
                if (!(eanOrg.StartsWith("21") || eanOrg.StartsWith("25") || eanOrg.StartsWith("27")
                        || eanOrg.StartsWith("28") || eanOrg.StartsWith("29")))
                    return ret;
                // The five characters at positions 7 to 11 are read as thousandths. For example,
                // "2112345012340" yields "01234", then 1234, then 1.234. int.Parse is not guarded
                // here, so non-digits in that span throw to the caller.
                ret = Convert.ToDecimal(int.Parse(eanOrg.Substring(7, 5)));
                ret=decimal.Divide(ret,1000);
                return ret;
            }
        }

        /// <summary>
        /// Maps the unit code "A.WA", in any letter case, to "kg" and returns every other unit
        /// unchanged. JMDoEtykiety below gives the same result.
        /// </summary>
        public string UnitShort
        {
            get
            {
                if (UnitOfMeasure == "")
                    return "";
                if (UnitOfMeasure.ToUpper() == "A.WA")
                    return "kg";
                return UnitOfMeasure;
            }
        }

        /// <summary>
        /// Collapses the unit into three labels: "kg" for "A.WA" in any case, "op." only for an
        /// exact lower-case "op.", and "szt." for every other non-empty unit. An empty unit stays
        /// empty.
        /// </summary>
        public string JMGorna
        {
            get
            {
                if (UnitOfMeasure == "")
                    return "";
                if (UnitOfMeasure.ToUpper() == "A.WA")
                    return "kg";
                if (UnitOfMeasure=="op.")
                    return "op.";
                return "szt.";
            }
        }

        public string JMDoEtykiety
        {
            get
            {
                if (UnitOfMeasure == "")
                    return "";
                if (UnitOfMeasure.ToUpper() == "A.WA")
                    return "kg";
                return UnitOfMeasure;
            }
        }

        public string Zarzad
        {
            get
            {
                if (_zarzad == 0)
                    return "";
                if (_zarzad == 3)
                    return "Reappro";
                if (_zarzad == 2)
                    return "St.Mag.";

                return "";
            }
        }

        /// <summary>
        /// When it is not empty, uses the stored marka field directly, so "^" characters are kept,
        /// unlike in the Marka getter. Otherwise it falls back to dostawca cut to at most 30
        /// characters.
        /// </summary>
        public string MarkaNaWydruk
        {
            get
            {
                if (marka != "")
                    return marka;
                string ret = dostawca;
                if (ret.Length > 30)
                    ret = ret.Substring(0, 30);
                return ret;
            }
        }

        /// <summary>
        /// Stores the current min/max/opt values, description, colour and name in dodatkowe under
        /// the normalised EAN. It first deletes any existing row and then inserts a new one. If the
        /// insert throws, the same parameters are reused for an UPDATE of the row with that ean.
        /// Exceptions from the DELETE or the UPDATE are not caught.
        /// </summary>
        public void ZapiszDodatkowe()
        {
            SQLiteCommand commandIlosci = new SQLiteCommand("", Program.SqlConnZamowienia);
            string eanS = this.EAN;
            try { eanS = long.Parse(eanS).ToString(); }
            catch { }
            commandIlosci.CommandText = "DELETE FROM dodatkowe WHERE ean=@ean";
            commandIlosci.Parameters.AddWithValue("@ean", eanS);
            commandIlosci.ExecuteNonQuery();
            // The command object is reused, so the DELETE's parameter is cleared before the INSERT
            // adds its own set, including a fresh @ean.
            commandIlosci.Parameters.Clear();
            commandIlosci.CommandText = "INSERT INTO dodatkowe (ean,ilosc_min,ilosc_max,ilosc_opt,opis,kolor,nazwa) VALUES (@ean,@ilosc_min,@ilosc_max,@ilosc_opt,@opis,@kolor,@nazwa)";

            commandIlosci.Parameters.AddWithValue("@ean", eanS);
            commandIlosci.Parameters.AddWithValue("@ilosc_min", IloscMin);
            commandIlosci.Parameters.AddWithValue("@ilosc_max", IloscMax);
            commandIlosci.Parameters.AddWithValue("@ilosc_opt", IloscOpt);
            commandIlosci.Parameters.AddWithValue("@opis", IlosciOpis);
            commandIlosci.Parameters.AddWithValue("@kolor", Kolor);
            // The name comes through the Nazwa getter, which already drops "^". Character 128 is
            // removed here as well before saving.
            commandIlosci.Parameters.AddWithValue("@nazwa", Nazwa.Replace(((char)128).ToString(), ""));
            try
            {
                commandIlosci.ExecuteNonQuery();
            }
            catch
            {
                commandIlosci.CommandText = "Update dodatkowe SET ilosc_min=@ilosc_min,ilosc_max=@ilosc_max,ilosc_opt=@ilosc_opt,opis=@opis,kolor=@kolor,nazwa=@nazwa WHERE ean=@ean";
                commandIlosci.ExecuteNonQuery();
            }
            commandIlosci.Dispose();
        }

        /// <summary>
        /// Same insert-then-update write as ZapiszDodatkowe, without the preceding DELETE. An
        /// existing row is therefore changed only when the INSERT throws and the fallback UPDATE
        /// runs.
        /// </summary>
        public void ZapiszDodatkoweBezUsuwania()
        {
            SQLiteCommand commandIlosci = new SQLiteCommand("", Program.SqlConnZamowienia);
            string eanS = this.EAN;
            try { eanS = long.Parse(eanS).ToString(); }
            catch { }
            commandIlosci.CommandText = "INSERT INTO dodatkowe (ean,ilosc_min,ilosc_max,ilosc_opt,opis,kolor,nazwa) VALUES (@ean,@ilosc_min,@ilosc_max,@ilosc_opt,@opis,@kolor,@nazwa)";

            commandIlosci.Parameters.AddWithValue("@ean", eanS);
            commandIlosci.Parameters.AddWithValue("@ilosc_min", IloscMin);
            commandIlosci.Parameters.AddWithValue("@ilosc_max", IloscMax);
            commandIlosci.Parameters.AddWithValue("@ilosc_opt", IloscOpt);
            commandIlosci.Parameters.AddWithValue("@opis", IlosciOpis);
            commandIlosci.Parameters.AddWithValue("@kolor", Kolor);
            commandIlosci.Parameters.AddWithValue("@nazwa", Nazwa.Replace(((char)128).ToString(), ""));
            try
            {
                commandIlosci.ExecuteNonQuery();
            }
            catch
            {
                commandIlosci.CommandText = "Update dodatkowe SET ilosc_min=@ilosc_min,ilosc_max=@ilosc_max,ilosc_opt=@ilosc_opt,opis=@opis,kolor=@kolor,nazwa=@nazwa WHERE ean=@ean";
                commandIlosci.ExecuteNonQuery();
            }
            commandIlosci.Dispose();
        }

        /// <summary>
        /// Loads every towary row whose ean equals this item's normalised EAN, highest priorytet
        /// first, and builds a temporary ClassItem for each row. It returns the largest COLI among
        /// them and also stores it in ItemMaxColi. For example, rows with COLI "6" and "12" give
        /// 12; a single row gives its own COLI; no rows give 0. A read error stops the loop but
        /// keeps the rows already collected.
        /// </summary>
        internal decimal MaxCOLI_Search(string ean)
        {
            List<ClassItem> towary = new List<ClassItem>();

            string eanS = this.EAN;
            try { eanS = long.Parse(eanS).ToString(); }
            catch { }

            SQLiteCommand command = new SQLiteCommand("SELECT ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,stan2,roznica FROM towary WHERE ean=@ean order by priorytet desc", Program.SqlConnTowary);
            command.Parameters.AddWithValue("@ean", eanS);
            SQLiteDataReader reader = command.ExecuteReader();
            try
            {
                while (reader.Read())
                {
                    ClassItem item = new ClassItem();
                    item.EAN = reader.GetString(0);
                    item.Nazwa = reader.GetString(1);
                    item.cenaSprzedazy = reader.GetDecimal(2);
                    // Stock may be stored as text. A failed numeric read falls back to parsing the
                    // string with commas replaced by the separator of a default NumberFormatInfo
                    // ("."), then to parsing the raw string. Convert.ToDecimal(string) uses the
                    // current culture, so which attempt succeeds depends on it.
                    try
                    {
                        item.StanMag = reader.GetDecimal(3);
                    }
                    catch
                    {
                        try
                        {
                            item.StanMag = Convert.ToDecimal(reader.GetString(3).Replace(",", new System.Globalization.NumberFormatInfo().NumberDecimalSeparator)); //domyślnie po angielsku
                        }
                        catch
                        {
                            item.StanMag = Convert.ToDecimal(reader.GetString(3));
                        }
                    }
                    item.Rotacja = reader.GetDecimal(4);
                    item.COLI = reader.GetString(5);
                    item.Marka = reader.GetString(6);

                    item.cenaZakupu = reader.GetDecimal(7);
                    item.ITM8 = reader.GetString(8);
                    // Stan2 and Roznica use the same three-step fallback, replacing commas with
                    // "." directly.
                    try
                    {
                        item.Stan2 = reader.GetDecimal(9);
                    }
                    catch
                    {
                        try
                        {
                            item.Stan2 = Convert.ToDecimal(reader.GetString(9).Replace(",", ".")); //domyślnie po angielsku
                        }
                        catch
                        {
                            item.Stan2 = Convert.ToDecimal(reader.GetString(9));
                        }
                    }
                    try
                    {
                        item.Roznica = reader.GetDecimal(10);
                    }
                    catch
                    {
                        try
                        {
                            item.Roznica = Convert.ToDecimal(reader.GetString(10).Replace(",", ".")); //domyślnie po angielsku
                        }
                        catch
                        {
                            item.Roznica = Convert.ToDecimal(reader.GetString(10));
                        }
                    }
                    item.Found = true;
                    towary.Add(item);
                }
            }
            catch { }
            if (reader != null)
            {
                if (!reader.IsClosed) reader.Close();
                reader.Dispose();
            }
            command.Dispose();


            decimal coli_max = 0;

            // With several rows, the maximum starts from 0, so it cannot come out negative. Each
            // temporary item then gets that maximum as its COLI text. A COLI that is not a number
            // throws from Convert.ToDecimal, outside any catch.
            if (towary.Count > 1)
            {
                foreach (ClassItem item in towary)
                {
                    if (Convert.ToDecimal(item.COLI) > coli_max)
                    {
                        coli_max = Convert.ToDecimal(item.COLI);
                    }
                }

                for (int i = 0; i < towary.Count; i++)
                {
                    towary[i].COLI = coli_max.ToString();
                }
            }
            else if (towary.Count == 1)
            {
                coli_max = Convert.ToDecimal(towary[0].COLI);
            }

            ItemMaxColi = coli_max;

            return coli_max;
        }

        /// <summary>
        /// Same scan and maximum as MaxCOLI_Search, but rows are matched on itm8 using the itm
        /// argument with leading zeros stripped. There is no ORDER BY, which does not affect the
        /// maximum. The result is also stored in ItemMaxColi.
        /// </summary>
        internal decimal MaxCOLI_SearchITM8(string itm)
        {
            List<ClassItem> towary = new List<ClassItem>();

            SQLiteCommand command = new SQLiteCommand("SELECT ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,stan2,roznica FROM towary WHERE itm8=@itm", Program.SqlConnTowary);
            string itmS = itm;
            try { itmS = long.Parse(itmS).ToString(); }
            catch { }
            command.Parameters.AddWithValue("@itm", itmS);
            SQLiteDataReader reader = command.ExecuteReader();
            try
            {
                while (reader.Read())
                {
                    ClassItem item = new ClassItem();
                    item.EAN = reader.GetString(0);
                    item.Nazwa = reader.GetString(1);
                    item.cenaSprzedazy = reader.GetDecimal(2);
                    try
                    {
                        item.StanMag = reader.GetDecimal(3);
                    }
                    catch
                    {
                        try
                        {
                            item.StanMag = Convert.ToDecimal(reader.GetString(3).Replace(",", "."));  //domyślnie po angielsku
                        }
                        catch
                        {
                            item.StanMag = Convert.ToDecimal(reader.GetString(3));
                        }
                    }
                    item.Rotacja = reader.GetDecimal(4);
                    item.COLI = reader.GetString(5);
                    item.Marka = reader.GetString(6);
                    item.cenaZakupu = reader.GetDecimal(7);
                    item.ITM8 = reader.GetString(8);
                    try
                    {
                        item.Stan2 = reader.GetDecimal(9);
                    }
                    catch
                    {
                        try
                        {
                            item.Stan2 = Convert.ToDecimal(reader.GetString(9).Replace(",", ".")); //domyślnie po angielsku
                        }
                        catch
                        {
                            item.Stan2 = Convert.ToDecimal(reader.GetString(9));
                        }
                    }
                    try
                    {
                        item.Roznica = reader.GetDecimal(10);
                    }
                    catch
                    {
                        try
                        {
                            // Here Roznica's comma replacement uses the default NumberFormatInfo
                            // separator, while StanMag and Stan2 above use "." directly. Both
                            // insert ".".
                            item.Roznica = Convert.ToDecimal(reader.GetString(10).Replace(",", new System.Globalization.NumberFormatInfo().NumberDecimalSeparator)); //domyślnie po angielsku
                        }
                        catch
                        {
                            item.Roznica = Convert.ToDecimal(reader.GetString(10));
                        }
                    }
                    item.Found = true;
                    towary.Add(item);
                }
            }
            catch { }
            if (reader != null)
            {
                if (!reader.IsClosed) reader.Close();
                reader.Dispose();
            }
            command.Dispose();


            decimal coli_max = 0;

            if (towary.Count > 1)
            {
                foreach (ClassItem item in towary)
                {
                    if (Convert.ToDecimal(item.COLI) > coli_max)
                    {
                        coli_max = Convert.ToDecimal(item.COLI);
                    }
                }

                for (int i = 0; i < towary.Count; i++)
                {
                    towary[i].COLI = coli_max.ToString();
                }
            }
            else if (towary.Count == 1)
            {
                coli_max = Convert.ToDecimal(towary[0].COLI);
            }

            ItemMaxColi = coli_max;

            return coli_max;
        }

        /// <summary>
        /// Sums ilosc over uzupelnienie rows for the EAN as stored (not normalised) on
        /// Program.SqlConnZamowienia. With no rows SUM yields NULL; Convert.ToInt32 throws on
        /// DBNull and the catch leaves 0. A fractional total is rounded to an integer by
        /// Convert.ToInt32.
        /// </summary>
        public int IloscKompletacja
        {
            get
            {
                int iloscZuzyta = 0;
                SQLiteCommand commandZuziete = new SQLiteCommand("SELECT SUM(ilosc) from uzupelnienie WHERE ean=@ean", Program.SqlConnZamowienia);
                commandZuziete.Parameters.AddWithValue("@ean", EAN);
                try
                {
                    iloscZuzyta = Convert.ToInt32(commandZuziete.ExecuteScalar());
                }
                catch { }
                commandZuziete.Dispose();
                return iloscZuzyta;
            }
        }

        public string EAN
        {
            get { return eAN; }
            set { eAN = value; }
        }

        /// <summary>
        /// Margin as a percent of the gross sale price. The sale price is reduced to net by
        /// dividing by (100 + VatRate) / 100, the purchase price is subtracted, and the difference
        /// is scaled by 100 over the gross price. For example, sale 12.30, VatRate 23 and purchase
        /// 8.00 give 12.30 / 1.23 = 10.00, minus 8.00 is 2.00, and 200 / 12.30 is about 16.26. A
        /// zero sale price throws DivideByZeroException, and the outer catch returns 0.
        /// </summary>
        public decimal MarzaDynamiczna
        {
            get
            {
                try
                {
                    decimal czakupu = 0;
                    decimal csprzedazy = 0;
                    
                    try
                    {
                        czakupu = this.cenaZakupu;
                    }
                    catch
                    {
                        try
                        {
                            czakupu = Convert.ToDecimal(this.cenaZakupu);
                        }
                        catch
                        {
                            try
                            {
                                czakupu = this.cenaZakupu;
                            }
                            catch { }
                        }
                    }
                    
                    try
                    {
                        csprzedazy = this.cenaSprzedazy;
                    }
                    catch
                    {
                        try
                        {
                            csprzedazy = Convert.ToDecimal(this.cenaSprzedazy);
                        }
                        catch
                        {
                            try
                            {
                                csprzedazy = this.cenaSprzedazy;
                            }
                            catch { }
                        }
                    }                    
             
                    // The cast applies to (100 + VatRate) before the division by 100, so the
                    // divisor is a decimal such as 1.23 rather than the result of integer
                    // division.
                    return 100 * ((csprzedazy / ((decimal)(100 + VatRate) / 100)) - czakupu) / (csprzedazy);
                }
                catch
                {
                    return 0;
                }

            }
        }

        /// <summary>
        /// For example, min 2, max 10.5 and opt 6 with description "x" give "MIN:2 MAX:10.5 OPT:6
        /// x". The "0.##" format drops trailing zeros.
        /// </summary>
        public string InfoDodatkowe
        {
            get
            {
                return "MIN:" + IloscMin.ToString("0.##") + " MAX:" + IloscMax.ToString("0.##") + " OPT:" + IloscOpt.ToString("0.##") + " " + IlosciOpis;
            }
        }

        /// <summary>
        /// Reads as empty when it equals EAN, so a second code appears only when it differs from
        /// the first.
        /// </summary>
        public string EAN2
        {
            get
            {
                if (eAN == eAN2)
                    return "";
                return eAN2;
            }
            set { eAN2 = value; }
        }

        /// <summary>
        /// Stored with any "^" characters; the getter removes them on each read and the setter
        /// keeps the input as given.
        /// </summary>
        public string Nazwa
        {
            get 
            {
                return nazwa.Replace("^",""); 
            }
            set { nazwa = value; }
        }

        /// <summary>
        /// Wraps the public cenaSprzedazy field, which MaxCOLI_Search and MarzaDynamiczna use
        /// directly. Setting either one changes what the other returns.
        /// </summary>
        public decimal CenaSprzedazy
        {
            get 
            {
                decimal ret = 0;
                try
                {
                    ret = this.cenaSprzedazy;
                }
                catch
                {
                    try
                    {
                        ret = Convert.ToDecimal(this.cenaSprzedazy);
                    }
                    catch
                    {
                        try
                        {
                            ret = this.cenaSprzedazy;
                        }
                        catch { }
                    }
                }
                return ret;
            }
            set { cenaSprzedazy = Convert.ToDecimal(value);}
        }

        public decimal Stan2
        {
            get { return stan2; }
            set { stan2 = value; }
        }

        public decimal Roznica
        {
            get { return roznica; }
            set { roznica = value; }
        }

        /// <summary>
        /// Stock after applying Roznica: added when Parametry.InwentDodawanie is set and subtracted
        /// otherwise. For example, StanMag 10 and Roznica 3 give 13 or 7. The flag is read on every
        /// call.
        /// </summary>
        public decimal StanNowe
        {
            get
            {
                if (Parametry.InwentDodawanie)
                    return decimal.Add(stanMag, roznica);
                return decimal.Subtract(stanMag, roznica);
            }
        }

        public decimal StanMag
        {
            get { return stanMag;}
            set { stanMag = value;}
        }

        public decimal Rotacja
        {
            get { return rotacja; }
            set { rotacja = value; }
        }

        public decimal RotacjaSiec
        {
            get { return rotacjasiec; }
            set { rotacjasiec = value; }
        }

        /// <summary>
        /// Gives " »" followed by the value with up to two decimals when it is positive, e.g. "
        /// »1.5", and an empty string for zero or negative values.
        /// </summary>
        public string RotacjaSiecString
        {
            get { string ret = (rotacjasiec > 0) ? " »"+rotacjasiec.ToString("0.##") : ""; return ret; }
        }

        public string COLI
        {
            get { return cOLI; }
            set { cOLI = value; }
        }

        public string Marka
        {
            get
            {
                return marka.Replace("^", "");
            }
            set { marka = value; }
        }

        /// <summary>
        /// Wraps the public cenaZakupu field, which MaxCOLI_Search and MarzaDynamiczna also use
        /// directly.
        /// </summary>
        public decimal CenaZakupu
        {
            get 
            {
                decimal ret = 0;
                try
                {
                    ret = this.cenaZakupu;
                }
                catch
                {
                    try
                    {
                        ret = Convert.ToDecimal(this.cenaZakupu);
                    }
                    catch
                    {
                        try
                        {
                            ret = this.cenaZakupu;
                        }
                        catch { }
                    }
                }
                return ret;
            }
            set { cenaZakupu = value; }
        }

        public string ITM8
        {
            get { return iTM8; }
            set { iTM8 = value; }
        }

        public bool Found
        {
            get { return found; }
            set { found = value; }
        }

        /// <summary>
        /// Sale price per unit. For example, CenaSprzedazy 5.99 with przelicznik 0.5 and unit
        /// "A.WA" gives "Cena za kg=11.98". Any comma produced by the current culture is replaced
        /// by a dot. A przelicznik of 0 throws DivideByZeroException and yields an empty string, as
        /// does an empty unit.
        /// </summary>
        public string CenaZaJM_Napis
        {
            get
            {
                if (UnitOfMeasure == "")
                    return "";
                string ret;
                try
                {
                    ret = "Cena za " + this.UnitShort + "=" + (CenaSprzedazy / przelicznik).ToString("0.00").Replace(",", ".");
                }
                catch
                {
                    ret = "";
                }
                return ret;
            }
        }

        /// <summary>
        /// Returns iface from the first towary row matching either EAN or ITM8 as stored. No row, a
        /// NULL value or a failed query all give 0. If ExecuteReader throws, reader stays null and
        /// the exception from Read is caught the same way.
        /// </summary>
        public int FaceLiczba
        {
            get
            {
                int face = 0;

                try
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT ppolki,iface FROM towary WHERE ean=@ean OR itm8=@itm8", Program.SqlConnTowary);
                    command.Parameters.AddWithValue("@ean", eAN);
                    command.Parameters.AddWithValue("@itm8", iTM8);
                    SQLiteDataReader reader = null;
                    try
                    {
                        reader = command.ExecuteReader();
                    }
                    catch { }
                    try
                    {

                        if (reader.Read())
                        {
                            try
                            {
                                face = reader.GetInt32(1);
                            }
                            catch { }
                        }
                    }
                    catch
                    {
                        face = 0;
                    }
                    if (reader != null)
                    {
                        if (!reader.IsClosed) reader.Close();
                        reader.Dispose();
                    }
                    
                }
                catch { }

                return face;
            }
        }

        /// <summary>
        /// Summarises the first towary row matching EAN or ITM8: iface, ppolki, the free amount
        /// ppolki minus StanMag (not below 0), and how many whole COLI packs fit in that amount.
        /// Only a non-zero ppolki produces text; otherwise, or on any error, the result is empty.
        /// </summary>
        public string FaceInfo
        {
            get
            {
                string pop_max = "";

                try
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT ppolki,iface FROM towary WHERE ean=@ean OR itm8=@itm8", Program.SqlConnTowary);
                    command.Parameters.AddWithValue("@ean", eAN);
                    command.Parameters.AddWithValue("@itm8", iTM8);
                    SQLiteDataReader reader = null;
                    try
                    {
                        reader = command.ExecuteReader();
                    }
                    catch { }
                    try
                    {

                        if (reader.Read())
                        {
                            int ppolki = reader.GetInt32(0);
                            int iface = reader.GetInt32(1);
                            if (ppolki != 0)
                            {
                                decimal maxb = (decimal)ppolki - stanMag;
                                if (maxb < 0) maxb = 0;
                                // Packs are the floor of the free amount divided by COLI as an
                                // int. For example, ppolki 24, StanMag 10, COLI "6" and iface 3
                                // give a free amount of 14 and 2 packs, printed as "F:3  POJ:24
                                // MAX:14 (2)". A COLI of "0", or text that is not an integer,
                                // throws and empties the result.
                                int it= (int)decimal.Floor(maxb / Convert.ToInt32(this.cOLI));
                                if (it < 0) it = 0;
                                // "#.##" would print zero as nothing, so a zero free amount is
                                // written as "0" explicitly. PadRight(2) keeps one- and two-digit
                                // numbers the same width.
                                pop_max = "F:" + iface.ToString().PadRight(2,' ') + " POJ:" + ppolki.ToString().PadRight(2,' ') + " MAX:" + (maxb==0?"0":maxb.ToString("#.##")) + " ("+it.ToString()+")";
                            }
                        }
                    }
                    catch
                    {
                        pop_max = "";
                    }
                    if (reader != null)
                    {
                        if (!reader.IsClosed) reader.Close();
                        reader.Dispose();
                    }
                }
                catch { }

                return pop_max;
            }
        }

        /// <summary>
        /// True only when the first towary row matching EAN or ITM8 has wplanogramie equal to 1. No
        /// row, NULL, any other value or a failed query give false.
        /// </summary>
        public bool WPlanogramie
        {
            get
            {
                bool wplanogramie = false;

                try
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT wplanogramie FROM towary WHERE ean=@ean OR itm8=@itm8", Program.SqlConnTowary);
                    command.Parameters.AddWithValue("@ean", eAN);
                    command.Parameters.AddWithValue("@itm8", iTM8);
                    SQLiteDataReader reader = command.ExecuteReader();
                    try
                    {

                        if (reader.Read())
                        {
                            wplanogramie = reader.GetInt32(0) == 1;
                        }
                    }
                    catch
                    {
                        wplanogramie = false;
                    }
                    if (reader != null)
                    {
                        if (!reader.IsClosed) reader.Close();
                        reader.Dispose();
                    }
                }
                catch { }

                return wplanogramie;
            }
        }

        /// <summary>
        /// True when any pomaranczowe row has an ean or itm8 equal to this item's stored EAN or
        /// ITM8. COUNT(*) always returns one row, so LIMIT 1 leaves the count unchanged; a failed
        /// query gives false. The flag properties below follow the same pattern with other tables.
        /// </summary>
        public bool IsOrange
        {
            get
            {
                int retB = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT COUNT(*) from pomaranczowe WHERE ean=@ean OR itm8=@itm8 LIMIT 1", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retB = Convert.ToInt32(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return (retB > 0);
            }
        }
        /// <summary>
        /// Same membership test against the zolte table.
        /// </summary>
        public bool IsYellow
        {
            get
            {
                int retB = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT COUNT(*) from zolte WHERE ean=@ean OR itm8=@itm8 LIMIT 1", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retB = Convert.ToInt32(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return (retB > 0);
            }
        }

        /// <summary>
        /// Same membership test against the toptanio table.
        /// </summary>
        public bool IsTopTanio
        {
            get
            {
                int retB = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT COUNT(*) from toptanio WHERE ean=@ean OR itm8=@itm8 LIMIT 1", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retB = Convert.ToInt32(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return (retB > 0);
            }
        }

        /// <summary>
        /// Same membership test against the nowosci table.
        /// </summary>
        public bool IsNowosci
        {
            get
            {
                int retB = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT COUNT(*) from nowosci WHERE ean=@ean OR itm8=@itm8 LIMIT 1", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retB = Convert.ToInt32(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return (retB > 0);
            }
        }

        /// <summary>
        /// Same membership test against the minicenka table.
        /// </summary>
        public bool IsMiniCenka
        {
            get
            {
                int retB = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT COUNT(*) from minicenka WHERE ean=@ean OR itm8=@itm8 LIMIT 1", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retB = Convert.ToInt32(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return (retB > 0);
            }
        }

        /// <summary>
        /// Returns kwota from the first kaucje row matching EAN or ITM8. With no row, ExecuteScalar
        /// returns null and Convert.ToDecimal turns it into 0. A NULL kwota throws on DBNull, and
        /// the catch also leaves 0.
        /// </summary>
        public decimal Deposit
        {
            get
            {
                decimal retKaucja = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT kwota from kaucje WHERE ean=@ean OR itm8=@itm8 LIMIT 1", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retKaucja = Convert.ToDecimal(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return retKaucja;
            }
        }

        /// <summary>
        /// Same membership test against the nowanizszacena table.
        /// </summary>
        public bool IsNowaNizszaCena
        {
            get
            {
                int retB = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT COUNT(*) from nowanizszacena WHERE ean=@ean OR itm8=@itm8 LIMIT 1", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retB = Convert.ToInt32(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return (retB > 0);
            }
        }

        /// <summary>
        /// Returns nowacena from the first cieszycenka row matching EAN or ITM8, or 0 when there is
        /// none. IsCieszyCenka checks the same table only for existence.
        /// </summary>
        public decimal CenaCieszyCenka
        {
            get
            {
                decimal retCena = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT nowacena from cieszycenka WHERE ean=@ean OR itm8=@itm8", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retCena = Convert.ToDecimal(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return retCena;
            }
        }

        public bool IsCieszyCenka
        {
            get
            {
                int retB = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT COUNT(*) from cieszycenka WHERE ean=@ean OR itm8=@itm8 LIMIT 1", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retB = Convert.ToInt32(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return (retB > 0);
            }
        }

        /// <summary>
        /// Same membership test against the lista_top table.
        /// </summary>
        public bool IsListaTop
        {
            get
            {
                int retB = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT COUNT(*) from lista_top WHERE ean=@ean OR itm8=@itm8 LIMIT 1", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retB = Convert.ToInt32(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return (retB > 0);
            }
        }

        /// <summary>
        /// Same membership test against the lista_cadencier table.
        /// </summary>
        public bool IsListaCadencier
        {
            get
            {
                int retB = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT COUNT(*) from lista_cadencier WHERE ean=@ean OR itm8=@itm8 LIMIT 1", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retB = Convert.ToInt32(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return (retB > 0);
            }
        }

        /// <summary>
        /// Unlike the other flags, this reads the matching row's ean rather than a count. It is
        /// true only when that ean converts to a long above 0; no row, or an ean that is not
        /// numeric, gives false.
        /// </summary>
        public bool IsListaNowosci
        {
            get
            {
                long retB = 0;
                SQLiteCommand commandOrange = new SQLiteCommand("SELECT ean from lista_nowosci WHERE ean=@ean OR itm8=@itm8 LIMIT 1", Program.SqlConnTowary);
                commandOrange.Parameters.AddWithValue("@ean", eAN);
                commandOrange.Parameters.AddWithValue("@itm8", iTM8);
                try
                {
                    retB = Convert.ToInt64(commandOrange.ExecuteScalar());
                }
                catch { }
                commandOrange.Dispose();
                return (retB > 0);
            }
        }

        /// <summary>
        /// COLI as a whole number, or 0 when it is empty or not an integer. For example, "6" gives
        /// 6 and "6.5" gives 0.
        /// </summary>
        public int IlewCOLI
        {
            get
            {
                try
                {
                    return int.Parse(cOLI);
                }
                catch { return 0; }
            }
        }

        /// <summary>
        /// Looks up nazwa in nomenklatury only when Nomenclature has six characters once spaces are
        /// removed and starts with "70". For example, "70 1234" qualifies and is searched as
        /// "701234". With no row, ExecuteScalar returns null, the ToString call throws, and the
        /// catch leaves "". Trailing spaces of the found name are trimmed.
        /// </summary>
        public string KrajPochodzenia
        {
            get
            {
                if (Nomenclature == "")
                    return "";
                if (Nomenclature.Replace(" ", "").Length != 6)
                    return "";
                if (!Nomenclature.StartsWith("70"))
                    return "";
                string ret = "";
                SQLiteCommand commandNom = new SQLiteCommand("SELECT nazwa from nomenklatury WHERE nom=@nom", Program.SqlConnTowary);
                commandNom.Parameters.AddWithValue("@nom", Nomenclature.Replace(" ", ""));
                try
                {
                    ret = commandNom.ExecuteScalar().ToString().TrimEnd(new char[] { ' ' });
                }
                catch { }
                commandNom.Dispose();

                return ret;
            }
        }

        /// <summary>
        /// Shown only when Parametry.PokazZapas is set: StanMag divided by Rotacja, times 7, cut to
        /// an integer. For example, 30 and 10 give "  Zapas:21". A Rotacja of 0 throws and gives an
        /// empty string, as does a result of exactly 0. A result between 0 and 1 still prints "
        /// Zapas:0".
        /// </summary>
        public string Zapas
        {
            get
            {
                string ret = "";
                if (!Parametry.PokazZapas)
                    return ret;
                decimal zapasIlosc = 0;
                try
                {
                    zapasIlosc = decimal.Multiply(decimal.Divide(stanMag, rotacja), 7);
                }
                catch { }
                if (zapasIlosc == 0)
                    return "";
                ret = "  Zapas:" + ((int)zapasIlosc).ToString();
                return ret;
            }
        }

        /// <summary>
        /// For example, VatRate 23 gives " V:23%".
        /// </summary>
        public string VatString
        {
            get
            {
                return " V:"+VatRate.ToString()+"%";
            }
        }
    }
}
