/*
 * Starts the program in its executable's folder. Uruchom loads the settings first, then applies
 * the colour settings, opens four SQLite connections that stay open in static fields, reads four
 * lists, probes three database flags and checks the licence. The windows then share these fields,
 * and Program.Dokument and DokumentInw, through this class. When the settings ask for a login,
 * Main shows the main menu only after a successful login.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace PriceChecker
{
    /// <summary>
    /// Start of the program and the state its windows share.
    /// </summary>
    public static class Program
    {
        public static string NazwaProgramu = "PriceChecker";
        public static string Wersja = "1.0";
        public static int WersjaProgramuCurrent = 10190301;
        public static string OperatingSystem = "WindowsCE";
        public static enumTTypTerminala TypTerminala = enumTTypTerminala.Inny;
        public static bool MC3000 = false;
        public static string ApplicationPath = "";
        public static string SQLLITEFile = "towary.db";
        public static string FolderMassStorage = "tmp\\Pendrive";
        /// <summary>
        /// The machine name serves as the serial number in the licence check.
        /// </summary>
        public static string SerialNumber = Environment.MachineName;

        public static SQLiteConnection SqlConnZamowienia;
        public static SQLiteConnection SqlConnTowary;
        public static SQLiteConnection SqlConnTowarySp;
        public static SQLiteConnection SqlConnOkresyTygodniowe;

        public static ClassDokument Dokument;
        public static ClassDokumentInw DokumentInw;
        public static classUser Uzytkownik = new classUser();

        public static DataTable ListaRodzajeEtykiet;
        public static DataTable ListaPowodStrat;
        public static DataTable ListaPrzyczynPrzeceny;
        public static DataTable ListaDostawcowBaza;

        public static bool Demo = true;
        public static bool Test = false;
        public static bool NoTransmission = false;
        public static bool JestInwentaryzacja = false;
        public static bool JestPlanogramSklepu = false;
        public static bool IstniejaKodyDostaw = false;
        public static bool StacjaPaliw = false;

        /// <summary>VAT code stored in the items database -> rate in percent.</summary>
        public static int[] StawkiVat = new int[] { 23, 8, 5, 0, 0 };

        /// <summary>
        /// The colour is kept as an ARGB int so it can be compared with stored int colours.
        /// </summary>
        public static int ColorGreen = Color.LightGreen.ToArgb();
        public static Color GreenTFT = Color.LightGreen;
        public static Color OrangeTFT = Color.Orange;
        public static Color BlueTFT = Color.LightSkyBlue;

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Uruchom(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            // Cancelling or failing the login returns from Main, so the program ends without
            // showing the menu.
            if (Parametry.UzyjLogowania && !Zaloguj())
                return;
            Application.Run(new Okna.MenuGlowne());
        }

        /// <summary>
        /// Reads the settings of the application folder, opens its databases and lists and checks
        /// the licence.
        /// </summary>
        public static void Uruchom(string folder)
        {
            ApplicationPath = folder;
            // Settings must be loaded before the lines below read StacjaPaliw and LcdTFT.
            Parametry.LoadParameters();
            StacjaPaliw = Parametry.StacjaPaliw;
            // The TFT display option replaces the three highlight colours before any window reads
            // them.
            if (Parametry.LcdTFT)
            {
                GreenTFT = Color.FromArgb(128, 208, 128);
                OrangeTFT = Color.NavajoWhite;
                BlueTFT = Color.FromArgb(192, 224, 255);
            }

            // Only the orders and fuel-station databases get a schema script when they are new.
            // The other two open without one.
            SqlConnZamowienia = Otworz("zamowienia.db", "zamowienia.sql");
            SqlConnTowary = Otworz(SQLLITEFile, null);
            SqlConnOkresyTygodniowe = Otworz("weeks_kolektor.db", null);
            SqlConnTowarySp = Otworz("towarysp.db", "towarysp.sql");

            ListaRodzajeEtykiet = WczytajListe("rodzajeetykiet.txt");
            ListaPowodStrat = WczytajListe("powodystrat.txt");
            ListaPrzyczynPrzeceny = WczytajListe("przyczynyprzecen.txt");
            ListaDostawcowBaza = WczytajListe("dostawcybaza.txt");

            // Each probe has its own try, so one failing query keeps only its own flag at false.
            try { JestInwentaryzacja = new Common().SprawdzCzyJestInwentaryzacja(); } catch { }
            try { JestPlanogramSklepu = new Common().SprawdzCzyJestPlanogramSklepu(); } catch { }
            // The flag is true only when the first itm8 value in kodydostaw is above 0. An empty
            // table or any error leaves it false.
            try { IstniejaKodyDostaw = new Jalvezo.JalvezoSQLite().GetInt("SELECT itm8 FROM kodydostaw LIMIT 1", SqlConnTowary) > 0; } catch { }

            // Replaces the default Demo = true with the result of the check against the serial
            // number and the licence settings.
            Demo = new Common().CheckDemo(SerialNumber, Parametry.Licencjobiorca, Parametry.KodLicencji);
        }

        /// <summary>
        /// Opens a database of the application folder; a new one gets its shipped schema.
        /// </summary>
        private static SQLiteConnection Otworz(string plik, string schemat)
        {
            // Existence is checked before Open, because opening a missing file creates it and the
            // check would then always see an existing database.
            bool nowa = !File.Exists(Path.Combine(ApplicationPath, plik));
            // The path is joined with a backslash, the separator on Windows CE.
            SQLiteConnection polaczenie = new SQLiteConnection("Data Source=" + ApplicationPath + "\\" + plik + ";");
            polaczenie.Open();
            if (nowa && schemat != null)
            {
                // The whole schema file is run as one command text.
                using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(ApplicationPath, schemat)), polaczenie))
                    cmd.ExecuteNonQuery();
            }
            return polaczenie;
        }

        /// <summary>
        /// A list of the application folder (column "nazwa"); the program ships each with its
        /// first entries. Null when it can't be read, so the windows build their defaults.
        /// </summary>
        private static DataTable WczytajListe(string plik)
        {
            try
            {
                DataTable lista = new DataTable();
                // A missing or unreadable list lands in the catch and yields null.
                lista.ReadXml(Path.Combine(ApplicationPath, plik));
                return lista;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Asks for the user's name and PIN; a wrong pair ends the program.
        /// </summary>
        private static bool Zaloguj()
        {
            PriviLor.Okna.InputBox nazwa = new PriviLor.Okna.InputBox("Użytkownik:", "", false);
            // Cancelling either prompt returns false.
            if (nazwa.ShowDialog() != DialogResult.OK) return false;
            PriviLor.Okna.InputBox pin = new PriviLor.Okna.InputBox("PIN:", "", true);
            if (pin.ShowDialog() != DialogResult.OK) return false;
            classUser uzytkownik = new classUser();
            // Program.Uzytkownik is replaced only after Loguj succeeds, so a failed attempt keeps
            // the default user.
            if (!uzytkownik.Loguj(nazwa.textBox1.Text, pin.textBox1.Text))
            {
                new MessageBoxEx().Show("Błędny użytkownik lub PIN");
                return false;
            }
            Uzytkownik = uzytkownik;
            return true;
        }
    }
}
