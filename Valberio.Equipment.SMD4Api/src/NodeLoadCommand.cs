namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Write-Only node that Represents the SYS:LOAD mnemonic.
    /// </summary>
    /// <remarks>
    /// Configuration values are load from non-volatile flash area instead of memory. 
    /// </remarks>
    internal class NodeLoadCommand : NodeParameterlessCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeLoadCommand"/> class.
        /// </summary>
        /// <param name="coms"><see cref="ISendReceive"/> implementation.</param>
        public NodeLoadCommand(ISendReceive coms) : base(coms) { }
        
        /// <summary>
        /// Property access to the mnemonic string used over the serial port.
        /// </summary>
        public override string Mnemonic { get { return "SYS:LOAD"; } }
        
        //
        // Modbus
        //

        /// <summary>
        /// Property access to the node modbus address. @see SMD4/Documentation/Breakout_table.txt
        /// </summary>
        public override int ModbusAddress { get { return 1; } }
    }
}
