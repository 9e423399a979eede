namespace Valberio.Equipment.SMD4Api
{
    /// Node that Represents the MCON:RUNA mnemonic.
    internal class NodeMoveAbsoluteCommand : NodeFloatReadWrite
    {
        /// Creates a new NodeMoveAbsoluteCommand instance.
        public NodeMoveAbsoluteCommand(ISendReceive coms) : base(coms) { }

        /// Property access to the mnemonic string used over the serial port.
        public override string Mnemonic { get { return "MCON:RUNA"; } }
        /// Property access to the node modbus address. @see SMD4/Documentation/Breakout_table.txt
        public override int ModbusAddress { get { return 0x23; } }
    }
}
