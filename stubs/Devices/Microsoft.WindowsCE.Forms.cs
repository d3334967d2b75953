// Stand-in for Microsoft.WindowsCE.Forms of the .NET Compact Framework: the soft input panel
// (no on-screen keyboard here, Enabled is only remembered) and MessageWindow/Message.
using System;
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        public InputPanel() { }
        public InputPanel(IContainer container) { if (container != null) container.Add(this); }

        public bool Enabled { get; set; }
    }

    public struct Message
    {
        public IntPtr HWnd, WParam, LParam, Result;
        public int Msg;

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            return new Message { HWnd = hWnd, Msg = msg, WParam = wparam, LParam = lparam };
        }
    }

    public class MessageWindow
    {
        // No native window receives it here.
        public static void SendMessage(ref Message m) { m.Result = IntPtr.Zero; }
    }
}
