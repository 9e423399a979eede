/*
 * Describes how to reach a device: the interface, an address or port, the protocol and an optional
 * serial number. It also offers a fluent builder that fills one in. ConnectionDescriptor.Build
 * creates an empty descriptor and wraps it in a ConnectionDescriptorBuild. That builder's USB,
 * Ethernet and Serial methods write into that same instance and return either the descriptor or a
 * per-interface stage. The stages are created once per builder over the same descriptor, so every
 * step changes one shared object. ToString turns the finished descriptor into a short one-line
 * label.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;

namespace  Valberio.Equipment.SMD4Api
{
    public class ConnectionDescriptor
    {
        public IPAddress IpAddress { get; set; }
        public ushort? TcpPortNumber { get; set; }
        public ComsInterface Interface { get; set; }
        public ComsProtocol? Protocol { get; set; }
        public String SerialNumber { get; set; }
        public int? BaudRate { get; set; }
        public String PortName { get; set; }
        public byte? SlaveAddress { get; set; }

        /// <summary>
        /// Leaves the reference and nullable members null; Interface keeps the enum's zero value.
        /// </summary>
        public ConnectionDescriptor()
        {
            IpAddress = null;
            PortName = null;
            SerialNumber = null;
            BaudRate = null;
            PortName = null;
            Protocol = null;
        }

        /// <summary>
        /// Copies all eight properties member by member; the IPAddress object is shared rather than
        /// cloned, and a null argument throws NullReferenceException on the first access.
        /// </summary>
        public ConnectionDescriptor(ConnectionDescriptor cd)
        {
            this.IpAddress = cd.IpAddress;
            this.PortName = cd.PortName;
            this.SerialNumber = cd.SerialNumber;
            this.BaudRate = cd.BaudRate;
            this.PortName = cd.PortName;
            this.Protocol = cd.Protocol;
            this.Interface = cd.Interface;
            this.TcpPortNumber = cd.TcpPortNumber;
            this.SlaveAddress = cd.SlaveAddress;
        }

        /// <summary>
        /// Each read returns a new builder over a new descriptor, so two separate reads never share
        /// state.
        /// </summary>
        public static ConnectionDescriptorBuild Build { get => new ConnectionDescriptorBuild(new ConnectionDescriptor()); }

        /// <summary>
        /// The label is the interface part, a space, the protocol part, then a space and the serial
        /// number if one is set. Example: COM interface, PortName "COM3", BaudRate 115200, Text
        /// protocol and no serial number give "COM3 115200 Text".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            switch (this.Interface)
            {
                // No separator here: PortName "X" gives "USBX".
                case ComsInterface.USB:
                    sb.Append("USB");
                    sb.Append(this.PortName);
                    break;
                case ComsInterface.COM:
                    sb.Append(this.PortName);
                    sb.Append(" ");
                    sb.Append(this.BaudRate);
                    break;
                // IpAddress must be set for Ethernet; a null address throws NullReferenceException
                // here.
                case ComsInterface.Ethernet:
                    sb.Append("NET");
                    sb.Append(" ");
                    sb.Append(this.IpAddress.ToString());
                    sb.Append(":");
                    sb.Append(this.TcpPortNumber);
                    break;
            }
            // Appended even when Protocol is null or unmatched, which leaves a trailing space in
            // that case.
            sb.Append(" ");
            switch (this.Protocol)
            {
                case ComsProtocol.Text:
                    sb.Append("Text");
                    break;
                // A null SlaveAddress appends nothing, so the text then ends in "#"; null BaudRate
                // and TcpPortNumber behave the same way above.
                case ComsProtocol.Modbus:
                    sb.Append("Modbus");
                    sb.Append("#");
                    sb.Append(this.SlaveAddress);
                    break;
                case ComsProtocol.AutoDetect:
                    sb.Append("Auto");
                    break;
            }
            if(!String.IsNullOrEmpty(this.SerialNumber))
            {
                sb.Append(" ");
                sb.Append(this.SerialNumber);
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Fluent builder that fills in the descriptor held by BuildBase; the interface stages below
    /// are built over that same descriptor instance.
    /// </summary>
    public class ConnectionDescriptorBuild : BuildBase
    {
        /// <summary>
        /// Stage objects are created once in the constructor and handed back by the interface
        /// methods, so repeated calls return the same stage.
        /// </summary>
        BuildUsbInterface usb;
        BuildEthernetInterface eth;
        BuildSerialInterface ser;

        //USB
        public ConnectionDescriptor USB(ComsProtocol protocol, byte? slaveAddress = null, String serialNumber = null)
        {
            // Sets up USB in one call: it records the protocol and slave address, then reuses the
            // other USB overload to set the serial number and interface. It returns the finished
            // descriptor, not the USB stage.
            this.Descriptor.Protocol = protocol;
            this.Descriptor.SlaveAddress = slaveAddress;
            this.USB(serialNumber);
            return this.Descriptor;
        }
        public BuildUsbInterface USB(String serialNumber = null)
        {
            // Leaves Protocol as it was; the returned stage points at the same descriptor.
            this.Descriptor.SerialNumber = serialNumber;
            this.Descriptor.Interface = ComsInterface.USB;
            return this.usb;
        }

        //ETHERNET
        public BuildEthernetInterface Ethernet(IPAddress ipAddress, String serialNumber = null)
        {
            // Records the address, serial number and interface; TcpPortNumber and Protocol stay as
            // they were, and the returned Ethernet stage works on the same descriptor.
            this.Descriptor.IpAddress = ipAddress;
            this.Descriptor.SerialNumber = serialNumber;
            this.Descriptor.Interface = ComsInterface.Ethernet;
            return this.eth;
        }

        //SERIAL
        public ConnectionDescriptor Serial(String portName, int baud = 115200, String serialNumber = null)
        {
            // Completes a serial descriptor in one call, with baud defaulting to 115200. Protocol
            // is not touched, so ToString shows no protocol name unless it is set elsewhere.
            this.Descriptor.PortName = portName;
            this.Descriptor.BaudRate = baud;   
            this.Descriptor.SerialNumber = serialNumber;   
            this.Descriptor.Interface = ComsInterface.COM;
            return this.Descriptor;
        }

        
        /// <summary>
        /// Passes d to every stage, so all of them and this builder change one object.
        /// </summary>
        public ConnectionDescriptorBuild(ConnectionDescriptor d): base(d)
        {
            this.usb = new BuildUsbInterface(d);
            this.eth = new BuildEthernetInterface(d);
            this.ser = new BuildSerialInterface(d);
        }

    }
}
