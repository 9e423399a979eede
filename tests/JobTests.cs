/*
 * Exercises SMD4's properties and commands on the drive served by the device program, over USB in
 * the text protocol. xUnit makes a new instance for each test, so the constructor opens a fresh
 * connection and clears the drive, and Dispose disconnects it. All tests share one drive through
 * the "device" collection, so what one test leaves behind is seen by the next, which is why
 * several tests end with FactoryReset, Clear or by setting a value back. Motion tests take
 * positions in steps and times from StepFrequency.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using Valberio.Equipment.SMD4Api;
using Valberio.Equipment.SMD4Api.Enums;
using Xunit;

/// <summary>
/// The drive's jobs through SMD4's public calls, over USB in the text protocol.
/// </summary>
[Collection("device")]
public class JobTests : IDisposable
{
    /// <summary>
    /// Opened in the constructor and closed by Dispose, once for each test.
    /// </summary>
    readonly SMD4 smd4;

    public JobTests(Device device)
    {
        smd4 = device.Connect();
        // Clear is expected to lift an emergency stop and end a bake left over from an earlier
        // test, as the assertions after Clear in MovesReachTheirPositions and
        // BakeRunsAndItsElapsedTimeGrows show.
        smd4.Clear();
    }

    public void Dispose() => smd4.Disconnect();

    [Fact]
    public void IdentityIsParsed()
    {
        Assert.Equal("21045.7", smd4.FirmwareVersion.ToString());
        Assert.Equal(7, smd4.ProductSerialNumber.Number);
        Assert.Equal("5123AB12", smd4.BoardSerialNumber.ToString());
        Assert.NotEqual(Guid.Empty, smd4.Uuid);
        // Two reads 20 ms apart must differ, so a value kept from the first read would fail this
        // check.
        TimeSpan up = smd4.Uptime;
        Thread.Sleep(20);
        Assert.True(smd4.Uptime > up);
        smd4.DeviceName = "Stage X";
        Assert.Equal("Stage X", smd4.DeviceName);
        Assert.Equal(PhysicalAddress.Parse("02-00-00-00-00-01"), smd4.MAC);
        Assert.True(smd4.EthernetLinkUp);
        Assert.Equal(25, smd4.MotorTemperature);
    }

    [Fact]
    public void DriveAndProfileSettingsReadBack()
    {
        smd4.Mode = Mode.StepDir;
        Assert.Equal(Mode.StepDir, smd4.Mode);
        smd4.StepFrequency = 1234.5;
        Assert.Equal(1234.5, smd4.StepFrequency);
        Assert.Equal(1234.5, smd4.StepFrequencyDetails.User);
        smd4.Acceleration = 4000;
        smd4.Deceleration = 3000;
        smd4.StartFrequency = 50;
        smd4.StopFrequency = 60;
        smd4.TransitionToMicrostep = 700;
        // The values set above are read back through the plain property and through the Details
        // objects' User and Real fields, and each of them must match what was written.
        Assert.Equal(new[] { 4000.0, 3000, 50, 60, 700 }, new[] { smd4.Acceleration, smd4.DecelerationDetails.Real, smd4.StartFrequencyDetails.User, smd4.StopFrequencyDetails.Real, smd4.TransitionToMicrostepDetails.User });
        Assert.Equal(4000, smd4.AccelerationDetails.Real);
        // A null ProfileItem is compared with == and !=. The test expects null == null and null !=
        // an item that was read, whatever equality ProfileItem defines.
        ProfileItem none = null;
        Assert.True(none == null && none != smd4.AccelerationDetails);
        smd4.AccelerationCurrent = 1.2;
        smd4.RunCurrent = 1.1;
        smd4.HoldCurrent = 0.3;
        smd4.DelayPerCurrentReductionStep = 2;
        smd4.PowerdownDelay = 5;
        smd4.ZerowaitTime = 7;
        Assert.Equal(new[] { 1.2, 1.1, 0.3, 2, 5, 7 }, new[] { smd4.AccelerationCurrent, smd4.RunCurrent, smd4.HoldCurrent, smd4.DelayPerCurrentReductionStep, smd4.PowerdownDelay, smd4.ZerowaitTime });
        smd4.Resolution = MicrostepResolution.MicroStep_64;
        smd4.Units = MeasuementUnits.UNIT_MILLIMETER;
        smd4.Freewheel = Freewheel.CoilShortedLS;
        smd4.StepEdge = StepDirectionEdge.Both;
        smd4.StepDirectionMode = StepDirectionMode.Triggered;
        smd4.MotorTemperatureSensorType = TemperatureSensorType.RTD;
        Assert.Equal(MicrostepResolution.MicroStep_64, smd4.Resolution);
        Assert.Equal(MeasuementUnits.UNIT_MILLIMETER, smd4.Units);
        Assert.Equal(Freewheel.CoilShortedLS, smd4.Freewheel);
        Assert.Equal(StepDirectionEdge.Both, smd4.StepEdge);
        Assert.Equal(StepDirectionMode.Triggered, smd4.StepDirectionMode);
        Assert.Equal(TemperatureSensorType.RTD, smd4.MotorTemperatureSensorType);
        // An assignment expression yields the assigned value, so the chain sets all five flags to
        // true.
        smd4.OverrideUnitsWithStepsForProfile = smd4.StepInterpolation = smd4.BoostEnable = smd4.UseExternalEnable = smd4.Identify = true;
        Assert.True(smd4.OverrideUnitsWithStepsForProfile && smd4.StepInterpolation && smd4.BoostEnable && smd4.UseExternalEnable && smd4.Identify);
        // FactoryReset brings the drive's settings back to their defaults for later tests;
        // LoadBringsBackWhatStoreKept shows RunCurrent returning to 1 after it.
        smd4.FactoryReset();
    }

    [Fact]
    public async Task MovesReachTheirPositions()
    {
        // At 5000 steps per second the 250-step move takes about 50 ms at full speed, well inside
        // the 5000 ms limit passed as MoveAbsolute's second argument.
        smd4.StepFrequency = 5000;
        smd4.ActualPosition = 0;
        smd4.MoveAbsolute(250.0, 5000);
        Assert.Equal(250, smd4.ActualPosition);
        // Going -50 from 250 ends at 200.
        smd4.MoveRelative(-50.0);
        Assert.Equal(200, smd4.ActualPosition);
#pragma warning disable CS0618
        // These overloads are obsolete, hence the CS0618 suppression. Absolute 100 and then
        // relative +100 end at 200, and the assertion right after expects these calls to finish
        // their moves before they return.
        smd4.MoveAbsolute(100, true);
        smd4.MoveRelative(100, true);
#pragma warning restore CS0618
        Assert.Equal(200, smd4.ActualPosition);
        // The relative counter is set to 10 while the actual position is 200. Going +50 takes
        // actual to 250 and relative to 60. Absolute 0 is then a move of -250, which leaves
        // relative at 60 - 250 = -190.
        smd4.RelativePosition = 10;
        await smd4.MoveRelativeAsync(50);
        await smd4.MoveAbsoluteAsync(0);
        Assert.Equal(-190, smd4.RelativePosition);
        // Homing in the negative direction is expected to end at actual position 0 within the 5000
        // ms wait.
        smd4.StartHome(Direction.Negative);
        smd4.WaitUntilAtTargetPosition(5000);
        Assert.Equal(0, smd4.ActualPosition);
        // A velocity move runs until it is stopped. It must reach the 5000 set as StepFrequency,
        // and after Stop the position must be past 0.
        smd4.MoveClockwise();
        Assert.True(smd4.WaitUntilAtTargetVelocity());
        Assert.Equal(5000, smd4.ActualStepFrequency);
        smd4.Stop();
        Assert.True(smd4.MotorIsStationary);
        Assert.True(smd4.ActualPosition > 0);
        // MoveCounterClockwise and QuickStop are only checked not to throw. The emergency stop
        // during MoveVelocity must leave the drive emergency-stopped until Clear lifts it.
        smd4.MoveCounterClockwise();
        smd4.QuickStop();
        smd4.MoveVelocity(Direction.Positive);
        Assert.True(smd4.EmergencyStopAndWaitUntilStopped());
        Assert.True(smd4.IsEmergencyStopped);
        smd4.Clear();
        Assert.False(smd4.IsEmergencyStopped);
    }

    [Fact]
    public async Task WaitThatRunsOutRaisesTimeoutException()
    {
        // 1000 steps at 1000 per second take about a second, so the 200 ms limit runs out. The
        // synchronous call wraps the TimeoutException in an AggregateException, while the async
        // wait throws it directly. Stop ends the move that is still running, so it does not carry
        // into the next test.
        smd4.StepFrequency = 1000;
        smd4.ActualPosition = 0;
        var e = Assert.Throws<AggregateException>(() => smd4.MoveRelative(1000.0, 200));
        Assert.IsType<TimeoutException>(e.InnerException);
        await Assert.ThrowsAsync<TimeoutException>(() => smd4.WaitUntilAtTargetPositionAsync(100));
        smd4.Stop();
    }

    [Fact]
    public void MovesAreRefusedAfterAnEmergencyStopUntilClear()
    {
        // After EmergencyStop, both the positioned move and the velocity move must be refused and
        // the position must stay 0. Only after Clear does the 10-step move run.
        smd4.ActualPosition = 0;
        smd4.EmergencyStop();
        var e = Assert.Throws<AggregateException>(() => smd4.MoveAbsolute(10.0, 1000));
        // IsType checks the exact type, so the inner exception must be System.Exception itself and
        // not a subclass.
        Assert.IsType<Exception>(e.InnerException);
        Assert.Throws<Exception>(() => smd4.MoveClockwise());
        Assert.Equal(0, smd4.ActualPosition);
        smd4.Clear();
        smd4.MoveAbsolute(10.0, 1000);
        Assert.Equal(10, smd4.ActualPosition);
    }

    [Fact]
    public void StatusAndErrorFlagsComeFromTheDrive()
    {
        // Assert.Same requires Flags() to return the very object it keeps in Local_Flags.
        DeviceFlags flags = smd4.Flags();
        Assert.Same(flags, smd4.Local_Flags);
        // Equality on the flags means that, straight after the constructor's Clear,
        // MotorStationary is the only status bit set and no error bit is set.
        Assert.Equal(DeviceStatusFlag.MotorStationary, flags.Status);
        Assert.Equal(DeviceErrorFlag.None, flags.Error);
        Assert.True(smd4.MotorIsStationary);
        // Identify and BoostEnable must show up in the status as IdentModeActive and
        // BoostOperational. Both are switched off at the end because the drive is shared.
        smd4.Identify = true;
        smd4.BoostEnable = true;
        Assert.True(smd4.IdentModeActive && smd4.BoostOperational);
        Assert.False(smd4.JoystickIsConnected || smd4.LimitNegativeInputActivate || smd4.LimitPositiveInputActive || smd4.ExternalEnableInputActive || smd4.BoostDisableJumperFitted || smd4.BoostUVLOError);
        Assert.False(smd4.TargetVelocityReached || smd4.BakeInProgress || smd4.IsEmergencyStopped);
        Assert.False(smd4.TemperatureSensorShortCircuitError || smd4.TemperatureSensorOpenCircuitError || smd4.MotorOverTemperatureError || smd4.MotorShortCircuitError || smd4.ExternalInhibitDisablingDrive || smd4.ConfigurationError);
        smd4.Identify = false;
        smd4.BoostEnable = false;
    }

    [Fact]
    public void RefusedCommandsRaiseArgumentOrPlainExceptions()
    {
        // Mode value 2 is refused and reported as ArgumentException. A move during an emergency
        // stop gives a plain Exception whose message contains MCON:RUNV.
        Assert.Throws<ArgumentException>(() => smd4.Mode = (Mode)2);
        smd4.EmergencyStop();
        Exception refused = Assert.Throws<Exception>(() => smd4.MoveClockwise());
        Assert.Contains("MCON:RUNV", refused.Message);
        smd4.Clear();
    }

    [Fact]
    public void BakeRunsAndItsElapsedTimeGrows()
    {
        // While baking, BakeElapsed must grow over a 20 ms sleep, and Clear must end the bake.
        smd4.BakeTemperature = 120;
        Assert.Equal(120, smd4.BakeTemperature);
        smd4.StartBake();
        Assert.True(smd4.BakeInProgress);
        TimeSpan elapsed = smd4.BakeElapsed;
        Thread.Sleep(20);
        Assert.True(smd4.BakeElapsed > elapsed);
        smd4.Clear();
        Assert.False(smd4.BakeInProgress);
    }

    [Fact]
    public void LimitsAndJoystickReadBack()
    {
        // Each limit and joystick setting is written and then read back, and FactoryReset at the
        // end returns them to their defaults.
        smd4.LimitsEnable = true;
        smd4.LimitNegativeEnable = true;
        smd4.LimitPositiveEnable = false;
        smd4.LimitNegativePolarity = SignalPolarity.Active_Low;
        smd4.LimitPositivePolarity = SignalPolarity.Active_High;
        smd4.LimitsStopMode = LimitStopMode.Soft_Stop;
        smd4.JoystickEnable = true;
        smd4.JoystickMode = JoystickMode.Nudge;
        Assert.True(smd4.LimitsEnable && smd4.LimitNegativeEnable && !smd4.LimitPositiveEnable && smd4.JoystickEnable);
        Assert.Equal(SignalPolarity.Active_Low, smd4.LimitNegativePolarity);
        Assert.Equal(SignalPolarity.Active_High, smd4.LimitPositivePolarity);
        Assert.Equal(LimitStopMode.Soft_Stop, smd4.LimitsStopMode);
        Assert.Equal(JoystickMode.Nudge, smd4.JoystickMode);
        smd4.FactoryReset();
    }

    [Fact]
    public void LoadBringsBackWhatStoreKept()
    {
        // Store keeps 1.7, and Load brings it back over 0.2. Reset also brings back the stored 1.7
        // over 0.4, while FactoryReset gives the default 1, which the final Store keeps so that
        // later Loads and Resets see the default.
        smd4.RunCurrent = 1.7;
        smd4.Store();
        smd4.RunCurrent = 0.2;
        smd4.Load();
        Assert.Equal(1.7, smd4.RunCurrent);
        smd4.RunCurrent = 0.4;
        smd4.Reset();
        // A reset gets no reply; the drive is given time to take it before the next request.
        Thread.Sleep(100);
        Assert.Equal(1.7, smd4.RunCurrent);
        // ResetToBootloader is only checked not to throw.
        smd4.ResetToBootloader();
        smd4.FactoryReset();
        Assert.Equal(1, smd4.RunCurrent);
        smd4.Store();
    }

    [Fact]
    public void NetworkAndSerialSettingsReadBack()
    {
        // Network and serial settings are written and read back. The tuple comparison needs
        // TurnaroundDelay as uint, hence 250u, and FactoryReset afterwards puts back slave address
        // 1 and the baud rate that other tests connect with.
        smd4.DHCP = true;
        smd4.IP = IPAddress.Parse("127.0.0.2");
        smd4.SubnetMask = IPAddress.Parse("255.255.0.0");
        smd4.Gateway = IPAddress.Parse("127.0.0.3");
        smd4.SlaveAddress = 9;
        smd4.BaudRate = 57600;
        smd4.SerialComsMode = SerialMode.RS485;
        smd4.SerialTermination = true;
        smd4.TurnaroundDelay = 250;
        Assert.True(smd4.DHCP && smd4.SerialTermination);
        Assert.Equal(new[] { "127.0.0.2", "255.255.0.0", "127.0.0.3" }, new[] { smd4.IP.ToString(), smd4.SubnetMask.ToString(), smd4.Gateway.ToString() });
        Assert.Equal((9, 57600, SerialMode.RS485, 250u), (smd4.SlaveAddress, smd4.BaudRate, smd4.SerialComsMode, smd4.TurnaroundDelay));
        smd4.FactoryReset();
    }

    [Fact]
    public void EncoderReadingsAreParsedAndSettingsReadBack()
    {
        EncoderApi encoder = smd4.Encoder;
        // With 40 counts, DisplacementPerCount 0.5 and OffsetPosition 3, the absolute displacement
        // is 40 × 0.5 + 3 = 23.
        smd4.ActualPosition = 40;
        encoder.DisplacementPerCount = 0.5;
        encoder.OffsetPosition = 3;
        EncoderData data = encoder.Readout;
        Assert.Equal(EncoderFlag.Installed | EncoderFlag.Online, data.Flags);
        Assert.Equal(40, data.Incremental.Counts.AB);
        Assert.Equal(40, data.Absolute.Count);
        Assert.Equal(23, data.Displacements.Absolute.Position);
        Assert.Equal(40, encoder.ReadoutRaw.Incremental.Counts.AB);
        Assert.Equal("21100.3", encoder.FirmwareVersion.ToString());
        Assert.Equal("5200CD34", encoder.BoardSerialNumber.ToString());
        Assert.True(encoder.Online);
        encoder.Selection = EncoderType.Absolute;
        encoder.UseIncrementalSignalE = true;
        encoder.OffsetPositionRelative = 4;
        encoder.OffsetSpeed = 5;
        encoder.OffsetSpeedRelative = 6;
        Assert.Equal(EncoderType.Absolute, encoder.Selection);
        Assert.True(encoder.UseIncrementalSignalE);
        Assert.Equal(new[] { 0.5, 3, 4, 5, 6 }, new[] { encoder.DisplacementPerCount, encoder.OffsetPosition, encoder.OffsetPositionRelative, encoder.OffsetSpeed, encoder.OffsetSpeedRelative });
        // FlipAutoset must invert Flip, and the old value is written back afterwards. It also
        // leaves a pending outbound message, which OutboundMessaging.Clear at the end removes.
        bool flip = encoder.Flip;
        encoder.FlipAutoset();
        Assert.NotEqual(flip, encoder.Flip);
        encoder.Flip = flip;
        encoder.IncrementalResetZ();
        // The P/Q limit values are set on the object taken from IncrementalPqLimits and read back
        // through that same object.
        var limits = encoder.IncrementalPqLimits;
        limits.Enable = limits.UsePsignal = limits.UseQsignal = limits.Swap = true;
        limits.StopMode = LimitStopMode.Soft_Stop;
        Assert.True(limits.Enable && limits.UsePsignal && limits.UseQsignal && limits.Swap);
        Assert.Equal(LimitStopMode.Soft_Stop, limits.StopMode);
        smd4.FactoryReset();
        smd4.OutboundMessaging.Clear();
    }

    [Fact]
    public void MotionControlSettingsReadBackAndZeroingActs()
    {
        MotionControlApi motion = smd4.MotionControl;
        motion.DisplacementPerStep = 0.25;
        motion.MechanismPreset = MechPreset.VSM17_X_100;
        Assert.Equal(0.25, motion.DisplacementPerStep);
        Assert.Equal(MechPreset.VSM17_X_100, motion.MechanismPreset);
        motion.EndpointCorrection.Behaviour = MotionControlSubfunctionBehaviourOption.Warning;
        motion.EndpointCorrection.NumberOfOfIterations = 3;
        motion.EndpointCorrection.Tolerance = 0.1;
        motion.EndpointCorrection.ErrorGuard = true;
        motion.RangeOfMotionLimiter.Behaviour = MotionControlSubfunctionBehaviourOption.Fault;
        motion.RangeOfMotionLimiter.ValueOne = -100;
        motion.RangeOfMotionLimiter.ValueTwo = 100;
        motion.RangeOfMotionLimiter.EnableForJoystickAndSdeTriggered = true;
        motion.MotionGuard.Behaviour = MotionControlSubfunctionBehaviourOption.Warning;
        motion.MotionGuard.ValueOne = 1;
        motion.MotionGuard.ValueTwo = 2;
        Assert.Equal((MotionControlSubfunctionBehaviourOption.Warning, 3u, 0.1, true), (motion.EndpointCorrection.Behaviour, motion.EndpointCorrection.NumberOfOfIterations, motion.EndpointCorrection.Tolerance, motion.EndpointCorrection.ErrorGuard));
        Assert.Equal((MotionControlSubfunctionBehaviourOption.Fault, -100.0, 100.0, true), (motion.RangeOfMotionLimiter.Behaviour, motion.RangeOfMotionLimiter.ValueOne, motion.RangeOfMotionLimiter.ValueTwo, motion.RangeOfMotionLimiter.EnableForJoystickAndSdeTriggered));
        Assert.Equal((MotionControlSubfunctionBehaviourOption.Warning, 1.0, 2.0), (motion.MotionGuard.Behaviour, motion.MotionGuard.ValueOne, motion.MotionGuard.ValueTwo));
        // ZeroRelative zeroes only the relative counter and leaves actual at 30. ZeroAbsolute then
        // zeroes actual, and ZeroAbsoluteAndRelative zeroes both.
        smd4.ActualPosition = 30;
        motion.ZeroRelative();
        Assert.Equal((30.0, 0.0), (smd4.ActualPosition, smd4.RelativePosition));
        motion.ZeroAbsolute();
        Assert.Equal(0, smd4.ActualPosition);
        smd4.ActualPosition = 5;
        motion.ZeroAbsoluteAndRelative();
        Assert.Equal((0.0, 0.0), (smd4.ActualPosition, smd4.RelativePosition));
        // With a nudge of 20, the moves +20, -20 and -20 from 0 end at -20. Each 1000 ms wait is
        // ample for 20 steps at 5000 per second, about 4 ms.
        motion.Nudge.Value = 20;
        Assert.Equal(20, motion.Nudge.Value);
        smd4.StepFrequency = 5000;
        motion.Nudge.PositiveDirection();
        smd4.WaitUntilAtTargetPosition(1000);
        motion.Nudge.NegativeDirection();
        smd4.WaitUntilAtTargetPosition(1000);
        motion.Nudge.NegativeDirection();
        smd4.WaitUntilAtTargetPosition(1000);
        Assert.Equal(-20, smd4.ActualPosition);
        smd4.FactoryReset();
    }

    [Fact]
    public void OutboundMessagingGivesThePendingMessage()
    {
        // FlipAutoset leaves OM_MSG_INTCHANGE_ENCODER_FLIP pending. The second FlipAutoset
        // restores Flip, and Clear empties the pending message to OM_MSG_NONE.
        smd4.Encoder.FlipAutoset();
        Assert.Equal(OutboundMessagingMessage.OM_MSG_INTCHANGE_ENCODER_FLIP, smd4.OutboundMessaging.GetMessage());
        smd4.Encoder.FlipAutoset();
        smd4.OutboundMessaging.Clear();
        Assert.Equal(OutboundMessagingMessage.OM_MSG_NONE, smd4.OutboundMessaging.GetMessage());
    }

    [Fact]
    public void PrivateApiIsRefusedBehindTheUserTier()
    {
        // Without the right tier key, SetUserTier and the private calls after it are refused, and
        // QspiFlashErase's message contains err -100. The board serial number read at the end must
        // be unchanged, so the refused write had no effect.
        Assert.Throws<Exception>(() => smd4.Private.SetUserTier(UserTier.Private, "key"));
        Exception refused = Assert.Throws<Exception>(() => smd4.Private.QspiFlashErase());
        Assert.Contains("err -100", refused.Message);
        Assert.Throws<Exception>(() => smd4.Private.BoardTestPassFlag);
        Assert.Throws<Exception>(() => smd4.Private.BoardSerialNumber = new BoardSerialNumber("5999AAAA"));
        Assert.Equal("5123AB12", smd4.BoardSerialNumber.ToString());
    }
}
