/*
 * Helper for 8-bit values carried in a single Modbus register. Text reads parse the first reply
 * argument in the invariant culture. Modbus reads take one holding or input register, and Modbus
 * writes set a single register.
 */
using EasyModbus;
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeUint8 : NodeCommon
    {
        /// <summary>
        /// A byte still occupies one whole 16-bit register; Modbus has no smaller unit.
        /// </summary>
        public override int RegisterCount => 1;

        public NodeUint8(Node parent) : base(parent)
        {
        }

        public byte ReadTextProtocol() => Convert.ToByte(Coms.SendReceiveText(Mnemonic).Args.First(), CultureInfo.InvariantCulture);

        public byte ReadModbusProtocol() => ReadModbus(false);

        public byte ReadonlyModbusProtocol() => ReadModbus(true);

        private byte ReadModbus(bool readOnly)
        {
            var f = readOnly ? new Func<int, int, int[]>(Coms.ModbusReadInputRegisters) : Coms.ModbusReadHoldingRegisters;
            // Only the first register is used. A register value above 255 makes Convert.ToByte
            // throw OverflowException instead of truncating.
            return Convert.ToByte(f(ModbusAddress, RegisterCount).First());
        }

        /// <summary>
        /// The byte is widened into the register, so its upper 8 bits are always zero.
        /// </summary>
        public void WriteModbusProtocol(byte value) => Coms.ModbusWriteSingleRegister(ModbusAddress, value);
    }
}
