// Stand-in for the InTheHand.Net Bluetooth library: addresses parse, and a connection fails
// since no Bluetooth device is in range of this machine.
using System;
using System.IO;
using System.Net.Sockets;

namespace InTheHand.Net
{
    public class BluetoothAddress
    {
        public ulong Value { get; private set; }

        public static BluetoothAddress Parse(string address)
        {
            return new BluetoothAddress { Value = ulong.Parse(address.Replace(":", "").Replace("-", ""), System.Globalization.NumberStyles.HexNumber) };
        }
    }

    public class BluetoothEndPoint
    {
        public BluetoothEndPoint(BluetoothAddress address, Guid service) { }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public static class BluetoothService
    {
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }
}

namespace InTheHand.Net.Sockets
{
    public class BluetoothClient
    {
        public bool Connected { get; private set; }

        public void Connect(BluetoothAddress address, Guid service)
        {
            // Always throws HostUnreachable without trying the address, and Connected stays false.
            // The real client attempts a connection and throws only when it fails.
            throw new SocketException((int)SocketError.HostUnreachable);
        }

        public Stream GetStream() { throw new InvalidOperationException("Not connected"); }
        public void Close() { Connected = false; }
    }
}
