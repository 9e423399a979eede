/*
 * Command node on mnemonic ENC:INC:RSTZ, with its behaviour inherited from
 * NodeParameterlessCommand.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderIncrementalResetZCommand : NodeParameterlessCommand
    {
        public NodeEncoderIncrementalResetZCommand(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "ENC:INC:RSTZ";

        public override int ModbusAddress => throw new NotImplementedException();
    }
}
