// Stand-in for the Symbol.WPAN.Bluetooth SDK: the radio reports itself on and a device search
// finds no remote device, since this machine has no Bluetooth printer in range.
using System;
using System.Collections.Generic;

namespace Symbol.WPAN.Bluetooth
{
    public class OperationFailureException : Exception
    {
        public OperationFailureException(string message) : base(message) { }
    }

    public class DeviceClass
    {
        public enum MajorClass { MISCELLANEOUS = 0, IMAGING = 1536 }
        public enum ImageMinorClass { UNCLASSIFIED = 0, PRINTER = 12160 }
    }

    public class ClassOfDevice
    {
        public DeviceClass.MajorClass MajorClass { get; set; }
        public DeviceClass.ImageMinorClass MinorClass { get; set; }
    }

    public class RemoteDevice
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public bool IsPaired { get; private set; }
        public int LocalComPort { get; set; }
        public ClassOfDevice ClassOfDevice { get; } = new ClassOfDevice();

        public void Pair() { IsPaired = true; }
        public void Pair(string pin) { IsPaired = true; }
        public void UnPair() { IsPaired = false; }
    }

    public class RemoteDevices
    {
        private readonly List<RemoteDevice> found = new List<RemoteDevice>();

        public int Length { get { return found.Count; } }
        public RemoteDevice this[int index] { get { return found[index]; } }

        // A search over the air: nothing answers on this machine.
        public void Refresh() { found.Clear(); }
    }

    public class Bluetooth : IDisposable
    {
        public bool IsEnabled { get; private set; } = true;
        public RemoteDevices RemoteDevices { get; } = new RemoteDevices();

        public void Enable() { IsEnabled = true; }
        public void RefreshAvailableComPorts() { }
        public void Dispose() { }
    }
}
