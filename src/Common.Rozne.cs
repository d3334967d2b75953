/*
 * Helper methods for a handheld price checker: removing Polish diacritics, word-wrapping text to a
 * label width, filling a ZPL-style template for withdrawn-stock labels, building a text report on
 * both SQLite databases and the DLL versions, showing promotion prices on form labels, storing a
 * cleaning date, and printing a shelf label over a Bluetooth serial port. EtykietaDoWydrukuStraty
 * relies on PodzielNaLinie and UsunPolskieLitery, and SzczegolyBazyDanych falls back to
 * GetFileVersionCe for DLLs that cannot be loaded as assemblies. Shared state lives in static
 * settings on Parametry and in the connections on Program. PrintPolka overwrites the printer DPI
 * setting and can overwrite the printer port there. Most errors are caught by empty catch blocks,
 * so callers get partial text or a default date instead of an exception.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Ionic.Zip;
using System.Data.SQLite;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO.Ports;

using Symbol.WPAN.Bluetooth;




namespace PriceChecker
{
    partial class Common
    {
        /// <summary>
        /// Swaps each of the nine lower-case and nine upper-case Polish letters for its plain ASCII
        /// letter, one Replace at a time, so "Łódź" becomes "Lodz". Other non-ASCII characters pass
        /// through unchanged, and a null input throws on the first Replace.
        /// </summary>
        public string UsunPolskieLitery(string input)
        {
            input = input.Replace("ą", "a");
            input = input.Replace("ć", "c");
            input = input.Replace("ę", "e");
            input = input.Replace("ł", "l");
            input = input.Replace("ń", "n");
            input = input.Replace("ó", "o");
            input = input.Replace("ś", "s");
            input = input.Replace("ż", "z");
            input = input.Replace("ź", "z");
            input = input.Replace("Ą", "A");
            input = input.Replace("Ć", "C");
            input = input.Replace("Ę", "E");
            input = input.Replace("Ł", "L");
            input = input.Replace("Ń", "N");
            input = input.Replace("Ó", "O");
            input = input.Replace("Ś", "S");
            input = input.Replace("Ż", "Z");
            input = input.Replace("Ź", "Z");
            return input;
        }
        /// <summary>
        /// Splits text into at most three lines by whole words, to fit the label's character width.
        /// Only the first two lines are fitted to the width; the third line takes all remaining
        /// words without wrapping.
        /// </summary>
        public List<string> PodzielNaLinie(string input, int szerokosc_etykiety_mm)
        {
            // Dot width per character is 8 at 203 DPI and 12 for every other DPI value, including
            // 300.
            int szerokosc_znaku_dots = 12;
            if (Parametry.BTPRinterDpi == 203) szerokosc_znaku_dots = 8;
            if (Parametry.BTPRinterDpi == 300) szerokosc_znaku_dots = 12;

            // The character limit is width × dots-per-char / 16, with the fraction dropped. For
            // example, 34 at 300 DPI gives 34 × 12 / 16 = 25.5, so the limit is 25.
            int szerokosc_etykiety_dots = (int)decimal.Divide((szerokosc_etykiety_mm*szerokosc_znaku_dots), 16);

            List<string> l = new List<string>();

           
            // Text that already fits, including an empty string, is returned as a single line with
            // no wrapping.
            if (input.Length <= szerokosc_etykiety_dots)
            {
                l.Add(input);
                return l;
            }
            int ile_znakow_w_linii=szerokosc_etykiety_dots;

            string s = "";
            string s1 = "";
            string s2 = "";

            if (input.Length > ile_znakow_w_linii)
            {
                // A single word longer than the limit has no space to break at, so s and s1 stay
                // empty and the method returns two empty strings.
                string[] zdania=input.Split(' ');
                if (zdania.Length > 1)
                {
                    int ze = 0;
                    for (int k = 0; k < zdania.Length; k++)
                    {
                        // The length check counts the trailing space already added to s. With a
                        // limit of 10, "ala ma kota i psa" takes "ala " (4) and "ala ma " (7);
                        // adding "kota" would give 11, so the break happens at index 2. The result
                        // is "ala ma" and "kota i psa".
                        if (s.Length + zdania[k].Length <= ile_znakow_w_linii)
                            s = s + zdania[k] + " ";
                        else
                        {
                            ze = k;
                            break;
                        }
                    }
                    // If even the first word exceeds the limit, ze stays 0, so s is empty and all
                    // the words move to s1.
                    s = s.TrimEnd(' ');
                    for (int k = ze; k < zdania.Length; k++)
                        s1 = s1 + zdania[k] + " ";
                    s1 = s1.TrimEnd(' ');
                    // The second line is wrapped again only when it is still too long. Its
                    // overflow words go to s2.
                    if (s1.Length > ile_znakow_w_linii)
                    {
                        string[] zdania1 = s1.Split(' ');
                        string s0 = "";
                        int ze1 = 0;
                        for (int k = 0; k < zdania.Length; k++)
                        {
                            if (s0.Length + zdania1[k].Length <= ile_znakow_w_linii)
                                s0 = s0 + zdania1[k] + " ";
                            else
                            {
                                ze1 = k;
                                break;
                            }
                        }
                        s1 = s0.TrimEnd(' ');
                        for (int k = ze1; k < zdania1.Length; k++)
                            s2 = s2 + zdania1[k] + " ";
                    }

                }
            }
            // Trailing spaces left by the word-joining loops are removed before the lines are
            // returned.
            s = s.TrimEnd(' ');
            s1 = s1.TrimEnd(' ');
            s2 = s2.TrimEnd(' ');
            l.Add(s);
            l.Add(s1);
            // A third line is added only when there was text left after the second line, so the
            // list has one, two or three entries.
            if (s2 != "") l.Add(s2);
            return l;
        }

        /// <summary>
        /// Fills a label template for a withdrawn-stock label, working line by line and replacing
        /// _name_ placeholders with values. It keeps exactly one of the barcode command lines,
        /// chosen by the length of the barcode. The filled lines are joined with "\n" into the
        /// printer command that is returned.
        /// </summary>
        public string EtykietaDoWydrukuStraty(string szablon,string nazwa_towaru, string barcode,string itm,decimal cena,decimal ilosc,string opis,string uzytkownik,DateTime data,string licznik,string marka,decimal czakup,int ilosc_etykiet)
        {

            // Dot width per character is 8 at 200 DPI and 12 otherwise. It is used only to turn
            // the template's ^PW dot width into a character count.
            int szerokosc_znaku_dots = 12;
            if (Parametry.BTPRinterDpi == 200) szerokosc_znaku_dots = 8;
            if (Parametry.BTPRinterDpi == 300) szerokosc_znaku_dots = 12; 
            int etykieta_szerokosc_dots =0;
            int ile_linii = 0;
            string druk="";
            List<string> linie = new List<string>();
            foreach (string linia in szablon.Split('\n'))
            {
                string l = linia;
                // The ^PW line must come before any line with _linia1_. Until it is seen, linie is
                // empty and linie[0] throws.
                if (l.Contains("^PW"))
                {
                    foreach (string n in l.Split('^'))
                    {
                        if (n.Contains("PW"))
                        {
                            // The text after "PW" is parsed as the label width in dots. For
                            // example, ^PW416 at 12 dots per char gives 34, which is passed on to
                            // PodzielNaLinie as its width argument.
                            etykieta_szerokosc_dots = int.Parse(n.Replace("PW", ""));
                            ile_linii = etykieta_szerokosc_dots / szerokosc_znaku_dots;
                            linie = PodzielNaLinie(opis, ile_linii);
                            break;
                        }
                    }
                }
                if (l.Contains("_barcode_")) l = l.Replace("_barcode_", barcode);
                // Barcode lines are handled here and then skipped with continue. A ^BEN line is
                // kept only for a 13-character barcode. No placeholder other than _barcode_ is
                // replaced on these lines.
                if (l.Contains("^BEN"))
                { // kody EAN 13
                    if (barcode.Length == 13) druk += l + "\n";
                    continue;
                }
                // A ^B8N line is kept only for an 8-character barcode.
                if (l.Contains("^B8N"))
                {
                    if (barcode.Length == 8) druk += l + "\n";
                    continue;
                }
                // A ^BCN line is kept for any barcode length other than 13 and 8, so exactly one
                // of the three barcode lines normally survives.
                if (l.Contains("^BCN"))
                {
                    if (barcode.Length != 13 && barcode.Length != 8) druk += l + "\n";
                    continue;
                }
                if (l.Contains("_nazwa_towaru_")) l = l.Replace("_nazwa_towaru_", this.UsunPolskieLitery(nazwa_towaru));
                // The brand is added after the item code on the same line, separated by four
                // spaces.
                if (l.Contains("_itm_towaru_")) l = l.Replace("_itm_towaru_", itm + "    Marka:" + marka);
                if (l.Contains("_cena_towaru_")) l = l.Replace("_cena_towaru_", cena.ToString("0.00"));
                // "0.##" drops trailing zeros, so 2.50 prints as "2.5" and 3 as "3". The decimal
                // separator follows the current culture.
                if (l.Contains("_ilosc_towaru_")) l = l.Replace("_ilosc_towaru_", ilosc.ToString("0.##"));
                if (l.Contains("_data_user_")) l = l.Replace("_data_user_", data.ToString("yyyy-MM-dd") + "  " + uzytkownik);
                if (l.Contains("_licznik_")) l = l.Replace("_licznik_", licznik);
                // The value is the purchase price times the quantity. For example, 3.20 × 2.5
                // prints "Wartosc:8.00".
                if (l.Contains("_cena_zakupu_")) l = l.Replace("_cena_zakupu_", "C.Zakupu:" + czakup.ToString("0.00")+"    Wartosc:"+(czakup*ilosc).ToString("0.00"));
                if (l.Contains("_ile_etykiet_")) l = l.Replace("_ile_etykiet_", ilosc_etykiet.ToString());
                // Only the first wrapped line of opis is used here. The second line always gets a
                // fixed withdrawal message.
                if (l.Contains("_linia1_")) l = l.Replace("_linia1_", linie[0]);
                if (l.Contains("_linia2_")) l = l.Replace("_linia2_", "TOWAR WYCOFANY ZE SPRZEDAZY");
               
                druk += l + "\n";

            }
            return druk;
        }
        /// <summary>
        /// Builds a multi-line text report of row counts in both databases, the database file sizes
        /// and the DLL versions in the application folder. Any exception stops the report, and the
        /// text gathered so far is returned.
        /// </summary>
        public string SzczegolyBazyDanych()
        {
            // The same command object is reused with a new CommandText for each count on the goods
            // connection. It is then replaced by a command on the orders connection.
            SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM towary", Program.SqlConnTowary);
            string s="";
            try
            {
                s = "TOWARY\r\n";
                s += "\r\n";
                s += "Wersja: " + Parametry.WersjaBazyTowary.ToString() + "\r\n";
                s += "Ilość towarów: " + Convert.ToInt32(cmd.ExecuteScalar()).ToString() + "\r\n";
                cmd.CommandText = "SELECT COUNT(*) FROM kodyean";
                s += "Multikody EAN: " + Convert.ToInt32(cmd.ExecuteScalar()).ToString() + "\r\n";
                cmd.CommandText = "SELECT COUNT(*) FROM kodydostaw";
                s += "Kody dostaw: " + Convert.ToInt32(cmd.ExecuteScalar()).ToString() + "\r\n";
                cmd.CommandText = "SELECT COUNT(*) FROM detencja";
                s += "Detencja: " + Convert.ToInt32(cmd.ExecuteScalar()).ToString() + "\r\n";
                cmd.CommandText = "SELECT COUNT(*) FROM okresy";
                s += "Okresy sprzedaży: " + Convert.ToInt32(cmd.ExecuteScalar()).ToString() + "\r\n";
                // The update date is read in its own try block, so a missing or unconvertible
                // value leaves out just this line and the report goes on.
                cmd.CommandText = "SELECT DateValue FROM parametry WHERE nazwa ='DataAktualizacji'";
                try
                {
                    DateTime datapliku = Convert.ToDateTime(cmd.ExecuteScalar());
                    s += "Data aktualizacji: " + datapliku.ToString("yyyy-MM-dd HH:mm") + "\r\n";
                }
                catch { }
                s += "---------------------------------------------------\r\n";
                s += "\r\n";
                cmd.Dispose();

                s += "DOKUMENTY\r\n";
                s += "\r\n";
                s += "Wersja: " + Parametry.WersjaBazyZamowienia.ToString() + "\r\n";
                cmd = new SQLiteCommand("SELECT COUNT(*) FROM dokumenty", Program.SqlConnZamowienia);
                s += "Ilość dokumentów: " + Convert.ToInt32(cmd.ExecuteScalar()).ToString() + "\r\n";
                cmd.CommandText = "SELECT COUNT(*) FROM pozycje";
                s += "Ilosć pozycji: " + Convert.ToInt32(cmd.ExecuteScalar()).ToString() + "\r\n";
                cmd.CommandText = "SELECT COUNT(*) FROM dokumenty WHERE typ=0";
                s += "Standardowe: " + Convert.ToInt32(cmd.ExecuteScalar()).ToString();
                cmd.CommandText = "SELECT COUNT(*) FROM dokumenty join pozycje on dokumenty.IdDok=pozycje.IdDok WHERE dokumenty.typ=0";
                s += ", pozycje: " + Convert.ToInt32(cmd.ExecuteScalar()).ToString() + "\r\n" ;
                cmd.CommandText = "SELECT COUNT(*) FROM dokumenty WHERE typ=1";
                s += "Promocyjne: " + Convert.ToInt32(cmd.ExecuteScalar()).ToString();
                cmd.CommandText = "SELECT COUNT(*) FROM dokumenty join pozycje on dokumenty.IdDok=pozycje.IdDok WHERE dokumenty.typ=1";
                s += ", pozycje: " + Convert.ToInt32(cmd.ExecuteScalar()).ToString() + "\r\n" ;
                s += "---------------------------------------------------\r\n";
                s += "\r\n";
                cmd.Dispose();
                s += "PLIKI BAZY DANYCH (DB):\r\n\r\n";
                try
                {
                    // File size is shown in whole kilobytes by integer division, so 1500 bytes
                    // reports as 1 kB. Each connection line has its own try block, so one failure
                    // does not hide the other.
                    s += "Towary:" + Program.SqlConnTowary.ConnectionString + " " + Program.SqlConnTowary.State.ToString() + ", " + (new FileInfo(Program.SqlConnTowary.FileName).Length / 1024).ToString() + " kB\r\n";
                }
                catch { }
                try
                {
                    s += "Zamówienia:" + Program.SqlConnZamowienia.ConnectionString + " " + Program.SqlConnZamowienia.State.ToString() + ", " + (new FileInfo(Program.SqlConnZamowienia.FileName).Length / 1024).ToString() + " kB\r\n";
                }
                catch { }
                cmd.Dispose();
                s += "---------------------------------------------------\r\n";
                string[] files;
                try
                {
                    // Only DLLs directly in the application folder are listed. The header and the
                    // closing separator are written only when at least one DLL is found.
                    files = Directory.GetFiles(Program.ApplicationPath, "*.dll");
                    if (files.Length > 0)
                        s += "\r\n\r\nWERSJE BIBLIOTEK OPROGRAMOWANIA:\r\n\r\n";

                    foreach (string file in files)
                    {
                        try
                        {
                            // Managed DLLs report their assembly version. Loading them with
                            // LoadFrom also loads them into the running process.
                            Assembly a = Assembly.LoadFrom(file);
                            Version v = a.GetName().Version;
                            s += file.Replace(Program.ApplicationPath, "").Replace("\\", "") + "  " + v.ToString() + "\r\n";
                        }
                        catch
                        {
                            // A DLL that is not a managed assembly falls back to its Win32 version
                            // resource. If that yields no version, v.ToString throws, the
                            // exception is caught, and the file is left out.
                            try
                            {

                                Version v = Common.GetFileVersionCe(file);
                                s += file.Replace(Program.ApplicationPath, "").Replace("\\", "") + " " + v.ToString() + "\r\n";


                            }
                            catch { }
                        }
                    }
                    if (files.Length > 0)
                        s += "---------------------------------------------------\r\n";
                }
                catch { }
            }
            catch { }
            return s;
        }

        /// <summary>
        /// Reads the fixed file version from a file's version resource. It returns null when the
        /// file has no version info or when a lookup fails.
        /// </summary>
        public static Version GetFileVersionCe(string fileName)
        {
            int dummy = 0;
            // A size of 0 means the file has no version resource, and the method returns null
            // without allocating memory.
            int dwVerInfoSize = GetFileVersionInfoSize(fileName, ref dummy);

            Version version = null;
            if (dwVerInfoSize > 0)
            {

                IntPtr pBlock = Marshal.AllocHGlobal(dwVerInfoSize);

                IntPtr pvRoot = IntPtr.Zero;
                int uLen = 0;


                if (GetFileVersionInfo(fileName, dummy, dwVerInfoSize, pBlock))
                {
                    // Querying the root path "\\" returns a pointer to the fixed version block
                    // inside pBlock, with its length in uLen.
                    if (VerQueryValue(pBlock, "\\", ref pvRoot, ref uLen))
                    {
                        byte[] vsFixedInfo = new byte[uLen];
                        Marshal.Copy(pvRoot, vsFixedInfo, 0, uLen);
                        // Each version field is a 16-bit half of the two version DWORDs, stored
                        // low word first. So the high halves at offsets 10 and 14 come before the
                        // low halves at 8 and 12 in the major.minor.build.revision order.
                        version = new Version(
                            BitConverter.ToInt16(vsFixedInfo, 10),
                            BitConverter.ToInt16(vsFixedInfo, 8),
                            BitConverter.ToInt16(vsFixedInfo, 14),
                            BitConverter.ToInt16(vsFixedInfo, 12));
                    }
                }
                // The unmanaged buffer is freed only after pvRoot, which points into it, has been
                // copied into the managed array.
                Marshal.FreeHGlobal(pBlock);


            }
            return version;
        }
        /// <summary>
        /// Shows or hides promotion details on three labels, and toggles the visibility of the
        /// first label's parent container.
        /// </summary>
        public void PokazCenyPromocyjne(Label labelPromData, Label labelProm, Label labelProm2, ClassItemPromo ipromo, ClassItem Item)
        {
            if (ipromo.IsPromo)
            {
                // The promotion window in both comparisons includes the start and end dates.
                labelPromData.Text = "od " + ipromo.data_start.ToString("yyyy-MM-dd") + " do " + ipromo.data_end.ToString("yyyy-MM-dd");
                // wyknjanie warunkow czy etykieta nowa cena czy aktualna cena
                if (DateTime.Now.Date >= ipromo.data_start && DateTime.Now.Date <= ipromo.data_end)
                {
                    // While the promotion is running, the main label shows the item's current
                    // selling price. Outside the window it shows the promotion price instead. The
                    // old price goes to the second label in both cases.
                    labelProm.Text = Item.CenaSprzedazy.ToString("0.00");
                    labelProm2.Text = ipromo.stara.ToString("0.00");
                }
                else
                {
                    labelProm.Text = ipromo.promocyjna.ToString("0.00");
                    labelProm2.Text = ipromo.stara.ToString("0.00");
                }
                // Parent may be null when the label is not placed in a container. The empty catch
                // then leaves visibility unchanged.
                try
                {
                    labelProm.Parent.Visible = true;
                }
                catch
                {

                }
                
            }
            else
            {
                try
                {
                    // The text is cleared before the container is hidden, so no old promotion text
                    // remains if the container is shown again later.
                    labelProm.Text = labelProm2.Text = labelPromData.Text = "";
                    labelProm.Parent.Visible = false;
                }
                catch { }
            }
        }

        /// <summary>
        /// Either stores the cleaning-operation date (ustaw true) or reads it back from the
        /// parametry table. Read failures fall back to 2009-01-01.
        /// </summary>
        public DateTime DataOperacjiCzyszczenia(bool ustaw, DateTime data)
        {

            DateTime d = DateTime.Parse("2009-01-01");
            SQLiteCommand cmd = new SQLiteCommand("", Program.SqlConnTowary);
            // Storing works as delete then insert, so at most one row holds the name. When
            // storing, the method returns the 2009-01-01 default, not the date that was written.
            if (ustaw)
            {
                cmd.CommandText = "DELETE FROM parametry WHERE nazwa='DataOperacjiCzyszczenia'";
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch { }
                cmd.CommandText = "INSERT INTO parametry (nazwa,datevalue) VALUES ('DataOperacjiCzyszczenia',@data)";
                try
                {
                    cmd.Parameters.AddWithValue("@data", data);
                    cmd.ExecuteNonQuery();
                }
                catch { }
            }
            else
            {
                cmd.CommandText = "SELECT datevalue FROM parametry WHERE nazwa='DataOperacjiCzyszczenia'";
                try
                {
                    d = Convert.ToDateTime(cmd.ExecuteScalar());
                    // A stored 2001-01-01 is treated the same as the 2009-01-01 default.
                    if (d == DateTime.Parse("2001-01-01")) d = DateTime.Parse("2009-01-01");
                }
                catch { d = DateTime.Parse("2009-01-01"); }
            }

            cmd.Dispose();
            return d;

        }
        /// <summary>
        /// Prints one shelf label. It makes sure a serial port to the Bluetooth printer exists,
        /// re-pairing to find the port if needed, then loads and fills the template, sends it, and
        /// on failure re-pairs once and tries again.
        /// </summary>
        public void PrintPolka(ClassItem printitem, ClassItemPromo ipromo, enumRodzajEtykiety rodzaj)
        {
            // The size setting string picks the template. Any other value keeps the 52x38 default.
            enumRozmiarEtykiety E = enumRozmiarEtykiety.E52x38;
            if (Parametry.BTPolkaEtykietaSize == "52,5x38") E = enumRozmiarEtykiety.E52x38;
            if (Parametry.BTPolkaEtykietaSize == "52,5x30") E = enumRozmiarEtykiety.E52x30;

            okno.CursorShow();
            // Without a printer name there is nothing to pair with, so the method stops here with
            // a message.
            if (Parametry.BTPrinterName == "") 
            {
                okno.CursorHide();
                new MessageBoxEx().Show("Nie zdefiniowano drukarki Bluetooth");
                return;
            }
           


            Bluetooth bluetooth = new Bluetooth();
            if (!bluetooth.IsEnabled) bluetooth.Enable();
            SerialPort p = null;
            // Creating the port can fail when the stored COM port is invalid. The catch then looks
            // for a device with the configured name to rebuild the port setting.
            try
            {
                p = new SerialPort(Parametry.BTPrinterPort);
            }
            catch (Exception m)
            {
                okno.CursorHide();
                bool paired = false;
                try
                {

                    if (Parametry.BTPrinterName != "")
                    {
                        okno.CursorShow();
                        // The device list is refreshed so that a newly switched-on printer can be
                        // found by its name.
                        bluetooth.RemoteDevices.Refresh();
                        for (int i = 0; i < bluetooth.RemoteDevices.Length; i++)
                        {

                            RemoteDevice r = bluetooth.RemoteDevices[i];
                            if (Parametry.BTPrinterName == r.Name)
                            {
                                // An empty PIN pairs without one. Otherwise the stored PIN is
                                // used. A pairing failure shows its message and leaves paired
                                // false.
                                if (Parametry.BTPIN == "")
                                {
                                    try
                                    {
                                       
                                        r.Pair();
                                        paired = true;
                                    }
                                    catch (OperationFailureException e3)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(e3.Message);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        r.Pair(Parametry.BTPIN);
                                        paired = true;
                                    }
                                    catch (OperationFailureException e3)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(e3.Message);
                                    }
                                }
                                if (paired)
                                {
                                    bluetooth.RefreshAvailableComPorts();
                                    // The device's local COM port is normalised to a "COM" prefix
                                    // and saved to the shared setting, so later prints use it
                                    // directly.
                                    Parametry.BTPrinterPort = "COM" + r.LocalComPort.ToString().Replace("COM", "");
                                }

                            }

                        }

                    }
                }
                catch { }
                // If pairing did not succeed, the original port-creation error is shown and no
                // print is attempted.
                if (!paired)
                {
                    new MessageBoxEx().Show("Błąd przy próbie utworzenia portu.\n" + m.Message);
                    return;
                }
                try
                {
                    p = new SerialPort(Parametry.BTPrinterPort);
                }
                catch (OperationFailureException em)
                {
                    new MessageBoxEx().Show("Błąd przy próbie utworzenia portu.\n" + em.Message);
                    return;

                }
            }

            // Baud rate, buffer size and timeout are set here for the first attempt only. The
            // retry port further down sets only the buffer and the timeout.
            p.BaudRate = Parametry.BTPrinterBaudrate;

            p.WriteBufferSize = 4096; 
            p.WriteTimeout = 10000;

            string szablon;
            StreamReader f = null;
            // The DPI setting is fixed at 200 for every shelf print. PodzielNaLinie and
            // EtykietaDoWydrukuStraty both read this shared value.
            Parametry.BTPRinterDpi=200;
            try
            {
                // The template file is chosen by the v1/v2 format flag and the label size, and
                // read as ASCII from the szablony folder.
                if (Parametry.BTNowyFormatEtykiet)
                {
                    if (E == enumRozmiarEtykiety.E52x38) f = new StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x38.v2.ets", Encoding.ASCII);
                    if (E == enumRozmiarEtykiety.E52x30) f = new StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x30.v2.ets", Encoding.ASCII);
                }
                else
                {
                    if (E == enumRozmiarEtykiety.E52x38) f = new StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x38.v1.ets", Encoding.ASCII);
                    if (E == enumRozmiarEtykiety.E52x30) f = new StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x30.v1.ets", Encoding.ASCII);
                }
                szablon = f.ReadToEnd();
                try
                {
                    f.Close();
                    f.Dispose();

                }
                catch { }
            }
            catch (Exception e)
            {
                okno.CursorHide();
                new MessageBoxEx().Show(e.Message,"Błąd drukarki");
                return;
            }
            // The optional sticker conversion is applied to the raw template before any values are
            // filled in.
            if(Parametry.BTEtykietaJakoNaklejka)
                szablon = EtykietaJakoNaklejka(szablon);
            bool blad = false;
            try
            {
                if (!p.IsOpen) p.Open();
                // The filled command is encoded in code page 1250 so that Polish characters reach
                // the printer as single bytes.
                string komenda = new Common().EtykietaNaPolke(szablon, printitem, ipromo, rodzaj, Parametry.PolkiDrukujRozszerzone, E, DateTime.Today,1);

                byte[] cmd2 = System.Text.Encoding.GetEncoding(1250).GetBytes(komenda);


                p.Write(cmd2, 0, cmd2.Length);
                
            }
            catch (System.IO.IOException e5)
            {
                okno.CursorHide();
                try
                {
                    if (p.IsOpen) p.Close();
                }
                catch { }
                blad = true;
            }
            catch (Exception e6)
            {
                okno.CursorHide();
                try
                {
                    if (p.IsOpen) p.Close();
                }
                catch { }
                blad = true;
            }

            // After a failed open or write, pairing is redone and the port is recreated once. A
            // second failure shows an error and returns.
            if (blad)
            {
                bool paired = false;
                try
                {

                    if (Parametry.BTPrinterName != "")
                    {
                        okno.CursorShow();
                        bluetooth.RemoteDevices.Refresh();
                        for (int i = 0; i < bluetooth.RemoteDevices.Length; i++)
                        {

                            RemoteDevice r = bluetooth.RemoteDevices[i];
                            if (Parametry.BTPrinterName == r.Name)
                            {
                                if (Parametry.BTPIN == "")
                                {
                                    try
                                    {

                                        r.Pair();
                                        paired = true;
                                    }
                                    catch (OperationFailureException e3)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(e3.Message);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        r.Pair(Parametry.BTPIN);
                                        paired = true;
                                    }
                                    catch (OperationFailureException e3)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(e3.Message);
                                    }
                                }
                                if (paired)
                                {
                                    bluetooth.RefreshAvailableComPorts();
                                    Parametry.BTPrinterPort = "COM" + r.LocalComPort.ToString().Replace("COM", "");
                                }

                            }

                        }

                    }
                }
                catch { }

                // A failure to recreate the port is ignored here. The following Open or Write then
                // fails and is reported by the catch blocks below.
                try
                {
                    p = new SerialPort(Parametry.BTPrinterPort);
                    p.WriteBufferSize = 4096;
                    p.WriteTimeout = 10000;
                }
                catch (Exception e5)
                {
                }
                try
                {
                    if (!p.IsOpen) p.Open();
                    string komenda = new Common().EtykietaNaPolke(szablon, printitem, ipromo, rodzaj, Parametry.PolkiDrukujRozszerzone, E, DateTime.Today,1);

                    byte[] cmd2 = System.Text.Encoding.GetEncoding(1250).GetBytes(komenda);


                    p.Write(cmd2, 0, cmd2.Length);
                    

                }
                catch (System.IO.IOException e5)
                {
                    okno.CursorHide();
                    System.Windows.Forms.MessageBox.Show("Błąd przy próbie wydruku.\n" + e5.Message);
                    try
                    {
                        if (p.IsOpen) p.Close();
                    }
                    catch { }
                    return;
                }
                catch (Exception e5)
                {
                    okno.CursorHide();
                    System.Windows.Forms.MessageBox.Show("Błąd przy próbie wydruku.\n" + e5.Message);
                    try
                    {
                        if (p.IsOpen) p.Close();
                    }
                    catch { }
                    return;
                }

            }

            // On success the port is closed and disposed. Error paths only close it.
            okno.CursorHide();
            if (p != null)
            {
                try
                {
                    if (p.IsOpen) p.Close();
                    p.Dispose();

                }
                catch { }
            }
        }

    }
}
