/*
 * Tests the stock-count document from start to finish against a temporary folder. The first test
 * creates a document, adds lines, edits one, saves it to an XML file, reads the file back and
 * deletes the document. The second test sends counts to a host running in the same process, once
 * as a SQLite database and once as a semicolon-separated text file. The third test builds a
 * fuel-station document from products that the station downloads from that host. Every test sets
 * the shared Program.DokumentInw and Parametry values it relies on.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using PriceChecker.Okna;
using Xunit;

namespace PriceChecker.Tests
{
    public class InventoryTests
    {
        [Fact]
        public void CountsItemsIntoAStockCountAndWritesTheSummedFile()
        {
            using (Folder f = new Folder().Database("towary.db", "towary.sql", PriceCheckTests.Items).Start())
            {
                using (NowyDokumentInw nowy = new NowyDokumentInw(false))
                {
                    // Pressing OK builds the document. It is stored in Program.DokumentInw before
                    // the using block disposes the window.
                    PriceCheckTests.Call(nowy, "buttonOK_Click", null, EventArgs.Empty);
                    Program.DokumentInw = nowy.dok;
                }
                // The window was constructed with false, so the document is not in station mode.
                Assert.False(Program.DokumentInw.TrybStacji);
                ClassItem item = ClassSearch.Search("5901234123457");
                // The same item is added twice, with 7 and then 3, so the document total for the
                // EAN reads 10.
                Assert.True(Program.DokumentInw.DodajPozycje(item, 7m, 12, item.ITM8, false));
                Assert.True(Program.DokumentInw.DodajPozycje(item, 3m, 12, item.ITM8, false));
                int id = 0; decimal ilosc = 0; string nazwa = "", itm8 = "";
                // ZnajdzPozycje fills id and ilosc from one of the lines for this EAN. The test
                // does not fix which line, so the file check below branches on ilosc.
                Program.DokumentInw.ZnajdzPozycje(item.EAN, ref id, ref ilosc, ref nazwa, ref itm8);
                Assert.StartsWith("W dokumencie: 10", Program.DokumentInw.IloscDokument(item.EAN));
                Assert.True(Program.DokumentInw.ZMienIloscPozycji(id, 2m));
                Assert.Equal(enumRezultatZapisu.Powodzenie, Program.DokumentInw.ZapiszDoPliku(Path.Combine(f.Path, "dokumentinw.txt")));
                DataSet plik = new DataSet();
                plik.ReadXml(Path.Combine(f.Path, "dokumentinw.txt"));
                DataRow wiersz = plik.Tables[0].Rows[0];
                // Lines with one EAN are merged, so the saved file has a single row for the item.
                Assert.Equal(1, plik.Tables[0].Rows.Count);
                // If the found line held 7, changing it to 2 leaves 2 + 3 = 5. If it held 3,
                // changing it gives 7 + 2 = 9.
                Assert.Equal(Convert.ToDecimal(ilosc == 7m ? 5 : 9), Convert.ToDecimal(wiersz["ilosc"]));
                Assert.Equal("LACIATE", wiersz["marka"]);
                new Common().UsunDokumentInw(Program.DokumentInw.IdDok, false);
                // After deletion, Wczytaj returns false for the document's id.
                Assert.False(new ClassDokumentInw().Wczytaj(Program.DokumentInw.IdDok));
            }
        }

        [Fact]
        public void SendsTheWholeDatabaseAndThePetrostationFile()
        {
            using (Folder f = new Folder().Start())
            using (ListaInwentur okno = new ListaInwentur(1))
            {
                // The host serves the folder's pc subfolder. Sent files arrive in pc/z_kolektora
                // as 0001.dat and then 0002.dat.
                global::Host.Host pc = f.Pc();
                Parametry.TrybTransmisji = enumTrybTransmisji.ActiveSync;
                // Station mode is switched on here, before the window loads, so the station-file
                // send is available.
                Parametry.StacjaPaliw = true;
                // The final false makes this an ordinary stock-count document, not a station one.
                Program.DokumentInw = new Common().UtworzDokumentInw(DateTime.Today, DateTime.Today, enumTypZamowienia.StandardoweZamowienie, "Inw", 0, false);
                Program.DokumentInw.DodajPozycje(new ClassItem { EAN = "5901234123457", Nazwa = "MLEKO" }, 4m, 1, "", false);
                PriceCheckTests.Call(okno, "DokPodgladL_Load", null, EventArgs.Empty);
                // The whole database; asked whether to delete the sent counts, the user says no.
                TransferTests.Transfer(pc, () => PriceCheckTests.Call(okno, "buttonSendDocuments_Click", null, EventArgs.Empty), false);
                // The first arrival is a whole SQLite database, and its pozycjeinw quantities sum
                // to the 4 added above.
                using (var c = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(f.Path, "pc", "z_kolektora", "0001.dat")))
                {
                    c.Open();
                    Assert.Equal(4L, Convert.ToInt64(new System.Data.SQLite.SQLiteCommand("SELECT SUM(ilosc) FROM pozycjeinw", c).ExecuteScalar()));
                }
                TransferTests.Transfer(pc, () => PriceCheckTests.Call(okno, "WyslijPetrostation", null, EventArgs.Empty));
                // The station send writes plain text, one line of EAN;quantity per item.
                Assert.Equal("5901234123457;4", File.ReadAllText(Path.Combine(f.Path, "pc", "z_kolektora", "0002.dat")).Trim());
                pc.Stop();
                TransferTests.SendCutOffArrivesWhole(okno, Path.Combine(f.Path, "inwentura.db"));
            }
        }

        [Fact]
        public void StationDownloadsItsProductsFromThePcAndCountsWithTheirPrices()
        {
            using (Folder f = new Folder().Start())
            using (ListaInwentur okno = new ListaInwentur(2))
            {
                global::Host.Host pc = f.Pc();
                Parametry.TrybTransmisji = enumTrybTransmisji.ActiveSync;
                // The file is written in code page 1250 with semicolon fields. The first row uses
                // decimal commas. The second row uses dots and a VAT of 2300, yet it reads back as
                // price 2.99 and VAT 23.
                File.WriteAllText(Path.Combine(f.Path, "pc", "do_kolektora", "towarysp.txt"),
                    "1;ON ZŁOTY;l;5901111111111;100;4,10;5,99;;23\r\n2;LPG;l;5902222222222;50;2.10;2.99;;2300\r\n", Encoding.GetEncoding(1250));
                // Serve runs on a pool thread so that the download started by the click handler on
                // this thread has a host to answer it.
                Task.Run(() => pc.Serve());
                PriceCheckTests.Call(okno, "buttonAktualizujTowary_Click", null, EventArgs.Empty);
                Assert.Equal(2, new Common().IleTowarySp);
                // The last argument, true, makes a station document, unlike the two documents
                // above.
                Program.DokumentInw = new Common().UtworzDokumentInw(DateTime.Today, DateTime.Today, enumTypZamowienia.StandardoweZamowienie, "PZ", 0, true);
                ClassItemStacjaPaliw lpg;
                using (SkanowanieInw skanowanie = new SkanowanieInw())
                    lpg = skanowanie.SearchSP("5902222222222");
                Assert.Equal("LPG", lpg.Nazwa);
                Assert.Equal(2.99m, lpg.CenaSprzedazy);
                Assert.Equal(23, lpg.Vat);
                Assert.True(Program.DokumentInw.DodajPozycje(lpg, 40m, 1, "", true));
                // The station text output is semicolon-separated and holds the quantity 40 without
                // decimals.
                Assert.Equal(enumRezultatZapisu.Powodzenie, Program.DokumentInw.ZapiszDoPlikuStacjaTxt(Path.Combine(f.Path, "dokumentsp.txt")));
                string linia = File.ReadAllText(Path.Combine(f.Path, "dokumentsp.txt"));
                Assert.Contains(";5902222222222;LPG;40;", linia);
                pc.Stop();
            }
        }
    }
}
