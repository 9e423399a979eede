/*
 * Reads and writes an unsigned 32-bit count through MCON:SF:EPC:N. NodeUint32ReadWrite parses text
 * replies in the invariant culture and maps Modbus access to two registers.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeMotionControlSubfunctionEndpointCorrectionMaximumIterations : NodeUint32ReadWrite
    {
        public NodeMotionControlSubfunctionEndpointCorrectionMaximumIterations(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "MCON:SF:EPC:N";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
