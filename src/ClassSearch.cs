/*
 * Looks up products in SQLite tables by barcode or by itm8 code and copies each result row into
 * ClassItem, ClassItemHistoria or ClassItemPromo objects, or into a DataTable. Most lookups first
 * parse the input as a long to drop leading zeros. For 13-digit codes starting with 21, 24, 25,
 * 27, 28 or 29, they match only the first seven digits, either with a LIKE pattern or by zeroing
 * the last six digits. The static TryConvert flag picks between query texts that turn
 * comma-decimal text into numbers inside SQL. Every method creates and disposes its own commands
 * and readers on connections held as static members of Program. Most of them swallow every
 * exception, so a failed query or an unreadable required column gives an empty or partly filled
 * result instead of an error.
 */
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Data;
using System.Data.Common;

namespace PriceChecker
{
    /// <summary>
    /// Holds no state of its own except TryConvert, so every method depends on the connections
    /// Program exposes.
    /// </summary>
    public static class ClassSearch
    {
        /// <summary>
        /// When true, towary queries rewrite csprzedazy, rotacja and czakupu in SQL by replacing
        /// commas with dots and casting to decimal, so a stored "12,50" arrives as 12.5 and
        /// GetDecimal can read it. When false, the raw columns are returned. The field is public
        /// and mutable, so a change affects every later lookup.
        /// </summary>
        public static bool TryConvert = true;
        /// <summary>
        /// Returns the towary row with the highest priorytet for a barcode as a ClassItem with
        /// Found set. When nothing matches or reading fails, it returns a new ClassItem that was
        /// never filled.
        /// </summary>
        public static ClassItem Search(string ean)
        {
            ClassItem result = new ClassItem();
            try
            {
                // long.Parse drops leading zeros and surrounding spaces, so "0005901234123457"
                // becomes "5901234123457". Non-numeric or overlong input throws, and the empty
                // catch leaves the text as given, so it is still queried verbatim.
                ean = long.Parse(ean).ToString();
            }
            catch { }
            string eanNorm = ean;
            if (eanNorm.Length == 13)
            {
                if (eanNorm.StartsWith("21") || eanNorm.StartsWith("24") || eanNorm.StartsWith("29") || eanNorm.StartsWith("25") || eanNorm.StartsWith("27") || eanNorm.StartsWith("28"))
                {
                    eanNorm = eanNorm.Substring(0, 7) + "000000";
                }
            }
            // Both query texts select the same 23 columns in the same order, so the index-based
            // reads below fit either variant.
            SQLiteCommand command = new SQLiteCommand("SELECT ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat,dlv,zarzad,jm,przelicznik,alert,czakupuCAD,rotacjasiec FROM towary WHERE ean=@ean order by priorytet desc", Program.SqlConnTowary);
            if(TryConvert)
                command.CommandText = @"SELECT ean,nazwa,
CAST (Replace(csprzedazy,',','.') as decimal) as [csprzedazy],
stan,
CAST (Replace(rotacja,',','.') as decimal) as [rotacja],
coli,marka,
CAST (Replace(czakupu,',','.') as decimal) as [czakupu],
itm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat,dlv,zarzad,jm,przelicznik,alert,czakupuCAD,rotacjasiec FROM towary WHERE ean=@ean order by priorytet DESC";
            // For 13-digit codes with one of the six prefixes, the equality test becomes a LIKE on
            // the first seven digits, so the last six digits are ignored. For example,
            // "2412345012349" is searched as "2412345%", and ORDER BY priorytet DESC makes the
            // highest-priority match come first.
            if (ean.Length == 13)
            {
                if (ean.StartsWith("21") || ean.StartsWith("24") || ean.StartsWith("29") || ean.StartsWith("25") || ean.StartsWith("27") || ean.StartsWith("28"))
                {
                    // Replace needs the exact text "ean=@ean", with no spaces, in both query
                    // variants; reformatting that SQL would silently keep an exact match.
                    command.CommandText = command.CommandText.Replace("ean=@ean", "ean LIKE @ean");
                    eanNorm = ean.Substring(0, 7) + "%";
                }
            }
            // The code is bound as a parameter, so its text never becomes part of the SQL.
            command.Parameters.AddWithValue("@ean", eanNorm);

            SQLiteDataReader reader = null;
            try
            {
                // If ExecuteReader throws, reader stays null. The Read call below then throws a
                // NullReferenceException, the outer catch absorbs it, and the unfilled result is
                // returned.
                reader = command.ExecuteReader();
            }
            catch { }
            try
            {
                // Only the first row is read; because of the ORDER BY it is the one with the
                // largest priorytet.
                if (reader.Read())
                {
                    ClassItem item = new ClassItem();

                    // eanOrg keeps the normalized input, while EAN gets the code stored in the
                    // matched row; the two differ for LIKE matches.
                    item.eanOrg = ean;
                    // Columns 0, 1, 4, 5, 6, 8 and 11 have no try of their own. A NULL or a wrong
                    // type in any of them abandons the whole row, and the method returns the
                    // unfilled result.
                    item.EAN = reader.GetString(0);
                    item.Nazwa = reader.GetString(1);
                    // Both prices start at 0 and keep that value if their column cannot be read as
                    // a decimal, so an unreadable price shows as zero instead of aborting the
                    // lookup.
                    decimal cZakupu = 0;
                    decimal cSprzedazy = 0;
                    try
                    {
                        cZakupu = reader.GetDecimal(7);
                    }
                    catch { }
                    try
                    {
                        cSprzedazy = reader.GetDecimal(2);
                    }
                    catch { }
                    item.cenaSprzedazy = cSprzedazy;
                    try
                    {
                        item.StanMag = reader.GetDecimal(3);
                    }
                    catch { }
                    item.Rotacja = reader.GetDecimal(4);
                    item.COLI = reader.GetString(5);
                    item.Marka = reader.GetString(6);
                    item.cenaZakupu = cZakupu;
                    item.ITM8 = reader.GetString(8);
                    try
                    {
                        item.Stan2 = reader.GetDecimal(9);
                    }
                    catch { try { item.Stan2 = reader.GetDecimal(9); } catch { } }
                    try
                    {
                        item.Roznica = reader.GetDecimal(10);
                    }
                    catch { try { item.Roznica = reader.GetDecimal(10); } catch { item.Roznica = Convert.ToDecimal(reader.GetString(10)); } }

                    item.Priorytet = reader.GetInt32(11);
                    // These reads share one try, so a failure at nom also skips dostawca, aktywny
                    // and vat. vat first holds the raw code from column 15, which is then replaced
                    // by the Program.StawkiVat entry at that index. If that lookup throws, the raw
                    // code stays in vat.
                    try
                    {
                        item.nom = reader.GetString(12);
                        item.dostawca = reader.GetString(13);
                        item.aktywny = reader.GetString(14);
                        item.vat = reader.GetInt32(15);
                        item.vat = Program.StawkiVat[item.vat];
                    }
                    catch { }
                    try
                    {
                        // A NULL dlv becomes 0 instead of throwing; any other read error leaves
                        // DLV at its default.
                        item.DLV = reader.IsDBNull(16) ? 0 : reader.GetInt32(16);
                    }
                    catch { }
                    try
                    {
                        item._zarzad = reader.IsDBNull(17) ? 0 : reader.GetInt32(17);
                    }
                    catch { }
                    try
                    {
                        item.jm = reader.GetString(18);
                    }
                    catch { }
                    try
                    {
                        item.przelicznik = reader.GetDecimal(19);

                    }
                    catch { }
                    try
                    {
                        item.Alert = reader.GetString(20);

                    }
                    catch { }
                    try
                    {
                        item.cenaZakupuCADENCIER = reader.GetDecimal(21);

                    }
                    catch { }
                    try
                    {
                        item.RotacjaSiec = reader.GetDecimal(22);

                    }
                    catch { }
                    // Found is set only after every required column has been read, so callers can
                    // test it to tell a hit from the unfilled ClassItem.
                    item.Found = true;
                    result = item;
                }
            }
            catch { }
            // The reader and the command are released on every path, but the shared connection
            // from Program is not closed here.
            if (reader != null)
            {
                if (!reader.IsClosed)
                    reader.Close();
                reader.Dispose();
            }
            command.Dispose();
            return result;
        }
        /// <summary>
        /// Looks a product up by itm8 instead of barcode, with no prefix handling. Returns the row
        /// with the highest priorytet, or an unfilled ClassItem.
        /// </summary>
        public static ClassItem SearchITM8(string itm)
        {
            ClassItem result = new ClassItem();
            try
            {
                // Uses the same normalization as Search, so "00123456" is bound as "123456".
                itm = long.Parse(itm).ToString();
            }
            catch { }
            SQLiteCommand command = new SQLiteCommand("SELECT ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat,dlv,zarzad,jm,przelicznik,alert,czakupuCAD,rotacjasiec FROM towary WHERE itm8=@itm ORDER BY priorytet DESC", Program.SqlConnTowary);
            if (TryConvert)
                command.CommandText = @"SELECT ean,nazwa,
            CAST (Replace(csprzedazy,',','.') as decimal) as [csprzedazy],
stan,
CAST (Replace(rotacja,',','.') as decimal) as [rotacja],
coli,marka,
CAST (Replace(czakupu,',','.') as decimal) as [czakupu],
itm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat,dlv,zarzad,jm,przelicznik,alert,czakupuCAD,rotacjasiec FROM towary WHERE itm8=@itm ORDER by priorytet DESC";
            command.Parameters.AddWithValue("@itm", itm);
            SQLiteDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
            }
            catch { }
            try
            {
                // Only the first row, the one with the highest priorytet, is turned into the
                // result.
                if (reader.Read())
                {
                    ClassItem item = new ClassItem();

                    item.EAN = reader.GetString(0);
                    // eanOrg is empty because no barcode was given.
                    item.eanOrg = "";
                    item.Nazwa = reader.GetString(1);
                    // Unlike Search, the sale price is read here without a try, so an unreadable
                    // column 2 drops the whole row.
                    item.cenaSprzedazy = reader.GetDecimal(2);
                    try
                    {
                        item.StanMag = reader.GetDecimal(3);
                    }
                    catch 
                    {
                        // Fallback chain for stock held as text. First the comma is swapped for
                        // the separator of a new NumberFormatInfo, which is culture-independent
                        // ".", so "3,5" becomes "3.5", and the text is parsed with the current
                        // culture. If that fails, the original text is parsed. If both fail,
                        // StanMag keeps its default.
                        try { item.StanMag = Convert.ToDecimal(reader.GetString(3).Replace(",", new NumberFormatInfo().NumberDecimalSeparator)); } catch { try { item.StanMag = Convert.ToDecimal(reader.GetString(3)); } catch { } }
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
                        // The last fallback has no guard here, so unparsable stan2 text aborts the
                        // row through the outer catch.
                        try { item.Stan2 = Convert.ToDecimal(reader.GetString(9).Replace(",", new NumberFormatInfo().NumberDecimalSeparator)); } catch { item.Stan2 = Convert.ToDecimal(reader.GetString(9)); }
                    }
                    try
                    {
                        item.Roznica = reader.GetDecimal(10);
                    }
                    catch
                    {
                        try { item.Roznica = Convert.ToDecimal(reader.GetString(10).Replace(",", new NumberFormatInfo().NumberDecimalSeparator)); } catch { item.Roznica = Convert.ToDecimal(reader.GetString(10)); }
                    }
                    // priorytet must be an integer, since a failure here loses the row.
                    item.Priorytet = reader.GetInt32(11);
                    try
                    {
                        item.nom = reader.GetString(12);
                        item.dostawca = reader.GetString(13);
                        item.aktywny = reader.GetString(14);
                        item.vat = reader.GetInt32(15);
                        item.vat = Program.StawkiVat[item.vat];
                    }
                    catch { }
                    try
                    {
                        item.DLV = reader.IsDBNull(16) ? 0 : reader.GetInt32(16);
                    }
                    catch { }
                    try
                    {
                        item._zarzad = reader.IsDBNull(17) ? 0 : reader.GetInt32(17);
                    }
                    catch { }
                    try
                    {
                        item.jm = reader.GetString(18);
                    }
                    catch { }
                    try
                    {
                        item.przelicznik = reader.GetDecimal(19);

                    }
                    catch { }
                    try
                    {
                        item.Alert = reader.GetString(20);

                    }
                    catch { }
                    try
                    {
                        item.cenaZakupuCADENCIER = reader.GetDecimal(21);

                    }
                    catch { }
                    try
                    {
                        item.RotacjaSiec = reader.GetDecimal(22);

                    }
                    catch { }
                    item.Found = true;

                    result = item;
                }
            }
            catch { }
            if (reader != null)
            {
                if (!reader.IsClosed)
                    reader.Close();
                reader.Dispose();
            }
            command.Dispose();
            return result;
        }
        /// <summary>
        /// Finds a product through an additional barcode. kodyean rows with that ean are joined to
        /// towary on itm8, and the result combines the towary data with the name and price stored
        /// in kodyean.
        /// </summary>
        public static ClassItem SearchDodatkowe(string ean)
        {
            ClassItem result = new ClassItem();
            try
            {
                ean = long.Parse(ean).ToString();
            }
            catch { }
            string eanNorm = ean;
            // Prefix codes get their last six digits zeroed instead of a LIKE match, so
            // "2912345678901" is searched as "2912345000000" and only matches kodyean rows stored
            // in that form.
            if (eanNorm.Length == 13)
            {
                if (eanNorm.StartsWith("21") || eanNorm.StartsWith("24") || eanNorm.StartsWith("29") || eanNorm.StartsWith("25") || eanNorm.StartsWith("27") || eanNorm.StartsWith("28"))
                {
                    eanNorm = eanNorm.Substring(0, 7) + "000000";
                }
            }
            // In this join, columns 1 and 2 come from kodyean, and column 17 is the kodyean
            // barcode, so the later indexes sit two higher than in Search. This text has 22
            // columns, so when TryConvert is false the reads at 22 to 24 fail and Alert,
            // cenaZakupuCADENCIER and RotacjaSiec stay unset.
            SQLiteCommand command = new SQLiteCommand("SELECT t.ean,d.nazwa,d.cena,t.stan,t.rotacja,t.coli,t.marka,t.czakupu,t.itm8,t.stan2,t.roznica,t.priorytet,t.nom,t.dostawca,t.aktywny,t.vat,d.prio,d.ean as [ean2],t.dlv,t.zarzad,t.jm,t.przelicznik  FROM towary t JOIN kodyean d ON t.itm8=d.itm8 WHERE d.ean=@ean", Program.SqlConnTowary);
            // The converted variant casts rotacja and czakupu but returns d.cena as stored, so the
            // sale price below depends on its text fallbacks when d.cena holds text.
            if (TryConvert)
                command.CommandText = @"SELECT t.ean,d.nazwa,d.cena,t.stan,
CAST (Replace(t.rotacja,',','.') as decimal) as [rotacja],
t.coli,t.marka,
CAST (Replace(t.czakupu,',','.') as decimal) as [czakupu],
t.itm8,t.stan2,t.roznica,t.priorytet,t.nom,t.dostawca,t.aktywny,t.vat,d.prio,d.ean as [ean2],t.dlv,t.zarzad,t.jm,t.przelicznik,t.alert,t.czakupuCAD,t.rotacjasiec  FROM towary t JOIN kodyean d ON t.itm8=d.itm8 WHERE d.ean=@ean";
            // There is no ORDER BY, so when several joined rows match, the one returned depends on
            // SQLite's scan order.
            command.Parameters.AddWithValue("@ean", eanNorm);
            SQLiteDataReader reader = null;
            try { reader = command.ExecuteReader(); }
            catch { }
            try
            {
                if (reader.Read())
                {
                    ClassItem item = new ClassItem();

                    item.eanOrg = ean;
                    item.EAN = reader.GetString(0);
                    item.Nazwa = reader.GetString(1);
                    decimal cZakupu = 0;
                    decimal cSprzedazy = 0;
                    try
                    {
                        cZakupu = reader.GetDecimal(7);
                    }
                    catch
                    {
                        // Fallback chain for the purchase price: GetDecimal, then parsing the text
                        // with the current culture, then parsing again after turning "." into ",".
                        // If all three fail, the price stays 0.
                        try { cZakupu = Convert.ToDecimal(reader.GetString(7)); } catch { try { cZakupu = Convert.ToDecimal(reader.GetString(7).Replace(".", ",")); } catch { } }
                    }
                    try
                    {
                        cSprzedazy = reader.GetDecimal(2);
                    }
                    catch
                    {
                        // The sale price from kodyean goes through the same three steps and also
                        // stays 0 if none succeeds.
                        try { cSprzedazy = Convert.ToDecimal(reader.GetString(2)); } catch { try { cSprzedazy = Convert.ToDecimal(reader.GetString(2).Replace(".", ",")); } catch { } }
                    }
                    item.cenaSprzedazy = cSprzedazy;
                    try
                    {
                        item.StanMag = reader.GetDecimal(3);
                    }
                    catch
                    {
                        try { item.StanMag = Convert.ToDecimal(reader.GetString(3).Replace(",", new NumberFormatInfo().NumberDecimalSeparator)); } catch { try { item.StanMag = Convert.ToDecimal(reader.GetString(3)); } catch { } }
                    }
                    item.Rotacja = reader.GetDecimal(4);
                    item.COLI = reader.GetString(5);
                    item.Marka = reader.GetString(6);
                    item.cenaZakupu = cZakupu;
                    item.ITM8 = reader.GetString(8);
                    try
                    {
                        item.Stan2 = reader.GetDecimal(9);
                    }
                    catch
                    {
                        try { item.Stan2 = Convert.ToDecimal(reader.GetString(9).Replace(",", new NumberFormatInfo().NumberDecimalSeparator)); } catch { item.Stan2 = Convert.ToDecimal(reader.GetString(9)); }
                    }
                    try
                    {
                        item.Roznica = reader.GetDecimal(10);
                    }
                    catch
                    {
                        try { item.Roznica = Convert.ToDecimal(reader.GetString(10).Replace(",", new NumberFormatInfo().NumberDecimalSeparator)); } catch { item.Roznica = Convert.ToDecimal(reader.GetString(10)); }
                    }
                    item.Priorytet = reader.GetInt32(11);
                    try
                    {
                        item.nom = reader.GetString(12);
                        item.dostawca = reader.GetString(13);
                        item.aktywny = reader.GetString(14);
                        item.vat = reader.GetInt32(15);
                        // EAN2 gets the kodyean barcode that matched. It is set before the
                        // StawkiVat lookup, so it survives a failure there, but it is skipped if
                        // nom, dostawca, aktywny or vat throws.
                        item.EAN2 = reader.GetString(17);
                        item.vat = Program.StawkiVat[item.vat];
                    }
                    catch { }
                    try
                    {
                        // From here on, indexes are two higher than in Search because d.prio and
                        // ean2 take positions 16 and 17.
                        item.DLV = reader.IsDBNull(18) ? 0 : reader.GetInt32(18);
                    }
                    catch { }
                    try
                    {
                        item._zarzad = reader.IsDBNull(19) ? 0 : reader.GetInt32(19);
                    }
                    catch { }
                    try
                    {
                        item.jm = reader.GetString(20);
                    }
                    catch { }
                    try
                    {
                        item.przelicznik = reader.GetDecimal(21);

                    }
                    catch { }
                    try
                    {
                        item.Alert = reader.GetString(22);

                    }
                    catch { }
                    try
                    {
                        item.cenaZakupuCADENCIER = reader.GetDecimal(23);

                    }
                    catch { }
                    try
                    {
                        item.RotacjaSiec = reader.GetDecimal(24);

                    }
                    catch { }
                    item.Found = true;
                    result = item;
                }
            }
            catch { }
            if (reader != null)
            {
                if (!reader.IsClosed)
                    reader.Close();
                reader.Dispose();
            }
            command.Dispose();

            return result;
        }
        /// <summary>
        /// Matches the same way as Search, including the LIKE for prefix codes, but returns every
        /// matching towary row, highest priorytet first. An empty list means no match or a failed
        /// query.
        /// </summary>
        public static List<ClassItem> SearchList(string ean)
        {
            List<ClassItem> result = new List<ClassItem>();
            try
            {
                ean = long.Parse(ean).ToString();
            }
            catch { }
            string eanNorm = ean;

            SQLiteCommand command = new SQLiteCommand("SELECT ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat,dlv,zarzad,jm,przelicznik,alert,czakupuCAD,rotacjasiec FROM towary WHERE ean=@ean order by priorytet DESC", Program.SqlConnTowary);
            if (TryConvert)
                command.CommandText = @"SELECT ean,nazwa,
CAST (Replace(csprzedazy,',','.') as decimal) as [csprzedazy],
stan,
CAST (Replace(rotacja,',','.') as decimal) as [rotacja],
coli,marka,
CAST (Replace(czakupu,',','.') as decimal) as [czakupu],
itm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat,dlv,zarzad,jm,przelicznik,alert,czakupuCAD,rotacjasiec FROM towary WHERE ean=@ean order by priorytet DESC";
            // Example: "2712345000017" becomes the pattern "2712345%", so every stored code
            // sharing those seven digits is listed.
            if (ean.Length == 13)
            {
                if (ean.StartsWith("21") || ean.StartsWith("24") || ean.StartsWith("29") || ean.StartsWith("25") || ean.StartsWith("27") || ean.StartsWith("28"))
                {
                    command.CommandText = command.CommandText.Replace("ean=@ean", "ean LIKE @ean");
                    eanNorm = ean.Substring(0, 7) + "%";
                }
            }
            command.Parameters.AddWithValue("@ean", eanNorm);

            SQLiteDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
            }
            catch { }
            try
            {
                // The try encloses the whole loop. If a required column fails on some row, reading
                // stops there and the rows already added are returned.
                while (reader.Read())
                {
                    ClassItem item = new ClassItem();
                    item.eanOrg = ean;

                    item.EAN = reader.GetString(0);
                    item.Nazwa = reader.GetString(1);
                    // The sale price has no guard in this method, so a non-decimal column 2 ends
                    // the loop.
                    item.cenaSprzedazy = reader.GetDecimal(2);
                    try
                    {
                        item.StanMag = reader.GetDecimal(3);
                    }
                    catch { try { item.StanMag = Convert.ToDecimal(reader.GetString(3).Replace(",", new NumberFormatInfo().NumberDecimalSeparator)); } catch { item.StanMag = Convert.ToDecimal(reader.GetString(3)); } }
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
                        // Here the comma is replaced with a literal "." and the text is parsed
                        // with the current culture. The unguarded last attempt ends the loop if it
                        // fails.
                        try { item.Stan2 = Convert.ToDecimal(reader.GetString(9).Replace(",", ".")); } catch { item.Stan2 = Convert.ToDecimal(reader.GetString(9)); }
                    }
                    try
                    {
                        item.Roznica = reader.GetDecimal(10);
                    }
                    catch
                    {
                        try { item.Roznica = Convert.ToDecimal(reader.GetString(10).Replace(",", ".")); } catch { item.Roznica = Convert.ToDecimal(reader.GetString(10)); }
                    }
                    item.Priorytet = reader.GetInt32(11);
                    try
                    {
                        item.nom = reader.GetString(12);
                        item.dostawca = reader.GetString(13);
                        item.aktywny = reader.GetString(14);
                        item.vat = reader.GetInt32(15);
                        item.vat = Program.StawkiVat[item.vat];
                    }
                    catch { }
                    try
                    {
                        item.DLV = reader.IsDBNull(16) ? 0 : reader.GetInt32(16);
                    }
                    catch { }
                    try
                    {
                        item._zarzad = reader.IsDBNull(17) ? 0 : reader.GetInt32(17);
                    }
                    catch { }
                    try
                    {
                        item.jm = reader.GetString(18);
                    }
                    catch { }
                    try
                    {
                        item.przelicznik = reader.GetDecimal(19);

                    }
                    catch { }
                    try
                    {
                        item.Alert = reader.GetString(20);

                    }
                    catch { }
                    try
                    {
                        item.cenaZakupuCADENCIER = reader.GetDecimal(21);

                    }
                    catch { }
                    try
                    {
                        item.RotacjaSiec = reader.GetDecimal(22);

                    }
                    catch { }
                    item.Found = true;
                    result.Add(item);
                }
            }
            catch { }
            if (reader != null)
            {
                if (!reader.IsClosed)
                    reader.Close();
                reader.Dispose();
            }
            command.Dispose();
            return result;
        }
        /// <summary>
        /// Returns every towary row with the given itm8, highest priorytet first. The unconverted
        /// text selects only 20 columns, so with TryConvert false the last three optional fields
        /// stay unset.
        /// </summary>
        public static List<ClassItem> SearchITM8List(string itm)
        {
            List<ClassItem> result = new List<ClassItem>();
            try
            {
                itm = long.Parse(itm).ToString();
            }
            catch { }
            SQLiteCommand command = new SQLiteCommand("SELECT ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat,dlv,zarzad,jm,przelicznik FROM towary WHERE itm8=@itm ORDER by priorytet DESC", Program.SqlConnTowary);
            if (TryConvert)
                command.CommandText = @"SELECT ean,nazwa,
            CAST (Replace(csprzedazy,',','.') as decimal) as [csprzedazy],
stan,
CAST (Replace(rotacja,',','.') as decimal) as [rotacja],
coli,marka,
CAST (Replace(czakupu,',','.') as decimal) as [czakupu],
itm8,stan2,roznica,priorytet,nom,dostawca,aktywny,vat,dlv,zarzad,jm,przelicznik,alert,czakupuCAD,rotacjasiec FROM towary WHERE itm8=@itm ORDER by priorytet DESC";
            command.Parameters.AddWithValue("@itm", itm);
            SQLiteDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
            }
            catch { }
            try
            {
                while (reader.Read())
                {
                    ClassItem item = new ClassItem();

                    // eanOrg is empty because the search was by itm8.
                    item.eanOrg = "";
                    item.EAN = reader.GetString(0);
                    item.Nazwa = reader.GetString(1);
                    item.cenaSprzedazy = reader.GetDecimal(2);
                    try
                    {
                        item.StanMag = reader.GetDecimal(3);
                    }
                    catch
                    {
                        // Stock text like "3,5" is tried as "3.5" first; the unguarded second
                        // parse ends the loop if both attempts fail.
                        try { item.StanMag = Convert.ToDecimal(reader.GetString(3).Replace(",", ".")); } catch { item.StanMag = Convert.ToDecimal(reader.GetString(3)); }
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
                        try { item.Stan2 = Convert.ToDecimal(reader.GetString(9).Replace(",", ".")); } catch { item.Stan2 = Convert.ToDecimal(reader.GetString(9)); }
                    }
                    try
                    {
                        item.Roznica = reader.GetDecimal(10);
                    }
                    catch
                    {
                        try { item.Roznica = Convert.ToDecimal(reader.GetString(10).Replace(",", new NumberFormatInfo().NumberDecimalSeparator)); } catch { item.Roznica = Convert.ToDecimal(reader.GetString(10)); }
                    }
                    item.Priorytet = reader.GetInt32(11);
                    try
                    {
                        item.nom = reader.GetString(12);
                        item.dostawca = reader.GetString(13);
                        item.aktywny = reader.GetString(14);
                        item.vat = reader.GetInt32(15);
                        item.vat = Program.StawkiVat[item.vat];
                    }
                    catch { }
                    try
                    {
                        item.DLV = reader.IsDBNull(16) ? 0 : reader.GetInt32(16);
                    }
                    catch { }
                    try
                    {
                        item._zarzad = reader.IsDBNull(17) ? 0 : reader.GetInt32(17);
                    }
                    catch { }
                    try
                    {
                        item.jm = reader.GetString(18);
                    }
                    catch { }
                    try
                    {
                        item.przelicznik = reader.GetDecimal(19);

                    }
                    catch { }
                    try
                    {
                        item.Alert = reader.GetString(20);

                    }
                    catch { }
                    try
                    {
                        item.cenaZakupuCADENCIER = reader.GetDecimal(21);

                    }
                    catch { }
                    try
                    {
                        item.RotacjaSiec = reader.GetDecimal(22);

                    }
                    catch { }
                    item.Found = true;
                    result.Add(item);
                }
            }
            catch { }
            if (reader != null)
            {
                if (!reader.IsClosed)
                    reader.Close();
                reader.Dispose();
            }
            command.Dispose();
            return result;
        }
        /// <summary>
        /// Uses the same kodyean join and the same zeroing of prefix codes as SearchDodatkowe, but
        /// wraps the match in a list.
        /// </summary>
        public static List<ClassItem> SearchDodatkoweList(string ean)
        {
            List<ClassItem> result = new List<ClassItem>();
            try
            {
                ean = long.Parse(ean).ToString();
            }
            catch { }
            string eanNorm = ean;
            // "2812345678901" is searched as "2812345000000", which matches only kodyean entries
            // stored with six trailing zeros.
            if (eanNorm.Length == 13)
            {
                if (eanNorm.StartsWith("21") || eanNorm.StartsWith("24") || eanNorm.StartsWith("29") || eanNorm.StartsWith("25") || eanNorm.StartsWith("27") || eanNorm.StartsWith("28"))
                {
                    eanNorm = eanNorm.Substring(0, 7) + "000000";
                }
            }
            SQLiteCommand command = new SQLiteCommand("SELECT t.ean,d.nazwa,d.cena,t.stan,t.rotacja,t.coli,t.marka,t.czakupu,t.itm8,t.stan2,t.roznica,t.priorytet,t.nom,t.dostawca,t.aktywny,t.vat,d.prio,d.ean as [ean2],t.dlv,t.zarzad,t.jm,t.przelicznik FROM towary t JOIN kodyean d ON t.itm8=d.itm8 WHERE d.ean=@ean", Program.SqlConnTowary);
            if (TryConvert)
                command.CommandText = @"SELECT t.ean,d.nazwa,d.cena,t.stan,
CAST (Replace(t.rotacja,',','.') as decimal) as [rotacja],
t.coli,t.marka,
CAST (Replace(t.czakupu,',','.') as decimal) as [czakupu],
t.itm8,t.stan2,t.roznica,t.priorytet,t.nom,t.dostawca,t.aktywny,t.vat,d.prio,d.ean as [ean2],t.dlv,t.zarzad,t.jm,t.przelicznik,t.alert,t.czakupuCAD,t.rotacjasiec   FROM towary t JOIN kodyean d ON t.itm8=d.itm8 WHERE d.ean=@ean";
            command.Parameters.AddWithValue("@ean", eanNorm);
            SQLiteDataReader reader = null;
            try { reader = command.ExecuteReader(); }
            catch { }
            try
            {
                // Only the first joined row is read, so the returned list is empty or holds one
                // item.
                if (reader.Read())
                {
                    ClassItem item = new ClassItem();

                    item.eanOrg = ean;
                    item.EAN = reader.GetString(0);
                    item.Nazwa = reader.GetString(1);
                    decimal cZakupu = 0;
                    decimal cSprzedazy = 0;
                    try
                    {
                        cZakupu = reader.GetDecimal(7);
                    }
                    catch
                    {
                        // Purchase price fallbacks: decimal, then the text in the current culture,
                        // then the text with "." turned into ","; otherwise the price stays 0.
                        try { cZakupu = Convert.ToDecimal(reader.GetString(7)); } catch { try { cZakupu = Convert.ToDecimal(reader.GetString(7).Replace(".", ",")); } catch { } }
                    }
                    try
                    {
                        cSprzedazy = reader.GetDecimal(2);
                    }
                    catch
                    {
                        try { cSprzedazy = Convert.ToDecimal(reader.GetString(2)); } catch { try { cSprzedazy = Convert.ToDecimal(reader.GetString(2).Replace(".", ",")); } catch { } }
                    }
                    item.cenaSprzedazy = cSprzedazy;
                    try
                    {
                        item.StanMag = reader.GetDecimal(3);
                    }
                    catch
                    {
                        try { item.StanMag = Convert.ToDecimal(reader.GetString(3).Replace(",", new NumberFormatInfo().NumberDecimalSeparator)); } catch { try { item.StanMag = Convert.ToDecimal(reader.GetString(3)); } catch { } }
                    }
                    item.Rotacja = reader.GetDecimal(4);
                    item.COLI = reader.GetString(5);
                    item.Marka = reader.GetString(6);
                    item.cenaZakupu = cZakupu;
                    item.ITM8 = reader.GetString(8);
                    try
                    {
                        item.Stan2 = reader.GetDecimal(9);
                    }
                    catch
                    {
                        try { item.Stan2 = Convert.ToDecimal(reader.GetString(9).Replace(",", new NumberFormatInfo().NumberDecimalSeparator)); } catch { item.Stan2 = Convert.ToDecimal(reader.GetString(9)); }
                    }
                    try
                    {
                        item.Roznica = reader.GetDecimal(10);
                    }
                    catch
                    {
                        try { item.Roznica = Convert.ToDecimal(reader.GetString(10).Replace(",", new NumberFormatInfo().NumberDecimalSeparator)); } catch { item.Roznica = Convert.ToDecimal(reader.GetString(10)); }
                    }
                    item.Priorytet = reader.GetInt32(11);
                    try
                    {
                        item.nom = reader.GetString(12);
                        item.dostawca = reader.GetString(13);
                        item.aktywny = reader.GetString(14);
                        item.vat = reader.GetInt32(15);
                        // As in SearchDodatkowe, EAN2 is the barcode that matched in kodyean, and
                        // the indexes after it are shifted by two.
                        item.EAN2 = reader.GetString(17);
                        item.vat = Program.StawkiVat[item.vat];
                    }
                    catch { }
                    try
                    {
                        item.DLV = reader.IsDBNull(18) ? 0 : reader.GetInt32(18);
                    }
                    catch { }
                    try
                    {
                        item._zarzad = reader.IsDBNull(19) ? 0 : reader.GetInt32(19);
                    }
                    catch { }
                    try
                    {
                        item.jm = reader.GetString(20);
                    }
                    catch { }
                    try
                    {
                        item.przelicznik = reader.GetDecimal(21);

                    }
                    catch { }
                    try
                    {
                        item.Alert = reader.GetString(22);

                    }
                    catch { }
                    try
                    {
                        item.cenaZakupuCADENCIER = reader.GetDecimal(23);

                    }
                    catch { }
                    try
                    {
                        item.RotacjaSiec = reader.GetDecimal(24);

                    }
                    catch { }
                    item.Found = true;
                    result.Add(item);
                }
            }
            catch { }
            if (reader != null)
            {
                if (!reader.IsClosed)
                    reader.Close();
                reader.Dispose();
            }
            command.Dispose();
            return result;
        }
        /// <summary>
        /// Returns the distinct kodyean barcodes that share the itm8 of the towary row with barcode
        /// eanPrio, in reader order. An empty argument returns an empty list without running a
        /// query.
        /// </summary>
        public static List<string> GetMultikody(string eanPrio)
        {
            List<string> result = new List<string>();
            if (eanPrio == "")
                return result;
            SQLiteCommand command = new SQLiteCommand("", Program.SqlConnTowary);
            // The subquery is scalar. If several towary rows share the barcode, SQLite uses the
            // itm8 of the first one it finds. If none matches, it yields NULL, nothing equals
            // NULL, and the list comes back empty.
            command.CommandText = "SELECT ean from kodyean WHERE itm8=(select itm8 FROM towary WHERE ean=@ean)";
            command.Parameters.AddWithValue("@ean", eanPrio);
            // Unlike the search methods, this ExecuteReader is not wrapped, so a failing query
            // throws to the caller.
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                try
                {
                    string s = reader.GetString(0);
                    // Duplicates are skipped with a linear Contains. A NULL ean throws in
                    // GetString and the catch skips it.
                    if (result.Contains(s))
                        continue;
                    result.Add(s);
                }
                catch { }

            }
            if (reader != null)
            {
                if (!reader.IsClosed)
                    reader.Close();
                reader.Dispose();
            }
            command.Dispose();

            return result;
        }
        /// <summary>
        /// Sets TryConvert to true, so later towary lookups use the converting query texts.
        /// </summary>
        public static void CheckConvert()
        {
            TryConvert = true;
        }
        /// <summary>
        /// Builds the document history for a product. It returns pozycje rows joined to their
        /// dokumenty, read through Program.SqlConnZamowienia, whose ean is the given code or any
        /// kodyean barcode sharing its itm8. Rows are ordered by the number of days until each
        /// document ends.
        /// </summary>
        public static List<ClassItemHistoria> SearchH(string ean)
        {
            List<ClassItemHistoria> result = new List<ClassItemHistoria>();
            try
            {
                ean = long.Parse(ean).ToString();
            }
            catch { }
            SQLiteCommand command2 = new SQLiteCommand("", Program.SqlConnTowary);
            // The related barcodes live on the towary connection and the history on another one,
            // so they are collected first and passed in as parameters.
            command2.CommandText = "select ean from kodyean WHERE itm8=(SELECT itm8 FROM towary WHERE ean=@ean)";
            command2.Parameters.AddWithValue("@ean", ean);
            List<string> moreEan = new Jalvezo.JalvezoSQLite().FillListOfString(command2, 0);

            SQLiteCommand command = new SQLiteCommand("SELECT ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,stan2,roznica FROM towary WHERE ean=@ean order by priorytet desc", Program.SqlConnZamowienia);
            // julianday(data_end) minus julianday('now') grows with the end date, so documents
            // that ended longest ago come first and those ending furthest ahead come last.
            if (moreEan.Count == 0)
                command.CommandText = @"SELECT p.ean,d.data_start,d.data_end,p.nazwa,d.opis,p.ilosc,p.ilecoli,p.ilewcoli,d.typ,Date()<d.data_end,julianday(d.data_end)-julianday('now'),d.opis,p.itmdostawy,p.cn,p.cb,p.dvl,p.infod,d.nrmea FROM pozycje p join dokumenty d ON p.IdDok=d.IdDok
                        WHERE p.ean=@ean
                        ORDER BY julianday(d.data_end)-julianday('now')";
            else
            {
                string moreeans = "";
                int idx = 0;
                foreach (string el in moreEan)
                {
                    // Each related barcode gets its own parameter. Two barcodes give "@m0,@m1,",
                    // and trimming the last comma leaves "@m0,@m1" for the IN list.
                    moreeans += "@m" + idx + ",";
                    command.Parameters.AddWithValue("@m" + idx, el);
                    idx++;
                }
                moreeans = moreeans.Substring(0, moreeans.Length - 1);
                command.CommandText = @"SELECT p.ean,d.data_start,d.data_end,p.nazwa,d.opis,p.ilosc,p.ilecoli,p.ilewcoli,d.typ,Date()<d.data_end,julianday(d.data_end)-julianday('now'),d.opis,p.itmdostawy,p.cn,p.cb,p.dvl,p.infod,d.nrmea FROM pozycje p join dokumenty d ON p.IdDok=d.IdDok
            WHERE p.ean=@ean OR p.ean IN (" + moreeans + ") ORDER BY julianday(d.data_end)-julianday('now')";
            }
            // For prefix codes, only the p.ean=@ean test becomes a LIKE on the first seven digits;
            // the IN list still compares exact values.
            if (ean.Length == 13)
            {
                if (ean.StartsWith("21") || ean.StartsWith("24") || ean.StartsWith("29") || ean.StartsWith("25") || ean.StartsWith("27") || ean.StartsWith("28"))
                {
                    // This needs the exact text "p.ean=@ean" in whichever query text was chosen
                    // above.
                    command.CommandText = command.CommandText.Replace("p.ean=@ean", "p.ean LIKE @ean");
                    ean = ean.Substring(0, 7) + "%";
                }
            }
            
            command.Parameters.AddWithValue("@ean", ean);
            command.Parameters.AddWithValue("@data", DateTime.Today);
            SQLiteDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
            }
            catch { }
            try
            {
                // Column 9 is 1 while the document's end date is still after today, so Zakonczone
                // (ended) is true once it has ended or ends today. Column 10 is the fractional
                // number of days until the end, which is negative for past documents.
                while (reader.Read())
                {
                    ClassItemHistoria item = new ClassItemHistoria();
                    item.EAN = reader.GetString(0);
                    // Stored codes with one of the six prefixes are reported with their last six
                    // digits zeroed, so "2412345067890" becomes "2412345000000" and all variants
                    // show the same EAN.
                    if (item.EAN.Length == 13)
                    {
                        if (item.EAN.StartsWith("21") || item.EAN.StartsWith("24") || item.EAN.StartsWith("29") || item.EAN.StartsWith("25") || item.EAN.StartsWith("27") || item.EAN.StartsWith("28"))
                        {
                            item.EAN = item.EAN.Substring(0, 7) + "000000";
                        }
                    }
                    // Columns 0 to 4, 6 to 11 and 16 have no try of their own. Any failure in them
                    // ends the loop and keeps the rows collected so far.
                    item.DataStart = reader.GetDateTime(1);
                    item.DataEnd = reader.GetDateTime(2);
                    item.Nazwa = reader.GetString(3);
                    item.Opis = reader.GetString(4);
                    item.OpisDok = reader.GetString(11);
                    try
                    {
                        item.ITM8 = reader.GetString(12);
                    }
                    catch { }
                    try
                    {
                        item.Ilesztuk = reader.GetDecimal(5);
                    }
                    catch
                    {
                        // This fallback turns a comma into "." before parsing with the current
                        // culture. It is unguarded, so failing text ends the loop.
                        item.Ilesztuk = Convert.ToDecimal(reader.GetString(5).Replace(",", new NumberFormatInfo().NumberDecimalSeparator));
                    }
                    item.Ilecoli = reader.GetInt32(6);
                    item.Ilewcoli = reader.GetInt32(7);
                    // A value of 1 in d.typ marks the document as promotional; any other value
                    // does not.
                    item.Promocyjne = reader.GetInt32(8)==1;
                    item.Zakonczone = !(reader.GetInt32(9) == 1);
                    // Order holds the days until the end as a float, for example 2.5 for a
                    // document ending in two and a half days or -10 for one that ended ten days
                    // ago.
                    item.Order = reader.GetFloat(10);
                    try
                    {
                        item.cn = reader.GetDecimal(13);
                    }
                    catch { }
                    try
                    {
                        item.cb = reader.GetDecimal(14);
                    }
                    catch { }
                    try
                    {
                        item.dvl = reader.GetInt32(15);
                    }
                    catch { }
                    // A NULL infod becomes an empty string. Any other value must be text, or the
                    // row ends the loop.
                    if (reader.GetValue(16) == DBNull.Value)
                        item.infod = "";
                    else
                        item.infod = reader.GetString(16);
                    try
                    {
                        // A non-empty nrmea is appended to the document description after a line
                        // break, as "Nr MEA " plus the number. A NULL throws in GetString and is
                        // ignored.
                        string _nr = reader.GetString(17);
                        if (_nr != "")
                            item.OpisDok += "\nNr MEA " + _nr;
                    }
                    catch { }
                    result.Add(item);
                }
            }
            catch { }
            if (reader != null)
            {
                if (!reader.IsClosed)
                    reader.Close();
                reader.Dispose();
            }
            command.Dispose();

            SQLiteCommand cmdCheckProp = new SQLiteCommand(Program.SqlConnTowary);
            cmdCheckProp.CommandText = "SELECT COUNT(*) FROM towary WHERE ean=@ean AND itm8=@itm8";
            string resEan, resItm8;
            for (int j = 0; j < result.Count; j++)
            {
                resEan = result[j].EAN;
                resItm8 = result[j].ITM8;
                if (resItm8 == "" || resItm8.Length != 8 || !resItm8.StartsWith("6"))
                    continue;
                
                cmdCheckProp.Parameters.Clear();
                cmdCheckProp.Parameters.AddWithValue("@ean", resEan);
                cmdCheckProp.Parameters.AddWithValue("@itm8", resItm8);
            }
            cmdCheckProp.Dispose();
            command.Dispose();
            return result;
        }
        /// <summary>
        /// Returns a promotion from promocjewsystemie that matches either the barcode or the itm8
        /// and has not yet ended, picking the one that ends soonest. When none matches, IsPromo is
        /// left unset.
        /// </summary>
        public static ClassItemPromo CheckPromo(string ean, string itm8)
        {
            ClassItemPromo item = new ClassItemPromo();
            SQLiteCommand command = new SQLiteCommand("SELECT stara,nowa,data_start,data_end FROM promocjewsystemie  WHERE (ean=@ean OR itm8=@itm8) AND data_end>=@data ORDER by data_start", Program.SqlConnTowary);
            // date('now') is SQLite's current UTC date as 'YYYY-MM-DD', and data_end is compared
            // with it as stored, so a promotion whose data_end is today's date in that form still
            // matches.
            command.CommandText = "SELECT stara,nowa,data_start,data_end FROM promocjewsystemie  WHERE (ean=@ean OR itm8=@itm8) AND data_end>=date('now') ORDER BY data_end";
            command.Parameters.AddWithValue("@ean", ean);
            command.Parameters.AddWithValue("@itm8", itm8);
            command.Parameters.AddWithValue("@data", DateTime.Now.Date);
            SQLiteDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
            }
            catch { }
            try
            {
                // Only the first row is used. If reading it fails partway, some fields may already
                // be filled while IsPromo stays unset.
                if (reader.Read())
                {
                    item.ean = ean;
                    item.itm8 = itm8;
                    item.stara = reader.GetDecimal(0);
                    item.promocyjna = reader.GetDecimal(1);
                    item.data_start = reader.GetDateTime(2);
                    item.data_end = reader.GetDateTime(3);
                    item.IsPromo = true;
                }
            }
            catch { }
            if (reader != null)
            {
                if (!reader.IsClosed)
                    reader.Close();
                reader.Dispose();
            }
            command.Dispose();
            return item;
        }
        /// <summary>
        /// Works like CheckPromo, but matches only the barcode and takes itm8 from the promotion
        /// row.
        /// </summary>
        public static ClassItemPromo CheckPromoEanOnly(string ean)
        {
            ClassItemPromo item = new ClassItemPromo();
            SQLiteCommand command = new SQLiteCommand("SELECT stara,nowa,data_start,data_end FROM promocjewsystemie  WHERE (ean=@ean OR itm8=@itm8) AND data_end>=@data ORDER by data_start", Program.SqlConnTowary);
            command.CommandText = "SELECT stara,nowa,data_start,data_end,itm8 FROM promocjewsystemie  WHERE ean=@ean ORDER by data_start";
            // Ordering by data_start means that, when several unfinished promotions overlap, the
            // one that started first is returned.
            command.CommandText = "SELECT stara,nowa,data_start,data_end,itm8 FROM promocjewsystemie  WHERE ean=@ean  AND data_end>=date('now') ORDER by data_start";
            command.Parameters.AddWithValue("@ean", ean);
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
                    item.ean = ean;
                    // itm8 is read before the prices, so a NULL itm8 leaves the item without
                    // prices and with IsPromo unset.
                    item.itm8 = reader.GetString(4);
                    item.stara = reader.GetDecimal(0);
                    item.promocyjna = reader.GetDecimal(1);
                    item.data_start = reader.GetDateTime(2);
                    item.data_end = reader.GetDateTime(3);
                    item.IsPromo = true;
                }
            }
            catch { }
            if (reader != null)
            {
                if (!reader.IsClosed)
                    reader.Close();
                reader.Dispose();
            }
            command.Dispose();
            return item;
        }
        /// <summary>
        /// Reports whether kodydostaw holds the itm8, as whether the helper's value exceeds zero.
        /// The result starts as true and stays true if the helper throws.
        /// </summary>
        public static bool CheckPtaszek(string itm)
        {
            bool result = true;
            try
            {
                // Single quotes in the code are doubled and null becomes an empty string, so the
                // quoted literal in the SQL stays well-formed.
                result = new Jalvezo.JalvezoSQLite().GetInt("SELECT itm8 FROM kodydostaw WHERE itm8='" + (itm == null ? "" : itm.Replace("'", "''")) + "' LIMIT 1", Program.SqlConnTowary) > 0;
            }
            catch { }
            return result;
        }
        /// <summary>
        /// Sums ilosc over the kodydostaw rows for the itm8 and formats it with up to two decimals:
        /// 12.5 gives "12.5", 3.456 gives "3.46" and 10 gives "10". A result of 0 or -1 gives an
        /// empty string, and exceptions from the helper are not caught.
        /// </summary>
        public static string TekstPtaszek(string itm)
        {
            decimal result = 0;
            result = new Jalvezo.JalvezoSQLite().GetDecimal("SELECT SUM(ilosc) FROM kodydostaw WHERE itm8='" + (itm == null ? "" : itm.Replace("'", "''")) + "'", Program.SqlConnTowary);
            if (result == 0)
                return "";
            else if (result == -1)
                return "";
            else
                return result.ToString("0.##");
        }
        /// <summary>
        /// Returns the pliki and pozycje_okresy history for a product from
        /// Program.SqlConnOkresyTygodniowe as a DataTable, newest okres_start first. With clear
        /// set, it returns the empty table without touching the database.
        /// </summary>
        public static DataTable Historia(long _EAN, int ITM8, bool ean, bool clear)
        {
            string EAN = _EAN.ToString();
            DataTable dtHist = new DataTable();
            // The five typed columns are created before anything else, so callers get this layout
            // when clear is set or when the query fails.
            dtHist.Columns.Add("okres_start", typeof(DateTime));
            dtHist.Columns.Add("okres_end", typeof(DateTime));
            dtHist.Columns.Add("ilosc", typeof(decimal));
            dtHist.Columns.Add("cena", typeof(decimal));
            dtHist.Columns.Add("itm8", typeof(string));
            // order and dir are fixed strings placed into the ORDER BY, giving "okres_start desc".
            string order = "okres_start";
            string dir = "desc";
            string str = "";
            if (clear)
                return dtHist;
            try
            {
                SQLiteCommand command = new SQLiteCommand("", Program.SqlConnOkresyTygodniowe);
                if (ean)
                {
                    str = @"select p.okres_start,p.okres_end,po.ilosc,cast(po.cena as float)/cast(po.ilosc as float) as [cena],CAST (po.itm8 as text) as 'itm8'  FROM pliki p JOIN pozycje_okresy po ON p.id=po.IdPlik WHERE po.ean=@ean ORDER BY " + order + " " + dir;
                    command.CommandText = str;
                    command.Parameters.AddWithValue("@ean", _EAN);
                }
                else
                {
                    str = @"select p.okres_start,p.okres_end,po.ilosc,cast(po.cena as float)/cast(po.ilosc as float) as [cena],CAST (po.itm8 as text) as 'itm8' FROM pliki p JOIN pozycje_okresy po ON p.id=po.IdPlik WHERE po.itm8=@itm8 ORDER BY " + order + " " + dir;
                    command.CommandText = str;
                    command.Parameters.AddWithValue("@itm8", _EAN);
                }
                // The query matches rows whose ean equals _EAN or whose itm8 equals ITM8. cena is
                // po.cena divided by po.ilosc as floats: cena 30 with ilosc 4 gives 7.5, and ilosc
                // 0 gives NULL, since SQLite returns NULL on division by zero.
                str = @"select p.okres_start,p.okres_end,po.ilosc,cast(po.cena as float)/cast(po.ilosc as float) as [cena],CAST (po.itm8 as text) as 'itm8'  FROM pliki p JOIN pozycje_okresy po ON p.id=po.IdPlik WHERE po.ean=@ean OR po.itm8=@itm8 ORDER BY " + order + " " + dir;
                command.CommandText = str;
                command.Parameters.AddWithValue("@ean", _EAN);
                command.Parameters.AddWithValue("@itm8", ITM8);
                // When the code ends in seven zeros, rows with ean equal to @ean2 also match.
                // Replace removes every run of seven zeros, not only the trailing one, so
                // 1230000000 gives 123.
                if (EAN.EndsWith("0000000"))
                {
                    str = @"select p.okres_start,p.okres_end,po.ilosc,cast(po.cena as float)/cast(po.ilosc as float) as [cena],CAST (po.itm8 as text) as 'itm8'  FROM pliki p JOIN pozycje_okresy po ON p.id=po.IdPlik WHERE po.ean=@ean OR po.itm8=@itm8 OR po.ean=@ean2 ORDER BY " + order + " " + dir;
                    command.CommandText = str;
                    command.Parameters.AddWithValue("@ean2", long.Parse(EAN.Replace("0000000", "")));
                    
                }
                try
                {
                    // If the helper throws, dtHist keeps the empty typed table built above.
                    dtHist = new Jalvezo.JalvezoSQLite().FillDataTableSQL(command);
                }
                catch { }
                command.Dispose();
            }
            catch { }
            return dtHist;
        }
    }
}
