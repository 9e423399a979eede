/*
 * Reads and writes the motor's step/direction mode as a StepDirectionMode enum value through
 * MOTOR:SDMODE.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeStepDirectionMode : NodeEnumReadWrite<StepDirectionMode>
    {
        public NodeStepDirectionMode(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "MOTOR:SDMODE";

        public override int ModbusAddress => default;
    }
}
