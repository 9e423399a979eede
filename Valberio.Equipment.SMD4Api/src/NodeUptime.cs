/*
 * Reads the device uptime as a TimeSpan through SYS:UPTIME. The reply's first argument is treated
 * as a count of milliseconds.
 */
using EasyModbus;
using System;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeUptime : NodeTimespanReadOnly
    {
        public NodeUptime(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "SYS:UPTIME";

        public override int ModbusAddress => 0x0;

        public override TimeSpan ReadTextProtocol()
        {
            // The milliseconds are converted to ticks. For example, 1500 becomes 15,000,000 ticks,
            // or 1.5 seconds. The cast to long is needed because TimeSpan takes a signed tick
            // count.
            return new TimeSpan((long)Convert.ToUInt64(Coms.SendReceiveText(Mnemonic).Args.First()) * TimeSpan.TicksPerMillisecond);
        }
    }
}
