/*
 * Helper that reads a string on behalf of a parent node. Over text it returns the first reply
 * argument. Over Modbus it reads RegisterCount registers from either the input or the holding area
 * and converts them to characters.
 */
using EasyModbus;
using System;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeString : NodeCommon
    {
        private int _RegisterCount;

        public override int RegisterCount => _RegisterCount;

        public NodeString(Node parent) : base(parent)
        {
            // The parent's count is copied once here, so a later change in the parent is not
            // followed.
            _RegisterCount = parent.RegisterCount;
        }

        public string ReadOnlyModbusProtocol() => ReadModbus(true);

        public string ReadModbusProtocol() => ReadModbus(false);

        private string ReadModbus(bool readOnly)
        {
            // The readOnly flag selects input registers; otherwise holding registers are read.
            // Both delegates share one signature.
            var f = readOnly ? new Func<int, int, int[]>(Coms.ModbusReadInputRegisters) : Coms.ModbusReadHoldingRegisters;
            // Each 16-bit register holds two characters, so the length is RegisterCount * 2. For
            // example, 4 registers give up to 8 characters, and the NUL padding is then removed.
            return ModbusClient.ConvertRegistersToString(f(ModbusAddress, RegisterCount), 0, RegisterCount * 2).Replace("\0", "");
        }


        /// <summary>
        /// If the reply has no arguments, First() throws InvalidOperationException.
        /// </summary>
        public string ReadTextProtocol() => Coms.SendReceiveText(Mnemonic).Args.First();
    }
}
