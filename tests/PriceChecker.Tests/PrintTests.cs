/*
 * Tests the ZPL text produced for shelf labels, promotional labels, loss labels and markdown
 * stickers, using the template files in the folder's szablony directory. It also tests the preview
 * of queued stickers in the export window. Most tests render a template for the milk from the
 * shared Items data and search the result for ZPL commands: ^FD field data, ^PQ print quantity,
 * ^LH label home, ^GD diagonal line, and the ^BX, ^BE, ^B8 and ^BC barcodes. Parametry switches
 * set partway through a test change the output of the calls that follow in that test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PriceChecker.Okna;
using Xunit;

namespace PriceChecker.Tests
{
    public class PrintTests
    {
        private static string Szablon(Folder f, string nazwa)
        {
            return File.ReadAllText(Path.Combine(f.Path, "szablony", nazwa));
        }

        private static ClassItem Mleko()
        {
            return ClassSearch.Search("5901234123457");
        }

        [Fact]
        public void ShelfLabelCarriesTheItemAndTheCopyCount()
        {
            using (Folder f = new Folder().Database("towary.db", "towary.sql", PriceCheckTests.Items).Start())
            {
                ClassItem item = Mleko();
                // The template is rendered for a standard 52x38 label, with a fixed date and 3
                // copies, which become ^PQ3.
                string zpl = new Common().EtykietaNaPolke(Szablon(f, "cn_52x38.v1.ets"), item, ClassSearch.CheckPromo(item.EAN, item.ITM8), enumRodzajEtykiety.Standardowa, false, enumRozmiarEtykiety.E52x38, new DateTime(2026, 12, 13), 3);
                Assert.Contains("^FDMLEKO 1L^FS", zpl);
                Assert.Contains("^FD3.49^FS", zpl);
                Assert.Contains("^FD5901234123457^FS", zpl);
                // The date is printed as day/month/year.
                Assert.Contains("13/12/2026", zpl);
                Assert.Contains("^PQ3", zpl);
                // A standard label shows no promotion, old price or strike-through.
                Assert.DoesNotContain("PROMO", zpl);
                Assert.DoesNotContain("^GD", zpl);
            }
        }

        [Fact]
        public void PromotionalLabelsShowTheOldPriceAndPeriodUnlessThePriceStays()
        {
            using (Folder f = new Folder().Database("towary.db", "towary.sql", PriceCheckTests.Items).Start())
            {
                ClassItem item = Mleko();
                ClassItemPromo promo = ClassSearch.CheckPromo(item.EAN, item.ITM8);
                Parametry.BTNowyFormatEtykiet = true;
                // BTNowyFormatEtykiet, set just above, switches to the new label format. The
                // promotional kind prints the old price 3.99, a ^GD strike-through line, and a
                // period taken from the promotion row's dates.
                string promocyjna = new Common().EtykietaNaPolke(Szablon(f, "cn_52x30.v2.ets"), item, promo, enumRodzajEtykiety.Promocyjna, false, enumRozmiarEtykiety.E52x30, DateTime.Today, 1);
                Assert.Contains("3.99zł", promocyjna);
                Assert.Contains("^GD", promocyjna);
                Assert.Contains("PROMO 01/12/2026 - 31/12/2099", promocyjna);
                // The new format splits the price into złote and grosze.
                Assert.Contains("^FD3.^FS", promocyjna);
                Assert.Contains("^FD49^FS", promocyjna);
                // When the promotional price stays the same, the label prints "PROMO ***" with no
                // old price and no strike-through.
                string taSama = new Common().EtykietaNaPolke(Szablon(f, "cn_52x30.v2.ets"), item, promo, enumRodzajEtykiety.PromocyjnaTaSamaCena, false, enumRozmiarEtykiety.E52x30, DateTime.Today, 1);
                Assert.Contains("FDPROMO ***", taSama);
                Assert.DoesNotContain("3.99", taSama);
                Assert.DoesNotContain("^GD", taSama);
                // The control 2D code (EAN;price) prints only when it is on, beside the price.
                Assert.DoesNotContain("^BX", promocyjna);
                Parametry.BTPrinter2DKontrolny = true;
                // With the control code switched on, a DataMatrix (^BX) is placed at 180,128 and
                // holds the EAN and the price, joined by a semicolon.
                Assert.Contains("^FO180,128^BXN,2,200^FD5901234123457;3.49^FS", new Common().EtykietaNaPolke(Szablon(f, "cn_52x30.v2.ets"), item, promo, enumRodzajEtykiety.Standardowa, false, enumRozmiarEtykiety.E52x30, DateTime.Today, 1));
            }
        }

        [Fact]
        public void OffsetMovesTheLabelHomeAndStickerMediaChangesSensing()
        {
            using (Folder f = new Folder().Database("towary.db", "towary.sql", PriceCheckTests.Items).Start())
            {
                ClassItem item = Mleko();
                Parametry.BTEtykietaPrzesuniecie = 2;
                string zpl = new Common().EtykietaNaPolke(Szablon(f, "cn_52x38.v1.ets"), item, new ClassItemPromo(), enumRodzajEtykiety.Standardowa, false, enumRozmiarEtykiety.E52x38, DateTime.Today, 1);
                Assert.DoesNotContain("^LH0,0", zpl);
                // An offset of 2 moves the label home from 0,0 to 0,16, which is 8 dots per step.
                Assert.Contains("^LH0,16", zpl);
                Parametry.BTEtykietaJakoNaklejka = true;
                // The template is rewritten for sticker media: ^MNY selects non-continuous media
                // with web sensing, and the label home moves to 8,0.
                string naklejka = new Common().EtykietaJakoNaklejka(Szablon(f, "cn_52x38.v1.ets"));
                Assert.Contains("^MNY", naklejka);
                Assert.Contains("^LH8,0", naklejka);
            }
        }

        [Fact]
        public void LossLabelPrintsTheRecordedLossWithItsBarcodeKind()
        {
            using (Folder f = new Folder().Start())
            {
                // The arguments are the name, EAN, ITM8, sale price, quantity 2, reason, user,
                // date, page text, brand, purchase price 2.10 and copy count 2.
                string zpl = new Common().EtykietaDoWydrukuStraty(Szablon(f, "58x43(200dpi).ets"), "MLEKO ŁACIATE", "5901234123457", "61234567", 3.49m, 2m, "Uszkodzone", "jan", new DateTime(2026, 12, 13), "1/1", "LACIATE", 2.10m, 2);
                // Polish letters are printed as plain ASCII, so Ł becomes L.
                Assert.Contains("MLEKO LACIATE", zpl);
                Assert.Contains("61234567    Marka:LACIATE", zpl);
                // The value is purchase price times quantity: 2.10 × 2 = 4.20. Commas are replaced
                // because the decimal separator depends on culture.
                Assert.Contains("Wartosc:4.20", zpl.Replace(",", "."));
                Assert.Contains("2026-12-13  jan", zpl);
                Assert.Contains("^PQ2", zpl);
                // A 13-digit EAN prints as EAN-13 (^BE), not as EAN-8 or Code 128.
                Assert.Contains("^BEN", zpl);
                Assert.DoesNotContain("^B8N", zpl);
                Assert.DoesNotContain("^BCN", zpl);
            }
        }

        [Fact]
        public void MarkdownStickerShowsBothPricesAndTheDiscount()
        {
            using (Folder f = new Folder().Database("towary.db", "towary.sql", PriceCheckTests.Items).Start())
            {
                ClassItem item = Mleko();
                // The arguments are the old price 3.49, the new price 2.49, the item, 2 copies,
                // the reason, the expiry date, the header and the code to print.
                string zpl = new Common().PrintPrzecena(3.49m, 2.49m, item, 2, "Koniec serii", new DateTime(2026, 12, 20), "PRZECENA", item.EAN, false, false);
                Assert.Contains("^PQ2,0", zpl);
                Assert.Contains("2.49zł", zpl.Replace(",", "."));
                // The saving is 1.00 / 3.49 = 28.65%, shown as 28, so the fraction is dropped.
                Assert.Contains("taniej o 28%", zpl);
                // The expiry date is printed as year.month.day.
                Assert.Contains("2026.12.20", zpl);
                Assert.Contains("Koniec serii", zpl);
                // With a new price of 0 and the first flag true, only the price 3.49 prints, with
                // no discount text and no ^GB box.
                string bez = new Common().PrintPrzecena(3.49m, 0m, item, 1, "", DateTime.Today, "PRZECENA", item.EAN, true, false);
                Assert.DoesNotContain("taniej", bez);
                Assert.DoesNotContain("^GB", bez);
                Assert.Contains("3.49zł", bez.Replace(",", "."));
                // A template written in the printer's code page loses its "Ważne do:" line too.
                File.WriteAllText(Path.Combine(f.Path, "szablony", "przecena(200dpi).ets"), "^XA\r\n^FO10,200^A0N,18,18^FDWażne do:^FS\r\n^XZ", System.Text.Encoding.GetEncoding(1250));
                Assert.DoesNotContain("do:", new Common().PrintPrzecena(3.49m, 0m, item, 1, "", DateTime.Today, "PRZECENA", item.EAN, true, false));
            }
        }
    

        [Fact]
        public void QueuedStickersShowInTheExportPreviewAndATapRemovesOne()
        {
            using (Folder f = new Folder().Database("towary.db", "towary.sql", PriceCheckTests.Items).Start())
            using (EksportNowy okno = new EksportNowy())
            {
                ClassItem item = Mleko();
                // Two stickers are queued: the milk with 2 copies, and the bread with 1.
                new Common().NaklejkiDodaj(3.49m, 2.49m, item, 2, "Koniec serii", DateTime.Today, "PRZECENA", item.EAN, false, false);
                new Common().NaklejkiDodaj(4.99m, 3.99m, ClassSearch.Search("5900000000017"), 1, "", DateTime.Today, "PROMOCJA", "5900000000017", false, false);
                PriceCheckTests.Call(okno, "buttonNaklejki_Click", null, EventArgs.Empty);
                List<string> widok = new List<string>();
                // The preview is opened inside the click handler, so the test inspects it from a
                // timer tick every 100 ms. Closing the form lets Dialogs.Run return.
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    // The preview is recognised as the open form whose first control contains
                    // NaklejkaControl items.
                    Form podglad = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Controls.Count > 0 && o.Controls[0].Controls.OfType<NaklejkaControl>().Any());
                    if (podglad == null) return;
                    timer.Stop();
                    List<NaklejkaControl> naklejki = podglad.Controls[0].Controls.OfType<NaklejkaControl>().ToList();
                    // Each sticker shows the name, then the EAN and header, then "old -> new" and
                    // the copy count.
                    widok.AddRange(naklejki.Select(n => n.label1.Text.Replace(",", ".")));
                    // Tapping the first sticker removes it, so one sticker control remains.
                    PriceCheckTests.Call(naklejki[0], "label1_Click", null, EventArgs.Empty);
                    widok.Add(podglad.Controls[0].Controls.Count.ToString());
                    podglad.Close();
                };
                timer.Start();
                Dialogs.Run(() => PriceCheckTests.Call(okno, "buttonNaklejkiPodglad_Click", null, EventArgs.Empty));
                Assert.Equal("MLEKO 1L\r\n5901234123457  PRZECENA\r\n3.49 -> 2.49   x2", widok[0]);
                Assert.StartsWith("CHLEB\r\n5900000000017  PROMOCJA\r\n4.99 -> 3.99", widok[1]);
                Assert.Equal("1", widok[2]);
                // The stored queue now begins with the bread, and the export window's label shows
                // the new count.
                Assert.Equal("CHLEB", new Common().NaklejkiOtworz().Rows[0]["nazwa"]);
                Assert.Equal("Naklejki:1", PriceCheckTests.Field<Label>(okno, "labelIleNaklejki").Text);
            }
        }
    }
}
