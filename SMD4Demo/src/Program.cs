/*
 * Connects to an SMD4 device, prints its connection and identity details, then sets motion
 * parameters and runs a demo. The demo does a relative move forward and back, then ten moves to
 * random absolute positions at random speeds. ActualPosition is set to 0 first so the return trip
 * can be checked against 0.
 */
using System;
using Valberio.Equipment.SMD4Api;

internal class Program
{
    private static void Main(string[] args)
    {
        SMD4 smd4 = new SMD4();
        smd4.Connect();
        Console.WriteLine($"Connection:            {smd4.ConDescriptor}");
        Console.WriteLine("Firmware version:      " + smd4.FirmwareVersion);
        Console.WriteLine($"Product serial number: {smd4.ProductSerialNumber}");
        Console.WriteLine($"Board serial number:   {smd4.BoardSerialNumber}");
        Console.WriteLine($"DHCP:                  {smd4.DHCP}");
        Console.WriteLine($"IP Address:            {smd4.IP}");
        Console.WriteLine();
        smd4.Mode = Mode.Normal;
        smd4.Clear();
        smd4.StepFrequency = 1000.0;
        smd4.Acceleration = 5000.0;
        smd4.Deceleration = 5000.0;
        smd4.AccelerationCurrent = 1.0;
        smd4.RunCurrent = 1.0;
        smd4.HoldCurrent = 0.0;
        smd4.ActualPosition = 0.0;
        int steps = 1000;
        Console.WriteLine($"Move {steps} steps");
        smd4.MoveRelative(steps, waitUntilMoveFinished: false);
        // The move above was started without waiting, so this call blocks before the reverse move
        // is issued.
        smd4.WaitUntilAtTargetPosition(5000);
        steps = -steps;
        Console.WriteLine($"Move {steps} steps");
        smd4.MoveRelative(steps, waitUntilMoveFinished: false);
        smd4.WaitUntilAtTargetPosition();
        // This is an exact double comparison, so the message prints only when the position reads
        // exactly 0.
        if (smd4.ActualPosition == 0.0)
        {
            Console.WriteLine("Back at position 0");
        }
        int moves = 10;
        Random random = new Random();
        Console.WriteLine();
        // moves still holds 10 here for the message, and the loop below then reuses it as its
        // counter from 0.
        Console.WriteLine($"Moving to {moves} random absolute positions...");
        for (moves = 0; moves < 10; moves++)
        {
            // Next excludes its upper bound, so speed ranges 1000 to 4999 and position ranges -500
            // to 499.
            int speed = random.Next(1000, 5000);
            int position = random.Next(-500, 500);
            Console.WriteLine($"Move {moves}, to position {position} at speed {speed} steps per second");
            // StepFrequency is set before each MoveAbsolute, so each move uses its own random
            // speed.
            smd4.StepFrequency = speed;
            smd4.MoveAbsolute(position);
        }
        Console.WriteLine("Finished");
        Console.WriteLine("Any key to exit");
        Console.ReadKey();
    }
}
