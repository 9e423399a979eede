/*
 * Base for nodes that set a communication protocol on one particular interface. After the device
 * accepts a write, the local Coms connection is switched to the new protocol, but only if the
 * change targets the interface currently in use. This keeps later traffic speaking the protocol
 * the device now expects.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal abstract class NodeProtocolReadWrite : NodeEnumReadWrite<ComsProtocol>
    {
        private ComsInterface SubjectInterface;

        protected NodeProtocolReadWrite(ISendReceive coms, ComsInterface subjectInterface) : base(coms)
        {
            SubjectInterface = subjectInterface;
        }

        public override void WriteTextProtocol(ComsProtocol value)
        {
            this.write(value, base.WriteTextProtocol);
        }

        public override void WriteModbusProtocol(ComsProtocol value)
        {
            this.write(value, base.WriteModbusProtocol);
        }

        private void write(ComsProtocol value, System.Action<ComsProtocol> writeMethod)
        {
            // The comparison is made before the write, and the write itself is sent while
            // Coms.Protocol still holds the old value.
            var changed = !Coms.Protocol.Equals(value);
            writeMethod(value);
            // A write aimed at another interface, or one that repeats the current protocol, leaves
            // Coms.Protocol untouched. If writeMethod throws, the local protocol is not changed.
            if (changed && SubjectInterface == Coms.Interface)
            {
                Coms.Protocol = value;
            }
        }
    }
}
