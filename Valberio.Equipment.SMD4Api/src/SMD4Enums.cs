/*
 * Public enums shared by the API: which interface and protocol to use, the supported serial baud
 * rates, and bit-flag words for connector pins, device status, device errors, encoder state and an
 * input snapshot. Description attributes hold display text, and MyDescriptionConverter is attached
 * to some of the types. Each flag type gives every member other than None a single bit, so values
 * combine with bitwise OR.
 */
namespace Valberio.Equipment.SMD4Api
{
    using System;
    using System.ComponentModel;
    
    using Valberio.Equipment.SMD4Api.Enums;

    public enum ComsInterface
    {
        [Description("USB Port")]
        USB = 0,
        [Description("COM Port")]
        COM = 1,
        [Description("Ethernet")]
        Ethernet = 2
    }

    /// <summary>
    /// AutoDetect has no explicit value, so it follows Modbus and equals 2.
    /// </summary>
    public enum ComsProtocol
    {
        [Description("Text")]
        Text = 0,
        [Description("Modbus")]
        Modbus = 1,
        [Description("Auto-Detect")]
        AutoDetect
    }

    /// <summary>
    /// Each member's value is the rate itself, so (int)BaudRateSMD4.B9600 is 9600, with no lookup
    /// needed.
    /// </summary>
    [TypeConverter(typeof(MyDescriptionConverter))]
    public enum BaudRateSMD4 : int
    {
        [Description("4800")]
        B4800 = 4800,
        [Description("9600")]
        B9600 = 9600,
        [Description("14400")]
        B14400 = 14400,
        [Description("19200")]
        B19200 = 19200,
        [Description("38400")]
        B38400 = 38400,
        [Description("57600")]
        B57600 = 57600,
        [Description("115200")]
        B115200 = 115200,
        [Description("230400")]
        B230400 = 230400,
        [Description("460800")]
        B460800 = 460800,
        [Description("921600")]
        B921600 = 921600,
    }

    /// <summary>
    /// Combined pins OR their bits together, so Step | Enable is 1 + 4 = 5.
    /// </summary>
    [Flags]
    public enum ConnectorJ12Pin : UInt16
    {
        None = 0,
        Step = (1 << 0),
        Dir = (1 << 1),
        Enable = (1 << 2),
        FaultReset = (1 << 3),
        Limit1 = (1 << 4),
        Limit2 = (1 << 5)
    }

    /// <summary>
    /// Uses all sixteen bits of the UInt16. For example, MotorStationary | BakeActive is 128 + 256
    /// = 384.
    /// </summary>
    [Flags]
    public enum DeviceStatusFlag : UInt16
    {
        None = 0,
        JoystickConnected = (1 << 0),
        LimitNegative = (1 << 1),
        LimitPositive = (1 << 2),
        ExternalEnable = (1 << 3),
        IdentModeActive = (1 << 4),
        EndpointCorrectionActivity = (1 << 5),
        RangeOfMotionLimiterActivity = (1 << 6),
        MotorStationary = (1 << 7),
        BakeActive = (1 << 8),
        TargetVelocityReached = (1 << 9),
        GuardActivity = (1 << 10),
        BoostOperational = (1 << 11),
        BoostDisableJumperFitted = (1 << 12),
        BoostUVLO = (1 << 13),
        OutboundMessageWaiting = (1 << 14),
        MotionControlSubfunctionWarning = (1 << 15)
    }

    /// <summary>
    /// Bits 7, 8 and 10 to 14 have no member. SDRAM is the only non-zero member without a
    /// Description. The top member, 1 &lt;&lt; 15 = 32768, still fits the UInt16.
    /// </summary>
    [Flags]
    public enum DeviceErrorFlag : UInt16
    {
        [Description("")]
        None = 0,
        [Description("Temperature sensor shorted")]
        TemperatureSensorShorted = (1 << 0),
        [Description("Temperature sensor open")]
        TemperatureSensorOpen = (1 << 1),
        [Description("Motor over temperature")]
        MotorOverTemperature = (1 << 2),
        [Description("Motor shorted")]
        MotorShort = (1 << 3),
        [Description("Motor disabled by external enable input")]
        ExternalInhibit = (1 << 4),
        [Description("Emergency stop")]
        EmergencyStop = (1 << 5),
        [Description("Configuration data error")]
        ConfigurationError = (1 << 6),
        SDRAM = (1 << 9),
        [Description("Motion controller error")]
        MotionControlSubfunctionFault = (1 << 15)
    }

    /// <summary>
    /// Names share values: Clockwise, CW and Positive are all 0, and the three others are all 1. So
    /// comparing against any alias gives the same result, but ToString on a value returns only one
    /// of its names.
    /// </summary>
    public enum Direction
    {
        Clockwise = 0,
        Counterclockwise = 1,
        CW = 0,
        CCW = 1,
        Positive = 0,
        Negative = 1
    }

    /// <summary>
    /// Int-based flags with bits 1, 2 and 4, so all three set gives 7.
    /// </summary>
    [TypeConverter(typeof(MyDescriptionConverter))]
    [Flags]
    public enum AbsoluteEncoderStatusBit
    {
        [Description("None")]
        None = 0,
        [Description("CRC Error")]
        CRC = 1 << 0,
        [Description("Warning")]
        WARN = 1 << 1,
        [Description("Error")]
        ERROR = 1 << 2
    }

    [TypeConverter(typeof(MyDescriptionConverter))]
    [Flags]
    public enum EncoderFlag
    {
        [Description("None")]
        None = 0,
        [Description("Installed")]
        Installed = 1 << 0,
        [Description("Online")]
        Online = 1 << 1
    }

    /// <summary>
    /// Ten bits, 0 to 9, so a snapshot with every input set is 1023.
    /// </summary>
    [Flags]
    public enum EmiMonitorSnapshot : UInt16
    {
        None = 0,
        CW = 1 << 0,
        CCW = 1 << 1,
        JoyStatus = 1 << 2,
        Step = 1 << 3,
        Dir = 1 << 4,
        EN = 1 << 5,
        Reset = 1 << 6,
        LP = 1 << 7,
        LN = 1 << 8,
        FaultOut = 1 << 9
    }
}
