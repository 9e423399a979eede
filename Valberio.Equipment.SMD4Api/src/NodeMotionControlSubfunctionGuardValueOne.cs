/*
 * Floating-point read/write parameter sent as MCON:SF:GUARD:1. It is the first of the two guard
 * values; the second uses MCON:SF:GUARD:2.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeMotionControlSubfunctionGuardValueOne : NodeFloatReadWrite
    {
        public NodeMotionControlSubfunctionGuardValueOne(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "MCON:SF:GUARD:1";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
