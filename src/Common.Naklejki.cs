/*
 * Keeps a list of pending price labels in an XML file named naklejki.txt under the application
 * path, with a DataTable as its in-memory form. Each operation builds the empty table shape, loads
 * the whole file into it when the file exists, changes it and writes it all back with its schema,
 * so no table is kept between calls. Adding appends one row, removing deletes one row by id,
 * clearing overwrites the file with an empty table, and counting reloads the file.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Security.Cryptography;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;

namespace PriceChecker
{
    partial class Common
    {
        /// <summary>
        /// Defines the columns and types that every reader and writer here relies on, since ReadXml
        /// fills these columns. A column renamed or retyped here must still agree with files
        /// already written.
        /// </summary>
        public DataTable NaklejkiUtworzTabele()
        {
            DataTable ZbiorczaTabela = new DataTable();

            ZbiorczaTabela.TableName = "Naklejki";
            ZbiorczaTabela.Columns.Add("id", typeof(String));
            ZbiorczaTabela.Columns.Add("stara_cena", typeof(decimal));
            ZbiorczaTabela.Columns.Add("nowa_cena", typeof(decimal));
            ZbiorczaTabela.Columns.Add("ile", typeof(int));
            ZbiorczaTabela.Columns.Add("przyczyna", typeof(String));
            ZbiorczaTabela.Columns.Add("data", typeof(DateTime));
            ZbiorczaTabela.Columns.Add("typ_naklejki", typeof(String));
            ZbiorczaTabela.Columns.Add("barcode", typeof(String));
            ZbiorczaTabela.Columns.Add("bez_przeceny", typeof(bool));
            ZbiorczaTabela.Columns.Add("bez_ceny", typeof(bool));
            ZbiorczaTabela.Columns.Add("jm", typeof(String));
            ZbiorczaTabela.Columns.Add("przelicznik", typeof(decimal));
            ZbiorczaTabela.Columns.Add("nazwa", typeof(String));
            ZbiorczaTabela.Columns.Add("marka", typeof(String));
            return ZbiorczaTabela;
        }

        public void NaklejkiDodaj(decimal cena_stara, decimal cena_nowa, ClassItem item, int ile_etykiet, String przyczyna, DateTime data_waznosci, String typ_naklejki, String barcode, bool bezPrzeceny, bool BezCeny)
        {
           

            DataTable ZbiorczaTabela = NaklejkiUtworzTabele();

            // When the file is absent, the new row becomes the only row and WriteXml creates the
            // file.
            if (System.IO.File.Exists(System.IO.Path.Combine(Program.ApplicationPath, "naklejki.txt")))
            {
                ZbiorczaTabela.ReadXml(System.IO.Path.Combine(Program.ApplicationPath, "naklejki.txt"));
            }

            DataRow item2 = ZbiorczaTabela.NewRow();

            // The id is the current time to the second, so two labels added within the same second
            // share an id.
            item2["id"] = DateTime.Now.ToString("yyyyMMddHHmmss");
            item2["stara_cena"] = cena_stara;
            item2["nowa_cena"] = cena_nowa;
            item2["ile"] = ile_etykiet;
            item2["przyczyna"] = przyczyna;
            item2["data"] = data_waznosci;
            item2["typ_naklejki"] = typ_naklejki;
            item2["barcode"] = barcode;
            item2["bez_przeceny"] = bezPrzeceny;
            item2["bez_ceny"] = BezCeny;
            item2["jm"] = item.jm;
            item2["przelicznik"] = item.przelicznik;
            item2["nazwa"] = item.Nazwa;
            item2["marka"] = item.Marka;
                
           
            ZbiorczaTabela.Rows.Add(item2);
            // WriteSchema stores the column definitions with the rows, so later reads rebuild the
            // same types.
            ZbiorczaTabela.AcceptChanges();

            ZbiorczaTabela.WriteXml(System.IO.Path.Combine(Program.ApplicationPath, "naklejki.txt"), XmlWriteMode.WriteSchema);
        }

        public void NaklejkiUsunNaklejke(String id)
        {
            DataTable ZbiorczaTabela = NaklejkiUtworzTabele();

            if (System.IO.File.Exists(System.IO.Path.Combine(Program.ApplicationPath, "naklejki.txt")))
            {

                ZbiorczaTabela.ReadXml(System.IO.Path.Combine(Program.ApplicationPath, "naklejki.txt"));

                // Stops at the first row whose id matches, so with duplicate ids only one row goes
                // per call. With no match the file is rewritten unchanged, and with no file
                // nothing happens.
                for (int poz = 0; poz < ZbiorczaTabela.Rows.Count; poz++)
                {
                    if (ZbiorczaTabela.Rows[poz]["id"].ToString() == id)
                    {
                        ZbiorczaTabela.Rows.RemoveAt(poz);
                        break;
                    }
                }

                ZbiorczaTabela.WriteXml(System.IO.Path.Combine(Program.ApplicationPath, "naklejki.txt"), XmlWriteMode.WriteSchema);

            }

        }

        public void NaklejkiWyczysc()
        {
            DataTable ZbiorczaTabela = NaklejkiUtworzTabele();
            // Writing a fresh empty table replaces the whole file but keeps the schema, so later
            // reads still find the columns.
            ZbiorczaTabela.WriteXml(System.IO.Path.Combine(Program.ApplicationPath, "naklejki.txt"), XmlWriteMode.WriteSchema);
        }

        public int NaklejkiIle()
        {
            // Reads and parses the full file on every call and returns zero when the file does not
            // exist.
            return NaklejkiOtworz().Rows.Count;
        }

        public DataTable NaklejkiOtworz()
        {
            DataTable ZbiorczaTabela = NaklejkiUtworzTabele();

            if (System.IO.File.Exists(System.IO.Path.Combine(Program.ApplicationPath, "naklejki.txt")))
            {
                ZbiorczaTabela.ReadXml(System.IO.Path.Combine(Program.ApplicationPath, "naklejki.txt"));

            }


            return ZbiorczaTabela;
        }

        public string TPendrive = "PENDRIVE";
        public string TActiveSync = "ACTIVESYNC";
        public string TUnknown = "NIEZNANY";

        /// <summary>
        /// The field order and 16-bit fields follow the Windows SYSTEMTIME layout, which any native
        /// marshalling of this struct depends on.
        /// </summary>
        public struct SYSTEMTIME
        {
            public short Year;
            public short Month;
            public short DayOfWeek;
            public short Day;
            public short Hour;
            public short Minute;
            public short Second;
            public short Milliseconds;
        }
    }
}
