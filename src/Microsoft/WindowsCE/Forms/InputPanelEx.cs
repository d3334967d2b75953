/*
 * Extends the input panel with a Show overload that enables the panel and, when needed, clicks
 * inside its child window to switch it toward numeric or standard mode. It picks the mode by
 * sampling one pixel of that child window. If the pixel does not match the requested mode, it
 * sends a button press and release to the window.
 */
using System;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanelEx : InputPanel
    {
        /// <summary>
        /// Client coordinates, within the panel's child window, of the pixel that is sampled.
        /// </summary>
        private const int X = 2;
        private const int Y = 77;
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_LBUTTONUP = 0x202;
        private const int GW_CHILD = 5;

        [DllImport("coredll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string wndClass, string caption);
        [DllImport("coredll", EntryPoint = "GetWindow")]
        private static extern IntPtr GetWindow(IntPtr hWnd, int nType);
        [DllImport("coredll", EntryPoint = "GetPixel")]
        private static extern int GetPixel(IntPtr hdc, int nXPos, int nYPos);
        [DllImport("coredll", EntryPoint = "SetPixel")]
        private static extern void SetPixel(IntPtr hdc, int nXPos, int nYPos, int clr);
        [DllImport("coredll", EntryPoint = "GetDC")]
        private static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("coredll", EntryPoint = "ReleaseDC")]
        private static extern void ReleaseDC(IntPtr hWnd, IntPtr hDC);

        public InputPanelEx()
        {
        }

        public void Show(bool isNumeric)
        {
            if (!this.Enabled)
            {
                this.Enabled = true;
                // Lets pending messages run so the panel's window exists before it is looked up.
                Application.DoEvents();
            }

            IntPtr ptrK = FindWindow("SipWndClass", null);
            ptrK = GetWindow(ptrK, GW_CHILD);

            int old;
            int colorInt;
            int newClr;

            IntPtr hdc = GetDC(ptrK);

            old = GetPixel(hdc, X, Y);
            // Packs the window color as 0x00BBGGRR, so white (255,255,255) gives 0xFFFFFF.
            colorInt = SystemColors.Window.R | (SystemColors.Window.G << 8) | (SystemColors.Window.B << 16);
            SetPixel(hdc, X, Y, colorInt);
            // Reading the pixel back gives the window color as the device renders it. Restoring
            // the old value keeps the panel's drawing unchanged.
            newClr = GetPixel(hdc, X, Y);
            SetPixel(hdc, X, Y, old);

            // Clicks when numeric is wanted but the pixel already shows the window color, or when
            // standard is wanted but the pixel is black (0).
            if ((old == newClr && isNumeric == true) ||
                (old == 0 && isNumeric == false))
            {
                Message msg = new Message();
                msg = Message.Create(ptrK, WM_LBUTTONDOWN, new IntPtr(1), new IntPtr(0x490009));
                MessageWindow.SendMessage(ref msg);
                msg = Message.Create(ptrK, WM_LBUTTONUP, new IntPtr(0), new IntPtr(0x490009));
                MessageWindow.SendMessage(ref msg);
            }
            // Releases the device context on every path, whether or not a click was sent.
            ReleaseDC(ptrK, hdc);
        }


    }
}
