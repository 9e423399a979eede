namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Write-Only node that Represents the SYS:CLR mnemonic.
    /// </summary>
    /// <remarks>
    /// Cancel all task operations and clear all configuration and drive errors.
    /// </remarks>
    internal class NodeClearCommand : NodeParameterlessCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeClearCommand"/> class.
        /// </summary>
        /// <param name="coms"><see cref="ISendReceive"/> implementation.</param>
        public NodeClearCommand(ISendReceive coms) : base(coms) { }

        /// <summary>
        /// Sends the SYS:CLR command.
        /// </summary>
        /// <param name="value">Leave value to null, as the write operation does not carry any additional arguments.</param>
        /// <remarks>Overridden to extend the timeout for this command, as the command can take a while to respond.</remarks>
        public override void WriteTextProtocol(object value)
        {
            // Set before the send so the longer receive timeout covers this command's reply. The
            // flag lives on the shared Coms, so it affects any other traffic on that Coms until it
            // is cleared.
            this.Coms.ExtendSerialRxTimeout = true;
            try
            {
                base.WriteTextProtocol(value);
            }
            finally
            {
                // Cleared straight after, even when the send throws, so later commands return to
                // the normal receive timeout. Only the text protocol path is overridden here; the
                // Modbus path is not.
                this.Coms.ExtendSerialRxTimeout = false;
            }
        }

        /// <summary>
        /// Property access to the mnemonic string used over the serial port.
        /// </summary>
        public override string Mnemonic { get { return "SYS:CLR"; } }
        
        //
        // Modbus
        //

        /// <summary>
        /// Property access to the node modbus address. @see SMD4/Documentation/Breakout_table.txt
        /// </summary>
        public override int ModbusAddress { get { return 0; } }
    }
}
