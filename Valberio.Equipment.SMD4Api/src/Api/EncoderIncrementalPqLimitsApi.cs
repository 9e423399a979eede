/*
 * Exposes five encoder P/Q limit settings as plain properties, each backed by a node object that
 * holds the mnemonic and register details. Every getter calls its node's Read and every setter
 * calls its node's Write, so this class keeps no copy of any value. All five nodes are built on
 * the single ISendReceive given to the constructor.
 */
using Valberio.Equipment.SMD4Api;

namespace Valberio.Equipment.SMD4Api.Api
{
    /// <summary>
    /// Encoder (AquadB) signal properties to provide Pq, Q/P direction output from the AquadB signals.
    /// </summary>
    public class EncoderIncrementalPqLimitsApi
    {        
        internal NodeEncoderIncrementalPqLimitsEnable enable;
        internal NodeEncoderIncrementalPqLimitsUsePsignal usePsignal;
        internal NodeEncoderIncrementalPqLimitsUseQsignal useQsignal;
        internal NodeEncoderIncrementalPqLimitsSwap swap; 
        internal NodeEncoderIncrementalPqLimitsStopMode stopMode;

        /// <summary>
        /// The nodes are created once here and reused by every property access. The fields are
        /// internal, so other code in the assembly can reach the nodes directly.
        /// </summary>
        public EncoderIncrementalPqLimitsApi(ISendReceive coms)
        {
            enable = new NodeEncoderIncrementalPqLimitsEnable(coms);
            usePsignal = new NodeEncoderIncrementalPqLimitsUsePsignal(coms);
            useQsignal = new NodeEncoderIncrementalPqLimitsUseQsignal(coms);
            swap = new NodeEncoderIncrementalPqLimitsSwap(coms);
            stopMode = new NodeEncoderIncrementalPqLimitsStopMode(coms);
        }

        public bool Enable
        {
            get
            {
                return enable.Read();
            }
            set
            {
                enable.Write(value);
            }
        }

        public bool UsePsignal
        {
            get
            {
                return usePsignal.Read();
            }
            set
            {
                usePsignal.Write(value);
            }
        }

        public bool UseQsignal
        {
            get
            {
                return useQsignal.Read();
            }
            set
            {
                useQsignal.Write(value);
            }
        }

        public bool Swap
        {
            get
            {
                return swap.Read();
            }
            set
            {
                swap.Write(value);
            }
        }

        /// <summary>
        /// Uses LimitStopMode, the same enum that NodeLimitsStopMode uses for the general limit
        /// stop behaviour.
        /// </summary>
        public LimitStopMode StopMode
        {
            get
            {
                return stopMode.Read();
            }
            set
            {
                stopMode.Write(value);
            }
        }
    }
}
