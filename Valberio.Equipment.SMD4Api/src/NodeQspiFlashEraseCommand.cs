/*
 * Command node on mnemonic XDBG:QSPIFLASHERASE, with Modbus address 0.
 */
namespace Valberio.Equipment.SMD4Api
{
    class NodeQspiFlashEraseCommand : NodeParameterlessCommand
    {
        public NodeQspiFlashEraseCommand(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "XDBG:QSPIFLASHERASE";

        public override int ModbusAddress => 0;
    }
}
