/*
 * Reads and writes one retail document through the shared connection Program.SqlConnZamowienia.
 * Wczytaj loads the header for an id. After that, every other member works on the lines whose
 * idDok equals IdDok. IlePozycji and Wartosc query the database each time they are read.
 * DodajPozycje first looks the EAN up through ZnajdzPozycje, then either adds to that line's
 * quantity or inserts a new line.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace PriceChecker
{
    /// <summary>
    /// A retail document: its header in dokumenty_detal and its lines in pozycje_detal, kept in
    /// signed pieces at the selling price.
    /// </summary>
    public class ClassDokumentDetaliczny
    {
        /// <summary>
        /// Stays -1 until Wczytaj finds a header row, and every line query filters on this value.
        /// </summary>
        public int IdDok = -1;
        public DateTime DataUtworzenia = DateTime.MinValue;
        public string Opis = "";
        public int Flaga = 0;

        public int IlePozycji
        {
            // Counted afresh on each read, so every access costs one query.
            get { return Convert.ToInt32(Skalar("SELECT COUNT(id) FROM pozycje_detal WHERE idDok=@idDok")); }
        }

        public decimal Wartosc
        {
            get
            {
                // SUM over no rows is NULL, which counts as 0.
                object wynik = Skalar("SELECT SUM(ilosc*cena) FROM pozycje_detal WHERE idDok=@idDok");
                // Lines of 3 at 2.50 and -1 at 2.50 give 5.00, because a negative quantity
                // subtracts.
                return wynik == DBNull.Value ? 0 : Convert.ToDecimal(wynik);
            }
        }

        private object Skalar(string sql)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, Program.SqlConnZamowienia))
            {
                cmd.Parameters.AddWithValue("@idDok", IdDok);
                return cmd.ExecuteScalar();
            }
        }

        public bool Wczytaj(int _id)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT opis,flaga,data_start FROM dokumenty_detal WHERE idDok=@idDok", Program.SqlConnZamowienia))
            {
                cmd.Parameters.AddWithValue("@idDok", _id);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // An unknown id returns false and leaves every field as it was, including
                    // IdDok.
                    if (!reader.Read()) return false;
                    IdDok = _id;
                    Opis = reader.GetString(0);
                    Flaga = reader.GetInt32(1);
                    DataUtworzenia = reader.GetDateTime(2);
                    return true;
                }
            }
        }

        /// <summary>
        /// Writes a new creation date and description (cut to 40 characters).
        /// </summary>
        public void Zmien(DateTime dataUtworzenia, string opis)
        {
            // Cut before writing so the database and Opis hold the same text: 45 characters keep
            // the first 40. A null opis throws here.
            if (opis.Length > 40) opis = opis.Substring(0, 40);
            using (SQLiteCommand cmd = new SQLiteCommand("UPDATE dokumenty_detal SET data_start=@data_start,opis=@opis WHERE idDok=@idDok", Program.SqlConnZamowienia))
            {
                cmd.Parameters.AddWithValue("@data_start", dataUtworzenia);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@idDok", IdDok);
                cmd.ExecuteNonQuery();
            }
            // The fields change only after the UPDATE has run, so a throwing command leaves them
            // as before.
            DataUtworzenia = dataUtworzenia;
            Opis = opis;
        }

        public DataTable WszystkiePozycje()
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM pozycje_detal WHERE idDok=@idDok", Program.SqlConnZamowienia);
            cmd.Parameters.AddWithValue("@idDok", IdDok);
            // Every column of this document's lines, filled by the Jalvezo helper.
            DataTable d = new Jalvezo.JalvezoSQLite().FillDataTableSQL(cmd);
            cmd.Dispose();
            return d;
        }

        /// <summary>
        /// The first line with this EAN: its id and quantity, or id -1 and 0.
        /// </summary>
        public void ZnajdzPozycje(string ean, out int id, out decimal ilosc)
        {
            id = -1;
            ilosc = 0;
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT id,ilosc FROM pozycje_detal WHERE idDok=@idDok AND ean=@ean", Program.SqlConnZamowienia))
            {
                cmd.Parameters.AddWithValue("@idDok", IdDok);
                cmd.Parameters.AddWithValue("@ean", ean);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row read is used. Other lines with the same EAN are ignored,
                    // and which row comes first is up to SQLite.
                    if (reader.Read())
                    {
                        id = reader.GetInt32(0);
                        ilosc = reader.GetDecimal(1);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a line, or with aktualizuj adds the quantity to the line already holding this EAN.
        /// </summary>
        public bool DodajPozycje(string ean, string itm8, string nazwa, decimal ilosc, decimal cena, bool aktualizuj)
        {
            int id;
            decimal jest;
            ZnajdzPozycje(ean, out id, out jest);
            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            // The test is id > 0, so the update path relies on line ids being positive. Without
            // aktualizuj, a repeated EAN gets a second line. In update mode itm8, nazwa and cena
            // are left alone. For example, a line with 2 pieces plus ilosc 3 becomes 5, and plus
            // -1 becomes 1.
            if (aktualizuj && id > 0)
            {
                cmd.CommandText = "UPDATE pozycje_detal SET ilosc=ilosc+@ilosc WHERE id=@id";
                cmd.Parameters.AddWithValue("@id", id);
            }
            else
            {
                cmd.CommandText = "INSERT INTO pozycje_detal(idDok,ean,itm8,nazwa,ilosc,cena) VALUES (@idDok,@ean,@itm8,@nazwa,@ilosc,@cena)";
                cmd.Parameters.AddWithValue("@idDok", IdDok);
                cmd.Parameters.AddWithValue("@ean", ean);
                cmd.Parameters.AddWithValue("@itm8", itm8);
                // Removes every U+0080 character from the name before storing it.
                cmd.Parameters.AddWithValue("@nazwa", nazwa.Replace('\u0080'.ToString(), ""));
                cmd.Parameters.AddWithValue("@cena", cena);
            }
            // Bound after the branch because both commands use it: as the amount added in the
            // UPDATE and as the starting quantity in the INSERT.
            cmd.Parameters.AddWithValue("@ilosc", ilosc);
            // True when a row was updated or inserted.
            bool result = cmd.ExecuteNonQuery() > 0;
            cmd.Dispose();
            return result;
        }
    }
}
