namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Thin facade over the range of motion limiter nodes. Every property access is a live device
	/// transaction through the shared coms.
	/// </summary>
	public class RangeOfMotionLimiterApi
	{
		internal NodeMotionControlSubfunctionRangeOfMotionLimiterBehaviour romlBehaviour;
		internal NodeMotionControlSubfunctionRangeOfMotionLimiterValueOne romlValueOne;
		internal NodeMotionControlSubfunctionRangeOfMotionLimiterValueTwo romlValueTwo;
		internal NodeMotionControlSubfunctionRangeOfMotionLimiterEnableForJoystickAndSdeTriggered romlEnableForJoystickAndSdeTriggered;

		/// <summary>
		/// All four nodes share the one coms instance, so they follow its current connection.
		/// </summary>
		public RangeOfMotionLimiterApi(ISendReceive coms)
		{
			romlBehaviour = new NodeMotionControlSubfunctionRangeOfMotionLimiterBehaviour(coms);
			romlValueOne = new NodeMotionControlSubfunctionRangeOfMotionLimiterValueOne(coms);
			romlValueTwo = new NodeMotionControlSubfunctionRangeOfMotionLimiterValueTwo(coms);
			romlEnableForJoystickAndSdeTriggered = new NodeMotionControlSubfunctionRangeOfMotionLimiterEnableForJoystickAndSdeTriggered(coms);
		}

		/// <summary>
		/// Enable the motion control subfunctions' encapsulated range of motion limiter behaviour [NodeMotionControlSubfunctionRangeOfMotionLimiterBehaviour]
		/// </summary>
		public MotionControlSubfunctionBehaviourOption Behaviour { get => romlBehaviour.Read(); set => romlBehaviour.Write(value); }

		/// <summary>
		/// The value that the range of motion limiter uses [NodeMotionControlSubfunctionRangeOfMotionLimiterValueOne]
		/// </summary>
		public double ValueOne { get => romlValueOne.Read(); set => romlValueOne.Write(value); }

		/// <summary>
		/// A ranged of motion limitter value that supercedes the one value thus enabling look ahead sensing.[NodeMotionControlSubfunctionRangeOfMotionLimiterValueTwo]
		/// </summary>
		public double ValueTwo { get => romlValueTwo.Read(); set => romlValueTwo.Write(value); }

		/// <summary>
		/// Range of motion should be active in joystick and SDE mode [NodeMotionControlSubfunctionRangeOfMotionLimiterEnableForJoystickAndSdeTriggered]
		/// </summary>
		public bool EnableForJoystickAndSdeTriggered { get => romlEnableForJoystickAndSdeTriggered.Read(); set => romlEnableForJoystickAndSdeTriggered.Write(value); }
	}
}
