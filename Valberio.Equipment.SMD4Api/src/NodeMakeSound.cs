/*
 * Write-only node that sends a Sound enum value with the XDBG:BUZZ text command.
 * PrivateApi.MakeSound is its caller.
 */
using Valberio.Equipment.SMD4Api.Enums;

namespace Valberio.Equipment.SMD4Api
{

    internal class NodeMakeSound : NodeEnumWriteOnly<Sound>
    {
        public NodeMakeSound(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "XDBG:BUZZ";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
