/*
 * Command that carries no data. Text sends only the mnemonic, Modbus sets the coil at
 * ModbusAddress to true, and the written value is ignored either way.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeParameterlessCommand : NodeWriteOnly<object>
    {
        protected NodeParameterlessCommand(ISendReceive coms) : base(coms)
        {

        }

        public override int RegisterCount => 1;

        protected override void WriteTextProtocol<T>(T value)
        {
            Coms.SendReceiveText(Mnemonic);
        }

        public override void WriteModbusProtocol(object value)
        {
            Coms.ModbusWriteSingleCoil(ModbusAddress, true);
        }
    }
}
