/*
 * Builder stage bound to a connection descriptor, adding nothing beyond BuildBase.
 */
namespace  Valberio.Equipment.SMD4Api
{
    public class BuildTextProtocol: BuildBase
    {
        public BuildTextProtocol(ConnectionDescriptor d) : base(d) { }
        
    }
}
