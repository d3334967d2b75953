// Stand-in for the CE process helper: ends the running processes started from a given file.
namespace Zalvolia.Process
{
    public static class ProcessCE
    {
        public static void FindAndKill(string path)
        {
            string name = System.IO.Path.GetFileNameWithoutExtension(path.Replace('\\', '/'));
            foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName(name))
            {
                try { p.Kill(); } catch { }
            }
        }
    }
}
