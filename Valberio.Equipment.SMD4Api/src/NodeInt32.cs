/*
 * 32-bit integer codec for parameter nodes. Modbus joins or splits two 16-bit registers with
 * RegisterOrder and reads input or holding registers according to the access mode. Text reads
 * parse the first reply argument.
 */
using EasyModbus;
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeInt32 : NodeCommon
    {
        public override int RegisterCount => 2;

        public NodeInt32(Node parent) : base(parent)
        {

        }

        public double ReadTextProtocol()
        {
            // Parsed as a double with the invariant culture, so "7" gives 7.0.
            return Convert.ToDouble(Coms.SendReceiveText(Mnemonic).Args.First(), CultureInfo.InvariantCulture);
        }

        public int ReadModbusProtocol()
        {
            return ReadModbus(false);
        }

        public int ReadonlyModbusProtocol()
        {
            return ReadModbus(true);
        }

        private int ReadModbus(bool readOnly)
        {
            // Read-only nodes use input registers and others use holding registers.
            Func<int, int, int[]> fn = readOnly ? (Func<int, int, int[]>)base.Coms.ModbusReadInputRegisters : base.Coms.ModbusReadHoldingRegisters;
            return ModbusClient.ConvertRegistersToInt(fn(ModbusAddress, RegisterCount), RegisterOrder);
        }

        public void WriteModbusProtocol(int value)
        {
            Coms.ModbusWriteMultipleRegisters(ModbusAddress, ModbusClient.ConvertIntToRegisters(value, RegisterOrder));
        }
    }
}
