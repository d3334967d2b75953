/*
 * Handles the clicks of the configuration form on a handheld collector: it edits the shared lookup
 * lists, the licence and the edit and delete PINs, manages user accounts, sets the connection
 * mode, cleans memory, updates itself, and pairs and sets up a Bluetooth label printer. The four
 * lookup lists (label kinds, loss reasons, base suppliers, markdown reasons) work the same way:
 * the handler changes the DataTable held on Program, then rewrites the whole table with its schema
 * to its text file under Program.ApplicationPath, so the file matches the table after each click.
 * The user handlers instead change users through classUser and then reload users.txt into
 * listBoxUsers. The Bluetooth handlers share the m_Bluetooth field, which only the search and
 * delete handlers create and enable; selection and pairing do nothing while it is still null, so a
 * search has to come first. The printer handlers send command text through Common, using the port,
 * printer name and baud rate chosen on the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Symbol.WPAN.Bluetooth;
using System.IO;

namespace PriceChecker.Okna
{
    public partial class Konfiguracja : Form
    {
        /// <summary>
        /// Adds a label kind typed into an input box. Cancel or empty text leaves the list
        /// untouched. A name equal to an existing "nazwa" value (exact string equality) is refused
        /// with a message, so the table never gets an exact duplicate from here. The file is
        /// rewritten only after the row is added.
        /// </summary>
        private void buttonDodajRodzaj_Click(object sender, EventArgs e)
        {
            PriviLor.Okna.InputBox dlg = new PriviLor.Okna.InputBox("Wpisz rodzaj etykiety", "", false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.textBox1.Text == "")
                    return;
                string s;
                s = dlg.textBox1.Text;
                for (int i = 0; i < Program.ListaRodzajeEtykiet.Rows.Count; i++)
                {
                    DataRow dtr = Program.ListaRodzajeEtykiet.Rows[i];
                    if (dtr["nazwa"].ToString() == s)
                    {
                        MessageBoxEx msg = new MessageBoxEx();
                        msg.Show("Istnieje juz taki rodzaj etykiety");
                        return;
                    }
                }
                // Row values are matched to columns by position, so the single value goes into the
                // table's first column.
                Program.ListaRodzajeEtykiet.Rows.Add(new object[] { s });
                // WriteSchema stores the column definitions along with the rows, so the file can
                // be read back into a table with the same columns.
                Program.ListaRodzajeEtykiet.WriteXml(Program.ApplicationPath + @"\rodzajeetykiet.txt", XmlWriteMode.WriteSchema);
            }
        }

        /// <summary>
        /// Removes the first row whose name equals the selected list value, and break stops after
        /// that one match. With nothing selected it returns before any write. A selection with no
        /// matching row still rewrites the unchanged file.
        /// </summary>
        private void buttonUsunRodzaj_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem == null)
                return;
            for (int i = 0; i < Program.ListaRodzajeEtykiet.Rows.Count; i++)
            {
                DataRow dtr = Program.ListaRodzajeEtykiet.Rows[i];
                if (dtr["nazwa"].ToString() == listBox1.SelectedValue.ToString())
                {
                    Program.ListaRodzajeEtykiet.Rows.Remove(dtr);
                    break;
                }
            }
            Program.ListaRodzajeEtykiet.WriteXml(Program.ApplicationPath + @"\rodzajeetykiet.txt", XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Works as a two-step toggle: the first click enables textBox2 and relabels the button
        /// "Zapisz", and the second click disables it and saves. If the device serial number label
        /// is empty, the program is switched to demo mode and nothing becomes editable.
        /// </summary>
        private void buttonEditLic_Click(object sender, EventArgs e)
        {
            if (labelSN.Text == "")
            {
                Program.Demo = true;
                MessageBoxEx msg = new MessageBoxEx();
                msg.Show("Nie udało się odczytać numeru seryjnego urządzenia!.");
                return;
            }
            textBox2.Enabled = !textBox2.Enabled;
            if (textBox2.Enabled)
            {
                textBox2.Focus();
                buttonEditLic.Text = "Zapisz";
            }
            else
            {
                // The licence code comes from textBox1 and the licensee from textBox2. Both are
                // saved before the check, so CheckDemo runs on the stored values.
                Parametry.KodLicencji = textBox1.Text;
                Parametry.Licencjobiorca = textBox2.Text;
                Parametry.SaveParameters();

                // CheckDemo takes the serial number, licensee and code. Its result sets both
                // Program.Demo and the visibility of the demo label.
                Program.Demo = new Common().CheckDemo(Program.SerialNumber, Parametry.Licencjobiorca, Parametry.KodLicencji);
                labelDemo.Visible = Program.Demo;

                buttonEditLic.Text = "Edycja";

                // Any existing licence file named after the serial number is removed first.
                // Failures, such as the file not existing, are ignored.
                try
                {
                    File.Delete(Program.ApplicationPath + "\\" + Program.SerialNumber);
                }
                catch { }

                StreamWriter writer = null;
                try
                {
                    // The file holds three CRLF-separated lines in this order: serial number,
                    // licence code, licensee. Write errors are swallowed, so a failed write shows
                    // no message.
                    writer = new StreamWriter(Program.ApplicationPath + "\\" + Program.SerialNumber, false, Encoding.UTF8);
                    writer.Write(Program.SerialNumber + "\r\n" + Parametry.KodLicencji + "\r\n" + Parametry.Licencjobiorca);
                    writer.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Follows the same add pattern as label kinds, for loss reasons kept in ListaPowodStrat
        /// and saved to powodystrat.txt.
        /// </summary>
        private void buttonDodajPowod_Click(object sender, EventArgs e)
        {
            PriviLor.Okna.InputBox dlg = new PriviLor.Okna.InputBox("Wpisz powód straty", "", false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.textBox1.Text == "")
                    return;
                string s;
                s = dlg.textBox1.Text;
                for (int i = 0; i < Program.ListaPowodStrat.Rows.Count; i++)
                {
                    DataRow dtr = Program.ListaPowodStrat.Rows[i];
                    if (dtr["nazwa"].ToString() == s)
                    {
                        MessageBoxEx msg = new MessageBoxEx();
                        msg.Show("Istnieje juz taki powód");
                        return;
                    }
                }
                Program.ListaPowodStrat.Rows.Add(new object[] { s });
                Program.ListaPowodStrat.WriteXml(Program.ApplicationPath + @"\powodystrat.txt", XmlWriteMode.WriteSchema);
            }
        }

        /// <summary>
        /// Removes the selected loss reason (first match only), then rewrites powodystrat.txt.
        /// </summary>
        private void buttonUsunPowod_Click(object sender, EventArgs e)
        {
            if (listBox2.SelectedItem == null)
                return;
            for (int i = 0; i < Program.ListaPowodStrat.Rows.Count; i++)
            {
                DataRow dtr = Program.ListaPowodStrat.Rows[i];
                if (dtr["nazwa"].ToString() == listBox2.SelectedValue.ToString())
                {
                    Program.ListaPowodStrat.Rows.Remove(dtr);
                    break;
                }
            }
            Program.ListaPowodStrat.WriteXml(Program.ApplicationPath + @"\powodystrat.txt", XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Changes the PIN that guards editing of sent documents. When a PIN is already set, the
        /// old one must be typed exactly; cancel, empty input or a mismatch ends the method with no
        /// change. When no PIN is set, the new one is asked for directly.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (Parametry.PinEdycji != "")
            {

                PriviLor.Okna.InputBox dlg = new PriviLor.Okna.InputBox("Podaj stare hasło do edycji dokumentów wysłanych.", "", true);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.textBox1.Text == "")
                        return;
                    if (dlg.textBox1.Text != Parametry.PinEdycji)
                    {
                        MessageBoxEx msg = new MessageBoxEx();
                        msg.Show("Nieprawidłowe hasło !");
                        return;
                    }
                }
                else
                    return;
            }

            PriviLor.Okna.InputBox dlg2 = new PriviLor.Okna.InputBox("Podaj nowe hasło do edycji dokumentów wysłanych.", "", true);
            // Whatever the dialog holds on OK is stored, including empty text. An empty PIN makes
            // the next change skip the old-PIN prompt.
            if (dlg2.ShowDialog() == DialogResult.OK)
                Parametry.PinEdycji = dlg2.textBox1.Text;
        }

        /// <summary>
        /// Same two-step change as button3_Click, for the PIN that guards document deletion
        /// (Parametry.PinUsuwania).
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (Parametry.PinUsuwania != "")
            {

                PriviLor.Okna.InputBox dlg = new PriviLor.Okna.InputBox("Podaj stare hasło do usuwania dokumentów.", "", true);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.textBox1.Text == "")
                        return;
                    if (dlg.textBox1.Text != Parametry.PinUsuwania)
                    {
                        MessageBoxEx msg = new MessageBoxEx();
                        msg.Show("Nieprawidłowe hasło !");
                        return;
                    }
                }
                else
                    return;
            }

            PriviLor.Okna.InputBox dlg2 = new PriviLor.Okna.InputBox("Podaj nowe hasło do usuwania dokumentów.", "", true);
            if (dlg2.ShowDialog() == DialogResult.OK)
                Parametry.PinUsuwania = dlg2.textBox1.Text;
        }

        /// <summary>
        /// Deletes all documents through Common only after an explicit Yes; any other answer
        /// returns.
        /// </summary>
        private void buttonDeleteAll_Click(object sender, EventArgs e)
        {
            MessageBoxEx msg = new MessageBoxEx();
            if (msg.Show("Czy na pewno usunąć wszystkie dokumenty?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            new Common().UsunDokumentyWszystkie();
        }

        private void buttonChangeUserPin_Click(object sender, EventArgs e)
        {
            // Users of type 0 may change only their own PIN, while other types may edit any
            // selected user.
            if (Program.Uzytkownik.Typ == 0)
            {
                if (listBoxUsers.SelectedValue.ToString() != Program.Uzytkownik.Nazwa)
                {
                    MessageBoxEx msg = new MessageBoxEx();
                    msg.Show("Nie można zmienić PIN użytkownika innego niż aktualnie zalogowany");
                    return;
                }
            }

            AddUser newuser = new AddUser();
            newuser.Edycja = true;
            // The edit dialog is filled from the user found by the selected name, with
            // radioButton1 standing for type 0 and radioButton2 for type 1.
            classUser user = new classUser();
            user.ZNajdzPoNazwie(listBoxUsers.SelectedValue.ToString());
            newuser.textBox_nazwa.Text = user.Nazwa;
            newuser.radioButton1.Checked = user.Typ == 0;
            newuser.radioButton2.Checked = user.Typ == 1;
            if (newuser.ShowDialog() == DialogResult.OK)
            {
                // The PIN is changed for the name in the dialog's name box, which was filled with
                // the selected user's name.
                new classUser().ChangePin(newuser.textBox_nazwa.Text, newuser.textBox_PIN.Text);
            }
            // The list is rebound from users.txt whether or not the dialog was accepted, so it
            // shows what the file holds after the change.
            DataTable dtusers = new DataTable();
            dtusers.ReadXml(Program.ApplicationPath + @"\users.txt");
            listBoxUsers.DataSource = dtusers;
            listBoxUsers.DisplayMember = "nazwa";
            listBoxUsers.ValueMember = "nazwa";
        }

        /// <summary>
        /// Refuses to delete the logged-in user, comparing by name. Any other selected user is
        /// deleted through classUser, then the list is reloaded from users.txt.
        /// </summary>
        private void buttonDeleteUser_Click(object sender, EventArgs e)
        {
            if (Program.Uzytkownik.Nazwa == listBoxUsers.SelectedValue.ToString())
            {
                MessageBoxEx msg = new MessageBoxEx();
                msg.Show("Nie można usunąć użytkownika aktualnie zalogowanego");
                return;
            }

            new classUser().DeleteUser(listBoxUsers.SelectedValue.ToString());
            DataTable dtusers = new DataTable();
            dtusers.ReadXml(Program.ApplicationPath + @"\users.txt");
            listBoxUsers.DataSource = dtusers;
            listBoxUsers.DisplayMember = "nazwa";
            listBoxUsers.ValueMember = "nazwa";
        }

        /// <summary>
        /// Opens the user dialog with type 0 preselected. On OK, the user is added with type 0 when
        /// radioButton1 is checked, otherwise type 1. The list is reloaded either way.
        /// </summary>
        private void buttonAddUser_Click(object sender, EventArgs e)
        {

            AddUser newuser = new AddUser();
            newuser.radioButton1.Checked = true;
            if (newuser.ShowDialog() == DialogResult.OK)
            {
                new classUser().AddUser(newuser.textBox_nazwa.Text, newuser.textBox_PIN.Text, (newuser.radioButton1.Checked ? 0 : 1));
            }
            DataTable dtusers = new DataTable();
            dtusers.ReadXml(Program.ApplicationPath + @"\users.txt");
            listBoxUsers.DataSource = dtusers;
            listBoxUsers.DisplayMember = "nazwa";
            listBoxUsers.ValueMember = "nazwa";
        }

        /// <summary>
        /// Adds the start of a supplier name that marks the base. Input shorter than three
        /// characters is refused. The duplicate check compares the text as typed, and the row is
        /// stored upper-cased, so "abc" is kept as "ABC".
        /// </summary>
        private void buttonDodajDostawce_Click(object sender, EventArgs e)
        {
            PriviLor.Okna.InputBox dlg = new PriviLor.Okna.InputBox("Wpisz nazwę dostawcy oznaczającego \"bazę\"", "", false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.textBox1.Text == "")
                    return;
                string s;
                s = dlg.textBox1.Text;
                if (s.Length < 3)
                {
                    MessageBoxEx msg = new MessageBoxEx();
                    msg.Show("Wprowadź 3 lub więcej znaków oznaczających początek nazwy dostawcy");
                    return;
                }
                for (int i = 0; i < Program.ListaDostawcowBaza.Rows.Count; i++)
                {
                    DataRow dtr = Program.ListaDostawcowBaza.Rows[i];
                    if (dtr["nazwa"].ToString() == s)
                    {
                        MessageBoxEx msg = new MessageBoxEx();
                        msg.Show("Istnieje juz taki dostawca");
                        return;
                    }
                }
                Program.ListaDostawcowBaza.Rows.Add(new object[] { s.ToUpper() });
                Program.ListaDostawcowBaza.WriteXml(Program.ApplicationPath + @"\dostawcybaza.txt", XmlWriteMode.WriteSchema);
            }
        }

        /// <summary>
        /// Removes the selected base supplier (first match only) and rewrites dostawcybaza.txt.
        /// </summary>
        private void buttonUsunDostawce_Click(object sender, EventArgs e)
        {
            if (listBox3.SelectedItem == null)
                return;
            for (int i = 0; i < Program.ListaDostawcowBaza.Rows.Count; i++)
            {
                DataRow dtr = Program.ListaDostawcowBaza.Rows[i];
                if (dtr["nazwa"].ToString() == listBox3.SelectedValue.ToString())
                {
                    Program.ListaDostawcowBaza.Rows.Remove(dtr);
                    break;
                }
            }
            Program.ListaDostawcowBaza.WriteXml(Program.ApplicationPath + @"\dostawcybaza.txt", XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Turns ActiveSync off, stops any running cerdisp.exe, then starts it again with the "-c"
        /// argument. Any failure here, including a failed start, is swallowed without a message.
        /// </summary>
        private void buttonRDP_Click(object sender, EventArgs e)
        {
            try
            {
                okno.CursorShow();
                // The wait cursor is shown only while the mode switch runs.
                new Common().UstawActiveSync(false);
                okno.CursorHide();
                try
                {
                    // Stopping the process is best-effort: if it is not running or the kill fails,
                    // the new start still goes ahead.
                    Zalvolia.Process.ProcessCE.FindAndKill(Program.ApplicationPath + "\\cerdisp.exe");
                }
                catch { }

                System.Diagnostics.Process ps = new System.Diagnostics.Process();
                ps.StartInfo.FileName = Program.ApplicationPath + "\\cerdisp.exe";
                ps.StartInfo.Arguments = "-c";
                ps.Start();
            }
            catch { }
        }

        /// <summary>
        /// This handler and the next run the mode switch under a wait cursor, then confirm the new
        /// mode with a message; they report no failure.
        /// </summary>
        private void buttonUstawActiveSync_Click(object sender, EventArgs e)
        {
            okno.CursorShow();
            new Common().UstawActiveSync(true);
            okno.CursorHide();
            MessageBoxEx msg = new MessageBoxEx();
            msg.Show("Kolektor ustawiono w tryb ACTIVESYNC");
        }

        private void buttonUstawPendrive_Click(object sender, EventArgs e)
        {
            okno.CursorShow();
            new Common().UstawMassStorage(true);
            okno.CursorHide();
            MessageBoxEx msg = new MessageBoxEx();
            msg.Show("Kolektor ustawiono w tryb PENDRIVE");
        }

        /// <summary>
        /// Checks the power status first and lets the user cancel. It then unpacks cleaner.zip into
        /// \Temp if the archive is present, and offers to run the shortcut found there.
        /// </summary>
        private void buttonCleaner_Click(object sender, EventArgs e)
        {
            SYSTEM_POWER_STATUS_EX sp = new SYSTEM_POWER_STATUS_EX();
            SYSTEM_POWER_STATUS_EX2 sp2 = new SYSTEM_POWER_STATUS_EX2();
            GetSystemPowerStatusEx(sp, false);
            GetSystemPowerStatusEx2(sp2, (uint)System.Runtime.InteropServices.Marshal.SizeOf(sp2), false);
            // Only when the battery flag equals 8 and the AC line status is not 1 does the warning
            // appear; any other combination goes straight on.
            if (sp.BatteryFlag == 8 && sp.ACLineStatus != 1)
            {
                MessageBoxEx msg = new MessageBoxEx();
                if (msg.Show("Przed rozpoczęciem tej operacji należy podłączyć kolektor do ładowania.\nCzy kontynuować operację czyszczenia pamieci?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;
            }
            okno.CursorShow();
            // A missing archive is not an error: extraction is skipped and the shortcut check
            // still runs, so files already in \Temp can still be used.
            if (System.IO.File.Exists(Program.ApplicationPath + @"\cleaner.zip"))
            {
                try
                {
                    Ionic.Zip.ZipFile zf = Ionic.Zip.ZipFile.Read(Program.ApplicationPath + @"\cleaner.zip");
                    // Folder structure inside the archive is kept, so the shortcut is looked for
                    // under \Temp\OSUpdate. Existing files are overwritten without asking.
                    zf.FlattenFoldersOnExtract = false;
                    zf.ExtractAll(@"\Temp", Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                    zf.Dispose();
                }
                catch (System.Exception exc1)
                {
                    // An extraction error hides the cursor, shows the exception message and stops
                    // before the shortcut step.
                    okno.CursorHide();
                    MessageBoxEx msg = new MessageBoxEx();
                    msg.Show(exc1.Message);
                    return;
                }
            }
            okno.CursorHide();
            if (System.IO.File.Exists(@"\Temp\OSUpdate\2100c60Aen_TEMP.lnk"))
            {
                MessageBoxEx msg = new MessageBoxEx();
                if (msg.Show("Czy wykonać formatowanie dysku \"Platform\"?", "Komunikat", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // The application exits right after starting the shortcut.
                    System.Diagnostics.Process.Start(@"\Temp\OSUpdate\2100c60Aen_TEMP.lnk", "");
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Starts a self-update from PriceChecker.cab. The transmission mode comes from the
        /// parameters, or from a chooser dialog when the parameter is set to ask. ActiveSync is
        /// refused with a hint to choose pendrive, and any mode other than ActiveSync or Pendrive
        /// does nothing.
        /// </summary>
        private void linkLabelAktualizacja_Click(object sender, EventArgs e)
        {
            enumTrybTransmisji TrybTransmisji = Parametry.TrybTransmisji;
            if (TrybTransmisji == enumTrybTransmisji.Pytaj)
            {
                WybierzTryb okno = new WybierzTryb(); ;
                okno.ShowDialog();
                TrybTransmisji = okno.tryb;
            }

            if (TrybTransmisji == enumTrybTransmisji.ActiveSync)
            {
                MessageBoxEx msg = new MessageBoxEx();
                msg.Show("W celu aktualizacji kolektora podłączonego do komputera \"bazowego\" należy wybrać tryb transmisji \"PENDRIVE\"");
                return;
            }

            string o = Program.ApplicationPath + @"\PriceChecker.cab";
            if (TrybTransmisji == enumTrybTransmisji.Pendrive)
            {
                // After the pendrive transfer dialog (with KasujPliki set) closes, a wait cursor
                // is shown. Pending messages are pumped so the cursor appears, then the thread
                // sleeps for three seconds.
                new TransmisjaPendrive(o, true) { KasujPliki = true }.ShowDialog();
                okno.CursorShow();
                Application.DoEvents();
                System.Threading.Thread.Sleep(3000);
                // Installation starts only if the cab file exists. wceload gets /noaskdest and the
                // quoted path, and the application exits even if starting the installer throws.
                if (System.IO.File.Exists(o))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(@"\windows\wceload.exe", "/noaskdest \"" + o + "\"");
                    }
                    catch { }
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Fills a combo box with serial port names in numeric order. Each name has "COM" removed
        /// and the rest is parsed as an index into a 256-slot array. For example, COM10, COM2 and
        /// COM5 are listed as COM2, COM5, COM10, and a repeated number keeps one entry.
        /// </summary>
        public void GetComPorts2ComboBox(ComboBox cmb_port)
        {
            String[] serialcoms = System.IO.Ports.SerialPort.GetPortNames();
            cmb_port.Items.Clear();
            String[] serCOMs = new String[256];
            try
            {
                for (int i = 0; i < serialcoms.Length; i++)
                {
                    // A name that does not parse, or a number outside 0 to 255, throws in this
                    // first loop. The catch then skips the second loop and leaves the combo box
                    // empty.
                    int n = Int32.Parse(serialcoms[i].Replace("COM", ""));
                    serCOMs[n] = serialcoms[i];
                }
                for (int i = 0; i < serCOMs.Length; i++)
                {
                    if (serCOMs[i] != null) cmb_port.Items.Add(serCOMs[i]);
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates and enables the Bluetooth object if needed, refreshes its COM ports, and lists
        /// the names of remote devices whose major and minor class values equal 1536 and 12160. It
        /// then selects the bt_comboBox1 entry equal to the saved printer port, if one matches.
        /// </summary>
        private void linkLabelBTSearch_Click(object sender, EventArgs e)
        {
            okno.CursorShow();
            if (m_Bluetooth == null)
            {
                m_Bluetooth = new Bluetooth();
            }

            // Enable is tried once; the second IsEnabled check catches a radio that still did not
            // start.
            if (m_Bluetooth.IsEnabled == false)
            {
                m_Bluetooth.Enable();
            }

            if (m_Bluetooth.IsEnabled == false)
            {
                okno.CursorHide();
                MessageBox.Show("Błąd przy próbie uruchomienia modułu Bluetooth");
                return;
            }

            m_Bluetooth.RefreshAvailableComPorts();

            listBoxBTDevices.Items.Clear();

            for (int i = 0; i < m_Bluetooth.RemoteDevices.Length; ++i)
            {
                RemoteDevice device = m_Bluetooth.RemoteDevices[i];
                if ((int)device.ClassOfDevice.MajorClass == 1536)
                {
                    if ((int)device.ClassOfDevice.MinorClass == 12160)
                    {
                        listBoxBTDevices.Items.Add(device.Name);
                    }
                }
            }
            try
            {
                // Selecting the first item throws when listBox1 is empty, and the exception is
                // ignored.
                listBox1.SelectedItem = listBox1.Items[0];
            }
            catch { }

            for (int i = 0; i < bt_comboBox1.Items.Count; i++)
            {
                if (bt_comboBox1.Items[i].ToString() == Parametry.BTPrinterPort)
                {
                    bt_comboBox1.SelectedIndex = i;
                    break;
                }
            }
            okno.CursorHide();
        }

        /// <summary>
        /// Hides both the pair and delete links when the device list is empty. Otherwise, on each
        /// remote device the pair link is shown. The delete link is also shown when that device's
        /// name equals the selected text and a printer name is already displayed.
        /// </summary>
        private void listBoxBTDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxBTDevices.Items.Count == 0)
            {
                linkLabelBTPair.Visible = linkLabelBTDelete.Visible = false;
                return;
            }
            if (m_Bluetooth == null)
                return;

            for (int i = 0; i < m_Bluetooth.RemoteDevices.Length; ++i)
            {
                RemoteDevice device = m_Bluetooth.RemoteDevices[i];
                if (listBoxBTDevices.Text == device.Name)
                {
                    if (labelBTPrinterName.Text != "")
                    {
                        linkLabelBTDelete.Visible = true;
                    }
                    linkLabelBTPair.Visible = true;
                }
                else
                {
                    linkLabelBTPair.Visible = true;
                }
            }
        }

        /// <summary>
        /// Pairs the first remote device whose name equals the selected text, using textBoxBTPIN as
        /// the PIN when it is not empty. A pairing OperationFailureException shows its message and
        /// returns. Other exceptions reset the links to the unpaired state.
        /// </summary>
        private void linkLabelBTPair_Click(object sender, EventArgs e)
        {
            if (m_Bluetooth == null)
                return;

            for (int i = 0; i < m_Bluetooth.RemoteDevices.Length; ++i)
            {
                RemoteDevice device = m_Bluetooth.RemoteDevices[i];
                if (listBoxBTDevices.Text == device.Name)
                {
                    try
                    {
                        okno.CursorShow();
                        if (textBoxBTPIN.Text == "")
                        {
                            try
                            {
                                device.Pair();
                            }
                            catch (OperationFailureException e1)
                            {
                                okno.CursorHide();
                                MessageBox.Show(e1.Message);
                                return;
                            }
                        }
                        else
                        {
                            try
                            {
                                device.Pair(textBoxBTPIN.Text);
                            }
                            catch (OperationFailureException e2)
                            {
                                okno.CursorHide();
                                MessageBox.Show(e2.Message);
                                return;
                            }
                        }
                        // COM ports are refreshed after pairing so the device's local port is
                        // available. The combo item whose number matches it is selected; for
                        // example "COM5" becomes "5" and matches LocalComPort 5.
                        m_Bluetooth.RefreshAvailableComPorts();

                        labelBTPrinterName.Text = device.Name;
                        if (labelBTPrinterName.Text != "")
                        {
                            linkLabelBTDelete.Visible = true;
                        }

                        for (int j = 0; j < bt_comboBox1.Items.Count; j++)
                        {
                            if (bt_comboBox1.Items[j].ToString().Replace("COM", "") == device.LocalComPort.ToString())
                            {
                                bt_comboBox1.SelectedIndex = j;
                                break;
                            }
                        }
                        linkLabelBTDelete.Visible = true;
                        linkLabelBTPair.Visible = false;
                        MessageBox.Show("Połączono z " + device.Name);
                    }
                    catch (Exception e2)
                    {
                        linkLabelBTDelete.Visible = false;
                        linkLabelBTPair.Visible = true;
                        okno.CursorHide();
                        MessageBox.Show(e2.Message);
                    }
                    // The cursor is hidden and the method returns after the first name match, so
                    // later devices with the same name are not touched.
                    okno.CursorHide();
                    return;
                }
            }
        }

        /// <summary>
        /// Creates and enables Bluetooth the same way as the search handler, then unpairs each
        /// remote device whose name equals the selected text, ignoring errors. The printer name,
        /// device list and both links are then cleared, so a new search is needed before pairing
        /// again.
        /// </summary>
        private void linkLabelBTDelete_Click(object sender, EventArgs e)
        {
            okno.CursorShow();
            if (m_Bluetooth == null)
            {
                m_Bluetooth = new Bluetooth();
            }

            if (m_Bluetooth.IsEnabled == false)
            {
                m_Bluetooth.Enable();
            }

            if (m_Bluetooth.IsEnabled == false)
            {
                okno.CursorHide();
                MessageBox.Show("Błąd przy próbie uruchomienia modułu Bluetooth");
                return;
            }
            okno.CursorHide();
            if (m_Bluetooth == null)
                return;
            for (int i = 0; i < m_Bluetooth.RemoteDevices.Length; ++i)
            {
                RemoteDevice device = m_Bluetooth.RemoteDevices[i];
                if (listBoxBTDevices.Text == device.Name)
                {
                    try
                    {
                        if (device.IsPaired == true)
                        {
                            device.UnPair();
                        }
                    }
                    catch { }
                }
            }
            labelBTPrinterName.Text = "";
            m_Bluetooth.RefreshAvailableComPorts();
            listBoxBTDevices.Items.Clear();
            linkLabelBTPair.Visible = false;
            linkLabelBTDelete.Visible = false;
            linkLabelBTPair.Visible = false;
        }

        private void linkLabelBtUse_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same add pattern for markdown reasons kept in ListaPrzyczynPrzeceny and saved to
        /// przyczynyprzecen.txt.
        /// </summary>
        private void buttonDodajPrzyczyne_Click(object sender, EventArgs e)
        {
            PriviLor.Okna.InputBox dlg = new PriviLor.Okna.InputBox("Wpisz przyczynę przeceny", "", false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.textBox1.Text == "")
                    return;
                string s;
                s = dlg.textBox1.Text;
                for (int i = 0; i < Program.ListaPrzyczynPrzeceny.Rows.Count; i++)
                {
                    DataRow dtr = Program.ListaPrzyczynPrzeceny.Rows[i];
                    if (dtr["nazwa"].ToString() == s)
                    {
                        MessageBoxEx msg = new MessageBoxEx();
                        msg.Show("Istnieje juz taka przyczyna");
                        return;
                    }
                }
                Program.ListaPrzyczynPrzeceny.Rows.Add(new object[] { s });
                Program.ListaPrzyczynPrzeceny.WriteXml(Program.ApplicationPath + @"\przyczynyprzecen.txt", XmlWriteMode.WriteSchema);
            }
        }

        /// <summary>
        /// Removes the selected markdown reason (first match only) and rewrites
        /// przyczynyprzecen.txt.
        /// </summary>
        private void buttonUsunPrzyczyne_Click(object sender, EventArgs e)
        {
            if (listBox4.SelectedItem == null)
                return;
            for (int i = 0; i < Program.ListaPrzyczynPrzeceny.Rows.Count; i++)
            {
                DataRow dtr = Program.ListaPrzyczynPrzeceny.Rows[i];
                if (dtr["nazwa"].ToString() == listBox4.SelectedValue.ToString())
                {
                    Program.ListaPrzyczynPrzeceny.Rows.Remove(dtr);
                    break;
                }
            }
            Program.ListaPrzyczynPrzeceny.WriteXml(Program.ApplicationPath + @"\przyczynyprzecen.txt", XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Builds the printer settings as CRLF-terminated "! U1 setvar" lines and sends them, but
        /// only when use of a Bluetooth printer is checked.
        /// </summary>
        private void buttonBTSendSettings_Click(object sender, EventArgs e)
        {
            if (!checkBoxUseBTPrinter.Checked)
                return;
            string strlabel = "";
            if (checkBoxBTSleepMode.Checked)
            {
                strlabel = strlabel + "! U1 setvar \"power.sleep.enable\" \"on\"\r\n";
                // The numeric boxes hold minutes and the printer receives seconds, so 5 becomes
                // "300". The sleep timeout is sent whether sleep is switched on or off.
                strlabel = strlabel + "! U1 setvar \"power.sleep.timeout\" \"" + ((int)numericUpDownBTSleepTiemout.Value * 60) + "\"\r\n";
            }
            else
            {
                strlabel = strlabel + "! U1 setvar \"power.sleep.enable\" \"off\"\r\n";
                strlabel = strlabel + "! U1 setvar \"power.sleep.timeout\" \"" + ((int)numericUpDownBTSleepTiemout.Value * 60) + "\"\r\n";
            }

            strlabel = strlabel + "! U1 setvar \"power.inactivity_timeout\" \"" + ((int)numericUpDownBTTimeoutOff.Value * 60) + "\"\r\n";
            strlabel = strlabel + "! U1 setvar \"wlan.country_code\" \"europe\"\r\n";
            strlabel = strlabel + "! U1 setvar \"display.language\" \"polish\"\r\n";

            // WLAN on or off follows checkBoxBTWiFiEnabled. The country code and display language
            // lines are always sent with fixed values.
            if (checkBoxBTWiFiEnabled.Checked)
                strlabel = strlabel + "! U1 setvar \"wlan.enable\" \"on\"\r\n";
            else
                strlabel = strlabel + "! U1 setvar \"wlan.enable\" \"off\"\r\n";
            // The head-close action stays "calibrate" when the combo text matches none of the four
            // known captions.
            string hca = "calibrate";
            if (comboBoxHeadCloseAction.Text == "Kalibracja")
                hca = "calibrate";
            if (comboBoxHeadCloseAction.Text == "Wysunięcie etykiety")
                hca = "feed";
            if (comboBoxHeadCloseAction.Text == "Krótka kalibracja")
                hca = "short cal";
            if (comboBoxHeadCloseAction.Text == "Brak akcji")
                hca = "no motion";

            strlabel = strlabel + "! U1 setvar \"ezpl.head_close_action\" \"" + hca + "\"\r\n";

            string port = bt_comboBox1.Text;
            string printer = labelBTPrinterName.Text;
            // 19200 is kept when the baud-rate combo text does not parse as an integer.
            int baudrate = 19200;
            try
            {
                baudrate = Int32.Parse(bt_comboBox2.Text);
            }
            catch { }

            new Common().PrintAnyCommand(strlabel, printer, port, baudrate);
        }

        /// <summary>
        /// Sends the single "~JC" command to the chosen printer, with the same port, name and
        /// baud-rate fallback as the settings handler.
        /// </summary>
        private void buttonBTCalibrate_Click(object sender, EventArgs e)
        {
            if (!checkBoxUseBTPrinter.Checked)
                return;

            string strlabel = @"~JC" + "\r\n";
            string port = bt_comboBox1.Text;
            string printer = labelBTPrinterName.Text;
            int baudrate = 19200;
            try
            {
                baudrate = Int32.Parse(bt_comboBox2.Text);
            }
            catch { }

            new Common().PrintAnyCommand(strlabel, printer, port, baudrate);
        }

        private void linkLabelTestWydruku_Click(object sender, EventArgs e)
        {
            if (!checkBoxUseBTPrinter.Checked)
                return;
            // ~WC makes the printer print its configuration label.
            int baudrate;
            // TryParse gives the same 19200 fallback as the other printer handlers, without
            // throwing an exception.
            new Common().PrintAnyCommand("~WC\r\n", labelBTPrinterName.Text, bt_comboBox1.Text, Int32.TryParse(bt_comboBox2.Text, out baudrate) ? baudrate : 19200);
        }

        /// <summary>
        /// Uploads impact.ttf to the printer as hex text. The whole file is read into memory and
        /// each byte becomes two uppercase hex digits; for example, bytes 0x0A 0xFF become "0AFF".
        /// </summary>
        private void linkLabelBTSendFonts_Click(object sender, EventArgs e)
        {
            byte[] data;
            if (!File.Exists(Program.ApplicationPath + "\\impact.ttf"))
            {
                MessageBox.Show("Nie znaleziono pliku z czcionkami");
                return;
            }
            // The stream is closed in finally, so an error while reading does not leave the file
            // open.
            FileStream fs = File.OpenRead(Program.ApplicationPath + "\\impact.ttf");
            try
            {
                data = new byte[fs.Length];
                fs.Read(data, 0, Convert.ToInt32(fs.Length));
                fs.Close();
            }
            finally
            {
                fs.Close();
            }

            if (data == null)
            {
                MessageBox.Show("Nie znaleziono pliku z czcionkami");
            }
            if (data.Length == 0)
            {
                MessageBox.Show("Nie znaleziono pliku z czcionkami");
            }

            string dlg = BitConverter.ToString(data).Replace("-", "");

            string strlabel = "^XA\r\n";
            // The size field is the font's byte count, not the length of the hex text, which is
            // twice as long. The font is stored under the name E:IMP000.TTF.
            strlabel = strlabel + "~DUE:IMP000.TTF," + data.Length + "," + dlg + "\r\n";
            strlabel = strlabel + "^XZ\r\n";

            string port = bt_comboBox1.Text;
            string printer = labelBTPrinterName.Text;
            // The baud rate here is fixed at 19200 and bt_comboBox2 is not read. This handler does
            // not check the use-printer checkbox.
            int baudrate = 19200;
            Cursor.Current = Cursors.WaitCursor;
            // Refresh repaints the form so the wait cursor is visible before SendFont runs.
            Refresh();

            new Common().SendFont(strlabel, printer, port, baudrate);

            Cursor.Current = Cursors.Default;
            // The success message is shown once SendFont returns, without checking a result.
            MessageBox.Show("Czcionki zostały przesłane do wskazanej drukarki");
        }
    }
}
