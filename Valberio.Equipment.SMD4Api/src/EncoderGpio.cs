/*
 * Pairs a pin with the on/off state to drive it to. PrivateApi.EncoderGpioWrite builds one of
 * these for each call.
 */
using System.ComponentModel;

namespace Valberio.Equipment.SMD4Api
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class EncoderGpio
    {
        public EncoderGpioPin Pin { get; set; }

        public bool State { get; set; }
    }
}
