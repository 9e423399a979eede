/*
 * Helper for unsigned 32-bit values. Text reads parse the first reply argument in the invariant
 * culture. Modbus reads and writes span two registers whose word order follows RegisterOrder.
 */
using EasyModbus;
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeUint32 : NodeCommon
    {
        /// <summary>
        /// A 32-bit value needs two 16-bit Modbus registers.
        /// </summary>
        public override int RegisterCount => 2;

        public NodeUint32(Node parent) : base(parent)
        {
        }

        public uint ReadTextProtocol() => Convert.ToUInt32(Coms.SendReceiveText(Mnemonic).Args.First(), CultureInfo.InvariantCulture);

        public uint ReadModbusProtocol() => ReadModbus(false);

        public uint ReadonlyModbusProtocol() => ReadModbus(true);

        private uint ReadModbus(bool readOnly)
        {
            var f = readOnly ? new Func<int, int, int[]>(Coms.ModbusReadInputRegisters) : Coms.ModbusReadHoldingRegisters;
            // The registers are combined into a signed int and then cast to uint. A register pair
            // holding all ones, for example, becomes int -1 and then 4294967295.
            return (uint)ModbusClient.ConvertRegistersToInt(f(ModbusAddress, RegisterCount), RegisterOrder);
        }
        /// <summary>
        /// The cast to int keeps the bit pattern, so values above int.MaxValue are still split into
        /// the correct two registers, in the same word order that reads use.
        /// </summary>
        public void WriteModbusProtocol(uint value) => Coms.ModbusWriteMultipleRegisters(ModbusAddress, ModbusClient.ConvertIntToRegisters((int)value, RegisterOrder));
    }
}
