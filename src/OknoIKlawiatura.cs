using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PriceChecker
{

    /// <summary>
    /// Managed copy of the extended power status layout. Field order and types follow the native
    /// structure, so reordering or retyping fields would break any marshalling that relies on that
    /// layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public  class SYSTEM_POWER_STATUS_EX2
    {
        /// <summary>
        /// This table identifies the ac power adapter type. The field can have the following values:
        /// 0 = Battery Power Offline
        /// 1 = Battery Power Online
        /// 255 = Unknown Status - Unable to read the AC Line status.
        /// </summary>
        public byte ACLineStatus; // byte
        /// <summary>
        /// This member contains five separate sets of bit flags. Each set of bit flags describes a single aspect of the power state and one independent field. Include 

        ///Winbase.h to use the following constants.

        ///BatteryFlag = BATTERY_FLAG_HIGH |
        ///BATTERY_FLAG_LOW |
        ///BATTERY_FLAG_CRITICAL |
        ///BATTERY_FLAG_CHARGING |
        ///BATTERY_FLAG_NO_BATTERY |
        ///BATTERY_FLAG_UNKNOWN |
        ///0x40
        ///where

        ///0x40 – Backup battery is charging
        ///BATTERY_FLAG_HIGH = 1,
        ///BATTERY_FLAG_LOW = 2,
        ///BATTERY_FLAG_CRITICAL = 4,
        ///BATTERY_FLAG_CHARGING = 8,
        ///BATTERY_FLAG_NO_BATTERY = 128,
        ///BATTERY_FLAG_UNKNOWN = 255
        /// </summary>
        public byte BatteryFlag; //	byte
        /// <summary>
        /// Percent of full battery charge remaining. This member can have a value in the range 0 to 100. If a value of 255 is returned, the battery life percentage is 
        /// unknown.
        /// </summary>
        public byte BatteryLifePercent; //		byte
        /// <summary>
        /// Reserved
        /// </summary>
        public byte Reserved1; //	byte
        /// <summary>
        /// Number of seconds of battery life remaining, or 0xFFFFFFFF if remaining seconds are unknown
        /// </summary>
        public uint BatteryLifeTime; //	DWORD
        /// <summary>
        /// Number of seconds of battery life when at full charge, or 0xFFFFFFFF if full lifetime is unknown
        /// </summary>
        public uint BatteryFullLifeTime; //DWORD
        /// <summary>
        /// Reserved
        /// </summary>
        public byte Reserved2; //byte

        /// <summary>
        /// This table identifies the backup battery type. The field can have the following values:
        /// 0x01 – Single Alkaline (AA, AAA, D, and so on)
        /// 0x02 – Single NiCad
        /// 0x04 – Single NiMH
        /// 0x08 – Lithium
        /// 0xff – Unknown
        /// </summary>
        public byte BackupBatteryFlag; //	byte
        /// <summary>
        /// The remaining likelihood that the backup battery can maintain system state power. This member can have a value in the range 0 to 100. If a value of 255 is 
        /// returned, the battery life percentage is unknown.
        /// </summary>
        public byte BackupBatteryLifePercent; //	byte
        /// <summary>
        /// Reserved
        /// </summary>
        public byte Reserved3; //	byte
        /// <summary>
        /// Number of seconds of backup battery life remaining, or 0xFFFFFFFF if remaining seconds are unknown.
        /// </summary>
        public uint BackupBatteryLifeTime; //	DWORD
        /// <summary>
        /// Number of seconds of backup battery life when at full charge, or 0xFFFFFFFF if full lifetime is unknown.
        /// </summary>
        public uint BackupBatteryFullLifeTime; //	DWORD
        /// <summary>
        /// Voltage of the battery. The unit of measure is in mV. If the battery voltage is unknown, the value is SYSTEM_STATUS_UNKNOWN.
        /// </summary>
        public uint BatteryVoltage; //	DWORD
        /// <summary>
        /// 	Reading of the current drain on the battery at the instant the function was called. If the value is negative, the battery is charging. The unit of measure 
        /// is in mA (positive or negative). If the current drain on the battery is unknown, the value is SYSTEM_STATUS_UNKNOWN.
        /// </summary>
        public uint BatteryCurrent; //	DWORD
        /// <summary>
        /// Average current drain on the battery. This should be averaged over at least one second to return a reasonable value. If the value is negative, the 
        /// battery is charging. The unit of measure is in mA (positive or negative). If the current drain on the battery is unknown, the value is 
        /// SYSTEM_STATUS_UNKNOWN.
        /// </summary>
        public uint BatteryAverageCurrent; //	DWORD
        /// <summary>
        /// Length of the averaging interval used to calculate the value of the BatteryAverageCurrent member. The unit of measurement is in milliseconds. If time is 
        /// unknown, the value is SYSTEM_STATUS_UNKNOWN.
        /// </summary>
        public uint BatteryAverageInterval; //	DWORD
        /// <summary>
        /// Estimated capacity of the battery as a percentage of the BatteryFullLifeTime member. If the maximum capacity of the battery is unknown, the percentage 
        /// capacity is SYSTEM_STATUS_UNKNOWN.
        /// </summary>
        public uint BatterymAHourConsumed; //	DWORD
        /// <summary>
        /// 	Battery temperature in tenths of a degree centigrade. If the battery temperature is unknown, the value is SYSTEM_STATUS_UNKNOWN.
        /// </summary>
        public uint BatteryTemperature; //	DWORD
        /// <summary>
        /// Backup battery voltage. The unit of measure is in mV. If the backup battery voltage is unknown, the value is SYSTEM_STATUS_UNKNOWN.
        /// </summary>
        public uint BackupBatteryVoltage; //	DWORD
        /// <summary>
        /// Battery chemistry. The value can be one of the following:
        /// 0x01 – Alkaline
        /// 0x02 – Nickel Cadmium
        /// 0x03 – Nickel Metal Hydride
        /// 0x04 – Lithium-ion
        /// 0x05_ Zinc air
        /// 0x06 – Lithium Polymer
        /// 0xff – Unknown chemistry
        /// </summary>
        public byte BatteryChemistry; //	byte
    }

    /// <summary>
    /// The SYSTEM_POWER_STATUS_EX structure defines the current system power state.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public  class SYSTEM_POWER_STATUS_EX
    {
        /// <summary>
        /// This table identifies the ac power adapter type. The field can have the following values:
        /// 0 = Battery Power Offline
        /// 1 = Battery Power Online
        /// 255 = Unknown Status - Unable to read the AC Line status.
        /// </summary>
        public byte ACLineStatus; // byte
        /// <summary>
        /// This member contains five separate sets of bit flags. Each set of bit flags describes a single aspect of the power state and one independent field. Include
        /// Winbase.h to use the following constants.
        /// 
        /// BatteryFlag = BATTERY_FLAG_HIGH |
        /// BATTERY_FLAG_LOW |
        /// BATTERY_FLAG_CRITICAL |
        /// BATTERY_FLAG_CHARGING |
        /// BATTERY_FLAG_NO_BATTERY |
        /// BATTERY_FLAG_UNKNOWN |
        /// 0x40
        /// where
        /// 
        /// 0x40 – Backup battery is charging
        /// BATTERY_FLAG_HIGH = 1,
        /// BATTERY_FLAG_LOW = 2,
        /// BATTERY_FLAG_CRITICAL = 4,
        /// BATTERY_FLAG_CHARGING = 8,
        /// BATTERY_FLAG_NO_BATTERY = 128,
        /// BATTERY_FLAG_UNKNOWN = 255
        /// </summary>
        public byte BatteryFlag; //	byte
        /// <summary>
        /// Percent of full battery charge remaining. This member can have a value in the range 0 to 100. If a value of 255 is returned, the battery life percentage is
        /// unknown.
        /// </summary>
        public byte BatteryLifePercent; //		byte
        /// <summary>
        /// Reserved
        /// </summary>
        public byte Reserved1; //	byte
        /// <summary>
        /// Number of seconds of battery life remaining, or 0xFFFFFFFF if remaining seconds are unknown
        /// </summary>
        public uint BatteryLifeTime; //	DWORD
        /// <summary>
        /// Number of seconds of battery life when at full charge, or 0xFFFFFFFF if full lifetime is unknown
        /// </summary>
        public uint BatteryFullLifeTime; //DWORD
        /// <summary>
        /// Reserved
        /// </summary>
        public byte Reserved2; //byte

        /// <summary>
        /// This table identifies the backup battery type. The field can have the following values:
        /// 0x01 – Single Alkaline (AA, AAA, D, and so on)
        /// 0x02 – Single NiCad
        /// 0x04 – Single NiMH
        /// 0x08 – Lithium
        /// 0xff – Unknown
        /// </summary>
        public byte BackupBatteryFlag; //	byte
        /// <summary>
        /// The remaining likelihood that the backup battery can maintain system state power. This member can have a value in the range 0 to 100. If a value of 255 is
        /// returned, the battery life percentage is unknown.
        /// </summary>
        public byte BackupBatteryLifePercent; //	byte
        /// <summary>
        /// Reserved
        /// </summary>
        public byte Reserved3; //	byte
        /// <summary>
        /// Number of seconds of backup battery life remaining, or 0xFFFFFFFF if remaining seconds are unknown.
        /// </summary>
        public uint BackupBatteryLifeTime; //	DWORD
        /// <summary>
        /// Number of seconds of backup battery life when at full charge, or 0xFFFFFFFF if full lifetime is unknown.
        /// </summary>
        public uint BackupBatteryFullLifeTime; //	DWORD

    }


    internal static class okno
    {
        [DllImport("aygshell.dll", EntryPoint = "SHFullScreen", SetLastError = true)]
        static extern bool SHFullScreen(IntPtr hwnd, int state);

        public static void Full(Form f)
        {
            // The comparison is case-insensitive; any other value of Program.OperatingSystem takes
            // the plain borderless path without SHFullScreen.
            if (Program.OperatingSystem.ToUpper() == "POCKETPC")
            {
                f.AutoScroll = false;
                f.Menu = null;
                f.ControlBox = false;
                f.FormBorderStyle = FormBorderStyle.None;
                f.WindowState = FormWindowState.Maximized;
                // An empty title, together with no menu and no control box, leaves nothing to draw
                // in the caption area on the full-screen form.
                f.Text = String.Empty;
                f.TopMost = true;
                // The flags are passed to SHFullScreen as a combined bit mask on the form's window
                // handle. Reading f.Handle here creates the native window if it does not exist
                // yet, so the form properties above are set first.
                SHFullScreen(f.Handle, 0x0002 | 0x0020);
                f.BringToFront();
            }
            else
            {
                f.FormBorderStyle = FormBorderStyle.None;
                // Outside Pocket PC the form keeps its designed size instead of being maximized.
                f.WindowState = FormWindowState.Normal;
                f.TopMost = true;
                f.BringToFront();
            }


        }

        /// <summary>
        /// Scales controls by the ratio of the actual screen width to a 240-pixel design width,
        /// e.g. a 320-wide screen gives 320/240 = 1.333, so a 90-pixel button becomes 120. Does
        /// nothing unless Program.MC3000 is set.
        /// </summary>
        public static void CheckMC3000(Form f)
        {
            if (!Program.MC3000)
                return;

            float wspX = Screen.PrimaryScreen.Bounds.Width / 240f;

            // The form width is set to a fixed 320 rather than scaled by the ratio, so the form
            // and its controls only agree when the screen really is 320 wide.
            f.Width = 320;
            // Only direct children are visited here; nested controls are reached through the
            // recursion for Panel, TabControl and TabPage.
            foreach (Control c in f.Controls)
            {
                MC3000Control(c, wspX);
            }
        }

        /// <summary>
        /// Same scaling as the Form overload, applied to a UserControl.
        /// </summary>
        public static void CheckMC3000(UserControl f)
        {
            if (!Program.MC3000)
                return;

            float wspX = Screen.PrimaryScreen.Bounds.Width / 240f;

            f.Width = 320;
            foreach (Control c in f.Controls)
            {
                MC3000Control(c, wspX);
            }
        }

        /// <summary>
        /// Matches the exact runtime type, so subclasses of these controls (including custom or
        /// derived buttons and labels) are not scaled. Types not listed are left untouched, and
        /// their children are not visited.
        /// </summary>
        private static void MC3000Control(Control c, float wspX)
        {
            if (c.GetType() == typeof(System.Windows.Forms.Button))
            {
                // Both width and X position are truncated to int after scaling, so rounding can
                // leave a gap or overlap of a pixel between neighbouring controls.
                c.Width = (int)(c.Width * wspX);
                // Only the horizontal axis is scaled; Top and Height keep their designed values.
                c.Left = (int)(c.Location.X * wspX);
            }
            else if (c.GetType() == typeof(System.Windows.Forms.Panel))
            {
                c.Width = (int)(c.Width * wspX);
                c.Left = (int)(c.Location.X * wspX);
                // Child positions are relative to the panel, so scaling them by the same ratio
                // keeps them inside the widened panel.
                foreach (Control c2 in c.Controls)
                {
                    MC3000Control(c2, wspX);
                }
            }
            else if (c.GetType() == typeof(System.Windows.Forms.Label))
            {
                c.Width = (int)(c.Width * wspX);
                c.Left = (int)(c.Location.X * wspX);
            }
            else if (c.GetType() == typeof(System.Windows.Forms.TextBox))
            {
                c.Width = (int)(c.Width * wspX);
                c.Left = (int)(c.Location.X * wspX);
            }
            else if (c.GetType() == typeof(System.Windows.Forms.TabControl))
            {
                c.Width = (int)(c.Width * wspX);
                c.Left = (int)(c.Location.X * wspX);
                foreach (Control c2 in c.Controls)
                {
                    MC3000Control(c2, wspX);
                }
            }
            else if (c.GetType() == typeof(System.Windows.Forms.TabPage))
            {
                c.Width = (int)(c.Width * wspX);
                c.Left = (int)(c.Location.X * wspX);
                foreach (Control c2 in c.Controls)
                {
                    MC3000Control(c2, wspX);
                }
            }
            else if (c.GetType() == typeof(System.Windows.Forms.PictureBox))
            {
                // PictureBox, CheckBox and ProgressBar are only moved, not widened, so their size
                // stays as designed.
                c.Left = (int)(c.Location.X * wspX);
            }
            else if (c.GetType() == typeof(System.Windows.Forms.NumericUpDown))
            {
                c.Width = (int)(c.Width * wspX);
                c.Left = (int)(c.Location.X * wspX);
            }
            else if (c.GetType() == typeof(System.Windows.Forms.CheckBox))
            {
                c.Left = (int)(c.Location.X * wspX);
            }
            else if (c.GetType() == typeof(System.Windows.Forms.LinkLabel))
            {
                c.Width = (int)(c.Width * wspX);
                c.Left = (int)(c.Location.X * wspX);
            }
            else if (c.GetType() == typeof(System.Windows.Forms.ListView))
            {
                c.Width = (int)(c.Width * wspX);
                c.Left = (int)(c.Location.X * wspX);
            }
            else if (c.GetType() == typeof(System.Windows.Forms.ComboBox))
            {
                c.Width = (int)(c.Width * wspX);
                c.Left = (int)(c.Location.X * wspX);
            }
            else if (c.GetType() == typeof(System.Windows.Forms.ListBox))
            {
                c.Width = (int)(c.Width * wspX);
                c.Left = (int)(c.Location.X * wspX);
            }
            else if (c.GetType() == typeof(System.Windows.Forms.ProgressBar))
            {
                c.Left = (int)(c.Location.X * wspX);
            }
        }


        /// <summary>
        /// Cursor.Current is set before the cursor is shown so that the wait cursor is what
        /// appears.
        /// </summary>
        public static void CursorShow()
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
        }

        public static void CursorHide()
        {
            // Resets to the default cursor before hiding it, so a later Show does not bring back
            // the wait cursor.
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }
    }

    public static class Barcode
    {
        /// <summary> 
        /// Function to generate a barcode checksum number 
        /// </summary> 
        /// <param name="EAN"></param> 
        /// <returns></returns> 
        public static string CreateChecksum(string EAN)
        {
            int weightedTotal = 0;
            // Walks the digits right to left, but the weight depends on the index from the left:
            // even index weighs 1, odd index weighs 3. This matches the EAN-13 rule only when the
            // input is 12 digits long; for other lengths the weights would not line up with the
            // rightmost-digit rule.
            for (int i = EAN.Length - 1; i >= 0; i--)
            {
                if (i % 2 == 0)
                {
                    // int.Parse throws on any non-digit character, so the input must contain
                    // digits only; an empty string gives a total of 0 and a check digit of "0".
                    weightedTotal += int.Parse(EAN.Substring(i, 1));
                }
                else
                {
                    weightedTotal += 3 * int.Parse(EAN.Substring(i, 1));
                }
            }
            // Example for 400638133393: 4+0+3+1+3+9 = 20 plus 3*(0+6+8+3+3+3) = 69, total 89; 10 -
            // 9 = 1, so the check digit is "1".
            int checkDigit = 10 - weightedTotal % 10;
            // Needed when the total is a multiple of 10: 10 - 0 gives 10, and this maps it back to
            // the single digit 0.
            checkDigit = checkDigit % 10;

            return checkDigit.ToString();
        }
    }

    public static class MultiLineButton
    { //first we need to import the windows assemblies

        [DllImport("coredll", EntryPoint = "GetWindowLong")]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("coredll", EntryPoint = "SetWindowLong")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        //then we need to declare some constants and variables that we are going to use
        private const int BS_MULTILINE = 0x00002000;
        /// <summary>
        /// -0x10 is -16, the index of the window style value for GetWindowLong and SetWindowLong.
        /// </summary>
        private const int GWL_STYLE = -0x00000010;
        private const int BS_CENTER = 0x0300;
        private const int BS_VCENTER = 0x0C00;
        private const int BS_TOP = 0x0400;

        //now we create a static method that we will call later
        public static void MakeButtonMultiline(Button b)  //pass the button you want to modify here
        {
            // Reading b.Handle forces creation of the native control, so the style can be changed
            // even before the button is shown.
            IntPtr buttonHandle = b.Handle;
            int oldStyle = GetWindowLong(buttonHandle, GWL_STYLE);
            // OR-ing into the old style keeps every existing style bit and only adds multi-line
            // wrapping.
            SetWindowLong(buttonHandle, GWL_STYLE, oldStyle | BS_MULTILINE);
        }

        /// <summary>
        /// Applies the button multi-line style bit to a label's window; the effect depends on how
        /// the label's native window reads that bit.
        /// </summary>
        public static void MakeLabelMultiline(Label b)
        {
            IntPtr buttonHandle = b.Handle;
            int oldStyle = GetWindowLong(buttonHandle, GWL_STYLE);
            SetWindowLong(buttonHandle, GWL_STYLE, oldStyle | BS_MULTILINE);
        }
        /// <summary>
        /// Like MakeButtonMultiline, but also adds BS_TOP so that wrapped text is placed at the top
        /// of the button instead of in its centre.
        /// </summary>
        public static void MakeButtonMultiline2(Button b)  //pass the button you want to modify here
        {
            {
                IntPtr buttonHandle = b.Handle;
                int oldStyle = GetWindowLong(buttonHandle, GWL_STYLE);
                SetWindowLong(buttonHandle, GWL_STYLE, oldStyle | BS_TOP | BS_MULTILINE);
            }
        }

    }
}
