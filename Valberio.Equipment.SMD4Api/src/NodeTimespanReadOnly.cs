/*
 * Read-only duration parameter. Modbus reads a count through NodeUint32 and treats it as
 * milliseconds, and text replies go to TimeSpan.Parse.
 */
using System;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeTimespanReadOnly : NodeReadOnly<TimeSpan>
    {
        private NodeUint32 node;

        public override int RegisterCount => node.RegisterCount;

        protected NodeTimespanReadOnly(ISendReceive coms) : base(coms)
        {
            node = new NodeUint32(this);
        }

        public override TimeSpan ReadModbusProtocol()
        {
            // Milliseconds become ticks, so 1500 gives 15,000,000 ticks, which is 1.5 seconds.
            return new TimeSpan(Convert.ToInt64(node.ReadonlyModbusProtocol()) * TimeSpan.TicksPerMillisecond);
        }

        public override TimeSpan ReadTextProtocol()
        {
            return Parse(Coms.SendReceiveText(Mnemonic).Args.First());
        }

        private TimeSpan Parse(String s)
        {
            return TimeSpan.Parse(s);
        }
    }
}
