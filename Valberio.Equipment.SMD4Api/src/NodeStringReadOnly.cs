/*
 * Two read-only parameter bases. One forwards string reads to a NodeString helper. The other
 * builds a FirmwareVersion from the text reply or from input registers decoded as characters.
 */
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeStringReadOnly : NodeReadOnly<string>
    {
        private NodeString node;

        protected NodeStringReadOnly(ISendReceive coms) : base(coms)
        {
            node = new NodeString(this);
        }

        public override string ReadModbusProtocol()
        {
            return node.ReadOnlyModbusProtocol();
        }

        public override string ReadTextProtocol()
        {
            return node.ReadTextProtocol();
        }
    }


    internal abstract class NodeFirmwareVersionReadOnly : NodeReadOnly<FirmwareVersion>
    {
        protected NodeFirmwareVersionReadOnly(ISendReceive coms) : base(coms)
        {
        }

        /// <summary>
        /// Ten registers hold 20 characters. Subclasses may override this, as the firmware version
        /// node does with 48.
        /// </summary>
        public override int RegisterCount => 10;

        public override FirmwareVersion ReadModbusProtocol()
        {
            // The last argument is the number of characters converted, two a register.
            return Parse(EasyModbus.ModbusClient.ConvertRegistersToString(Coms.ModbusReadInputRegisters(ModbusAddress, RegisterCount), 0, RegisterCount * 2));
        }

        public override FirmwareVersion ReadTextProtocol()
        {
            return Parse(Coms.SendReceiveText(Mnemonic).Args.First());
        }

        private FirmwareVersion Parse(string s)
        {
            // Both protocols end here, passing their string to the FirmwareVersion constructor.
            return new FirmwareVersion(s);
        }
    }
}
