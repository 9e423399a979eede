/*
 * Floating-point read/write parameter sent as MCON:SF:GUARD:2. It is the second guard value, next
 * to MCON:SF:GUARD:1.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeMotionControlSubfunctionGuardValueTwo : NodeFloatReadWrite
    {
        public NodeMotionControlSubfunctionGuardValueTwo(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "MCON:SF:GUARD:2";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
