// Stand-in for the Symbol.Barcode2 scanner SDK of the handheld. This machine has no scanner:
// Devices.SupportedDevices is empty, so the windows take codes typed into their text boxes.
using System;

namespace Symbol.Barcode2
{
    public enum DEVICETYPES
    {
        BARCODE_DEVICE, CAMERA, EMBEDDED_IMAGER_2D, IMAGER_2D, INTERNAL1D, INTERNAL2D, INTERNAL_SCANNER,
        IntegratedImagerScanner, IntegratedLaser, IntegratedScanner, LASER_LINEAR, LI3678
    }

    public enum DecoderTypes { UNKNOWN, DATAMATRIX, MicroPDF, PDF417, PDF_417 = PDF417 }

    public enum Preambles
    {
        NONE, SYSTEM_CHAR, PREAMBLE_NONE = NONE, PREAMBLE_SYSTEMCHAR = SYSTEM_CHAR,
        SYSTEM_CHARACTER = SYSTEM_CHAR, SYS_CHAR = SYSTEM_CHAR
    }

    public class Device
    {
        public DEVICETYPES DeviceType { get; set; }
    }

    public static class Devices
    {
        public static readonly Device[] SupportedDevices = new Device[0];
    }

    public class ScanData
    {
        public string Text { get; set; }
        public DecoderTypes Type { get; set; }
    }

    public class ScanDataCollection
    {
        public ScanData GetFirst { get; set; }
    }

    public class Barcode2 : IDisposable
    {
        public delegate void OnScanHandler(ScanDataCollection scanDataCollection);
        public event OnScanHandler OnScan;
        public Config Config { get; } = new Config();

        public Barcode2(Device device)
        {
            if (device == null) throw new ArgumentNullException("device", "No scanner on this machine");
        }

        /// <summary>
        /// Enable, Disable and Scan do nothing here, and OnScan is never raised. The real scanner
        /// raises OnScan when a read completes.
        /// </summary>
        public void Enable() { }
        public void Disable() { }
        public void Scan() { }
        public void Dispose() { OnScan = null; }
    }

    public class Config
    {
        public ScannerConfig Scanner { get; } = new ScannerConfig();
        public DecodersConfig Decoders { get; } = new DecodersConfig();
        /// <summary>
        /// Applies nothing in this stub. The SDK sends the Config values to the scanner here.
        /// </summary>
        public void SetAllParameters() { }
    }

    public class ScannerConfig
    {
        public string DecodeWaveFile { get; set; }
        public uint DecodeBeepTime { get; set; }
    }

    public class DecodersConfig
    {
        public UpcaConfig UPCA { get; } = new UpcaConfig();
    }

    public class UpcaConfig
    {
        public Preambles Preamble { get; set; }
    }
}
