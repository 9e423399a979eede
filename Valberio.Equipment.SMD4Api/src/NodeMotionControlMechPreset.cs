/*
 * Reads and writes the mechanism preset as a MechPreset enum value through mnemonic MCON:MPRESET.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeMotionControlMechPreset: NodeEnumReadWrite<MechPreset>
    {

        public override string Mnemonic => "MCON:MPRESET";

        public override int ModbusAddress => throw new NotImplementedException();

        public override int RegisterCount => throw new NotImplementedException();

        public NodeMotionControlMechPreset(ISendReceive coms) : base(coms) 
        {
       }
    }
}
