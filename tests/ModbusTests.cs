/*
 * Checks SMD4's Modbus side on the device program's drive: Modbus TCP on port 502, switching the
 * protocol of each interface, and Modbus RTU over the USB pseudo-terminal after the slave address
 * changes. The device program's RTU handler answers only frames whose first byte equals the
 * drive's slave address, which the last test relies on. Tests change settings in the shared drive,
 * so each test sets them back before it ends.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using Valberio.Equipment.SMD4Api;
using Xunit;

[Collection("device")]
public class ModbusTests
{
    readonly Device device;
    public ModbusTests(Device device) => this.device = device;

    [Fact]
    public void ModbusTcpWritesReadsAndMoves()
    {
        var smd4 = new SMD4();
        // An Ethernet Modbus descriptor for slave 1 is expected to pick port 502, where the device
        // program serves Modbus TCP.
        Assert.True(smd4.Connect(ConnectionDescriptor.Build.Ethernet(IPAddress.Loopback).Modbus(1)));
        Assert.Equal((ushort)502, smd4.ConDescriptor.TcpPortNumber);
        smd4.RunCurrent = 1.5;
        Assert.Equal(1.5, smd4.RunCurrent);
        smd4.StepFrequency = 2000;
        smd4.ActualPosition = 0;
        smd4.MoveRelative(200.0, 5000);
        Assert.True(smd4.MotorIsStationary);
        Assert.Equal(200, smd4.ActualPosition);
        Assert.Throws<ArgumentException>(() => smd4.Mode = (Mode)2);
        Assert.Equal(PhysicalAddress.Parse("02-00-00-00-00-01"), smd4.MAC);
        Assert.True(smd4.EthernetLinkUp);
        smd4.Disconnect();
        // AutoDetect on port 502 must resolve to Modbus, and the RunCurrent of 1.5 written earlier
        // must still read back over the new connection.
        var auto = new ConnectionDescriptor { Interface = ComsInterface.Ethernet, IpAddress = IPAddress.Loopback, Protocol = ComsProtocol.AutoDetect, TcpPortNumber = 502 };
        Assert.True(smd4.Connect(auto));
        Assert.Equal(ComsProtocol.Modbus, auto.Protocol);
        Assert.Equal(1.5, smd4.RunCurrent);
        smd4.Disconnect();
    }

    [Fact]
    public void SwitchingProtocolsReconnectsOnlyForTheCurrentInterface()
    {
        var smd4 = device.Connect();
        // Setting the COM protocol while connected over USB changes only the drive's COM setting,
        // and the USB connection stays Text. With no interface given, SetProtocol changes the
        // current connection, and ConDescriptor follows it.
        smd4.SetProtocol(ComsProtocol.Modbus, ComsInterface.COM);
        Assert.Equal(ComsProtocol.Modbus, smd4.GetProtocol(ComsInterface.COM));
        Assert.Equal(ComsProtocol.Text, smd4.ConDescriptor.Protocol);
        smd4.SetProtocol(ComsProtocol.Text, ComsInterface.COM);
        smd4.SetProtocol(ComsProtocol.Modbus);
        Assert.Equal(ComsProtocol.Modbus, smd4.ConDescriptor.Protocol);
        Assert.Equal(ComsProtocol.Modbus, smd4.GetProtocol());
        smd4.SetProtocol(ComsProtocol.Text);
        Assert.Equal(ComsProtocol.Text, smd4.ConDescriptor.Protocol);
        Assert.Equal(ComsProtocol.Text, smd4.GetProtocol(ComsInterface.USB));
        smd4.Disconnect();
        Assert.True(smd4.Connect(ConnectionDescriptor.Build.Serial(device.Com)));
        smd4.SetProtocol(ComsProtocol.Modbus);
        Assert.Equal(ComsProtocol.Modbus, smd4.GetProtocol());
        smd4.SetProtocol(ComsProtocol.Text);
        Assert.Equal(ComsProtocol.Text, smd4.GetProtocol(ComsInterface.COM));
        smd4.Disconnect();
    }

    [Fact]
    public void ModbusRtuFindsAGivenOrScannedSlaveAddress()
    {
        var usb = device.Connect();
        usb.SetProtocol(ComsProtocol.Modbus);
        var net = new SMD4();
        Assert.True(net.Connect(ConnectionDescriptor.Build.Ethernet(IPAddress.Loopback).Text()));
        net.SlaveAddress = 3;
        // The USB link follows the drive to its new address.
        usb.Coms.ModbusSlaveAddress = 3;
        Assert.Equal(ComsProtocol.Modbus, usb.GetProtocol());
        usb.Disconnect();
        Assert.False(new SMD4().Connect(ConnectionDescriptor.Build.USB().Modbus(2)));
        var scanned = new SMD4();
        Assert.True(scanned.Connect(ConnectionDescriptor.Build.USB(ComsProtocol.Modbus)));
        Assert.Equal((byte)3, scanned.ConDescriptor.SlaveAddress);
        Assert.Throws<IOException>(() => scanned.Coms.ModbusSlaveAddress = 4);
        net.SlaveAddress = 1;
        net.SetProtocol(ComsProtocol.Text, ComsInterface.USB);
        net.Disconnect();
    }
}
