namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Boolean read/write node for switching joystick selection between automatic and manual.
    /// </summary>
    internal class NodeJoystickAutoSelect : NodeBoolReadWrite//Joystick auto select node, Read write mode Auto or Manual
    {
        public NodeJoystickAutoSelect(ISendReceive coms) : base(coms)
        {

        }
        public override string Mnemonic => "SYS:AUTOJS";//Mnemonic defined in MCE spec
        /// <summary>
        /// Same setting reached over Modbus instead of the text command.
        /// </summary>
        public override int ModbusAddress => 10;//Modbus Addressin MCE spec
    }
}
