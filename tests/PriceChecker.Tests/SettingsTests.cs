/*
 * Tests that configuration, label-type and supplier lists, PINs, users, the tools window and the
 * licence check keep their state. Windows are driven through their private handlers with
 * PriceCheckTests.Call and Field, and Dialogs.Run answers the prompts they raise, in the order
 * given. Persistence is proven by clearing Parametry, closing the folder and starting the program
 * again from the same path.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using PriceChecker.Okna;
using Xunit;

namespace PriceChecker.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsChangedInTheWindowAreThereAfterARestart()
        {
            using (Folder f = new Folder().Start())
            {
                using (Konfiguracja okno = new Konfiguracja())
                {
                    // Load runs first so the window holds the current settings before three of
                    // them are changed.
                    PriceCheckTests.Call(okno, "Konfiguracja_Load", null, EventArgs.Empty);
                    PriceCheckTests.Field<TextBox>(okno, "textBox_hostadres").Text = "127.0.0.1";
                    PriceCheckTests.Field<CheckBox>(okno, "checkBoxStacjaPaliw").Checked = true;
                    PriceCheckTests.Field<RadioButton>(okno, "radioButtonTrybPendrive").Checked = true;
                    // button2 saves the settings to the folder.
                    Dialogs.Run(() => PriceCheckTests.Call(okno, "button2_Click", null, EventArgs.Empty));
                }
                // The in-memory values are cleared so that the assertions below can only pass if
                // the restart reads them back from the files.
                Parametry.TransmisjaUserHost = "";
                Parametry.StacjaPaliw = false;
                f.Close();
                Program.Uruchom(f.Path);
                Assert.Equal("127.0.0.1", Parametry.TransmisjaUserHost);
                // After the restart, the station checkbox is reflected in Program.StacjaPaliw.
                Assert.True(Program.StacjaPaliw);
                Assert.Equal(enumTrybTransmisji.Pendrive, Parametry.TrybTransmisji);
            }
        }

        [Fact]
        public void ListsAndPinsAreKeptInTheirFiles()
        {
            using (Folder f = new Folder().Start())
            using (Konfiguracja okno = new Konfiguracja())
            {
                PriceCheckTests.Call(okno, "Konfiguracja_Load", null, EventArgs.Empty);
                // Each handler asks for a name. The new label type is appended as the last row of
                // rodzajeetykiet.txt.
                Dialogs.Run(() => PriceCheckTests.Call(okno, "buttonDodajRodzaj_Click", null, EventArgs.Empty), true, "Wyprzedaż");
                Dialogs.Run(() => PriceCheckTests.Call(okno, "buttonDodajDostawce_Click", null, EventArgs.Empty), true, "MLEKPOL");
                DataTable rodzaje = new DataTable();
                rodzaje.ReadXml(Path.Combine(f.Path, "rodzajeetykiet.txt"));
                Assert.Equal("Wyprzedaż", rodzaje.Rows[rodzaje.Rows.Count - 1]["nazwa"]);
                DataTable dostawcy = new DataTable();
                dostawcy.ReadXml(Path.Combine(f.Path, "dostawcybaza.txt"));
                Assert.Equal("MLEKPOL", dostawcy.Rows[0]["nazwa"]);
                // The first time a PIN is set, only the new PIN is asked for.
                Dialogs.Run(() => PriceCheckTests.Call(okno, "button3_Click", null, EventArgs.Empty), true, "1234");
                Assert.Equal("1234", Parametry.PinEdycji);
                // Changing it asks for the old one first; a wrong one keeps it.
                Dialogs.Run(() => PriceCheckTests.Call(okno, "button3_Click", null, EventArgs.Empty), true, "9999", "5555");
                Assert.Equal("1234", Parametry.PinEdycji);
            }
        }

        [Fact]
        public void UsersLogInWithTheirPinAndAWrongPinIsRefused()
        {
            using (Folder f = new Folder().Start())
            {
                classUser users = new classUser();
                // The last argument is the user type, and it is read back later as Typ.
                users.AddUser("anna", "1111", 1);
                users.AddUser("jan", "2222", 0);
                users.ChangePin("jan", "3333");
                // A fresh object reads the stored users, and the PIN replaced by ChangePin is
                // refused.
                Assert.False(new classUser().Loguj("jan", "2222"));
                classUser jan = new classUser();
                Assert.True(jan.Loguj("jan", "3333"));
                Assert.Equal(0, jan.Typ);
                // Logged in once, the same user object still refuses a wrong PIN.
                Assert.False(jan.Loguj("jan", "2222"));
                // The start asks for the user and PIN when login is on.
                Func<bool> zaloguj = () => (bool)typeof(Program).GetMethod("Zaloguj", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
                bool wynik = true;
                // The prompts take the user name and then the PIN. A wrong PIN makes Zaloguj
                // return false.
                Dialogs.Run(() => wynik = zaloguj(), true, "anna", "0000");
                Assert.False(wynik);
                Dialogs.Run(() => wynik = zaloguj(), true, "anna", "1111");
                Assert.True(wynik);
                Assert.Equal("anna", Program.Uzytkownik.Nazwa);
                users.DeleteUser("anna");
                // Once deleted, the name is no longer found by a fresh object.
                Assert.False(new classUser().IstniejeNazwa("anna"));
            }
        }

        [Fact]
        public void ToolsShowThisMachinesMemoryAndTheResetReturns()
        {
            using (Folder f = new Folder().Start())
            using (Tools okno = new Tools())
            {
                PriceCheckTests.Call(okno, "Tools_Load", null, EventArgs.Empty);
                // The first line of /proc/meminfo is MemTotal, and its second field is in kB.
                string total = File.ReadAllLines("/proc/meminfo")[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1];
                // The total is clamped to 32 bits in bytes. For example, 16777216 kB is
                // 17179869184 bytes, which exceeds uint.MaxValue, so the window shows 4294967295 /
                // 1024 = 4194303 kB.
                ulong kB = Math.Min(ulong.Parse(total) * 1024, uint.MaxValue) / 1024;
                Assert.StartsWith("T: " + kB + " kB\nA: ", PriceCheckTests.Field<Label>(okno, "label4").Text);
                // The test only needs the soft reset handler to return.
                Dialogs.Run(() => PriceCheckTests.Call(okno, "buttonSoftReset_Click", null, EventArgs.Empty));
            }
        }

        [Fact]
        public void AWrongLicenceCodeKeepsDemoMode()
        {
            using (Folder f = new Folder().Start())
            {
                // A fresh folder has no licence, so the program starts in demo mode.
                Assert.True(Program.Demo);
                // True means demo mode stays on, both for a wrong code and for an empty one.
                Assert.True(new Common().CheckDemo(Program.SerialNumber, "Sklep", "12345"));
                Assert.True(new Common().CheckDemo(Program.SerialNumber, "Sklep", ""));
            }
        }
    }
}
