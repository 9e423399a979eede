namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Thin facade over the guard nodes. Every property access performs a device read or write
    /// through the shared coms rather than returning a cached value.
    /// </summary>
    public class GuardApi
    {
		internal NodeMotionControlSubfunctionGaurdBehaviour guardBehaviour;
		internal NodeMotionControlSubfunctionGuardValueOne guardValueOne;
		internal NodeMotionControlSubfunctionGuardValueTwo guardValueTwo;

		public GuardApi(ISendReceive coms)
		{
			guardBehaviour = new NodeMotionControlSubfunctionGaurdBehaviour(coms);
			guardValueOne = new NodeMotionControlSubfunctionGuardValueOne(coms);
			guardValueTwo = new NodeMotionControlSubfunctionGuardValueTwo(coms);
		}

		/// <summary>
		/// Enable the motion control subfunctions' encapsulated guard behaviour [NodeMotionControlSubfunctionGaurdBehaviour]
		/// </summary>
		public MotionControlSubfunctionBehaviourOption Behaviour { get => guardBehaviour.Read(); set => guardBehaviour.Write(value); }

		/// <summary>
		/// The motion control subfunctions" guard value one.[NodeMotionControlSubfunctionGuardValueOne]
		/// </summary>
		public double ValueOne { get => guardValueOne.Read(); set => guardValueOne.Write(value); }

		/// <summary>
		/// A guard value [the motion is either lifted of a surface or stopped & held depending on the encapsulated output control function] 
		/// that supercedes the guard one value thus enabling look ahead sensing.[NodeMotionControlSubfunctionGuardValueTwo]
		/// </summary>
		public double ValueTwo { get => guardValueTwo.Read(); set => guardValueTwo.Write(value); }
	}
}
