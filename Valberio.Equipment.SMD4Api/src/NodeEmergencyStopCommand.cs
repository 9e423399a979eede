namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Write-Only node that Represents the MCON:ESTOP mnemonic.
    /// </summary>
    /// <remarks>
    /// Bring the motor immediately to standstill.
    /// A call to the <see cref="NodeClearCommand"/> is required to enable command execution, if the emergency stop condition has cleared.
    /// </remarks>
    internal class NodeEmergencyStopCommand : NodeParameterlessCommand
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeEmergencyStopCommand"/> class.
        /// </summary>
        /// <param name="coms"><see cref="ISendReceive"/> implementation.</param>
        public NodeEmergencyStopCommand(ISendReceive coms) : base(coms) { }

        /// <summary>
        /// Property access to the mnemonic string used over the serial port.
        /// </summary>
        public override string Mnemonic { get { return "MCON:ESTOP"; } }
        
        //
        // Modbus
        //

        /// <summary>
        /// Property access to the node modbus address. @see SMD4/Documentation/Breakout_table.txt
        /// </summary>
        public override int ModbusAddress { get { return 5; } }
    }
}
