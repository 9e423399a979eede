using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Valberio.Equipment.SMD4Api.Protocol;
namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Provides methods to manage socket, COM and USB serial instances for coms. Will automatically detect USB coms.
	/// </summary>
	internal class ComsManager : ISendReceive
    {
		#region fields
		private readonly object locker;
		IPEndPoint NetEndpoint;
		Socket NetSocket;
		const int NetTimeout = 4000;
		/// <summary>
		/// Read and write timeouts in ms for the text protocol on serial; raised to
		/// SerialExtendedTimeout when ExtendSerialRxTimeout is set.
		/// </summary>
		const int SerialTimeout = 100;
		const int SerialExtendedTimeout = 5000;
		const int ModbusTcpTimeout = 100;
		const int ModbusRetries = 1;
		const int PingRetriesOtherProtocols = 0;
		/// <summary>
		/// Text protocol gets one retry in TryPing, so up to two attempts; other protocols get one
		/// attempt.
		/// </summary>
		const int PingRetriesTextProtocol = 1;
		public ConnectionDescriptor Descriptor { get; private set; }
		Message LastMessageSent;
		/// <summary>
		/// USB vendor and product ids used to find the device's COM ports in the registry.
		/// </summary>
		public const UInt16 VID = 0x335D;
		public const UInt16 PID = 0x1CD4;
		public void SetDescriptor() => Descriptor = new ConnectionDescriptor();
		/// <summary>
		/// NG1500 velocity and position report, for instance,  have a much longer lag before responding to serial port queries.
		/// This property sets a specific, longer timeout to ensure it can be reliably provided with coms instances that provide a text protocol connection.
		/// </summary>
		public bool ExtendSerialRxTimeout { get; set; } = false;
		public ComsInterface Interface { get => Descriptor.Interface; private set => Descriptor.Interface = value; }
		public byte? ModbusSlaveAddress
		{
			get => Descriptor.SlaveAddress;
			set
			{
				// Reconnect only on an actual change; the new address is stored before Disconnect
				// so TryConnect uses it.
				if (!ModbusSlaveAddress.Equals(value))
				{
					byte? temp = Descriptor.SlaveAddress;
					Descriptor.SlaveAddress = value;
					Disconnect();
					if (!TryConnect())
					{
						// Descriptor keeps the new address even though the reconnect failed.
						throw new IOException($"Failed to reconnect after changing slave address from '{temp}' to '{value}' on interface '{Interface}'");
					}
				}
			}
		}
		/// <summary>
		/// Gets or sets the current application level communications protocol used on the port.
		/// </summary>
		/// <exception cref="IOException"></exception>
		public ComsProtocol? Protocol
		{
			get
			{
				return Descriptor.Protocol;
			}
			set
			{
				if (!Protocol.Equals(value))
				{
					ComsProtocol? temp = Descriptor.Protocol;
					// Disconnect runs while the old protocol is still set so Disconnect closes the
					// Modbus client when leaving Modbus.
					Disconnect();
					Descriptor.Protocol = value;
					// Reconnects through the full Connect path, which re-runs port discovery and
					// TCP port mapping.
					if (!Connect(Descriptor))
					{
						throw new IOException($"Failed to reconnect after changing protocol from '{temp}' to '{value}' on interface '{Interface}'");
					}
				}
			}
		}
		/// <summary>
		/// Reflects only the serial port; socket and Modbus state are not included.
		/// </summary>
		public bool PortIsOpen => Sp.IsOpen;
		public string PortName => Sp.PortName;
		public int PortBaud => Sp.BaudRate;
		public bool SocketIsOpen
		{
			get
			{
				if (NetSocket != null && NetSocket.Connected)
				{
					return true;
				}
				return false;
			}
		}
		EasyModbus.ModbusClient Mb = new EasyModbus.ModbusClient();
		protected SerialPort Sp = new SerialPort();
		/// <summary>
		/// Fixed TCP port per protocol; Connect uses it both ways to fill in whichever of protocol
		/// or port is unknown.
		/// </summary>
		readonly Dictionary<ComsProtocol, ushort> ProtocolPortDictionary = new Dictionary<ComsProtocol, ushort>()
		{
			{ComsProtocol.Modbus, 502},
			{ComsProtocol.Text, 11312},
		};
		#endregion
		public ComsManager() => locker = new object();
		public bool[] ModbusReadDiscreteInputs(int startingAddress, int quantity) => (bool[])ModbusRead(Mb.ReadDiscreteInputs, new ModbusProtocolReadMessage<bool[]>(startingAddress, quantity));
		public bool[] ModbusReadCoils(int startingAddress, int quantity) => (bool[])ModbusRead(Mb.ReadCoils, new ModbusProtocolReadMessage<bool[]>(startingAddress, quantity));
		public int[] ModbusReadHoldingRegisters(int startingAddress, int quantity) => (int[])ModbusRead(Mb.ReadHoldingRegisters, new ModbusProtocolReadMessage<int[]>(startingAddress, quantity));
		public int[] ModbusReadInputRegisters(int startingAddress, int quantity) => (int[])ModbusRead(Mb.ReadInputRegisters, new ModbusProtocolReadMessage<int[]>(startingAddress, quantity));
		public void ModbusWriteSingleCoil(int startingAddress, bool value) => ModbusWrite(Mb.WriteSingleCoil, new ModbusProtocolWriteMessage<bool>(startingAddress, value));
		public void ModbusWriteSingleRegister(int startingAddress, int value) => ModbusWrite(Mb.WriteSingleRegister, new ModbusProtocolWriteMessage<int>(startingAddress, value));
		public void ModbusWriteMultipleCoils(int startingAddress, bool[] values) => ModbusWrite(Mb.WriteMultipleCoils, new ModbusProtocolWriteMessage<bool[]>(startingAddress, values));
		public void ModbusWriteMultipleRegisters(int startingAddress, int[] values) => ModbusWrite(Mb.WriteMultipleRegisters, new ModbusProtocolWriteMessage<int[]>(startingAddress, values));
		/// <summary>
		/// Every Modbus read is followed by a read of the transaction result register, so each call
		/// costs two transactions.
		/// </summary>
		private object ModbusRead<T>(Func<int, int, T> readMethod, ModbusProtocolReadMessage<T> m)
		{
			LastMessageSent = m;
			var result = readMethod(m.StartingAddress, m.Quantity);
			ModbusCheckResultRegister();
			return result;
		}
		private void ModbusWrite<T>(Action<int, T> writeMethod, ModbusProtocolWriteMessage<T>m)
		{
			LastMessageSent = m;
			writeMethod(m.StartingAddress, m.Arg);
			// Writing the USB or serial protocol node with any value other than 1 switches that port
			// away from Modbus, so no result register read is attempted. The (int)(object) cast
			// assumes an int argument whenever these addresses are written.
			if ((m.StartingAddress == new NodeProtocolForUSB(this).ModbusAddress || m.StartingAddress == new NodeProtocolForSerial(this).ModbusAddress) && (int)(object)m.Arg != 1)
			{
				// Once the protocol has been changed, the response to this is not returned
				return;
			}
			ModbusCheckResultRegister();
		}
		/// <summary>
		/// Input register 35 holds the result of the previous transaction; a non-Ok value throws.
		/// </summary>
		private void ModbusCheckResultRegister() => EvaluateTransactionResult((TransactionResult)Mb.ReadInputRegisters(35, 1).First());
		private string SummariseTextTransaction(TextProtocolReply r) => $"Sent: '{LastMessageSent}', Received: '{r.CompleteReply}', result: '{r.Error}'";
		private void EvaluateTransactionResult(TextProtocolReply reply)
		{
			TransactionResult r = reply.Error;
			switch (r)
			{
				// Argument-type results throw ArgumentException; callers such as TryConnect catch
				// only that type to ignore unsupported nodes. Any other non-Ok result throws a
				// plain Exception.
				case TransactionResult.ReportLimited:
				case TransactionResult.CommandOnly:
				case TransactionResult.ParseError:
				case TransactionResult.InvalidArgumentRange:
				case TransactionResult.InvalidArgumentType:
				case TransactionResult.InvalidArgumentCount:
					throw new ArgumentException(SummariseTextTransaction(reply));
				case TransactionResult.Ok:
					break;
				default:
					throw new Exception(SummariseTextTransaction(reply));
			}
		}
		private void EvaluateTransactionResult(TransactionResult r, string reply="")
		{
			switch (r)
			{
				case TransactionResult.ReportLimited:
				case TransactionResult.CommandOnly:
				case TransactionResult.ParseError:
				case TransactionResult.InvalidArgumentRange:
				case TransactionResult.InvalidArgumentType:
				case TransactionResult.InvalidArgumentCount:
					throw new ArgumentException($"Sent: '{LastMessageSent}', Received: '{reply}'");
				case TransactionResult.Ok:
					break;
				default:
					throw new Exception($"Transaction result = {r}, {LastMessageSent}");
			}
		}
		public void SendText(string mnemonic)
		{
			// Fire-and-forget: no reply is read, and unlike SendReceiveText this path takes no
			// lock.
			TextProtocolMessage m = new TextProtocolMessage(mnemonic, new string[] { });
			LastMessageSent = m;
			switch (Interface)
			{
				case ComsInterface.COM:
				case ComsInterface.USB:
					{
						// Stale bytes are discarded so the next ReadLine cannot pick up an earlier
						// reply.
						Sp.DiscardOutBuffer();
						Sp.DiscardInBuffer();
						Sp.WriteLine(m.ToString());
						return;
					}
				case ComsInterface.Ethernet:
					{
						NetSocket.Send(m.ToBytesPlusCrlf());
						return;
					}
				default:
					throw new ArgumentException($"Interface '{Interface}' is not valid.");
			}
		}
		public TextProtocolReply SendReceiveText(string mnemonic, string arg) => SendReceiveText(mnemonic, new string[] { arg });
		public TextProtocolReply SendReceiveText(string mnemonic) => SendReceiveText(mnemonic, new string[] { });
		public TextProtocolReply SendReceiveText(string mnemonic, string[] arguments) //Sends an ASCII string and returns it parsed appropriately  
		{
			TextProtocolMessage m = new TextProtocolMessage(mnemonic, arguments);
			LastMessageSent = m;
			TextProtocolReply reply;
			switch (Interface)
			{
				case ComsInterface.COM:
				case ComsInterface.USB:
					{
						// Write and read happen under one lock so concurrent callers cannot
						// interleave requests and replies.
						lock (locker)
						{
							Sp.DiscardOutBuffer();
							Sp.DiscardInBuffer();
							// Timeout is reapplied on each call so toggling ExtendSerialRxTimeout
							// takes effect immediately.
							Sp.ReadTimeout = ExtendSerialRxTimeout ? SerialExtendedTimeout : SerialTimeout;
							Sp.WriteLine(m.ToString());
							reply = new TextProtocolReply(Sp.ReadLine());
						}
						break;
					}
				case ComsInterface.Ethernet:
					{
						byte[] buf;
						int n;
						lock (locker)
						{
							NetSocket.Send(m.ToBytesPlusCrlf());
							buf = new byte[1024];
							// One Receive of at most 1024 bytes is taken as the whole reply.
							n = NetSocket.Receive(buf);
						}
						reply = new TextProtocolReply(buf, n);
						break;
					}
				default:
					throw new ArgumentException($"Interface '{Interface}' is not valid.");
			}
			// Throws on any non-Ok result, so a returned reply has always been accepted.
			EvaluateTransactionResult(reply);
			return reply;
		}
		public bool Connect() => Connect(new ConnectionDescriptor());
		public bool Connect(ConnectionDescriptor cd)    //Determines appropriate connection method based upon parameters in the descriptor
		{
			Descriptor = cd;
			switch (Descriptor.Interface)
			{
				case ComsInterface.USB:
					List<string> portnames = FindComportsByUsbIdPair(VID, PID);
					// Keeps only registry ports that currently exist, since the registry also
					// lists devices seen before.
					portnames = portnames.Intersect(SerialPort.GetPortNames()).ToList(); //finds active comports with a USB VID/PID match to NG300
					// An explicit port name skips the discovery list entirely.
					if (!string.IsNullOrEmpty(cd.PortName))
					{
						return TryConnect();
					}
					else if (portnames.Count > 0)
					{
						foreach (string portname in portnames)  //Takes the first portname that connects
						{
							// Each attempt works on a copy, so the caller's descriptor never
							// receives the tried port name.
							Descriptor = new ConnectionDescriptor(cd) { PortName = portname };
							if (TryConnect())
							{
								return true;
							}
						}
					}
					else { return false; }
					return false;
				case ComsInterface.COM:
					// Unlike the USB branch, this mutates the caller's descriptor directly.
					Descriptor.BaudRate = Descriptor.BaudRate ?? 115200; //Default BaudRate to 115,200 if it has not been specified
					if (string.IsNullOrEmpty(Descriptor.PortName))  //Default to the first comport available if the desired has not been specified
					{
						string[] comPortnames = SerialPort.GetPortNames();
						if (comPortnames.Length > 0)
						{
							foreach (string portname in comPortnames)  //Takes the first portname that connects
							{
								Descriptor.PortName = portname;
								if (TryConnect())
								{
									return true;
								}
							}
							return false;
						}
						return false;
					}
					return TryConnect();
				case ComsInterface.Ethernet:
					// AutoDetect infers the protocol from the TCP port, e.g. 502 gives Modbus.
					// TcpPortNumber must be set, otherwise .Value throws.
					if (Descriptor.Protocol == ComsProtocol.AutoDetect)
					{
						var reversedDictionary = ProtocolPortDictionary.ToDictionary(x => x.Value, x => x.Key); //reverses from protocol -> port to port -> protocol
						if (reversedDictionary.TryGetValue(Descriptor.TcpPortNumber.Value, out ComsProtocol p))
						{
							Descriptor.Protocol = p;
						}
						else
						{
							throw new ArgumentException($"The specified TCP/IP port number '{Descriptor.TcpPortNumber}' does not relate to any known protocol");
						}
					}
					else
					{
						// A set protocol overwrites any TCP port given with the mapped one. A null
						// protocol takes the text port, the only protocol that autodetection tries.
						if (ProtocolPortDictionary.TryGetValue(Descriptor.Protocol ?? ComsProtocol.Text, out ushort p))
						{
							Descriptor.TcpPortNumber = p;
						}
						else
						{
							throw new ArgumentException($"The specified protocol '{Descriptor.Protocol}' does not have an assosciated TCP/IP port number mapped to it");
						}
					}
					return TryConnect();
				default:
					throw new ArgumentException($"Coms interface {Descriptor.Interface}");
			}
		}
		private bool HandleProtocolIsNullOrAutodetect()
		{
			// Tries each protocol except AutoDetect and Modbus in enum order, stopping at the
			// first that connects.
			if (!Descriptor.Protocol.HasValue || Descriptor.Protocol == ComsProtocol.AutoDetect)
			{
				// Cannot use modbus in autodetected mode as it would confuse USB on old SMDs
				foreach (ComsProtocol p in Enum.GetValues(typeof(ComsProtocol)))
				{
					if (p != ComsProtocol.AutoDetect && p != ComsProtocol.Modbus)
					{
						Descriptor.Protocol = p;
						if (TryConnect())
						{
							return true;
						}
						Disconnect();
					}
				}
				return false;
			}
			else
			{
				throw new ArgumentException($"Cannot use method '{nameof(TryConnect)}' with property '{nameof(Descriptor.Protocol)}' = '{Descriptor.Protocol}'");
			}
		}
		private bool TryConnect()                      //Actually attempts to connect
		{
			ConnectionDescriptor d = Descriptor;       //Retrieves from storage the parameters that were passed
			// A fresh client each attempt drops any state from a previous connection or slave
			// address.
			Mb = new EasyModbus.ModbusClient();
			Mb.Disconnect();
			switch (Interface)
			{
				case ComsInterface.USB:
				case ComsInterface.COM:
					Sp.PortName = d.PortName;
					// Baud, parity, data and stop bits are set only for real COM ports.
					if (Interface == ComsInterface.COM) // USB CDC VCom connections seem to automatically adjust baud, these properties cause the connection to fail
					{
						Sp.BaudRate = d.BaudRate.Value;
						Sp.Parity = Parity.None;
						Sp.DataBits = 8;
						Sp.StopBits = StopBits.One;
					}
					Sp.Encoding = Encoding.ASCII;
					Sp.Handshake = Handshake.None;
					Sp.NewLine = "\r\n"; //CRLF required to for a GV receiving 
					Sp.ReadTimeout = SerialTimeout; //ms
					Sp.WriteTimeout = SerialTimeout; //ms
					// Closed and disposed before use; the text branch reopens it with the settings
					// above.
					Sp.Close();
					Sp.Dispose();
					if (Interface == ComsInterface.COM)
					{
						Mb.Baudrate = d.BaudRate.Value;
						Mb.Parity = Parity.None;
						Mb.StopBits = StopBits.One;
					}
					Mb.SerialPort = d.PortName;
					Mb.ConnectionTimeout = ModbusTcpTimeout; //ms
					Mb.NumberOfRetries = ModbusRetries;
					switch (Protocol)
					{
						case ComsProtocol.Text:
							try
							{
								Sp.Open();
							}
							catch (Exception)
							{
								return false;
							}
							break;
						case ComsProtocol.Modbus:
							if (!d.SlaveAddress.HasValue)
							{
								bool connectok = false;
								// Scans slave addresses 1 to 246 by recursing with each set; once
								// one succeeds the recursive call has already connected and
								// pinged.
								for (byte i = 1; i < 247; i++)  //scan for known slave addresses
								{
									d.SlaveAddress = i;
									connectok = TryConnect();   //Recursion scares me
									if (connectok)
									{
										break;      //Breaks from a slave address lookup loop rather than recursion loop from here
									}
									Disconnect();
								}
								if (!connectok) { d.SlaveAddress = null; return false; }
							}
							else
							{
								Mb.Disconnect();
								Mb.UnitIdentifier = d.SlaveAddress.Value;
							}
							// Connects again after a successful scan as well as after the explicit
							// address path.
							try
							{
								Mb.Connect();
							}
							catch (Exception)
							{
								return false;
							}
							break;
						default:
							// Null or AutoDetect protocol is resolved by trying concrete
							// protocols, which recurses back here.
							return HandleProtocolIsNullOrAutodetect();
					}
					break;
				case ComsInterface.Ethernet:
					switch (Protocol)
					{
						case ComsProtocol.Text:
							try
							{
								NetEndpoint = new IPEndPoint(d.IpAddress, (int)d.TcpPortNumber);
								NetSocket = new Socket(d.IpAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp)
								{ 
									ReceiveTimeout = NetTimeout,
									SendTimeout = NetTimeout
								};
								NetSocket.Connect(NetEndpoint);
							}
							catch (Exception)
							{
								return false;
							}
							break;
						case ComsProtocol.Modbus:
							try
							{
								Mb.IPAddress = d.IpAddress.ToString();
								Mb.Port = (int)d.TcpPortNumber;
								Mb.Connect();
							}
							catch (Exception)
							{
								return false;
							}
							break;
						default:
							return HandleProtocolIsNullOrAutodetect();
					}
					break;
				default:
					throw new NotImplementedException($"Use of method '{nameof(TryConnect)}' with property '{nameof(d.Interface)}' = '{d.Interface}' not implemented");
			}
			// A connection counts only if the device answers. The slave address is then read back
			// from the device into the descriptor.
			if (TryPing())
			{
				d.SlaveAddress = new NodeSlaveaddress(this).Read();
				// Attempt to clear the OMM. If any other descriptors are being used they will throw if the interface doesn't support it, e.g. Ethernet, or Modbus, where the node has no address
				try { new NodeOutboundMessagingClear(this).Write(null); } catch (Exception e) when (e is ArgumentException || e is NotImplementedException) { }
				return true;
			}
			else
			{
				Disconnect();
				return false;
			}
		}
		private bool TryPing()
		{
			int i = 0;
			do
			{
				try
				{
					// Some nodes can be read but will fail & throw if write not implemented
					new NodeAcceleration(this).Read();
					// When a serial number is given, a reachable device with a different serial is
					// rejected without retrying.
					if (!string.IsNullOrEmpty(Descriptor.SerialNumber))
					{
						var dataToCheck = new NodeProductSerialNumber(this).Read().ToString();
						return Descriptor.SerialNumber.Equals(dataToCheck);
					}
					return true;
				}
				catch (Exception)
				{
					i++;
				}
			} while (i <= (Descriptor.Protocol == ComsProtocol.Text ? PingRetriesTextProtocol : PingRetriesOtherProtocols));
			return false;
		}
		private List<string> FindComportsByUsbIdPair(UInt16 VID, UInt16 PID)
		{
			// Matches hardware ids starting "VID_335D" then any separator and "PID_1CD4",
			// case-insensitive, e.g. "VID_335D&PID_1CD4".
			Regex ComPortRegistryRegexPattern = new Regex($@"^VID_{VID.ToString("X4")}.PID_{PID.ToString("X4")}", RegexOptions.IgnoreCase);
			List<string> comportnames = new List<string>();
			using RegistryKey USBDevicesKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum");
			foreach (string rootKeyName in USBDevicesKey.GetSubKeyNames())          //eg USB keys: MS_COMP_MTP_BULK, VXD, etc
			{
				using var rootKey = USBDevicesKey.OpenSubKey(rootKeyName);
				foreach (string actualKeyName in rootKey.GetSubKeyNames())      //this will hold the hardware ID we actually need 
				{
					if (ComPortRegistryRegexPattern.Match(actualKeyName).Success)   //segment the VID/PID part of the active hardware ID against our VID/PID search argument string
					{
						using var actualKey = rootKey.OpenSubKey(actualKeyName);
						foreach (string keyName in actualKey.GetSubKeyNames())  //bottom folder 
						{
							using var instanceKey = actualKey.OpenSubKey(keyName);
							using var key = instanceKey.OpenSubKey(@"Device Parameters");
							if (key != null)        //There may not be any Device Parameters folders where it doesn't have the correct drivers installed
							{
								string portname = (string)key.GetValue("PortName");
								if (portname != null)   //Some device parameters folders dont have a portname associated with them, eg device manager installs mismatched
								{
									comportnames.Add(portname);
								}
							}
						}
					}
				}
			}
			return comportnames;
		}
		public void Disconnect()
		{
			// The Modbus client is closed only when Modbus is the current protocol; the port and
			// socket are closed whatever the protocol.
			if (Protocol == ComsProtocol.Modbus)
			{
				Mb.Disconnect();
			}
			if (Sp.IsOpen)
			{
				Sp.Close();
			}
			// Dispose runs even when the port was never opened.
			Sp.Dispose();
			if (NetSocket != null && NetSocket.Connected)
			{
				// The socket is only released when still connected; a dropped socket is left as
				// is.
				NetSocket.Disconnect(true);
				NetSocket.Close();
				NetSocket.Dispose();
			}
		}
    }
}
