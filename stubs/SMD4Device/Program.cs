// Stand-in for an SMD4 drive attached to this machine, which has none: a console program, run
// under Mono as root, that plays one drive until it is stopped (Ctrl+C or SIGTERM). It offers
//  - USB: a pseudo-terminal linked at /dev/ttyACM<n>, recorded in the registry as Windows records
//    a plugged-in USB serial device (VID 335D, PID 1CD4);
//  - COM (RS-485): a pseudo-terminal linked at /dev/ttyUSB<n>;
//  - Ethernet: TCP 11312 (text protocol) and 502 (Modbus TCP) on 127.0.0.1.
// Each serial port speaks the protocol set for its interface, text at start. On exit it removes
// its registry key and its links.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using EasyModbus;
using Microsoft.Win32;
using Mono.Unix;
using Mono.Unix.Native;

namespace SMD4Device
{
    static class Program
    {
        const string UsbKey = @"SYSTEM\CurrentControlSet\Enum\USB\VID_335D&PID_1CD4";
        static readonly Drive drive = new Drive();

        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);

        static int Main()
        {
            string usb = FreeName("/dev/ttyACM"), com = FreeName("/dev/ttyUSB");
            string serial = drive.Text("SYS:BSN").Split(',').Last();
            try
            {
                SerialPort(usb, "COMS:USB:PROTOCOL");
                SerialPort(com, "COMS:SERIAL:PROTOCOL");
                using (var key = Registry.LocalMachine.CreateSubKey($@"{UsbKey}\{serial}\Device Parameters"))
                    key.SetValue("PortName", usb);
                Listen(11312, TextTcp);
                Listen(502, ModbusTcp);
                Console.WriteLine($"SMD4 stand-in ready: USB {usb}, COM {com}, TCP 127.0.0.1:11312 text, 127.0.0.1:502 Modbus");
                UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) });
                return 0;
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree($@"{UsbKey}\{serial}", false);
                File.Delete(usb);
                File.Delete(com);
            }
        }

        static string FreeName(string prefix) => Enumerable.Range(0, 100).Select(i => prefix + i).First(p => !File.Exists(p) && !Directory.Exists(p));

        /// <summary>
        /// Opens a pseudo-terminal, links its slave side at the given path and serves it. The
        /// stand-in keeps the slave open itself so that clients can close and reopen it at will.
        /// </summary>
        static void SerialPort(string link, string protocolMnemonic)
        {
            int master = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("No pseudo-terminal: " + Marshal.GetLastWin32Error());
            string slavePath = Marshal.PtrToStringAnsi(ptsname(master));
            int slave = Syscall.open(slavePath, OpenFlags.O_RDWR | OpenFlags.O_NOCTTY);
            var termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            if (Syscall.symlink(slavePath, link) != 0)
                throw new IOException($"Cannot link {link}: {Stdlib.GetLastError()}");
            var stream = new UnixStream(master, true);
            Start(() => Serve(stream, () => drive.Protocol(protocolMnemonic) == 1));
        }

        static void Start(ThreadStart run) => new Thread(run) { IsBackground = true }.Start();

        /// <summary>
        /// Answers one serial link: text lines, or Modbus RTU frames for this drive's slave address,
        /// whichever the interface is set to. A reply goes out in the protocol of its request.
        /// </summary>
        static void Serve(Stream stream, Func<bool> modbus)
        {
            var buffer = new MemoryStream();
            var chunk = new byte[512];
            DateTime last = DateTime.UtcNow;
            while (true)
            {
                int n = stream.Read(chunk, 0, chunk.Length);
                if (n <= 0)
                {
                    Thread.Sleep(10);
                    continue;
                }
                // Bytes after a pause start a new request.
                if ((DateTime.UtcNow - last).TotalMilliseconds > 50)
                    buffer.SetLength(0);
                last = DateTime.UtcNow;
                buffer.Write(chunk, 0, n);
                byte[] reply;
                while ((reply = modbus() ? Rtu(buffer) : TextLine(buffer)) != null)
                    stream.Write(reply, 0, reply.Length);
            }
        }

        static byte[] Take(MemoryStream buffer, int count)
        {
            byte[] all = buffer.ToArray();
            buffer.SetLength(0);
            buffer.Write(all, count, all.Length - count);
            return all.Take(count).ToArray();
        }

        /// <summary>
        /// One complete line from the buffer, answered; an empty array for a request without reply.
        /// </summary>
        static byte[] TextLine(MemoryStream buffer)
        {
            int end = Array.IndexOf(buffer.ToArray(), (byte)'\n');
            if (end < 0)
                return null;
            string line = Encoding.ASCII.GetString(Take(buffer, end + 1)).Trim();
            string reply = line.Length == 0 ? null : drive.Text(line);
            return reply == null ? new byte[0] : Encoding.ASCII.GetBytes(reply + "\r\n");
        }

        static byte[] Rtu(MemoryStream buffer)
        {
            byte[] b = buffer.ToArray();
            if (b.Length < 8)
                return null;
            int length = b[1] == 15 || b[1] == 16 ? 9 + b[6] : 8;
            if (b.Length < length)
                return null;
            byte[] frame = Take(buffer, length);
            if (BitConverter.ToUInt16(frame, length - 2) != ModbusClient.Crc16(frame, length - 2))
            {
                buffer.SetLength(0);
                return new byte[0];
            }
            if (frame[0] != drive.SlaveAddress)
                return new byte[0];
            byte[] reply = new[] { frame[0] }.Concat(drive.Modbus(frame.Skip(1).Take(length - 3).ToArray())).ToArray();
            return reply.Concat(BitConverter.GetBytes(ModbusClient.Crc16(reply, reply.Length))).ToArray();
        }

        static void Listen(int port, Action<NetworkStream> serve)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Start(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    Start(() =>
                    {
                        try { using (client) serve(client.GetStream()); }
                        catch (IOException) { }
                    });
                }
            });
        }

        static void TextTcp(NetworkStream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string reply = line.Trim().Length == 0 ? null : drive.Text(line.Trim());
                if (reply != null)
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r\n");
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        static void ModbusTcp(NetworkStream stream)
        {
            var header = new byte[7];
            while (Read(stream, header))
            {
                var pdu = new byte[(header[4] << 8 | header[5]) - 1];
                if (!Read(stream, pdu))
                    return;
                byte[] reply = drive.Modbus(pdu);
                byte[] frame = header.Take(4).Concat(new[] { (byte)((reply.Length + 1) >> 8), (byte)(reply.Length + 1), header[6] }).Concat(reply).ToArray();
                stream.Write(frame, 0, frame.Length);
            }
        }

        static bool Read(Stream stream, byte[] buffer)
        {
            for (int n = 0, got; n < buffer.Length; n += got)
                if ((got = stream.Read(buffer, n, buffer.Length - n)) <= 0)
                    return false;
            return true;
        }
    }
}
