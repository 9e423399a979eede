/*
 * Sends one encoder GPIO pin state as a text command, with pin number and state as comma-separated
 * arguments.
 */
using System;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderGpioWriteCommand : NodeEncoderGpioWriteOnly
    {
        public NodeEncoderGpioWriteCommand(ISendReceive coms) : base(coms) { }

        public override string Mnemonic => "XDBG:ENC:GPIO:SET";

        public override int ModbusAddress => throw new NotImplementedException();

        public override int RegisterCount => throw new NotImplementedException();

        public override void WriteModbusProtocol(EncoderGpio value)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The pin enum is sent as its integer value and the state as 1 or 0, so pin value 3 set
        /// high becomes the arguments "3,1".
        /// </summary>
        public override void WriteTextProtocol(EncoderGpio value)
        {
            this.Coms.SendReceiveText(this.Mnemonic, String.Join(",", (int)value.Pin, value.State ? "1" : "0"));
        }
    }
}
