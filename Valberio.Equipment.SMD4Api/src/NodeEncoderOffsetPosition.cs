/*
 * Reads and writes the encoder offset position as a floating-point value through the ENC:OFS text
 * command.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeEncoderOffsetPosition : NodeFloatReadWrite
    {
        public override string Mnemonic => "ENC:OFS";

        public override int ModbusAddress => throw new System.NotImplementedException();

        public NodeEncoderOffsetPosition(ISendReceive coms) : base(coms)
        {
        }
    }
}
