/*
 * Parameterless command that sends MCON:ZEROAR. It combines the MCON:ZEROA and MCON:ZEROR commands
 * that the sibling nodes send separately.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeMotionControlZeroAbsoluteAndRelative : NodeParameterlessCommand
    {
        public override string Mnemonic => "MCON:ZEROAR";

        public override int ModbusAddress => throw new System.NotImplementedException();

        public NodeMotionControlZeroAbsoluteAndRelative(ISendReceive coms) : base(coms)
        {

        }
    }
}
