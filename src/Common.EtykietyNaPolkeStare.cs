/*
 * Fills a ZPL shelf label template with item, price and promotion data. Each of the two
 * EtykietaNaPolke_old overloads splits the template on \n and walks its lines in order, replacing
 * placeholder tokens. It then joins the lines back with \n. Both overloads read printer
 * resolution, the left offset and the 2D-code switch from Parametry, and hand price rendering and
 * 2D-code insertion to WstawCene and Wstaw2D. Lines tied to data that does not apply, such as
 * old-price lines on a regular label, are emptied but still emitted as blank lines. The second
 * overload differs only in also rewriting the ^PQ1 print quantity.
 */
using System;

namespace PriceChecker
{
    partial class Common
    {

        /// <summary>
        /// Builds one label string from the template. rodzaj decides whether promotion tokens are
        /// filled from ipromo or their lines are dropped. rozszerzone switches the short status
        /// code put into _rozszerzone_. rozmiarEtykiety picks the WstawCene arguments, and a size
        /// other than E102x50 or E52x30 leaves price tokens empty.
        /// </summary>
        public string EtykietaNaPolke_old(string szablon, ClassItem item, ClassItemPromo ipromo, enumRodzajEtykiety rodzaj, bool rozszerzone, enumRozmiarEtykiety rozmiarEtykiety)
        {
            // Dots per millimetre, and a 52 mm section width in dots: 8 and 416 at 200 dpi, 12 and
            // 624 at 300 dpi. Any other BTPRinterDpi leaves both at 0, so the ^LH offset becomes 0
            // and WstawCene gets a zero section width.
            int ilePunktowNaSekcje_xxx = 0;
            int ilePunktowNaSzerokoscEtykiety_xxx = 0;
            if (Parametry.BTPRinterDpi == 200)
            {
                ilePunktowNaSzerokoscEtykiety_xxx = 8;
                ilePunktowNaSekcje_xxx = 52 * ilePunktowNaSzerokoscEtykiety_xxx;
            }
            if (Parametry.BTPRinterDpi == 300)
            {
                ilePunktowNaSzerokoscEtykiety_xxx = 12;
                ilePunktowNaSekcje_xxx = 52 * ilePunktowNaSzerokoscEtykiety_xxx;
            }
            string etykieta = "";

            string rozszerzoneInfo = "";
            // Status code joined by |: a letter for Zarzad (R, St, or B when empty; other values
            // add nothing), facing count, IT flag, items per COLI, and A when aktywny is TAK in
            // any letter case. Zero counts and false flags become -. Example: Reappro, facing 3,
            // no IT, 12 per COLI, active gives R|3|-|12|A.
            if (rozszerzone)
            {
                if (item.Zarzad == "Reappro")
                {
                    rozszerzoneInfo += "R";
                }
                if (item.Zarzad == "St.Mag.")
                {
                    rozszerzoneInfo += "St";
                }
                if (item.Zarzad == "")
                {
                    rozszerzoneInfo += "B";
                }

                rozszerzoneInfo += "|";
                int facing = item.FaceLiczba;
                rozszerzoneInfo += facing == 0 ? "-" : facing.ToString();
                rozszerzoneInfo += "|";
                rozszerzoneInfo += item.IsCieszyCenka ? "IT" : "-";
                rozszerzoneInfo += "|";
                rozszerzoneInfo += item.IlewCOLI == 0 ? "-" : item.IlewCOLI.ToString();
                rozszerzoneInfo += "|";
                rozszerzoneInfo += item.aktywny.ToUpper()=="TAK" ? "A" : "-";
            }
            
            // Naniesienie ceny z polem na nia.
            int ile_cyfr_w_cenie = item.CenaSprzedazy.ToString("0.00").Length;
            int przesuniecieLewo = 0;
            if (Parametry.BTPRinterDpi == 200)
            {
                if (ile_cyfr_w_cenie == 6) { przesuniecieLewo = 0; }
                if (ile_cyfr_w_cenie == 5) { przesuniecieLewo = 40; }
                if (ile_cyfr_w_cenie == 4) { przesuniecieLewo = 80; }
                przesuniecieLewo += 140; // wartosc domyslna
            }
            if (Parametry.BTPRinterDpi == 300)
            {
                if (ile_cyfr_w_cenie == 6) { przesuniecieLewo = 0; }
                if (ile_cyfr_w_cenie == 5) { przesuniecieLewo = 60; }
                if (ile_cyfr_w_cenie == 4) { przesuniecieLewo = 120; }
                przesuniecieLewo += 210; // wartosc domyslna
            }

            // Do wybranego szablonu podmieniam chwilowe wartosci na wlasciwe.
            foreach (string wep in szablon.Split('\n'))
            {
                string wyrazenie = wep;

                // The whole line is replaced, not patched. The ZPL ^LH label home gets x equal to
                // the offset times dots per mm; for example, offset 3 at 200 dpi gives ^LH0,24.
                // The trailing \r mirrors what a CRLF template line keeps after splitting on \n.
                // With offset 0 the template's own ^LH line stays unchanged.
                if (wyrazenie.Contains("^LH") && Parametry.BTEtykietaPrzesuniecie!=0)
                {
                    wyrazenie = "^LH0," + (Parametry.BTEtykietaPrzesuniecie * ilePunktowNaSzerokoscEtykiety_xxx) + "\r";
                }

                if (wyrazenie.Contains("_nazwa_towaru_"))
                {
                    wyrazenie = wyrazenie.Replace("_nazwa_towaru_", item.Nazwa);
                }
                if (wyrazenie.Contains("_cena_towaru_"))
                {
                    // The price is formatted with "0.00" and any comma is turned into a dot, so a
                    // culture with a decimal comma still yields 12.99. The 4 or 2 and false passed
                    // to WstawCene depend on label size; other sizes leave the token replaced by
                    // an empty string.
                    string cena = "";
                    if (rozmiarEtykiety == enumRozmiarEtykiety.E102x50)
                    {
                        cena = WstawCene(item.CenaSprzedazy.ToString("0.00").Replace(",", "."), Parametry.BTPRinterDpi, ilePunktowNaSekcje_xxx, 4, false, rozmiarEtykiety);
                    }
                    if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                    {
                        cena = WstawCene(item.CenaSprzedazy.ToString("0.00").Replace(",", "."), Parametry.BTPRinterDpi, ilePunktowNaSekcje_xxx, 2, false, rozmiarEtykiety);
                    }
                    wyrazenie = wyrazenie.Replace("_cena_towaru_", cena);
                }
                // The label date is the local system date when the label is built, independent of
                // any promotion dates.
                if (wyrazenie.Contains("_data_etykiety_"))
                {
                    wyrazenie = wyrazenie.Replace("_data_etykiety_", DateTime.Today.ToString("yyyy-MM-dd"));
                }
                if (wyrazenie.Contains("_jm_"))
                {
                    wyrazenie = wyrazenie.Replace("_jm_", item.JMGorna);
                }
                if (wyrazenie.Contains("_barcode_"))
                {
                    wyrazenie = wyrazenie.Replace("_barcode_", item.EAN);
                }
                if (wyrazenie.Contains("_dlv_"))
                {
                    // Wstaw2D runs first and receives the line still holding _dlv_, plus the EAN
                    // and the dot-formatted price. Whatever it returns then has _dlv_ replaced by
                    // DLV, or by nothing when DLV is 0.
                    if (Parametry.BTPrinter2DKontrolny == true)
                    {
                        wyrazenie = Wstaw2D(wyrazenie, item.EAN, item.CenaSprzedazy.ToString("0.00").Replace(",", "."), ilePunktowNaSzerokoscEtykiety_xxx, rozmiarEtykiety);
                    }

                    wyrazenie = wyrazenie.Replace("_dlv_", item.DLV == 0 ? "" : item.DLV.ToString() );
                }
                if (wyrazenie.Contains("_producent_"))
                {
                    wyrazenie = wyrazenie.Replace("_producent_", item.MarkaNaWydruk);
                }
                if (wyrazenie.Contains("_kraj_pochodzenia_"))
                {
                    // A country of origin takes precedence. With no country, a positive deposit
                    // prints + kaucja 0.50 zl, formatted in the current culture with no
                    // comma-to-dot swap. Otherwise the whole line is emptied, which also drops any
                    // other tokens sharing that line.
                    string KrajPochodzenia = item.KrajPochodzenia;
                    if (KrajPochodzenia != "")
                    {
                        wyrazenie = wyrazenie.Replace("_kraj_pochodzenia_", item.KrajPochodzenia);
                    }
                    else
                    {
                        if (item.Kaucja > 0)
                        {
                            wyrazenie = wyrazenie.Replace("_kraj_pochodzenia_", "+ kaucja " + item.Kaucja.ToString("0.00") + " zl");
                        }
                        else
                        {
                            wyrazenie = "";

                        }
                    }
                }
                // The unit-price text CenaZaJM_Napis is inserted as it comes, without formatting
                // here.
                if (wyrazenie.Contains("_przelicznik_"))
                {
                    wyrazenie = wyrazenie.Replace("_przelicznik_", item.CenaZaJM_Napis);
                }
                
                // When extended info is off the token is still removed, so it never prints as
                // literal text.
                if (rozszerzone)
                {
                    if (wyrazenie.Contains("_rozszerzone_"))
                    {
                        wyrazenie = wyrazenie.Replace("_rozszerzone_", rozszerzoneInfo);
                    }
                }
                else
                {
                    if (wyrazenie.Contains("_rozszerzone_"))
                    {
                        wyrazenie = wyrazenie.Replace("_rozszerzone_", "");
                    }
                }

                // Jak promocja to sie stare ceny odczytuje, a jak nie to usuwam te wyrazenia
                if (rodzaj == enumRodzajEtykiety.Promocyjna || rodzaj == enumRodzajEtykiety.PromocyjnaTaSamaCena)
                {
                    // Same-price promotion. Removing _cena_stara_ here makes the old-price branch
                    // below skip, and FDPROMO is tagged with ***. In a ZPL ^GD diagonal line, ,4,B
                    // becomes ,0,W, changing its thickness and colour parameters from 4 and B to 0
                    // and W.
                    if (rodzaj == enumRodzajEtykiety.PromocyjnaTaSamaCena)
                    {
                        if (wyrazenie.Contains("_cena_stara_"))
                        {
                            wyrazenie = wyrazenie.Replace("_cena_stara_", "");
                        }
                        if (wyrazenie.Contains("FDPROMO"))
                        {
                            wyrazenie = wyrazenie.Replace("FDPROMO", "FDPROMO ***");
                        }
                        if (wyrazenie.Contains("^GD"))
                        {
                            wyrazenie = wyrazenie.Replace(",4,B", ",0,W");
                        }
                    }
                    // The old price uses ipromo.stara with WstawCene arguments 20 or 15 and true,
                    // unlike the current price's 4 or 2 and false. As with the current price,
                    // other label sizes give an empty string.
                    if (wyrazenie.Contains("_cena_stara_"))
                    {
                        string cena2 = "";
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E102x50)
                        {
                            cena2 = WstawCene(ipromo.stara.ToString("0.00").Replace(",", "."), Parametry.BTPRinterDpi, ilePunktowNaSekcje_xxx, 20, true, rozmiarEtykiety);
                        }
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                        {
                            cena2 = WstawCene(ipromo.stara.ToString("0.00").Replace(",", "."), Parametry.BTPRinterDpi, ilePunktowNaSekcje_xxx, 15, true, rozmiarEtykiety);
                        }
                        wyrazenie = wyrazenie.Replace("_cena_stara_", cena2);
                    }
                    // Promotion dates come from ipromo, which is read only inside this promotion
                    // branch.
                    if (wyrazenie.Contains("_data_od_"))
                    {
                        wyrazenie = wyrazenie.Replace("_data_od_", ipromo.data_start.ToString("yyyy-MM-dd"));
                    }
                    if (wyrazenie.Contains("_data_do_"))
                    {
                        wyrazenie = wyrazenie.Replace("_data_do_", ipromo.data_end.ToString("yyyy-MM-dd"));
                    }
                }
                else
                {
                    // Regular label: any line holding the old price, a ^GD diagonal line or a
                    // start date is emptied outright rather than filled. The checks run in
                    // sequence, and once a line is empty the later ones no longer match.
                    if (wyrazenie.Contains("_cena_stara_"))
                    {
                        wyrazenie = "";
                    }
                    if (wyrazenie.Contains("^GD"))
                    {
                        wyrazenie = "";
                    }
                    if (wyrazenie.Contains("_data_od_"))
                    {
                        wyrazenie = "";
                    }
                }
                // An emptied line still adds a bare \n, and any \r it had is gone with it.
                etykieta += wyrazenie + "\n";
            }
            return etykieta;
        }

        /// <summary>
        /// Same steps as the overload above, with ile also written into the ZPL ^PQ print quantity.
        /// The bodies are duplicated, so a change to one must be repeated in the other.
        /// </summary>
        public string EtykietaNaPolke_old(string szablon, ClassItem item, ClassItemPromo ipromo, enumRodzajEtykiety rodzaj, bool rozszerzone, enumRozmiarEtykiety rozmiarEtykiety, int ile)
        {
            // Same resolution table: 8 or 12 dots per mm, and 416 or 624 dots per 52 mm section;
            // other dpi values give 0.
            int ilePunktowNaSekcje_xxx = 0;
            int ilePunktowNaSzerokoscEtykiety_xxx = 0;
            if (Parametry.BTPRinterDpi == 200)
            {
                ilePunktowNaSzerokoscEtykiety_xxx = 8;
                ilePunktowNaSekcje_xxx = 52 * ilePunktowNaSzerokoscEtykiety_xxx;
            }
            if (Parametry.BTPRinterDpi == 300)
            {
                ilePunktowNaSzerokoscEtykiety_xxx = 12;
                ilePunktowNaSekcje_xxx = 52 * ilePunktowNaSzerokoscEtykiety_xxx;
            }
            string etykieta = "";

            string rozszerzoneInfo = "";
            // Builds the same | separated status code as the first overload, for example
            // R|3|-|12|A.
            if (rozszerzone)
            {
                if (item.Zarzad == "Reappro")
                {
                    rozszerzoneInfo += "R";
                }
                if (item.Zarzad == "St.Mag.")
                {
                    rozszerzoneInfo += "St";
                }
                if (item.Zarzad == "")
                {
                    rozszerzoneInfo += "B";
                }

                rozszerzoneInfo += "|";
                int facing = item.FaceLiczba;
                rozszerzoneInfo += facing == 0 ? "-" : facing.ToString();
                rozszerzoneInfo += "|";
                rozszerzoneInfo += item.IsCieszyCenka ? "IT" : "-";
                rozszerzoneInfo += "|";
                rozszerzoneInfo += item.IlewCOLI == 0 ? "-" : item.IlewCOLI.ToString();
                rozszerzoneInfo += "|";
                rozszerzoneInfo += item.aktywny.ToUpper()=="TAK" ? "A" : "-";
            }
            
            // Naniesienie ceny z polem na nia.
            int ile_cyfr_w_cenie = item.CenaSprzedazy.ToString("0.00").Length;
            int przesuniecieLewo = 0;
            if (Parametry.BTPRinterDpi == 200)
            {
                if (ile_cyfr_w_cenie == 6) { przesuniecieLewo = 0; }
                if (ile_cyfr_w_cenie == 5) { przesuniecieLewo = 40; }
                if (ile_cyfr_w_cenie == 4) { przesuniecieLewo = 80; }
                przesuniecieLewo += 140; // wartosc domyslna
            }
            if (Parametry.BTPRinterDpi == 300)
            {
                if (ile_cyfr_w_cenie == 6) { przesuniecieLewo = 0; }
                if (ile_cyfr_w_cenie == 5) { przesuniecieLewo = 60; }
                if (ile_cyfr_w_cenie == 4) { przesuniecieLewo = 120; }
                przesuniecieLewo += 210; // wartosc domyslna
            }

            // Do wybranego szablonu podmieniam chwilowe wartosci na wlasciwe.
            foreach (string wep in szablon.Split('\n'))
            {
                string wyrazenie = wep;

                // Only a line containing the literal ^PQ1 is rewritten. For example, ile 5 turns
                // ^PQ1 into ^PQ5, while a template that already carries another quantity keeps it.
                if (wyrazenie.Contains("^PQ1"))
                {
                        wyrazenie = wyrazenie.Replace("^PQ1", "^PQ" + ile.ToString());
                }

                // Replaces the whole ^LH line with the configured offset in dots, only when that
                // offset is non-zero.
                if (wyrazenie.Contains("^LH") && Parametry.BTEtykietaPrzesuniecie!=0)
                {
                    wyrazenie = "^LH0," + (Parametry.BTEtykietaPrzesuniecie * ilePunktowNaSzerokoscEtykiety_xxx) + "\r";
                }

                if (wyrazenie.Contains("_nazwa_towaru_"))
                {
                    wyrazenie = wyrazenie.Replace("_nazwa_towaru_", item.Nazwa);
                }
                // The current price is dot-formatted and passed to WstawCene with 4 or 2 by label
                // size; other sizes leave the token empty.
                if (wyrazenie.Contains("_cena_towaru_"))
                {
                    string cena = "";
                    if (rozmiarEtykiety == enumRozmiarEtykiety.E102x50)
                    {
                        cena = WstawCene(item.CenaSprzedazy.ToString("0.00").Replace(",", "."), Parametry.BTPRinterDpi, ilePunktowNaSekcje_xxx, 4, false, rozmiarEtykiety);
                    }
                    if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                    {
                        cena = WstawCene(item.CenaSprzedazy.ToString("0.00").Replace(",", "."), Parametry.BTPRinterDpi, ilePunktowNaSekcje_xxx, 2, false, rozmiarEtykiety);
                    }
                    wyrazenie = wyrazenie.Replace("_cena_towaru_", cena);
                }
                if (wyrazenie.Contains("_data_etykiety_"))
                {
                    wyrazenie = wyrazenie.Replace("_data_etykiety_", DateTime.Today.ToString("yyyy-MM-dd"));
                }
                if (wyrazenie.Contains("_jm_"))
                {
                    wyrazenie = wyrazenie.Replace("_jm_", item.JMGorna);
                }
                if (wyrazenie.Contains("_barcode_"))
                {
                    wyrazenie = wyrazenie.Replace("_barcode_", item.EAN);
                }
                if (wyrazenie.Contains("_dlv_"))
                {
                    // Wstaw2D must see the line before _dlv_ is filled, as in the first overload.
                    if (Parametry.BTPrinter2DKontrolny == true)
                    {
                        wyrazenie = Wstaw2D(wyrazenie, item.EAN, item.CenaSprzedazy.ToString("0.00").Replace(",", "."), ilePunktowNaSzerokoscEtykiety_xxx, rozmiarEtykiety);
                    }
                    wyrazenie = wyrazenie.Replace("_dlv_", item.DLV == 0 ? "" : item.DLV.ToString() );
                }
                if (wyrazenie.Contains("_producent_"))
                {
                    wyrazenie = wyrazenie.Replace("_producent_", item.MarkaNaWydruk);
                }
                // Country first, then a positive deposit, otherwise the line is blanked along with
                // anything else on it.
                if (wyrazenie.Contains("_kraj_pochodzenia_"))
                {
                    string KrajPochodzenia = item.KrajPochodzenia;
                    if (KrajPochodzenia != "")
                    {
                        wyrazenie = wyrazenie.Replace("_kraj_pochodzenia_", item.KrajPochodzenia);
                    }
                    else
                    {
                        if (item.Kaucja > 0)
                        {
                            wyrazenie = wyrazenie.Replace("_kraj_pochodzenia_", "+ kaucja " + item.Kaucja.ToString("0.00") + " zl");
                        }
                        else
                        {
                            wyrazenie = "";

                        }
                    }
                }
                if (wyrazenie.Contains("_przelicznik_"))
                {
                    wyrazenie = wyrazenie.Replace("_przelicznik_", item.CenaZaJM_Napis);
                }
                
                if (rozszerzone)
                {
                    if (wyrazenie.Contains("_rozszerzone_"))
                    {
                        wyrazenie = wyrazenie.Replace("_rozszerzone_", rozszerzoneInfo);
                    }
                }
                else
                {
                    if (wyrazenie.Contains("_rozszerzone_"))
                    {
                        wyrazenie = wyrazenie.Replace("_rozszerzone_", "");
                    }
                }

                // Jak promocja to sie stare ceny odczytuje, a jak nie to usuwam te wyrazenia
                if (rodzaj == enumRodzajEtykiety.Promocyjna || rodzaj == enumRodzajEtykiety.PromocyjnaTaSamaCena)
                {
                    // Same-price promotion removes _cena_stara_ before the old-price step, so that
                    // step is skipped.
                    if (rodzaj == enumRodzajEtykiety.PromocyjnaTaSamaCena)
                    {
                        if (wyrazenie.Contains("_cena_stara_"))
                        {
                            wyrazenie = wyrazenie.Replace("_cena_stara_", "");
                        }
                        if (wyrazenie.Contains("FDPROMO"))
                        {
                            wyrazenie = wyrazenie.Replace("FDPROMO", "FDPROMO ***");
                        }
                        if (wyrazenie.Contains("^GD"))
                        {
                            wyrazenie = wyrazenie.Replace(",4,B", ",0,W");
                        }
                    }
                    if (wyrazenie.Contains("_cena_stara_"))
                    {
                        string cena2 = "";
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E102x50)
                        {
                            cena2 = WstawCene(ipromo.stara.ToString("0.00").Replace(",", "."), Parametry.BTPRinterDpi, ilePunktowNaSekcje_xxx, 20, true, rozmiarEtykiety);
                        }
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                        {
                            cena2 = WstawCene(ipromo.stara.ToString("0.00").Replace(",", "."), Parametry.BTPRinterDpi, ilePunktowNaSekcje_xxx, 15, true, rozmiarEtykiety);
                        }
                        wyrazenie = wyrazenie.Replace("_cena_stara_", cena2);
                    }
                    if (wyrazenie.Contains("_data_od_"))
                    {
                        wyrazenie = wyrazenie.Replace("_data_od_", ipromo.data_start.ToString("yyyy-MM-dd"));
                    }
                    if (wyrazenie.Contains("_data_do_"))
                    {
                        wyrazenie = wyrazenie.Replace("_data_do_", ipromo.data_end.ToString("yyyy-MM-dd"));
                    }
                }
                else
                {
                    // On a regular label, old-price, ^GD and start-date lines become empty lines.
                    if (wyrazenie.Contains("_cena_stara_"))
                    {
                        wyrazenie = "";
                    }
                    if (wyrazenie.Contains("^GD"))
                    {
                        wyrazenie = "";
                    }
                    if (wyrazenie.Contains("_data_od_"))
                    {
                        wyrazenie = "";
                    }
                }
                // Each line goes back with a single \n, so the output ends with \n even after the
                // last piece.
                etykieta += wyrazenie + "\n";
            }
            return etykieta;
        }

    }
}
