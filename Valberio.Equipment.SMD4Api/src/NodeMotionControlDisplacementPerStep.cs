/*
 * Floating-point motion-control setting on mnemonic MCON:U, read and written via
 * NodeFloatReadWrite.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeMotionControlDisplacementPerStep : NodeFloatReadWrite
    {
        public override string Mnemonic => "MCON:U";

        public override int ModbusAddress => throw new NotImplementedException();

        public NodeMotionControlDisplacementPerStep(ISendReceive coms) : base(coms)
        {
        }
    }
}
