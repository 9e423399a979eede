// Stand-in for the SMD4 drive, a device that is not rebuilt here: one plain drive state behind all
// of the stand-in's ports. It knows every mnemonic and Modbus address that a node class of the
// library sends, read from those classes, and answers them in the text protocol and in Modbus.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using EasyModbus;
using Valberio.Equipment.SMD4Api;

namespace SMD4Device
{
    class Drive
    {
        const int ArgumentRange = -2, AccessDenied = -100, ArgumentType = -101, ArgumentCount = -102, InvalidMnemonic = -103, ReportLimited = -104, ActionFailed = -5;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// One mnemonic: its value type, whether it reads, writes or is a command, and whether any
        /// node outside PrivateApi reaches it.
        /// </summary>
        class Entry
        {
            public string Mnemonic;
            public Type ValueType;
            public bool Read, Write, Command, NoReply, PublicRead, PublicWrite;
        }

        readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
        /// <summary>
        /// Identity values such as the firmware versions, serial numbers, UUID and MAC address are
        /// fixed strings here, the same on every run, whereas a real drive reports its own.
        /// </summary>
        readonly Dictionary<string, string> defaults = new Dictionary<string, string>
        {
            ["SYS:FW"] = "21045.7", ["ENC:FW"] = "21100.3", ["SYS:SER"] = "00042-007", ["SYS:BSN"] = "5123AB12", ["ENC:BSN"] = "5200CD34",
            ["SYS:UUID"] = "3f2504e0-4f89-11d3-9a0c-0305e82c3301", ["SYS:NAME"] = "SMD4", ["SYS:MODE"] = "1", ["SYS:UTIER"] = "1",
            ["COMS:NET:IP"] = "127.0.0.1", ["COMS:NET:NETMASK"] = "255.0.0.0", ["COMS:NET:GATEWAY"] = "127.0.0.1", ["COMS:NET:MAC"] = "02:00:00:00:00:01",
            ["COMS:NET:LINK"] = "1", ["COMS:SERIAL:BAUD"] = "115200", ["COMS:SERIAL:SLAVEADDR"] = "1", ["ENC:ONLINE"] = "1",
            ["MOTOR:VMAX"] = "1000", ["MOTOR:AMAX"] = "5000", ["MOTOR:DMAX"] = "5000", ["MOTOR:VSTART"] = "100", ["MOTOR:VSTOP"] = "100", ["MOTOR:THIGH"] = "500",
            ["MOTOR:IR"] = "1", ["MOTOR:IA"] = "1", ["MOTOR:IH"] = "0.5", ["MOTOR:T"] = "25", ["BAKE:T"] = "100", ["ENC:DPC"] = "1", ["MCON:U"] = "1", ["MCON:NUDGE:VALUE"] = "10",
        };
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        Dictionary<string, string> stored;
        readonly object sync = new object();
        readonly DateTime started = DateTime.UtcNow;

        // Motion: positions in steps, a move runs at MOTOR:VMAX steps per second from when it is commanded.
        double p0, target, relZero, zBase;
        int velocity;
        bool moving, estopped;
        DateTime t0 = DateTime.UtcNow;
        DateTime? bakeStart;
        readonly Queue<int> messages = new Queue<int>();

        // Modbus: (table, address, register count) of each public node, the first node taking a clash.
        readonly Dictionary<(int, int, int), (Entry entry, string kind)> map = new Dictionary<(int, int, int), (Entry, string)>();
        int lastResult;

        public Drive()
        {
            Assembly asm = typeof(SMD4).Assembly;
            Type node = asm.GetType("Valberio.Equipment.SMD4Api.Node");
            var reached = new List<Type>();
            Collect(typeof(SMD4), node, reached, new HashSet<Type>());
            foreach (Type t in reached.Concat(asm.GetTypes()).Where(t => node.IsAssignableFrom(t) && !t.IsAbstract).Distinct())
            {
                object n = Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { null }, null);
                string m = (string)t.GetProperty("Mnemonic").GetValue(n);
                Type read = Generic(t, "INodeRead`1"), write = Generic(t, "INodeWrite`1");
                bool isPublic = reached.Contains(t);
                if (!entries.TryGetValue(m, out Entry e))
                    entries[m] = e = new Entry { Mnemonic = m, ValueType = read ?? write };
                e.Read |= read != null;
                e.Write |= write != null;
                e.Command |= Chain(t).Contains("NodeWriteOnly");
                e.NoReply |= Chain(t).Contains("NodeParameterlessCommandNoReply");
                e.PublicRead |= isPublic && read != null;
                e.PublicWrite |= isPublic && write != null;
                if (isPublic)
                    MapModbus(t, n, e);
            }
            foreach (Entry e in entries.Values.Where(e => !e.Command && !defaults.ContainsKey(e.Mnemonic)))
                defaults[e.Mnemonic] = e.ValueType.IsEnum ? Convert.ToInt32(Enum.GetValues(e.ValueType).GetValue(0)).ToString() : "0";
            foreach (var d in defaults)
                values[d.Key] = d.Value;
            stored = new Dictionary<string, string>(values);
        }

        static void Collect(Type api, Type node, List<Type> reached, HashSet<Type> seen)
        {
            foreach (FieldInfo f in api.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (node.IsAssignableFrom(f.FieldType) && !reached.Contains(f.FieldType))
                    reached.Add(f.FieldType);
                else if (f.FieldType.Assembly == api.Assembly && f.FieldType.IsClass && f.FieldType != typeof(PrivateApi) && seen.Add(f.FieldType))
                    Collect(f.FieldType, node, reached, seen);
            }
        }

        static Type Generic(Type t, string name) => t.GetInterfaces().FirstOrDefault(i => i.Name == name)?.GetGenericArguments()[0];

        static List<string> Chain(Type t)
        {
            var names = new List<string>();
            for (; t != null; t = t.BaseType)
                names.Add(t.Name.Split('`')[0]);
            return names;
        }

        static int? Property(Type t, object n, string name)
        {
            try { return (int?)t.GetProperty(name)?.GetValue(n); }
            catch (TargetInvocationException) { return null; }
        }

        /// <summary>
        /// Places a node in the Modbus tables (1 coils, 2 discrete inputs, 3 holding, 4 input
        /// registers) by the codec its class uses.
        /// </summary>
        void MapModbus(Type t, object n, Entry e)
        {
            int? address = Property(t, n, "ModbusAddress"), count = Property(t, n, "RegisterCount");
            if (address == null || count == null)
                return;
            var chain = Chain(t);
            bool Is(params string[] names) => names.Any(chain.Contains);
            void Add(int table, int a, int c, string kind) { if (!map.ContainsKey((table, a, c))) map[(table, a, c)] = (e, kind); }
            if (Is("NodeUserRealReadWrite"))
            {
                Add(3, Property(t, n, "HoldingRegisterAddress").Value, 2, "float");
                Add(4, Property(t, n, "InputRegisterAddress").Value, 4, "profile");
            }
            else if (Is("NodeParameterlessCommand", "NodeBoolReadWrite", "NodeBoolReadOnly"))
                Add(Is("NodeBoolReadOnly") ? 2 : 1, address.Value, 1, "bool");
            else if (Is("NodeEnumReadWrite", "NodeEnumReadOnly", "NodeEnumWriteOnly", "NodeUint8ReadWrite", "NodeUint16ReadWrite"))
                Add(Is("NodeEnumReadOnly") ? 4 : 3, address.Value, 1, "int");
            else if (Is("NodeFloatReadWrite", "NodeFloatReadOnly"))
                Add(Is("NodeFloatReadOnly") ? 4 : 3, address.Value, 2, "float");
            else if (Is("NodeInt32ReadWrite", "NodeUint32ReadWrite", "NodeInt32ReadOnly", "NodeUint32ReadOnly", "NodeTimespanReadOnly"))
                Add(Is("NodeInt32ReadWrite", "NodeUint32ReadWrite") ? 3 : 4, address.Value, 2, Is("NodeTimespanReadOnly") ? "ms" : "int32");
            else if (Is("NodeIPAddressReadWrite"))
                Add(3, address.Value, 2, "ip");
            else if (Is("NodePhysicalAddressReadOnly"))
                Add(4, address.Value, 4, "mac");
            else if (Is("NodeFirmwareVersionReadOnly", "NodeProductSerialNumber"))
                Add(4, address.Value, count.Value, "string");
        }

        public int SlaveAddress { get { lock (sync) return int.Parse(values["COMS:SERIAL:SLAVEADDR"]); } }

        /// <summary>
        /// The protocol set for an interface: 0 text, 1 Modbus.
        /// </summary>
        public int Protocol(string mnemonic) { lock (sync) return int.Parse(values[mnemonic]); }

        double Speed => Math.Max(1, double.Parse(values["MOTOR:VMAX"], Inv));

        double Elapsed => (DateTime.UtcNow - t0).TotalSeconds;

        double Position
        {
            get
            {
                if (velocity != 0)
                    return p0 + velocity * Speed * Elapsed;
                if (moving && Speed * Elapsed < Math.Abs(target - p0))
                    return p0 + Math.Sign(target - p0) * Speed * Elapsed;
                return moving ? target : p0;
            }
        }

        bool Stationary => velocity == 0 && Position == (moving ? target : p0);

        void Halt()
        {
            p0 = Position;
            moving = false;
            velocity = 0;
        }

        void MoveTo(double to)
        {
            Halt();
            target = to;
            t0 = DateTime.UtcNow;
            moving = true;
        }

        ushort Status =>
            (ushort)((Stationary ? 1 << 7 : 0) | (bakeStart != null ? 1 << 8 : 0) | (velocity != 0 ? 1 << 9 : 0) | (messages.Count > 0 ? 1 << 14 : 0)
            | (values["SYS:IDENT"] == "1" ? 1 << 4 : 0) | (values["BOOST:EN"] == "1" ? 1 << 11 : 0));

        ushort Error => (ushort)(estopped ? 1 << 5 : 0);

        /// <summary>
        /// Handles one text request; null for the requests that get no reply.
        /// </summary>
        public string Text(string line)
        {
            lock (sync)
            {
                string[] parts = line.Split(',');
                string payload;
                int result = Handle(parts[0].Trim(), parts.Skip(1).Select(a => a.Trim()).ToArray(), out payload);
                if (entries.TryGetValue(parts[0].Trim(), out Entry e) && e.NoReply)
                    return null;
                string reply = $"{Status:X4},{Error:X4}";
                return result != 0 ? $"{reply},err {result}" : payload == null ? reply : $"{reply},{payload}";
            }
        }

        int Handle(string m, string[] args, out string payload)
        {
            payload = null;
            if (!entries.TryGetValue(m, out Entry e))
                return InvalidMnemonic;
            if (args.Length == 0 && !e.Command)
            {
                if (!e.PublicRead && m != "SYS:UTIER")
                    return AccessDenied;
                payload = Read(m);
                return 0;
            }
            if (!e.Write)
                return ReportLimited;
            if (!e.PublicWrite)
                return AccessDenied;
            bool parameterless = e.ValueType == typeof(object);
            if (args.Length != (parameterless ? 0 : 1))
                return ArgumentCount;
            if (!parameterless && !Valid(e.ValueType, args[0]))
                return ArgumentType;
            if (e.ValueType.IsEnum && e.ValueType != typeof(Direction) && !Enum.IsDefined(e.ValueType, Enum.ToObject(e.ValueType, long.Parse(args[0], Inv))))
                return ArgumentRange;
            return e.Command || m == "MCON:RUNA" || m == "MCON:RUNR" || m == "MOTOR:PACT" || m == "MOTOR:PREL" ? Act(m, args) : Set(m, args[0]);
        }

        static bool Valid(Type type, string arg)
        {
            if (type == typeof(Direction))
                return arg == "+" || arg == "-";
            if (type == typeof(bool))
                return arg == "0" || arg == "1";
            if (type == typeof(IPAddress))
                return IPAddress.TryParse(arg, out _);
            if (type == typeof(string))
                return true;
            if (type.IsEnum || type == typeof(int) || type == typeof(uint) || type == typeof(ushort) || type == typeof(byte))
                return long.TryParse(arg, NumberStyles.Integer, Inv, out _);
            return double.TryParse(arg, NumberStyles.Float, Inv, out _);
        }

        int Set(string m, string value)
        {
            values[m] = value;
            return 0;
        }

        string Read(string m)
        {
            Entry e = entries[m];
            switch (m)
            {
                case "SYS:FLAGS": return null;
                case "MOTOR:PACT": return Position.ToString("R", Inv);
                case "MOTOR:PREL": return (Position - relZero).ToString("R", Inv);
                case "MOTOR:VACT": return (Stationary ? 0 : Speed).ToString("R", Inv);
                case "SYS:UPTIME": return ((long)(DateTime.UtcNow - started).TotalMilliseconds).ToString(Inv);
                case "BAKE:ELAPSED": return (bakeStart == null ? TimeSpan.Zero : DateTime.UtcNow - bakeStart.Value).ToString("c", Inv);
                case "OM:GET": return (messages.Count > 0 ? messages.Dequeue() : 0).ToString(Inv);
                case "ENC:DAT":
                case "ENC:DATR":
                    // Flags (installed and online), A/B count, Z count, absolute count, then the
                    // absolute and relative position and speed.
                    double pos = Position, scale = double.Parse(values["ENC:DPC"], Inv), speed = Stationary ? 0 : Speed * scale;
                    var fields = new List<double> { 0x0300, Math.Round(pos), Math.Floor(Math.Abs(pos - zBase) / 200), Math.Round(pos) };
                    if (m == "ENC:DAT")
                        fields.AddRange(new[] { pos * scale + Num("ENC:OFS"), speed + Num("ENC:SOFS"), (pos - relZero) * scale + Num("ENC:OFS2"), speed + Num("ENC:SOFS2") });
                    return string.Join(",", fields.Select(f => f.ToString("R", Inv)));
            }
            if (e.ValueType == typeof(ProfileItem))
                return $"{values[m]},{values[m]}";
            return values[m];
        }

        double Num(string m) => double.Parse(values[m], Inv);

        int Act(string m, string[] args)
        {
            string arg = args.FirstOrDefault();
            if (estopped && (m.StartsWith("MCON:RUN") || m.StartsWith("MCON:NUDGE:RUN")))
                return ActionFailed;
            switch (m)
            {
                case "MCON:RUNA": values[m] = arg; MoveTo(double.Parse(arg, Inv)); break;
                case "MCON:RUNR": values[m] = arg; MoveTo(Position + double.Parse(arg, Inv)); break;
                case "MCON:RUNH": MoveTo(0); break;
                case "MCON:NUDGE:RUN:POS": MoveTo(Position + Num("MCON:NUDGE:VALUE")); break;
                case "MCON:NUDGE:RUN:NEG": MoveTo(Position - Num("MCON:NUDGE:VALUE")); break;
                case "MCON:RUNV":
                    Halt();
                    velocity = arg == "-" ? -1 : 1;
                    t0 = DateTime.UtcNow;
                    break;
                case "MOTOR:PACT": Halt(); p0 = double.Parse(arg, Inv); break;
                case "MOTOR:PREL": Halt(); relZero = p0 - double.Parse(arg, Inv); break;
                case "MCON:STOP":
                case "MCON:SSTOP": Halt(); break;
                case "MCON:ESTOP": Halt(); estopped = true; break;
                case "SYS:CLR": Halt(); estopped = false; bakeStart = null; break;
                case "BAKE:RUN": bakeStart = DateTime.UtcNow; break;
                case "MCON:ZEROA": Halt(); relZero -= p0; p0 = 0; break;
                case "MCON:ZEROR": Halt(); relZero = p0; break;
                case "MCON:ZEROAR": Halt(); relZero = p0 = 0; break;
                case "ENC:INC:RSTZ": zBase = Position; break;
                case "ENC:FLIP:AUTOSET":
                    values["ENC:FLIP"] = values["ENC:FLIP"] == "1" ? "0" : "1";
                    messages.Enqueue((int)OutboundMessagingMessage.OM_MSG_INTCHANGE_ENCODER_FLIP);
                    break;
                case "OM:CLR": messages.Clear(); break;
                case "SYS:STORE": stored = Settings(values); break;
                case "SYS:LOAD": Restore(stored); break;
                case "SYS:LOADFD": Restore(defaults); break;
                case "SYS:RESET": Halt(); estopped = false; bakeStart = null; Restore(stored); break;
            }
            return 0;
        }

        Dictionary<string, string> Settings(Dictionary<string, string> from) =>
            from.Where(v => entries[v.Key].Read && entries[v.Key].Write && !entries[v.Key].Command).ToDictionary(v => v.Key, v => v.Value);

        void Restore(Dictionary<string, string> from)
        {
            foreach (var v in Settings(from))
                values[v.Key] = v.Value;
        }

        /// <summary>
        /// Handles one Modbus request PDU and returns the reply PDU; each request but the read of
        /// input register 35 leaves its transaction result there.
        /// </summary>
        public byte[] Modbus(byte[] pdu)
        {
            lock (sync)
            {
                int function = pdu[0], address = pdu[1] << 8 | pdu[2], quantity = pdu[3] << 8 | pdu[4];
                try
                {
                    switch (function)
                    {
                        case 1:
                        case 2:
                            var bits = Enumerable.Range(address, quantity).Select(a => ModbusRead(function, a, 1)[0] != 0).ToArray();
                            lastResult = 0;
                            return new[] { pdu[0], (byte)((quantity + 7) / 8) }.Concat(Enumerable.Range(0, (quantity + 7) / 8)
                                .Select(i => (byte)Enumerable.Range(0, 8).Where(b => i * 8 + b < quantity && bits[i * 8 + b]).Sum(b => 1 << b))).ToArray();
                        case 3:
                        case 4:
                            int[] registers = function == 4 && address == 35 && quantity == 1 ? new[] { lastResult & 0xFFFF } : ModbusRead(function, address, quantity);
                            return new[] { pdu[0], (byte)(2 * quantity) }.Concat(registers.SelectMany(r => new[] { (byte)(r >> 8), (byte)r })).ToArray();
                        case 5:
                            ModbusWrite(1, address, new[] { quantity == 0xFF00 ? 1 : 0 });
                            return pdu;
                        case 6:
                            ModbusWrite(3, address, new[] { quantity });
                            return pdu;
                        case 15:
                            for (int i = 0; i < quantity; i++)
                                ModbusWrite(1, address + i, new[] { pdu[6 + i / 8] >> (i % 8) & 1 });
                            return pdu.Take(5).ToArray();
                        case 16:
                            ModbusWrite(3, address, Enumerable.Range(0, quantity).Select(i => pdu[6 + 2 * i] << 8 | pdu[7 + 2 * i]).ToArray());
                            return pdu.Take(5).ToArray();
                        default:
                            return new[] { (byte)(function | 0x80), (byte)1 };
                    }
                }
                catch (KeyNotFoundException)
                {
                    lastResult = InvalidMnemonic;
                    return new[] { (byte)(function | 0x80), (byte)2 };
                }
            }
        }

        int[] ModbusRead(int function, int address, int quantity)
        {
            if (function == 4 && address == 0x33 && quantity == 2)
            {
                lastResult = 0;
                return new int[] { Status, Error };
            }
            var (e, kind) = map[(function, address, quantity)];
            if (e.Command)
                return new int[quantity];
            lastResult = Handle(e.Mnemonic, new string[0], out string text);
            if (lastResult != 0)
                return new int[quantity];
            string[] parts = (text ?? "0").Split(',');
            switch (kind)
            {
                case "float": return ModbusClient.ConvertFloatToRegisters(float.Parse(parts[0], Inv));
                case "profile": return ModbusClient.ConvertFloatToRegisters(float.Parse(parts[0], Inv)).Concat(ModbusClient.ConvertFloatToRegisters(float.Parse(parts[1], Inv))).ToArray();
                case "int32": return ModbusClient.ConvertIntToRegisters((int)long.Parse(text, Inv));
                case "ms": return ModbusClient.ConvertIntToRegisters((int)(text.Contains(":") ? TimeSpan.Parse(text, Inv).TotalMilliseconds : long.Parse(text, Inv)));
                case "ip": return ModbusClient.ConvertIntToRegisters(BitConverter.ToInt32(IPAddress.Parse(text).GetAddressBytes(), 0));
                case "mac":
                    byte[] mac = text.Split(':').Select(b => Convert.ToByte(b, 16)).Concat(new byte[2]).ToArray();
                    return Enumerable.Range(0, 4).Select(i => BitConverter.ToUInt16(mac, 2 * i) & 0xFFFF).ToArray();
                case "string":
                    byte[] chars = System.Text.Encoding.ASCII.GetBytes(text.PadRight(2 * quantity, '\0'));
                    return Enumerable.Range(0, quantity).Select(i => chars[2 * i] << 8 | chars[2 * i + 1]).ToArray();
                default: return new[] { e.ValueType == typeof(Direction) ? (text == "-" ? 1 : 0) : (int)long.Parse(text, Inv) };
            }
        }

        void ModbusWrite(int table, int address, int[] data)
        {
            var (e, kind) = map[(table, address, data.Length)];
            string arg;
            if (e.ValueType == typeof(object))
                arg = null;
            else if (kind == "float")
                arg = ModbusClient.ConvertRegistersToFloat(data).ToString("R", Inv);
            else if (kind == "int32")
                arg = ModbusClient.ConvertRegistersToInt(data).ToString(Inv);
            else if (kind == "ip")
                arg = new IPAddress((uint)ModbusClient.ConvertRegistersToInt(data)).ToString();
            else
                arg = e.ValueType == typeof(Direction) ? (data[0] == 1 ? "-" : "+") : data[0].ToString(Inv);
            lastResult = e.ValueType == typeof(object) && data[0] == 0 ? 0 : Handle(e.Mnemonic, arg == null ? new string[0] : new[] { arg }, out _);
        }
    }
}
