/*
 * Write-only in practice through PrivateApi.TemperatureFast. It sends a boolean with the
 * XDBG:TFAST text command.
 */
namespace Valberio.Equipment.SMD4Api {
    internal class NodeTemperatureFastPrivate : NodeBoolReadWrite
    {
        public NodeTemperatureFastPrivate(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "XDBG:TFAST";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
