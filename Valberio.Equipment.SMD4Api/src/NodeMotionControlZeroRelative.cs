/*
 * Parameterless command that sends MCON:ZEROR. It is the relative counterpart to MCON:ZEROA, and
 * MCON:ZEROAR covers both.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeMotionControlZeroRelative : NodeParameterlessCommand
    {
        public override string Mnemonic => "MCON:ZEROR";

        public override int ModbusAddress => throw new System.NotImplementedException();

        public NodeMotionControlZeroRelative(ISendReceive coms) : base(coms)
        {

        }
    }
}
