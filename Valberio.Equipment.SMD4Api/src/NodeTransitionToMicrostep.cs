/*
 * Microstep transition parameter whose Read returns only the User member of the base class's read
 * result.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeTransitionToMicrostep : NodeTransitionToMicrostepDetails
    {
        public NodeTransitionToMicrostep(ISendReceive coms) : base(coms)
        {
        }

        public double Read()
        {
            return base.Read().User;
        }
    }
}
