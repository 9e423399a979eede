/*
 * Boolean codec shared by the bool parameter classes. It uses its parent node's mnemonic, link and
 * address, and works through text replies or a single coil or discrete input.
 */
using EasyModbus;
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeBool : NodeCommon
    {
        public NodeBool(Node parent) : base(parent)
        {

        }

        public override int RegisterCount => 1;

        public bool ReadTextProtocol()
        {
            // First value of the reply
            var arg = Coms.SendReceiveText(Mnemonic).Args.First();
            // Lowered so that "TRUE" and "True" both parse. A reply of "1" fails Convert.ToBoolean
            // and falls to the catch, which returns true.
            arg = arg.RemoveWhitespace().ToLower();

            try
            {
                return Convert.ToBoolean(arg, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                if (arg == "1")
                    return true;
                if (arg == "0")
                    return false;

                throw new FormatException();
            }
        }


        public void WriteTextProtocol(bool value)
        {
            // Written as "1" or "0", the same digits the reader accepts.
            Coms.SendReceiveText(Mnemonic, value ? "1" : "0");
        }

        public bool ReadOnlyModbusProtocol()
        {
            return ReadModbus(true);
        }

        public bool ReadModbusProtocol()
        {
            return ReadModbus(false);
        }

        private bool ReadModbus(bool readOnly)
        {
            // Read-only nodes use discrete inputs and others use coils; only the first bit of the
            // reply is kept.
            Func<int, int, bool[]> fn = readOnly ? (Func<int, int, bool[]>)Coms.ModbusReadDiscreteInputs : Coms.ModbusReadCoils;
            return fn(ModbusAddress, RegisterCount).First();
        }

        public void WriteModbusProtocol(bool value)
        {
            Coms.ModbusWriteSingleCoil(ModbusAddress, value);
        }
    }
}
