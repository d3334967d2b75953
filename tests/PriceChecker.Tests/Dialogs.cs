using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PriceChecker.Tests
{
    /// <summary>
    /// Runs a window's handler as the user would, answering each message box it opens with
    /// Yes (or OK) or No, each input box with the next of the given entries and each list with
    /// its first choice, and keeps the messages shown.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Run(Action action, bool yes = true, params string[] entries)
        {
            Queue<string> wpisy = new Queue<string>(entries);
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if ((f is PriviLor.Okna.InputBox || f is PriviLor.Okna.InputBoxStraty) && f.Visible && wpisy.Count > 0)
                    {
                        ((TextBox)f.GetType().GetField("textBox1").GetValue(f)).Text = wpisy.Dequeue();
                        f.GetType().GetMethod("button2_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null });
                    }
                    if (f is PriceChecker.Okna.WyborLista && f.Visible)
                        ((Button)typeof(PriceChecker.Okna.WyborLista).GetField("button01", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
                    if (!(f is MessageBoxEx) || !f.Visible) continue;
                    shown.Add(((MessageBoxEx)f).label1.Text);
                    FieldInfo ok = typeof(MessageBoxEx).GetField("bOk", BindingFlags.NonPublic | BindingFlags.Instance);
                    Button button = (Button)ok.GetValue(f);
                    if (!button.Visible)
                        button = (Button)typeof(MessageBoxEx).GetField(yes ? "bTak" : "bNie", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    button.PerformClick();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }
    }
}
