/*
 * Abstracts a device link that carries two protocols: text commands sent by mnemonic with optional
 * arguments, and Modbus reads and writes of coils, discrete inputs and registers addressed by a
 * start address and a count. It also exposes the connection state of a serial port or socket, the
 * Modbus slave address and the chosen protocol, along with connect and disconnect calls.
 */
using Valberio.Equipment.SMD4Api.Protocol;

namespace Valberio.Equipment.SMD4Api
{
	public interface ISendReceive
	{
		/// <summary>
		/// Returns nothing, whereas each SendReceiveText overload returns a TextProtocolReply.
		/// </summary>
		void SendText(string mnemonic);

		TextProtocolReply SendReceiveText(string mnemonic);

		TextProtocolReply SendReceiveText(string mnemonic, string argument);

		TextProtocolReply SendReceiveText(string mnemonic, string[] arguments);

		bool ExtendSerialRxTimeout { get; set; }

		bool[] ModbusReadDiscreteInputs(int startingAddressModbus, int quantity);

		bool[] ModbusReadCoils(int startingAddress, int quantity);

		int[] ModbusReadHoldingRegisters(int startingAddress, int quantity);

		int[] ModbusReadInputRegisters(int startingAddress, int quantity);

		void ModbusWriteSingleCoil(int startingAddress, bool value);

		void ModbusWriteSingleRegister(int startingAddress, int value);

		void ModbusWriteMultipleCoils(int startingAddress, bool[] values);

		void ModbusWriteMultipleRegisters(int startingAddress, int[] values);

		byte? ModbusSlaveAddress { get; set; }

		ComsProtocol? Protocol { get; set; }

		ComsInterface Interface { get; }

		bool PortIsOpen { get; }

		string PortName { get; }

		int PortBaud { get; }

		bool SocketIsOpen { get; }

		ConnectionDescriptor Descriptor { get; }

		void SetDescriptor();

		bool Connect();

		bool Connect(ConnectionDescriptor resource);

		void Disconnect();
	}
}
