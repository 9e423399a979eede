/*
 * Boolean read-write setting on mnemonic SYS:BTPF, with Modbus address 0.
 */
namespace Valberio.Equipment.SMD4Api
{
    class NodeBoardTestPassFlagPrivate : NodeBoolReadWrite
    {
        public NodeBoardTestPassFlagPrivate(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "SYS:BTPF";

        public override int ModbusAddress => 0;
    }
}
