/*
 * Reads and writes the integration test pass flag as a boolean through SYS:ITPF.
 * PrivateApi.IntegrationTestPassFlag wraps this node.
 */
namespace Valberio.Equipment.SMD4Api {
    internal class NodeIntegrationTestPassFlagPrivate : NodeBoolReadWrite
    {
        public NodeIntegrationTestPassFlagPrivate(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "SYS:ITPF";

        public override int ModbusAddress => 0x0;
    }
}
