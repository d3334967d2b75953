/*
 * Builds ZPL label text for a Bluetooth label printer and sends it there. Wstaw2D adds a Data
 * Matrix code holding the EAN and price next to an existing field. PrintPrzecena and
 * PrintPrzecenaNaklejka fill a markdown label template from the szablony folder, and
 * EtykietaJakoNaklejka switches label text to sticker media when Parametry asks for it. The serial
 * send methods enable the radio, open a serial port to the paired printer and write the bytes.
 * When the port or the write fails, they pair again with the device named in
 * Parametry.BTPrinterName, store its new COM port in Parametry.BTPrinterPort and try once more, so
 * that setting carries over to later calls. PrintAnyCommandWithPrinterName instead connects to a
 * printer-class device over a Bluetooth socket.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Data.SQLite;
using System.Xml.XPath;
using System.IO;
using System.Threading;
using System.IO.Ports;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;
namespace PriceChecker
{
    partial class Common
    {

        #region Drukowanie ETykiet
        /// <summary>
        /// Computes the same shifted ^FO field and appended ^FT/^BXN Data Matrix command as
        /// Wstaw2D, from the same inputs and with the same parsing. It has no BTNowyFormatEtykiet
        /// branch, so it always returns the shifted source with the code placed relative to the
        /// label's left edge. Any exception returns the source unchanged.
        /// </summary>
        private string Wstaw2D_old(string source, string ean, string cena, int mnoznik, enumRozmiarEtykiety rozmiar)
        {
            string wynik_orginal = source;
            string wynik = "";

            try
            {
                int przesuniecie = 6 * mnoznik;

                if (Parametry.BTPRinterDpi == 300)
                {
                    przesuniecie = 72;
                }
                int tudk = 0;
                int FO = 0;
                string[] df = source.Split(',');
                for (int a = 0; a < df.Length; a++)
                {
                    if (df[a].Contains("^FO"))
                    {
                        int flublajka = int.Parse(df[a].Replace("^FO", ""));

                        FO = flublajka;
                        if (Parametry.BTPRinterDpi == 300)
                        {
                            FO = flublajka - 4 * mnoznik;
                        }
                        tudk = int.Parse(df[a + 1].Split('^')[0]);

                        if (Parametry.BTPRinterDpi == 200)
                        {
                            flublajka = flublajka - przesuniecie + 1 * mnoznik;
                        }
                        if (Parametry.BTPRinterDpi == 300)
                        {
                            flublajka = flublajka - przesuniecie - 4 * mnoznik;
                        }

                        df[a] = "^FO" + flublajka;
                        break;
                    }
                }

                for (int row = 0; row < df.Length; row++)
                {
                    wynik += df[row];
                    if (row < df.Length - 1)
                    {
                        wynik += ",";
                    }
                }
                wynik += "\r\n";

                if (rozmiar == enumRozmiarEtykiety.E52x30)
                {
                    tudk = 1 + przesuniecie - mnoznik * 2;
                }
                if (rozmiar == enumRozmiarEtykiety.E52x36)
                {
                    tudk = 0 + mnoznik + przesuniecie;
                }
                tudk = 0 + mnoznik / 2 + przesuniecie;
                if (Parametry.BTPRinterDpi == 300)
                {
                    tudk = 0 + mnoznik + przesuniecie;
                }

                string dodatek = "";

                tudk = tudk + 2 * mnoznik;
                if (rozmiar == enumRozmiarEtykiety.E52x30)
                {
                    tudk = tudk - 2 * mnoznik;
                }

                dodatek += "^FT" + FO + "," + tudk;
                if (Parametry.BTPRinterDpi == 200)
                {
                    dodatek += "^BXN,3,200,0,0,1,~^FH\\^FD" + ean + ";" + cena + "^FS\r\n";
                }
                if (Parametry.BTPRinterDpi == 300)
                {
                    dodatek += "^BXN,5,200,0,0,1,~^FH\\^FD" + ean + ";" + cena + "^FS\r\n";
                }

                wynik += dodatek;

            }
            catch
            {
                wynik = wynik_orginal;
            }

            return wynik;
        }
        /// <summary>
        /// Moves the first ^FO field of the label to make room and appends a Data Matrix code
        /// holding "ean;cena". mnoznik scales the offsets, so larger values push the field and the
        /// code further. When Parametry.BTNowyFormatEtykiet is set, the source is kept unshifted
        /// and the code goes to a fixed position at the right instead. Any exception, such as a
        /// non-numeric coordinate, returns the source unchanged, with no code added.
        /// </summary>
        private string Wstaw2D(string source, string ean, string cena, int mnoznik, enumRozmiarEtykiety rozmiar)
        {
            string wynik_orginal = source;
            string wynik = "";

            try
            {
                // przesuniecie is the horizontal room made for the code: 6 * mnoznik at 200 dpi
                // (mnoznik 8 gives 48), and a flat 72 at 300 dpi whatever mnoznik is.
                int przesuniecie = 6 * mnoznik;

                if (Parametry.BTPRinterDpi == 300)
                {
                    przesuniecie = 72;
                }
                int tudk = 0;
                int FO = 0;
                // Splitting on commas puts the x of "^FOx,y" at the end of one piece and the y at
                // the start of the next. That is why the next piece is read up to its first '^'.
                string[] df = source.Split(',');
                // Only the first piece containing ^FO is moved, because of the break below. If
                // none is found, FO stays 0 and the code is placed at x 0.
                for (int a = 0; a < df.Length; a++)
                {
                    if (df[a].Contains("^FO"))
                    {
                        // The piece must be exactly "^FO" plus a number, as in "^FO300" giving
                        // 300. Other commands in the same piece, or a ^FO in the last piece, throw
                        // here or at the y lookup and land in the catch.
                        int flublajka = int.Parse(df[a].Replace("^FO", ""));

                        FO = flublajka;
                        if (Parametry.BTPRinterDpi == 300)
                        {
                            // At 300 dpi the code's own x sits 4 * mnoznik left of the original
                            // field: x 400 with mnoznik 12 gives FO 352.
                            FO = flublajka - 4 * mnoznik;
                        }
                        // The y is parsed, so a non-numeric y also sends the method to the catch;
                        // the value held here is replaced by the computation further down.
                        tudk = int.Parse(df[a + 1].Split('^')[0]);

                        // New field x at 200 dpi: x - przesuniecie + mnoznik, so x 300 with
                        // mnoznik 8 becomes 300 - 48 + 8 = 260, while the code keeps x 300.
                        if (Parametry.BTPRinterDpi == 200)
                        {
                            flublajka = flublajka - przesuniecie + 1 * mnoznik;
                        }
                        // At 300 dpi the field moves by przesuniecie plus 4 * mnoznik: x 400 with
                        // mnoznik 12 becomes 400 - 72 - 48 = 280.
                        if (Parametry.BTPRinterDpi == 300)
                        {
                            flublajka = flublajka - przesuniecie - 4 * mnoznik;
                        }

                        df[a] = "^FO" + flublajka;
                        break;
                    }
                }

                // Rejoining with commas rebuilds the source text exactly except for the rewritten
                // ^FO piece. The CRLF then separates it from the appended command.
                for (int row = 0; row < df.Length; row++)
                {
                    wynik += df[row];
                    if (row < df.Length - 1)
                    {
                        wynik += ",";
                    }
                }
                wynik += "\r\n";

                if (rozmiar == enumRozmiarEtykiety.E52x30)
                {
                    tudk = 1 + przesuniecie;
                }
                if (rozmiar == enumRozmiarEtykiety.E52x36)
                {
                    tudk = 0 + mnoznik + przesuniecie;
                }
                // The row used for the code comes from this line for every size: mnoznik / 2 +
                // przesuniecie at 200 dpi, in integer division, so mnoznik 8 gives 4 + 48 = 52. At
                // 300 dpi it is mnoznik + przesuniecie, so 12 + 72 = 84.
                tudk = 0 + mnoznik / 2 + przesuniecie;
                if (Parametry.BTPRinterDpi == 300)
                {
                    tudk = 0 + mnoznik + przesuniecie;
                }

                string dodatek = "";

                // Two more mnoznik steps down, taken back for E52x30. With mnoznik 8 at 200 dpi
                // that gives 68 for most sizes and 52 for E52x30.
                tudk = tudk + 2 * mnoznik;
                if (rozmiar == enumRozmiarEtykiety.E52x30)
                {
                    tudk = tudk - 2 * mnoznik;
                }

                // ^FT sets the field origin from the bottom-left of the code, using the unshifted
                // x kept in FO and the row computed above.
                dodatek += "^FT" + FO + "," + tudk;
                // In ZPL, ^BXN is a Data Matrix barcode in normal orientation, with module size 3
                // at 200 dpi and 5 at 300 dpi. Quality 200 selects ECC 200. ^FH\ lets the data
                // carry escaped characters, and the field data is ean and cena joined by a
                // semicolon.
                if (Parametry.BTPRinterDpi == 200)
                {
                    dodatek += "^BXN,3,200,0,0,1,~^FH\\^FD" + ean + ";" + cena + "^FS\r\n";
                }
                if (Parametry.BTPRinterDpi == 300)
                {
                    dodatek += "^BXN,5,200,0,0,1,~^FH\\^FD" + ean + ";" + cena + "^FS\r\n";
                }

                wynik += dodatek;

                // With the new label format, the shifted field built above is thrown away and the
                // code is put at a fixed spot, always with module size 3.
                if (Parametry.BTNowyFormatEtykiet)
                {
                    // Fixed x is 416 - przesuniecie - 16: at 200 dpi with mnoznik 8 that is 416 -
                    // 48 - 16 = 352. At 300 dpi it is 416 - 72 - 16 = 328.
                    FO = 416 - przesuniecie - 1 * 16;

                    tudk = 84;
                    if (rozmiar == enumRozmiarEtykiety.E52x30)
                    {
                        tudk = 80;
                    }
                    dodatek = "^FT" + FO + "," + tudk;
                    dodatek += "^BXN,3,200,0,0,1,~^FH\\^FD" + ean + ";" + cena + "^FS\r\n";
                    // The original, unshifted source is used here, with the barcode command
                    // appended straight after it.
                    wynik = source + dodatek;
                }


            }
            catch
            {
                // Any parsing or indexing failure above leaves the label as it came in, with no
                // barcode.
                wynik = wynik_orginal;
            }

            return wynik;
        }
        /// <summary>
        /// Sends raw printer text to the Bluetooth printer over a virtual serial port, first with
        /// the given port and baud rate. After one failure it re-pairs and retries with
        /// Parametry.BTPrinterPort. A second failure shows the exception text in a message box and
        /// returns. BTPrinterName is only checked for being empty; the re-pairing looks for
        /// Parametry.BTPrinterName.
        /// </summary>
        public void PrintAnyCommand(string tekst, string BTPrinterName, string BTPrinterPort, int BTPrinterBaudrate)
        {
            bool ponow = false;
            // With no printer configured, nothing is sent and the user is told that no Bluetooth
            // printer is defined.
            if (BTPrinterName == "")
            {
                okno.CursorHide();
                new MessageBoxEx().Show("Nie zdefiniowano drukarki Bluetooth");
                return;
            }
            okno.CursorShow();
            // The Symbol WPAN stack is used for the radio and pairing; the radio is switched on if
            // it is off, before any port is touched.
            Symbol.WPAN.Bluetooth.Bluetooth cxBluetooth = new Symbol.WPAN.Bluetooth.Bluetooth();
            if (cxBluetooth.IsEnabled == false)
            {
                cxBluetooth.Enable();
            }
            SerialPort port = null;

            try
            {
                // Only building the SerialPort object is guarded here; opening and writing happen
                // in the next try.
                port = new SerialPort(BTPrinterPort);
            }
            catch (System.Exception ex)
            {
                // When the port object cannot be created, the printer is looked up by
                // Parametry.BTPrinterName (not the argument) and paired again, and the port is
                // made from the new Parametry.BTPrinterPort.
                bool BTNieWykryto = false;
                try
                {
                    if (Parametry.BTPrinterName != "")
                    {
                        okno.CursorShow();
                        cxBluetooth.RemoteDevices.Refresh();
                        for (int df = 0; df < cxBluetooth.RemoteDevices.Length; df++)
                        {
                            Symbol.WPAN.Bluetooth.RemoteDevice dv = cxBluetooth.RemoteDevices[df];
                            if (Parametry.BTPrinterName == dv.Name)
                            {
                                // An empty Parametry.BTPIN pairs without a PIN, otherwise with it.
                                // A pairing failure shows the stack's message and leaves
                                // BTNieWykryto false, so the stored port is not changed.
                                if (Parametry.BTPIN == "")
                                {
                                    try
                                    {
                                        dv.Pair();
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException bta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(bta.Message);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        dv.Pair(Parametry.BTPIN);
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException b3ta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(b3ta.Message);
                                    }
                                }
                                if (BTNieWykryto)
                                {
                                    cxBluetooth.RefreshAvailableComPorts();
                                    // The local COM port is normalised to a "COM" prefix whether
                                    // or not its text already had one: "COM5" or "5" both become
                                    // "COM5".
                                    Parametry.BTPrinterPort = "COM" + dv.LocalComPort.ToString().Replace("COM", "");
                                }
                            }
                        }
                    }
                    // This runs even when no device was paired, reusing the last stored port. If
                    // it throws too, port stays null.
                    port = new SerialPort(Parametry.BTPrinterPort);
                }
                catch
                {
                }
            }

            byte[] bufor;

            try
            {
                // If both constructions failed, port is null here. The NullReferenceException
                // falls into the general catch, whose IsOpen check throws inside its own empty
                // catch, and the retry still runs.
                port.BaudRate = BTPrinterBaudrate;
                // A 4 KB write buffer and a 10-second timeout; a write that blocks longer throws
                // and triggers the retry path, as does a port that could not be made at all.
                port.WriteBufferSize = 4096;
                port.WriteTimeout = 10000;

                if (port.IsOpen == false)
                {
                    port.Open();
                }

                // Code page 1250 keeps Polish letters as the printer expects them. The whole text
                // goes in one Write, bounded by the 10-second timeout.
                bufor = Encoding.GetEncoding(1250).GetBytes(tekst);
                port.Write(bufor, 0, bufor.Length);
            }
            catch (System.IO.IOException)
            {
                okno.CursorHide();

                try
                {
                    if (port.IsOpen == true)
                    {
                        port.Close();
                    }
                }
                catch
                {
                }
                ponow = true;
            }
            catch (System.Exception)
            {
                okno.CursorHide();
                try
                {
                    if (port.IsOpen == true)
                    {
                        port.Close();
                    }
                }
                catch
                {
                }
                ponow = true;
            }
            // The retry pairs again with the printer before making a new port, so a printer that
            // was switched off or lost its pairing can be reached under its new COM port.
            if (ponow)
            {
                bool BTNieWykryto = false;
                try
                {

                    if (Parametry.BTPrinterName != "")
                    {
                        okno.CursorShow();
                        cxBluetooth.RemoteDevices.Refresh();
                        // The list is refreshed first so that newly visible devices are found.
                        // There is no break, so each device with the configured name is paired,
                        // and the last one paired decides the stored port.
                        for (int df = 0; df < cxBluetooth.RemoteDevices.Length; df++)
                        {
                            Symbol.WPAN.Bluetooth.RemoteDevice dv = cxBluetooth.RemoteDevices[df];
                            if (Parametry.BTPrinterName == dv.Name)
                            {
                                if (Parametry.BTPIN == "")
                                {
                                    try
                                    {
                                        dv.Pair();
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException bta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(bta.Message);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        dv.Pair(Parametry.BTPIN);
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException b3ta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(b3ta.Message);

                                    }
                                }
                                if (BTNieWykryto)
                                {
                                    cxBluetooth.RefreshAvailableComPorts();
                                    Parametry.BTPrinterPort = "COM" + dv.LocalComPort.ToString().Replace("COM", "");
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
                try
                {
                    // A new SerialPort object is made from Parametry.BTPrinterPort, which the
                    // pairing above may have just changed; buffer size and timeout are set again
                    // on it.
                    port = new SerialPort(Parametry.BTPrinterPort);
                    port.WriteBufferSize = 4096;
                    port.WriteTimeout = 10000;
                }
                catch (System.Exception)
                {
                }
                try
                {
                    // Second and final attempt; a failure here is reported to the user and the
                    // method returns without trying again.
                    if (port.IsOpen == false)
                    {
                        port.Open();
                    }
                    bufor = Encoding.GetEncoding(1250).GetBytes(tekst);
                    port.Write(bufor, 0, bufor.Length);
                }
                catch (System.IO.IOException ex)
                {
                    okno.CursorHide();
                    // The message carries the exception text so the user sees why the printer was
                    // not reached. The port is closed before returning.
                    MessageBox.Show("Błąd przy próbie wydruku.\n" + ex.Message);
                    try
                    {
                        if (port.IsOpen == true)
                        {
                            port.Close();
                        }
                    }
                    catch
                    {
                    }
                    return;
                }
                catch (System.Exception ex)
                {
                    okno.CursorHide();
                    MessageBox.Show("Błąd przy próbie wydruku.\n" + ex.Message);
                    try
                    {
                        if (port.IsOpen == true)
                        {
                            port.Close();
                        }
                    }
                    catch
                    {
                    }
                    return;
                }
            }

            // Normal exit, reached after a first-try success or a successful retry; the port is
            // closed and disposed here. A null port skips this.
            okno.CursorHide();
            if (port == null) return;
            try
            {
                if (port.IsOpen == true)
                {
                    port.Close();
                }

                port.Dispose();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sends a large ASCII payload, such as a font download, over the Bluetooth serial port in
        /// paced slices. It follows the same pair-and-retry flow as PrintAnyCommand. The
        /// BTPrinterBaudrate argument is not used, since the speed is fixed at 115200 on both
        /// attempts.
        /// </summary>
        public void SendFont(string tekst, string BTPrinterName, string BTPrinterPort, int BTPrinterBaudrate)
        {
            bool ponow = false;
            if (BTPrinterName == "")
            {
                okno.CursorHide();
                new MessageBoxEx().Show("Nie zdefiniowano drukarki Bluetooth");
                return;
            }
            okno.CursorShow();
            Symbol.WPAN.Bluetooth.Bluetooth cxBluetooth = new Symbol.WPAN.Bluetooth.Bluetooth();
            if (cxBluetooth.IsEnabled == false)
            {
                cxBluetooth.Enable();
            }
            SerialPort port = null;

            try
            {
                port = new SerialPort(BTPrinterPort);
            }
            catch (System.Exception ex)
            {
                bool BTNieWykryto = false;
                try
                {
                    if (Parametry.BTPrinterName != "")
                    {
                        okno.CursorShow();
                        cxBluetooth.RemoteDevices.Refresh();
                        for (int df = 0; df < cxBluetooth.RemoteDevices.Length; df++)
                        {
                            Symbol.WPAN.Bluetooth.RemoteDevice dv = cxBluetooth.RemoteDevices[df];
                            if (Parametry.BTPrinterName == dv.Name)
                            {
                                if (Parametry.BTPIN == "")
                                {
                                    try
                                    {
                                        dv.Pair();
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException bta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(bta.Message);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        dv.Pair(Parametry.BTPIN);
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException b3ta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(b3ta.Message);
                                    }
                                }
                                if (BTNieWykryto)
                                {
                                    cxBluetooth.RefreshAvailableComPorts();
                                    Parametry.BTPrinterPort = "COM" + dv.LocalComPort.ToString().Replace("COM", "");
                                }
                            }
                        }
                    }
                    port = new SerialPort(Parametry.BTPrinterPort);
                }
                catch
                {
                }
            }

            byte[] bufor;

            try
            {
                // A fixed 115200 baud and an 8 KB write buffer are used here, instead of the
                // caller's baud rate and the 4 KB buffer used for label text.
                port.BaudRate = 115200;
                port.WriteBufferSize = 1024 * 8;
                port.WriteTimeout = 10000;

                if (port.IsOpen == false)
                {
                    port.Open();
                }

                // ASCII encoding turns every character above 0x7F into '?', so the payload must
                // already be plain ASCII text.
                bufor = Encoding.ASCII.GetBytes(tekst);

                // The bytes are read back from a MemoryStream in 16 KB slices. A 40,000-byte
                // payload goes out as 16384, 16384 and 7232 bytes, with a 100 ms pause after each
                // write to let the printer keep up.
                byte[] BytesBufer = new byte[1024 * 16];
                int save = 0;
                MemoryStream msStream = new MemoryStream(bufor);
                while ((save = msStream.Read(BytesBufer, 0, BytesBufer.Length)) > 0)
                {
                    port.Write(BytesBufer, 0, save);
                    System.Threading.Thread.Sleep(100);
                }
                msStream.Close();
            }
            catch (System.IO.IOException)
            {
                okno.CursorHide();

                try
                {
                    if (port.IsOpen == true)
                    {
                        port.Close();
                    }
                }
                catch
                {
                }
                ponow = true;
            }
            catch (System.Exception)
            {
                okno.CursorHide();
                try
                {
                    if (port.IsOpen == true)
                    {
                        port.Close();
                    }
                }
                catch
                {
                }
                ponow = true;
            }
            // Same re-pairing as PrintAnyCommand: look up Parametry.BTPrinterName, pair with or
            // without PIN, and store its COM port in Parametry.BTPrinterPort.
            if (ponow)
            {
                bool BTNieWykryto = false;
                try
                {

                    if (Parametry.BTPrinterName != "")
                    {
                        okno.CursorShow();
                        cxBluetooth.RemoteDevices.Refresh();
                        for (int df = 0; df < cxBluetooth.RemoteDevices.Length; df++)
                        {
                            Symbol.WPAN.Bluetooth.RemoteDevice dv = cxBluetooth.RemoteDevices[df];
                            if (Parametry.BTPrinterName == dv.Name)
                            {
                                if (Parametry.BTPIN == "")
                                {
                                    try
                                    {
                                        dv.Pair();
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException bta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(bta.Message);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        dv.Pair(Parametry.BTPIN);
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException b3ta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(b3ta.Message);

                                    }
                                }
                                if (BTNieWykryto)
                                {
                                    cxBluetooth.RefreshAvailableComPorts();
                                    Parametry.BTPrinterPort = "COM" + dv.LocalComPort.ToString().Replace("COM", "");
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
                // The retry makes the port from the re-paired Parametry.BTPrinterPort, as
                // PrintAnyCommand does, and sends the payload in the same paced slices.
                try
                {
                    port = new SerialPort(Parametry.BTPrinterPort);
                    port.BaudRate = 115200;
                    port.WriteBufferSize = 1024 * 8;
                    port.WriteTimeout = 10000;
                }
                catch (System.Exception)
                {
                }
                try
                {
                    if (port.IsOpen == false)
                    {
                        port.Open();
                    }
                    bufor = Encoding.ASCII.GetBytes(tekst);
                    byte[] BytesBufer = new byte[1024 * 16];
                    int save = 0;
                    MemoryStream msStream = new MemoryStream(bufor);
                    while ((save = msStream.Read(BytesBufer, 0, BytesBufer.Length)) > 0)
                    {
                        port.Write(BytesBufer, 0, save);
                        System.Threading.Thread.Sleep(100);
                    }
                    msStream.Close();
                }
                catch (System.IO.IOException ex)
                {
                    okno.CursorHide();
                    MessageBox.Show("Błąd przy próbie wydruku.\n" + ex.Message);
                    try
                    {
                        if (port.IsOpen == true)
                        {
                            port.Close();
                        }
                    }
                    catch
                    {
                    }
                    return;
                }
                catch (System.Exception ex)
                {
                    okno.CursorHide();
                    MessageBox.Show("Błąd przy próbie wydruku.\n" + ex.Message);
                    try
                    {
                        if (port.IsOpen == true)
                        {
                            port.Close();
                        }
                    }
                    catch
                    {
                    }
                    return;
                }
            }

            okno.CursorHide();
            if (port == null) return;
            try
            {
                if (port.IsOpen == true)
                {
                    port.Close();
                }

                port.Dispose();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sends text over a Bluetooth RFCOMM socket, through the serial port service, instead of a
        /// COM port. The target is the first known device whose class is imaging/printer;
        /// BTPrinterName is only checked for being empty. There is no retry, and failures are
        /// silent.
        /// </summary>
        public void PrintAnyCommandWithPrinterName(string tekst, string BTPrinterName)
        {
            if (BTPrinterName == "")
            {
                okno.CursorHide();
                new MessageBoxEx().Show("Nie zdefiniowano drukarki Bluetooth");
                return;
            }
            okno.CursorShow();
            Symbol.WPAN.Bluetooth.Bluetooth cxBluetooth = new Symbol.WPAN.Bluetooth.Bluetooth();
            if (cxBluetooth.IsEnabled == false)
            {
                cxBluetooth.Enable();
            }
            Symbol.WPAN.Bluetooth.RemoteDevice cxDevice = null;
            // Unlike the serial methods, the device list is not refreshed here, so only devices
            // the stack already knows are considered, in list order.
            for (int i = 0; i < cxBluetooth.RemoteDevices.Length; i++)
            {
                Symbol.WPAN.Bluetooth.RemoteDevice cxDevice_test;
                cxDevice_test = cxBluetooth.RemoteDevices[i];
                if ((int)cxDevice_test.ClassOfDevice.MajorClass == (int)Symbol.WPAN.Bluetooth.DeviceClass.MajorClass.IMAGING
                    && (int)cxDevice_test.ClassOfDevice.MinorClass == (int)Symbol.WPAN.Bluetooth.DeviceClass.ImageMinorClass.PRINTER)
                {
                    cxDevice = cxDevice_test;
                    break;
                }
            }
            // With no printer-class device, it returns without a message, only hiding the cursor.
            if (cxDevice == null)
            {
                okno.CursorHide();
                return;
            }

            // The Symbol device address string is parsed into an InTheHand address, which the
            // socket client connects to.
            InTheHand.Net.BluetoothAddress addr = InTheHand.Net.BluetoothAddress.Parse(cxDevice.Address);
            Guid guid = Guid.NewGuid();
            BluetoothEndPoint bep = new BluetoothEndPoint(addr, BluetoothService.SerialPort);
            BluetoothClient client = new BluetoothClient();
            try
            {

                // Connects to the serial port profile on the printer and writes the text in code
                // page 1250, then flushes. Any exception, from the connection or the write, is
                // swallowed.
                client.Connect(addr, BluetoothService.SerialPort);
                byte[] bufor = Encoding.GetEncoding(1250).GetBytes(tekst);
                client.GetStream().Write(bufor, 0, bufor.Length);
                client.GetStream().Flush();

            }
            catch (Exception)
            {

            }
            // The client is closed only if it connected, so a failed connection leaves nothing to
            // close.
            if (client.Connected)
            {
                client.Close();
            }
        }
        /// <summary>
        /// Sends sticker label text with the same steps as PrintAnyCommand. It uses code page 1250,
        /// a 4 KB buffer and a 10-second timeout, makes one re-pair and retry through
        /// Parametry.BTPrinterPort, and shows a message if the retry fails.
        /// </summary>
        public void PrintAnyCommandNaklejki(string tekst, string BTPrinterName, string BTPrinterPort, int BTPrinterBaudrate)
        {
            bool ponow = false;
            if (BTPrinterName == "")
            {
                okno.CursorHide();
                new MessageBoxEx().Show("Nie zdefiniowano drukarki Bluetooth");
                return;
            }
            okno.CursorShow();
            Symbol.WPAN.Bluetooth.Bluetooth cxBluetooth = new Symbol.WPAN.Bluetooth.Bluetooth();
            if (cxBluetooth.IsEnabled == false)
            {
                cxBluetooth.Enable();
            }
            SerialPort port = null;

            try
            {
                port = new SerialPort(BTPrinterPort);
            }
            catch (System.Exception ex)
            {
                bool BTNieWykryto = false;
                try
                {
                    if (Parametry.BTPrinterName != "")
                    {
                        okno.CursorShow();
                        cxBluetooth.RemoteDevices.Refresh();
                        for (int df = 0; df < cxBluetooth.RemoteDevices.Length; df++)
                        {
                            Symbol.WPAN.Bluetooth.RemoteDevice dv = cxBluetooth.RemoteDevices[df];
                            if (Parametry.BTPrinterName == dv.Name)
                            {
                                if (Parametry.BTPIN == "")
                                {
                                    try
                                    {
                                        dv.Pair();
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException bta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(bta.Message);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        dv.Pair(Parametry.BTPIN);
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException b3ta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(b3ta.Message);
                                    }
                                }
                                if (BTNieWykryto)
                                {
                                    cxBluetooth.RefreshAvailableComPorts();
                                    Parametry.BTPrinterPort = "COM" + dv.LocalComPort.ToString().Replace("COM", "");
                                }
                            }
                        }
                    }
                    port = new SerialPort(Parametry.BTPrinterPort);
                }
                catch
                {
                }
            }

            byte[] bufor;

            try
            {
                // The first attempt uses the caller's baud rate on the caller's port, or on
                // Parametry.BTPrinterPort if that port object could not be made.
                port.BaudRate = BTPrinterBaudrate;
                port.WriteBufferSize = 4096;
                port.WriteTimeout = 10000;

                if (port.IsOpen == false)
                {
                    port.Open();
                }

                bufor = Encoding.GetEncoding(1250).GetBytes(tekst);
                port.Write(bufor, 0, bufor.Length);
            }
            catch (System.IO.IOException)
            {
                okno.CursorHide();

                try
                {
                    if (port.IsOpen == true)
                    {
                        port.Close();
                    }
                }
                catch
                {
                }
                ponow = true;
            }
            catch (System.Exception)
            {
                okno.CursorHide();
                try
                {
                    if (port.IsOpen == true)
                    {
                        port.Close();
                    }
                }
                catch
                {
                }
                ponow = true;
            }
            if (ponow)
            {
                bool BTNieWykryto = false;
                try
                {

                    if (Parametry.BTPrinterName != "")
                    {
                        okno.CursorShow();
                        cxBluetooth.RemoteDevices.Refresh();
                        for (int df = 0; df < cxBluetooth.RemoteDevices.Length; df++)
                        {
                            Symbol.WPAN.Bluetooth.RemoteDevice dv = cxBluetooth.RemoteDevices[df];
                            if (Parametry.BTPrinterName == dv.Name)
                            {
                                if (Parametry.BTPIN == "")
                                {
                                    try
                                    {
                                        dv.Pair();
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException bta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(bta.Message);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        dv.Pair(Parametry.BTPIN);
                                        BTNieWykryto = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException b3ta)
                                    {
                                        okno.CursorHide();
                                        MessageBox.Show(b3ta.Message);

                                    }
                                }
                                if (BTNieWykryto)
                                {
                                    cxBluetooth.RefreshAvailableComPorts();
                                    Parametry.BTPrinterPort = "COM" + dv.LocalComPort.ToString().Replace("COM", "");
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
                try
                {
                    port = new SerialPort(Parametry.BTPrinterPort);
                    port.WriteBufferSize = 4096;
                    port.WriteTimeout = 10000;
                }
                catch (System.Exception)
                {
                }
                try
                {
                    if (port.IsOpen == false)
                    {
                        port.Open();
                    }
                    bufor = Encoding.GetEncoding(1250).GetBytes(tekst);
                    port.Write(bufor, 0, bufor.Length);
                }
                catch (System.IO.IOException ex)
                {
                    okno.CursorHide();
                    MessageBox.Show("Błąd przy próbie wydruku.\n" + ex.Message);
                    try
                    {
                        if (port.IsOpen == true)
                        {
                            port.Close();
                        }
                    }
                    catch
                    {
                    }
                    return;
                }
                catch (System.Exception ex)
                {
                    okno.CursorHide();
                    MessageBox.Show("Błąd przy próbie wydruku.\n" + ex.Message);
                    try
                    {
                        if (port.IsOpen == true)
                        {
                            port.Close();
                        }
                    }
                    catch
                    {
                    }
                    return;
                }
            }

            okno.CursorHide();
            if (port == null) return;
            try
            {
                if (port.IsOpen == true)
                {
                    port.Close();
                }

                port.Dispose();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Fills the markdown template line by line and returns the ZPL text, or "" if the template
        /// cannot be read or is empty. bezPrzeceny prints a plain price label: the new-price slot
        /// shows cena_stara, and markdown lines are dropped. BezCeny drops the price lines. The
        /// result is only built here; sending it is left to the caller.
        /// </summary>
        public string PrintPrzecena(decimal cena_stara, decimal cena_nowa, ClassItem item, int ile_etykiet, string przyczyna, DateTime data_waznosci, string typ_naklejki, string barcode, bool bezPrzeceny, bool BezCeny)
        {
            string input = "";
            System.IO.StreamReader sw = null;
            try
            {
                // The template is read in code page 1250, the one the label is printed in, so
                // Polish letters in it, such as in the "Ważne do:" line checked below, stay.
                sw = new System.IO.StreamReader(Program.ApplicationPath + "\\szablony\\przecena(200dpi).ets", Encoding.GetEncoding(1250));
                input = sw.ReadToEnd();
                sw.Close();
            }
            catch
            {
            }
            if (sw != null)
            {
                sw.Dispose();
            }
            // An unreadable or empty template gives "", so callers can test for empty text before
            // sending.
            if (input == "") return "";
            string wynik = "";
            // Splitting on '\n' keeps any '\r' at the end of each line, and each line is written
            // back with '\n', so CRLF endings survive. One extra '\n' follows the last line.
            foreach (string row in input.Split('\n'))
            {
                string tekstDocelowy = row;
                // The template must hold ^PQ with the count left out: with ile_etykiet 3,
                // "^PQ,0,1" becomes "^PQ3,0,1". A template with "^PQ1" would become "^PQ31".
                if (tekstDocelowy.Contains("^PQ"))
                {
                    tekstDocelowy = tekstDocelowy.Replace("^PQ", "^PQ" + ile_etykiet.ToString());
                }
                // A line that is blanked stays in the output as an empty line, not removed.
                if (tekstDocelowy.Contains("_powod_przeceny_"))
                {
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = "";
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_powod_przeceny_", przyczyna);
                    }
                }
                if (tekstDocelowy.Contains("_nazwa_towaru_"))
                {
                    tekstDocelowy = tekstDocelowy.Replace("_nazwa_towaru_", item.Nazwa);
                }
                if (tekstDocelowy.Contains("_producent_"))
                {
                    tekstDocelowy = tekstDocelowy.Replace("_producent_", item.Marka);
                }
                // Prices use two decimals and the current culture's separator: 12.5 becomes
                // "12.50zł" or "12,50zł". The old price line goes away in both plain and no-price
                // modes.
                if (tekstDocelowy.Contains("_cena_stara_"))
                {
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = "";                        
                    }
                    else if (BezCeny)
                    {
                        tekstDocelowy = "";
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_cena_stara_", cena_stara.ToString("0.00") + "zł");
                    }
                }
                // Four cases: with plain mode and a price, the old price fills the new-price slot;
                // with plain mode and BezCeny, the line is blanked. Outside plain mode, BezCeny
                // blanks the line, and otherwise the new price is written.
                if (tekstDocelowy.Contains("_cena_nowa_"))
                {
                    {
                        if (bezPrzeceny)
                        {
                            if (BezCeny)
                            {
                                tekstDocelowy = "";
                            }
                            else
                            {
                                tekstDocelowy = tekstDocelowy.Replace("_cena_nowa_", cena_stara.ToString("0.00") + "zł");

                            }
                        }
                        else if (BezCeny)
                        {
                            tekstDocelowy = "";
                        }
                        else
                        {
                            tekstDocelowy = tekstDocelowy.Replace("_cena_nowa_", cena_nowa.ToString("0.00") + "zł");
                        }
                    }
                }
                // The expiry is written as year.month.day with literal dots and zero-padded parts;
                // the time of day is dropped.
                if (tekstDocelowy.Contains("_data_waznosci_"))
                {
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = "";
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_data_waznosci_", data_waznosci.Date.ToString("yyyy.MM.dd"));
                    }
                }
                if (tekstDocelowy.Contains("_typ_naklejki_"))
                {
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = "";
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_typ_naklejki_", typ_naklejki);
                    }
                }
                // The barcode is inserted in every mode, unlike the price and markdown fields.
                if (tekstDocelowy.Contains("_barcode_"))
                {
                    tekstDocelowy = tekstDocelowy.Replace("_barcode_", barcode);
                }
                string cena_za_jm = "";
                // Per-unit price is cena_nowa divided by item.przelicznik. With 7.49 and 0.5 it
                // gives "CENA ZA " + JMDoEtykiety + "=14.98zł". A zero przelicznik with a
                // non-empty jm makes decimal.Divide throw, and nothing here catches it. This is
                // computed on every line, whichever placeholder it holds.
                if (item.jm != "")
                {
                    cena_za_jm = "CENA ZA " + item.JMDoEtykiety + "=" + decimal.Divide(cena_nowa, item.przelicznik).ToString("0.00") + "zł";
                }
                int procent = 100;
                // The discount is truncated toward zero by the int cast: old 10.00 and new 7.49
                // give 0.251 * 100 = 25.1, printed as 25%. An old price of 0 gives 100.
                if (cena_stara != 0)
                {
                    procent = (int)(decimal.Divide((cena_stara - cena_nowa), (cena_stara)) * 100);
                }
                // With BezCeny the line is blanked first, so the replace that follows runs on an
                // empty string and the line stays empty. Otherwise plain mode uses the item's own
                // per-unit text, and markdown mode uses the value computed from cena_nowa.
                if (tekstDocelowy.Contains("_przelicznik_nowy_"))
                {
                    if (BezCeny)
                    {
                        tekstDocelowy = "";
                    }
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_przelicznik_nowy_", item.CenaZaJM_Napis);
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_przelicznik_nowy_", cena_za_jm);
                    }
                }
                if (tekstDocelowy.Contains("_procent_"))
                {
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = "";
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_procent_", procent.ToString() + "%");
                    }
                }
                // In plain mode, template lines that hold no placeholder but belong to the
                // markdown design are also dropped. These are the "Ważne do:" and "Taniej o" text
                // fields, matched case-insensitively after ToLower, and every ^GB graphic box.
                if (bezPrzeceny)
                {
                    if (tekstDocelowy.ToLower().Contains("fdważne do:"))
                    {
                        tekstDocelowy = "";
                    }
                    if (tekstDocelowy.ToLower().Contains("fdtaniej o"))
                    {
                        tekstDocelowy = "";
                    }
                    if (tekstDocelowy.ToLower().Contains("^gb"))
                    {
                        tekstDocelowy = "";
                    }
                }

                // String concatenation builds the result one line at a time, so the cost grows
                // with template length; templates are small label files.
                wynik += tekstDocelowy + "\n";

            }
            return wynik;
        }
        /// <summary>
        /// Builds the same text as PrintPrzecena, from the same template file, with the same
        /// placeholder rules. It returns "" when the template is missing or empty.
        /// </summary>
        public string PrintPrzecenaNaklejka(decimal cena_stara, decimal cena_nowa, ClassItem item, int ile_etykiet, string przyczyna, DateTime data_waznosci, string typ_naklejki, string barcode, bool bezPrzeceny, bool BezCeny)
        {
            string input = "";
            System.IO.StreamReader sw = null;
            try
            {
                sw = new System.IO.StreamReader(Program.ApplicationPath + "\\szablony\\przecena(200dpi).ets", Encoding.GetEncoding(1250));
                input = sw.ReadToEnd();
                sw.Close();
            }
            catch
            {
            }
            if (sw != null)
            {
                sw.Dispose();
            }
            if (input == "") return "";
            string wynik = "";
            foreach (string row in input.Split('\n'))
            {
                string tekstDocelowy = row;
                if (tekstDocelowy.Contains("^PQ"))
                {
                    tekstDocelowy = tekstDocelowy.Replace("^PQ", "^PQ" + ile_etykiet.ToString());
                }
                if (tekstDocelowy.Contains("_powod_przeceny_"))
                {
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = "";
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_powod_przeceny_", przyczyna);
                    }
                }
                if (tekstDocelowy.Contains("_nazwa_towaru_"))
                {
                    tekstDocelowy = tekstDocelowy.Replace("_nazwa_towaru_", item.Nazwa);
                }
                if (tekstDocelowy.Contains("_producent_"))
                {
                    tekstDocelowy = tekstDocelowy.Replace("_producent_", item.Marka);
                }
                if (tekstDocelowy.Contains("_cena_stara_"))
                {
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = "";
                    }
                    else if (BezCeny)
                    {
                        tekstDocelowy = "";
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_cena_stara_", cena_stara.ToString("0.00") + "zł");
                    }
                }
                if (tekstDocelowy.Contains("_cena_nowa_"))
                {
                    {
                        if (bezPrzeceny)
                        {
                            if (BezCeny)
                            {
                                tekstDocelowy = "";
                            }
                            else
                            {
                                tekstDocelowy = tekstDocelowy.Replace("_cena_nowa_", cena_stara.ToString("0.00") + "zł");

                            }
                        }
                        else if (BezCeny)
                        {
                            tekstDocelowy = "";
                        }
                        else
                        {
                            tekstDocelowy = tekstDocelowy.Replace("_cena_nowa_", cena_nowa.ToString("0.00") + "zł");
                        }
                    }
                }
                if (tekstDocelowy.Contains("_data_waznosci_"))
                {
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = "";
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_data_waznosci_", data_waznosci.Date.ToString("yyyy.MM.dd"));
                    }
                }
                if (tekstDocelowy.Contains("_typ_naklejki_"))
                {
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = "";
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_typ_naklejki_", typ_naklejki);
                    }
                }
                if (tekstDocelowy.Contains("_barcode_"))
                {
                    tekstDocelowy = tekstDocelowy.Replace("_barcode_", barcode);
                }
                string cena_za_jm = "";
                if (item.jm != "")
                {
                    cena_za_jm = "CENA ZA " + item.JMDoEtykiety + "=" + decimal.Divide(cena_nowa, item.przelicznik).ToString("0.00") + "zł";
                }
                int procent = 100;
                if (cena_stara != 0)
                {
                    procent = (int)(decimal.Divide((cena_stara - cena_nowa), (cena_stara)) * 100);
                }
                if (tekstDocelowy.Contains("_przelicznik_nowy_"))
                {
                    if (BezCeny)
                    {
                        tekstDocelowy = "";
                    }
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_przelicznik_nowy_", item.CenaZaJM_Napis);
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_przelicznik_nowy_", cena_za_jm);
                    }
                }
                if (tekstDocelowy.Contains("_procent_"))
                {
                    if (bezPrzeceny)
                    {
                        tekstDocelowy = "";
                    }
                    else
                    {
                        tekstDocelowy = tekstDocelowy.Replace("_procent_", procent.ToString() + "%");
                    }
                }
                if (bezPrzeceny)
                {
                    if (tekstDocelowy.ToLower().Contains("fdważne do:"))
                    {
                        tekstDocelowy = "";
                    }
                    if (tekstDocelowy.ToLower().Contains("fdtaniej o"))
                    {
                        tekstDocelowy = "";
                    }
                    if (tekstDocelowy.ToLower().Contains("^gb"))
                    {
                        tekstDocelowy = "";
                    }
                }

                wynik += tekstDocelowy + "\n";

            }
            return wynik;
        }
        /// <summary>
        /// When Parametry.BTEtykietaJakoNaklejka is off, the input is returned unchanged. Otherwise
        /// two exact ZPL settings are rewritten so a label layout prints on sticker stock.
        /// </summary>
        public string EtykietaJakoNaklejka(string input)
        {
            string wynik = "";
            if (!Parametry.BTEtykietaJakoNaklejka) return input;
            wynik = input;
            // ^MNM (mark sensing) becomes ^MNY (gap/notch sensing between separate labels); only
            // this exact text is matched.
            wynik = wynik.Replace("^MNM", "^MNY");
            // Label home moves 8 dots along x. Only the exact "^LH0,0" is changed, so a template
            // with any other ^LH keeps its own origin.
            wynik = wynik.Replace("^LH0,0", "^LH8,0");
            return wynik;
        }
        #endregion
    }
}
