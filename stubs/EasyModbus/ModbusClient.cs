// Stand-in for the EasyModbus library, which no package registry here serves. It is a small Modbus
// master written from this project's callers alone: Modbus TCP (MBAP header) when IPAddress and
// Port are set, Modbus RTU (CRC-16) over a serial port when SerialPort is set. An exception reply
// or a timeout throws.
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace EasyModbus
{
    public class ModbusClient
    {
        public enum RegisterOrder { LowHigh, HighLow }

        public string IPAddress { get; set; }
        public int Port { get; set; } = 502;
        public string SerialPort { get; set; }
        public int Baudrate { get; set; } = 9600;
        public Parity Parity { get; set; } = Parity.None;
        public StopBits StopBits { get; set; } = StopBits.One;
        public byte UnitIdentifier { get; set; } = 1;
        public int ConnectionTimeout { get; set; } = 1000;
        public int NumberOfRetries { get; set; } = 3;

        TcpClient tcp;
        SerialPort serial;
        ushort transactionId;

        /// <summary>
        /// Opens the link; a client already connected stays as it is.
        /// </summary>
        public void Connect()
        {
            if (serial != null || tcp != null)
                return;
            if (SerialPort != null)
            {
                // A serial port that fails to open leaves serial null, so a later Connect tries
                // again rather than returning early.
                serial = new SerialPort(SerialPort, Baudrate, Parity, 8, StopBits) { ReadTimeout = ConnectionTimeout, WriteTimeout = ConnectionTimeout };
                try { serial.Open(); } catch { serial = null; throw; }
            }
            else
            {
                var client = new TcpClient();
                if (!client.ConnectAsync(IPAddress, Port).Wait(ConnectionTimeout))
                {
                    client.Close();
                    // A TCP connect that does not finish within ConnectionTimeout throws
                    // TimeoutException in this stub, while EasyModbus throws its own
                    // ConnectionException.
                    throw new TimeoutException($"No Modbus TCP connection to {IPAddress}:{Port}");
                }
                client.ReceiveTimeout = client.SendTimeout = ConnectionTimeout;
                tcp = client;
            }
        }

        public void Disconnect()
        {
            serial?.Close();
            tcp?.Close();
            serial = null;
            tcp = null;
        }

        public bool[] ReadCoils(int startingAddress, int quantity) => ReadBits(1, startingAddress, quantity);

        public bool[] ReadDiscreteInputs(int startingAddress, int quantity) => ReadBits(2, startingAddress, quantity);

        public int[] ReadHoldingRegisters(int startingAddress, int quantity) => ReadRegisters(3, startingAddress, quantity);

        public int[] ReadInputRegisters(int startingAddress, int quantity) => ReadRegisters(4, startingAddress, quantity);

        public void WriteSingleCoil(int startingAddress, bool value) => Transact(Pdu(5, startingAddress, value ? 0xFF00 : 0));

        public void WriteSingleRegister(int startingAddress, int value) => Transact(Pdu(6, startingAddress, value));

        public void WriteMultipleCoils(int startingAddress, bool[] values)
        {
            byte[] bits = new byte[(values.Length + 7) / 8];
            for (int i = 0; i < values.Length; i++)
                if (values[i]) bits[i / 8] |= (byte)(1 << (i % 8));
            Transact(Pdu(15, startingAddress, values.Length, bits));
        }

        public void WriteMultipleRegisters(int startingAddress, int[] values)
        {
            byte[] data = values.SelectMany(v => new[] { (byte)(v >> 8), (byte)v }).ToArray();
            Transact(Pdu(16, startingAddress, values.Length, data));
        }

        bool[] ReadBits(byte function, int startingAddress, int quantity)
        {
            byte[] reply = Transact(Pdu(function, startingAddress, quantity));
            return Enumerable.Range(0, quantity).Select(i => (reply[2 + i / 8] & (1 << (i % 8))) != 0).ToArray();
        }

        /// <summary>
        /// Registers come back as signed 16-bit values, so a result register reads as its
        /// negative code.
        /// </summary>
        int[] ReadRegisters(byte function, int startingAddress, int quantity)
        {
            byte[] reply = Transact(Pdu(function, startingAddress, quantity));
            return Enumerable.Range(0, quantity).Select(i => (int)(short)(reply[2 + 2 * i] << 8 | reply[3 + 2 * i])).ToArray();
        }

        /// <summary>
        /// Function code, two 16-bit fields and, for the multiple writes, the byte count and data.
        /// </summary>
        static byte[] Pdu(byte function, int address, int value, byte[] data = null)
        {
            var pdu = new[] { function, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value };
            return data == null ? pdu : pdu.Concat(new[] { (byte)data.Length }).Concat(data).ToArray();
        }

        /// <summary>
        /// Sends a request PDU and returns the reply PDU, the unit identifier stripped.
        /// </summary>
        byte[] Transact(byte[] pdu)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    byte[] reply = serial != null ? TransactRtu(pdu) : TransactTcp(pdu);
                    if ((reply[0] & 0x80) != 0)
                        throw new InvalidOperationException($"Modbus exception {reply[1]} for function {pdu[0]}");
                    return reply;
                }
                catch (Exception e) when (e is TimeoutException || e is IOException || e is InvalidDataException)
                {
                    if (attempt >= NumberOfRetries)
                        throw;
                }
            }
        }

        byte[] TransactTcp(byte[] pdu)
        {
            if (tcp == null)
                throw new IOException("Modbus TCP client is not connected");
            var stream = tcp.GetStream();
            ushort id = ++transactionId;
            int length = pdu.Length + 1;
            var frame = new byte[] { (byte)(id >> 8), (byte)id, 0, 0, (byte)(length >> 8), (byte)length, UnitIdentifier }.Concat(pdu).ToArray();
            stream.Write(frame, 0, frame.Length);
            byte[] header = ReadExactly(stream.Read, 7);
            byte[] reply = ReadExactly(stream.Read, (header[4] << 8 | header[5]) - 1);
            if ((header[0] << 8 | header[1]) != id)
                throw new InvalidDataException("Modbus TCP reply to another transaction");
            return reply;
        }

        byte[] TransactRtu(byte[] pdu)
        {
            var frame = new[] { UnitIdentifier }.Concat(pdu).ToArray();
            frame = frame.Concat(BitConverter.GetBytes(Crc16(frame, frame.Length))).ToArray();
            serial.DiscardInBuffer();
            serial.Write(frame, 0, frame.Length);
            byte[] head = ReadExactly(serial.Read, 3);
            int rest = (head[1] & 0x80) != 0 ? 2 : head[1] <= 4 ? head[2] + 2 : 5;
            byte[] all = head.Concat(ReadExactly(serial.Read, rest)).ToArray();
            if (BitConverter.ToUInt16(all, all.Length - 2) != Crc16(all, all.Length - 2) || all[0] != UnitIdentifier)
                throw new InvalidDataException("Modbus RTU reply with a bad CRC or address");
            return all.Skip(1).Take(all.Length - 3).ToArray();
        }

        static byte[] ReadExactly(Func<byte[], int, int, int> read, int count)
        {
            var buffer = new byte[count];
            for (int n = 0; n < count;)
            {
                int got = read(buffer, n, count - n);
                if (got <= 0)
                    throw new IOException("Modbus link closed");
                n += got;
            }
            return buffer;
        }

        public static ushort Crc16(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        /// <summary>
        /// LowHigh: the first register holds the low 16 bits.
        /// </summary>
        static int[] InOrder(int[] registers, RegisterOrder order) => order == RegisterOrder.LowHigh ? registers : registers.Reverse().ToArray();

        public static int ConvertRegistersToInt(int[] registers, RegisterOrder registerOrder = RegisterOrder.LowHigh)
        {
            int[] r = InOrder(registers, registerOrder);
            return (r[1] & 0xFFFF) << 16 | (r[0] & 0xFFFF);
        }

        public static int[] ConvertIntToRegisters(int value, RegisterOrder registerOrder = RegisterOrder.LowHigh) => InOrder(new[] { value & 0xFFFF, (value >> 16) & 0xFFFF }, registerOrder);

        public static float ConvertRegistersToFloat(int[] registers, RegisterOrder registerOrder = RegisterOrder.LowHigh) => BitConverter.ToSingle(BitConverter.GetBytes(ConvertRegistersToInt(registers, registerOrder)), 0);

        public static int[] ConvertFloatToRegisters(float value, RegisterOrder registerOrder = RegisterOrder.LowHigh) => ConvertIntToRegisters(BitConverter.ToInt32(BitConverter.GetBytes(value), 0), registerOrder);

        public static long ConvertRegistersToLong(int[] registers, RegisterOrder registerOrder = RegisterOrder.LowHigh) => InOrder(registers, registerOrder).Select((r, i) => (long)(r & 0xFFFF) << (16 * i)).Aggregate(0L, (a, b) => a | b);

        /// <summary>
        /// Two characters a register, the high byte first: stringLength characters from the register
        /// at offset.
        /// </summary>
        public static string ConvertRegistersToString(int[] registers, int offset, int stringLength) =>
            Encoding.ASCII.GetString(registers.Skip(offset).SelectMany(r => new[] { (byte)(r >> 8), (byte)r }).Take(stringLength).ToArray());
    }
}
