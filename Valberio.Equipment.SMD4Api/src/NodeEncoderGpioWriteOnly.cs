/*
 * Abstract base for nodes that only write an EncoderGpio pin/state pair. It adds nothing beyond
 * fixing the value type.
 */
using System.ComponentModel;

namespace Valberio.Equipment.SMD4Api
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal abstract class NodeEncoderGpioWriteOnly : NodeWriteOnly<EncoderGpio>
    {
        protected NodeEncoderGpioWriteOnly(ISendReceive coms) : base(coms)
        {
        }
    }
}
