/*
 * Firmware version parameter. Its 48 registers make the Modbus read convert 96 characters instead
 * of the base class's 20.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeFirmwareVersion : NodeFirmwareVersionReadOnly
    {
        public NodeFirmwareVersion(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "SYS:FW";

        public override int ModbusAddress => 0;

        public override int RegisterCount => 48;
    }
}
