/*
 * Checks how SMD4 finds and opens the drive served by the device program of the shared "device"
 * fixture, over the USB and COM pseudo-terminals and over TCP, and runs the demo program against
 * it. Tests that connect disconnect again, so the single drive's links are free for the next test.
 * Device.Usb and Device.Com are the link paths the device program printed when it started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Valberio.Equipment.SMD4Api;
using Xunit;

[Collection("device")]
public class ConnectionTests
{
    readonly Device device;
    public ConnectionTests(Device device) => this.device = device;

    [Fact]
    public void UsbFindsTheDriveAndRefusesAnotherSerialNumber()
    {
        // A connect with no descriptor is expected to find the USB port the device program
        // recorded in the registry, and to use text, the protocol the drive's serial ports start
        // in.
        var smd4 = device.Connect();
        Assert.Equal(device.Usb, smd4.PortName);
        Assert.Equal(ComsProtocol.Text, smd4.ConDescriptor.Protocol);
        smd4.Disconnect();
        Assert.False(smd4.PortIsOpen);
        // 00042-007 is the drive's own serial number, so this connect must succeed, while
        // 00042-008 below must be refused.
        Assert.True(smd4.Connect(ConnectionDescriptor.Build.USB("00042-007").AutoProtocol()));
        smd4.Disconnect();
        Assert.True(smd4.Connect(ConnectionDescriptor.Build.USB().Text()));
        smd4.Disconnect();
        Assert.False(smd4.Connect(ConnectionDescriptor.Build.USB("00042-008").Text()));
    }

    [Fact]
    public void ComPortConnectsAtItsBaudWithOrWithoutAName()
    {
        var smd4 = new SMD4();
        Assert.True(smd4.Connect(ConnectionDescriptor.Build.Serial(device.Com, 57600)));
        Assert.Equal(device.Com, smd4.PortName);
        Assert.Equal(57600, smd4.PortBaud);
        Assert.True(smd4.PortIsOpen);
        Assert.Equal(new ProductSerialNumber("00042-007").ToString(), smd4.ProductSerialNumber.ToString());
        smd4.Disconnect();
        // With no port name, either of the device program's two serial links may be found, so the
        // assertion accepts both.
        Assert.True(smd4.Connect(ConnectionDescriptor.Build.Serial(null)));
        Assert.Contains(smd4.PortName, new[] { device.Usb, device.Com });
        smd4.Disconnect();
    }

    [Fact]
    public void EthernetTakesTheTextPortOrTheOneItMapsTo()
    {
        var smd4 = new SMD4();
        Assert.True(smd4.Connect(ConnectionDescriptor.Build.Ethernet(IPAddress.Loopback).Text()));
        Assert.Equal((ushort)11312, smd4.ConDescriptor.TcpPortNumber);
        Assert.True(smd4.SocketIsOpen);
        Assert.Equal(IPAddress.Loopback, smd4.IP);
        smd4.Disconnect();
        Assert.False(smd4.SocketIsOpen);
        // AutoDetect is expected to be resolved in the descriptor object itself, so auto.Protocol
        // reads Text after the connect.
        var auto = new ConnectionDescriptor { Interface = ComsInterface.Ethernet, IpAddress = IPAddress.Loopback, Protocol = ComsProtocol.AutoDetect, TcpPortNumber = 11312 };
        Assert.True(smd4.Connect(auto));
        Assert.Equal(ComsProtocol.Text, auto.Protocol);
        smd4.Disconnect();
        // On port 1234 nothing can be detected, and the connect is expected to raise
        // ArgumentException rather than return false.
        auto = new ConnectionDescriptor(auto) { Protocol = ComsProtocol.AutoDetect, TcpPortNumber = 1234 };
        Assert.Throws<ArgumentException>(() => smd4.Connect(auto));
    }

    [Fact]
    public void ProgramRunsItsSequenceOverUsb()
    {
        var start = new ProcessStartInfo("mono", "SMD4Demo.exe") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true, WorkingDirectory = Device.Folder };
        using (var program = Process.Start(start))
        {
            // One character answers the demo's closing key prompt, and closing stdin leaves it
            // nothing more to wait for, so ReadToEnd returns once the demo exits.
            program.StandardInput.Write("x");
            program.StandardInput.Close();
            string output = program.StandardOutput.ReadToEnd();
            Assert.True(program.WaitForExit(60000));
            Assert.Contains("Connection:            USB" + device.Usb + " Text", output);
            Assert.Contains("Firmware version:      21045.7", output);
            Assert.Contains("Product serial number: 00042-007", output);
            Assert.Contains("Back at position 0", output);
            Assert.Contains("Move 9, to position", output);
            Assert.EndsWith("Finished\nAny key to exit\n", output);
        }
    }
}
