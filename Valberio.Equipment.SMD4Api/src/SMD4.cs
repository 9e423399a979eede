using Valberio.Equipment.SMD4Api.NodeProperties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using Enum = System.Enum;
using System.Threading.Tasks;

namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Implementation class for the SMD4 controller.
    /// </summary>
    /// <remarks>
    /// This class provides members for the control the SMD4 controller and associated SMD37 class stepper
    /// driver unit.
    /// <para>
    /// It also provides properties to configure the controller operational parameters, query
    /// controller and driver status and for limited move supervision.
    /// </para>
    /// <para>
    /// Commands such as <see cref="Load"/>, <see cref="Store"/>, <see cref="FactoryReset"/> and others 
    /// will make the controller change the operational configuration of the controller. 
    /// These commands should be used with care
    /// and are generally not needed to be issued as part of the normal control flow.
    /// </para>
    /// <para>
    /// Please also see the controller specific documentation, e.g. the MCF-702-124 user manual, for implementation details.
    /// </para>
    /// </remarks>
    public class SMD4
    {
        /// <summary>
        /// Every node and every sub-API in this class is given this same instance, so connecting,
        /// reconnecting or disconnecting here changes the link for all of them at once.
        /// </summary>
        internal ISendReceive Coms;
        /// <summary>
        /// This and FrequencyToRegValue are reciprocals (0.7152557373 × 1.398101333 ≈ 1.0000). A
        /// register value of 1000 gives about 715.26 Hz, and 715.26 Hz converts back to about 1000.
        /// Change both together or a round trip no longer returns the starting value.
        /// </summary>
        internal const double RegisterValueToFrequency = 0.7152557373;
        internal const double FrequencyToRegValue = 1.398101333;
        /// <summary>
        /// Reciprocal pair with AccelerationToRegValue (65.48361853 × 0.01527099483 ≈ 1.0000). A
        /// register value of 100 gives about 6548.36, which converts back to about 100. Keep the
        /// two in step.
        /// </summary>
        internal const double RegValueToAcceleration = 65.48361853;
        internal const double AccelerationToRegValue = 0.01527099483;
        /// <summary>
        /// Reciprocal pair with CurrentToRegValue (0.03367741935 × 29.69348659 ≈ 1.0000). A
        /// register value of 100 gives about 3.368, which converts back to about 100. Keep the two
        /// in step.
        /// </summary>
        internal const double RegValueToCurrent = 0.03367741935;
        internal const double CurrentToRegValue = 29.69348659;
        internal const int VelocityThreshold = 46875;
        /// <summary>
        /// Each node below wraps one device parameter or command. The public members of this class
        /// read or write through them on every access, with no local caching, so each get or set is
        /// a separate exchange with the controller.
        /// </summary>
        internal NodeDeviceName devicename;
        internal NodeAcceleration acceleration;
        internal NodeAccelerationCurrent accelerationCurrent;
        internal NodeAccelerationDetails accelerationDetails;
        internal NodeActualPosition actualPosition;
        internal NodeActualStepFrequency actualStepFrequency;
        internal NodeBakeElapsed bakeElapsed;
        internal NodeBakeTemperature bakeTemperature;
        internal NodeBaud baudRate;
        internal NodeBoardSerialNumber boardSerialNumber;
        internal NodeBoostEnable boostEnable;
        internal NodeBoostJump boostjump;
        internal NodeClearCommand clear;
        internal NodeCurrentReductionDelay currentReductionDelay;
        internal NodeDHCP dhcp;
        internal NodeDeceleration deceleration;
        internal NodeDecelerationDetails decelerationDetails;
        internal NodeEmergencyStopCommand emergencyStop;
        internal NodeEthernetLinkUp link;
        internal NodeFactoryResetCommand factoryReset;
        internal NodeFirmwareVersion firmwareVersion;
        internal NodeFlags flags;
        /// <summary>
        /// Last flags result kept on the host side. Only Flags() replaces it. The status properties
        /// and wait loops also go through Flags(), so they refresh it as a side effect.
        /// </summary>
        internal DeviceFlags local_flags;
        internal NodeFreewheel freeWheel;
        internal NodeGateway gateway;
        internal NodeHoldCurrent holdCurrent;
        internal NodeIP ipaddress;
        internal NodeIdentify identify;
        internal NodeJoystickEnable joystickEnable;
        internal NodeJoystickMode joystickMode;
        internal NodeLimitNegativeEnable limitNegativeEnable;
        internal NodeLimitNegativePolarity limitNegativePolarity;
        internal NodeLimitPositiveEnable limitPositiveEnable;
        internal NodeLimitPositivePolarity limitPositivePolarity;
        internal NodeLimitsEnable limitsEnable;
        internal NodeLimitsStopMode limitsStopMode;
        internal NodeLoadCommand load;
        internal NodeMAC mac;
        internal NodeMode mode;
        internal NodeMotorTemperature motorTemperature;
        internal NodeMoveAbsoluteCommand moveAbsolute;
        internal NodeMoveRelativeCommand moveRelative;
        internal NodeMoveVelocityCommand moveVelocity;
        internal NodeNetmask netmask;
        internal NodeOverrideUnitsWithStepsForSpeedAndAcceleration overrideUnitsWithStepsForProfile;
        internal NodePowerdownDelay powerdownDelay;
        internal NodeProtocolForEthernet protocolForEthernet;
        internal NodeProtocolForSerial protocolForSerial;
        internal NodeProtocolForUSB protocolForUSB;
        internal NodeQuickStopCommand quickStop;
        internal NodeRelativePosition relativePosition;
        internal NodeResetCommand reset;
        internal NodeResetToBootloaderCommand resetToBootloader;
        internal NodeResolution resolution;
        internal NodeRunCurrent runCurrent;
        internal NodeMotorTemperatureSensorType motorTemperatureSensorType;
        internal NodeSerialMode serialMode;
        internal NodeProductSerialNumber serialNumber;
        internal NodeSlaveaddress slaveAddress;
        internal NodeStartBakeCommand startBake;
        internal NodeStartFrequency startFrequency;
        internal NodeStartFrequencyDetails startFrequencyDetails;
        internal NodeStartHomingCommand startHome;
        internal NodeStepDirectionMode stepDirectionMode;
        internal NodeStepEdge stepEdge;
        internal NodeStepFrequency stepFrequency;
        internal NodeStepFrequencyDetails stepFrequencyDetails;
        internal NodeStepInterpolation stepInterpolation;
        internal NodeStopCommand stop;
        internal NodeStopFrequency stopFrequency;
        internal NodeStopFrequencyDetails stopFrequencyDetails;
        internal NodeStoreCommand store;
        internal NodeStoreInternalCommand storeInternal;
        internal NodeTransitionToMicrostep transitionToMicrostep;
        internal NodeTransitionToMicrostepDetails transitionToMicrostepDetails;
        internal NodeUseExternalEnable useExternalEnable;
        internal NodeUuid uuid;
        internal NodeZeroWaitTime zerowaitTime;
        internal NodeProperties.NodeUnits units;
        internal NodeUptime uptime;
        internal NodeSerialTermination serialTermination;
        internal NodeTurnaroundDelay rS485Turnaround;

        /// <summary>
        /// Get private class MetaData members. Intended to be used for debug purpose.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PrivateApi Private { get; private set; }

        /// <summary>
        /// Get encoder class members.
        /// </summary>
        public EncoderApi Encoder { get; private set; }

        /// <summary>
        /// Get motionControl class members
        /// </summary>
        public MotionControlApi MotionControl { get; private set; }

        /// <summary>
        /// Get outbound messaging class members
        /// </summary>
        public OutboundMessagingApi OutboundMessaging { get; private set; }

        /// <summary>
        /// Get the ConnectionDescriptor for the connection.
        /// </summary>
        public ConnectionDescriptor Descriptor { get => this.Coms.Descriptor; }

        /// <summary>
        /// Constructor. Initialises the interface class members.
        /// </summary>
        public SMD4()
        {
            // Coms must exist before any node is built, because each node constructor receives it.
            // A node built before this line would hold null for the life of the object.
            Coms = new ComsManager();
            Coms.SetDescriptor();

            devicename = new NodeDeviceName(Coms);
            acceleration = new NodeAcceleration(Coms);
            accelerationDetails = new NodeAccelerationDetails(Coms);
            accelerationCurrent = new NodeAccelerationCurrent(Coms);
            actualPosition = new NodeActualPosition(Coms);
            actualStepFrequency = new NodeActualStepFrequency(Coms);
            bakeElapsed = new NodeBakeElapsed(Coms);
            bakeTemperature = new NodeBakeTemperature(Coms);
            baudRate = new NodeBaud(Coms);
            boardSerialNumber = new NodeBoardSerialNumber(Coms);
            boostEnable = new NodeBoostEnable(Coms);
            boostjump = new NodeBoostJump(Coms);
            clear = new NodeClearCommand(Coms);
            currentReductionDelay = new NodeCurrentReductionDelay(Coms);
            deceleration = new NodeDeceleration(Coms);
            decelerationDetails = new NodeDecelerationDetails(Coms);
            dhcp = new NodeDHCP(Coms);
            emergencyStop = new NodeEmergencyStopCommand(Coms);
            protocolForEthernet = new NodeProtocolForEthernet(Coms);
            factoryReset = new NodeFactoryResetCommand(Coms);
            firmwareVersion = new NodeFirmwareVersion(Coms);
            flags = new NodeFlags(Coms);
            // Seeded with a two-element array so that Local_Flags returns an object rather than
            // null before the first Flags() call.
            local_flags = new DeviceFlags(new int[2]);
            freeWheel = new NodeFreewheel(Coms);
            gateway = new NodeGateway(Coms);
            holdCurrent = new NodeHoldCurrent(Coms);
            identify = new NodeIdentify(Coms);
            ipaddress = new NodeIP(Coms);
            joystickEnable = new NodeJoystickEnable(Coms);
            joystickMode = new NodeJoystickMode(Coms);
            limitNegativeEnable = new NodeLimitNegativeEnable(Coms);
            limitNegativePolarity = new NodeLimitNegativePolarity(Coms);
            limitPositiveEnable = new NodeLimitPositiveEnable(Coms);
            limitPositivePolarity = new NodeLimitPositivePolarity(Coms);
            limitsEnable = new NodeLimitsEnable(Coms);
            limitsStopMode = new NodeLimitsStopMode(Coms);
            link = new NodeEthernetLinkUp(Coms);
            load = new NodeLoadCommand(Coms);
            mac = new NodeMAC(Coms);
            transitionToMicrostep = new NodeTransitionToMicrostep(Coms);
            transitionToMicrostepDetails = new NodeTransitionToMicrostepDetails(Coms);
            mode = new NodeMode(Coms);
            motorTemperature = new NodeMotorTemperature(Coms);
            moveAbsolute = new NodeMoveAbsoluteCommand(Coms);
            moveRelative = new NodeMoveRelativeCommand(Coms);
            moveVelocity = new NodeMoveVelocityCommand(Coms);
            netmask = new NodeNetmask(Coms);
            overrideUnitsWithStepsForProfile = new NodeOverrideUnitsWithStepsForSpeedAndAcceleration(Coms);
            powerdownDelay = new NodePowerdownDelay(Coms);
            protocolForSerial = new NodeProtocolForSerial(Coms);
            protocolForUSB = new NodeProtocolForUSB(Coms);
            quickStop = new NodeQuickStopCommand(Coms);
            relativePosition = new NodeRelativePosition(Coms);
            reset = new NodeResetCommand(Coms);
            resetToBootloader = new NodeResetToBootloaderCommand(Coms);
            resolution = new NodeResolution(Coms);
            runCurrent = new NodeRunCurrent(Coms);
            motorTemperatureSensorType = new NodeMotorTemperatureSensorType(Coms);
            serialMode = new NodeSerialMode(Coms);
            serialNumber = new NodeProductSerialNumber(Coms);
            slaveAddress = new NodeSlaveaddress(Coms);
            startBake = new NodeStartBakeCommand(Coms);
            startFrequency = new NodeStartFrequency(Coms);
            startFrequencyDetails = new NodeStartFrequencyDetails(Coms);
            startHome = new NodeStartHomingCommand(Coms);
            stepDirectionMode = new NodeStepDirectionMode(Coms);
            stepEdge = new NodeStepEdge(Coms);
            stepFrequency = new NodeStepFrequency(Coms);
            stepFrequencyDetails = new NodeStepFrequencyDetails(Coms);
            stepInterpolation = new NodeStepInterpolation(Coms);
            stop = new NodeStopCommand(Coms);
            stopFrequency = new NodeStopFrequency(Coms);
            stopFrequencyDetails = new NodeStopFrequencyDetails(Coms);
            store = new NodeStoreCommand(Coms);
            useExternalEnable = new NodeUseExternalEnable(Coms);
            uuid = new NodeUuid(Coms);
            zerowaitTime = new NodeZeroWaitTime(Coms);
            uptime = new NodeUptime(Coms);
            units = new NodeProperties.NodeUnits(Coms);
            serialTermination = new NodeSerialTermination(Coms);
            rS485Turnaround = new NodeTurnaroundDelay(Coms);

            // The sub-APIs get the same Coms as the nodes above, so Encoder, MotionControl,
            // Private and OutboundMessaging always talk over the connection this class opens.
            MotionControl = new MotionControlApi(Coms);
            Encoder = new EncoderApi(Coms);
            Private = new PrivateApi(Coms);
            OutboundMessaging = new OutboundMessagingApi(Coms);
        }

        /// <summary>
        /// Port open state. 
        /// </summary>
        /// <value>
        /// True if USB or serial port is open.
        /// Otherwise false.
        /// </value>
        public bool PortIsOpen { get => Coms.PortIsOpen; }

        /// <summary>
        /// Port name as string. Applies to serial and USB ports.
        /// </summary>
        public string PortName { get => Coms.PortName; }

        /// <summary>
        /// Baud rate of the serial port. Applies to all ports.
        /// </summary>
        public int PortBaud { get => Coms.PortBaud; }

        /// <summary>
        /// Connection state to version 4 controller over Ethenet link.
        /// </summary>
        /// <value>
        /// True when open.
        /// Otherwise false.
        /// </value>
        public bool SocketIsOpen { get => Coms.SocketIsOpen; }

        /// <summary>
        /// Connection descriptor class associated with connection.
        /// </summary>
        /// <value> ConnectionDescriptor associated with connection </value>
        public ConnectionDescriptor ConDescriptor { get => this.Coms.Descriptor; }

        /// <summary>
        /// Connection interface type.
        /// </summary>
        /// <value> Serial port, USB or Ethernet </value>
        public ComsInterface ComInterface { get => Coms.Interface; }

        /// <summary>
        /// Open communications to the device. The controller port on the physical device that is in use
        /// is determined by the logic that attempts to sense the available connection automatically. 
        /// <list type="number">
        /// <item>First, if a socket connection has been established and that connection is open then socket connection is used.</item>
        /// <item>Otherwise, if a USB connection to the device has been found then the USB connection is used. Note that the controlled physical device must be powered for the USB port to have been located.</item>
        /// <item>Lastly if none of the above criteria apply, then then the controller serial port connection is used.</item>
        /// </list>
        /// </summary>
        /// <returns> Connection state after attempt to connect. True if connection to device is open. </returns>
        public bool Connect()
        {
            // The chosen link is stored in the shared Coms, so every property and command of this
            // instance uses it afterwards.
            return Coms.Connect();
        }

        /// <summary>
        /// Open a connection to a device using the provided connection descriptor (ConnectionDescriptor).
        /// </summary>
        /// <param name="cd">Connection details.</param>
        /// <returns> The state of the connection once the establishment attempt has been completed. True if the connection is established (open).</returns>
        /// <remarks>
        /// This call is used to assign the connection descriptor to a target device, and to initialize a connection
        /// to it if required. 
        /// If the connection is already open and descriptor (cd) is the same as the one
        /// used to open the connection the function will return immediately indicating that the connection
        /// is open.
        /// If the connection is already open and the specified descriptor differs from the one used to open the
        /// connection the device connection is closed and then re-opened using the specified connection descriptor.
        /// </remarks>
        public bool Connect(ConnectionDescriptor cd)
        {
            // Because all nodes share Coms, reconnecting with a different descriptor redirects
            // every later property access and command of this instance, including those made
            // through the sub-APIs.
            return Coms.Connect(cd);
        }

        /// <summary>
        /// Close open connections to the device.
        /// </summary>
        public void Disconnect()
        {
            // The node objects are kept after disconnecting, so the same instance can be connected
            // again without being rebuilt.
            this.Coms.Disconnect();
        }

        /// <summary>
        /// Controller description reference.
        /// </summary>
        /// <value> String </value>
        public string DeviceName { get => devicename.Read(); set => devicename.Write(value); }

        /// <summary>
        /// Stepping acceleration in configured technical units used when executing moves to target position.
        /// <para>
        /// Maximum speed that can be achieved is limited by the requested move distance, acceleration and power supply 
        /// voltage. The controller will calculate a move profile that does not exceed this limitation.
        /// </para>
        /// </summary>
        /// <value>
        /// Double precision floating point representing the selected technical unit.
        /// </value>
        public double Acceleration { get => acceleration.Read(); set => acceleration.Write(value); }

        /// <summary>
        /// Provides stepping acceleration breakdown in technical units (<see cref="Units"/>) with respect to duration
        /// acceleration (<see cref="AccelerationCurrent"/>) and speeds (<see cref="OverrideUnitsWithStepsForProfile"/>)
        /// </summary>
        public ProfileItem AccelerationDetails { get => accelerationDetails.Read(); }

        /// <summary>
        /// Current applied when running a stepping acceleration, see <see cref="Acceleration"/>. 
        /// Current is expressed as a percentage of the configured motor peak current output.
        /// </summary>
        /// <remarks>
        /// Changes to acceleration current come into immediate effect.
        /// </remarks>
        /// <value> Double precision floating point value representing the motor current as a percentage of the configured peak current output. </value>
        public double AccelerationCurrent { get => accelerationCurrent.Read(); set => accelerationCurrent.Write(value); }

        /// <summary>
        /// The current driver stepper position in configured technical units (<see cref="Units"/>).
        /// It does not relate to the encoder counter reading, see <see cref="Encoder"/> for this.
        /// </summary>
        /// <seealso cref="EncoderApi.ActualPosition"/>
        /// <value> Double precision floating point value representing the current step count as per user units </value>
        public double ActualPosition { get => actualPosition.Read(); set => actualPosition.Write(value); }

        /// <summary>
        /// Get the current motor step frequency in hertz (Hz).
        /// </summary>
        /// <value> Double precision floating point value representing the motor step frequency in hertz (Hz). </value>
        public double ActualStepFrequency => actualStepFrequency.Read();

        /// <summary>
        /// Time elapsed since bake operation has started.
        /// </summary>
        /// <value> TimeSpan </value>
        public TimeSpan BakeElapsed => bakeElapsed.Read();

        /// <summary>
        /// Bake temperature to use in degrees Celsius for the bake cycle.
        /// <para>
        /// Baking longer at a lower temperature is generally more advisable.
        /// Each equipment or component manufacturer will likely provide specific bake temperature limits, and these should
        /// be observed.
        /// </para>
        /// </summary>
        /// <value> Integer value representing bake temperature in degrees C. </value>
        public ushort BakeTemperature { get => bakeTemperature.Read(); set => bakeTemperature.Write(value); }

        /// <summary>
        /// Board serial number of the controller.
        /// </summary>
        public BoardSerialNumber BoardSerialNumber { get => boardSerialNumber.Read(); }

        /// <summary>
        /// Delay in milliseconds taken at each current decrement step.
        /// </summary>
        /// <value>
        /// Double precision floating point value representing delay in milliseconds
        /// </value>
        public double DelayPerCurrentReductionStep { get => currentReductionDelay.Read(); set => currentReductionDelay.Write(value); }

        /// <summary>
        /// Stepping deceleration in configured technical units (<see cref="Units"/>) used when executing moves to target position.
        /// </summary>
        /// <remarks>
        /// Maximum speed that can be achieved is limited by the requested move distance, acceleration and power 
        /// supply voltage. The controller will calculate a move profile that does not exceed this limitation.
        /// Writing of values that seem abnormally high or low relative to the expected range
        /// may result in unexpected effects identified as any, but not limited to overshoot, lost steps
        /// or other unexpected behaviour.
        /// </remarks>
        /// <value>
        /// Double precision floating point representing deceleration as per present selected technical unit.
        /// </value>
        public double Deceleration { get => deceleration.Read(); set => deceleration.Write(value); }

        /// <summary>
        /// Provides stepping deceleration profile breakdown in technical units (<see cref="Units"/>) with respect to duration,
        /// acceleration and speeds (<see cref="OverrideUnitsWithStepsForProfile"/>)
        /// </summary>
        public ProfileItem DecelerationDetails { get => decelerationDetails.Read(); }

        /// <summary>
        /// Read the firmware version from the device.
        /// </summary>
        public FirmwareVersion FirmwareVersion => firmwareVersion.Read();

        /// <summary>
        /// Reads the <see cref="DeviceStatusFlag"/> and <see cref="DeviceErrorFlag"/> from the device. These enumerations
        /// are accessible from the members <see cref="DeviceFlags.Status"/> and <see cref="DeviceFlags.Error"/> respectively.
        /// </summary>
        /// <remarks>
        /// This function also update the <see cref="Local_Flags"/> with the flags read from the device.
        /// </remarks>
        /// <returns> The <see cref="Local_Flags"/> instance</returns>
        public DeviceFlags Flags()
        {
            // A device read on every call. Each status and error property below calls this, so
            // reading two of them in a row makes two reads that may reflect different moments.
            this.local_flags = this.flags.Read();
            // Local_Flags now returns this result until the next Flags() call, whether that call
            // is explicit or comes from a status property or wait loop.
            return this.local_flags;
        }

        /// <summary>
        /// Get the <see cref="DeviceStatusFlag"/> and <see cref="DeviceErrorFlag"/> previously acquired with the call to
        /// <see cref="Flags"/> member function.
        /// </summary>
        public DeviceFlags Local_Flags => this.local_flags;

        /// <summary>
        /// Get or set the freewheel mode
        /// </summary>
        public Freewheel Freewheel { get => freeWheel.Read(); set => freeWheel.Write(value); }

        /// <summary>
        /// Current applied when a stepping motor is stationary and no steps are executed. 
        /// Current is expressed in amps.
        /// </summary>
        /// <value> Value in ampere expressed in double precision floating point value . </value>
        public double HoldCurrent { get => holdCurrent.Read(); set => holdCurrent.Write(value); }

        /// <summary>
        /// Gets or sets the identify mode.
        /// </summary>
        public bool Identify { get => identify.Read(); set => identify.Write(value); }

        /// <summary>
        /// Gets or sets whether joystick input is enabled.
        /// </summary>
        public bool JoystickEnable { get => joystickEnable.Read(); set => joystickEnable.Write(value); }

        /// <summary>
        /// Gets or sets the operational mode of the stepper driver when <see cref="JoystickEnable"/> is <see langword="true"/>.
        /// </summary>
        public JoystickMode JoystickMode { get => joystickMode.Read(); set => joystickMode.Write(value); }

        /// <summary>
        /// Gets or sets whether the negative limit input is enabled.
        /// </summary>
        public bool LimitNegativeEnable { get => limitNegativeEnable.Read(); set => limitNegativeEnable.Write(value); }

        /// <summary>
        /// Gets or sets the polarity operation of the negative limit input.
        /// </summary>
        public SignalPolarity LimitNegativePolarity { get => limitNegativePolarity.Read(); set => limitNegativePolarity.Write(value); }

        /// <summary>
        /// Gets or sets whether the positive limit input is enabled.
        /// </summary>
        public bool LimitPositiveEnable { get => limitPositiveEnable.Read(); set => limitPositiveEnable.Write(value); }

        /// <summary>
        /// Gets or sets the polarity operation of the positive limit input.
        /// </summary>
        public SignalPolarity LimitPositivePolarity { get => limitPositivePolarity.Read(); set => limitPositivePolarity.Write(value); }

        /// <summary>
        /// Gets or sets the enable state of both limit inputs.
        /// </summary>
        public bool LimitsEnable { get => limitsEnable.Read(); set => limitsEnable.Write(value); }

        /// <summary>
        /// Gets or sets the action when a limit has been reached.
        /// </summary>
        public LimitStopMode LimitsStopMode { get => limitsStopMode.Read(); set => limitsStopMode.Write(value); }

        /// <summary>
        /// Threshold for where microstep interpolation vs. step resolution is used.
        /// </summary>
        public double TransitionToMicrostep { get => transitionToMicrostep.Read(); set => transitionToMicrostep.Write(value); }
        
        /// <summary>
        /// Provides the <see cref="TransitionToMicrostep"/> as a ProfileItem instance.
        /// </summary>
        public ProfileItem TransitionToMicrostepDetails { get => transitionToMicrostepDetails.Read(); }

        /// <summary>
        /// Gets or sets the operational mode used when executing stepper moves.
        /// </summary>
        public Mode Mode { get => mode.Read(); set => mode.Write(value); }

        /// <summary>
        /// Motor coil temperature in celsius (read-only).
        /// </summary>
        public double MotorTemperature => motorTemperature.Read();

        /// <summary>
        /// Period following the current being reduced, after which the drive is disable and motor power reduced to zero.
        /// </summary>
        public double PowerdownDelay { get => powerdownDelay.Read(); set => powerdownDelay.Write(value); }
        
        /// <summary>
        /// Gets or sets the current motor position relative to zero.
        /// </summary>
        public double RelativePosition { get => relativePosition.Read(); set => relativePosition.Write(value); }
        
        /// <summary>
        /// Gets or sets the motor driver control microstep resolution.
        /// </summary>
        public MicrostepResolution Resolution { get => resolution.Read(); set => resolution.Write(value); }

        /// <summary>
        /// Gets or sets the motor peak winding current in ampere units (A).
        /// </summary>
        /// <value>Motor peak current in ampere.</value>
        public double RunCurrent { get => runCurrent.Read(); set => runCurrent.Write(value); }
        
        /// <summary>
        /// Gets or sets the temperature sensor type connected to the motor winding.
        /// </summary>
        public TemperatureSensorType MotorTemperatureSensorType { get => motorTemperatureSensorType.Read(); set => motorTemperatureSensorType.Write(value); }
        
        /// <summary>
        /// Gets the serial number output from the driver module (read-only).
        /// </summary>
        public ProductSerialNumber ProductSerialNumber { get => serialNumber.Read(); }
        
        /// <summary>
        /// Gets or sets the first step frequency at the beginning of a stepping profile.
        /// </summary>
        public double StartFrequency { get => startFrequency.Read(); set => startFrequency.Write(value); }

        /// <summary>
        /// Provides acceleration breakdown to result in values used to create the start frequency when starting stepping.
        /// </summary>
        public ProfileItem StartFrequencyDetails { get => startFrequencyDetails.Read(); }

        /// <summary>
        /// Gets or sets the step and direction edge detection trigger mode.
        /// </summary>
        public StepDirectionEdge StepEdge { get => stepEdge.Read(); set => stepEdge.Write(value); }

        /// <summary>
        /// Time since the controller has been powered up.
        /// </summary>
        public System.TimeSpan Uptime { get => uptime.Read(); }

        /// <summary>
        /// Gets or sets the measurement units used by the controller.
        /// </summary>
        public MeasuementUnits Units { get => units.Read(); set => units.Write(value); }

        /// <summary>
        /// Force parameters that are normally provided in human unit values to always consider the values to be technical units.
        /// </summary>
        public bool OverrideUnitsWithStepsForProfile { get => overrideUnitsWithStepsForProfile.Read(); set => overrideUnitsWithStepsForProfile.Write(value); }

        /// <summary>
        /// Serial port RS485 Termination enabled when set to true, disabled when set to false.
        /// </summary>
        public bool SerialTermination { get => serialTermination.Read(); set => serialTermination.Write(value); }
        
        /// <summary>
        /// Gets or sets the mode of operation for step pulse and direction outputs.
        /// </summary>
        public StepDirectionMode StepDirectionMode { get => stepDirectionMode.Read(); set => stepDirectionMode.Write(value); }

        /// <summary>
        /// RS485 TA delay value.
        /// </summary>
        public uint TurnaroundDelay { get => rS485Turnaround.Read(); set => rS485Turnaround.Write(value); }

        /// <summary>
        /// Gets or sets the stepping algorithm target frequency in hertz (Hz).
        /// </summary>
        public double StepFrequency { get => stepFrequency.Read(); set => stepFrequency.Write(value); }

        /// <summary>
        /// Provides stepping frequency details for start, step and stop functions.
        /// </summary>
        public ProfileItem StepFrequencyDetails { get => stepFrequencyDetails.Read(); }

        /// <summary>
        /// Gets or sets whether step interpolation is enabled.
        /// </summary>
        public bool StepInterpolation { get => stepInterpolation.Read(); set => stepInterpolation.Write(value); }

        /// <summary>
        /// Gets or sets the stopping frequency in hertz (Hz) where the motor is considered stopped.
        /// </summary>
        public double StopFrequency { get => stopFrequency.Read(); set => stopFrequency.Write(value); }

        /// <summary>
        /// Provides stepping frequency stop details for transition from step work through deceleration to stopped.
        /// </summary>
        public ProfileItem StopFrequencyDetails { get => stopFrequencyDetails.Read(); }
        
        /// <summary>
        /// Gets or sets whether to use the external enable signal to enable or disable motor current.
        /// </summary>
        public bool UseExternalEnable { get => useExternalEnable.Read(); set => useExternalEnable.Write(value); }
        
        /// <summary>
        /// Device unique identifier.
        /// </summary>
        public System.Guid Uuid { get => uuid.Read(); }

        /// <summary>
        /// Gets or sets the zero wait time.
        /// </summary>
        public double ZerowaitTime { get => zerowaitTime.Read(); set => zerowaitTime.Write(value); }

        /// <summary>
        /// Gets or sets whether the boost power supply output is enabled.
        /// </summary>
        public bool BoostEnable { get => boostEnable.Read(); set => boostEnable.Write(value); }

        /// <summary>
        /// Gets or sets the serial communication mode.
        /// </summary>
        public SerialMode SerialComsMode { get => serialMode.Read(); set => serialMode.Write(value); }

        /// <summary>
        /// Configure the communication protocol to be utilised for the current connection interface. To make the change
        /// persistent a <see cref="SMD4.Store"/> call must be issued after the call to <see cref="SetProtocol(ComsProtocol)"/>.
        /// </summary>
        /// <param name="comsProtocol"> Protocol to be used (Modbus, Legacy ASCII, ASCII).</param>
        public void SetProtocol(ComsProtocol comsProtocol)
        {
            // The interface is read from Coms at call time. The same call therefore changes a
            // different device setting after reconnecting over another link.
            this.SetProtocol(comsProtocol, this.Coms.Interface);
        }

        /// <summary>
        /// Configure the communication protocol to be utilised for the specified connection interface. This call
        /// doesn't store the new value. Use <see cref="SMD4.Store"/> membe function for this purpose.
        /// </summary>
        /// <param name="comsProtocol"> Protocol to be used (Modbus, Legacy ASCII, ASCII).</param>
        /// <param name="comsInterface"> Interface type.</param>
        public void SetProtocol(ComsProtocol comsProtocol, ComsInterface comsInterface)
        {
            // The controller keeps a separate protocol setting for each interface. Only the three
            // cases below write anything; any other ComsInterface value writes nothing.
            switch (comsInterface)
            {
                case ComsInterface.USB:
                    this.protocolForUSB.Write(comsProtocol);
                    break;
                case ComsInterface.COM:
                    this.protocolForSerial.Write(comsProtocol);
                    break;
                case ComsInterface.Ethernet:
                    this.protocolForEthernet.Write(comsProtocol);
                    break;
                default:
                    // Also reached by an integer cast to ComsInterface that matches none of the
                    // three cases. The exception carries no message.
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Get the communication protocol from the device for the current connection interface.
        /// </summary>
        /// <returns> The <see cref="ComsProtocol"/> used for the current interface </returns>
        public ComsProtocol GetProtocol()
        {
            // Uses the interface of the current connection, in the same way as
            // SetProtocol(ComsProtocol).
            return this.GetProtocol(this.Coms.Interface);
        }

        /// <summary>
        /// Get the communication protocol from the device for the specified interface type.
        /// </summary>
        /// <param name="comsInterface"> Interface type.</param>
        /// <returns> The <see cref="ComsProtocol"/> used for the specified interface </returns>
        public ComsProtocol GetProtocol(ComsInterface comsInterface)
        {
            // Must map interfaces to the same nodes as SetProtocol, so that a value written for
            // one interface is read back from that same interface.
            switch (comsInterface)
            {
                case ComsInterface.USB:
                    return this.protocolForUSB.Read();
                case ComsInterface.COM:
                    return this.protocolForSerial.Read();
                case ComsInterface.Ethernet:
                    return this.protocolForEthernet.Read();
                default:
                    // Thrown for any interface outside the three handled cases, with no device
                    // read made.
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Gets or sets the controller's serial port address.
        /// </summary>
        public byte SlaveAddress { get => slaveAddress.Read(); set => slaveAddress.Write(value); }
        
        /// <summary>
        /// Gets or sets the serial port baud rate.
        /// </summary>
        public int BaudRate { get => baudRate.Read(); set => baudRate.Write(value); }
        
        /// <summary>
        /// Checks the link state of the Ethernet connection. Read-only property.
        /// </summary>
        public bool EthernetLinkUp { get => link.Read(); }

        /// <summary>
        /// Gets or sets whether Dynamic Host Configuration Protocol (DHCP) is enabled.
        /// </summary>
        public bool DHCP { get => dhcp.Read(); set => dhcp.Write(value); }
        
        /// <summary>
        /// Gets or sets the IPv4 address of the machine. If DHCP is disabled (<see cref="DHCP"/>), this value
        /// must be assigned by the user and reflect the subnet to which the network connection connects.
        /// </summary>
        public IPAddress IP { get => ipaddress.Read(); set => ipaddress.Write(value); }
        
        /// <summary>
        /// Gets or sets the subnet mask of the IP subnet.
        /// </summary>
        public IPAddress SubnetMask { get => netmask.Read(); set => netmask.Write(value); }
        
        /// <summary>
        /// Gets or sets the routing gateway of the IP subnet.
        /// </summary>
        public IPAddress Gateway { get => gateway.Read(); set => gateway.Write(value); }
        
        /// <summary>
        /// Gets the media access control (MAC) address of the Ethernet port (read-only).
        /// </summary>
        public System.Net.NetworkInformation.PhysicalAddress MAC { get => mac.Read(); }

        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether a joystick is connected.
        /// </summary>
        public bool JoystickIsConnected => this.Flags().Status.HasFlag(DeviceStatusFlag.JoystickConnected);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the negative limit input is active.
        /// </summary>
        public bool LimitNegativeInputActivate => this.Flags().Status.HasFlag(DeviceStatusFlag.LimitNegative);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the positive limit input is active.
        /// </summary>
        public bool LimitPositiveInputActive => this.Flags().Status.HasFlag(DeviceStatusFlag.LimitPositive);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the external enable input is active.
        /// </summary>
        public bool ExternalEnableInputActive => this.Flags().Status.HasFlag(DeviceStatusFlag.ExternalEnable);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether Ident mode is active.
        /// </summary>
        public bool IdentModeActive => this.Flags().Status.HasFlag(DeviceStatusFlag.IdentModeActive);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the motor is stationary.
        /// </summary>
        public bool MotorIsStationary => this.Flags().Status.HasFlag(DeviceStatusFlag.MotorStationary);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether a bake is in progress.
        /// </summary>
        public bool BakeInProgress => this.Flags().Status.HasFlag(DeviceStatusFlag.BakeActive);

        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the target velocity has been reached.
        /// </summary>
        public bool TargetVelocityReached => this.Flags().Status.HasFlag(DeviceStatusFlag.TargetVelocityReached);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the boost voltage is operational.
        /// </summary>
        public bool BoostOperational => this.Flags().Status.HasFlag(DeviceStatusFlag.BoostOperational);

        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the boost voltage jumper has been fitted.
        /// </summary>
        public bool BoostDisableJumperFitted => this.Flags().Status.HasFlag(DeviceStatusFlag.BoostDisableJumperFitted);

        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether there is a short circuit on the temperature sensor hat has disabled the drive.
        /// </summary>
        public bool TemperatureSensorShortCircuitError => this.Flags().Error.HasFlag(DeviceErrorFlag.TemperatureSensorShorted);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether there in an open circuit on the temperature sensor has disabled the drive.
        /// </summary>
        public bool TemperatureSensorOpenCircuitError => this.Flags().Error.HasFlag(DeviceErrorFlag.TemperatureSensorOpen);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the motor has reached the temperature trip level and as a result has disabled the drive.
        /// </summary>
        public bool MotorOverTemperatureError => this.Flags().Error.HasFlag(DeviceErrorFlag.MotorOverTemperature);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether there is a short circuit on the motor pahes that has disabled the drive. This flag is latched.
        /// <para>To clear, remove the motor short then call <see cref="SMD4.Clear()"/>. Failing to remove the short circuit will result in the flag returning in the next poll.</para>
        /// </summary>
        public bool MotorShortCircuitError => this.Flags().Error.HasFlag(DeviceErrorFlag.MotorShort);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the external interface logic inhibits the drive operation.
        /// </summary>
        public bool ExternalInhibitDisablingDrive => this.Flags().Error.HasFlag(DeviceErrorFlag.ExternalInhibit);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether there is a configuration error that has disabled the drive.
        /// </summary>
        public bool ConfigurationError => this.Flags().Error.HasFlag(DeviceErrorFlag.ConfigurationError);
        
        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the under voltage lock out (UVLO) state, and therefore the boost output is disabled.
        /// </summary>
        public bool BoostUVLOError => this.Flags().Status.HasFlag(DeviceStatusFlag.BoostUVLO);

        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether the emergency stop is activated.
        /// <para>
        /// To clear, release the stop condition and execute the <see cref="SMD4.Clear"/> method.
        /// </para>
        /// </summary>
        public bool IsEmergencyStopped => this.Flags().Error.HasFlag(DeviceErrorFlag.EmergencyStop);

        /// <summary>
        /// Cancel all task operations and clear all configuration and drive errors.
        /// </summary>
        public void Clear()
        {
            // Parameterless command: null is passed because the command carries no argument.
            this.clear.Write(null);
        }

        /// <summary>
        /// Bring the motor immediately to standstill.
        /// </summary>
        /// <remarks> 
        /// A call to the <see cref="Clear"/> member function is required to enable command execution,
        /// if the emergency stop condition has cleared.
        /// </remarks>
        public void EmergencyStop()
        {
            // Only sends the command and returns without waiting. Use
            // EmergencyStopAndWaitUntilStopped to wait for the motor to become stationary.
            this.emergencyStop.Write(null);
        }

        /// <summary>
        /// Clear all configuration parameters and return to factory default values.
        /// </summary>
        public void FactoryReset()
        {
            // Sent immediately with no confirmation step. Nothing here reads back the resulting
            // configuration.
            this.factoryReset.Write(null);
        }

        /// <summary>
        /// Configuration values are load from non-volatile flash area instead of operational RAM memory. 
        /// </summary>
        public void Load()
        {
            // Parameterless command. Values loaded by the controller are seen only on the next
            // property read, since nothing is cached here.
            this.load.Write(null);
        }

        /// <summary>
        /// Move to the target position at the configured speed using the conifgured stepping <see cref="Mode"/>.
        /// </summary>
        /// <remarks>
        /// After the move has been requested, this function waits until the operation
        /// has completed (determined through polling of <see cref="MotorIsStationary"/> flag). If the time for the operation exceeds the
        /// timeout configured, an exception is thrown, but the physical positioning operation continues.
        /// </remarks>
        /// <param name="value"> Target position as per user unit (<see cref="Units"/>). </param>
        /// <param name="waitUntilMoveFinished"> Not used. </param>
        /// <param name="timeoutms"> Timeout in ms for the operation. Default of 5 seconds. </param>
        [Obsolete("Deprecated. Please use one of the other MoveAbsolute methods"), EditorBrowsable(EditorBrowsableState.Never)]
        public void MoveAbsolute(int value, bool waitUntilMoveFinished, int timeoutms = 5000)
        {
            // The int position is widened to double and waitUntilMoveFinished is ignored, so this
            // overload always waits. With the default of 5000 ms, a longer move throws
            // TimeoutException wrapped in an AggregateException by Wait().
            Task.Run(() => MoveAbsoluteAsync(value, timeoutms)).Wait();
        }

        /// <summary>
        /// Move to the target position at the configured speed using the conifgured stepping <see cref="Mode"/>.
        /// </summary>
        /// <remarks>
        /// Maximum move speed is constrained by a combination
        /// of the stepping acceleration <see cref="Acceleration"/>, move distance, configured speed and available input voltage. 
        /// A <see cref="Task"/> is returned waiting on the device completing the operation. 
        /// </remarks>
        /// <param name="value"> Target position as per user unit (<see cref="Units"/>). </param>
        /// <param name="timeout"> Timeout in ms for the operation (Default: disabled).</param>
        public async Task MoveAbsoluteAsync(double value, int? timeout = null)
        {
            // The command is written before polling starts, so the wait below measures the move
            // just requested.
            this.moveAbsolute.Write(value);
            // A null timeout waits with no limit. A timeout only ends the wait with
            // TimeoutException; the move itself carries on.
            await WaitUntilAtTargetPositionAsync(timeout);
        }

        /// <summary>
        /// Move to the target position at the configured speed using the conifgured stepping <see cref="Mode"/>.
        /// </summary>
        /// <remarks>
        /// The function returns once the move result is determined (move is finished or timeout expired). Maximum move speed is constrained by 
        /// a combination of the stepping acceleration <see cref="Acceleration"/>, move distance, configured speed and available input voltage.
        /// </remarks>
        /// <param name="value"> Target position as per user unit (<see cref="Units"/>). </param>
        /// <param name="timeout"> Maximum wait time for operation to complete in ms (Default: disabled).</param>
        public void MoveAbsolute(double value, int? timeout = null)
        {
            // Task.Run lets the awaits inside MoveAbsoluteAsync resume on the thread pool rather
            // than on a blocked caller's synchronization context, which would otherwise deadlock a
            // UI thread. Faults arrive as an AggregateException from Wait().
            Task.Run(() => MoveAbsoluteAsync(value, timeout)).Wait();
        }

        /// <summary>
        /// Move by the requested distance relative to the present position at the configured speed using the configured stepping <see cref="Mode"/>.
        /// </summary>
        /// <remarks>
        /// After the move has been requested, this function waits until the operation
        /// has completed (determined through polling of <see cref="MotorIsStationary"/> flag). If the time for the operation exceeds the
        /// timeout configured, an exception is thrown, but the physical positioning operation continues.
        /// </remarks>
        /// <param name="value"> Target position as per user unit (<see cref="Units"/>).</param>
        /// <param name="waitUntilMoveFinished"> Not used. </param>
        /// <param name="timeoutms"> Timeout in ms for the operation. Default of 5 seconds. </param>
        [Obsolete("Deprecated. Please use one of the other MoveRelative methods"), EditorBrowsable(EditorBrowsableState.Never)]
        public void MoveRelative(int value, bool waitUntilMoveFinished, int timeoutms = 5000)
        {
            // Same behaviour as the obsolete MoveAbsolute overload: the int is widened to double,
            // waitUntilMoveFinished is ignored, and the wait is always bounded by timeoutms, 5000
            // ms by default.
            Task.Run(() => MoveRelativeAsync(value, timeoutms)).Wait();
        }

        /// <summary>
        /// Move by the requested distance relative to the present position at the configured speed using the configured stepping <see cref="Mode"/>.
        /// </summary>
        /// <remarks>      
        /// Maximum move speed is constrained by a combination
        /// of the stepping acceleration <see cref="Acceleration"/>, move distance, configured speed and available input voltage. 
        /// A task is returned waiting on the device completing the operation. 
        /// </remarks>
        /// <param name="value"> Target position as per user unit (<see cref="Units"/>). </param>
        /// <param name="timeout"> Timeout in ms for the operation (Default: disabled).</param>
        public async Task MoveRelativeAsync(double value, int? timeout = null)
        {
            // Written before waiting, so the stationary check refers to this relative move.
            this.moveRelative.Write(value);
            // Null timeout means no limit. On timeout the exception is thrown while the motor may
            // still be moving.
            await WaitUntilAtTargetPositionAsync(timeout);
        }

        /// <summary>
        /// Move by the requested distance relative to the present position at the configured speed using the configured stepping <see cref="Mode"/>.
        /// </summary>
        /// <remarks>      
        /// The function returns once the move result is determined (move is finished or timeout expired). Maximum move speed is constrained by 
        /// a combination of the stepping acceleration <see cref="Acceleration"/>, move distance, configured speed and available input voltage. 
        /// </remarks>
        /// <param name="value"> Target position as per user unit (<see cref="Units"/>). </param>
        /// <param name="timeout"> Maximum wait time for operation to complete in ms (Default: disabled).</param>
        public void MoveRelative(double value, int? timeout = null)
        {
            // Blocking wrapper. It runs on the thread pool for the same deadlock reason as
            // MoveAbsolute, and exceptions come wrapped in an AggregateException.
            Task.Run(() => MoveRelativeAsync(value, timeout)).Wait();
        }

        /// <summary>
        /// Stop the drive immediately, i.e. without deceleration, then wait until the motor has stopped.
        /// </summary>
        /// <param name="timeoutms">Maximum time to wait for operation to complete in [ms]. Default of 1 second.</param>
        /// <returns>True or false, dependent on whether the motor has stopped or not.</returns>
        public bool EmergencyStopAndWaitUntilStopped(int timeoutms = 1000)
        {
            // The stop is sent before timing starts, so the time taken to send the command is not
            // counted against timeoutms.
            this.EmergencyStop();

            // Return after timeout elapsed or not moving
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // With timeoutms of zero or less the loop body never runs. The method then returns
            // false without reading the flags, although the stop has already been sent. With the
            // default of 1000 ms there are at most about 20 polls, and fewer because each read
            // takes time.
            while (stopwatch.ElapsedMilliseconds < timeoutms)
            {
                // Each check is a full device read that also replaces Local_Flags. Unlike
                // WaitUntilAtTargetPositionAsync, a timeout here returns false instead of
                // throwing.
                if (this.Flags().Status.HasFlag(DeviceStatusFlag.MotorStationary))
                {
                    // Yep: Motor has stopped ok
                    return true;
                }
                else
                {
                    // Nah, waiting 50ms then give it another go
                    System.Threading.Thread.Sleep(50);
                }
            }

            // Nope: motors still not stopped
            return false;
        }

        /// <summary>
        /// Move continuously in a clockwise direction; see <see cref="Direction"/>.
        /// <para>
        /// The motor will move at the user defined velocity (<see cref="StepFrequency"/>) until stopped.
        /// </para>
        /// </summary>
        /// <seealso cref="Direction"/>
        public void MoveClockwise()
        {
            this.moveVelocity.Write(Direction.Clockwise);
        }

        /// <summary>
        /// Move continously in a counter-clockwise direction; see <see cref="Direction"/>.
        /// <para>
        /// The motor will move at the user defined velocity (<see cref="StepFrequency"/>) until stopped.
        /// </para>
        /// </summary>
        /// <seealso cref="Direction"/>
        public void MoveCounterClockwise()
        {
            this.moveVelocity.Write(Direction.Counterclockwise);
        }

        /// <summary>
        /// Wait until the target velocity has been reached. 
        /// </summary>
        /// <param name="timeout"> Maximum wait time for operation to complete in [ms] (Default: 1000ms). </param>
        /// <returns> True or false, dependent on whether the velocity has been reached or not. </returns>
        public bool WaitUntilAtTargetVelocity(int timeout = 1000)
        {
            // Blocks the calling thread with Thread.Sleep between polls. Use this only off UI
            // threads, or accept the stall.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // A timeout of zero or less returns false straight away without any read. The default
            // of 1000 ms allows at most about 10 polls at a 100 ms spacing.
            while (stopwatch.ElapsedMilliseconds < timeout)
            {
                //has the target velocity been reached
                if (this.Flags().Status.HasFlag(DeviceStatusFlag.TargetVelocityReached))
                {
                    // Yep: Operation completed.
                    return true;
                }
                else
                {
                    // Nah, waiting 100ms then give it another go
                    System.Threading.Thread.Sleep(100);
                }
            }

            // Time elapsed whilst still in operation
            return false;
        }

        /// <summary>
        /// Wait until operation (carriage positioning) completed. 
        /// </summary>
        /// <param name="timeout"> Maximum wait time for operation to complete in ms (Default: disabled). </param>
        /// <exception cref="TimeoutException">The motor did not become stationary within the timeout.</exception>
        public async Task WaitUntilAtTargetPositionAsync(int? timeout = null)
        {
            // Timing starts here, after the caller has already sent its move command.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // A null timeout is compared as long.MaxValue, which is effectively unbounded. A
            // timeout of zero or less skips the loop and throws without checking the flag, even if
            // the motor is already stationary.
            while (sw.ElapsedMilliseconds < (timeout ?? long.MaxValue))
            {
                //is motor stationary, i.e. finished operation
                if (this.Flags().Status.HasFlag(DeviceStatusFlag.MotorStationary))
                {
                    // Yep: Operation completed.
                    return;
                }

                // Task.Delay frees the thread between polls, unlike the Thread.Sleep loops above.
                // At 100 ms spacing, a 5000 ms timeout allows about 50 polls.
                await Task.Delay(100);
            }

            // Only the wait ends here. No stop command is sent, so the motor may still be moving.
            throw new TimeoutException();
        }

        /// <summary>
        /// Wait until operation (carriage positioning) completed. 
        /// </summary>
        /// <param name="timeout"> Maximum wait time for operation to complete in ms (Default: disabled). </param>
        public void WaitUntilAtTargetPosition(int? timeout = null)
        {
            // Runs on the thread pool so that the awaits in the async version do not try to resume
            // on a blocked caller's context. Faults surface as an AggregateException.
            Task.Run(() => WaitUntilAtTargetPositionAsync(timeout)).Wait();
        }

        /// <summary>
        /// Move continuously in a clockwise or counter-clockwise direction; see <see cref="Direction"/>. 
        /// <para>
        /// The motor will move at the user defined velocity (<see cref="StepFrequency"/>) until stopped.
        /// </para>
        /// </summary>
        /// <param name="value"> Direction to a move. 
        /// <see cref="Direction"/>.
        /// </param>
        public void MoveVelocity(Direction value)
        {
            // Returns as soon as the command is written. Motion continues at StepFrequency until
            // Stop, QuickStop or EmergencyStop; use WaitUntilAtTargetVelocity to wait for speed.
            this.moveVelocity.Write(value);
        }

        /// <summary>
        /// Stop currently running move operation.
        /// </summary>
        /// <remarks>
        /// See also <see cref="MoveClockwise"/> and <see cref="MoveCounterClockwise"/>.
        /// </remarks>
        public void QuickStop()
        {
            // Separate command from Stop, sent to its own node. Neither this nor Stop waits for
            // the motor to become stationary.
            this.quickStop.Write(null);
        }

        /// <summary>
        /// Start a bake cycle operation with the configured temperature (see <see cref="BakeTemperature"/>).
        /// </summary>
        public void StartBake()
        {
            // Uses the BakeTemperature already held by the controller, so set that property before
            // calling this. Progress can be followed with BakeInProgress and BakeElapsed.
            this.startBake.Write(null);
        }
        
        /// <summary>
        ///     Move to the mechanical limit (home).
        /// </summary>
        /// <param name="value">
        /// <see cref="Direction"/> in which to head to find the limit.
        /// </param>
        public void StartHome(Direction value)
        {
            // Returns once the command is written. It does not wait for homing to finish; poll
            // MotorIsStationary or WaitUntilAtTargetPosition for that.
            this.startHome.Write(value);
        }

        /// <summary>
        /// Stop currently running operation.
        /// </summary>
        /// <remarks>
        /// See also <see cref="MoveClockwise"/> and <see cref="MoveCounterClockwise"/>.
        /// </remarks>
        public void Stop()
        {
            // Returns without waiting; MotorIsStationary reports when motion has ended.
            this.stop.Write(null);
        }

        /// <summary>
        /// Save active controller configuration thereby replacing current configuration.
        /// <para>
        /// This function saves all modified parameters into the device non-volatile memory where they 
        /// persistently stored between power cycles, as apposed to volatile memory being lost when power is removed.
        /// </para></summary>
        public void Store()
        {
            // Needed after SetProtocol and other setting writes for them to be kept.
            this.store.Write(null);
        }

        /// <summary>
        /// Perform soft reset.
        /// <para>Simulates power cycle.</para>
        /// </summary>
        public void Reset()
        {
            // Only sends the command. The connection state held in Coms is left unchanged here.
            this.reset.Write(null);
        }

        /// <summary>
        /// Command the controller into boot loader mode, e.g. in preparation of an update to the controller firmware.
        /// </summary>
        public void ResetToBootloader()
        {
            // Only sends the command. The connection state held in Coms is left unchanged here.
            this.resetToBootloader.Write(null);
        }
    }

    /// <summary>
    /// Type converter class to decode the enumeration description into readable strings.
    /// </summary>
    public class MyDescriptionConverter : EnumConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyDescriptionConverter"/> class.
        /// </summary>
        /// <param name="type">Type name for generic conversion.</param>
        public MyDescriptionConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture
        /// information. typically intended for sending to the user.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.
        /// </param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo" />. If null is passed, the current culture is assumed.
        /// </param>
        /// <param name="value">The <see cref="T:System.Object" /> to convert.
        /// </param>
        /// <param name="destinationType">The <see cref="T:System.Type" /> to convert the <paramref name="value" /> parameter to. 
        /// Converted into <see cref="string"/>.
        /// </param>
        /// <returns>
        /// An <see cref="T:System.Object" /> that represents the converted value. 
        /// Converted enumerated value typed converted into a <see cref="string"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="destinationType" /> is null.
        /// </exception>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Only conversion to string is handled here. Every other destination type goes to
            // EnumConverter, which throws ArgumentNullException for a null destinationType.
            if (destinationType == typeof(string))
            {
                // A null value gives an empty string rather than an exception.
                if (value != null)
                {
                    // The field is looked up by the value's name. A combined flags value such as
                    // "A, B", or an undefined number such as (SomeEnum)42 shown as "42", matches
                    // no field and so ends in an empty string.
                    var fi = value.GetType().GetField(value.ToString());
                    if (fi != null)
                    {
                        // Inherited attributes are not searched, so only a DescriptionAttribute
                        // placed directly on the member counts.
                        var attributes = (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(
                           typeof(System.ComponentModel.DescriptionAttribute), false);
                        // A missing or empty description falls back to the member name, so the
                        // result is never empty for a defined member.
                        return ((attributes.Length > 0) && (!String.IsNullOrEmpty(attributes[0].Description)))
                           ? attributes[0].Description
                           : value.ToString();
                    }
                }

                // Reached for a null value, or for a value whose name matches no declared field.
                return string.Empty;
            }

            // Non-string conversions keep the standard EnumConverter behaviour.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
