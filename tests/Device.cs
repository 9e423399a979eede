using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Valberio.Equipment.SMD4Api;
using Xunit;

/// <summary>
/// Starts the SMD4 device stand-in once for the tests of the "device" collection and stops it
/// with SIGTERM, so that it removes its registry key and links.
/// </summary>
public sealed class Device : IDisposable
{
    readonly Process process;
    public string Usb { get; }
    public string Com { get; }
    public static string Folder => AppDomain.CurrentDomain.BaseDirectory;

    public Device()
    {
        process = Process.Start(new ProcessStartInfo("mono", "SMD4Device.exe") { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Folder });
        string line = process.StandardOutput.ReadLine();
        Match m = Regex.Match(line ?? "", @"USB (\S+), COM (\S+),");
        Assert.True(m.Success, "the device stand-in did not start: " + line);
        Usb = m.Groups[1].Value;
        Com = m.Groups[2].Value;
    }

    /// <summary>
    /// A drive connected over USB in the text protocol.
    /// </summary>
    public SMD4 Connect()
    {
        var smd4 = new SMD4();
        Assert.True(smd4.Connect());
        return smd4;
    }

    public void Dispose()
    {
        Process.Start("kill", process.Id.ToString()).WaitForExit();
        process.WaitForExit(5000);
    }
}

[CollectionDefinition("device")]
public class DeviceCollection : ICollectionFixture<Device> { }
