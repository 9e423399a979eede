namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Write-Only node that Represents the SYS:LOADFD mnemonic.
    /// </summary>
    /// <remarks>
    /// Clear all configuration parameters and return to factory default values.
    /// </remarks>
    internal class NodeFactoryResetCommand : NodeParameterlessCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeFactoryResetCommand"/> class.
        /// </summary>
        /// <param name="coms"><see cref="ISendReceive"/> implementation.</param>
        public NodeFactoryResetCommand(ISendReceive coms) : base(coms) { }

        /// <summary>
        /// Property access to the mnemonic string used over the serial port.
        /// </summary>
        public override string Mnemonic { get { return "SYS:LOADFD"; } }
        
        //
        // Modbus
        //

        /// <summary>
        /// Property access to the node modbus address. @see SMD4/Documentation/Breakout_table.txt
        /// </summary>
        public override int ModbusAddress { get { return 3; } }
    }
}
