/*
 * Declares the device's commands and settings as small node classes. Each class names its
 * text-protocol mnemonic and its Modbus register location, and the generic base type it extends
 * supplies the typed read and write behaviour. Every node constructor passes the shared
 * ISendReceive straight to its base, so all nodes created on one connection talk over it. Most
 * settings give a single ModbusAddress, while the NodeUserRealReadWrite ones give separate holding
 * and input addresses. A few nodes override RegisterCount when a value spans more than one 16-bit
 * register. The three protocol nodes also pass the interface they configure.
 */
using System;
using System.Collections.Generic;
using Valberio.Equipment.SMD4Api.Enums;
using Valberio.Equipment.SMD4Api.Protocol;
using Valberio.Equipment.SMD4Api.Api;
using EasyModbus;

namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Carries no payload, so the class only has to say where the command goes: MCON:SSTOP on the
    /// text protocol and address 6 on Modbus. The two values must keep pointing at the same device
    /// command, so changing one means checking the other.
    /// </summary>
    internal class NodeQuickStopCommand : NodeParameterlessCommand
    {
        public NodeQuickStopCommand(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MCON:SSTOP";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 6;
            }
        }
    }

    /// <summary>
    /// Starts a bake through the parameterless base. Once a bake runs, its elapsed time and
    /// temperature are handled by NodeBakeElapsed and NodeBakeTemperature.
    /// </summary>
    internal class NodeStartBakeCommand : NodeParameterlessCommand
    {
        public NodeStartBakeCommand(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "BAKE:RUN";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 7;
            }
        }
    }

    /// <summary>
    /// Unlike the other commands here, this one takes an argument: a Direction written with no
    /// read-back. Because Direction's aliases share values, CW, Clockwise and Positive give the
    /// same argument, and so do CCW, Counterclockwise and Negative.
    /// </summary>
    internal class NodeStartHomingCommand : NodeEnumWriteOnly<Direction>
    {
        public NodeStartHomingCommand(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MCON:RUNH";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 34;
            }
        }
     }

    /// <summary>
    /// A plain stop, kept apart from NodeQuickStopCommand by its own mnemonic and by Modbus address
    /// 4 instead of 6.
    /// </summary>
    internal class NodeStopCommand : NodeParameterlessCommand
    {
        public NodeStopCommand(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MCON:STOP";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 4;
            }
        }
    }

    /// <summary>
    /// Sent on its own with no argument. Nothing in this class ties it to the setting writes made
    /// by other nodes, so the caller decides when to issue it.
    /// </summary>
    internal class NodeStoreCommand : NodeParameterlessCommand
    {
        public NodeStoreCommand(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "SYS:STORE";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 2;
            }
        }
    }

    /// <summary>
    /// Modbus keeps holding registers (read-write) and input registers (read-only) in separate
    /// tables. That is why this node names one address in each table, 15 and 13, instead of a
    /// single ModbusAddress.
    /// </summary>
    internal class NodeAccelerationDetails : NodeUserRealReadWrite
    {
        public NodeAccelerationDetails(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:AMAX";
            }
        }

        public override int HoldingRegisterAddress
        {
            get
            {
                return 15;
            }
        }

        public override int InputRegisterAddress
        {
            get
            {
                return 13;
            }
        }

        /// <summary>
        /// Snaps a value to a step the register can hold. It scales by SMD4.CurrentToRegValue,
        /// rounds and casts to int, then scales back by SMD4.RegValueToCurrent. With factors of 10
        /// and 0.1, for example, 1.234 becomes 12.34, then 12, then 1.2. Math.Round rounds halves
        /// to even here, so 12.5 gives 12, not 13. The method is static, so it needs no device
        /// traffic.
        /// </summary>
        static public double CalculateRealValue(double value)
        {
            return (int)Math.Round(value * SMD4.CurrentToRegValue) * SMD4.RegValueToCurrent;
        }
    }

    /// <summary>
    /// One of the float settings at even addresses 2, 4, 6, 8 and 10 (run current, acceleration
    /// current, hold current, power-down delay and current reduction delay). It is separate from
    /// NodeAccelerationDetails, which is a user real with two addresses.
    /// </summary>
    internal class NodeAccelerationCurrent : NodeFloatReadWrite
    {
        public NodeAccelerationCurrent(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:IA";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 4;
            }
        }
    }

    /// <summary>
    /// Spans two registers, so it occupies Modbus addresses 25 and 26. NodeRelativePosition starts
    /// right after it at 27.
    /// </summary>
    internal class NodeActualPosition : NodeFloatReadWrite
    {
        public NodeActualPosition(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:PACT";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 25;
            }
        }

        public override int RegisterCount
        {
            get
            {
                return 2;
            }
        }
    }

    /// <summary>
    /// Derives from a read-only base, so this value can only be queried. The writable frequency
    /// settings are NodeStartFrequencyDetails, NodeStepFrequencyDetails and
    /// NodeStopFrequencyDetails.
    /// </summary>
    internal class NodeActualStepFrequency : NodeFloatReadOnly
    {
        public NodeActualStepFrequency(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:VACT";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 33;
            }
        }
    }

    /// <summary>
    /// Read-only elapsed time at address 57, turned into a TimeSpan by its base. It relates to the
    /// bake started by NodeStartBakeCommand.
    /// </summary>
    internal class NodeBakeElapsed : NodeTimespanReadOnly
    {
        public NodeBakeElapsed(ISendReceive coms) : base(coms)
        {
        }

        public override int ModbusAddress
        {
            get
            {
                return 57;
            }
        }

        public override string Mnemonic
        {
            get
            {
                return "BAKE:ELAPSED";
            }
        }
    }

    /// <summary>
    /// Held as an unsigned 16-bit value, so it fits one register and ranges from 0 to 65535, with
    /// no negative values.
    /// </summary>
    internal class NodeBakeTemperature : NodeUint16ReadWrite
    {
        public NodeBakeTemperature(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "BAKE:T";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 14;
            }
        }
    }

    /// <summary>
    /// Needs a 32-bit integer, because the highest rate, 921600, is larger than the 65535 that an
    /// unsigned 16-bit value can carry.
    /// </summary>
    internal class NodeBaud : NodeInt32ReadWrite
    {
        /// <summary>
        /// The ten rates from 4800 to 921600, matching the BaudRateSMD4 members one for one.
        /// readonly fixes only the list reference, not its entries.
        /// </summary>
        public readonly List<int> ValidBaudRates = new List<int> { 4800, 9600, 14400, 19200, 38400, 57600, 115200, 230400, 460800, 921600 };

        public NodeBaud(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:SERIAL:BAUD";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 44;
            }
        }
    }

    /// <summary>
    /// Writable boost flag. NodeBoostJump, by contrast, can only be read.
    /// </summary>
    internal class NodeBoostEnable : NodeBoolReadWrite
    {
        public NodeBoostEnable(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "BOOST:EN";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 12;
            }
        }
    }

    /// <summary>
    /// Read-only member of the boost group: a state reported by the device that this node cannot
    /// set.
    /// </summary>
    internal class NodeBoostJump : NodeBoolReadOnly
    {
        public NodeBoostJump(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "BOOST:JMP";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 12;
            }
        }
    }

    /// <summary>
    /// One of the two timing floats among the motor current settings; the other is
    /// NodePowerdownDelay at address 8.
    /// </summary>
    internal class NodeCurrentReductionDelay : NodeFloatReadWrite
    {
        public NodeCurrentReductionDelay(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:IHD";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 10;
            }
        }
    }

    /// <summary>
    /// Here the holding and input addresses are both 17, unlike the other user real nodes, whose
    /// two addresses differ.
    /// </summary>
    internal class NodeDecelerationDetails : NodeUserRealReadWrite
    {
        public NodeDecelerationDetails(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:DMAX";
            }
        }

        public override int HoldingRegisterAddress
        {
            get
            {
                return 17;
            }
        }

        public override int InputRegisterAddress
        {
            get
            {
                return 17;
            }
        }
    }

    /// <summary>
    /// Writable DHCP flag. The IP, netmask and gateway addresses are separate nodes.
    /// </summary>
    internal class NodeDHCP : NodeBoolReadWrite
    {
        public NodeDHCP(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:NET:DHCP";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 15;
            }
        }
    }

    /// <summary>
    /// Chooses the protocol for the Ethernet link by passing ComsInterface.Ethernet to the base.
    /// The serial and USB variants pass COM and USB, so there is one node for each ComsInterface
    /// value.
    /// </summary>
    internal class NodeProtocolForEthernet : NodeProtocolReadWrite
    {
        public NodeProtocolForEthernet(ISendReceive coms) : base(coms, ComsInterface.Ethernet)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:NET:PROTOCOL";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 42;
            }
        }
    }

    /// <summary>
    /// Freewheel behaviour is picked from the Freewheel enum rather than stored as a plain on/off
    /// flag.
    /// </summary>
    internal class NodeFreewheel : NodeEnumReadWrite<Freewheel>
    {
        public NodeFreewheel(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:F";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 12;
            }
        }
    }

    /// <summary>
    /// The IP (46), netmask (48) and gateway (50) addresses sit two apart, which fits four address
    /// bytes held in two 16-bit registers.
    /// </summary>
    internal class NodeGateway : NodeIPAddressReadWrite
    {
        public NodeGateway(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:NET:GATEWAY";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 50;
            }
        }
    }

    internal class NodeHoldCurrent : NodeFloatReadWrite
    {
        public NodeHoldCurrent(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:IH";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 6;
            }
        }
    }

    /// <summary>
    /// A writable flag, so identification can be switched both on and off, rather than triggered
    /// once like the parameterless commands.
    /// </summary>
    internal class NodeIdentify : NodeBoolReadWrite
    {
        public NodeIdentify(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "SYS:IDENT";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 8;
            }
        }
    }

    /// <summary>
    /// Device IP address. See NodeGateway for how the three network addresses are laid out.
    /// </summary>
    internal class NodeIP : NodeIPAddressReadWrite
    {
        public NodeIP(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:NET:IP";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 46;
            }
        }
    }

    /// <summary>
    /// Joystick on/off only. The joystick's mode is a separate enum setting in NodeJoystickMode.
    /// </summary>
    internal class NodeJoystickEnable : NodeBoolReadWrite
    {
        public NodeJoystickEnable(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "SYS:JS:EN";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 10;
            }
        }
    }

    /// <summary>
    /// Joystick mode sits at address 1, next to NodeMode at address 0.
    /// </summary>
    internal class NodeJoystickMode : NodeEnumReadWrite<JoystickMode>
    {
        public NodeJoystickMode(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "SYS:JS:MODE";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 1;
            }
        }
    }

    /// <summary>
    /// Each limit side has its own enable node and polarity node. The overall switch and stop
    /// behaviour are in NodeLimitsEnable and NodeLimitsStopMode.
    /// </summary>
    internal class NodeLimitNegativeEnable : NodeBoolReadWrite
    {
        public NodeLimitNegativeEnable(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "LIMIT:EN-";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 12;
            }
        }
    }

    /// <summary>
    /// Polarity of the negative limit input, chosen from the SignalPolarity values.
    /// NodeLimitPositivePolarity mirrors it at address 55.
    /// </summary>
    internal class NodeLimitNegativePolarity : NodeEnumReadWrite<SignalPolarity>
    {
        public NodeLimitNegativePolarity(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "LIMIT:POL-";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 54;
            }
        }
    }

    internal class NodeLimitPositiveEnable : NodeBoolReadWrite
    {
        public NodeLimitPositiveEnable(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "LIMIT:EN+";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 13;
            }
        }
    }

    internal class NodeLimitPositivePolarity : NodeEnumReadWrite<SignalPolarity>
    {
        public NodeLimitPositivePolarity(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "LIMIT:POL+";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 55;
            }
        }
    }

    /// <summary>
    /// Overall limits switch, separate from the per-side EN- and EN+ enables at addresses 12 and
    /// 13.
    /// </summary>
    internal class NodeLimitsEnable : NodeBoolReadWrite
    {
        public NodeLimitsEnable(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "LIMIT:EN";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 11;
            }
        }
    }

    /// <summary>
    /// Uses the same LimitStopMode enum as EncoderIncrementalPqLimitsApi.StopMode.
    /// </summary>
    internal class NodeLimitsStopMode : NodeEnumReadWrite<LimitStopMode>
    {
        public NodeLimitsStopMode(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "LIMIT:STOPMODE";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 56;
            }
        }
    }

    /// <summary>
    /// Read-only base, so the link state can be polled but not set.
    /// </summary>
    internal class NodeEthernetLinkUp : NodeBoolReadOnly
    {
        public NodeEthernetLinkUp(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:NET:LINK";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 18;
            }
        }
    }

    /// <summary>
    /// Read-only, so the MAC address can be shown but not changed through this node.
    /// </summary>
    internal class NodeMAC : NodePhysicalAddressReadOnly
    {
        public NodeMAC(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:NET:MAC";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 44;
            }
        }
    }

    /// <summary>
    /// Holding address 31 and input address 53: the widest gap between the two addresses among the
    /// user real nodes.
    /// </summary>
    internal class NodeTransitionToMicrostepDetails : NodeUserRealReadWrite
    {
        public NodeTransitionToMicrostepDetails(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:THIGH";
            }
        }

        public override int HoldingRegisterAddress
        {
            get
            {
                return 31;
            }
        }

        public override int InputRegisterAddress
        {
            get
            {
                return 53;
            }
        }
    }

    /// <summary>
    /// Operating mode, stored as a Mode enum value at address 0.
    /// </summary>
    internal class NodeMode : NodeEnumReadWrite<Mode>
    {
        public NodeMode(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "SYS:MODE";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Read-only signed 32-bit integer, so negative temperatures can be represented.
    /// </summary>
    internal class NodeMotorTemperature : NodeInt32ReadOnly
    {
        public NodeMotorTemperature(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:T";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 10;
            }
        }
    }

    internal class NodeNetmask : NodeIPAddressReadWrite
    {
        public NodeNetmask(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:NET:NETMASK";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 48;
            }
        }
    }

    internal class NodePowerdownDelay : NodeFloatReadWrite
    {
        public NodePowerdownDelay(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:PDDEL";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 8;
            }
        }
    }

    /// <summary>
    /// Spans two registers, addresses 27 and 28, directly after NodeActualPosition.
    /// </summary>
    internal class NodeRelativePosition : NodeFloatReadWrite
    {
        public NodeRelativePosition(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:PREL";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 27;
            }
        }

        public override int RegisterCount
        {
            get
            {
                return 2;
            }
        }
    }

    /// <summary>
    /// RegisterCount is fixed at 1 here, so every MicrostepResolution value has to fit in one
    /// 16-bit register.
    /// </summary>
    internal class NodeResolution : NodeEnumReadWrite<MicrostepResolution>
    {
        public NodeResolution(ISendReceive coms) : base(coms)
        {
        }

        public override int RegisterCount
        {
            get
            {
                return 1;
            }
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:RES";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 13;
            }
        }
    }

    /// <summary>
    /// The other serial settings sit close by: the serial protocol at 41, the slave address at 43
    /// and the baud rate at 44.
    /// </summary>
    internal class NodeSerialMode : NodeEnumReadWrite<SerialMode>
    {
        public NodeSerialMode(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:SERIAL:MODE";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 39;
            }
        }
    }

    /// <summary>
    /// Run current at address 2, the lowest of the float current and delay settings at 2, 4, 6, 8
    /// and 10.
    /// </summary>
    internal class NodeRunCurrent : NodeFloatReadWrite
    {
        public NodeRunCurrent(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:IR";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 2;
            }
        }
    }

    /// <summary>
    /// Selects the sensor type from TemperatureSensorType. The temperature value itself is read by
    /// NodeMotorTemperature.
    /// </summary>
    internal class NodeMotorTemperatureSensorType : NodeEnumReadWrite<TemperatureSensorType>
    {
        public NodeMotorTemperatureSensorType(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:TSEL";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 52;
            }
        }
    }

    /// <summary>
    /// Serial interface protocol, bound to ComsInterface.COM.
    /// </summary>
    internal class NodeProtocolForSerial : NodeProtocolReadWrite
    {
        public NodeProtocolForSerial(ISendReceive coms) : base(coms, ComsInterface.COM)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:SERIAL:PROTOCOL";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 41;
            }
        }
    }

    /// <summary>
    /// Reads the serial number as a ten-register block starting at address 0: addresses 0 to 9,
    /// twenty bytes at two per register. The raw string is then wrapped in ProductSerialNumber.
    /// </summary>
    internal class NodeProductSerialNumber : NodeReadOnly<ProductSerialNumber>
    {
        /// <summary>
        /// Helper built around this node. Both read paths hand the raw string read to it.
        /// </summary>
        readonly NodeString node;

        public NodeProductSerialNumber(ISendReceive coms) : base(coms)
        {            
            node = new NodeString(this);
        }

        public override string Mnemonic
        {
            get
            {
                return "SYS:SER";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 0;
            }
        }

        public override int RegisterCount
        {
            get
            {
                return 10;
            }
        }

        /// <summary>
        /// On the text path, an InvalidOperationException produces a ProductSerialNumber built with
        /// no arguments instead of an error. Any other exception type still reaches the caller.
        /// </summary>
        public override ProductSerialNumber ReadTextProtocol()
        {
            // Returns a pretty serial number
            try
            {
                return new ProductSerialNumber(node.ReadTextProtocol());
            }
            catch (InvalidOperationException)
            {
                // Invalid operation exception is thrown when there is an error attempting to communicate.
                return new ProductSerialNumber();
            }
        }

        /// <summary>
        /// There is no catch on this path, so an InvalidOperationException reaches the caller,
        /// unlike on the text path.
        /// </summary>
        public override ProductSerialNumber ReadModbusProtocol()
        {
            return new ProductSerialNumber(node.ReadOnlyModbusProtocol());
        }
    }

    /// <summary>
    /// Held as an unsigned byte, so the slave address ranges from 0 to 255.
    /// </summary>
    internal class NodeSlaveaddress : NodeUint8ReadWrite
    {
        public NodeSlaveaddress(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:SERIAL:SLAVEADDR";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 43;
            }
        }
    }

    /// <summary>
    /// Holding address 19 and input address 21.
    /// </summary>
    internal class NodeStartFrequencyDetails : NodeUserRealReadWrite
    {
        public NodeStartFrequencyDetails(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:VSTART";
            }
        }

        public override int HoldingRegisterAddress
        {
            get
            {
                return 19;
            }
        }

        public override int InputRegisterAddress
        {
            get
            {
                return 21;
            }
        }
    }

    /// <summary>
    /// Which step signal edge is used, chosen from StepDirectionEdge.
    /// </summary>
    internal class NodeStepEdge : NodeEnumReadWrite<StepDirectionEdge>
    {
        public NodeStepEdge(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:EDGE";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 53;
            }
        }
    }

    /// <summary>
    /// Holding address 23 and input address 29.
    /// </summary>
    internal class NodeStepFrequencyDetails : NodeUserRealReadWrite
    {
        ProfileItem stepFrequencyValues = new ProfileItem();

        public NodeStepFrequencyDetails(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:VMAX";
            }
        }

        public override int HoldingRegisterAddress
        {
            get
            {
                return 23;
            }
        }

        public override int InputRegisterAddress
        {
            get
            {
                return 29;
            }
        }
    }

    internal class NodeStepInterpolation : NodeBoolReadWrite
    {
        public NodeStepInterpolation(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:INTERP";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 14;
            }
        }
    }

    /// <summary>
    /// Holding address 21 and input address 25. Its holding address lies between
    /// NodeStartFrequencyDetails at 19 and NodeStepFrequencyDetails at 23.
    /// </summary>
    internal class NodeStopFrequencyDetails : NodeUserRealReadWrite
    {
        ProfileItem stopFrequencyValues = new ProfileItem();

        public NodeStopFrequencyDetails(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:VSTOP";
            }
        }

        public override int HoldingRegisterAddress
        {
            get
            {
                return 21;
            }
        }

        public override int InputRegisterAddress
        {
            get
            {
                return 25;
            }
        }
    }

    /// <summary>
    /// Bound to ComsInterface.USB. Its address 40 sits just below the serial (41) and Ethernet (42)
    /// protocol nodes.
    /// </summary>
    internal class NodeProtocolForUSB : NodeProtocolReadWrite
    {
        public NodeProtocolForUSB(ISendReceive coms) : base(coms, ComsInterface.USB)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "COMS:USB:PROTOCOL";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 40;
            }
        }
    }

    /// <summary>
    /// Turns use of the external enable input on or off. DeviceErrorFlag.ExternalInhibit describes
    /// a motor disabled by that input.
    /// </summary>
    internal class NodeUseExternalEnable : NodeBoolReadWrite
    {
        public NodeUseExternalEnable(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "SYS:EXTEN";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 9;
            }
        }
    }

    /// <summary>
    /// Float setting at address 29.
    /// </summary>
    internal class NodeZeroWaitTime : NodeFloatReadWrite
    {
        public NodeZeroWaitTime(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "MOTOR:TZW";
            }
        }

        public override int ModbusAddress
        {
            get
            {
                return 29;
            }
        }
    }

    internal class TmcRegister
    {
        public TmcRegister()
        {
        }
    }
}
