namespace Valberio.Equipment.SMD4Api
{
    /// Node that Represents the MCON:RUNV mnemonic.
    internal class NodeMoveVelocityCommand : NodeEnumWriteOnly<Direction>
    {
        /// Creates a new NodeMoveVelocityCommand instance.
        public NodeMoveVelocityCommand(ISendReceive coms) : base(coms) { }

        /// Property access to the mnemonic string used over the serial port.
        public override string Mnemonic { get { return "MCON:RUNV"; } }
        /// Property access to the node modbus address. @see SMD4/Documentation/Breakout_table.txt
        public override int ModbusAddress { get { return 0x21; } }
    }
}
