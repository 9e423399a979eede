/*
 * Reads the device flags over either protocol. A text read returns the Flags already parsed from
 * the SYS:FLAGS reply. A Modbus read takes two input registers starting at 0x33 and builds a
 * DeviceFlags from them.
 */
using EasyModbus;
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeFlags : NodeReadOnly<DeviceFlags>
    {
        public NodeFlags(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "SYS:FLAGS";

        /// <summary>
        /// Both 16-bit registers are read in one request, so DeviceFlags receives two words (32
        /// bits) of data.
        /// </summary>
        public override int RegisterCount => 2;

        public override int ModbusAddress => 0x33;

        public override DeviceFlags ReadModbusProtocol()
        {
            // These are input registers, the read-only Modbus area, which fits a node that has no
            // write path.
            return new DeviceFlags(Coms.ModbusReadInputRegisters(ModbusAddress, RegisterCount));
        }

        public override DeviceFlags ReadTextProtocol()
        {
            return Coms.SendReceiveText(Mnemonic).Flags;
        }
    }
}
