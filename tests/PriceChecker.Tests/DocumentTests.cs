/*
 * Runs order and retail-document workflows against a fresh database that each test builds through
 * Start() and disposes at its end. Forms are driven by calling their private handlers and fields
 * through the PriceCheckTests helpers and reflection, never by showing them to a user, except the
 * preview windows. Several tests set the static Program.Dokument before opening a window or
 * editing lines, so that field is shared state between the steps of a test. The tests check
 * creation, editing and deletion of orders, merging of scanned lines, changes made from the
 * preview, sending an order file to a host, and signed quantities in retail documents.
 */
using System;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using PriceChecker.Okna;
using Xunit;

namespace PriceChecker.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// Builds towary.db from towary.sql, seeds it with PriceCheckTests.Items and starts it;
        /// callers hold the result in a using block so it is disposed when the test ends.
        /// </summary>
        private static Folder Start()
        {
            return new Folder().Database("towary.db", "towary.sql", PriceCheckTests.Items).Start();
        }

        [Fact]
        public void CreatesEditsAndDeletesAnOrder()
        {
            using (Start())
            {
                ClassDokument dok;
                using (NowyDokument nowy = new NowyDokument())
                {
                    // The load handler has to run before the fields are filled, so the form's own
                    // setup does not overwrite the values set here.
                    PriceCheckTests.Call(nowy, "NowyDokument_Load", null, EventArgs.Empty);
                    PriceCheckTests.Field<System.Windows.Forms.TextBox>(nowy, "textBoxOpis").Text = "Tygodniowe";
                    PriceCheckTests.Field<System.Windows.Forms.RadioButton>(nowy, "radioButtonPromocyjne").Checked = true;
                    PriceCheckTests.Call(nowy, "buttonOK_Click", null, EventArgs.Empty);
                    // The saved document is read from the form's public dok field after OK, and
                    // its IdDok is what every later step uses.
                    dok = nowy.dok;
                }
                Assert.True(dok.IdDok > 0);
                // Edit mode reuses the same form with the existing document and TrybEdycji set, so
                // OK updates that row instead of creating another one.
                using (NowyDokument edycja = new NowyDokument { dok = dok, TrybEdycji = true })
                {
                    PriceCheckTests.Call(edycja, "NowyDokument_Load", null, EventArgs.Empty);
                    PriceCheckTests.Field<System.Windows.Forms.TextBox>(edycja, "textBoxOpis").Text = "Zmienione";
                    PriceCheckTests.Field<System.Windows.Forms.DateTimePicker>(edycja, "dateTimePicker2").Value = new DateTime(2026, 12, 9);
                    PriceCheckTests.Call(edycja, "buttonOK_Click", null, EventArgs.Empty);
                }
                ClassDokument wczytany = new ClassDokument();
                Assert.True(wczytany.Wczytaj(dok.IdDok));
                // The edit never touches the type radio buttons, so reading the row back proves
                // that the promotional type set at creation survived the update.
                Assert.Equal(enumTypZamowienia.PromocyjneZamowienie, wczytany.TypEnum);
                Assert.Equal(new DateTime(2026, 12, 9), wczytany.DataRealizacji);
                Assert.Equal("Zmienione", wczytany.Opis);
                new Common().UsunDokument(dok.IdDok);
                // Wczytaj returning false is how a deleted document is detected.
                Assert.False(new ClassDokument().Wczytaj(dok.IdDok));
            }
        }

        [Fact]
        public void ScanningTheSameItemAddsToItsLineAndLinesCanBeChangedOrRemoved()
        {
            using (Start())
            {
                // The scanning window and the line methods work on the static Program.Dokument, so
                // it is created first.
                Program.Dokument = new Common().UtworzDokumnt(DateTime.Today, DateTime.Today, enumTypZamowienia.StandardoweZamowienie, "", 0);
                using (Skanowanie okno = new Skanowanie())
                {
                    // F1 (the weekly sales) before any item is scanned leaves the window as it is.
                    PriceCheckTests.Call(okno, "PriceCheckWindow_Load", null, EventArgs.Empty);
                    PriceCheckTests.Call(okno, "Skanowanie_KeyDown", okno, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F1));
                    Assert.False(PriceCheckTests.Field<System.Windows.Forms.Panel>(okno, "panelWeeks").Visible);
                }
                ClassItem item = ClassSearch.Search("5901234123457");
                // The third argument is the package size of 12, and the line stores pieces: 2
                // packages here plus 1 in the next call gives 3 × 12 = 36 pieces on a single line.
                Assert.True(Program.Dokument.DodajPozycje(item, 2, 12, item.ITM8, true, 2.10m, 3.49m, 1));
                Assert.True(Program.Dokument.DodajPozycje(item, 1, 12, item.ITM8, true, 2.10m, 3.49m, 1));
                Assert.Equal(1, Program.Dokument.IlePozycji);
                Assert.Equal(36m, Program.Dokument.SumaIlosci);
                int id = 0, coli = 0;
                // ZnajdzPozycje looks the line up by EAN and returns its id and its package count
                // through ref parameters.
                Program.Dokument.ZnajdzPozycje(item.EAN, ref id, ref coli);
                Assert.Equal(3, coli);
                // The new count is in packages, so 5 × 12 = 60 pieces.
                Program.Dokument.ZMienIloscPozycji(id, 5);
                Assert.Equal(60m, Program.Dokument.SumaIlosci);
                Program.Dokument.UsunPozycje(id);
                Assert.Equal(0, Program.Dokument.IlePozycji);
            }
        }

        [Fact]
        public void PreviewListsTheLinesAndChangesOrDeletesThem()
        {
            using (Start())
            using (PriceCheckWindow cennik = new PriceCheckWindow())
            {
                Program.Dokument = new Common().UtworzDokumnt(DateTime.Today, DateTime.Today, enumTypZamowienia.StandardoweZamowienie, "", 0);
                ClassItem item = ClassSearch.Search("5901234123457");
                // 2 packages of 12, which the preview shows as 24 in the line's third column.
                Program.Dokument.DodajPozycje(item, 2, 12, item.ITM8, true, 2.10m, 3.49m, 1);
                cennik.DodajEtykiete(item, "Zwykła", 1);
                using (PriviLor.Okna.DokPodgladL3 podglad = new PriviLor.Okna.DokPodgladL3())
                {
                    podglad.Show();
                    System.Windows.Forms.ListView lista = PriceCheckTests.Field<System.Windows.Forms.ListView>(podglad, "lista");
                    Assert.Equal("24", lista.Items[0].SubItems[2].Text);
                    lista.Items[0].Selected = true;
                    // An order line is changed in packages: 3 of 12.
                    Dialogs.Run(() => PriceCheckTests.Call(podglad, "buttonZmien_Click", null, EventArgs.Empty), true, "3");
                    Assert.Equal(36m, Program.Dokument.SumaIlosci);
                }
                // With Etykiety set, the same preview lists the labels added through DodajEtykiete
                // instead of the order lines, and deleting the selected row removes that label.
                using (PriviLor.Okna.DokPodgladL3 etykiety = new PriviLor.Okna.DokPodgladL3() { Etykiety = true })
                {
                    etykiety.Show();
                    System.Windows.Forms.ListView lista = PriceCheckTests.Field<System.Windows.Forms.ListView>(etykiety, "lista");
                    lista.Items[0].Selected = true;
                    Dialogs.Run(() => PriceCheckTests.Call(etykiety, "buttonUsun_Click", null, EventArgs.Empty));
                    Assert.Equal(0, new Common().IleEtykiet);
                }
            }
        }

        [Fact]
        public void SendsAnOrderToThePcAndMarksItSent()
        {
            using (Folder f = Start())
            using (ListaDokumentow okno = new ListaDokumentow())
            {
                // The host must exist before sending, and Serve runs on a background task so it
                // can wait for the file while SendFileToPC runs on this thread.
                global::Host.Host pc = f.Pc();
                Program.Dokument = new Common().UtworzDokumnt(DateTime.Today, DateTime.Today, enumTypZamowienia.StandardoweZamowienie, "Do PC", 0);
                ClassItem item = ClassSearch.Search("5901234123457");
                // The same ClassItem is reused and its EAN is changed each time, so each of the 12
                // calls adds a separate line instead of merging into one.
                for (int i = 0; i < 12; i++)
                {
                    item.EAN = (5901234123457 + i).ToString();
                    Program.Dokument.DodajPozycje(item, 1, 12, item.ITM8, true, 2.10m, 3.49m, 1);
                }
                Assert.Equal(enumRezultatZapisu.Powodzenie, Program.Dokument.ZapiszDoPliku(Path.Combine(f.Path, "dokument.txt")));
                // Serve's result is passed to DataSet.ReadXml, which reads it as the location of
                // the received XML.
                Task<string> odbior = Task.Run(() => pc.Serve());
                // SendFileToPC uses the private PanelT field, so a new PanTran is put there first
                // or the send would have no panel to work with.
                typeof(ListaDokumentow).GetField("PanelT", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(okno, new PanTran());
                object[] args = { Path.Combine(f.Path, "dokument.txt"), "" };
                Assert.True((bool)typeof(ListaDokumentow).GetMethod("SendFileToPC", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(okno, args));
                DataSet odebrany = new DataSet();
                odebrany.ReadXml(odbior.Result);
                // The demo version sends only the first ten lines.
                Assert.Equal(10, odebrany.Tables["dokument"].Rows.Count);
                // The description travels as the opis extended property of the dokument table.
                Assert.Equal("Do PC", odebrany.Tables["dokument"].ExtendedProperties["opis"]);
                // Flag 2 is written through the document and then read back from a fresh load to
                // prove it was stored.
                Program.Dokument.SetFlaga(2);
                ClassDokument wczytany = new ClassDokument();
                wczytany.Wczytaj(Program.Dokument.IdDok);
                Assert.Equal(2, wczytany.Flaga);
                // The host is stopped before the cut-off send check so that check can run its own
                // transfer.
                pc.Stop();
                TransferTests.SendCutOffArrivesWhole(okno, Path.Combine(f.Path, "dokument.txt"));
            }
        }

        [Fact]
        public void RetailDocumentKeepsSignedPiecesAndItsValue()
        {
            using (Folder f = Start())
            using (ListaDokumentowDetal okno = new ListaDokumentowDetal())
            {
                ClassDokumentDetaliczny dok = new Common().UtworzDokumentDetaliczny(DateTime.Today, "Sklep", 0);
                // Lines with the same EAN merge and their signed piece counts add up: 3 + (−1) = 2
                // pieces of MLEKO.
                Assert.True(dok.DodajPozycje("5901234123457", "61234567", "MLEKO", 3, 3.49m, true));
                Assert.True(dok.DodajPozycje("5901234123457", "61234567", "MLEKO", -1, 3.49m, true));
                Assert.True(dok.DodajPozycje("5900000000017", "61111111", "CHLEB", 1, 4.99m, true));
                Assert.Equal(2, dok.IlePozycji);
                // 2 × 3.49 + 1 × 4.99 = 6.98 + 4.99 = 11.97.
                Assert.Equal(11.97m, dok.Wartosc);
                int id; decimal ilosc;
                dok.ZnajdzPozycje("5901234123457", out id, out ilosc);
                Assert.Equal(2m, ilosc);
                // The saved file is XML with one table, Doc_1, that holds the lines and carries
                // opis and datastart as extended properties.
                Assert.Equal(enumRezultatZapisu.Powodzenie, okno.SaveDetaliczneToFile2(Path.Combine(f.Path, "detaliczne.txt")));
                DataSet plik = new DataSet();
                plik.ReadXml(Path.Combine(f.Path, "detaliczne.txt"));
                Assert.Equal(2, plik.Tables["Doc_1"].Rows.Count);
                Assert.Equal("Sklep", plik.Tables["Doc_1"].ExtendedProperties["opis"]);
                Assert.NotNull(plik.Tables["Doc_1"].ExtendedProperties["datastart"]);
                TransferTests.SendCutOffArrivesWhole(okno, Path.Combine(f.Path, "detaliczne.txt"));
                // Deleting through Common removes the row, so loading the same id fails
                // afterwards.
                new Common().UsunDokumentDetaliczny(dok.IdDok);
                Assert.False(new ClassDokumentDetaliczny().Wczytaj(dok.IdDok));
            }
        }
    }
}
