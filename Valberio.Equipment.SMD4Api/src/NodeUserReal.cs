/*
 * Profile parameter with a user value and a real value. Reads return both, from text arguments or
 * from four input registers holding two floats. Writes send only the user value, to two holding
 * registers at a separate address. NodeUserReal does the register work and takes its addresses
 * from the parent.
 */
using EasyModbus;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeUserReal : NodeCommon
    {
        private readonly NodeUserRealReadWrite p;

        public NodeUserReal(NodeUserRealReadWrite parent) : base(parent)
        {
            p = parent;
        }

        public override int RegisterCount => Parent.RegisterCount;

        public ProfileItem ReadTextProtocol()
        {
            // The first reply argument is parsed as the user value and the second as the real
            // value.
            return new ProfileItem(Coms.SendReceiveText(Mnemonic).Args);
        }

        public ProfileItem ReadModbusProtocol()
        {
            // Registers 0-1 give the user float and registers 2-3 the real float, both in
            // RegisterOrder.
            int[] ints = Coms.ModbusReadInputRegisters(p.InputRegisterAddress, p.InputRegisterCount);
            return new ProfileItem(new float[] {
                ModbusClient.ConvertRegistersToFloat(ints.Take(2).ToArray(), RegisterOrder),
                ModbusClient.ConvertRegistersToFloat(ints.Skip(2).Take(2).ToArray(), RegisterOrder)
                });
        }

        public void WriteModbusProtocol(double value)
        {
            // Only the user value is written, narrowed to float, at the holding-register address
            // rather than at ModbusAddress.
            Coms.ModbusWriteMultipleRegisters(p.HoldingRegisterAddress, ModbusClient.ConvertFloatToRegisters((float)value, RegisterOrder));
        }
    }

    internal abstract class NodeUserRealReadWrite : NodeReadWrite<ProfileItem, double>
    {
        private NodeUserReal node;

        public int HoldingRegisterCount => 2;
        public int InputRegisterCount => 4;

        public abstract int HoldingRegisterAddress { get;}
        public abstract int InputRegisterAddress { get; }

        /// <summary>
        /// ModbusAddress and RegisterCount report the input-register side, which the read path
        /// uses.
        /// </summary>
        public override int ModbusAddress => InputRegisterAddress;
        public override int RegisterCount => InputRegisterCount;


        protected NodeUserRealReadWrite(ISendReceive coms) : base(coms)
        {
            node = new NodeUserReal(this);
        }

        public override ProfileItem ReadTextProtocol()
        {
            return node.ReadTextProtocol();
        }

        public override ProfileItem ReadModbusProtocol()
        {
            return node.ReadModbusProtocol();
        }

        public override void WriteModbusProtocol(double value)
        {
            node.WriteModbusProtocol(value);
        }
    }
}
