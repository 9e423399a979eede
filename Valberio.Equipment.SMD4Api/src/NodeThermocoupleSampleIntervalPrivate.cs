/*
 * Reads and writes the thermocouple sample interval as an unsigned 32-bit value through XDBG:TCSI.
 * PrivateApi.ThermocoupleSampleInterval wraps it.
 */
namespace Valberio.Equipment.SMD4Api {
    internal class NodeThermocoupleSampleIntervalPrivate : NodeUint32ReadWrite
    {
        public NodeThermocoupleSampleIntervalPrivate(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "XDBG:TCSI";

        public override int ModbusAddress => 0x0;
    }
}
