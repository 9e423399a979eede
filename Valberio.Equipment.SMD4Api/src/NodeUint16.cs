/*
 * Helper for unsigned 16-bit values. Text reads parse the first reply argument in the invariant
 * culture. Modbus reads take one holding or input register, and Modbus writes set a single holding
 * register. Owners such as NodeUint16ReadWrite pass themselves as parent.
 */
using EasyModbus;
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeUint16 : NodeCommon
    {
        /// <summary>
        /// One Modbus register is exactly 16 bits, so a single register holds the whole value.
        /// </summary>
        public override int RegisterCount => 1;

        public NodeUint16(Node parent) : base(parent)
        {
        }

        /// <summary>
        /// The invariant culture keeps parsing independent of the host's regional settings. A value
        /// outside 0 to 65535 raises OverflowException.
        /// </summary>
        public ushort ReadTextProtocol() => Convert.ToUInt16(Coms.SendReceiveText(Mnemonic).Args.First(), CultureInfo.InvariantCulture);

        public ushort ReadModbusProtocol() => ReadModbus(false);

        public ushort ReadonlyModbusProtocol() => ReadModbus(true);

        private ushort ReadModbus(bool readOnly)
        {
            // The readOnly flag selects the input-register area; otherwise holding registers are
            // read.
            var f = readOnly ? new Func<int, int, int[]>(Coms.ModbusReadInputRegisters) : Coms.ModbusReadHoldingRegisters;
            // Only the first returned register is used. Convert.ToUInt16 throws OverflowException
            // if its int value lies outside 0 to 65535.
            return Convert.ToUInt16(f(ModbusAddress, RegisterCount).First());
        }

        public void WriteModbusProtocol(ushort value) => Coms.ModbusWriteSingleRegister(ModbusAddress, value);
    }
}
