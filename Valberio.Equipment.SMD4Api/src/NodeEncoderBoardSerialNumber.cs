/*
 * Reuses the board serial number read logic, but targets the encoder through mnemonic ENC:BSN.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderBoardSerialNumber : NodeBoardSerialNumber
    {

        public override string Mnemonic => "ENC:BSN";

        public override int ModbusAddress => throw new NotImplementedException();

        public NodeEncoderBoardSerialNumber(ISendReceive coms) : base(coms) { }
    }
}
