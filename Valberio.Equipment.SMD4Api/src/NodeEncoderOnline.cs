/*
 * Reads the boolean that the device reports for the ENC:ONLINE text command. It has no write path.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeEncoderOnline : NodeBoolReadOnly
    {
        public override string Mnemonic => "ENC:ONLINE";

        public override int ModbusAddress => throw new System.NotImplementedException();

        public NodeEncoderOnline(ISendReceive coms) : base(coms)
        {

        }
    }
}
