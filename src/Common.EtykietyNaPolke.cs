/*
 * Builds shelf-label print jobs and writes them to a Bluetooth printer over a serial port.
 * PrintPolka picks the label size, enables Bluetooth and creates a SerialPort. If that fails, it
 * pairs with the remote device named in the settings and stores that device's COM port in
 * Parametry.BTPrinterPort. Each item's template is read, optionally converted by
 * EtykietaJakoNaklejka, filled by EtykietaNaPolke and appended to one job string sent in a single
 * write. A failed open or write triggers one more pairing pass and one retry. PrintPolka also sets
 * Parametry.BTPRinterDpi to 200, which EtykietaNaPolke reads to scale coordinates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
namespace PriceChecker
{
    partial class Common
    {
        /// <summary>
        /// Prints one label, in one copy, for each index from 0 to ipromo.Count - 1. printitem and
        /// rodzaj are read at the same index, so all three lists must be aligned by position and at
        /// least as long as ipromo.
        /// </summary>
        public void PrintPolka(List<ClassItem> printitem, List<ClassItemPromo> ipromo, List<enumRodzajEtykiety> rodzaj)
        {
            // The setting is compared as an exact string with a decimal comma. Any value other
            // than the two known sizes keeps the 52x38 default.
            enumRozmiarEtykiety etykieta = enumRozmiarEtykiety.E52x38;
            if (Parametry.BTPolkaEtykietaSize == "52,5x38")
                etykieta = enumRozmiarEtykiety.E52x38;
            if (Parametry.BTPolkaEtykietaSize == "52,5x30")
                etykieta = enumRozmiarEtykiety.E52x30;
            okno.CursorShow();
            // An empty printer name ends the call before Bluetooth or the port is touched.
            if (Parametry.BTPrinterName == "")
			{
                okno.CursorHide();
                new MessageBoxEx().Show("Nie zdefiniowano drukarki Bluetooth");
                return;
            }
            // This Bluetooth object is kept for the whole call because the retry path below uses
            // it again to re-pair.
            Symbol.WPAN.Bluetooth.Bluetooth b = new Symbol.WPAN.Bluetooth.Bluetooth();
            if (!b.IsEnabled)
            {
                b.Enable();
            }
            System.IO.Ports.SerialPort p = null;
            try
            {
                // The port is only opened later, at the write step. If creating it throws, the
                // catch block tries to pair with the printer to get a fresh port name.
                p = new System.IO.Ports.SerialPort(Parametry.BTPrinterPort);
			}
            catch (Exception ex)
            {
				okno.CursorHide();
				bool bConnected = false;

				try
				{
					if (Parametry.BTPrinterName != "")
					{
                        okno.CursorShow();
						// The device list is refreshed before scanning, and every remote device
						// whose Name exactly equals the configured printer name goes through the
						// pairing attempt.
						b.RemoteDevices.Refresh();
						for (int cnt = 0; cnt < b.RemoteDevices.Length; cnt++)
						{
							Symbol.WPAN.Bluetooth.RemoteDevice remote = b.RemoteDevices[cnt];
							if (Parametry.BTPrinterName == remote.Name)
							{
								// With no PIN, pairing is tried without one, and both success and
								// failure jump to _connected. With a PIN, a failure shows the
								// message and falls through with bConnected still false.
								if (Parametry.BTPIN == "")
								{
									try
									{
										remote.Pair();
										bConnected = true;
										goto _connected;
									}
									catch (Symbol.WPAN.Bluetooth.OperationFailureException fex)
									{
                                        okno.CursorHide();
										System.Windows.Forms.MessageBox.Show(fex.Message);
										goto _connected;
									}
								}
								else
								{
									try
									{
										remote.Pair(Parametry.BTPIN);
										bConnected = true;
									}
									catch (Symbol.WPAN.Bluetooth.OperationFailureException fex)
									{
                                        okno.CursorHide();
										System.Windows.Forms.MessageBox.Show(fex.Message);
									}
								}
							_connected:
								if (bConnected)
								{
									b.RefreshAvailableComPorts();
									// Stripping any "COM" prefix and adding one back gives one
									// form either way, so "COM5" or "5" both become "COM5". The
									// value stays in Parametry for later calls.
									Parametry.BTPrinterPort = "COM" + remote.LocalComPort.ToString().Replace("COM", "");
								}
							}
						}
					}
				}
				catch { }

				// Discovery errors are swallowed above, so the outcome depends only on bConnected.
				// Without a pairing, the original exception is shown and the method ends with p
				// still null.
				if (!bConnected)
				{
					new MessageBoxEx().Show("Błąd przy próbie utworzenia portu.\n" + ex.Message);
					goto _error;
				}

				try
				{
					p = new System.IO.Ports.SerialPort(Parametry.BTPrinterPort);
				}
				catch (Symbol.WPAN.Bluetooth.OperationFailureException ex2)
				{
					new MessageBoxEx().Show("Błąd przy próbie utworzenia portu.\n" + ex2.Message);
					goto _error;
				}
			}
            // The baud rate comes from settings. The 4096-byte write buffer and 10000 ms write
            // timeout bound how long a single Write may block.
            p.BaudRate = Parametry.BTPrinterBaudrate;
            p.WriteBufferSize = 4096;
            p.WriteTimeout = 10000;
            String szablon;
            StreamReader view = null;
            // Fixing the DPI at 200 makes EtykietaNaPolke use a scale of 8 and a right-edge
            // reference of 52. With any other value, both would be 0.
            Parametry.BTPRinterDpi = 200;
            string zlecenie = "";
            // The template file is reopened for every item, chosen by BTNowyFormatEtykiet (v2 or
            // v1) and by label size, and read as ASCII.
            for (int iItem = 0; iItem < ipromo.Count; iItem++)
            {
                try
                {
                    if (Parametry.BTNowyFormatEtykiet)
                    {
						if (etykieta == enumRozmiarEtykiety.E52x38)
                            view = new System.IO.StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x38.v2.ets", Encoding.ASCII);
						if (etykieta == enumRozmiarEtykiety.E52x30)
							view = new System.IO.StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x30.v2.ets", Encoding.ASCII);
					}
					else
					{
						if (etykieta == enumRozmiarEtykiety.E52x38)
							view = new System.IO.StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x38.v1.ets", Encoding.ASCII);
						if (etykieta == enumRozmiarEtykiety.E52x30)
							view = new System.IO.StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x30.v1.ets", Encoding.ASCII);
					}

					// etykieta can only hold one of the two sizes, so a reader is always assigned.
					// A missing or unreadable file lands in the catch below, which ends the job
					// before anything is sent.
					szablon = view.ReadToEnd();
                    try
                    {
                        view.Close();
                        view.Dispose();
                    }
                    catch { }
                }
                catch (Exception ex)
                {
                    okno.CursorHide();
                    new MessageBoxEx().Show(ex.Message, "Błąd drukarki");
                    goto _error;
                }
                // Sticker conversion runs on the raw template, before any placeholder is filled.
                if (Parametry.BTEtykietaJakoNaklejka)
                {
                    szablon = EtykietaJakoNaklejka(szablon);
                }

                // A separate Common instance fills the template, with a copy count of 1 and
                // today's date.
                string z = new Common().EtykietaNaPolke(szablon, printitem[iItem], ipromo[iItem], rodzaj[iItem], Parametry.PolkiDrukujRozszerzone, etykieta, DateTime.Today, 1);
                // "^MMT,N\r\n" survives only in the label at the last index of printitem. The
                // pattern includes "\r" because EtykietaNaPolke splits on '\n' and keeps each
                // line's carriage return.
                if (iItem != printitem.Count-1)
                {
                    z = z.Replace("^MMT,N\r\n", "");
                }
                zlecenie += z;
			}
            // Both catch blocks below act alike: they hide the cursor, close the port if it is
            // open, ignore close errors and request one retry.
            bool bRetry = false;
			try
            {
                if (!p.IsOpen)
                    p.Open();
				// Code page 1250 turns Polish characters such as the "ł" in "zł" into single
				// bytes, applied to the whole job at once.
				byte[] buffer = System.Text.Encoding.GetEncoding(1250).GetBytes(zlecenie);

                p.Write(buffer, 0, buffer.Length);
			}
			catch (System.IO.IOException ex)
            {
                okno.CursorHide();
                try
                {
                    if (p.IsOpen)
                        p.Close();
                }
                catch { }
                bRetry = true;
			}
			catch (Exception ex)
            {
                okno.CursorHide();
                try
                {
                    if (p.IsOpen)
                        p.Close();
                }
                catch { }
                bRetry = true;
			}
            // The retry repeats the discovery and pairing pass. It then builds a new port from
            // Parametry.BTPrinterPort whether or not pairing succeeded, and tries one more open
            // and write.
            if (bRetry)
            {
                bool bConnected = false;

                try
                {
                    if (Parametry.BTPrinterName != "")
                    {
                        okno.CursorShow();
                        b.RemoteDevices.Refresh();
                        for (int cnt = 0; cnt < b.RemoteDevices.Length; cnt++)
                        {
                            Symbol.WPAN.Bluetooth.RemoteDevice remote = b.RemoteDevices[cnt];
                            if (Parametry.BTPrinterName == remote.Name)
                            {
                                if (Parametry.BTPIN == "")
                                {
                                    try
                                    {
                                        remote.Pair();
                                        bConnected = true;
                                        goto _connected;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException fex)
                                    {
                                        okno.CursorHide();
                                        System.Windows.Forms.MessageBox.Show(fex.Message);
                                        goto _connected;
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        remote.Pair(Parametry.BTPIN);
                                        bConnected = true;
                                    }
                                    catch (Symbol.WPAN.Bluetooth.OperationFailureException fex)
                                    {
                                        okno.CursorHide();
                                        System.Windows.Forms.MessageBox.Show(fex.Message);
                                    }
                                }
                            _connected:
                                if (bConnected)
                                {
                                    b.RefreshAvailableComPorts();
                                    Parametry.BTPrinterPort = "COM" + remote.LocalComPort.ToString().Replace("COM", "");
                                }
                            }
                        }
                    }
                }
                catch { }

                try
                {
                    // If creating the new port throws, the error is ignored and p keeps the
                    // earlier, already closed port, which the open below then uses.
                    p = new System.IO.Ports.SerialPort(Parametry.BTPrinterPort);
                    p.WriteBufferSize = 4096;
                    p.WriteTimeout = 10000;
                }
                catch (Exception ex)
                {      
                }

				// A second failure is final: the message is shown, the port is closed if open, and
				// the method jumps to _error.
				try
				{
					if (!p.IsOpen)
						p.Open();
					byte[] buffer = System.Text.Encoding.GetEncoding(1250).GetBytes(zlecenie);

					p.Write(buffer, 0, buffer.Length);
				}
				catch (System.IO.IOException ex)
				{
					okno.CursorHide();
					System.Windows.Forms.MessageBox.Show("Błąd przy próbie wydruku.\n" + ex.Message);
					try
					{
						if (p.IsOpen)
							p.Close();
					}
					catch { }
					goto _error;
				}
				catch (Exception ex)
				{
					okno.CursorHide();
					System.Windows.Forms.MessageBox.Show("Błąd przy próbie wydruku.\n" + ex.Message);
					try
					{
						if (p.IsOpen)
							p.Close();
					}
					catch { }
					goto _error;
				}
			}

            okno.CursorHide();

            if (p == null)
                goto _error;

            // Reached only after a successful write; error jumps land at _error and skip this
            // close and dispose.
            try
            {
                if (p.IsOpen)
                    p.Close();
                p.Dispose();
            }
            catch { }
        _error:;
		}

		/// <summary>
		/// Same flow as the overload above, except that each label's copy count comes from
		/// ilosci_etykiet at the same index. That list must therefore be at least as long as
		/// ipromo.
		/// </summary>
		public void PrintPolka(List<ClassItem> printitem, List<ClassItemPromo> ipromo, List<enumRodzajEtykiety> rodzaj, List<int> ilosci_etykiet)
		{
			enumRozmiarEtykiety etykieta = enumRozmiarEtykiety.E52x38;
			if (Parametry.BTPolkaEtykietaSize == "52,5x38")
				etykieta = enumRozmiarEtykiety.E52x38;
			if (Parametry.BTPolkaEtykietaSize == "52,5x30")
				etykieta = enumRozmiarEtykiety.E52x30;
			okno.CursorShow();
			if (Parametry.BTPrinterName == "")
			{
				okno.CursorHide();
				new MessageBoxEx().Show("Nie zdefiniowano drukarki Bluetooth");
				return;
			}
			Symbol.WPAN.Bluetooth.Bluetooth b = new Symbol.WPAN.Bluetooth.Bluetooth();
			if (!b.IsEnabled)
			{
				b.Enable();
			}
			System.IO.Ports.SerialPort p = null;
			try
			{
				p = new System.IO.Ports.SerialPort(Parametry.BTPrinterPort);
			}
			catch (Exception ex)
			{
				okno.CursorHide();
				bool bConnected = false;

				try
				{
					if (Parametry.BTPrinterName != "")
					{
						okno.CursorShow();
						b.RemoteDevices.Refresh();
						for (int cnt = 0; cnt < b.RemoteDevices.Length; cnt++)
						{
							Symbol.WPAN.Bluetooth.RemoteDevice remote = b.RemoteDevices[cnt];
							if (Parametry.BTPrinterName == remote.Name)
							{
								if (Parametry.BTPIN == "")
								{
									try
									{
										remote.Pair();
										bConnected = true;
										goto _connected;
									}
									catch (Symbol.WPAN.Bluetooth.OperationFailureException fex)
									{
										okno.CursorHide();
										System.Windows.Forms.MessageBox.Show(fex.Message);
										goto _connected;
									}
								}
								else
								{
									try
									{
										remote.Pair(Parametry.BTPIN);
										bConnected = true;
									}
									catch (Symbol.WPAN.Bluetooth.OperationFailureException fex)
									{
										okno.CursorHide();
										System.Windows.Forms.MessageBox.Show(fex.Message);
									}
								}
							_connected:
								if (bConnected)
								{
									b.RefreshAvailableComPorts();
									Parametry.BTPrinterPort = "COM" + remote.LocalComPort.ToString().Replace("COM", "");
								}
							}
						}
					}
				}
				catch { }

				if (!bConnected)
				{
					new MessageBoxEx().Show("Błąd przy próbie utworzenia portu.\n" + ex.Message);
					goto _error;
				}

				try
				{
					p = new System.IO.Ports.SerialPort(Parametry.BTPrinterPort);
				}
				catch (Symbol.WPAN.Bluetooth.OperationFailureException ex2)
				{
					new MessageBoxEx().Show("Błąd przy próbie utworzenia portu.\n" + ex2.Message);
					goto _error;
				}
			}
			p.BaudRate = Parametry.BTPrinterBaudrate;
			p.WriteBufferSize = 4096;
			p.WriteTimeout = 10000;
			String szablon;
			StreamReader view = null;
			Parametry.BTPRinterDpi = 200;
			string zlecenie = "";
			for (int iItem = 0; iItem < ipromo.Count; iItem++)
			{
				try
				{
					if (Parametry.BTNowyFormatEtykiet)
					{
						if (etykieta == enumRozmiarEtykiety.E52x38)
							view = new System.IO.StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x38.v2.ets", Encoding.ASCII);
						if (etykieta == enumRozmiarEtykiety.E52x30)
							view = new System.IO.StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x30.v2.ets", Encoding.ASCII);
					}
					else
					{
						if (etykieta == enumRozmiarEtykiety.E52x38)
							view = new System.IO.StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x38.v1.ets", Encoding.ASCII);
						if (etykieta == enumRozmiarEtykiety.E52x30)
							view = new System.IO.StreamReader(Program.ApplicationPath + "\\szablony\\cn_52x30.v1.ets", Encoding.ASCII);
					}

					szablon = view.ReadToEnd();
					try
					{
						view.Close();
						view.Dispose();
					}
					catch { }
				}
				catch (Exception ex)
				{
					okno.CursorHide();
					new MessageBoxEx().Show(ex.Message, "Błąd drukarki");
					goto _error;
				}
				if (Parametry.BTEtykietaJakoNaklejka)
				{
					szablon = EtykietaJakoNaklejka(szablon);
				}

				// The count becomes the template's ^PQ value, so 3 turns "^PQ1" into "^PQ3".
				string z = new Common().EtykietaNaPolke(szablon, printitem[iItem], ipromo[iItem], rodzaj[iItem], Parametry.PolkiDrukujRozszerzone, etykieta, DateTime.Today, ilosci_etykiet[iItem]);
				if (iItem != printitem.Count - 1)
				{
					z = z.Replace("^MMT,N\r\n", "");
				}
				zlecenie += z;
			}
			bool bRetry = false;
			try
			{
				if (!p.IsOpen)
					p.Open();
				byte[] buffer = System.Text.Encoding.GetEncoding(1250).GetBytes(zlecenie);

				p.Write(buffer, 0, buffer.Length);
			}
			catch (System.IO.IOException ex)
			{
				okno.CursorHide();
				try
				{
					if (p.IsOpen)
						p.Close();
				}
				catch { }
				bRetry = true;
			}
			catch (Exception ex)
			{
				okno.CursorHide();
				try
				{
					if (p.IsOpen)
						p.Close();
				}
				catch { }
				bRetry = true;
			}
			if (bRetry)
			{
				bool bConnected = false;

				try
				{
					if (Parametry.BTPrinterName != "")
					{
						okno.CursorShow();
						b.RemoteDevices.Refresh();
						for (int cnt = 0; cnt < b.RemoteDevices.Length; cnt++)
						{
							Symbol.WPAN.Bluetooth.RemoteDevice remote = b.RemoteDevices[cnt];
							if (Parametry.BTPrinterName == remote.Name)
							{
								if (Parametry.BTPIN == "")
								{
									try
									{
										remote.Pair();
										bConnected = true;
										goto _connected;
									}
									catch (Symbol.WPAN.Bluetooth.OperationFailureException fex)
									{
										okno.CursorHide();
										System.Windows.Forms.MessageBox.Show(fex.Message);
										goto _connected;
									}
								}
								else
								{
									try
									{
										remote.Pair(Parametry.BTPIN);
										bConnected = true;
									}
									catch (Symbol.WPAN.Bluetooth.OperationFailureException fex)
									{
										okno.CursorHide();
										System.Windows.Forms.MessageBox.Show(fex.Message);
									}
								}
							_connected:
								if (bConnected)
								{
									b.RefreshAvailableComPorts();
									Parametry.BTPrinterPort = "COM" + remote.LocalComPort.ToString().Replace("COM", "");
								}
							}
						}
					}
				}
				catch { }

				try
				{
					p = new System.IO.Ports.SerialPort(Parametry.BTPrinterPort);
					p.WriteBufferSize = 4096;
					p.WriteTimeout = 10000;
				}
				catch (Exception ex)
				{
				}

				try
				{
					if (!p.IsOpen)
						p.Open();
					byte[] buffer = System.Text.Encoding.GetEncoding(1250).GetBytes(zlecenie);

					p.Write(buffer, 0, buffer.Length);
				}
				catch (System.IO.IOException ex)
				{
					okno.CursorHide();
					System.Windows.Forms.MessageBox.Show("Błąd przy próbie wydruku.\n" + ex.Message);
					try
					{
						if (p.IsOpen)
							p.Close();
					}
					catch { }
					goto _error;
				}
				catch (Exception ex)
				{
					okno.CursorHide();
					System.Windows.Forms.MessageBox.Show("Błąd przy próbie wydruku.\n" + ex.Message);
					try
					{
						if (p.IsOpen)
							p.Close();
					}
					catch { }
					goto _error;
				}
			}

			okno.CursorHide();

			if (p == null)
				goto _error;

			try
			{
				if (p.IsOpen)
					p.Close();
				p.Dispose();
			}
			catch { }
		_error:;
		}


		/// <summary>
		/// Fills the template line by line. Each piece of the input split on '\n' yields exactly
		/// one output line ending in "\n", including lines blanked to empty. rodzaj selects
		/// promotion handling, and ipromo is read only for promotional kinds.
		/// </summary>
		public string EtykietaNaPolke(string szablon, ClassItem item, ClassItemPromo ipromo, enumRodzajEtykiety rodzaj, bool rozszerzone, enumRozmiarEtykiety rozmiarEtykiety, DateTime data_utworzenia, int ile)
		{
			int gorny_prawy_x = 0;
			int dpi_corrector = 0;
			// dpi_corrector scales every unit-based x coordinate, and gorny_prawy_x is the right
			// edge that price positions are measured back from. At 200 DPI the edge is 52 * 8 =
			// 416; at any other DPI both values stay 0.
			if (Parametry.BTPRinterDpi == 200)
			{
				dpi_corrector = 8;
				gorny_prawy_x = 52;
			}
			string zlecenie = "";
			string rozszerzony = "";

			// Joins five fields with "|": a code from Zarzad (R, St, B, or nothing for other
			// values), face count, "IT" flag, IlewCOLI and active flag. Zero or false gives "-".
			// For example, Reappro, 3, false, 12, "tak" gives "R|3|-|12|A".
			if (rozszerzone)
			{
				if (item.Zarzad == "Reappro")
				{
					rozszerzony += "R";
				}
				if (item.Zarzad == "St.Mag.")
				{
					rozszerzony += "St";
				}
				if (item.Zarzad == "")
				{
					rozszerzony += "B";
				}
				rozszerzony += "|";
				int LiczbaFace = item.FaceLiczba;
				rozszerzony += (LiczbaFace == 0) ? "-" : LiczbaFace.ToString();
				rozszerzony += "|";
				rozszerzony += (item.IsCieszyCenka) ? "IT" : "-";
				rozszerzony += "|";
				rozszerzony += (item.IlewCOLI == 0) ? "-" : item.IlewCOLI.ToString();
				rozszerzony += "|";
				rozszerzony += (item.aktywny.ToUpper() == "TAK") ? "A" : "-";
			}

			// Per-digit widths for the old format, indexed by digit value and summed below to
			// estimate the printed width of the price.
			int[] cyfry = new int[10];
			float[] cyfry2 = new float[10];

			cyfry[0] = 7;
			cyfry[1] = 5;
			cyfry[2] = 6;
			cyfry[3] = 6;
			cyfry[4] = 7;
			cyfry[5] = 7;
			cyfry[6] = 6;
			cyfry[7] = 5;
			cyfry[8] = 7;
			cyfry[9] = 7;

			// separator is the decimal point width in the old format and the gap before the cents
			// in the new one. separatorSize is added once to the total, starprice_corrector enters
			// the new-format total and the "zł" position, and barcode2d_separation fills "_width".
			int separator = 3;
			int separatorSize = 4;
			int starprice_corrector = 13;
			int barcode2d_separation = 140;

			// The new format uses fractional widths. Prices below 10 switch to a wider set and a
			// 180 barcode width.
			if (Parametry.BTNowyFormatEtykiet)
			{
				separator = 4;
				{
					cyfry2[0] = 9.25f;
					cyfry2[1] = 6.75f;
					cyfry2[2] = 8.75f;
					cyfry2[3] = 9.25f;
					cyfry2[4] = 8.75f;
					cyfry2[5] = 9.25f;
					cyfry2[6] = 9.5f;
					cyfry2[7] = 6.75f;
					cyfry2[8] = 9.25f;
					cyfry2[9] = 9.5f;
				}
				if (item.CenaSprzedazy < 10)
				{
					cyfry2[0] = 12;
					cyfry2[1] = 9.25f;
					cyfry2[2] = 12;
					cyfry2[3] = 12;
					cyfry2[4] = 12;
					cyfry2[5] = 12;
					cyfry2[6] = 12;
					cyfry2[7] = 9;
					cyfry2[8] = 12;
					cyfry2[9] = 12.25f;
					separator = 4;
					barcode2d_separation = 180;
				}
			}
			int cena_zakres_size = 0;
			int cena_zakres2_size = 0;
			int separator2 = 24;

			String ceny2 = item.CenaSprzedazy.ToString("0.00");
			var float_cyfry = 0.0f;
			var float_cyfry_ZL = 0.0f;

			// Only integer-part digits are measured, summing floats and truncating once. For 12.34
			// with the normal widths, 6.75 + 8.75 = 15.5, so cena_zakres2_size is 15 and
			// cena_zakres_size is 15 + 4 + 13 + 4 = 36. A '-' sign would make int.Parse throw.
			if (Parametry.BTNowyFormatEtykiet)
			{
				int cena_zl = (int)item.CenaSprzedazy;
				string cena_zl_napis = cena_zl.ToString();
				for (int cnt = 0; cnt < cena_zl_napis.Length; cnt++)
				{
					float_cyfry += cyfry2[int.Parse(cena_zl_napis[cnt].ToString())];
					float_cyfry_ZL += cyfry2[int.Parse(cena_zl_napis[cnt].ToString())];
				}
				cena_zakres_size = (int)float_cyfry;
				cena_zakres2_size = (int)float_cyfry_ZL;
				cena_zakres_size += separator;
				cena_zakres_size += starprice_corrector;
				cena_zakres_size += separatorSize;
			}
			else
			{
				string cena_sprzedazy_napis = item.CenaSprzedazy.ToString("0.00").Replace(",", ".");
				for (int cnt = 0; cnt < cena_sprzedazy_napis.Length; cnt++)
				{
					if (cena_sprzedazy_napis[cnt] == '.')
					{
						cena_zakres_size += separator;
					}
					else
					{
						cena_zakres_size += cyfry[int.Parse(cena_sprzedazy_napis[cnt].ToString())];
					}
				}
				cena_zakres_size += separatorSize;
			}

			// Splitting on '\n' leaves each line's '\r' in place, which is why the ^LH replacement
			// below and the "^MMT,N\r\n" pattern in PrintPolka include it.
			foreach (string line in szablon.Split('\n'))
			{
				string xline = line;
				if (xline.Contains("^PQ1"))
				{
					xline = xline.Replace("^PQ1", "^PQ" + ile.ToString());
				}
				// When an offset is set, the whole ^LH line is replaced and the template's own
				// values are discarded. An offset of 2 at 200 DPI gives "^LH0,16\r".
				if (xline.Contains("^LH") && Parametry.BTEtykietaPrzesuniecie != 0)
				{
					xline = "^LH0," + (Parametry.BTEtykietaPrzesuniecie * dpi_corrector).ToString() + "\r";
				}
				if (xline.Contains("_nazwa_towaru_"))
				{
					xline = xline.Replace("_nazwa_towaru_", item.Nazwa);
				}
				// Each price part replaces "_x" with a computed position. In the new format, 12.34
				// prints "12." at 416 - 36*8 - 24 = 104. In the old format it prints "12.34" at
				// 416 - 31*8 = 168.
				if (xline.Contains("_cena_towaru"))
				{
					if (xline.Contains("_cena_towaru1_"))
					{
						if (Parametry.BTNowyFormatEtykiet)
						{
							xline = xline.Replace("_cena_towaru1_", (((int)item.CenaSprzedazy)).ToString("") + ".");
							xline = xline.Replace("_x", ((gorny_prawy_x * dpi_corrector) - (cena_zakres_size * dpi_corrector) - separator2).ToString());
							xline = xline.Replace("_width", barcode2d_separation.ToString());
						}
						else
						{
							xline = xline.Replace("_cena_towaru1_", item.CenaSprzedazy.ToString("0.00").Replace(",", "."));
							xline = xline.Replace("_x", ((gorny_prawy_x * dpi_corrector) - (cena_zakres_size * dpi_corrector)).ToString());
						}
					}
					// The cents are the fractional part times 100, truncated and padded to two
					// digits. Their new-format x for 12.34 is 416 - 288 + 15*8 + 4*8 - 24 = 256,
					// and the old format empties this placeholder.
					if (xline.Contains("_cena_towaru2_"))
					{
						if (Parametry.BTNowyFormatEtykiet)
						{
							xline = xline.Replace("_cena_towaru2_", ((int)((item.CenaSprzedazy - (int)item.CenaSprzedazy) * 100)).ToString("00"));
							xline = xline.Replace("_x", ((gorny_prawy_x * dpi_corrector) - (cena_zakres_size * dpi_corrector) + (cena_zakres2_size * dpi_corrector) + (separator * dpi_corrector) - separator2).ToString());
						}
						else
						{
							xline = xline.Replace("_cena_towaru2_", "");
							xline = xline.Replace("_x", ((gorny_prawy_x * dpi_corrector) - (cena_zakres_size * dpi_corrector) + (cena_zakres2_size * dpi_corrector)).ToString());
						}
					}
					// In the new format, 12.34 puts "zł" at 416 - 288 + 120 + 32 + 104 - 24 + 8 =
					// 368. In the old format its x is fixed at 416 - 24 - 8 = 384, whatever the
					// price.
					if (xline.Contains("_cena_towaru3_"))
					{
						xline = xline.Replace("_cena_towaru3_", "zł");
						if (Parametry.BTNowyFormatEtykiet)
						{
							int corrctor = 1;
							xline = xline.Replace("_x", ((gorny_prawy_x * dpi_corrector) - (cena_zakres_size * dpi_corrector) + (cena_zakres2_size * dpi_corrector) + (separator * dpi_corrector) + (starprice_corrector * dpi_corrector) - separator2 + (corrctor * dpi_corrector)).ToString());
						}
						else
						{
							xline = xline.Replace("_x", ((gorny_prawy_x * dpi_corrector) - (separator * dpi_corrector) - 8).ToString());
						}
					}
				}
				if (xline.Contains("_data_etykiety_"))
				{
					// The invariant culture keeps the "/" separators literal whatever the device
					// culture.
					xline = xline.Replace("_data_etykiety_", data_utworzenia.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
				}
				if (xline.Contains("_jm_"))
				{
					xline = xline.Replace("_jm_", item.JMGorna);
				}
				if (xline.Contains("_barcode_"))
				{
					xline = xline.Replace("_barcode_", item.EAN);
				}
				if (xline.Contains("_dlv_"))
				{
					xline = xline.Replace("_dlv_", (item.DLV == 0) ? "" : item.DLV.ToString());
				}
				// The 2D code holds the EAN and the dot-decimal price joined by ';'. With
				// BTPrinter2DKontrolny off, the whole line is blanked.
				if (xline.Contains("_barcode2D_"))
				{
					if (Parametry.BTPrinter2DKontrolny)
					{
						xline = xline.Replace("_barcode2D_", item.EAN+";"+item.CenaSprzedazy.ToString("0.00").Replace(",", "."));
						xline = xline.Replace("_width", barcode2d_separation.ToString());
					}
					else
					{
						xline = "";
					}
				}
				if (xline.Contains("_producent_"))
				{
					xline = xline.Replace("_producent_", item.MarkaNaWydruk);
				}
				// Country of origin takes priority. Without it, a positive deposit prints "+
				// kaucja" with its amount, and otherwise the line is blanked.
				if (xline.Contains("_kraj_pochodzenia_"))
				{
					string kp = item.KrajPochodzenia;
					if (kp != "")
					{
						xline = xline.Replace("_kraj_pochodzenia_", item.KrajPochodzenia);
					}
					else if (item.Kaucja > 0.0m)
					{
						xline = xline.Replace("_kraj_pochodzenia_", "+ kaucja " + item.Kaucja.ToString("0.00") + " zl");
					}
					else
					{
						xline = "";
					}
				}
				if (xline.Contains("_przelicznik_"))
				{
					xline = xline.Replace("_przelicznik_", item.CenaZaJM_Napis);
				}
				if (rozszerzone)
				{
					if (xline.Contains("_rozszerzone_"))
					{
						xline = xline.Replace("_rozszerzone_", rozszerzony);
					}
				}
				else
				{
					if (xline.Contains("_rozszerzone_"))
					{
						xline = xline.Replace("_rozszerzone_", "");
					}
				}
				// For same-price promotions, the old-price placeholder is emptied first, so the
				// general replacement below finds nothing; ^GD lines are dropped and "FDPROMO"
				// gets " ***". Other promotions print the old price with a dot decimal and "zł",
				// plus both dates.
				if (rodzaj == enumRodzajEtykiety.Promocyjna || rodzaj == enumRodzajEtykiety.PromocyjnaTaSamaCena)
				{
					if (rodzaj == enumRodzajEtykiety.PromocyjnaTaSamaCena)
					{
						if (xline.Contains("_cena_stara_"))
						{
							xline = xline.Replace("_cena_stara_", "");
						}
						if (xline.Contains("^GD"))
						{
							xline = "";
						}
						if (xline.Contains("FDPROMO"))
						{
							xline = xline.Replace("FDPROMO", "FDPROMO ***");
						}
					}
					if (xline.Contains("_cena_stara_"))
					{
						xline = xline.Replace("_cena_stara_", ipromo.stara.ToString("0.00").Replace(",", ".") + "zł");
					}
					if (xline.Contains("_data_od_"))
					{
						xline = xline.Replace("_data_od_", ipromo.data_start.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
					}
					if (xline.Contains("_data_do_"))
					{
						xline = xline.Replace("_data_do_", ipromo.data_end.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
					}
				}
				else
				{
					// For non-promotional labels, any line holding the old price, a ^GD command or
					// the start date is blanked whole.
					if (xline.Contains("_cena_stara_"))
					{
						xline = "";
					}
					if (xline.Contains("^GD"))
					{
						xline = "";
					}
					if (xline.Contains("_data_od_"))
					{
						xline = "";
					}
				}
				// Blanked lines still get "\n", so they remain as empty lines in the job.
				zlecenie += xline + "\n";
			}
			return zlecenie;
		}

	}
}
