namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Thin facade over four endpoint correction nodes. Each property get or set is a separate
    /// device transaction through the shared coms, so reads are never cached and may throw on a
    /// failed transaction.
    /// </summary>
    public class EndpointCorrectionApi
    {
	    internal NodeMotionControlSubfunctionEndpointCorrectionBehaviour epcBehaviour;
		internal NodeMotionControlSubfunctionEndpointCorrectionMaximumIterations epcNumIterations;
		internal NodeMotionControlSubfunctionEndpointCorrectionDisplacementTolerance epcTolerance;
		internal NodeMotionControlSubfunctionEndpointCorrectionErrorGuard epcErrorGuard;

		/// <summary>
		/// All nodes share the one coms instance passed in, so they follow whatever interface and
		/// protocol it is currently connected with.
		/// </summary>
		public EndpointCorrectionApi(ISendReceive coms)
        {
			epcBehaviour = new NodeMotionControlSubfunctionEndpointCorrectionBehaviour(coms);
			epcNumIterations = new NodeMotionControlSubfunctionEndpointCorrectionMaximumIterations(coms);
			epcTolerance = new NodeMotionControlSubfunctionEndpointCorrectionDisplacementTolerance(coms);
			epcErrorGuard = new NodeMotionControlSubfunctionEndpointCorrectionErrorGuard(coms);
        }

		/// <summary>
		/// Enable the motion control subfunctions' encapsulated endpoint correction behaviour [NodeMotionControlSubfunctionEndpointCorrectionBehaviour]
		/// </summary>
		public MotionControlSubfunctionBehaviourOption Behaviour { get => epcBehaviour.Read(); set => epcBehaviour.Write(value); }

		/// <summary>
		/// The maximum number of iterations that the motion control subfunction will execute when attempting to drive 
		/// around the specified target endpoint [NodeMotionControlSubfunctionEndpointCorrectionMaximumIterations]
		/// </summary>
		public uint NumberOfOfIterations { get => epcNumIterations.Read(); set => epcNumIterations.Write(value); }

		/// <summary>
		/// The motion control subfunction endpoint correction tolerance.[NodeMotionControlSubfunctionEndpointCorrectionDisplacementTolerance]
		/// </summary>
		public double Tolerance { get => epcTolerance.Read(); set => epcTolerance.Write(value); }

		/// <summary>
		/// If endpoint correction reaches the end of its iterations it cannot correct and the SMD stops moving.[NodeMotionControlSubfunctionEndpointCorrectionErrorGuard]
		/// </summary>
		public bool ErrorGuard { get => epcErrorGuard.Read(); set => epcErrorGuard.Write(value); }
	}
}
