namespace Valberio.Equipment.SMD4Api.ConnectionBuilder
{
    /// <summary>
    /// Builds the optional Modbus interface, which has an increased
    /// general slave count though is more complex to program with.
    /// </summary>
    public class BuildModbusProtocol: BuildBase
    {
        public BuildModbusProtocol(ConnectionDescriptor d) : base(d)
        {
        }
    }
}
