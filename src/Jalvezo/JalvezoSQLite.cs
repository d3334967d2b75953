/*
 * Wraps System.Data.SQLite calls in helpers that run a query and hand back a DataTable, a
 * de-duplicated list from one column, or a single scalar, plus helpers that run a non-query
 * statement or create a database file. Most helpers catch every exception and return a fallback
 * instead: an empty or partly filled table, "", -1 or false. Only the FillDataTableSQL overloads
 * open a closed connection; every other helper needs an open one. The list helpers dispose the
 * command they are given, so it cannot be run again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Globalization;

namespace Jalvezo
{
    /// <summary>
    /// Holds no state, so one instance can serve any number of connections.
    /// </summary>
    public class JalvezoSQLite
    {

        public DataTable FillDataTableSQL(SQLiteConnection connection, string selectCommand)
        {
            DataTable dt = new DataTable();
            SQLiteDataAdapter adapter;

            try
            {
                // The connection is opened here if closed but is left open on return, so the
                // caller still owns closing it.
                if (connection.State == ConnectionState.Closed)
                    connection.Open();

                adapter = new SQLiteDataAdapter(selectCommand, connection);
                // The invariant locale keeps sorting and filtering on the table independent of the
                // machine's culture.
                dt.Locale = CultureInfo.InvariantCulture;
                // Any failure in opening, parsing or filling is swallowed, so the caller gets an
                // empty table or the rows filled before the error.
                adapter.Fill(dt);
            }
            catch
            {
            }
            return dt;
        }

        public DataTable FillDataTableSQL(SQLiteCommand selectCommand)
        {
            DataTable dt = new DataTable();
            SQLiteDataAdapter adapter;
            try
            {
                if (selectCommand.Connection.State == ConnectionState.Closed)
                {
                    selectCommand.Connection.Open();
                }

                adapter = new SQLiteDataAdapter(selectCommand);
                dt.Locale = CultureInfo.InvariantCulture;
                // Only this overload gives the table a name; the other leaves TableName empty.
                dt.TableName = "tabela";
                adapter.Fill(dt);
            }
            catch
            {
            }
            return dt;
        }

        public List<int> FillListOfInt32(SQLiteCommand command, int nr_pola)
        {
            List<int> szukajArray = new List<int>();

            // ExecuteReader and Read sit outside the try, so their errors reach the caller. Only
            // per-row read errors are skipped.
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                try
                {
                    // A row whose field cannot be read as Int32 throws here and is skipped by the
                    // catch. NULL values are one such case.
                    int dane = reader.GetInt32(nr_pola);
                    // Contains scans the list, so values stay unique in first-seen order. For the
                    // values 3, 1, 3, 2 the result is [3, 1, 2].
                    if (szukajArray.Contains(dane))
                    {
                        continue;
                    }
                    szukajArray.Add(dane);
                }
                catch
                {
                }
            }
            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    reader.Close();
                }
                reader.Dispose();
            }
            // The caller's command is disposed here and cannot be reused.
            command.Dispose();

            return szukajArray;
        }

        public List<string> FillListOfString(SQLiteCommand command, int nr_pola)
        {

            List<string> szukajArray = new List<string>();

            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                try
                {
                    // Rows where GetString throws, for example on a NULL field, are skipped.
                    string dane = reader.GetString(nr_pola);
                    if (szukajArray.Contains(dane))
                    {
                        continue;
                    }
                    szukajArray.Add(dane);
                }
                catch
                {
                }
            }
            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    reader.Close();
                }
                reader.Dispose();
            }
            command.Dispose();
            return szukajArray;
        }

        public List<DateTime> FillListOfDateTime(SQLiteCommand command, int nr_pola)
        {

            List<DateTime> szukajArray = new List<DateTime>();

            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                try
                {
                    DateTime dane = reader.GetDateTime(nr_pola);
                    // DateTime equality compares ticks, so two values that differ only in their
                    // time of day both stay in the list.
                    if (szukajArray.Contains(dane))
                    {
                        continue;
                    }
                    szukajArray.Add(dane);
                }
                catch
                {
                }
            }
            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    reader.Close();
                }
                reader.Dispose();
            }
            command.Dispose();
            return szukajArray;
        }

        public List<string> FillListOfDateTimeToStringShort(SQLiteCommand command, int nr_pola)
        {

            List<string> szukajArray = new List<string>();

            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                try
                {
                    DateTime dane = reader.GetDateTime(nr_pola);
                    // Values are compared after formatting to year-month-day. Two timestamps on
                    // the same day with different times therefore yield one string.
                    if (szukajArray.Contains(dane.ToString("yyyy-MM-dd")))
                    {
                        continue;
                    }
                    szukajArray.Add(dane.ToString("yyyy-MM-dd"));
                }
                catch
                {
                }
            }
            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    reader.Close();
                }
                reader.Dispose();
            }
            command.Dispose();
            return szukajArray;
        }

        public string GetString(SQLiteCommand select)
        {
            try
            {
                // If the query returns no row, ExecuteScalar gives null and ToString throws, so ""
                // is returned. A NULL field gives DBNull, whose ToString is also "".
                return select.ExecuteScalar().ToString();
            }
            catch { return ""; }
        }

        public string GetString(string select, SQLiteConnection conn)
        {
            try
            {
                return new SQLiteCommand(select, conn).ExecuteScalar().ToString();
            }
            catch { return ""; }
        }

        public int GetInt(SQLiteCommand select)
        {
            try
            {
                // A NULL field, a value that cannot be converted, or one out of Int32 range (for
                // example 3000000000) all return -1. A stored -1 comes back the same way.
                return Convert.ToInt32(select.ExecuteScalar());
            }
            catch { return -1; }
        }

        public int GetInt(string select, SQLiteConnection conn)
        {
            try
            {
                // The connection must already be open. Otherwise the call throws inside the try
                // and -1 is returned.
                return Convert.ToInt32(new SQLiteCommand(select, conn).ExecuteScalar());
            }
            catch { return -1; }
        }

        public long GetLong(SQLiteCommand select)
        {
            try
            {
                return Convert.ToInt64(select.ExecuteScalar());
            }
            catch { return -1; }
        }

        public long GetLong(string select, SQLiteConnection conn)
        {
            try
            {
                return Convert.ToInt64(new SQLiteCommand(select, conn).ExecuteScalar());
            }
            catch { return -1; }
        }

        public Decimal GetDecimal(SQLiteCommand select)
        {
            try
            {
                // A fresh NumberFormatInfo uses culture-independent defaults with '.' as the
                // decimal separator, so a text value "12.5" converts to 12.5 on any machine.
                return Convert.ToDecimal(select.ExecuteScalar(), new System.Globalization.NumberFormatInfo());
            }
            catch { return -1; }
        }

        public Decimal GetDecimal(string select, SQLiteConnection conn)
        {
            try
            {
                return Convert.ToDecimal(new SQLiteCommand(select, conn).ExecuteScalar(), new System.Globalization.NumberFormatInfo());
            }
            catch { return -1; }
        }



        public bool ExecuteSql(string select, SQLiteConnection conn)
        {
            try
            {
                // True only means no exception was thrown. The affected-row count is discarded.
                new SQLiteCommand(select, conn).ExecuteNonQuery();
                return true;
            }
            catch { return false; }
        }

        public bool ExecuteSql(SQLiteCommand select, SQLiteConnection conn)
        {
            try
            {
                select.ExecuteNonQuery();
                return true;
            }
            catch { return false; }
        }

        public bool CreateSQLiteFile(string plik)
        {
            bool pk = false;

            // A null path passes this check. File.Exists then returns false, CreateFile throws,
            // and false is returned.
            if (plik == "") { return false; }

            // An existing file is never overwritten; the method returns false for it.
            if (System.IO.File.Exists(plik))
            {
                return false;
            }

            try
            {
                // CreateFile writes an empty database file. The file is not opened and no tables
                // are created.
                System.Data.SQLite.SQLiteConnection.CreateFile(plik);
                pk = true;
            }
            catch { }

            return pk;

        }




    }
}
