// Stand-in for the store PC's transfer program, the other end of the handheld's TCP transfers.
// The handheld connects and sends nothing first; the PC decides the direction. This one serves
// the oldest file waiting in FOLDER/do_kolektora (PC_SENDING_DATA header with the PC's time, the
// file, close; the file then moves to FOLDER/wyslane), and when none waits it asks for data
// (PC_WAIT_FOR_DATA) and keeps what arrives as FOLDER/z_kolektora/NNNN.dat.
// Usage: mono Host.exe PORT FOLDER   (listens on 127.0.0.1)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Host
{
    public class Host
    {
        private readonly TcpListener listener;
        private readonly string folder;

        public Host(int port, string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(Path.Combine(folder, "do_kolektora"));
            Directory.CreateDirectory(Path.Combine(folder, "wyslane"));
            Directory.CreateDirectory(Path.Combine(folder, "z_kolektora"));
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public static byte[] Header(string command)
        {
            return Encoding.ASCII.GetBytes(command.PadRight(256, ' '));
        }

        /// <summary>
        /// Serves one connection; returns the path of the file sent or received.
        /// </summary>
        public string Serve()
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                string waiting = Directory.GetFiles(Path.Combine(folder, "do_kolektora")).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
                if (waiting != null)
                {
                    byte[] data = File.ReadAllBytes(waiting);
                    stream.Write(Header("PC_SENDING_DATA" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), 0, 256);
                    stream.Write(data, 0, data.Length);
                    string sent = Path.Combine(folder, "wyslane", Path.GetFileName(waiting));
                    File.Delete(sent);
                    File.Move(waiting, sent);
                    return sent;
                }
                stream.Write(Header("PC_WAIT_FOR_DATA"), 0, 256);
                string received = Path.Combine(folder, "z_kolektora", (Directory.GetFiles(Path.Combine(folder, "z_kolektora")).Length + 1).ToString("0000") + ".dat");
                using (FileStream file = File.Create(received))
                    stream.CopyTo(file);
                if (new FileInfo(received).Length > 0)
                    return received;
                // The handheld hung up without sending: it wanted a file.
                File.Delete(received);
                return "";
            }
        }

        public void Stop()
        {
            listener.Stop();
        }

        public static void Main(string[] args)
        {
            Host host = new Host(int.Parse(args[0]), args[1]);
            Console.WriteLine("PC stand-in on 127.0.0.1:" + host.Port + ", folder " + Path.GetFullPath(args[1]));
            while (true)
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + host.Serve());
        }
    }
}
