namespace Valberio.Equipment.SMD4Api
{
    /// Node that Represents the MCON:RUNR mnemonic.
    internal class NodeMoveRelativeCommand : NodeFloatReadWrite
    {
        /// Creates a new NodeMoveRelativeCommand instance.
        public NodeMoveRelativeCommand(ISendReceive coms) : base(coms) { }

        /// Property access to the mnemonic string used over the serial port.
        public override string Mnemonic { get { return "MCON:RUNR"; } }
        /// Property access to the node modbus address. @see SMD4/Documentation/Breakout_table.txt
        public override int ModbusAddress { get { return 0x25; } }
    }
}
