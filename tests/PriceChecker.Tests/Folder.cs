using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriceChecker.Tests
{
    /// <summary>
    /// A fresh application folder holding the shipped schemas, started as the program starts.
    /// </summary>
    public sealed class Folder : IDisposable
    {
        public readonly string Path;

        /// <summary>The settings as a new installation has them, put back for every test.</summary>
        private static readonly Dictionary<FieldInfo, object> Defaults = typeof(Parametry).GetFields(BindingFlags.Public | BindingFlags.Static).ToDictionary(f => f, f => f.GetValue(null));

        public Folder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pc-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            foreach (string sql in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.sql").Concat(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.txt")))
                File.Copy(sql, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(sql)));
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "szablony"));
            foreach (string szablon in Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "szablony")))
                File.Copy(szablon, System.IO.Path.Combine(Path, "szablony", System.IO.Path.GetFileName(szablon)));
            foreach (var d in Defaults)
                d.Key.SetValue(null, d.Value);
        }

        /// <summary>
        /// Builds a database of the application folder from a schema the PC stand-in ships, with
        /// the test's own rows.
        /// </summary>
        public Folder Database(string file, string schema, string rows)
        {
            using (var c = new System.Data.SQLite.SQLiteConnection("Data Source=" + System.IO.Path.Combine(Path, file)))
            {
                c.Open();
                new System.Data.SQLite.SQLiteCommand(File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, schema)) + rows, c).ExecuteNonQuery();
            }
            return this;
        }

        public Folder Start()
        {
            Program.Uruchom(Path);
            return this;
        }

        public void Dispose()
        {
            Close();
            try { Directory.Delete(Path, true); } catch { }
        }

        /// <summary>
        /// Starts the PC stand-in on a free port of this machine, with its folder inside the
        /// application folder, and points the settings at it.
        /// </summary>
        public global::Host.Host Pc()
        {
            global::Host.Host pc = new global::Host.Host(0, System.IO.Path.Combine(Path, "pc"));
            Parametry.TransmisjaUSB = false;
            Parametry.TransmisjaUserHost = "127.0.0.1";
            Parametry.TransmisjaDefaultPort = pc.Port;
            Parametry.TransmisjaTimeout = 2;
            return pc;
        }

        /// <summary>Closes the databases, as the end of the program does.</summary>
        public void Close()
        {
            foreach (var c in new[] { Program.SqlConnZamowienia, Program.SqlConnTowary, Program.SqlConnTowarySp, Program.SqlConnOkresyTygodniowe })
                if (c != null) c.Close();
        }
    }
}
