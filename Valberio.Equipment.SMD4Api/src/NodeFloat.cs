/*
 * Single-precision codec for numeric parameters. Text replies are parsed with the invariant
 * culture. Modbus reads input or holding registers and joins two 16-bit registers into a float
 * using RegisterOrder.
 */
using EasyModbus;
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeFloat : NodeCommon
    {
        public override int RegisterCount => 2;

        public NodeFloat(Node parent) : base(parent)
        {
        }

        public double ReadTextProtocol()
        {
            // Only the first reply argument is parsed, and "2.5" gives 2.5 regardless of the host
            // locale.
            return Convert.ToDouble(Coms.SendReceiveText(Mnemonic).Args.First(), CultureInfo.InvariantCulture);
        }

        public double ReadOnlyModbusProtocol()
        {
            return ReadModbus(true);
        }

        public double ReadModbusProtocol()
        {
            return ReadModbus(false);
        }

        private double ReadModbus(bool readOnly)
        {
            // Read-only nodes use input registers and others use holding registers; the
            // two-register reply becomes one float.
            Func<int, int, int[]> fn = readOnly ? (Func<int, int, int[]>)base.Coms.ModbusReadInputRegisters : base.Coms.ModbusReadHoldingRegisters;
            return ModbusClient.ConvertRegistersToFloat(fn(ModbusAddress, RegisterCount), RegisterOrder);
        }

        public void WriteModbusProtocol(double value)
        {
            // Narrowed to float, so precision beyond single precision is lost; the registers go in
            // the same RegisterOrder that reads use.
            Coms.ModbusWriteMultipleRegisters(ModbusAddress, ModbusClient.ConvertFloatToRegisters((float)value, RegisterOrder));
        }
    }
}
