using System;
using Valberio.Equipment.SMD4Api;

internal class Program
{
    private static void Main(string[] args)
    {
        SMD4 sMD = new SMD4();
        sMD.Connect();
        Console.WriteLine($"Connection:            {sMD.ConDescriptor}");
        Console.WriteLine("Firmware version:      " + sMD.FirmwareVersion);
        Console.WriteLine($"Product serial number: {sMD.ProductSerialNumber}");
        Console.WriteLine($"Board serial number:   {sMD.BoardSerialNumber}");
        Console.WriteLine($"DHCP:                  {sMD.DHCP}");
        Console.WriteLine($"IP Address:            {sMD.IP}");
        Console.WriteLine();
        sMD.Mode = Mode.Normal;
        sMD.Clear();
        sMD.StepFrequency = 1000.0;
        sMD.Acceleration = 5000.0;
        sMD.Deceleration = 5000.0;
        sMD.AccelerationCurrent = 1.0;
        sMD.RunCurrent = 1.0;
        sMD.HoldCurrent = 0.0;
        // Sets the current spot as position 0, so the later check and the absolute moves are
        // relative to it.
        sMD.ActualPosition = 0.0;
        int num = 1000;
        Console.WriteLine($"Move {num} steps");
        sMD.MoveRelative(num, waitUntilMoveFinished: false);
        sMD.WaitUntilAtTargetPosition(5000);
        num = -num;
        Console.WriteLine($"Move {num} steps");
        sMD.MoveRelative(num, waitUntilMoveFinished: false);
        sMD.WaitUntilAtTargetPosition();
        // Nothing is printed if the position is not exactly zero.
        if (sMD.ActualPosition == 0.0)
        {
            Console.WriteLine("Back at position 0");
        }
        int num2 = 10;
        Random random = new Random();
        Console.WriteLine();
        // num2 still holds 10 here for the message, and the loop below then reuses it as its
        // counter from 0.
        Console.WriteLine($"Moving to {num2} random absolute positions...");
        for (num2 = 0; num2 < 10; num2++)
        {
            // Random.Next excludes its upper bound, so speeds fall between 1000 and 4999 steps per
            // second.
            int num3 = random.Next(1000, 5000);
            // Positions fall between -500 and 499, measured from the origin zeroed before the
            // first move.
            int position = random.Next(-500, 500);
            Console.WriteLine($"Move {num2}, to position {position} at speed {num3} steps per second");
            sMD.StepFrequency = num3;
            sMD.MoveAbsolute(position);
        }
        Console.WriteLine("Finished");
        Console.WriteLine("Any key to exit");
        Console.ReadKey();
    }
}
