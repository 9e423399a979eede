/*
 * Groups motion-control settings and commands behind one object bound to a single ISendReceive
 * channel. Scalar settings are direct node reads and writes on each access. Endpoint correction,
 * range limiting, guard and nudge are separate API objects sharing the same channel. The three
 * zeroing commands are sent by writing null to their command nodes.
 */
using Valberio.Equipment.SMD4Api.Api;

namespace Valberio.Equipment.SMD4Api
{
    public class MotionControlApi
    {
        internal NodeMotionControlDisplacementPerStep displacementPerStep;
        internal NodeMotionControlMechPreset mechPreset;
        internal NodeMotionControlZeroAbsoluteAndRelative nodeMotionControlZeroAbsoluteAndRelative;
        internal NodeMotionControlZeroAbsolute nodeMotionControlZeroAbsolute;
        internal NodeMotionControlZeroRelative nodeMotionControlZeroRelative;

        public EndpointCorrectionApi EndpointCorrection { get; private set; }
        public RangeOfMotionLimiterApi RangeOfMotionLimiter { get; private set; }

        public GuardApi MotionGuard { get; private set; }

        public NudgeApi Nudge { get; private set; }


        public MotionControlApi(ISendReceive coms)
        {
            
            this.displacementPerStep = new NodeMotionControlDisplacementPerStep(coms);
            this.mechPreset = new NodeMotionControlMechPreset(coms);
            this.EndpointCorrection = new EndpointCorrectionApi(coms);
            this.RangeOfMotionLimiter = new RangeOfMotionLimiterApi(coms);
            this.MotionGuard = new GuardApi(coms);
            this.Nudge = new NudgeApi(coms);
            this.nodeMotionControlZeroAbsoluteAndRelative = new NodeMotionControlZeroAbsoluteAndRelative(coms);
            this.nodeMotionControlZeroAbsolute = new NodeMotionControlZeroAbsolute(coms);
            this.nodeMotionControlZeroRelative = new NodeMotionControlZeroRelative(coms);
        }

        /// <summary>
        /// No caching: each get reads the device and each set writes it.
        /// </summary>
        public double DisplacementPerStep
        {
            get => this.displacementPerStep.Read();
            set => this.displacementPerStep.Write(value);
        }

        /// <summary>
        /// The enum value is converted to and from text by the node.
        /// </summary>
        public MechPreset MechanismPreset
        {
            get => this.mechPreset.Read();
            set => this.mechPreset.Write(value);
        }

        /// <summary>
        /// Each zero method writes its own command node with no payload; the combined command is a
        /// single send, not the two methods below in sequence.
        /// </summary>
        public void ZeroAbsoluteAndRelative()
        {
            this.nodeMotionControlZeroAbsoluteAndRelative.Write(null);
        }

        public void ZeroAbsolute()
        {
            this.nodeMotionControlZeroAbsolute.Write(null);
        }

        public void ZeroRelative()
        {
            this.nodeMotionControlZeroRelative.Write(null);
        }
    }
}
