/*
 * Tests the handheld's transfer windows against a PC host in the same process, or against
 * hand-built TCP listeners standing in for it. Each test starts a temporary Folder, takes its Host
 * from f.Pc(), sets the static Parametry transfer settings, and calls the windows' private
 * handlers by reflection while Dialogs.Run answers any dialogs they open. Transfer runs the host's
 * Serve on a background task at the same time, so the handler has a PC to talk to. Parametry is
 * shared static state, so each test resets the port, mode and timeout it relies on. Stopping the
 * host leaves a port with no PC behind it, which the no-PC cases use.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using PriceChecker.Okna;
using Xunit;

namespace PriceChecker.Tests
{
    public class TransferTests
    {
        /// <summary>A database the PC sends, built in its outbox from a shipped schema.</summary>
        private static void PcDatabase(Folder f, string name, string schema, string rows)
        {
            f.Database(Path.Combine("pc", "do_kolektora", name), schema, rows);
        }

        /// <summary>
        /// Serve is started before the handler runs so the host is already serving when the handler
        /// connects. The handler runs on the calling thread with yes passed on to Dialogs.Run. The
        /// wait is capped at 10 seconds, and its result and Serve's string are both ignored, so a
        /// Serve that never returns does not fail here.
        /// </summary>
        internal static void Transfer(global::Host.Host pc, Action handler, bool yes = true)
        {
            Task<string> serve = Task.Run(() => pc.Serve());
            Dialogs.Run(handler, yes);
            serve.Wait(10000);
        }

        /// <summary>
        /// Sends a large file through the window's SendFileToPC to a PC that cuts the first
        /// connection off after its first byte: the send starts again on a new one, whole.
        /// </summary>
        internal static void SendCutOffArrivesWhole(object okno, string plik)
        {
            // The window classes declare PanelT either as a property or as a field. Setting a
            // fresh PanTran either way lets SendFileToPC find one.
            System.Reflection.BindingFlags prywatne = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            if (okno.GetType().GetProperty("PanelT", prywatne) != null) okno.GetType().GetProperty("PanelT", prywatne).SetValue(okno, new PanTran());
            else okno.GetType().GetField("PanelT", prywatne).SetValue(okno, new PanTran());
            // 4 << 20 is 4,194,304 bytes of 'e'. That is large enough that the send is still
            // running when the first connection is cut.
            File.WriteAllBytes(plik, Enumerable.Repeat((byte)'e', 4 << 20).ToArray());
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint for
            // TransmisjaDefaultPort.
            TcpListener pc = new TcpListener(IPAddress.Loopback, 0);
            pc.Start();
            Parametry.TransmisjaUSB = false;
            Parametry.TransmisjaUserHost = "127.0.0.1";
            Parametry.TransmisjaDefaultPort = ((IPEndPoint)pc.LocalEndpoint).Port;
            Parametry.TransmisjaTimeout = 2;
            Task<byte[]> odebrane = Task.Run(() =>
            {
                // This first connection sends the 256-byte PC_WAIT_FOR_DATA header, reads one byte
                // of the file, then sets linger to on with 0 seconds. Disposing the client then
                // resets the connection rather than closing it gracefully.
                using (TcpClient k = pc.AcceptTcpClient())
                {
                    k.GetStream().Write(global::Host.Host.Header("PC_WAIT_FOR_DATA"), 0, 256);
                    k.GetStream().Read(new byte[1], 0, 1);
                    k.Client.LingerState = new LingerOption(true, 0);
                }
                // On the second connection everything is copied until the handheld closes. Only
                // these bytes are returned, so the length check proves the file was resent in
                // full.
                using (TcpClient k = pc.AcceptTcpClient())
                using (MemoryStream m = new MemoryStream())
                {
                    k.GetStream().Write(global::Host.Host.Header("PC_WAIT_FOR_DATA"), 0, 256);
                    k.GetStream().CopyTo(m);
                    return m.ToArray();
                }
            });
            object[] args = { plik, "" };
            // The call's result says whether the send succeeded. The path and an empty string go
            // in through the args array.
            bool wyslano = (bool)okno.GetType().GetMethod("SendFileToPC", prywatne).Invoke(okno, args);
            pc.Stop();
            Assert.True(wyslano);
            Assert.Equal(4 << 20, odebrane.Result.Length);
        }

        [Fact]
        public void ImportsTheItemsDatabaseAndTheWeeklyPeriods()
        {
            using (Folder f = new Folder().Start())
            using (ImportNowy okno = new ImportNowy())
            {
                global::Host.Host pc = f.Pc();
                Parametry.TrybTransmisji = enumTrybTransmisji.ActiveSync;
                // Besides the items, the items database carries a DataAktualizacji row, which the
                // import turns into Parametry.LastUpdate.
                PcDatabase(f, "towary.db", "towary.sql", PriceCheckTests.Items + "INSERT INTO parametry VALUES('DataAktualizacji','2026-12-12 08:30:00',NULL);");
                Transfer(pc, () => PriceCheckTests.Call(okno, "Import2"));
                Assert.Equal("MLEKO 1L", ClassSearch.Search("5901234123457").Nazwa);
                Assert.Equal(new DateTime(2026, 12, 12, 8, 30, 0), Parametry.LastUpdate);
                PcDatabase(f, "weeks.db", "weeks_kolektor.sql", "INSERT INTO pliki VALUES(1,'2026-11-30','2026-12-06'); INSERT INTO pozycje_okresy VALUES(1,5901234123457,61234567,10,34.9);");
                Transfer(pc, () => PriceCheckTests.Call(okno, "Import_okresy2"));
                Assert.Equal(1, ClassSearch.Historia(5901234123457, 61234567, true, false).Rows.Count);
                // From here the host is stopped, so the next Import_okresy2 runs with no PC.
                pc.Stop();
                // A download that fails keeps the periods already there.
                Dialogs.Run(() => PriceCheckTests.Call(okno, "Import_okresy2"));
                Assert.Equal(1, ClassSearch.Historia(5901234123457, 61234567, true, false).Rows.Count);
            }
        }

        [Fact]
        public void ImportsOrdersAndMinMaxQuantitiesFromThePc()
        {
            using (Folder f = new Folder().Database("towary.db", "towary.sql", PriceCheckTests.Items).Start())
            using (ImportNowy okno = new ImportNowy())
            {
                global::Host.Host pc = f.Pc();
                Parametry.TrybTransmisji = enumTrybTransmisji.ActiveSync;
                PcDatabase(f, "do_kolektora.db", "zamowienia.sql", @"
INSERT INTO dokumenty(data_start,data_end,opis,typ,flaga) VALUES('2026-12-01','2099-12-05','Z PC',0,0);
INSERT INTO pozycje(IdDok,ean,nazwa,ilosc,ilecoli,ilewcoli,itmdostawy) VALUES(1,'5901234123457','MLEKO 1L',24,2,12,'61234567');");
                Transfer(pc, () => PriceCheckTests.Call(okno, "buttonGetDocuments_Click", null, EventArgs.Empty));
                ClassDokument dok = new ClassDokument();
                // The document is found by its start date, order type and the description 'Z PC'.
                // SumaIlosci is 24 because its single row has ilosc 24.
                Assert.True(dok.Wczytaj(new DateTime(2026, 12, 1), enumTypZamowienia.StandardoweZamowienie, "Z PC"));
                Assert.Equal(24m, dok.SumaIlosci);
                // The second row's code is the first one's with a leading zero: it updates that
                // row, and the rows after it are still added.
                PcDatabase(f, "imp_maxminout.db", "zamowienia.sql", "INSERT INTO dodatkowe VALUES('5901234123457',1,8,5,'',0,'MLEKO 1L'),('05901234123457',1,9,5,'regał 2',0,'MLEKO 1L'),('5900000000017',2,4,3,'',0,'CHLEB');");
                Transfer(pc, () => PriceCheckTests.Call(okno, "buttonPobierzIlosci_Click", null, EventArgs.Empty));
                ClassItem item = ClassSearch.Search("5901234123457");
                item.UzupelnijDodatkowe();
                // The text comes from the second dodatkowe row (min 1, max 9, opt 5, 'regał 2'),
                // not the first (8 as max). This shows the leading-zero code replaced the earlier
                // row.
                Assert.Equal("MIN:1 MAX:9 OPT:5 regał 2", item.InfoDodatkowe);
                // Three rows give two entries: the first two share one item and the 'CHLEB' row
                // adds another.
                Assert.Equal(2, new Common().IleIlosciDodatkowe);
                pc.Stop();
            }
        }

        [Fact]
        public void ExportsTheListsAndClearsThem()
        {
            using (Folder f = new Folder().Database("towary.db", "towary.sql", PriceCheckTests.Items).Start())
            using (EksportNowy okno = new EksportNowy())
            using (PriceCheckWindow cennik = new PriceCheckWindow())
            {
                global::Host.Host pc = f.Pc();
                Parametry.TrybTransmisji = enumTrybTransmisji.ActiveSync;
                ClassItem item = ClassSearch.Search("5901234123457");
                // One entry is added to each of the four lists: label, loss, completion and
                // markdown. Each of the four send handlers then has exactly one thing to send.
                cennik.DodajEtykiete(item, "Zwykła", 2);
                cennik.DodajStrate(item, 1m, "Inne", "jan", item.Marka, item.cenaZakupu);
                cennik.DodajPrzecene(item, "jan", 1.99m, DateTime.Today, false, 3m, "");
                new Common().DodajUzupelnienie(item, 4);
                // Each handler gets its own Transfer, so the host serves once per list.
                foreach (string handler in new[] { "button2_Click", "buttonWyslijStraty_Click", "buttonWyslijKompletacja_Click", "buttonSendPrzeceny_Click" })
                    Transfer(pc, () => PriceCheckTests.Call(okno, handler, null, EventArgs.Empty));
                // The assertions expect the received files, sorted by name, to fall in the same
                // order as the handlers above.
                string[] received = Directory.GetFiles(Path.Combine(f.Path, "pc", "z_kolektora")).OrderBy(n => n).Select(File.ReadAllText).ToArray();
                Assert.Equal(4, received.Length);
                Assert.Contains("Zwykła", received[0]);
                Assert.Contains("jan", received[1]);
                Assert.Contains("5901234123457", received[2]);
                // Commas are turned into dots so the check holds whatever decimal separator the
                // culture writes.
                Assert.Contains("1.99", received[3].Replace(",", "."));
                Common c = new Common();
                // A sum of zero means each list was emptied after its send went through.
                Assert.Equal(0, c.IleEtykiet + c.IleStraty + c.IleKompletacja + c.IlePrzeceny);
                pc.Stop();
                // With no PC answering the loss list stays, and the user is told why.
                cennik.DodajStrate(item, 1m, "Inne", "jan", item.Marka, item.cenaZakupu);
                // Dialogs.Run returns the dialog text. This is how the timeout message is checked.
                Assert.Contains("Przekroczony czas oczekiwania na połączenie", Dialogs.Run(() => PriceCheckTests.Call(okno, "buttonWyslijStraty_Click", null, EventArgs.Empty)));
                Assert.Equal(1, c.IleStraty);
                using (Eksport stare = new Eksport())
                    SendCutOffArrivesWhole(stare, Path.Combine(f.Path, "etykiety.txt"));
            }
        }

        [Fact]
        public void ReceivingTakesAHeaderInPiecesAndFailsOnAWrongOneOrWithNoPc()
        {
            using (Folder f = new Folder().Start())
            using (ImportNowy okno = new ImportNowy())
            {
                global::Host.Host pc = f.Pc();
                // GetFileFromPCNormal expects a PanTran in the PanelT field, as in
                // SendCutOffArrivesWhole.
                typeof(ImportNowy).GetField("PanelT", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(okno, new PanTran());
                var get = typeof(ImportNowy).GetMethod("GetFileFromPCNormal", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // Nothing waits on the PC, so it asks for data instead of sending.
                Task<string> serve = Task.Run(() => pc.Serve());
                object[] args = { Path.Combine(f.Path, "do_kolektora.db"), "" };
                Assert.False((bool)get.Invoke(okno, args));
                // Serve returns an empty string when it sent nothing.
                Assert.Equal("", serve.Result);
                pc.Stop();
                // A PC whose header reaches the handheld in two pieces.
                TcpListener split = new TcpListener(IPAddress.Loopback, 0);
                split.Start();
                Parametry.TransmisjaDefaultPort = ((IPEndPoint)split.LocalEndpoint).Port;
                // The header is 256 bytes, written as 100 and then 156 after a 300 ms pause. The
                // receive has to gather both pieces before treating the following 1000 bytes as
                // the file.
                byte[] header = global::Host.Host.Header("PC_SENDING_DATA"), data = Enumerable.Repeat((byte)'x', 1000).ToArray();
                Task sending = Task.Run(() =>
                {
                    using (TcpClient c = split.AcceptTcpClient())
                    using (NetworkStream s = c.GetStream())
                    {
                        s.Write(header, 0, 100);
                        Thread.Sleep(300);
                        s.Write(header, 100, 156);
                        s.Write(data, 0, data.Length);
                    }
                    split.Stop();
                });
                args = new object[] { Path.Combine(f.Path, "do_kolektora.db"), "" };
                Assert.True((bool)get.Invoke(okno, args));
                sending.Wait(10000);
                // The file holds exactly the 1000 data bytes, so none of the header was written
                // into it.
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(f.Path, "do_kolektora.db")));
                // The stopped host's port now has nothing listening. The receive fails, and the
                // file kept from the previous step is removed.
                Parametry.TransmisjaDefaultPort = pc.Port;
                args = new object[] { Path.Combine(f.Path, "do_kolektora.db"), "" };
                Assert.False((bool)get.Invoke(okno, args));
                Assert.False(File.Exists(Path.Combine(f.Path, "do_kolektora.db")));
            }
        }

        [Fact]
        public void PendriveCopiesToTheStorageFolderAndBack()
        {
            using (Folder f = new Folder().Start())
            {
                Directory.CreateDirectory(Path.Combine(f.Path, "pendrive"));
                // The storage folder is stored without a leading slash and with backslashes, the
                // same form as the paths built below with "\\".
                Program.FolderMassStorage = Path.Combine(f.Path, "pendrive").TrimStart('/').Replace('/', '\\');
                File.WriteAllText(Path.Combine(f.Path, "etykiety.txt"), "etykiety");
                // In these tests the second argument is false for the send to the storage folder
                // and true for the fetches from it.
                using (TransmisjaPendrive wyslij = new TransmisjaPendrive(Program.ApplicationPath + "\\etykiety.txt", false))
                {
                    wyslij.Wyslij();
                    Assert.True(wyslij.result);
                }
                Assert.Equal("etykiety", File.ReadAllText(Path.Combine(f.Path, "pendrive", "etykiety.txt")));
                File.WriteAllText(Path.Combine(f.Path, "pendrive", "do_kolektora.db"), "zamowienia z PC");
                using (TransmisjaPendrive pobierz = new TransmisjaPendrive(Program.ApplicationPath + "\\do_kolektora.db", true))
                {
                    Dialogs.Run(() => pobierz.buttonPobierz_Click(null, EventArgs.Empty));
                    Assert.True(pobierz.result);
                }
                Assert.Equal("zamowienia z PC", File.ReadAllText(Path.Combine(f.Path, "do_kolektora.db")));
                // Polling for the PC's file stops when the window is ended before it came.
                Parametry.TrybTransmisji = enumTrybTransmisji.Pendrive2;
                using (TransmisjaPendrive czekaj = new TransmisjaPendrive(Program.ApplicationPath + "\\imp_maxminout.db", true))
                {
                    // After 3 seconds the timer clicks the window's end button, before the PC's
                    // file has been put in the storage folder.
                    System.Windows.Forms.Timer zakoncz = new System.Windows.Forms.Timer { Interval = 3000 };
                    zakoncz.Tick += delegate { zakoncz.Stop(); PriceCheckTests.Call(czekaj, "buttonEnd_Click", null, EventArgs.Empty); };
                    zakoncz.Start();
                    Dialogs.Run(() => czekaj.ShowDialog());
                    // The file is written only after the dialog has closed. The loop then pumps
                    // messages for 2 seconds, so any polling left running would have time to copy
                    // it.
                    File.WriteAllText(Path.Combine(f.Path, "pendrive", "imp_maxminout.db"), "za pozno");
                    for (DateTime koniec = DateTime.Now.AddSeconds(2); DateTime.Now < koniec; System.Windows.Forms.Application.DoEvents()) { }
                }
                // The file never reached the application folder, so polling ended with the window.
                Assert.False(File.Exists(Path.Combine(f.Path, "imp_maxminout.db")));
            }
        }
    }
}
