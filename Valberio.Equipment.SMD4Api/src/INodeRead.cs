/*
 * Declares internal generic read and write contracts, each with a general call plus Modbus and
 * text protocol variants.
 */
using Valberio.Equipment.SMD4Api.Enums;

namespace Valberio.Equipment.SMD4Api
{
	internal interface INodeRead<R>
	{
		R Read();

		R ReadModbusProtocol();

		R ReadTextProtocol();
	}
	internal interface INodeWrite<W>
	{
		void Write(W value);

		void WriteModbusProtocol(W value);

		void WriteTextProtocol(W value);
	}
}
