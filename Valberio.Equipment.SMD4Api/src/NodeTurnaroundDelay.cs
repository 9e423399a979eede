/*
 * Reads and writes the RS-485 turnaround delay as an unsigned 32-bit value through
 * COMS:SERIAL:RS485DEL.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeTurnaroundDelay : NodeUint32ReadWrite
    {
        public NodeTurnaroundDelay(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "COMS:SERIAL:RS485DEL";

        public override int ModbusAddress => 1;
    }
}
