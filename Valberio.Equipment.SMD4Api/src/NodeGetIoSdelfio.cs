namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Debug read of the SDELFIO pin state, decoded as an enum by NodeEnum.
    /// </summary>
    internal class NodeGetIoSdelfio : NodeEnumReadWrite<SdelfioPin>
    {
        public NodeGetIoSdelfio(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "XDBG:GETIO:SDELFIO";
        public override int ModbusAddress => 0;
    }

    /// <summary>
    /// Debug read of the joystick pins; read-only, so Modbus reads go through input registers.
    /// </summary>
    internal class NodeGetIoJoystick : NodeEnumReadOnly<JoystickPin>
    {
        public NodeGetIoJoystick(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "XDBG:GETIO:JOYSTICK";
        public override int ModbusAddress => 0;

        /// <summary>
        /// Overrides the single register NodeEnum uses, but only the first register read is
        /// converted.
        /// </summary>
        public override int RegisterCount => 10;
    }
}
