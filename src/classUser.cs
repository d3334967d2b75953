/*
 * Keeps user records in a users.txt XML file under Program.ApplicationPath and reaches it through
 * a DataTable: each method reads the whole file, and the writing ones add, change or remove one
 * row and then write the table back with its schema. Rows hold the uppercase hex MD5 of a PIN,
 * made by getMd5Hash, and the lookups compare these strings. Loguj and ZNajdzPoNazwie fill the
 * public fields from the first matching row, while IstniejeNazwa and IstniejePIN only report
 * whether a match exists.
 */
using System;
using System.Text;
using System.Data;
using System.Security.Cryptography;

namespace PriceChecker
{
  public class classUser
  {
    public string Nazwa;
    public int Typ;
    public string Hash;
        public classUser()
        {
            Init();
        }
        protected void Init()
        {
            Nazwa = "";
            // An empty Nazwa with Typ -1 means no user is loaded, and Loguj checks only Nazwa to
            // decide success.
            Typ = -1;
            Hash="";

        }
        public string getMd5Hash(string input)
        {

            // Use input string to calculate MD5 hash
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.Default.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // Each byte becomes two uppercase hex digits, so the result is always 32
                // characters; for example, byte 0x0a gives "0A".
                sb.Append(hash[i].ToString("x2").ToUpper());
            }
            return sb.ToString();

        }
        public bool Loguj(string _nazwa, string _pin)
        {
            // A user found earlier by this object is forgotten, so only this name and PIN count.
            Init();
            //z pliku xml

            DataTable tbl = new DataTable();
            tbl.ReadXml(Program.ApplicationPath + @"\users.txt");
            foreach (DataRow wiersz in tbl.Rows)
            {

                // A row counts only when both its hash and its name match, and the first such row
                // wins.
                if ((getMd5Hash(_pin) == wiersz["hash"].ToString()) && (wiersz["nazwa"].ToString() == _nazwa))
                {
                    Nazwa = wiersz["nazwa"].ToString();
                    Typ= Convert.ToInt32(wiersz["typ"]);
                    Hash = wiersz["hash"].ToString();
                    break;
                }
            }

            // This relies on Init having cleared Nazwa, so a matching row whose name is empty
            // still returns false.
            if (Nazwa != "") return true; else return false;

        }
        /// <summary>
        /// Unlike Loguj, this method does not call Init, so the fields keep their earlier values
        /// when no row matches.
        /// </summary>
        public void ZNajdzPoNazwie(string _nazwa)
        {
            DataTable tbl = new DataTable();
            tbl.ReadXml(Program.ApplicationPath + @"\users.txt");
            foreach (DataRow wiersz in tbl.Rows)
            {

                if (wiersz["nazwa"].ToString() == _nazwa)
                {
                    Nazwa = wiersz["nazwa"].ToString();
                    Typ = Convert.ToInt32(wiersz["typ"]);
                    Hash = wiersz["hash"].ToString();
                    break;
                }
            }

        }
        public Boolean IstniejeNazwa(string test)
        {
            DataTable tbl = new DataTable();
            tbl.ReadXml(Program.ApplicationPath + @"\users.txt");
            // Single quotes are doubled so the name stays a literal inside the filter expression,
            // and null is searched as empty; for example, O'Neil becomes nazwa='O''Neil'.
            DataRow[] rows= tbl.Select("nazwa='" + (test ?? "").Replace("'", "''") + "'");
            if (rows.Length == 0) return false;
            else return true;
        }
        public Boolean IstniejePIN(string test)
        {
            DataTable tbl = new DataTable();
            tbl.ReadXml(Program.ApplicationPath + @"\users.txt");
            // Only the hash is compared, so this is true if any user at all has this PIN.
            DataRow[] rows = tbl.Select("hash='" + getMd5Hash(test) + "'");
            if (rows.Length == 0) return false;
            else return true;
        }
        public void AddUser(string _nazwa,string _pin,int _typ)
        {

             DataTable tbl = new DataTable();
            tbl.ReadXml(Program.ApplicationPath + @"\users.txt");
             // No duplicate check is made here, so adding an existing name gives a second row that
             // the name lookups never reach.
             DataRow row = tbl.NewRow();
             row["nazwa"] = _nazwa;
             row["typ"] = _typ;
             row["hash"] = getMd5Hash(_pin);
             tbl.Rows.Add(row);
              tbl.WriteXml(Program.ApplicationPath + @"\users.txt", XmlWriteMode.WriteSchema);
           
        }
        public void ChangePin(string _nazwa,string _pin)
        {
            DataTable tbl = new DataTable();
            tbl.ReadXml(Program.ApplicationPath + @"\users.txt");
            for (int i = 0; i < tbl.Rows.Count; i++)
            {    if (tbl.Rows[i]["nazwa"].ToString() == _nazwa)
                    {
                        // Only the first row with this name is changed, and if none match, the
                        // file is written back unchanged.
                        tbl.Rows[i]["hash"] = getMd5Hash(_pin);
                        break;
                    }
                tbl.AcceptChanges();
            }
            tbl.WriteXml(Program.ApplicationPath + @"\users.txt", XmlWriteMode.WriteSchema);
           
        }
        public void DeleteUser(string _nazwa)
        {
            DataTable tbl = new DataTable();
            tbl.ReadXml(Program.ApplicationPath + @"\users.txt");
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                if (tbl.Rows[i]["nazwa"].ToString() == _nazwa)
                {
                    // The loop stops right after the removal, so only the first row with this name
                    // is deleted.
                    tbl.Rows.RemoveAt(i);
                    break;
                }
            }
            tbl.WriteXml(Program.ApplicationPath + @"\users.txt", XmlWriteMode.WriteSchema);
        }

  }

}
