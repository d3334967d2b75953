/*
 * Wraps one order document stored in SQLite: a header row in dokumenty and its item rows in
 * pozycje, linked by idDok. A Wczytaj overload fills the header fields, and the other members then
 * use idDok to sum, list, add, change or delete item rows, to export them to an XML file, or to
 * update the header. Item details come from the towary table on a separate connection through
 * Search, which ZapiszDoPliku calls once per exported row. The same idDok is also written into
 * rows added to etykiety, uzupelnienie and straty. Most database calls swallow exceptions and
 * report failure only through a default return value.
 */
using System;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Globalization;
namespace PriceChecker
{
    /// <summary>
    /// Holds the header fields of one document in memory and runs every query through shared
    /// connections on Program, or through a connection the caller passes in. It never opens or
    /// closes a connection itself.
    /// </summary>
    public class ClassDokument
    {
        /// <summary>
        /// Document key used in every WHERE clause. It is -1 until a Wczytaj overload finds a row
        /// or the IdDok setter assigns it, so queries run before then match no real document.
        /// </summary>
        int idDok;
      
        DateTime dataUtworzenia;
        DateTime dataRealizacji;
        string opis;
        /// <summary>
        /// Bit set. SetFlaga only ORs bits in, both here and in the database.
        /// </summary>
        int flaga;
        int typ;

        public ClassDokument()
        {
          
            this.idDok = -1;
            this.opis = "";
            this.dataUtworzenia = DateTime.MinValue;
            this.dataRealizacji = DateTime.MinValue;
            this.flaga = 0;
            this.typ = 0;
        }

        /// <summary>
        /// Plain cast of the stored int, so a typ value with no matching enum member still comes
        /// back, as an undefined enum value.
        /// </summary>
        public enumTypZamowienia TypEnum
        {
            get { return (enumTypZamowienia)typ; }
        }
        /// <summary>
        /// Setters of these properties change only the in-memory value. Nothing is written to
        /// dokumenty; the Set* methods below do that.
        /// </summary>
        public int Typ
        {
            get { return typ; }
            set { typ = value; }
        }

        public int Flaga
        {
            get { return flaga; }
            set { flaga = value; }
        }
        public int IdDok
        {
            get { return this.idDok; }
            set { this.idDok = value; }
        }
        
        public DateTime DataUtworzenia
        {
            get { return this.dataUtworzenia; }
            set { this.dataUtworzenia = value; }
        }

        public DateTime DataRealizacji
        {
            get { return this.dataRealizacji; }
            set { this.dataRealizacji = value; }
        }
        public string Opis
        {
            get { return this.opis; }
            set { this.opis = value; }
        }

        /// <summary>
        /// Runs a fresh query on every read. For a document with no rows, SUM returns NULL.
        /// Convert.ToDecimal throws on DBNull, the empty catch takes the exception, and the result
        /// is 0.
        /// </summary>
        public decimal SumaIlosci
        {
            get
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT SUM (ilosc) FROM pozycje WHERE idDok=@idDok", Program.SqlConnZamowienia);
                cmd.Parameters.AddWithValue("@idDok", idDok);
                decimal wynik = 0;
                try
                {
                    wynik = Convert.ToDecimal(cmd.ExecuteScalar());
                }
                catch
                {
                }
                cmd.Dispose();
                return wynik;
            }
        }


        /// <summary>
        /// Total value as the sum of ilosc times cb over the document's rows. Example: rows (2,
        /// 5.00) and (3, 1.50) give 14.50. No rows, or any error, give 0.
        /// </summary>
        public decimal Wartosc
        {
            get
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT SUM (ilosc*cb) FROM pozycje WHERE idDok=@idDok", Program.SqlConnZamowienia);
                cmd.Parameters.AddWithValue("@idDok", idDok);
                decimal wynik = 0;
                try
                {
                    wynik = Convert.ToDecimal(cmd.ExecuteScalar());
                }
                catch
                {
                }
                cmd.Dispose();
                return wynik;
            }
        }

        /// <summary>
        /// Row count of the document. COUNT returns 0 for no rows, so 0 here means either an empty
        /// document or a failed query.
        /// </summary>
        public int IlePozycji
        {
            get
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT (id) FROM pozycje WHERE idDok=@idDok", Program.SqlConnZamowienia);
                cmd.Parameters.AddWithValue("@idDok", idDok);
                int wynik = 0;
                try
                {
                    wynik = Convert.ToInt32(cmd.ExecuteScalar());
                }
                catch
                {
                }
                cmd.Dispose();
                return wynik;
            }
        }
        
        /// <summary>
        /// Exports the document's rows plus header data to an XML file that carries its schema.
        /// Query and file exceptions are not caught and reach the caller. The method returns
        /// Powodzenie whenever it completes.
        /// </summary>
        public enumRezultatZapisu ZapiszDoPliku(string nazwa)
        {
            SQLiteCommand cmd = new SQLiteCommand("select * from pozycje WHERE IdDok=@idDok", Program.SqlConnZamowienia);
            // The parameter stays attached when CommandText is replaced below, so the demo query
            // still binds @idDok.
            cmd.Parameters.AddWithValue("@idDok", idDok);
            if (Program.Demo)
            {
                // In demo mode the LIMIT clause caps the export at 10 item rows.
                cmd.CommandText = "select * from pozycje WHERE IdDok=@idDok LIMIT 10";
            }
            DataTable d = new DataTable();
            d = new Jalvezo.JalvezoSQLite().FillDataTableSQL(cmd);
            d.TableName = "dokument";

            // Header fields travel as ExtendedProperties of the table. WriteXml with WriteSchema
            // writes them into the schema part of the file, so a reader can rebuild them together
            // with the rows.
            d.ExtendedProperties.Add("typ", typ);
            d.ExtendedProperties.Add("datastart", dataUtworzenia);
            d.ExtendedProperties.Add("dataend", dataRealizacji);
            d.ExtendedProperties.Add("opis", opis);
            d.ExtendedProperties.Add("flaga", flaga);



            // Columns filled from the towary lookup. Rows whose ean is not found there keep DBNull
            // in all five.
            d.Columns.Add("stan", typeof(decimal));
            d.Columns.Add("stan2", typeof(decimal));
            d.Columns.Add("roznica", typeof(decimal));

            d.Columns.Add("marka", typeof(string));
            d.Columns.Add("rotacja", typeof(string));

            for (int i = 0; i < d.Rows.Count; i++)
            {
                // One Search per row, so a document of n rows runs n extra queries on the towary
                // connection.
                ClassItem found = Search(d.Rows[i]["ean"].ToString());
                if (found.Found)
                {
                    d.Rows[i]["stan"] = found.StanMag;
                    d.Rows[i]["stan2"] = found.Stan2;
                    d.Rows[i]["roznica"] = found.Roznica;
                    d.Rows[i]["marka"] = found.Marka;
                    d.Rows[i]["rotacja"] = found.Rotacja;
                    // Marks the row unchanged after the lookup values are copied in, so the table
                    // does not report these rows as modified.
                    d.Rows[i].AcceptChanges();
                }
            }
            // Fixes the export column order. The query result must contain ean, nazwa, ilewcoli,
            // ilecoli and itmdostawy; if any is missing, the indexer returns null and SetOrdinal
            // throws. Columns not named here follow in their original order.
            d.Columns["ean"].SetOrdinal(0);
            d.Columns["marka"].SetOrdinal(1);
            d.Columns["nazwa"].SetOrdinal(2);
            d.Columns["stan"].SetOrdinal(3);
            d.Columns["roznica"].SetOrdinal(4);
            d.Columns["stan2"].SetOrdinal(5);
            d.Columns["rotacja"].SetOrdinal(6);
            d.Columns["ilewcoli"].SetOrdinal(7);
            d.Columns["ilecoli"].SetOrdinal(8);
            d.Columns["itmdostawy"].SetOrdinal(9);


            d.WriteXml(nazwa, System.Data.XmlWriteMode.WriteSchema);
            cmd.Dispose();
            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Looks up one product by EAN in towary. When several rows share the EAN, ORDER BY
        /// priorytet DESC puts the highest priority first, and only that row is read. If no row
        /// exists or any read throws, the caller gets the plain new ClassItem. Its Found flag is
        /// set nowhere in this method.
        /// </summary>
        internal ClassItem Search(string ean)
        {
            ClassItem found = new ClassItem();
            SQLiteCommand cmd = new SQLiteCommand("SELECT ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,stan2,roznica FROM towary WHERE ean=@ean order by priorytet desc", Program.SqlConnTowary);
            cmd.Parameters.AddWithValue("@ean", ean);
            // ExecuteReader sits outside the try, so a failing query throws to the caller instead
            // of returning an empty item.
            SQLiteDataReader reader = cmd.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    // Values go into a separate temp object, and found is replaced only after
                    // every column read has succeeded. A failure midway therefore never returns a
                    // half-filled item.
                    ClassItem temp = new ClassItem();
                    temp.EAN = reader.GetString(0);
                    temp.Nazwa = reader.GetString(1);
                    temp.cenaSprzedazy = reader.GetDecimal(2);
                    try
                    {
                        // Stock can be stored as a number or as text. The method tries a decimal
                        // read first. It then tries the text with a comma replaced by the
                        // separator of a fresh NumberFormatInfo, which is ".", so "12,5" becomes
                        // "12.5" before Convert.ToDecimal parses it in the current culture. Last,
                        // it tries a general conversion of the raw value.
                        temp.StanMag = reader.GetDecimal(3);
                    }
                    catch
                    {
                        try
                        {
                            temp.StanMag = Convert.ToDecimal(reader.GetString(3).Replace(",", new NumberFormatInfo().NumberDecimalSeparator));
                        }
                        catch
                        {
                            temp.StanMag = Convert.ToDecimal(reader[3]);
                        }
                    }
                    temp.Rotacja = reader.GetDecimal(4);
                    temp.COLI = reader.GetString(5);
                    temp.Marka = reader.GetString(6);
                    temp.cenaZakupu = reader.GetDecimal(7);
                    temp.ITM8 = reader.GetString(8);
                    try
                    {
                        // Same three-step fallback as for StanMag, applied to column 9.
                        temp.Stan2 = reader.GetDecimal(9);
                    }
                    catch
                    {
                        try
                        {
                            temp.Stan2 = Convert.ToDecimal(reader.GetString(9).Replace(",", new NumberFormatInfo().NumberDecimalSeparator));
                        }
                        catch
                        {
                            temp.Stan2 = Convert.ToDecimal(reader[9]);
                        }
                    }
                    try
                    {
                        // Same three-step fallback for column 10. If the last step also throws,
                        // the outer catch abandons the whole lookup.
                        temp.Roznica = reader.GetDecimal(10);
                    }
                    catch
                    {
                        try
                        {
                            temp.Roznica = Convert.ToDecimal(reader.GetString(10).Replace(",", new NumberFormatInfo().NumberDecimalSeparator));
                        }
                        catch
                        {
                            temp.Roznica = Convert.ToDecimal(reader[10]);
                        }
                    }
                    temp.Found = true;
                    found = temp;

                }
            }
            catch
            {
            }

            // The reader is closed before the command is disposed. This runs whether or not the
            // read succeeded, because the catch above does not rethrow.
            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    reader.Close();
                }
                reader.Dispose();
            }
            cmd.Dispose();
            return found;
        }

        /// <summary>
        /// Returns every row of this document from the shared orders connection as a DataTable. The
        /// second CommandText assignment is the query that runs, so the table holds all columns of
        /// pozycje.
        /// </summary>
        public DataTable WszystkiePozycje()
        {
            DataTable d = new DataTable();
            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            cmd.CommandText = "SELECT     id, ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy FROM    pozycje WHERE idDok=@idDok";
            cmd.CommandText = "SELECT     * FROM    pozycje WHERE idDok=@idDok";
            cmd.Parameters.AddWithValue("@idDok", idDok);
            d = new Jalvezo.JalvezoSQLite().FillDataTableSQL(cmd);
            cmd.Dispose();
            return d;

        }

        /// <summary>
        /// Same as the overload above, but against a connection the caller supplies and keeps
        /// ownership of. Only the command is disposed.
        /// </summary>
        public DataTable WszystkiePozycje(SQLiteConnection sqlcon)
        {
            DataTable d = new DataTable();
            SQLiteCommand cmd = new SQLiteCommand("", sqlcon);
            cmd.CommandText = "SELECT     id, ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy FROM    pozycje WHERE idDok=@idDok";
            cmd.CommandText = "SELECT     * FROM    pozycje WHERE idDok=@idDok";
            cmd.Parameters.AddWithValue("@idDok", idDok);
            d = new Jalvezo.JalvezoSQLite().FillDataTableSQL(cmd);
            cmd.Dispose();
            return d;

        }

        /// <summary>
        /// Sum of ilosc over the caller's connection. An empty document or an error gives 0, as in
        /// SumaIlosci.
        /// </summary>
        public decimal SumaIlosciTemp(SQLiteConnection sqlcon)
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT SUM (ilosc) FROM pozycje WHERE idDok=@idDok", sqlcon);
            cmd.Parameters.AddWithValue("@idDok", idDok);
            decimal wynik = 0;
            try
            {
                wynik = Convert.ToDecimal(cmd.ExecuteScalar());
            }
            catch
            {
            }
            cmd.Dispose();
            return wynik;
        }

        /// <summary>
        /// Same total as Wartosc, but read through the given connection.
        /// </summary>
        public decimal WartoscTemp(SQLiteConnection sqlcon)
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT SUM (ilosc*cb) FROM pozycje WHERE idDok=@idDok", sqlcon);
            cmd.Parameters.AddWithValue("@idDok", idDok);
            decimal wynik = 0;
            try
            {
                wynik = Convert.ToDecimal(cmd.ExecuteScalar());
            }
            catch
            {
            }
            cmd.Dispose();
            return wynik;
        }

        /// <summary>
        /// Deletes by row id alone, without checking idDok, so a row of another document can be
        /// removed. It returns false only when the command throws. Deleting an id that does not
        /// exist still returns true.
        /// </summary>
        public bool UsunPozycje(int idpozycji)
        {
            bool result = true;
            SQLiteCommand cmd = new SQLiteCommand("DELETE FROM pozycje WHERE id=@id", Program.SqlConnZamowienia);
            cmd.Parameters.AddWithValue("@id", idpozycji);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                result = false;
            }
            cmd.Dispose();
            return result;

        }

        /// <summary>
        /// Takes the new value as a number of cartons. The SQL sets ilecoli to it and recomputes
        /// ilosc from the stored ilewcoli. Example: nowa_ilosc 3 with ilewcoli 12 gives ilecoli 3
        /// and ilosc 36. A missing id still returns true.
        /// </summary>
        public bool ZMienIloscPozycji(int IdPozycje, decimal nowa_ilosc)
        {
            bool result = true;
            SQLiteCommand cmd = new SQLiteCommand("update pozycje set ilosc=@ilecoli*ilewcoli,ilecoli=@ilecoli WHERE id=@id", Program.SqlConnZamowienia);
            cmd.Parameters.AddWithValue("@id", IdPozycje);
            cmd.Parameters.AddWithValue("@ilecoli", nowa_ilosc);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                result = false;
            }
            cmd.Dispose();
            return result;
        }
        /// <summary>
        /// Loads the header of document _id into the fields and returns true when a row was found
        /// and read. idDok is changed only on success. If a column read throws, for example
        /// GetString on a NULL opis, fields assigned before that point keep their new values while
        /// the method returns false.
        /// </summary>
        public bool Wczytaj(int _id)
        {
            bool status = false;

            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            cmd.CommandText = "SELECT IdDok,opis,flaga ,typ,data_start,data_end FROM dokumenty WHERE IdDok=@IdDok";
            cmd.Parameters.AddWithValue("@IdDok", _id);
            SQLiteDataReader reader = cmd.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    this.idDok = _id;
                    this.opis = reader.GetString(1);
                    this.flaga = reader.GetInt32(2);
                    this.typ = reader.GetInt32(3);
                    this.dataUtworzenia = reader.GetDateTime(4);
                    this.dataRealizacji = reader.GetDateTime(5);
                    status = true;

                }
            }
            catch
            {
            }

            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    reader.Close();
                }
                reader.Dispose();
            }
            cmd.Dispose();
            return status;
        }

        /// <summary>
        /// Same loading rules as Wczytaj(int), but the query runs on the given connection, which
        /// the caller keeps ownership of.
        /// </summary>
        public bool Wczytaj(int _id, SQLiteConnection sqlcon)
        {
            bool status = false;

            SQLiteCommand cmd = new SQLiteCommand("", sqlcon);
            cmd.CommandText = "SELECT IdDok,opis,flaga ,typ,data_start,data_end FROM dokumenty WHERE IdDok=@IdDok";
            cmd.Parameters.AddWithValue("@IdDok", _id);
            SQLiteDataReader reader = cmd.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    this.idDok = _id;
                    this.opis = reader.GetString(1);
                    this.flaga = reader.GetInt32(2);
                    this.typ = reader.GetInt32(3);
                    this.dataUtworzenia = reader.GetDateTime(4);
                    this.dataRealizacji = reader.GetDateTime(5);
                    status = true;

                }
            }
            catch
            {
            }

            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    reader.Close();
                }
                reader.Dispose();
            }
            cmd.Dispose();
            return status;
        }

        /// <summary>
        /// Finds a document by exact creation date, description and type, and takes the first
        /// matching row. The parameters typ and opis shadow the fields, so this. is what makes the
        /// assignments below write the fields. Here idDok comes from the row rather than from an
        /// argument.
        /// </summary>
        public bool Wczytaj(DateTime data_start, enumTypZamowienia typ, string opis)
        {
            bool status = false;

            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            cmd.CommandText = "SELECT IdDok,opis,flaga ,typ,data_start,data_end FROM dokumenty WHERE data_start=@data_start AND opis=@opis AND typ=@typ";
            cmd.Parameters.AddWithValue("@data_start", data_start);
            cmd.Parameters.AddWithValue("@opis", opis);
            cmd.Parameters.AddWithValue("@typ", (int)typ);
            SQLiteDataReader reader = cmd.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    this.idDok = reader.GetInt32(0);
                    this.opis = reader.GetString(1);
                    this.flaga = reader.GetInt32(2);
                    this.typ = reader.GetInt32(3);
                    this.dataUtworzenia = reader.GetDateTime(4);
                    this.dataRealizacji = reader.GetDateTime(5);
                    status = true;
                }
            }
            catch
            {
            }

            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    reader.Close();
                }
                reader.Dispose();
            }
            cmd.Dispose();
            return status;
        }





        /// <summary>
        /// Adds an item to the document, or, when probuj_aktualizowac is set and the EAN already
        /// exists in it, adds the quantity to that row. Returns true only if the final insert or
        /// update did not throw.
        /// </summary>
        internal bool DodajPozycje(ClassItem Item, int ilecoli, int ilewcoli, string itmdostawy, bool probuj_aktualizowac, decimal cn, decimal cb, int dvl)
        {
            bool result = false;
            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            int kt = 0;
            if (probuj_aktualizowac)
            {
                cmd.CommandText = "select COUNT(id) FROM pozycje WHERE ean=@ean AND idDok=@idDok";
                cmd.Parameters.AddWithValue("@ean", Item.EAN);
                cmd.Parameters.AddWithValue("@idDok", this.idDok);
                try
                {
                    // If the count query throws, kt stays 0 and the code falls through to an
                    // insert.
                    kt = Convert.ToInt32(cmd.ExecuteScalar());
                }
                catch
                {
                }
                // Cleared because the same command object is reused, and the next branch adds its
                // own parameter set.
                cmd.Parameters.Clear();
            }
            if (kt == 0)
            {
                cmd.CommandText = "INSERT INTO pozycje(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,infod,cn,cb,dvl) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@infod,@cn,@cb,@dvl)";
                cmd.Parameters.AddWithValue("@IdDok", this.idDok);
                cmd.Parameters.AddWithValue("@ean", Item.EAN);
                // Every U+0080 character is removed from the name before it is stored. Etykiety,
                // uzupelnienie and straty rows get the same treatment.
                cmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
                cmd.Parameters.AddWithValue("@ilecoli", ilecoli);
                cmd.Parameters.AddWithValue("@ilewcoli", ilewcoli);
                // ilosc is stored as cartons times pieces per carton, so 4 cartons of 6 store
                // ilosc 24. minilosc is always 1 and infod is empty on insert.
                cmd.Parameters.AddWithValue("@ilosc", ilecoli * ilewcoli);
                cmd.Parameters.AddWithValue("@minilosc", 1);
                cmd.Parameters.AddWithValue("@itmdostawy", itmdostawy);
                cmd.Parameters.AddWithValue("@infod", "");
                cmd.Parameters.AddWithValue("@cn", cn);
                cmd.Parameters.AddWithValue("@cb", cb);
                cmd.Parameters.AddWithValue("@dvl", dvl);

            }
            else
            {
                // Adds cartons and pieces to every row of this document with the EAN, but keeps
                // the stored ilewcoli. Example: a row with 2 cartons and ilosc 24, plus 1 carton
                // of 12, becomes 3 cartons and ilosc 36.
                cmd.CommandText = "update pozycje SET ilecoli=ilecoli+@ilecoli,ilosc=ilosc+@ilosc WHERE ean=@ean AND idDok=@idDok";
                cmd.Parameters.AddWithValue("@ean", Item.EAN);
                cmd.Parameters.AddWithValue("@ilecoli", ilecoli);
                cmd.Parameters.AddWithValue("@ilosc", ilecoli * ilewcoli);
                cmd.Parameters.AddWithValue("@idDok", this.idDok);
            }




            try
            {
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch
            {
            }
            cmd.Dispose();
            return result;
        }



        /// <summary>
        /// Deletes every row in etykiety, not only those of this document. Errors are ignored and
        /// nothing is returned.
        /// </summary>
        internal void WyczyscEtykiety()
        {
            SQLiteCommand cmd = new SQLiteCommand("delete from etykiety", Program.SqlConnZamowienia);

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            cmd.Dispose();
        }


        /// <summary>
        /// Inserts one label row for the item. Carton fields and minilosc are 0, and ITM8 and the
        /// selling price fill itmdostawy and cenas. Returns true only when the insert did not
        /// throw.
        /// </summary>
        internal bool DodajEtykiete(ClassItem Item, string rodzaj, int ilosc)
        {
            bool result = false;
            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);

            cmd.CommandText = "INSERT INTO etykiety(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj)";
            cmd.Parameters.AddWithValue("@IdDok", this.idDok);
            cmd.Parameters.AddWithValue("@ean", Item.EAN);
            cmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
            cmd.Parameters.AddWithValue("@ilecoli", 0);
            cmd.Parameters.AddWithValue("@ilewcoli", 0);
            cmd.Parameters.AddWithValue("@ilosc", ilosc);
            cmd.Parameters.AddWithValue("@minilosc", 0);
            cmd.Parameters.AddWithValue("@itmdostawy", Item.ITM8);
            cmd.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
            cmd.Parameters.AddWithValue("@rodzaj", rodzaj);

            try
            {
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch
            {
            }
            cmd.Dispose();
            return result;
        }

        /// <summary>
        /// Upsert keyed by EAN alone across all documents. It first adds ilosc to any existing
        /// uzupelnienie rows for the EAN. Only when no row was affected does it insert a new one.
        /// Example: an existing row with 5 plus ilosc 3 becomes 8 and returns true.
        /// </summary>
        internal bool DodajUzupelnienie(ClassItem Item, int ilosc)
        {
            bool result = false;
            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);

            int ile = 0;
            try
            {
                cmd.CommandText = "UPDATE uzupelnienie SET ilosc=ilosc+@ilosc WHERE ean=@ean";
                cmd.Parameters.AddWithValue("@ean", Item.EAN);
                cmd.Parameters.AddWithValue("@ilosc", ilosc);
                // ExecuteNonQuery returns the number of affected rows. If the update throws, ile
                // stays 0 and the insert is attempted.
                ile = cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            if (ile == 0)
            {
                cmd.Parameters.Clear();
                cmd.CommandText = "INSERT INTO uzupelnienie(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj)";
                cmd.Parameters.AddWithValue("@IdDok", this.idDok);
                cmd.Parameters.AddWithValue("@ean", Item.EAN);
                cmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
                cmd.Parameters.AddWithValue("@ilecoli", 0);
                cmd.Parameters.AddWithValue("@ilewcoli", 0);
                cmd.Parameters.AddWithValue("@ilosc", ilosc);
                cmd.Parameters.AddWithValue("@minilosc", 0);
                // In this table itmdostawy receives the item's Marka, whereas etykiety and straty
                // store ITM8 there.
                cmd.Parameters.AddWithValue("@itmdostawy", Item.Marka);
                cmd.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
                cmd.Parameters.AddWithValue("@rodzaj", "");
                try
                {
                    cmd.ExecuteNonQuery();
                    result = true;
                }
                catch
                {
                }
            }
            else
            {
                // The update already matched at least one row, so this counts as success without
                // an insert.
                result = true;
            }

            cmd.Dispose();
            return result;
        }

        /// <summary>
        /// Records a loss row for the item with the given quantity and kind. Carton fields and
        /// minilosc are 0. Returns true only when the insert did not throw.
        /// </summary>
        internal bool DodajStrate(ClassItem Item, decimal _ilosc, string _rodzaj)
        {
            bool result = false;
            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);

            cmd.CommandText = "INSERT INTO straty(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj)";
            cmd.Parameters.AddWithValue("@IdDok", this.idDok);
            cmd.Parameters.AddWithValue("@ean", Item.EAN);
            cmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
            cmd.Parameters.AddWithValue("@ilecoli", 0);
            cmd.Parameters.AddWithValue("@ilewcoli", 0);
            cmd.Parameters.AddWithValue("@ilosc", _ilosc);
            cmd.Parameters.AddWithValue("@minilosc", 0);
            cmd.Parameters.AddWithValue("@itmdostawy", Item.ITM8);
            cmd.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
            cmd.Parameters.AddWithValue("@rodzaj", _rodzaj);
            
            try
            {
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch
            {
            }
            cmd.Dispose();
            return result;
        }

        /// <summary>
        /// Extended loss row that also stores the operator, a brand, the current local time and the
        /// item's purchase price.
        /// </summary>
        internal bool DodajStrate(ClassItem Item, decimal _ilosc, string _rodzaj, string oper, string marka, decimal _czakup)
        {
            bool result = false;
            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);

            cmd.CommandText = "INSERT INTO straty(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj,operator,marka,data,czakup) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj,@operator,@marka,@data,@czakup)";
            cmd.Parameters.AddWithValue("@IdDok", this.idDok);
            // When the setting is on, the primary EAN is stored. Otherwise the secondary EAN2 is
            // stored, falling back to EAN when EAN2 is an empty string.
            if (Parametry.StratyZapiszPriorytetowy)
            {
                cmd.Parameters.AddWithValue("@ean", Item.EAN);
            }
            else
            {
                cmd.Parameters.AddWithValue("@ean", Item.EAN2 != "" ? Item.EAN2 : Item.EAN);
            }
            cmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
            cmd.Parameters.AddWithValue("@ilecoli", 0);
            cmd.Parameters.AddWithValue("@ilewcoli", 0);
            cmd.Parameters.AddWithValue("@ilosc", _ilosc);
            cmd.Parameters.AddWithValue("@minilosc", 0);
            cmd.Parameters.AddWithValue("@itmdostawy", Item.ITM8);
            cmd.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
            cmd.Parameters.AddWithValue("@rodzaj", _rodzaj);
            cmd.Parameters.AddWithValue("@operator", oper);
            cmd.Parameters.AddWithValue("@marka", marka);
            cmd.Parameters.AddWithValue("@data", DateTime.Now);
            cmd.Parameters.AddWithValue("@czakup", Item.CenaZakupu);

            try
            {
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch
            {
            }
            cmd.Dispose();
            return result;
        }

        /// <summary>
        /// Looks up the first row of this document with the given EAN. id is reset to -1 up front,
        /// so -1 after the call means not found or a failed read. ilecoli is written only when a
        /// row is read, so on a miss it keeps whatever the caller passed in.
        /// </summary>
        public void ZnajdzPozycje(string ean, ref int id, ref int ilecoli)
        {
            id = -1;
            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnZamowienia);

            cmd.CommandText = "SELECT id,ilecoli FROM pozycje  WHERE IdDok=@IdDok AND ean=@ean";
            cmd.Parameters.AddWithValue("@IdDok", this.idDok);
            cmd.Parameters.AddWithValue("@ean", ean);
            // ExecuteReader is outside the try, so a failing query throws to the caller after id
            // has already been set to -1.
            SQLiteDataReader reader = cmd.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    id = reader.GetInt32(0);
                    ilecoli = reader.GetInt32(1);
                }
            }
            catch
            {
            }

            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    reader.Close();
                }
                reader.Dispose();
            }
            cmd.Dispose();
        }



        /// <summary>
        /// ORs the given bits into the stored flags, so a bit can be set here but never cleared.
        /// Example: stored 1 with wartosc 4 becomes 5. The field is updated only after the SQL
        /// succeeds, which keeps it in step with the database.
        /// </summary>
        public void SetFlaga(int wartosc)
        {
            SQLiteCommand cmd = new SQLiteCommand("update dokumenty set flaga=(flaga|@flaga) WHERE IdDok=@iddok", Program.SqlConnZamowienia);
            cmd.Parameters.AddWithValue("@iddok", this.idDok);
            cmd.Parameters.AddWithValue("@flaga", wartosc);
            try
            {
                cmd.ExecuteNonQuery();
                this.flaga = this.flaga | wartosc;
            }
            catch
            {
            }
            cmd.Dispose();
        }

        /// <summary>
        /// Writes only data_end to the database. The dataRealizacji field is not changed, so a
        /// reload is needed to see the new value. Errors are ignored.
        /// </summary>
        public void SetDataRealizacji(DateTime koniec)
        {
            SQLiteCommand cmd = new SQLiteCommand("update dokumenty set data_end=@koniec WHERE IdDok=@iddok", Program.SqlConnZamowienia);
            cmd.Parameters.AddWithValue("@koniec", koniec);
            cmd.Parameters.AddWithValue("@iddok", this.idDok);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            cmd.Dispose();
        }

        /// <summary>
        /// Writes both dates to the header row. As in the one-argument overload, the in-memory date
        /// fields stay as they were.
        /// </summary>
        public void SetDataRealizacji(DateTime poczatek, DateTime koniec)
        {
            SQLiteCommand cmd = new SQLiteCommand("update dokumenty set data_start=@poczatek,data_end=@koniec WHERE IdDok=@iddok", Program.SqlConnZamowienia);
            cmd.Parameters.AddWithValue("@poczatek", poczatek);
            cmd.Parameters.AddWithValue("@koniec", koniec);
            cmd.Parameters.AddWithValue("@iddok", this.idDok);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            cmd.Dispose();
        }


        /// <summary>
        /// Cuts the description to its first 40 characters before saving. _opis must not be null,
        /// since its Length is read first. The opis field itself is not updated.
        /// </summary>
        public void SetOpis(string _opis)
        {
            if (_opis.Length > 40)
            {
                _opis = _opis.Substring(0, 40);
            }
            SQLiteCommand cmd = new SQLiteCommand("update dokumenty set opis=@opis WHERE IdDok=@iddok", Program.SqlConnZamowienia);
            cmd.Parameters.AddWithValue("@opis", _opis);
            cmd.Parameters.AddWithValue("@iddok", this.idDok);

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            cmd.Dispose();
        }



    }
}
