/*
 * Reads and writes the serial line termination setting as a boolean through COMS:SERIAL:TERM. Its
 * Modbus address is 1.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeSerialTermination : NodeBoolReadWrite
    {
        public NodeSerialTermination(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "COMS:SERIAL:TERM";

        public override int ModbusAddress => 1;
    }
}
