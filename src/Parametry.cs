/*
 * Holds every setting as a public static field with its default value, so the fields work before
 * any file is read. LoadParameters overwrites the fields named in parametry.txt by reflection, and
 * SaveParameters writes every public static field back to that file. The file path depends on
 * Program.ApplicationPath, so Program.Uruchom sets that path before it calls LoadParameters. Only
 * fields take part in this round trip, not properties, so the SzukajPoQUALEFEN8 alias is stored
 * through SzukajPoITM8.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace PriceChecker
{
    /// <summary>
    /// The program's settings. They are kept in parametry.txt in the application folder as a
    /// DataTable (nazwa, wartosc) written with its schema, like the program's lists.
    /// </summary>
    public static class Parametry
    {
        /// <summary>
        /// An enum field is saved as its member name and read back with Enum.Parse.
        /// </summary>
        public static enumTrybTransmisji TrybTransmisji = enumTrybTransmisji.Pytaj;
        public static bool TransmisjaUSB = false;
        public static string TransmisjaUserHost = "";
        public static string TransmisjaDefaultHost = "";
        public static int TransmisjaDefaultPort = 8080;
        public static int TransmisjaTimeout = 5;
        public static string Separator = ";";
        /// <summary>
        /// The date defaults lie in the past. A date is saved in the round-trip "o" format, for
        /// example 2000-01-01T00:00:00.0000000.
        /// </summary>
        public static DateTime LastUpdate = new DateTime(2000, 1, 1);
        public static DateTime LastUpdateMZ = new DateTime(2000, 1, 1);
        public static DateTime LastSpUpdate = new DateTime(2000, 1, 1);
        public static int WersjaBazyTowary = 0;
        public static int WersjaBazyZamowienia = 0;
        public static string Licencjobiorca = "";
        public static string KodLicencji = "";
        public static string PinEdycji = "";
        public static string PinUsuwania = "";
        public static bool UzyjLogowania = false;
        public static int PrzechowujDokumentyDni = 0;
        public static bool StacjaPaliw = false;
        public static bool Brico = false;
        public static bool Zenvenix = false;
        public static bool LcdTFT = false;
        public static bool PlaySound = false;
        public static bool PlayDecodeBeep = false;

        public static bool SzukajPoITM8 = false;
        public static bool CheckITMStandardowe = false;
        public static bool EanUpcaPominZero = false;
        public static bool AllowInactiveTowar = false;
        public static bool ZmiennowagoweGetIlosc = false;
        public static bool PrzyDodawaniuAtualizuj = false;
        public static bool ZezwalajIlosci = false;
        public static bool OstrzegajZmienioneZamowienia = false;
        public static bool PodawajIloscEtykiet = false;
        public static bool PokazZapas = false;
        public static bool ShowOrange = false;
        public static bool ShowYellow = false;
        public static bool ShowNowosci = false;
        public static bool ShowFace = false;
        public static bool ShowDetencja = false;
        public static bool ShowOkresy = false;
        public static bool ShowMiniCenka = false;
        public static bool ShowNowaNizszaCena = false;
        public static bool ShowCieszyCenka = false;
        public static string ShowCieszyCenkaMethod = "I";
        public static bool ShowMarzazDodatkowych = false;
        public static bool NiebieskiKolorTylkoDzisiaj = false;
        public static bool PlanogramyWszsytkie = true;
        public static bool StratyZapiszPriorytetowy = false;
        public static bool StratyFullInfo = false;
        public static bool ZapisujPrzyczynePrzeceny = false;
        public static string NowyTowar = "NOWY TOWAR";

        public static bool InwentDodawanie = true;
        public static bool InwentaryzacjaAutoOknoIlosci = false;
        public static bool SumaWeWszystkichDokumentach = false;
        public static bool ProponujNomenklature = false;

        public static bool RememberLastSearch = false;
        public static int SearchLimit = 0;
        public static string SearchTNazwa = "";
        public static string SearchTMarka = "";
        public static string SearchTNom = "";
        public static string SearchDostawca = "";
        public static string SearchCS1 = "";
        public static string SearchCS2 = "";
        public static bool SearchPrioOnly = false;
        public static int SearchR100 = 1;
        public static int SearchR200 = 0;
        public static int SearchR300 = 0;
        public static int SearchR400 = 1;

        public static bool BTPrinterUse = false;
        public static string BTPrinterName = "";
        public static string BTPrinterPort = "";
        public static string BTPIN = "";
        public static int BTPrinterBaudrate = 19200;
        public static int BTPRinterDpi = 200;
        public static string BTPrinterHeadAction = "calibrate";
        public static int BTPrinterOffTimeout = 1;
        public static bool BTSleepModeOn = false;
        public static int BTSleepModeTimeout = 1;
        public static bool BTWiFiEnabled = false;
        public static string BTPolkaEtykietaSize = "52,5x38";
        public static bool BTNowyFormatEtykiet = false;
        public static bool BTEtykietaJakoNaklejka = false;
        public static int BTEtykietaPrzesuniecie = 0;
        public static bool BTPrinter2DKontrolny = false;
        public static bool PolkiAutoWyborPromo = false;
        public static bool PolkiDrukujRozszerzone = false;
        public static string EtykietyStratySzablon = "58x43";

        /// <summary>The older name of SzukajPoITM8.</summary>
        public static bool SzukajPoQUALEFEN8 { get { return SzukajPoITM8; } set { SzukajPoITM8 = value; } }

        /// <summary>
        /// Builds the path from Program.ApplicationPath at each access. With an empty
        /// ApplicationPath the result is the bare relative name "parametry.txt".
        /// </summary>
        private static string Plik
        {
            get { return Path.Combine(Program.ApplicationPath, "parametry.txt"); }
        }

        /// <summary>
        /// A missing file leaves every default in place. A field absent from the file keeps its
        /// current value. A row whose name matches no public static field is skipped, so unknown
        /// names do no harm. A value that fails to parse throws out of this method, and the rows
        /// read before it stay applied.
        /// </summary>
        public static void LoadParameters()
        {
            if (!File.Exists(Plik)) return;
            DataTable tabela = new DataTable();
            // A DataTable with no columns can only load XML that carries its own schema, which
            // SaveParameters writes with XmlWriteMode.WriteSchema.
            tabela.ReadXml(Plik);
            foreach (DataRow wiersz in tabela.Rows)
            {
                // The name must match the field's exact case.
                FieldInfo pole = typeof(Parametry).GetField(wiersz["nazwa"].ToString(), BindingFlags.Public | BindingFlags.Static);
                if (pole == null) continue;
                string wartosc = wiersz["wartosc"].ToString();
                if (pole.FieldType.IsEnum)
                    pole.SetValue(null, Enum.Parse(pole.FieldType, wartosc));
                else if (pole.FieldType == typeof(DateTime))
                    pole.SetValue(null, DateTime.Parse(wartosc, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
                else
                    pole.SetValue(null, Convert.ChangeType(wartosc, pole.FieldType, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Rewrites the whole file from the current values of every public static field, including
        /// fields that no screen edits.
        /// </summary>
        public static void SaveParameters()
        {
            DataTable tabela = new DataTable("Parametry");
            tabela.Columns.Add("nazwa", typeof(string));
            tabela.Columns.Add("wartosc", typeof(string));
            foreach (FieldInfo pole in typeof(Parametry).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                object wartosc = pole.GetValue(null);
                // A bool is written as "True"/"False" and a number with a '.' decimal sign. A
                // DateTime uses "o" so that the RoundtripKind parse in LoadParameters restores
                // both the value and its Kind.
                tabela.Rows.Add(pole.Name, wartosc is DateTime ? ((DateTime)wartosc).ToString("o") : Convert.ToString(wartosc, CultureInfo.InvariantCulture));
            }
            // The schema is written along with the rows because LoadParameters reads the file into
            // an empty DataTable.
            tabela.WriteXml(Plik, XmlWriteMode.WriteSchema);
        }
    }
}
