using System.Net.NetworkInformation;
namespace Valberio.Equipment.SMD4Api
{
	public class BuildEthernetInterface : BuildInterfaceBase
	{
		public BuildEthernetInterface(ConnectionDescriptor d) : base(d) { }
	}
	/// <summary>
	/// Fluent builder step that chooses the protocol and returns the shared descriptor, mutated in
	/// place.
	/// </summary>
	public abstract class BuildInterfaceBase : BuildBase
	{
		public ConnectionDescriptor Text()
		{
			Descriptor.Protocol = ComsProtocol.Text;
			return Descriptor;
		}
		/// <summary>
		/// A null slaveAddress leaves the address to be found by scanning when connecting.
		/// </summary>
		public ConnectionDescriptor Modbus(byte? slaveAddress = null)
		{
			Descriptor.Protocol = ComsProtocol.Modbus;
			Descriptor.SlaveAddress = slaveAddress;
			return Descriptor;
		}
		/// <summary>
		/// Sets Protocol to AutoDetect, so the protocol is found when connecting.
		/// </summary>
		public ConnectionDescriptor AutoProtocol()
		{
			Descriptor.Protocol = ComsProtocol.AutoDetect;
			return Descriptor;
		}
		protected BuildInterfaceBase(ConnectionDescriptor d) : base(d) { }
	}
	public class BuildSerialInterface : BuildInterfaceBase
	{
		public BuildSerialInterface(ConnectionDescriptor d) : base(d) { }
	}
	public abstract class BuildBase
	{
		protected ConnectionDescriptor Descriptor;
		public BuildBase(ConnectionDescriptor d)
		{
			Descriptor = d;
		}
	}
}
