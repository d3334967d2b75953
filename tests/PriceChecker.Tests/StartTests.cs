/*
 * Checks program start-up on a fresh temporary folder. One test expects Program.Uruchom to build
 * the documents database, fill ListaPowodStrat and leave SqlConnTowarySp open. The other saves
 * settings, overwrites them in memory, restarts on the same folder and expects the saved values
 * back. Both rely on the static Program and Parametry state, which each Folder resets.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

namespace PriceChecker.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOnNewFolderCreatesTheDocumentsDatabase()
        {
            using (Folder f = new Folder().Start())
            {
                // sqlite_sequence is left out because SQLite adds it by itself for AUTOINCREMENT
                // tables, so only the schema's own tables are counted.
                var cmd = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name<>'sqlite_sequence'", Program.SqlConnZamowienia);
                // ExecuteScalar returns a boxed long, so the expected count is written as 13L.
                Assert.Equal(13L, Convert.ToInt64(cmd.ExecuteScalar()));
                Assert.Equal("nazwa", Program.ListaPowodStrat.Columns[0].ColumnName);
                Assert.Equal(System.Data.ConnectionState.Open, Program.SqlConnTowarySp.State);
            }
        }

        [Fact]
        public void SettingsSavedAreReadBackOnTheNextStart()
        {
            using (Folder f = new Folder().Start())
            {
                Parametry.TransmisjaUserHost = "127.0.0.1";
                Parametry.TransmisjaDefaultPort = 9123;
                Parametry.TrybTransmisji = enumTrybTransmisji.Pendrive2;
                Parametry.LastUpdate = new DateTime(2026, 3, 4, 5, 6, 7);
                Parametry.SzukajPoQUALEFEN8 = true;
                Parametry.SaveParameters();
                // The values are changed after saving so that the assertions can only pass if the
                // restart reads them back from the folder.
                Parametry.TransmisjaUserHost = "";
                Parametry.TransmisjaDefaultPort = 8080;
                Parametry.TrybTransmisji = enumTrybTransmisji.Pytaj;
                Parametry.LastUpdate = DateTime.MinValue;
                Parametry.SzukajPoITM8 = false;
                // Closes the four connections so that the second Uruchom opens the same files as a
                // new start would.
                f.Close();
                Program.Uruchom(f.Path);
                Assert.Equal("127.0.0.1", Parametry.TransmisjaUserHost);
                Assert.Equal(9123, Parametry.TransmisjaDefaultPort);
                Assert.Equal(enumTrybTransmisji.Pendrive2, Parametry.TrybTransmisji);
                Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), Parametry.LastUpdate);
                Assert.True(Parametry.SzukajPoITM8);
            }
        }
    }
}
