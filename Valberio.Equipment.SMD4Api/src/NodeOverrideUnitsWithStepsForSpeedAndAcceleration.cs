/*
 * Reads and writes, as a boolean, the setting sent as SYS:OUWSFSAA. The text command is the only
 * mapping this node gives.
 */
namespace Valberio.Equipment.SMD4Api
{
    internal class NodeOverrideUnitsWithStepsForSpeedAndAcceleration : NodeBoolReadWrite
    {
        public NodeOverrideUnitsWithStepsForSpeedAndAcceleration(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic => "SYS:OUWSFSAA";

        public override int ModbusAddress => throw new System.NotImplementedException();
    }
}
