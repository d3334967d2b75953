/*
 * Tests item lookup by EAN, ITM8 and weight prefix; the search window; queued labels, losses,
 * markdowns and restocking; stored min/max/opt data; and the weekly sales history. Each test runs
 * against a towary database seeded from Items, which the inventory and print tests also use. Field
 * and Call reach private controls and handlers by reflection, so window logic runs without showing
 * the forms. Rows reads back what the code wrote through Program.SqlConnZamowienia.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using PriceChecker.Okna;
using Xunit;

namespace PriceChecker.Tests
{
    public class PriceCheckTests
    {
        /// <summary>
        /// Three items are seeded. The bread's price is a quoted string, the cheese's EAN ends in
        /// six zeros so it can be matched by prefix, and the milk has a promotion row with 3.99 and
        /// 3.49.
        /// </summary>
        public const string Items = @"
INSERT INTO towary(ean,nazwa,csprzedazy,stan,rotacja,coli,marka,czakupu,itm8,priorytet,nom,dostawca,vat,jm,przelicznik)
VALUES ('5901234123457','MLEKO 1L',3.49,25,4.5,'12','LACIATE',2.10,'61234567',1,'01 02 03','MLEKPOL',1,'l',1),
       ('5900000000017','CHLEB','4.99',0,1,'1','PIEKARZ',3,'61111111',1,'02 01 01','PIEKARNIA',0,'szt',1),
       ('2912345000000','SER NA WAGE',20,5,1,'1','SERY',12,'61222222',1,'03 01 01','MLECZARNIA',1,'kg',1);
INSERT INTO promocjewsystemie VALUES('5901234123457','61234567',3.99,3.49,'2026-12-01','2099-12-31');";

        private static Folder Start()
        {
            return new Folder().Database("towary.db", "towary.sql", Items).Start();
        }

        /// <summary>
        /// The field is looked up as a public or non-public instance field on the object's runtime
        /// type. An unknown name makes GetValue throw NullReferenceException, and a wrong T makes
        /// the cast fail.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Call climbs the base types until it finds a non-public instance method with this name,
        /// so public methods are never matched. If no type declares one, t becomes null and the
        /// loop throws. Handlers are usually given a null sender and EventArgs.
        /// </summary>
        internal static void Call(object o, string name, params object[] args)
        {
            Type t = o.GetType();
            while (t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                t = t.BaseType;
            t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// The rows are read from the connection in Program.SqlConnZamowienia, where losses,
        /// markdowns and restocking are stored.
        /// </summary>
        private static DataTable Rows(string sql)
        {
            return new Jalvezo.JalvezoSQLite().FillDataTableSQL(Program.SqlConnZamowienia, sql);
        }

        [Fact]
        public void LooksUpAnItemByEanWithItsPricesAndPromotion()
        {
            using (Start())
            {
                ClassItem item = ClassSearch.Search("5901234123457");
                Assert.True(item.Found);
                Assert.Equal("MLEKO 1L", item.Nazwa);
                Assert.Equal(3.49m, item.CenaSprzedazy);
                Assert.Equal(2.10m, item.CenaZakupu);
                // The row stores 1 in vat, yet the item reports 8, so the column holds a code that
                // the lookup maps to a rate.
                Assert.Equal(8, item.vat);
                ClassItemPromo promo = ClassSearch.CheckPromo(item.EAN, item.ITM8);
                Assert.True(promo.IsPromo);
                Assert.Equal(3.99m, promo.stara);
                // An unknown EAN returns an item with Found false rather than null.
                Assert.False(ClassSearch.Search("5900000000000").Found);
                Assert.Equal("5901234123457", ClassSearch.SearchITM8("61234567").EAN);
                // A weight barcode is found by its first seven digits.
                Assert.Equal("SER NA WAGE", ClassSearch.Search("2912345012345").Nazwa);
            }
        }

        [Fact]
        public void SearchesByNameAndStockAndPicksTheItem()
        {
            using (Start())
            using (Wyszukiwanie w = new Wyszukiwanie(""))
            {
                Call(w, "Wyszukiwanie_Load", null, EventArgs.Empty);
                // The filter "l" matches both MLEKO 1L and CHLEB. With radioButton305 checked,
                // only the milk remains: it has stock 25, while the bread has 0.
                Field<TextBox>(w, "textBoxNazwa").Text = "l";
                Field<RadioButton>(w, "radioButton305").Checked = true;
                Call(w, "buttonSzukaj_Click", null, null);
                ListView lista = Field<ListView>(w, "lista");
                Assert.Single(lista.Items);
                // buttonWybierz takes the focused row as the chosen item.
                lista.Items[0].Focused = true;
                Call(w, "buttonWybierz_Click", null, null);
                Assert.Equal("5901234123457", w.Item.EAN);
                // A Brico code part has 3 characters, so the third may be typed.
                Parametry.Brico = true;
                KeyPressEventArgs klawisz = new KeyPressEventArgs('C');
                Field<TextBox>(w, "textBoxn1").Text = "AB";
                Call(w, "textBoxn1_KeyPress", null, klawisz);
                // Handled stays false, so the keystroke is let through into the box that already
                // holds "AB".
                Assert.False(klawisz.Handled);
            }
        }

        [Fact]
        public void QueuesALabelALossAMarkdownAndRestocking()
        {
            using (Start())
            using (PriceCheckWindow okno = new PriceCheckWindow())
            {
                ClassItem item = ClassSearch.Search("5901234123457");
                Assert.True(okno.DodajEtykiete(item, "Zwykła", 2));
                Assert.Equal(1, new Common().IleEtykietEan(item.EAN));
                // A code that found two items, paged to the second: the loss is the first's.
                Field<System.Collections.Generic.List<ClassItem>>(okno, "Items").AddRange(new[] { item, ClassSearch.Search("5900000000017") });
                // CurrentItem is an index into Items, so 1 selects the second item, the bread.
                typeof(PriceCheckWindow).GetField("CurrentItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(okno, 1);
                // Dialogs.Run answers the loss quantity prompt with "2".
                Dialogs.Run(() => Call(okno, "buttonStrata_Click", null, EventArgs.Empty), true, "2");
                Assert.True(okno.DodajPrzecene(item, "jan", 1.99m, new DateTime(2026, 12, 20), true, 4m, "Promocja"));
                // The loss row stores the logged-in user's name, the item's brand and its purchase
                // price of 2.10.
                DataRow strata = Rows("SELECT * FROM straty").Rows[0];
                Assert.Equal(Program.Uzytkownik.Nazwa, strata["operator"]);
                Assert.Equal("LACIATE", strata["marka"]);
                Assert.Equal(2.10m, Convert.ToDecimal(strata["czakup"]));
                DataRow przecena = Rows("SELECT * FROM przeceny").Rows[0];
                Assert.Equal(1.99m, Convert.ToDecimal(przecena["cenasprz"]));
                Assert.Equal(new DateTime(2026, 12, 20), Convert.ToDateTime(przecena["data_waznosci"]));
                new Common().DodajUzupelnienie(item, 3);
                new Common().DodajUzupelnienie(item, 2);
                DataTable kompletacja = Rows("SELECT * FROM uzupelnienie");
                Assert.Single(kompletacja.Rows);
                // Two restocks of the same item, 3 and then 2, merge into one row holding 5.
                Assert.Equal(5m, Convert.ToDecimal(kompletacja.Rows[0]["ilosc"]));
                // The loss is removed by its row id, and the loss count returns to 0.
                Assert.True(new Common().UsunStrate(Convert.ToInt32(strata["id"])));
                Assert.Equal(0, new Common().IleStraty);
            }
        }

        [Fact]
        public void SavesMinMaxOptAndReadsThemBack()
        {
            using (Start())
            {
                ClassItem item = ClassSearch.Search("5901234123457");
                item.IloscMin = 2; item.IloscMax = 10; item.IloscOpt = 6; item.IlosciOpis = "półka 3"; item.Kolor = -16711936;
                item.ZapiszDodatkowe();
                item.IloscMax = 12;
                // The second save replaces the stored values, so the read-back shows MAX:12 rather
                // than 10.
                item.ZapiszDodatkowe();
                ClassItem again = ClassSearch.Search("5901234123457");
                // Search alone does not load the stored extras. UzupelnijDodatkowe loads them and
                // builds "MIN:x MAX:y OPT:z" followed by the description.
                again.UzupelnijDodatkowe();
                Assert.Equal("MIN:2 MAX:12 OPT:6 półka 3", again.InfoDodatkowe);
                Assert.Equal(-16711936, again.Kolor);
            }
        }

        [Fact]
        public void ShowsTheWeeklySalesHistoryNewestFirst()
        {
            // A second database holds two weekly periods of sales for the milk.
            using (new Folder().Database("towary.db", "towary.sql", Items).Database("weeks_kolektor.db", "weeks_kolektor.sql", @"
INSERT INTO pliki VALUES(1,'2026-11-30','2026-12-06'),(2,'2026-12-07','2026-12-13');
INSERT INTO pozycje_okresy VALUES(1,5901234123457,61234567,10,34.9),(2,5901234123457,61234567,4,13.96);").Start())
            {
                DataTable h = ClassSearch.Historia(5901234123457, 61234567, true, false);
                Assert.Equal(2, h.Rows.Count);
                // Newest first: the period starting 2026-12-07 comes before the one starting
                // 2026-11-30.
                Assert.Equal(new DateTime(2026, 12, 7), Convert.ToDateTime(h.Rows[0]["okres_start"]));
                // The price is the value divided by the quantity: 13.96 / 4 = 3.49.
                Assert.Equal(3.49, Convert.ToDouble(h.Rows[0]["cena"]), 3);
            }
        }
    }
}
