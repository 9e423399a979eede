/*
 * Read-only MAC address parameter, parsed from colon-separated text or from four input registers
 * read as one 64-bit value.
 */
using EasyModbus;
using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace Valberio.Equipment.SMD4Api
{
    // eg "00:1A:2B:3C:4D:5E"
    internal abstract class NodePhysicalAddressReadOnly : NodeReadOnly<PhysicalAddress>
    {
        protected NodePhysicalAddressReadOnly(ISendReceive coms) : base(coms)
        {
        }

        public override int RegisterCount => 4;

        public override PhysicalAddress ReadTextProtocol()
        {
            // PhysicalAddress.Parse takes dash-separated uppercase hex, so "00:1a:2b:3c:4d:5e"
            // becomes "00-1A-2B-3C-4D-5E".
            return PhysicalAddress.Parse(Coms.SendReceiveText(Mnemonic).Args.First().Replace(":", "-").ToUpper());
        }

        /// <summary>
        /// The LowHigh order is fixed here rather than taken from a RegisterOrder field.
        /// </summary>
        public override PhysicalAddress ReadModbusProtocol()
        {
            // A long gives eight bytes; the first six are the MAC.
            return new PhysicalAddress(BitConverter.GetBytes(ModbusClient.ConvertRegistersToLong(Coms.ModbusReadInputRegisters(ModbusAddress, RegisterCount), ModbusClient.RegisterOrder.LowHigh)).Take(6).ToArray());
        }
    }
}
