/*
 * Unit tests that construct each value type from text or numbers and check the parsed fields, the
 * round-trip through ToString, and which inputs are rejected. Each test stands alone and shares no
 * state, so the tests can run in any order.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Valberio.Equipment.SMD4Api;
using Valberio.Equipment.SMD4Api.Protocol;
using Xunit;

public class ValueTypeTests
{
    [Fact]
    public void FirmwareVersionParsesYearDayAndBuild()
    {
        // The first two digits give the year and the next three give the day of the year. For
        // example, 21 and 045 give 2021, and day 45 is 31 days of January plus 14, which is 14
        // February.
        var v = new FirmwareVersion("21045.7");
        Assert.Equal(new DateTime(2021, 2, 14), v.Date);
        Assert.Equal(7, v.BuildNumber);
        Assert.Equal("21045.7", v.ToString());
        // 2021 is not a leap year, so day 366 does not exist and is rejected.
        Assert.Throws<ArgumentException>(() => new FirmwareVersion("21366.1"));
        Assert.Throws<ArgumentException>(() => new FirmwareVersion("v1.2"));
    }

    [Fact]
    public void ProductSerialNumberParsesBatchAndNumber()
    {
        // The batch is written as five digits and the number as three digits. Parsing drops the
        // leading zeros, and ToString puts them back.
        var s = new ProductSerialNumber("00042-007");
        Assert.Equal(42, s.Batch);
        Assert.Equal(7, s.Number);
        Assert.Equal("00042-007", s.ToString());
        Assert.True(new ProductSerialNumber().IsDefault());
        Assert.Throws<ArgumentException>(() => new ProductSerialNumber("1234-567"));
        // A batch of 100000 needs six digits, so it is out of range.
        Assert.Throws<ArgumentOutOfRangeException>(() => new ProductSerialNumber(100000, 1));
    }

    [Fact]
    public void BoardSerialNumberParsesAndValidatesItsBatch()
    {
        // The first four characters are the numeric batch and the rest is the serial.
        var s = new BoardSerialNumber("5123AB12");
        Assert.Equal(5123, s.Batch);
        Assert.Equal("AB12", s.Serial);
        Assert.Equal("5123AB12", s.ToString());
        Assert.Equal(s, new BoardSerialNumber(5123, "AB12"));
        Assert.True(new BoardSerialNumber("").IsDefault());
        // This has the same shape as the valid value above but is still rejected, so the batch
        // value itself is checked as well as the format.
        Assert.Throws<ArgumentException>(() => new BoardSerialNumber("1234ABCD"));
        Assert.Throws<ArgumentException>(() => new BoardSerialNumber(1234));
        Assert.False(BoardSerialNumber.IsValid("51-3AB12"));
    }

    [Fact]
    public void TextProtocolReplyGivesFlagsPayloadAndResult()
    {
        // The first field holds status flags and the second holds error flags. The remaining
        // fields become Args. The 21 is the byte count of the reply, including CR LF.
        var ok = new TextProtocolReply(Encoding.ASCII.GetBytes("0280,0000,5000,4998\r\n"), 21);
        Assert.Equal(DeviceStatusFlag.MotorStationary | DeviceStatusFlag.TargetVelocityReached, ok.Flags.Status);
        Assert.Equal(new[] { "5000", "4998" }, ok.Args);
        Assert.Equal(TransactionResult.Ok, ok.Error);
        // An "err" payload sets Error to a transaction result, while the flag fields are still
        // parsed.
        var refused = new TextProtocolReply("0080,0020,err -102");
        Assert.Equal(DeviceErrorFlag.EmergencyStop, refused.Flags.Error);
        Assert.Equal(TransactionResult.InvalidArgumentCount, refused.Error);
        // A reply with only one flag field cannot supply both status and error flags.
        Assert.Throws<InvalidDataException>(() => new TextProtocolReply("0080"));
        Assert.Equal(DeviceStatusFlag.MotorStationary, new DeviceFlags(new[] { 0x80, 0 }).Status);
    }

    [Fact]
    public void ConnectionDescriptorBuildersFillOneDescriptor()
    {
        var usb = ConnectionDescriptor.Build.USB("00042-007").Text();
        Assert.Equal(ComsInterface.USB, usb.Interface);
        Assert.Equal("USB Text 00042-007", usb.ToString());
        Assert.Equal("USB Modbus#7", ConnectionDescriptor.Build.USB(ComsProtocol.Modbus, 7).ToString());
        Assert.Equal("USB Auto", ConnectionDescriptor.Build.USB(ComsProtocol.AutoDetect).ToString());
        var net = ConnectionDescriptor.Build.Ethernet(IPAddress.Loopback).Modbus(5);
        Assert.Equal((byte)5, net.SlaveAddress);
        Assert.Equal("NET 127.0.0.1: Modbus#5", net.ToString());
        Assert.Equal(ComsProtocol.AutoDetect, ConnectionDescriptor.Build.Ethernet(IPAddress.Loopback).AutoProtocol().Protocol);
        Assert.Equal("/dev/ttyUSB0 9600 ", ConnectionDescriptor.Build.Serial("/dev/ttyUSB0", 9600).ToString());
        // The copy is independent for SlaveAddress, but it shares the same IpAddress instance.
        var copy = new ConnectionDescriptor(net) { SlaveAddress = 6 };
        Assert.Equal((byte)5, net.SlaveAddress);
        Assert.Same(net.IpAddress, copy.IpAddress);
    }

    [Fact]
    public void DescriptionConverterShowsDescriptionsOrNames()
    {
        var converter = new MyDescriptionConverter(typeof(BaudRateSMD4));
        Assert.Equal("9600", converter.ConvertTo(BaudRateSMD4.B9600, typeof(string)));
        Assert.Equal("Emergency stop", converter.ConvertTo(DeviceErrorFlag.EmergencyStop, typeof(string)));
        Assert.Equal("None", converter.ConvertTo(DeviceErrorFlag.None, typeof(string)));
        Assert.Equal("SDRAM", converter.ConvertTo(DeviceErrorFlag.SDRAM, typeof(string)));
        // A combination of flags has no single description, so the converter returns an empty
        // string, as it does for null.
        Assert.Equal("", converter.ConvertTo(DeviceErrorFlag.SDRAM | DeviceErrorFlag.EmergencyStop, typeof(string)));
        Assert.Equal("", converter.ConvertTo(null, typeof(string)));
    }
}
