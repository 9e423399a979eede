/*
 * Reads and writes the device name as a plain string with the SYS:NAME text command. Text reads go
 * through the NodeString helper that NodeStringReadWrite creates.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeDeviceName : NodeStringReadWrite
    {
        public NodeDeviceName(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "SYS:NAME";

        /// <summary>
        /// A register count of zero is what that NodeString helper copies when it is constructed.
        /// </summary>
        public override int RegisterCount => default;

        public override int ModbusAddress => throw new System.NotImplementedException();

        public override void WriteModbusProtocol(string value) => throw new System.NotImplementedException();
    }
}
