/*
 * Reads and writes the post-soak test pass flag as a boolean through SYS:PSTPF.
 * PrivateApi.PostSoakTestPassFlag exposes it.
 */
namespace Valberio.Equipment.SMD4Api {
    internal class NodePostSoakTestPassFlagPrivate : NodeBoolReadWrite
    {
        public NodePostSoakTestPassFlagPrivate(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "SYS:PSTPF";

        public override int ModbusAddress => 0x0;
    }
}
