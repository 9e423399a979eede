/*
 * Reads and writes the selected encoder type as an EncoderType enum value through the ENC:SEL text
 * command.
 */
namespace Valberio.Equipment.SMD4Api {
    internal class NodeEncoderSelect : NodeEnumReadWrite<EncoderType>
    {
        public override string Mnemonic => "ENC:SEL";

        public override int ModbusAddress => throw new System.NotImplementedException();

        public NodeEncoderSelect(ISendReceive coms) : base(coms)
        {
        }
    }
}
