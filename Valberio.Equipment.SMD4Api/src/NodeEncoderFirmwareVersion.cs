/*
 * Read-only encoder firmware version on mnemonic ENC:FW; reading and parsing come from
 * NodeFirmwareVersionReadOnly.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderFirmwareVersion : NodeFirmwareVersionReadOnly
    {
        public override string Mnemonic => "ENC:FW";

        public override int ModbusAddress => throw new NotImplementedException();

        public NodeEncoderFirmwareVersion(ISendReceive coms) : base(coms)
        {
        }
    }
}
