/*
 * Parameterless command that sends MCON:ZEROA. MCON:ZEROR and MCON:ZEROAR are its relative and
 * combined counterparts.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeMotionControlZeroAbsolute : NodeParameterlessCommand
    {
        public override string Mnemonic => "MCON:ZEROA";

        public override int ModbusAddress => throw new System.NotImplementedException();

        public NodeMotionControlZeroAbsolute(ISendReceive coms) : base(coms)
        {

        }
    }
}
