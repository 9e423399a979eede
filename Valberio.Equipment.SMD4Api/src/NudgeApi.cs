namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Nudge value plus the two nudge commands. Set Value before calling a direction method so the
    /// device moves by the intended amount.
    /// </summary>
    public class NudgeApi
    {
		internal NodeMotionControlNudgeValue nudgeValue;
		internal NodeNudgeNegative nudgeNegative;
		internal NodeNudgePositive nudgePositive;

		public NudgeApi(ISendReceive coms)
		{
			nudgeValue = new NodeMotionControlNudgeValue(coms);
			nudgeNegative = new NodeNudgeNegative(coms);
			nudgePositive = new NodeNudgePositive(coms);
		}

		/// <summary>
		/// The nudge value [NodeMotionControlNudgeValue]
		/// </summary>
		public double Value { get => nudgeValue.Read(); set => nudgeValue.Write(value); }

		/// <summary>
		/// Perform nudge in the positive direction [NodeNudgePositive]
		/// </summary>
		public void PositiveDirection() => nudgePositive.Write(null);

		/// <summary>
		/// Perform nudge in the negative direction [NodeNudgeNegative]
		/// </summary>
		public void NegativeDirection() => nudgeNegative.Write(null);
	}
}
