/*
 * IPv4 address parameter. Text uses the dotted form, and Modbus packs the four octets into two
 * holding registers as one 32-bit integer.
 */
using EasyModbus;
using System;
using System.Linq;
using System.Net;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeIPAddressReadWrite : NodeReadWrite<IPAddress, IPAddress>
    {
        protected NodeIPAddressReadWrite(ISendReceive coms) : base(coms)
        {
        }

        public override int RegisterCount => 2;

        public override IPAddress ReadModbusProtocol()
        {
            // The uint cast keeps the value positive when IPAddress widens it to a long, so an int
            // with its top bit set, such as 0xC800000A, is not sign-extended.
            return new IPAddress((uint)ModbusClient.ConvertRegistersToInt(Coms.ModbusReadHoldingRegisters(ModbusAddress, RegisterCount)));
        }

        public override IPAddress ReadTextProtocol()
        {
            return IPAddress.Parse(Coms.SendReceiveText(Mnemonic).Args.First());
        }

        public override void WriteModbusProtocol(IPAddress value)
        {
            // BitConverter reads the octets in host byte order, which IPAddress(long) on the read
            // side mirrors on little-endian hosts.
            Coms.ModbusWriteMultipleRegisters(ModbusAddress, ModbusClient.ConvertIntToRegisters(BitConverter.ToInt32(value.GetAddressBytes(), 0)));
        }

        public override void WriteTextProtocol(IPAddress value)
        {
            base.WriteTextProtocol(value);
        }
    }
}
