/*
 * Keeps one stocktaking or fuel-station document as an object and reads and writes its header and
 * position rows in a SQLite database through the shared connection Program.SqlConnZamowienia.
 * TrybStacji decides which table family every query uses, dokumentysp/pozycjesp or
 * dokumentyinw/pozycjeinw, so it must be set before the first query. The normal order is to load a
 * header with one of the Wczytaj overloads, which sets idDok, and then add, change, count or
 * export positions filtered by that id. Exports group positions by EAN and write them as XML with
 * schema or as semicolon-separated text. Search enriches rows from the separate product database
 * on Program.SqlConnTowary. Label, replenishment and loss rows are also stored here, and database
 * errors are mostly swallowed and reported through bool or enum results.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using System.IO;


namespace PriceChecker
{
    /// <summary>
    /// In-memory header of one document. The fields mirror the header table columns and are filled
    /// by Wczytaj. Most methods then use idDok to filter position rows.
    /// </summary>
    public class ClassDokumentInw
    {
        /// <summary>
        /// Stays -1 until a Wczytaj call succeeds, so queries run before that look for document -1.
        /// </summary>
        private int idDok;
        private DateTime dataUtworzenia;
        private DateTime dataRealizacji;
        private string opis;
        /// <summary>
        /// Bit set: SetFlaga ORs new bits into it and never clears any.
        /// </summary>
        private int flaga;
        private int typ;
        public bool TrybStacji = false;//magazyn paliw
        public ClassDokumentInw()
        {
            Init();
        }

        /// <summary>
        /// Init resets TrybStacji to false, so the mode has to be assigned after Init, not before
        /// it.
        /// </summary>
        public ClassDokumentInw(bool _tryb)
        {
            Init();
            TrybStacji = _tryb;
        }

        /// <summary>
        /// Default state: no document loaded, empty description, both dates DateTime.MinValue,
        /// warehouse mode.
        /// </summary>
        private void Init()
        {
            this.idDok = -1;
            this.opis = "";
            this.dataUtworzenia = DateTime.MinValue;
            this.dataRealizacji = DateTime.MinValue;
            this.flaga = 0;
            this.typ = 0;
            this.TrybStacji = false;
        }
        /// <summary>
        /// Plain cast of the stored int with no check, so a number that has no matching enum member
        /// still comes back as an enum value.
        /// </summary>
        public enumTypZamowienia TypEnum
        {
            get
            {
                return (enumTypZamowienia)typ;
            }
        }
        public int Typ
        {
            get
            {
                return typ;
            }

            set
            {
                typ = value;
            }
        }
        public int Flaga
        {
            get
            {
                return flaga;
            }

            set
            {
                flaga = value;
            }
        }
        public int IdDok
        {
            get
            {
                return idDok;
            }

            set
            {
                idDok = value;
            }
        }
        public DateTime DataUtworzenia
        {
            get
            {
                return dataUtworzenia;
            }

            set
            {
                dataUtworzenia = value;
            }
        }
        public DateTime DataRealizacji
        {
            get
            {
                return dataRealizacji;
            }

            set
            {
                dataRealizacji = value;
            }
        }
        public string Opis
        {
            get
            {
                return opis;
            }

            set
            {
                opis = value;
            }
        }
        /// <summary>
        /// Runs a query on every read and is not cached. It counts the position rows of the current
        /// document in the table for the active mode. Any database error gives 0, the same result
        /// as an empty document.
        /// </summary>
        public int IlePozycji
        {
            get
            {
                SQLiteCommand sqcmd = new SQLiteCommand("SELECT COUNT (id) FROM pozycjeinw WHERE idDok=@idDok", Program.SqlConnZamowienia);
                if (TrybStacji) sqcmd.CommandText = "SELECT COUNT (id) FROM pozycjesp WHERE idDok=@idDok";
                sqcmd.Parameters.AddWithValue("@idDok", idDok);
                int _result = 0;
                try
                {
                     _result = Convert.ToInt32(sqcmd.ExecuteScalar());
                }
                catch
                {
                }
                sqcmd.Dispose();
                return _result;
            }
        }
        /// <summary>
        /// Builds the warehouse XML export. Positions are grouped by EAN with ilosc summed, so two
        /// scans of 2 and 3 give one row with 5. The other columns of a group come from one of its
        /// rows, chosen by SQLite. Demo mode keeps at most 10 groups. Database and file errors are
        /// not caught here and reach the caller, so the method only returns Powodzenie when it
        /// finishes.
        /// </summary>
        public enumRezultatZapisu ZapiszDoPliku(string nazwa)
        {
            // idDok is an int joined into the SQL as text, so no quoting is involved.
            SQLiteCommand sqcmd = new SQLiteCommand("select Id,IdDok,ean,nazwa,CAST (SUM(ilosc) as real) as [ilosc],ilecoli,ilewcoli,minilosc,itmdostawy,cn,cb,dvl,infod from pozycjeinw WHERE IdDok=" + this.idDok.ToString() + " GROUP by EAN", Program.SqlConnZamowienia);
            if (Program.Demo) sqcmd.CommandText = "select Id,IdDok,ean,nazwa,CAST (SUM(ilosc) as real) as [ilosc],ilecoli,ilewcoli,minilosc,itmdostawy,cn,cb,dvl,infod from pozycjeinw WHERE IdDok=" + this.idDok.ToString() + " GROUP BY EAN LIMIT 10";
            DataTable dtFilesDownload = new DataTable();
            dtFilesDownload = new Jalvezo.JalvezoSQLite().FillDataTableSQL(sqcmd);
            dtFilesDownload.TableName = "inwentura";
            // These header values go into the table's extended properties, and with WriteSchema
            // they are written into the file together with the rows.
            dtFilesDownload.ExtendedProperties.Add("typ", typ);
            dtFilesDownload.ExtendedProperties.Add("datastart", dataUtworzenia);
            dtFilesDownload.ExtendedProperties.Add("dataend", dataRealizacji);
            dtFilesDownload.ExtendedProperties.Add("opis", opis);
            dtFilesDownload.ExtendedProperties.Add("flaga", flaga);
            // Columns filled from the product database. They stay DBNull for any EAN that Search
            // cannot find.
            dtFilesDownload.Columns.Add("stan", typeof(decimal));
            dtFilesDownload.Columns.Add("stan2", typeof(decimal));
            dtFilesDownload.Columns.Add("roznica", typeof(decimal));
            dtFilesDownload.Columns.Add("marka", typeof(string));
            dtFilesDownload.Columns.Add("rotacja", typeof(string));
            for(int i=0;i<dtFilesDownload.Rows.Count;i++)
            {
                // One product lookup per grouped row, on the second connection.
                ClassItem _item=Search(dtFilesDownload.Rows[i]["ean"].ToString());
                if (_item.Found)
                {
                    dtFilesDownload.Rows[i]["stan"] = _item.StanMag;
                    dtFilesDownload.Rows[i]["stan2"] = _item.Stan2;
                    dtFilesDownload.Rows[i]["roznica"] = _item.Roznica;
                    dtFilesDownload.Rows[i]["marka"] = _item.Marka;
                    dtFilesDownload.Rows[i]["rotacja"] = _item.Rotacja;
                    // Marks the filled row as unchanged. WriteXml writes the current values either
                    // way.
                    dtFilesDownload.Rows[i].AcceptChanges();
                }
               
            }
            // Fixes the column order at the front of the file. Columns not named here, such as Id,
            // IdDok, minilosc, cn, cb, dvl and infod, come after position 10.
            dtFilesDownload.Columns["ean"].SetOrdinal(0);
            dtFilesDownload.Columns["marka"].SetOrdinal(1);
            dtFilesDownload.Columns["nazwa"].SetOrdinal(2);
            dtFilesDownload.Columns["stan"].SetOrdinal(3);
            dtFilesDownload.Columns["roznica"].SetOrdinal(4);
            dtFilesDownload.Columns["stan2"].SetOrdinal(5);
            dtFilesDownload.Columns["rotacja"].SetOrdinal(6);
            dtFilesDownload.Columns["ilewcoli"].SetOrdinal(7);
            dtFilesDownload.Columns["ilecoli"].SetOrdinal(8);
            dtFilesDownload.Columns["itmdostawy"].SetOrdinal(9);
            dtFilesDownload.Columns["ilosc"].SetOrdinal(10);

            dtFilesDownload.WriteXml(nazwa, XmlWriteMode.WriteSchema);

            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Same procedure as ZapiszDoPliku, but it always reads pozycjesp, whatever TrybStacji
        /// holds. The query also selects the station columns vat, stanstacja and cenaorg, and the
        /// XML table is named "stacjapaliw".
        /// </summary>
        public enumRezultatZapisu ZapiszDoPlikuStacja(string nazwa)
        {
            SQLiteCommand sqcmd = new SQLiteCommand("select Id,IdDok,ean,nazwa,CAST (SUM(ilosc) as real) as [ilosc],ilecoli,ilewcoli,minilosc,itmdostawy,cn,cb,dvl,infod,vat,stanstacja,cenaorg from pozycjesp WHERE IdDok=" + this.idDok.ToString() + " GROUP BY ean", Program.SqlConnZamowienia);
            if (Program.Demo) sqcmd.CommandText = "select Id,IdDok,ean,nazwa,CAST (SUM(ilosc) as real) as [ilosc],ilecoli,ilewcoli,minilosc,itmdostawy,cn,cb,dvl,infod,vat,stanstacja,cenaorg from pozycjesp WHERE IdDok=" + this.idDok.ToString() + " GROUP BY ean LIMIT 10";
            DataTable dtFilesDownload = new DataTable();
            dtFilesDownload = new Jalvezo.JalvezoSQLite().FillDataTableSQL(sqcmd);
            dtFilesDownload.TableName = "stacjapaliw";
            dtFilesDownload.ExtendedProperties.Add("typ", typ);
            dtFilesDownload.ExtendedProperties.Add("datastart", dataUtworzenia);
            dtFilesDownload.ExtendedProperties.Add("dataend", dataRealizacji);
            dtFilesDownload.ExtendedProperties.Add("opis", opis);
            dtFilesDownload.ExtendedProperties.Add("flaga", flaga);
            dtFilesDownload.Columns.Add("stan", typeof(decimal));
            dtFilesDownload.Columns.Add("stan2", typeof(decimal));
            dtFilesDownload.Columns.Add("roznica", typeof(decimal));
            dtFilesDownload.Columns.Add("marka", typeof(string));
            dtFilesDownload.Columns.Add("rotacja", typeof(string));
            for (int i = 0; i < dtFilesDownload.Rows.Count; i++)
            {
                ClassItem _item = Search(dtFilesDownload.Rows[i]["ean"].ToString());
                if (_item.Found)
                {
                    dtFilesDownload.Rows[i]["stan"] = _item.StanMag;
                    dtFilesDownload.Rows[i]["stan2"] = _item.Stan2;
                    dtFilesDownload.Rows[i]["roznica"] = _item.Roznica;
                    dtFilesDownload.Rows[i]["marka"] = _item.Marka;
                    dtFilesDownload.Rows[i]["rotacja"] = _item.Rotacja;
                    dtFilesDownload.Rows[i].AcceptChanges();
                }

            }
            dtFilesDownload.Columns["ean"].SetOrdinal(0);
            dtFilesDownload.Columns["marka"].SetOrdinal(1);
            dtFilesDownload.Columns["nazwa"].SetOrdinal(2);
            dtFilesDownload.Columns["stan"].SetOrdinal(3);
            dtFilesDownload.Columns["roznica"].SetOrdinal(4);
            dtFilesDownload.Columns["stan2"].SetOrdinal(5);
            dtFilesDownload.Columns["rotacja"].SetOrdinal(6);
            dtFilesDownload.Columns["ilewcoli"].SetOrdinal(7);
            dtFilesDownload.Columns["ilecoli"].SetOrdinal(8);
            dtFilesDownload.Columns["itmdostawy"].SetOrdinal(9);
            dtFilesDownload.Columns["ilosc"].SetOrdinal(10);

            dtFilesDownload.WriteXml(nazwa, XmlWriteMode.WriteSchema);

            return enumRezultatZapisu.Powodzenie;
        }
        /// <summary>
        /// Text export of the grouped pozycjesp rows with ";" separators and no header line. Unlike
        /// the XML exports, there is no product enrichment and no column reordering. BrakDanych
        /// comes back only when ExportDataTable returns 0 after a file or write error. An empty
        /// document still yields Powodzenie and an empty file.
        /// </summary>
        public enumRezultatZapisu ZapiszDoPlikuStacjaTxt(string nazwa)
        {
            SQLiteCommand sqcmd = new SQLiteCommand("select Id,IdDok,ean,nazwa,CAST (SUM(ilosc) as real) as [ilosc],ilecoli,ilewcoli,minilosc,itmdostawy,cn,cb,dvl,infod,vat,stanstacja,cenaorg from pozycjesp WHERE IdDok=" + this.idDok.ToString() + " GROUP by ean", Program.SqlConnZamowienia);
            if (Program.Demo) sqcmd.CommandText = "select Id,IdDok,ean,nazwa,CAST (SUM(ilosc) as real) as [ilosc],ilecoli,ilewcoli,minilosc,itmdostawy,cn,cb,dvl,infod,vat,stanstacja,cenaorg from pozycjesp WHERE IdDok=" + this.idDok.ToString() + " GROUP by ean LIMIT 10";
            DataTable dtFilesDownload = new DataTable();
            dtFilesDownload = new Jalvezo.JalvezoSQLite().FillDataTableSQL(sqcmd);
            dtFilesDownload.TableName = "stacjapaliw";
            // ExportDataTable does not read these extended properties, so they never reach the
            // text file.
            dtFilesDownload.ExtendedProperties.Add("typ", typ);
            dtFilesDownload.ExtendedProperties.Add("datastart", dataUtworzenia);
            dtFilesDownload.ExtendedProperties.Add("dataend", dataRealizacji);
            dtFilesDownload.ExtendedProperties.Add("opis", opis);
            dtFilesDownload.ExtendedProperties.Add("flaga", flaga);

            int _rezult = 0;
            _rezult = this.ExportDataTable(dtFilesDownload, nazwa, ";", false);
            if (_rezult > 0)
                return enumRezultatZapisu.Powodzenie;
            else return enumRezultatZapisu.BrakDanych;
        }
        /// <summary>
        /// Writes only two fields per line, the EAN and its summed quantity, always taken from
        /// pozycjeinw. Scans of 1 and 2 for the same EAN come out as one line with 3. The result is
        /// mapped the same way as in ZapiszDoPlikuStacjaTxt.
        /// </summary>
        public enumRezultatZapisu ZapiszDoPlikuPetrostationTxt(string nazwa)
        {
            SQLiteCommand sqcmd = new SQLiteCommand("select ean,CAST (SUM(ilosc) as real) as [ilosc] from pozycjeinw WHERE IdDok=" + this.idDok.ToString() + " GROUP by ean", Program.SqlConnZamowienia);
            if (Program.Demo) sqcmd.CommandText = "select ean, CAST (SUM(ilosc) as real) as [ilosc] from pozycjeinw WHERE IdDok=" + this.idDok.ToString() + " GROUP by ean LIMIT 10";
            DataTable dtFilesDownload = new DataTable();
            dtFilesDownload = new Jalvezo.JalvezoSQLite().FillDataTableSQL(sqcmd);
            dtFilesDownload.TableName = "stacjapaliw";
            dtFilesDownload.ExtendedProperties.Add("typ", typ);
            dtFilesDownload.ExtendedProperties.Add("datastart", dataUtworzenia);
            dtFilesDownload.ExtendedProperties.Add("dataend", dataRealizacji);
            dtFilesDownload.ExtendedProperties.Add("opis", opis);
            dtFilesDownload.ExtendedProperties.Add("flaga", flaga);

            int _rezult = 0;
            _rezult = this.ExportDataTable(dtFilesDownload, nazwa, ";", false);
            if (_rezult > 0)
                return enumRezultatZapisu.Powodzenie;
            else return enumRezultatZapisu.BrakDanych;
        }



        /// <summary>
        /// Writes one line per row, each ending in CRLF. Errors during writing stop the export,
        /// and 0 is returned.
        /// </summary>
        public int ExportDataTable(DataTable dt, string plik, string separator, bool ZapiszNazwyKolumn)
        {
            // The file is written in Windows code page 1250, and the file is overwritten, not
            // appended to. Each field is followed by the separator, and the last character of the
            // line is cut off before CRLF. For example, columns ean and ilosc with ";" build
            // "ean;ilosc;", which becomes "ean;ilosc\r\n". This trim assumes the separator is
            // exactly one character. A table with no columns makes Substring throw, and the result
            // is 0. A table with zero rows still returns 1.
            string wiersz = "";
            int _wynik = 1;


            StreamWriter sr = null;
            try
            {
                sr = new StreamWriter(plik, false, System.Text.Encoding.GetEncoding(1250));
                {
                    try
                    {
                        wiersz = "";
                        //dodanie naglowka
                        for (int j = 0; j < dt.Columns.Count; j++)
                            wiersz = wiersz + dt.Columns[j].ColumnName + separator;
                        // The header line is always built, even when ZapiszNazwyKolumn is false
                        // and the line is then thrown away. So an empty column list fails in both
                        // cases.
                        wiersz = wiersz.Substring(0, wiersz.Length - 1) + "\r\n";

                        if (ZapiszNazwyKolumn)
                            sr.Write(wiersz);

                        wiersz = "";
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {

                            wiersz = "";

                            for (int j = 0; j < dt.Columns.Count; j++)
                            {
                                // Decimal values are written with a dot, whatever the culture:
                                // "12,5" is written as "12.5". Other types use their plain
                                // ToString.
                                if (dt.Columns[j].DataType == typeof(System.Decimal))
                                {
                                    wiersz = wiersz + dt.Rows[i].ItemArray[j].ToString().Replace(",", ".") + separator;
                                }
                                else
                                {
                                    wiersz = wiersz + dt.Rows[i].ItemArray[j].ToString() + separator;
                                }


                            }

                            wiersz = wiersz.Substring(0, wiersz.Length - 1) + "\r\n";
                            sr.Write(wiersz);
                            wiersz = "";

                        }


                    }
                    catch
                    {
                        _wynik = 0;
                    }
                    // Close runs only on the path where the writer opened. If the constructor
                    // throws, sr stays null and the outer catch returns 0.
                    sr.Close();
                }
            }
            catch
            {
                _wynik = 0;

            }
            // Dispose after Close is harmless. It also releases the writer if the inner catch ran
            // before Close.
            if (sr != null) sr.Dispose();
            return _wynik;

        }

        /// <summary>
        /// Looks up a product by EAN in the towary table. When several rows share the EAN, ORDER BY
        /// priorytet DESC makes the highest priority row the one that is read. Found is set to true
        /// only after every column has been read. Any read error returns the empty ClassItem
        /// created first, so a partly filled item is never returned.
        /// </summary>
        internal ClassItem Search(string ean)
        {
            ClassItem _result = new ClassItem();
            SQLiteCommand sqcmd = new SQLiteCommand("SELECT ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,stan2,roznica FROM towary WHERE ean=@ean order by priorytet desc", Program.SqlConnTowary);
            sqcmd.Parameters.AddWithValue("@ean", ean);
            // ExecuteReader is outside the try, so a failing query throws to the caller before the
            // reader cleanup below runs.
            SQLiteDataReader dr = sqcmd.ExecuteReader();
            try
            {
                if (dr.Read())
                {
                    ClassItem Item = new ClassItem();

                    Item.EAN = dr.GetString(0);
                    Item.Nazwa = dr.GetString(1);
                    Item.cenaSprzedazy = dr.GetDecimal(2);
                    // The stock columns can hold numbers or text. The fallback chain tries a
                    // decimal read first. Then it reads the value as a string and replaces ','
                    // with the separator of a new NumberFormatInfo, which is '.'. Last it tries
                    // Convert.ToDecimal on the raw value. If all three fail, the outer catch
                    // returns the empty item.
                    try
                    {
                        Item.StanMag = dr.GetDecimal(3);
                    }
                    catch
                    {
                        try
                        {
                            Item.StanMag = Convert.ToDecimal(dr.GetString(3).Replace(",", new System.Globalization.NumberFormatInfo().NumberDecimalSeparator));
                        }
                        catch { Item.StanMag = Convert.ToDecimal(dr[3]); }
                    }
                    Item.Rotacja = dr.GetDecimal(4);
                    Item.COLI = dr.GetString(5);
                    Item.Marka = dr.GetString(6);
                    Item.cenaZakupu = dr.GetDecimal(7);
                    Item.ITM8 = dr.GetString(8);
                    try
                    {
                        Item.Stan2 = dr.GetDecimal(9);
                    }
                    catch
                    {
                        try
                        {
                            Item.Stan2 = Convert.ToDecimal(dr.GetString(9).Replace(",", new System.Globalization.NumberFormatInfo().NumberDecimalSeparator));
                        }
                        catch { Item.Stan2 = Convert.ToDecimal(dr[9]); }
                    }
                    try
                    {
                        Item.Roznica = dr.GetDecimal(10);
                    }
                    catch
                    {
                        try
                        {
                            Item.Roznica = Convert.ToDecimal(dr.GetString(10).Replace(",", new System.Globalization.NumberFormatInfo().NumberDecimalSeparator));
                        }
                        catch { Item.Roznica = Convert.ToDecimal(dr[10]); }
                    }

                    Item.Found = true;
                    _result = Item;
                }
            }
            catch
            {
            }
            if (dr != null)
            {
                if (!dr.IsClosed) dr.Close();
                dr.Dispose();
            }
            sqcmd.Dispose();
            return _result;
        }

        /// <summary>
        /// Returns every raw position row of the current document, unaggregated, from the table for
        /// the active mode. It uses the shared orders connection.
        /// </summary>
        public DataTable WszystkiePozycje()
        {

            DataTable _result = new DataTable();
            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqcmd.CommandText = "SELECT     * FROM    pozycjeinw WHERE idDok=@idDok";
            if (TrybStacji) sqcmd.CommandText = "SELECT     * FROM    pozycjesp WHERE idDok=@idDok";
            sqcmd.Parameters.AddWithValue("@idDok", idDok);
            _result = new Jalvezo.JalvezoSQLite().FillDataTableSQL(sqcmd);
            sqcmd.Dispose();

            return _result;

        }

        /// <summary>
        /// Same as the overload above, but the query runs on the connection the caller passes in.
        /// </summary>
        public DataTable WszystkiePozycje(SQLiteConnection sqlcon)
        {

            DataTable _result = new DataTable();
            SQLiteCommand sqcmd = new SQLiteCommand("", sqlcon);
            sqcmd.CommandText = "SELECT     * FROM    pozycjeinw WHERE idDok=@idDok";
            if (TrybStacji) sqcmd.CommandText = "SELECT     * FROM    pozycjesp WHERE idDok=@idDok";
            sqcmd.Parameters.AddWithValue("@idDok", idDok);
            _result = new Jalvezo.JalvezoSQLite().FillDataTableSQL(sqcmd);
            sqcmd.Dispose();

            return _result;

        }

        /// <summary>
        /// Deletes by row id alone, not by document. It returns true even when no row matched,
        /// because the affected count is not checked.
        /// </summary>
        public bool UsunPozycje(int idpozycji)
        {
            bool _result = true;
            SQLiteCommand sqcmd = new SQLiteCommand("DELETE FROM pozycjeinw WHERE id=@id", Program.SqlConnZamowienia);
            if (TrybStacji) sqcmd.CommandText = "DELETE FROM pozycjesp WHERE id=@id";
            sqcmd.Parameters.AddWithValue("@id", idpozycji);
            try
            {
                sqcmd.ExecuteNonQuery();
            }
            catch
            {
                _result = false;
            }
            sqcmd.Dispose();

            return _result;

        }
        public bool ZMienIloscPozycji(int IdPozycje, decimal nowa_ilosc)
        {
            bool _result = true;
            SQLiteCommand sqcmd = new SQLiteCommand("update pozycjeinw set ilosc=@ilecoli,ilecoli=@ilecoli WHERE id=@id", Program.SqlConnZamowienia);
            if (TrybStacji) sqcmd.CommandText = "update pozycjesp set ilosc=@ilecoli,ilecoli=@ilecoli WHERE id=@id";
            sqcmd.Parameters.AddWithValue("@id", IdPozycje);
            sqcmd.Parameters.AddWithValue("@ilecoli", nowa_ilosc);
            try
            {
                sqcmd.ExecuteNonQuery();
            }
            catch
            {
                _result = false;
            }
            sqcmd.Dispose();

            return _result;

        }
        /// <summary>
        /// Loads the header for the given id and sets TrybStacji's table family first. The fields
        /// are assigned one by one. If a later read throws, for example GetDateTime on a null date,
        /// the earlier fields are already overwritten and the result is still false. A missing id
        /// leaves the object unchanged.
        /// </summary>
        public bool Wczytaj(int _id)//wczytuje wszystkie parametry 
        {

            bool _result = false;
            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqcmd.CommandText = "SELECT IdDok,opis,flaga ,typ,data_start,data_end FROM dokumentyinw WHERE IdDok=@IdDok";
            if (TrybStacji) sqcmd.CommandText = "SELECT IdDok,opis,flaga ,typ,data_start,data_end FROM dokumentysp WHERE IdDok=@IdDok";
            sqcmd.Parameters.AddWithValue("@IdDok", _id);
            // ExecuteReader sits outside the try, so a SQL error throws instead of returning
            // false.
            SQLiteDataReader dr = sqcmd.ExecuteReader();
            try
            {
                if (dr.Read())
                {
                    this.idDok = _id;
                    this.opis = dr.GetString(1);
                    this.flaga = dr.GetInt32(2);
                    this.typ = dr.GetInt32(3);
                    this.dataUtworzenia = dr.GetDateTime(4);
                    this.dataRealizacji = dr.GetDateTime(5);

                    _result = true;
                }
            }
            catch
            {
            }
            if (dr != null)
            {
                if (!dr.IsClosed) dr.Close();
                dr.Dispose();
            }
            sqcmd.Dispose();
            return _result;
        }
        /// <summary>
        /// Same as Wczytaj(int), but it reads through the connection the caller passes in.
        /// </summary>
        public bool Wczytaj(int _id, SQLiteConnection sqlcon)//wczytuje wszystkie parametry 
        {

            bool _result = false;
            SQLiteCommand sqcmd = new SQLiteCommand("", sqlcon);
            sqcmd.CommandText = "SELECT IdDok,opis,flaga ,typ,data_start,data_end FROM dokumentyinw WHERE IdDok=@IdDok";
            if (this.TrybStacji) sqcmd.CommandText = "SELECT IdDok,opis,flaga ,typ,data_start,data_end FROM dokumentysp WHERE IdDok=@IdDok";
            sqcmd.Parameters.AddWithValue("@IdDok", _id);
            SQLiteDataReader dr = sqcmd.ExecuteReader();
            try
            {
                if (dr.Read())
                {
                    this.idDok = _id;
                    this.opis = dr.GetString(1);
                    this.flaga = dr.GetInt32(2);
                    this.typ = dr.GetInt32(3);
                    this.dataUtworzenia = dr.GetDateTime(4);
                    this.dataRealizacji = dr.GetDateTime(5);

                    _result = true;
                }
            }
            catch
            {
            }
            if (dr != null)
            {
                if (!dr.IsClosed) dr.Close();
                dr.Dispose();
            }
            sqcmd.Dispose();
            return _result;
        }
        /// <summary>
        /// Finds a header by exact creation time, description and type, and takes idDok from the
        /// row found. If several headers match, the first row SQLite returns wins. The
        /// partial-assignment behaviour is the same as in the id-based overload.
        /// </summary>
        public bool Wczytaj(DateTime data_start, enumTypZamowienia typ, string opis)//wczytuje wszystkie parametry 
        {

                bool _result = false;
                SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
                sqcmd.CommandText = "SELECT IdDok,opis,flaga ,typ,data_start,data_end FROM dokumentyinw WHERE data_start=@data_start AND opis=@opis AND typ=@typ";
                if (this.TrybStacji) sqcmd.CommandText = "SELECT IdDok,opis,flaga ,typ,data_start,data_end FROM dokumentysp WHERE data_start=@data_start AND opis=@opis AND typ=@typ";
                sqcmd.Parameters.AddWithValue("@data_start", data_start);
                sqcmd.Parameters.AddWithValue("@opis", opis);
                sqcmd.Parameters.AddWithValue("@typ", (int)typ);
                SQLiteDataReader dr = sqcmd.ExecuteReader();
                try
                {
                    if (dr.Read())
                    {
                        this.idDok = dr.GetInt32(0);
                        this.opis = dr.GetString(1);
                        this.flaga = dr.GetInt32(2);
                        this.typ = dr.GetInt32(3);
                        this.dataUtworzenia = dr.GetDateTime(4);
                        this.dataRealizacji = dr.GetDateTime(5);

                        _result = true;
                    }
                }
                catch
                {
                }
                if (dr != null)
                {
                    if (!dr.IsClosed) dr.Close();
                    dr.Dispose();
                }
                sqcmd.Dispose();
                return _result;
            
        }

        /// <summary>
        /// Adds a scanned quantity to the current document. In warehouse mode with
        /// probuj_aktualizowac false, every scan becomes a new row, and the exports sum the rows
        /// later. Otherwise the count query decides between insert and update. If the count query
        /// fails, _ile stays 0 and a new row is inserted.
        /// </summary>
        internal bool DodajPozycje(ClassItem Item, decimal ilosc, int ilewcoli, string itmdostawy, bool probuj_aktualizowac)
        {
            if (this.TrybStacji) probuj_aktualizowac = true;//jezeli magazyn paliw zawsze aktualizuje
            bool _result = false;//jezeli nie wyszystkowano poprawnie
            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            int _ile = 0;//czy uzupelniac wiersz
            if (probuj_aktualizowac)
            {
                sqcmd.CommandText = "select COUNT(id) FROM pozycjeinw WHERE ean=@ean AND idDok=@idDok";
                if (TrybStacji) sqcmd.CommandText = "select COUNT(id) FROM pozycjesp WHERE ean=@ean AND idDok=@idDok";
                sqcmd.Parameters.AddWithValue("@ean", Item.EAN);
                sqcmd.Parameters.AddWithValue("@idDok", this.idDok);
                try
                {
                    _ile = Convert.ToInt32(sqcmd.ExecuteScalar());
                }
                catch { }
                // Clears the parameters so that the insert or update below can add @ean and @idDok
                // again without duplicates.
                sqcmd.Parameters.Clear();

            }


            if (_ile == 0)//nie istnije - tworze pozycję
            {
                sqcmd.CommandText = "INSERT INTO pozycjeinw(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,infod) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@infod)";
                if (TrybStacji)
                {
                    // Station rows also store purchase and sale price, VAT, station stock and
                    // delivery days. cenaorg always starts at 0.
                    sqcmd.CommandText = "INSERT INTO pozycjesp(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,infod,cn,cb,vat,cenaorg,stanstacja,dvl) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@infod,@cn,@cb,@vat,@cenaorg,@stanstacja,@dvl)";
                    sqcmd.Parameters.AddWithValue("@cn", Item.CenaZakupu);
                    sqcmd.Parameters.AddWithValue("@cb", Item.CenaSprzedazy);
                    sqcmd.Parameters.AddWithValue("@cenaorg", 0);
                    sqcmd.Parameters.AddWithValue("@stanstacja", Item.Stan2);
                    sqcmd.Parameters.AddWithValue("@dvl", Item.DeliveryDays);
                    sqcmd.Parameters.AddWithValue("@vat", Item.VatRate);

                }
                sqcmd.Parameters.AddWithValue("@IdDok", this.idDok);
                sqcmd.Parameters.AddWithValue("@ean", Item.EAN);
                // Any U+0080 characters are removed from the product name before it is stored.
                sqcmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
                sqcmd.Parameters.AddWithValue("@ilecoli", 0);
                sqcmd.Parameters.AddWithValue("@ilewcoli", ilewcoli);
                sqcmd.Parameters.AddWithValue("@ilosc", ilosc);
                sqcmd.Parameters.AddWithValue("@minilosc", 1);
                sqcmd.Parameters.AddWithValue("@itmdostawy", itmdostawy);
                sqcmd.Parameters.AddWithValue("@infod", "");

            }
            else
            {
                //do istniejącej dodaje
                sqcmd.CommandText = "update pozycjeinw SET ilecoli=ilecoli+@ilecoli,ilosc=ilosc+@ilosc WHERE ean=@ean AND idDok=@idDok";
                if (TrybStacji) sqcmd.CommandText = "update pozycjesp SET ilecoli=ilecoli+@ilecoli,ilosc=ilosc+@ilosc WHERE ean=@ean AND idDok=@idDok";
                sqcmd.Parameters.AddWithValue("@ean", Item.EAN);
                sqcmd.Parameters.AddWithValue("@ilecoli", 0);
                sqcmd.Parameters.AddWithValue("@ilosc", ilosc);
                sqcmd.Parameters.AddWithValue("@idDok", this.idDok);
                
            }
            // Any SQL error leaves the result false, and the caller gets no further detail.
            try
            {
                sqcmd.ExecuteNonQuery();
                _result = true;
            }
            catch { }

            sqcmd.Dispose();


            return _result;
        }

        /// <summary>
        /// Same insert-or-accumulate logic as the ClassItem overload, with the EAN read from
        /// Barcode and the name from Name. The station insert has no dvl column, and station stock
        /// comes from Item.Stan.
        /// </summary>
        internal bool DodajPozycje(ClassItemStacjaPaliw Item, decimal ilosc, int ilewcoli, string itmdostawy, bool probuj_aktualizowac)
        {
            if (this.TrybStacji) probuj_aktualizowac = true;//jezeli magazyn paliw zawsze aktualizuje
            bool _result = false;//jezeli nie wyszystkowano poprawnie
            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            int _ile = 0;//czy uzupelniac wiersz
            if (probuj_aktualizowac)
            {
                sqcmd.CommandText = "select COUNT(id) FROM pozycjeinw WHERE ean=@ean AND idDok=@idDok";
                if (TrybStacji) sqcmd.CommandText = "select COUNT(id) FROM pozycjesp WHERE ean=@ean AND idDok=@idDok";
                sqcmd.Parameters.AddWithValue("@ean", Item.Barcode);
                sqcmd.Parameters.AddWithValue("@idDok", this.idDok);
                try
                {
                    _ile = Convert.ToInt32(sqcmd.ExecuteScalar());
                }
                catch { }
                sqcmd.Parameters.Clear();

            }


            if (_ile == 0)//nie istnije - tworze pozycję
            {
                sqcmd.CommandText = "INSERT INTO pozycjeinw(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,infod) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@infod)";
                if (TrybStacji)
                {
                    sqcmd.CommandText = "INSERT INTO pozycjesp(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,infod,cn,cb,vat,cenaorg,stanstacja) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@infod,@cn,@cb,@vat,@cenaorg,@stanstacja)";
                    sqcmd.Parameters.AddWithValue("@cn", Item.CenaZakupu);
                    sqcmd.Parameters.AddWithValue("@cb", Item.CenaSprzedazy);
                    sqcmd.Parameters.AddWithValue("@cenaorg", 0);
                    sqcmd.Parameters.AddWithValue("@stanstacja", Item.Stan);
                    sqcmd.Parameters.AddWithValue("@vat", Item.VatRate);

                }
                sqcmd.Parameters.AddWithValue("@IdDok", this.idDok);
                sqcmd.Parameters.AddWithValue("@ean", Item.Barcode);
                sqcmd.Parameters.AddWithValue("@nazwa", Item.Name.Replace('\u0080'.ToString(), ""));
                sqcmd.Parameters.AddWithValue("@ilecoli", 0);
                sqcmd.Parameters.AddWithValue("@ilewcoli", ilewcoli);
                sqcmd.Parameters.AddWithValue("@ilosc", ilosc);
                sqcmd.Parameters.AddWithValue("@minilosc", 1);
                sqcmd.Parameters.AddWithValue("@itmdostawy", itmdostawy);
                sqcmd.Parameters.AddWithValue("@infod", "");

            }
            else
            {
                //do istniejącej dodaje
                sqcmd.CommandText = "update pozycjeinw SET ilecoli=ilecoli+@ilecoli,ilosc=ilosc+@ilosc WHERE ean=@ean AND idDok=@idDok";
                if (TrybStacji) sqcmd.CommandText = "update pozycjesp SET ilecoli=ilecoli+@ilecoli,ilosc=ilosc+@ilosc WHERE ean=@ean AND idDok=@idDok";
                sqcmd.Parameters.AddWithValue("@ean", Item.Barcode);
                sqcmd.Parameters.AddWithValue("@ilecoli", 0);
                sqcmd.Parameters.AddWithValue("@ilosc", ilosc);
                sqcmd.Parameters.AddWithValue("@idDok", this.idDok);

            }
            try
            {
                sqcmd.ExecuteNonQuery();
                _result = true;
            }
            catch { }

            sqcmd.Dispose();


            return _result;
        }

        /// <summary>
        /// Empties the whole etykiety table, not only the rows of this document. Errors are
        /// ignored.
        /// </summary>
        internal void WyczyscEtykiety()
        {
            SQLiteCommand sqcmd = new SQLiteCommand("delete from etykiety", Program.SqlConnZamowienia);
            try
            {
                sqcmd.ExecuteNonQuery();
            }
            catch { }
            sqcmd.Dispose();
        }

        /// <summary>
        /// Inserts one label row linked to the current document, with quantity 0. ITM8 goes into
        /// the itmdostawy column. Rows are never merged, so the same EAN added twice gives two
        /// label rows.
        /// </summary>
        internal bool DodajEtykiete(ClassItem Item, string rodzaj)
        {
            bool _result = false;//jezeli nie wyszystkowano poprawnie
            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqcmd.CommandText = "INSERT INTO etykiety(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj)";
            sqcmd.Parameters.AddWithValue("@IdDok", this.idDok);
            sqcmd.Parameters.AddWithValue("@ean", Item.EAN);
            sqcmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
            sqcmd.Parameters.AddWithValue("@ilecoli", 0);
            sqcmd.Parameters.AddWithValue("@ilewcoli", 0);
            sqcmd.Parameters.AddWithValue("@ilosc", 0);
            sqcmd.Parameters.AddWithValue("@minilosc", 0);
            sqcmd.Parameters.AddWithValue("@itmdostawy", Item.ITM8);
            sqcmd.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
            sqcmd.Parameters.AddWithValue("@rodzaj", rodzaj);
            try
            {
                sqcmd.ExecuteNonQuery();
                _result = true;
            }
            catch { }

            sqcmd.Dispose();


            return _result;
        }
        /// <summary>
        /// Same as the overload above, but it stores the given quantity instead of 0.
        /// </summary>
        internal bool DodajEtykiete(ClassItem Item, string rodzaj,int ilosc)
        {
            bool _result = false;//jezeli nie wyszystkowano poprawnie
            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqcmd.CommandText = "INSERT INTO etykiety(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj)";
            sqcmd.Parameters.AddWithValue("@IdDok", this.idDok);
            sqcmd.Parameters.AddWithValue("@ean", Item.EAN);
            sqcmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
            sqcmd.Parameters.AddWithValue("@ilecoli", 0);
            sqcmd.Parameters.AddWithValue("@ilewcoli", 0);
            sqcmd.Parameters.AddWithValue("@ilosc", ilosc);
            sqcmd.Parameters.AddWithValue("@minilosc", 0);
            sqcmd.Parameters.AddWithValue("@itmdostawy", Item.ITM8);
            sqcmd.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
            sqcmd.Parameters.AddWithValue("@rodzaj", rodzaj);
            try
            {
                sqcmd.ExecuteNonQuery();
                _result = true;
            }
            catch { }

            sqcmd.Dispose();


            return _result;
        }
        /// <summary>
        /// Accumulates a replenishment quantity per EAN across the whole uzupelnienie table,
        /// without filtering by document. If a row with this EAN holds 4, adding 2 makes it 6. A
        /// new row is inserted only when the update touched no rows or failed, and that row stores
        /// Marka in itmdostawy.
        /// </summary>
        internal bool DodajUzupelnienie(ClassItem Item, int ilosc)
        {
            bool _result = false;//jezeli nie wyszystkowano poprawnie
            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            int _count = 0;
            try
            {
                sqcmd.CommandText = "UPDATE uzupelnienie SET ilosc=ilosc+@ilosc WHERE ean=@ean";
                sqcmd.Parameters.AddWithValue("@ean", Item.EAN);
                sqcmd.Parameters.AddWithValue("@ilosc", ilosc);
                _count = sqcmd.ExecuteNonQuery();
            }
            catch { }

            // A failed update also leaves _count at 0, so that failure falls through to the
            // insert.
            if (_count == 0)
            {
                sqcmd.Parameters.Clear();
                sqcmd.CommandText = "INSERT INTO uzupelnienie(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj)";
                sqcmd.Parameters.AddWithValue("@IdDok", this.idDok);
                sqcmd.Parameters.AddWithValue("@ean", Item.EAN);
                sqcmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
                sqcmd.Parameters.AddWithValue("@ilecoli", 0);
                sqcmd.Parameters.AddWithValue("@ilewcoli", 0);
                sqcmd.Parameters.AddWithValue("@ilosc", ilosc);
                sqcmd.Parameters.AddWithValue("@minilosc", 0);
                sqcmd.Parameters.AddWithValue("@itmdostawy", Item.Marka);
                sqcmd.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
                sqcmd.Parameters.AddWithValue("@rodzaj", "");
                try
                {
                    sqcmd.ExecuteNonQuery();
                    _result = true;
                }
                catch { }
            }
            else { _result = true; }
            sqcmd.Dispose();
            return _result;
        }
        
        /// <summary>
        /// Appends a loss row to straty for the current document with the given quantity and
        /// reason. Each call inserts a new row.
        /// </summary>
        internal bool DodajStrate(ClassItem Item,decimal _ilosc,string _rodzaj)
        {
            bool _result = false;//jezeli nie wyszystkowano poprawnie
            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqcmd.CommandText = "INSERT INTO straty(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj)";
            sqcmd.Parameters.AddWithValue("@IdDok", this.idDok);
            sqcmd.Parameters.AddWithValue("@ean", Item.EAN);
            sqcmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
            sqcmd.Parameters.AddWithValue("@ilecoli", 0);
            sqcmd.Parameters.AddWithValue("@ilewcoli", 0);
            sqcmd.Parameters.AddWithValue("@ilosc", _ilosc);
            sqcmd.Parameters.AddWithValue("@minilosc", 0);
            sqcmd.Parameters.AddWithValue("@itmdostawy", Item.ITM8);
            sqcmd.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
            sqcmd.Parameters.AddWithValue("@rodzaj", _rodzaj);
            try
            {
                sqcmd.ExecuteNonQuery();
                _result = true;
            }
            catch { }

            sqcmd.Dispose();


            return _result;
        }
        /// <summary>
        /// Extended loss row that also records the operator, the brand, the current local time and
        /// the purchase price taken from Item.CenaZakupu.
        /// </summary>
        internal bool DodajStrate(ClassItem Item, decimal _ilosc, string _rodzaj,string oper,string marka,decimal _czakup)
        {
            bool _result = false;//jezeli nie wyszystkowano poprawnie
            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqcmd.CommandText = "INSERT INTO straty(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj,operator,marka,data,czakup) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj,@operator,@marka,@data,@czakup)";
            sqcmd.Parameters.AddWithValue("@IdDok", this.idDok);
            sqcmd.Parameters.AddWithValue("@ean", Item.EAN);
            sqcmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace('\u0080'.ToString(), ""));
            sqcmd.Parameters.AddWithValue("@ilecoli", 0);
            sqcmd.Parameters.AddWithValue("@ilewcoli", 0);
            sqcmd.Parameters.AddWithValue("@ilosc", _ilosc);
            sqcmd.Parameters.AddWithValue("@minilosc", 0);
            sqcmd.Parameters.AddWithValue("@itmdostawy", Item.ITM8);
            sqcmd.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
            sqcmd.Parameters.AddWithValue("@rodzaj", _rodzaj);
            sqcmd.Parameters.AddWithValue("@operator", oper);
            sqcmd.Parameters.AddWithValue("@marka", marka);
            sqcmd.Parameters.AddWithValue("@data", DateTime.Now);
            sqcmd.Parameters.AddWithValue("@czakup", Item.CenaZakupu);
            try
            {
                sqcmd.ExecuteNonQuery();
                _result = true;
            }
            catch { }

            sqcmd.Dispose();


            return _result;
        }

        /// <summary>
        /// Returns the first position row of the current document with the given EAN through the
        /// ref arguments. When nothing is found, only id changes, to -1, and the other refs keep
        /// the caller's values. If a read fails after id is set, id keeps the value it got.
        /// </summary>
        public void ZnajdzPozycje(string ean, ref int id, ref decimal ilosc, ref string _nazwa, ref string _itm8)//id -1 jezeli nie wyszukano
        {
            id = -1;
            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqcmd.CommandText = "SELECT id,ilosc,nazwa,itmdostawy FROM pozycjeinw  WHERE IdDok=@IdDok AND ean=@ean";
            if (TrybStacji) sqcmd.CommandText = "SELECT id,ilosc,nazwa,itmdostawy FROM pozycjesp  WHERE IdDok=@IdDok AND ean=@ean";
            sqcmd.Parameters.AddWithValue("@IdDok", this.idDok);
            sqcmd.Parameters.AddWithValue("@ean", ean);
            SQLiteDataReader dr = sqcmd.ExecuteReader();
            try
            {
                if (dr.Read())
                {
                    id = dr.GetInt32(0);
                    ilosc = dr.GetDecimal(1);
                    _nazwa = dr.GetString(2);
                    _itm8 = dr.GetString(3);
                }
            }
            catch
            {
            }
            if (dr != null)
            {
                if (!dr.IsClosed) dr.Close();
                dr.Dispose();
            }
            sqcmd.Dispose();
        }


        /// <summary>
        /// Builds a status text for one EAN in this document. For rows with ilosc 1 and then 2, the
        /// sum is 3 and the list is newest first, "Σ= 2| 1". The result is "W dokumencie: 3\nΣ= 2|
        /// 1". In station mode only the sum line is returned, unless the sum is 0.
        /// </summary>
        public string IloscDokument(string ean)
        {
            decimal _sumotal = 0;

            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqcmd.CommandText = "SELECT SUM(ilosc) FROM pozycjeinw  WHERE IdDok=@IdDok AND ean=@ean";
            if (TrybStacji) sqcmd.CommandText = "SELECT SUM(ilosc) FROM pozycjesp  WHERE IdDok=@IdDok AND ean=@ean";
            sqcmd.Parameters.AddWithValue("@IdDok", this.idDok);
            sqcmd.Parameters.AddWithValue("@ean", ean);
            try
            {
                // When no row exists, SUM returns NULL. Convert.ToDecimal then throws, and the
                // catch leaves the sum at 0.
                _sumotal = Convert.ToDecimal(sqcmd.ExecuteScalar());
            }
            catch
            {
            }

            string _result = "";
            sqcmd.CommandText = "SELECT ilosc FROM pozycjeinw  WHERE IdDok=@IdDok AND ean=@ean ORDER by id DESC";
            if (TrybStacji) sqcmd.CommandText = "SELECT ilosc FROM pozycjesp  WHERE IdDok=@IdDok AND ean=@ean ORDER by id DESC";
            sqcmd.Parameters.AddWithValue("@IdDok", this.idDok);
            sqcmd.Parameters.AddWithValue("@ean", ean);
            SQLiteDataReader dr = sqcmd.ExecuteReader();
            try
            {
                while (dr.Read())
                {
                    _result = _result + dr.GetDecimal(0).ToString() + "| ";
                }
                if (_result != "")
                {
                    // Removes the trailing "| " that the loop leaves after the last value.
                    _result = _result.Substring(0, _result.Length - 2);
                    _result = "Σ= " + _result;
                }
            }
            catch
            {
            }
            if (dr != null)
            {
                if (!dr.IsClosed) dr.Close();
                dr.Dispose();
            }
            sqcmd.Dispose();
            if (_sumotal == 0) return "W dokumencie: " + _sumotal.ToString("0.###")+"\n"+_result;
            if (TrybStacji) return "W dokumencie: " + _sumotal.ToString("0.###");
            return "W dokumencie: " + _sumotal.ToString("0.###") + "\n" + _result;
        }
        /// <summary>
        /// In warehouse mode it sums ilosc for the EAN across every document in pozycjeinw and
        /// returns it with a leading line break. In station mode the query still runs, but the
        /// method always returns an empty string.
        /// </summary>
        public string IloscDokumentyWszystkie(string ean)
        {
            decimal _sumotal = 0;

            SQLiteCommand sqcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqcmd.CommandText = "SELECT SUM(ilosc) FROM pozycjeinw  WHERE ean=@ean";
            if (TrybStacji) sqcmd.CommandText = "SELECT SUM(ilosc) FROM pozycjesp  WHERE IdDok=@IdDok AND ean=@ean";
            sqcmd.Parameters.AddWithValue("@IdDok", this.idDok);
            sqcmd.Parameters.AddWithValue("@ean", ean);
            try
            {
                _sumotal = Convert.ToDecimal(sqcmd.ExecuteScalar());
            }
            catch
            {
            }
            
            string _result = "";
            _result = "\nΣ wszystkie dokumenty: " + _sumotal.ToString("0.###");
            sqcmd.Dispose();
            if (TrybStacji) _result = "";
            return _result;
        }
        

        /// <summary>
        /// ORs bits into the stored flag. For example, a stored 1 with wartosc 4 becomes 5, and
        /// passing a bit that is already set changes nothing. The in-memory flaga is updated only
        /// after the database update succeeds, so the two stay in step on failure.
        /// </summary>
        public void SetFlaga(int wartosc)
        {
            SQLiteCommand sqcmd = new SQLiteCommand("update dokumentyinw set flaga=(flaga|@flaga) WHERE IdDok=@iddok", Program.SqlConnZamowienia);
            if (TrybStacji) sqcmd.CommandText = "update dokumentysp set flaga=(flaga|@flaga) WHERE IdDok=@iddok";
            sqcmd.Parameters.AddWithValue("@iddok", this.idDok);
            sqcmd.Parameters.AddWithValue("@flaga", wartosc);
            try
            {
                sqcmd.ExecuteNonQuery();
                this.flaga = this.flaga | wartosc;
            }
            catch
            {
            }
            sqcmd.Dispose();
        }

        /// <summary>
        /// Writes data_end into dokumentyinw for this idDok whatever TrybStacji holds. It does not
        /// update the in-memory dataRealizacji, and errors are ignored.
        /// </summary>
        public void SetDataRealizacji(DateTime koniec)
        {
            SQLiteCommand sqcmd = new SQLiteCommand("update dokumentyinw set data_end=@koniec WHERE IdDok=@iddok", Program.SqlConnZamowienia);
            sqcmd.Parameters.AddWithValue("@koniec", koniec);
            sqcmd.Parameters.AddWithValue("@iddok", this.idDok);
            try
            {
                sqcmd.ExecuteNonQuery();
            }
            catch
            {
            }
            sqcmd.Dispose();
        }
    }
}
