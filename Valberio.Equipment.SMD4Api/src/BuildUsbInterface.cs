/*
 * Builder stage returned after choosing USB; it shares the descriptor through BuildInterfaceBase.
 */
namespace  Valberio.Equipment.SMD4Api
{
    public class BuildUsbInterface: BuildInterfaceBase
    {
        public BuildUsbInterface(ConnectionDescriptor d) : base(d) { }
        
    }
}
