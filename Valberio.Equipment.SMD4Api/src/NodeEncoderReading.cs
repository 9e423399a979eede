/*
 * Binds the ENC:DAT text command to NodeEncoderDataReadOnly. A read sends ENC:DAT through the
 * inherited NodeEncoderData helper and parses the reply arguments into EncoderData.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeEncoderReading : NodeEncoderDataReadOnly
    {
        public NodeEncoderReading(ISendReceive coms) : base(coms)
        {

        }

        /// <summary>
        /// This is the command text that the helper sends on every read.
        /// </summary>
        public override string Mnemonic => "ENC:DAT";

        public override int RegisterCount => throw new System.NotImplementedException();

        public override int ModbusAddress => throw new System.NotImplementedException();

        public override EncoderData ReadModbusProtocol() => throw new System.NotImplementedException();
    }
}
