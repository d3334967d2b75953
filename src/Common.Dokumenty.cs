/*
 * Database and utility helpers shared through the partial Common class. Most methods open a
 * SQLiteCommand on Program.SqlConnZamowienia or Program.SqlConnTowary, run one or two statements
 * and then dispose it in most cases. Exceptions are swallowed and reported only through a bool, an
 * empty object or not at all. Document headers sit in dokumenty-style tables and their lines in
 * matching pozycje-style tables keyed by idDok, and the deletes that clear both remove lines
 * before headers. Create methods insert a header and read back last_insert_rowid on the same
 * connection to fill the returned object. The rest writes shortcut files, hashes strings with MD5,
 * compares an unlock code, plays sounds and exports a DataTable to a text file.
 */
using System;
using System.Data.SQLite;

using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
namespace PriceChecker
{
    internal partial class Common
    {
        /// <summary>
        /// Deletes one document's lines and then its header. TrybStacji switches from the
        /// pozycjeinw/dokumentyinw pair to pozycjesp/dokumentysp. Any exception is swallowed, so a
        /// failure in the first delete also skips the header delete, and the caller is not told.
        /// </summary>
        public void UsunDokumentInw(int _id, bool TrybStacji)
        {
            SQLiteCommand sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            try
            {
                sqlcmd.CommandText = "Delete from pozycjeinw WHERE idDok=@idDok";
                if (TrybStacji)
                    sqlcmd.CommandText = "Delete from pozycjesp WHERE idDok=@idDok";
                sqlcmd.Parameters.AddWithValue("@idDok", _id);
                sqlcmd.ExecuteNonQuery();

                // The parameter list must be emptied before @idDok is added again, because the
                // command keeps its parameters between executions.
                sqlcmd.Parameters.Clear();

                sqlcmd.CommandText = "Delete from dokumentyinw WHERE idDok=@idDok";
                if (TrybStacji)
                    sqlcmd.CommandText = "Delete from dokumentysp WHERE idDok=@idDok";
                sqlcmd.Parameters.AddWithValue("@idDok", _id);
                sqlcmd.ExecuteNonQuery();
            }
            catch { }
            sqlcmd.Dispose();
        }

        /// <summary>
        /// Makes the same table choice as UsunDokumentInw but has no WHERE clause, so every line
        /// and then every header of the chosen pair is removed.
        /// </summary>
        public void UsunDokumentInwWszystkie(bool TrybStacji)
        {
            SQLiteCommand sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            try
            {
                sqlcmd.CommandText = "Delete from pozycjeinw";
                if (TrybStacji)
                    sqlcmd.CommandText = "Delete from pozycjesp";
                sqlcmd.ExecuteNonQuery();

                sqlcmd.Parameters.Clear();

                sqlcmd.CommandText = "Delete from dokumentyinw";
                if (TrybStacji)
                    sqlcmd.CommandText = "Delete from dokumentysp";
                sqlcmd.ExecuteNonQuery();
            }
            catch { }
            sqlcmd.Dispose();
        }


        /// <summary>
        /// Returns the ids of dokumenty rows whose data_end is before midnight dni days ago. A dni
        /// of 0 returns an empty list without querying.
        /// </summary>
        public List<int> IlePrzeterminowanychDokumentow(int dni)
        {
            List<int> lista = new List<int>();
            if (dni == 0) return lista;

            DateTime data = DateTime.Now;
            // Truncating to Date puts the cutoff at midnight. Run at 14:00 with dni 7, the cutoff
            // is 00:00 seven days earlier, so a document ending at any time on that earlier day is
            // not listed, while one ending the day before is.
            data = data.AddDays((-1) * dni).Date;

            SQLiteCommand sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqlcmd.CommandText = "select IdDok FROM dokumenty WHERE data_end<@data";
            sqlcmd.Parameters.AddWithValue("@data", data);

            // FillListOfInt32 runs the select and supplies the list that is returned.
            lista = new Jalvezo.JalvezoSQLite().FillListOfInt32(sqlcmd, 0);
            sqlcmd.Dispose();

            return lista;
        }


        /// <summary>
        /// Calls UsunDokument for each id in the list, such as one produced by
        /// IlePrzeterminowanychDokumentow, with okno.CursorShow before the loop and okno.CursorHide
        /// after it.
        /// </summary>
        public void UsunStareDokumenty(List<int> lista)
        {
            okno.CursorShow();
            foreach (int item in lista)
            {
                UsunDokument(item);
            }
            okno.CursorHide();
        }

        /// <summary>
        /// Deletes expired documents in one pass, using the same midnight cutoff as
        /// IlePrzeterminowanychDokumentow but with no zero guard: an ile_dni of 0 removes every
        /// document whose data_end is before today's midnight.
        /// </summary>
        public void UsunStareDokumenty(int ile_dni)
        {
            okno.CursorShow();
            SQLiteCommand sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            DateTime data = DateTime.Now;
            data = data.AddDays((-1) * ile_dni).Date;
            try
            {
                // Lines go first because their subquery finds the expired ids through dokumenty.
                // Deleting the headers first would leave those lines unmatched and still in the
                // table.
                sqlcmd.CommandText = "Delete from pozycje WHERE idDok IN (SELECT idDok FROM dokumenty WHERE data_end<@data)";
                sqlcmd.Parameters.AddWithValue("@data", data);
                sqlcmd.ExecuteNonQuery();

                sqlcmd.Parameters.Clear();

                sqlcmd.CommandText = "Delete from dokumenty WHERE data_end<@data";
                sqlcmd.Parameters.AddWithValue("@data", data);
                sqlcmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            // This runs after the try block even when a delete failed, so the cursor is hidden
            // again.
            okno.CursorHide();
        }

        /// <summary>
        /// Empties pozycje, then dokumenty. No parameters are involved, so only the command text
        /// changes between the two runs.
        /// </summary>
        public void UsunDokumentyWszystkie()
        {
            SQLiteCommand sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            try
            {
                sqlcmd.CommandText = "Delete from pozycje ";
                sqlcmd.ExecuteNonQuery();

                sqlcmd.CommandText = "Delete from dokumenty ";
                sqlcmd.ExecuteNonQuery();
            }
            catch { }
            sqlcmd.Dispose();
        }

        /// <summary>
        /// Works on whichever connection the caller passes and targets headers whose flaga has the
        /// bit with value 2 set. With tylko_znaczniki true, only those headers are removed and
        /// their pozycje rows stay. Otherwise each matching document is cleared lines first, then
        /// header.
        /// </summary>
        public void UsunDokumentyWyslane(SQLiteConnection polaczenie, bool tylko_znaczniki)
        {
            SQLiteCommand sqlcmd = new SQLiteCommand("", polaczenie);
            try
            {
                if (tylko_znaczniki)
                {
                    sqlcmd.CommandText = "DELETE FROM dokumenty WHERE (flaga&2)=2";
                    sqlcmd.ExecuteNonQuery();
                }
                else
                {
                    // The ids are read up front so the loop can delete one document at a time. A
                    // flaga of 3 or 6 matches; a flaga of 1 or 4 does not.
                    List<int> lista = new Jalvezo.JalvezoSQLite().FillListOfInt32(new SQLiteCommand("SELECT IdDok FROM dokumenty WHERE (flaga&2)=2",polaczenie), 0);

                    foreach (int idDok in lista)
                    {
                        sqlcmd.CommandText = "Delete from pozycje WHERE IdDok=@IdDok";
                        sqlcmd.Parameters.AddWithValue("@IdDok", idDok);
                        sqlcmd.ExecuteNonQuery();

                        sqlcmd.Parameters.Clear();

                        sqlcmd.CommandText = "Delete from dokumenty WHERE IdDok=@IdDok";
                        sqlcmd.Parameters.AddWithValue("@IdDok", idDok);
                        sqlcmd.ExecuteNonQuery();
                    }
                }
            }
            catch { }
            sqlcmd.Dispose();
        }

        /// <summary>
        /// ORs wartosc into every header's flaga, so this can set bits but never clear them. A
        /// flaga of 1 with wartosc 2 becomes 3, and running it again leaves 3.
        /// </summary>
        public void UstawWszystkieFlagi(int wartosc)
        {
            SQLiteCommand sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            try
            {
                sqlcmd.CommandText = "update dokumenty set flaga=(flaga|@flaga)";
                sqlcmd.Parameters.AddWithValue("@flaga", wartosc);
                sqlcmd.ExecuteNonQuery();
            }
            catch { }
            sqlcmd.Dispose();
        }

        /// <summary>
        /// Inserts one header and returns a ClassDokument describing it. On any failure the message
        /// is shown and a freshly constructed ClassDokument is returned instead. flaga is stored in
        /// the row but is not copied into the object.
        /// </summary>
        public ClassDokument UtworzDokumnt(DateTime data_start, DateTime data_end, enumTypZamowienia typ, string opis, int flaga)
        {
            ClassDokument dok = new ClassDokument();
            // opis is cut to its first 40 characters, and that shortened text is both stored and
            // returned. A null opis throws here, outside the try, so the exception reaches the
            // caller.
            if (opis.Length > 40) opis = opis.Substring(0, 40);

            SQLiteCommand sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqlcmd.CommandText = "INSERT INTO dokumenty (data_start,data_end,opis,typ,flaga) VALUES (@data_start,@data_end,@opis,@typ,@flaga)";
            sqlcmd.Parameters.AddWithValue("@data_start", data_start);
            sqlcmd.Parameters.AddWithValue("@data_end", data_end);
            sqlcmd.Parameters.AddWithValue("@opis", opis);
            sqlcmd.Parameters.AddWithValue("@typ", (int)typ);
            sqlcmd.Parameters.AddWithValue("@flaga", flaga);

            try
            {
                sqlcmd.ExecuteNonQuery();
                sqlcmd.Parameters.Clear();
                // last_insert_rowid is kept per connection, so reading it on the same connection
                // right after the insert yields the new IdDok.
                sqlcmd.CommandText = "SELECt last_insert_rowid()";
                dok.IdDok = Convert.ToInt32(sqlcmd.ExecuteScalar());
                dok.DataUtworzenia = data_start;
                dok.DataRealizacji = data_end;
                dok.Opis = opis;
                dok.Typ = (int)typ;

            }
            catch (Exception ex)
            {
                // Replaces the partly filled object so that no value set before the failing step
                // is returned.
                dok = new ClassDokument();
                new MessageBoxEx().Show(ex.Message);
            }

            sqlcmd.Dispose();
            return dok;
        }

        /// <summary>
        /// Follows the same insert-and-read-back sequence as UtworzDokumnt, but into dokumentyinw,
        /// or into dokumentysp when TrybStacji is true. The returned object's TrybStacji is
        /// assigned only in that case; otherwise it keeps whatever ClassDokumentInw starts with.
        /// </summary>
        public ClassDokumentInw UtworzDokumentInw(DateTime data_start, DateTime data_end, enumTypZamowienia typ, string opis, int flaga,bool TrybStacji)
        {
            ClassDokumentInw dok = new ClassDokumentInw();
            if (opis.Length > 40) opis = opis.Substring(0, 40);

            SQLiteCommand sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqlcmd.CommandText = "INSERT INTO dokumentyinw (data_start,data_end,opis,typ,flaga) VALUES (@data_start,@data_end,@opis,@typ,@flaga)";
            if(TrybStacji)
            sqlcmd.CommandText = "INSERT INTO dokumentysp (data_start,data_end,opis,typ,flaga) VALUES (@data_start,@data_end,@opis,@typ,@flaga)";

            sqlcmd.Parameters.AddWithValue("@data_start", data_start);
            sqlcmd.Parameters.AddWithValue("@data_end", data_end);
            sqlcmd.Parameters.AddWithValue("@opis", opis);
            sqlcmd.Parameters.AddWithValue("@typ", (int)typ);
            sqlcmd.Parameters.AddWithValue("@flaga", flaga);

            try
            {
                sqlcmd.ExecuteNonQuery();
                sqlcmd.Parameters.Clear();
                sqlcmd.CommandText = "SELECt last_insert_rowid()";
                dok.IdDok = Convert.ToInt32(sqlcmd.ExecuteScalar());
                dok.DataUtworzenia = data_start;
                dok.DataRealizacji = data_end;
                dok.Opis = opis;
                dok.Typ = (int)typ;
                if (TrybStacji == true)
                    dok.TrybStacji = true;
            }
            catch (Exception ex)
            {
                dok = new ClassDokumentInw();
                new MessageBoxEx().Show(ex.Message);
            }

            sqlcmd.Dispose();
            return dok;
        }

        /// <summary>
        /// Runs exactly the same statements as UtworzDokumnt against dokumenty and returns the same
        /// kind of object.
        /// </summary>
        public ClassDokument UtworzDokumnt2(DateTime data_start, DateTime data_end, enumTypZamowienia typ, string opis, int flaga)
        {
            ClassDokument dok = new ClassDokument();
            if (opis.Length > 40) opis = opis.Substring(0, 40);

            SQLiteCommand sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqlcmd.CommandText = "INSERT INTO dokumenty (data_start,data_end,opis,typ,flaga) VALUES (@data_start,@data_end,@opis,@typ,@flaga)";
            sqlcmd.Parameters.AddWithValue("@data_start", data_start);
            sqlcmd.Parameters.AddWithValue("@data_end", data_end);
            sqlcmd.Parameters.AddWithValue("@opis", opis);
            sqlcmd.Parameters.AddWithValue("@typ", (int)typ);
            sqlcmd.Parameters.AddWithValue("@flaga", flaga);

            try
            {
                sqlcmd.ExecuteNonQuery();
                sqlcmd.Parameters.Clear();
                sqlcmd.CommandText = "SELECt last_insert_rowid()";
                dok.IdDok = Convert.ToInt32(sqlcmd.ExecuteScalar());
                dok.DataUtworzenia = data_start;
                dok.DataRealizacji = data_end;
                dok.Opis = opis;
                dok.Typ = (int)typ;

            }
            catch (Exception ex)
            {
                dok = new ClassDokument();
                new MessageBoxEx().Show(ex.Message);
            }

            sqlcmd.Dispose();
            return dok;
        }


        /// <summary>
        /// Variant for dokumenty_detal, which takes only a start date, opis and flaga. No end date
        /// or type is written or returned.
        /// </summary>
        public ClassDokumentDetaliczny UtworzDokumentDetaliczny(DateTime data_start, string opis, int flaga)
        {
            ClassDokumentDetaliczny dok = new ClassDokumentDetaliczny();
            if (opis.Length > 40) opis = opis.Substring(0, 40);

            SQLiteCommand sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqlcmd.CommandText = "INSERT INTO dokumenty_detal (data_start,opis,flaga) VALUES (@data_start,@opis,@flaga)";
            sqlcmd.Parameters.AddWithValue("@data_start", data_start);
            sqlcmd.Parameters.AddWithValue("@opis", opis);
            sqlcmd.Parameters.AddWithValue("@flaga", flaga);

            try
            {
                sqlcmd.ExecuteNonQuery();
                sqlcmd.Parameters.Clear();
                sqlcmd.CommandText = "SELECt last_insert_rowid()";
                dok.IdDok = Convert.ToInt32(sqlcmd.ExecuteScalar());
                dok.DataUtworzenia = data_start;
                dok.Opis = opis;
            }
            catch (Exception ex)
            {
                dok = new ClassDokumentDetaliczny();
                new MessageBoxEx().Show(ex.Message);
            }

            sqlcmd.Dispose();
            return dok;
        }


        /// <summary>
        /// Counts the rows of okresy on the SqlConnTowary connection. Any error, including a
        /// missing table, yields false.
        /// </summary>
        public bool IstniejaOkresy()
        {
            bool dok = false;

            SQLiteCommand sqlcmd = new SQLiteCommand("SELECT COUNT() FROM okresy", Program.SqlConnTowary);

            try
            {
                int ile = Convert.ToInt32(sqlcmd.ExecuteScalar());
                dok = (ile > 0);
            }
            catch { }

            sqlcmd.Dispose();
            return dok;
        }

        /// <summary>
        /// Removes every row from towary on SqlConnTowary and ignores failures.
        /// </summary>
        public void ItemsClear()
        {
            SQLiteCommand sqlcmd;

            sqlcmd = new SQLiteCommand("DELETE FROM towary", Program.SqlConnTowary);
            try
            {
                sqlcmd.ExecuteNonQuery();
            }
            catch { }
            sqlcmd.Dispose();
        }





        /// <summary>
        /// Deletes one etykiety row by id. It returns false only when the statement throws; an id
        /// that matches nothing still returns true.
        /// </summary>
        public bool UsunEtykiete(int idpozycji)
        {
            bool dd = true;
            SQLiteCommand sqlcmd;

            sqlcmd = new SQLiteCommand("DELETE FROM etykiety WHERE id=@id", Program.SqlConnZamowienia);
            sqlcmd.Parameters.AddWithValue("@id", idpozycji);
            try
            {
                sqlcmd.ExecuteNonQuery();
            }
            catch { dd = false; }
            sqlcmd.Dispose();
            return dd;
        }

        /// <summary>
        /// Same pattern for uzupelnienie: the result is true unless the delete raises an exception.
        /// </summary>
        public bool UsunZKompletacji(int idpozycji)
        {
            bool dd = true;
            SQLiteCommand sqlcmd;

            sqlcmd = new SQLiteCommand("DELETE FROM uzupelnienie WHERE id=@id", Program.SqlConnZamowienia);
            sqlcmd.Parameters.AddWithValue("@id", idpozycji);
            try
            {
                sqlcmd.ExecuteNonQuery();
            }
            catch { dd = false; }
            sqlcmd.Dispose();
            return dd;
        }

        /// <summary>
        /// Overwrites ilosc with nowa rather than adding to it, unlike DodajUzupelnienie. A missing
        /// id still returns true.
        /// </summary>
        public bool ZmienIloscWKompletacji(int idpozycji, int nowa)
        {
            bool dd = true;
            SQLiteCommand sqlcmd;

            sqlcmd = new SQLiteCommand("UPDATE uzupelnienie SET ilosc=@ilosc WHERE id=@id", Program.SqlConnZamowienia);
            sqlcmd.Parameters.AddWithValue("@id", idpozycji);
            sqlcmd.Parameters.AddWithValue("@ilosc", nowa);
            try
            {
                sqlcmd.ExecuteNonQuery();
            }
            catch { dd = false; }
            sqlcmd.Dispose();
            return dd;
        }

        /// <summary>
        /// Deletes one straty row by id and returns false only on an exception.
        /// </summary>
        public bool UsunStrate(int idpozycji)
        {
            bool dd = true;
            SQLiteCommand sqlcmd;

            sqlcmd = new SQLiteCommand("DELETE FROM straty WHERE id=@id", Program.SqlConnZamowienia);
            sqlcmd.Parameters.AddWithValue("@id", idpozycji);
            try
            {
                sqlcmd.ExecuteNonQuery();
            }
            catch { dd = false; }
            sqlcmd.Dispose();
            return dd;
        }

        /// <summary>
        /// Deletes one przeceny row by id and returns false only on an exception.
        /// </summary>
        public bool UsunPrzecene(int idpozycji)
        {
            bool dd = true;
            SQLiteCommand sqlcmd;

            sqlcmd = new SQLiteCommand("DELETE FROM przeceny WHERE id=@id", Program.SqlConnZamowienia);
            sqlcmd.Parameters.AddWithValue("@id", idpozycji);
            try
            {
                sqlcmd.ExecuteNonQuery();
            }
            catch { dd = false; }
            sqlcmd.Dispose();
            return dd;
        }


        /// <summary>
        /// Clears every row of dodatkowe. It returns true on success and false if the delete
        /// throws.
        /// </summary>
        public bool UsunDodatkoweWszystkie()
        {
            bool dd = true;
            SQLiteCommand sqlcmd;

            sqlcmd = new SQLiteCommand("DELETE FROM dodatkowe", Program.SqlConnZamowienia);
            try
            {
                sqlcmd.ExecuteNonQuery();
                dd = true;
            }
            catch { dd = false; }
            sqlcmd.Dispose();
            return dd;
        }

        /// <summary>
        /// Writes a small text shortcut file at shortCut whose whole content is a length, a '#' and
        /// the target command. The length is taken from the trimmed target before any quotes are
        /// added: a destination of "a b" (3 characters) with empty parameters gives 3+0+1 = 4, and
        /// the file holds 4#"a b". It returns false on any exception, such as when the file cannot
        /// be created.
        /// </summary>
        private bool CreateLink(string destination, string shortCut, string parameters)
        {
            try
            {
                // add quotes if the string contains a space
                bool specialFormat = false;
                destination = destination.Trim();
                // Targets that contain a space are wrapped in double quotes so the path stays one
                // token before the parameters.
                if (destination.IndexOf(' ') > -1)
                    specialFormat = true;

                string dest = destination;
                int length = destination.Length + parameters.Length + 1;
                if (specialFormat)
                {
                    dest = '"' + dest + '"';
                }
                if (parameters != null && parameters.Length > 0)
                {
                    // Parameters follow the target after a single space; empty parameters add
                    // nothing.
                    dest = dest + " " + parameters;
                }

                // FileMode.Create overwrites an existing shortcut with the same name.
                FileStream fs = new FileStream(shortCut, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                StreamWriter sw = new StreamWriter(fs);
                sw.Write(length.ToString() + '#' + dest);
                sw.Close();
                fs.Close();
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// Returns true when at least one dokumenty row matches start date, end date, opis and typ
        /// exactly, queried on the connection passed in. Errors give false.
        /// </summary>
        public bool DokumentIstnieje(DateTime data_start, DateTime data_end, enumTypZamowienia typ, string opis, SQLiteConnection sqlcon)
        {
            bool dd = false;
            SQLiteCommand sqlcmd;
            sqlcmd = new SQLiteCommand("", sqlcon);
            sqlcmd.CommandText = "SELECT COUNT(*) FROM dokumenty WHERE data_start=@data_start AND data_end=@data_end AND opis=@opis AND typ=@typ";
            sqlcmd.Parameters.AddWithValue("@data_start", data_start);
            sqlcmd.Parameters.AddWithValue("@data_end", data_end);
            sqlcmd.Parameters.AddWithValue("@opis", opis);
            sqlcmd.Parameters.AddWithValue("@typ", (int)typ);
            try
            {
                dd = (Convert.ToInt32(sqlcmd.ExecuteScalar()) > 0);
            }
            catch { }
            sqlcmd.Dispose();
            return dd;

        }
        /// <summary>
        /// Performs the same check as the overload above, on Program.SqlConnZamowienia.
        /// </summary>
        public bool DokumentIstnieje(DateTime data_start, DateTime data_end, enumTypZamowienia typ, string opis)
        {
            bool dd = false;
            SQLiteCommand sqlcmd;
            sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqlcmd.CommandText = "SELECT COUNT(*) FROM dokumenty WHERE data_start=@data_start AND data_end=@data_end AND opis=@opis AND typ=@typ";
            sqlcmd.Parameters.AddWithValue("@data_start", data_start);
            sqlcmd.Parameters.AddWithValue("@data_end", data_end);
            sqlcmd.Parameters.AddWithValue("@opis", opis);
            sqlcmd.Parameters.AddWithValue("@typ", (int)typ);
            try
            {
                dd = (Convert.ToInt32(sqlcmd.ExecuteScalar()) > 0);
            }
            catch { }
            sqlcmd.Dispose();
            return dd;

        }

        /// <summary>
        /// Sets data_end on every header matching start date, opis and typ. It returns true
        /// whenever the update runs without an exception, even if no row matched.
        /// </summary>
        public bool DokumentIstniejacyZmienDate(DateTime data_start, DateTime data_end, enumTypZamowienia typ, string opis)
        {
            bool dd = false;
            SQLiteCommand sqlcmd;
            sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqlcmd.CommandText = "Update dokumenty SET data_end=@data_end WHERE data_start=@data_start  AND opis=@opis AND typ=@typ";
            sqlcmd.Parameters.AddWithValue("@data_start", data_start);
            sqlcmd.Parameters.AddWithValue("@data_end", data_end);
            sqlcmd.Parameters.AddWithValue("@opis", opis);
            sqlcmd.Parameters.AddWithValue("@typ", (int)typ);
            try
            {
                sqlcmd.ExecuteNonQuery();
                dd = true;
            }
            catch { }
            sqlcmd.Dispose();
            return dd;

        }
        /// <summary>
        /// Works like DokumentIstnieje but ignores data_end, so a document with the same start,
        /// description and type counts whatever its end date.
        /// </summary>
        public bool DokumentIstniejeNowy(DateTime data_start, enumTypZamowienia typ, string opis)
        {
            bool dd = false;
            SQLiteCommand sqlcmd;
            sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqlcmd.CommandText = "SELECT COUNT(*) FROM dokumenty WHERE data_start=@data_start AND opis=@opis AND typ=@typ";
            sqlcmd.Parameters.AddWithValue("@data_start", data_start);
            sqlcmd.Parameters.AddWithValue("@opis", opis);
            sqlcmd.Parameters.AddWithValue("@typ", (int)typ);
            try
            {
                dd = (Convert.ToInt32(sqlcmd.ExecuteScalar()) > 0);
            }
            catch { }
            sqlcmd.Dispose();
            return dd;

        }


        /// <summary>
        /// Returns the IdDok of the first row SQLite yields for the same match as
        /// DokumentIstniejeNowy. When nothing matches, ExecuteScalar gives null and Convert.ToInt32
        /// turns that into 0; errors also leave 0.
        /// </summary>
        public int DokumentIstniejeNowyInt(DateTime data_start, enumTypZamowienia typ, string opis)
        {
            int dd = 0;
            SQLiteCommand sqlcmd;
            sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);
            sqlcmd.CommandText = "SELECT IdDok FROM dokumenty WHERE data_start=@data_start AND opis=@opis AND typ=@typ";
            sqlcmd.Parameters.AddWithValue("@data_start", data_start);
            sqlcmd.Parameters.AddWithValue("@opis", opis);
            sqlcmd.Parameters.AddWithValue("@typ", (int)typ);
            try
            {
                dd = Convert.ToInt32(sqlcmd.ExecuteScalar());
            }
            catch { }
            sqlcmd.Dispose();
            return dd;

        }
        /// <summary>
        /// Each true flag writes one shortcut pointing to ApplicationPath\NazwaProgramu.exe: in the
        /// application folder, or under \windows\Desktop, \windows\Programs, \windows\Start
        /// menu\Programs or \windows\StartUp. CreateLink's result is ignored, so a location that
        /// fails is skipped silently.
        /// </summary>
        public void OdtworzSkroty(bool desktop, bool programs, bool katalog_aplikacji, bool startmenu, bool startup)
        {
            if (katalog_aplikacji)
                CreateLink(Program.ApplicationPath + "\\" + Program.NazwaProgramu + ".exe", Program.ApplicationPath +
                 "\\" + Program.NazwaProgramu + ".lnk", "");
            if (desktop)
                CreateLink(Program.ApplicationPath + "\\" + Program.NazwaProgramu + ".exe", "\\windows\\Desktop\\" +
                 Program.NazwaProgramu + ".lnk", "");
            if (programs)
                CreateLink(Program.ApplicationPath + "\\" + Program.NazwaProgramu + ".exe", "\\windows\\Programs\\" +
                 Program.NazwaProgramu + ".lnk", "");

            if (startmenu)
                CreateLink(Program.ApplicationPath + "\\" + Program.NazwaProgramu + ".exe", "\\windows\\Start menu\\Programs\\" +
                 Program.NazwaProgramu + ".lnk", "");
            if (startup)
                CreateLink(Program.ApplicationPath + "\\" + Program.NazwaProgramu + ".exe", "\\windows\\StartUp\\" +
                  Program.NazwaProgramu + ".lnk", "");
        }

        /// <summary>
        /// Returns true when at least one towary row has wplanogramie=1; LIMIT 1 stops the query
        /// after one row. Query errors yield false.
        /// </summary>
        public bool SprawdzCzyJestPlanogramSklepu()
        {
            bool Wynik = false;

            SQLiteCommand sqlcmd;

            sqlcmd = new SQLiteCommand("", Program.SqlConnTowary);
            sqlcmd.CommandText = "SELECT ean from towary WHERE wplanogramie=1 LIMIT 1";

            try
            {
                SQLiteDataReader objResult = null;

                objResult = sqlcmd.ExecuteReader();

                if (objResult.Read())
                {
                    Wynik = true;
                }

                // The reader is closed only on the normal path; if Read throws, the catch skips
                // this block.
                if (objResult != null)
                {
                    if (!objResult.IsClosed)
                        objResult.Close();
                    objResult.Dispose();
                }
            }
            catch { }
            return Wynik;
        }

        /// <summary>
        /// Runs the same probe as SprawdzCzyJestPlanogramSklepu, looking for any towary row whose
        /// roznica is above zero.
        /// </summary>
        public bool SprawdzCzyJestInwentaryzacja()
        {
            bool Wynik = false;

            SQLiteCommand sqlcmd;

            sqlcmd = new SQLiteCommand("", Program.SqlConnTowary);
            sqlcmd.CommandText = "SELECT ean from towary WHERE roznica>0 LIMIT 1";

            try
            {
                SQLiteDataReader objResult = null;

                objResult = sqlcmd.ExecuteReader();

                if (objResult.Read())
                {
                    Wynik = true;
                }

                if (objResult != null)
                {
                    if (!objResult.IsClosed)
                        objResult.Close();
                    objResult.Dispose();
                }
            }
            catch { }
            return Wynik;
        }

        /// <summary>
        /// Adds ilosc for Item.EAN to uzupelnienie as an upsert. Existing rows with that ean get
        /// the quantity added; otherwise a new row is inserted. It returns true when either step
        /// succeeds.
        /// </summary>
        public bool DodajUzupelnienie(ClassItem Item, int ilosc)
        {
            bool dd = false;

            SQLiteCommand sqlcmd;
            sqlcmd = new SQLiteCommand("", Program.SqlConnZamowienia);


            //sprawdz czy ta uz jest w kompletacji
            int rekord_updatowany = 0;
            try
            {
                //jesli juz istnieje to wykonaj polecenie update
                sqlcmd.CommandText = "UPDATE uzupelnienie SET ilosc=ilosc+@ilosc WHERE ean=@ean";
                // Every row that shares the ean is increased: a stored ilosc of 3, called with
                // ilosc 2, becomes 5.
                sqlcmd.Parameters.AddWithValue("@ean", Item.EAN);
                sqlcmd.Parameters.AddWithValue("@ilosc", ilosc);
                rekord_updatowany = sqlcmd.ExecuteNonQuery();
            }
            catch { }

            // Zero changed rows, or an exception in the update, leads to the insert.
            if (rekord_updatowany == 0)
            {
                sqlcmd.Parameters.Clear();
                sqlcmd.CommandText = "INSERT INTO uzupelnienie(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,minilosc,itmdostawy,cenas,rodzaj) VALUES (@IdDok,@ean,@nazwa,@ilosc,@ilecoli,@ilewcoli,@minilosc,@itmdostawy,@cenas,@rodzaj)";
                // New rows are attached to IdDok 1, with ilecoli, ilewcoli and minilosc set to 0
                // and rodzaj empty.
                sqlcmd.Parameters.AddWithValue("@IdDok", 1);
                sqlcmd.Parameters.AddWithValue("@ean", Item.EAN);
                // Character 0x80 is removed from the name before it is stored.
                sqlcmd.Parameters.AddWithValue("@nazwa", Item.Nazwa.Replace(((char)0x80).ToString(), ""));
                sqlcmd.Parameters.AddWithValue("@ilecoli", 0);
                sqlcmd.Parameters.AddWithValue("@ilewcoli", 0);
                sqlcmd.Parameters.AddWithValue("@ilosc", ilosc);
                sqlcmd.Parameters.AddWithValue("@minilosc", 0);
                sqlcmd.Parameters.AddWithValue("@itmdostawy", Item.Marka);
                sqlcmd.Parameters.AddWithValue("@cenas", Item.CenaSprzedazy);
                sqlcmd.Parameters.AddWithValue("@rodzaj", "");
                try
                {
                    sqlcmd.ExecuteNonQuery();
                    dd = true;
                }
                catch { }
            }
            else
                dd = true;

            sqlcmd.Dispose();
            return dd;

        }




        //<summary>
        //z podanego ciągu znaków robi md5, a potem wyciąga same cyferki,
        //</summary>
        public string getMd5HashOnlyNumbers(string input)
        {
            // A null input returns the fixed string "11" without hashing.
            if (input == null) return "11";

            //usuń spacje i znaki przestankowe
            input = input.Replace(" ", "");
            input = input.Replace("-", "");
            input = input.Replace(".", "");
            input = input.Replace(",", "");
            input = input.Replace("'", "");
            input = input.Replace("\"", "");


            StringBuilder buffer = new StringBuilder();
            try
            {
                MD5 md5Hasher = MD5.Create();
                // The bytes come from ASCII encoding, so characters outside ASCII become '?'
                // before hashing.
                byte[] data = md5Hasher.ComputeHash(Encoding.ASCII.GetBytes(input));
                for (int i = 0; i < data.Length; i++)
                {
                    try
                    {
                        // A byte is kept only when both of its hex digits are 0–9, because
                        // int.Parse throws on a–f and the inner catch skips that byte. For
                        // example, 0x42 adds "42" and 0x4a adds nothing, so the result is 0 to 32
                        // digits long.
                        int id = int.Parse(data[i].ToString("x2"));
                        buffer.Append(data[i].ToString("x2"));
                    }
                    catch { }
                }
            }
            catch { }

            return buffer.ToString();
        }

        //wylicz md5
        public string getMd5Hash(string input)
        {
            // Create a new instance of the MD5 object.
            MD5 md5Hasher = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hasher.ComputeHash(Encoding.Default.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // Upper-casing yields a 32-character string of digits and A–F. The input bytes
                // come from Encoding.Default, so the same text can hash differently under another
                // system code page.
                sBuilder.Append(data[i].ToString("x2").ToUpper());
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }


        /// <summary>
        /// Returns true if any of the three strings is empty. It returns false only when UnlockCode
        /// equals getMd5HashOnlyNumbers of the upper-cased serial number, a fixed text and the
        /// upper-cased Liecnjcobiorca, joined in that order. Because that helper strips spaces and
        /// punctuation first, those characters do not affect the match.
        /// </summary>
        public bool CheckDemo(string SerialNumber, string Liecnjcobiorca, string UnlockCode)
        {
            if (SerialNumber == "") return true;
            if (UnlockCode == "") return true;
            if (Liecnjcobiorca == "") return true;
            if (UnlockCode == getMd5HashOnlyNumbers(SerialNumber.ToUpper() + "EVBEFEN" + Liecnjcobiorca.ToUpper())) return false;

            return true;
        }

        /// <summary>
        /// Plays a sound file through WCE_PlaySound with a fixed flag value. An empty name returns
        /// at once, and any exception from the call is ignored.
        /// </summary>
        public void PlaySound(string filename)
        {
            if (filename.Equals(""))
            { return; }
            try
            {
                WCE_PlaySound(filename, IntPtr.Zero, 0x00020000);
            }
            catch{}
        }

        /// <summary>
        /// Makes the same call as PlaySound with one extra flag bit ORed in, which is the only
        /// difference between the two.
        /// </summary>
        public void PlaySoundAsync(string filename)
        {
            if (filename.Equals(""))
            { return; }
            try
            {
                WCE_PlaySound(filename, IntPtr.Zero, 0x00020000 | 0x0001);
            }
            catch{}
        }

        /// <summary>
        /// Writes dt as delimited text in code page 1250, overwriting plik: an optional header line
        /// of column names, then one line per row, each ended with CRLF. It returns 1 on every
        /// path, so failures are not reported to the caller.
        /// </summary>
        public int ExportDataTable(System.Data.DataTable dt, string plik, string separator, bool ZapiszNazwyKolumn)
        {
            string br;
            StreamWriter sw=null;
            try
            {
                //Zapisz jako plik o kodowaniu Windows-1250 
                sw = new StreamWriter(plik, false, System.Text.Encoding.GetEncoding(1250));
                try
                {
                    br = ""; //linijka właściwa                                

                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        br = br + dt.Columns[i].ColumnName + separator;
                    }
                    //konczy linie zapisu
                    br = br.Substring(0, br.Length - 1) + "\r\n";

                    // The header text is built either way but is written only when
                    // ZapiszNazwyKolumn is true.
                    if (ZapiszNazwyKolumn) sw.Write(br);
                    
                    br = "";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        //Linijka właściwa
                        br = "";
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            // Each value goes through ToString, so a DBNull value becomes an empty
                            // field.
                            br = br + dt.Rows[i].ItemArray[j].ToString() + separator;
                        }
                        br = br.Substring(0, br.Length - 1) + "\r\n";
                        sw.Write(br);
                        br = "";
                    }
                }
                catch { }
                // This is reached after an inner failure too, so the writer is flushed and closed
                // with whatever lines were already written.
                sw.Close();
            }
            catch { }
            if (sw!=null)sw.Dispose();
            return 1;
        }
    }
}
