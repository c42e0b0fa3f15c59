using System;
using IcsBaseClass;

// What a caller that drives an ICS3 servo does, less the serial port: it builds the frames and
// loads the replies; sending and receiving them is left to the caller.
class Program
{
    static string Hex(byte[] frame)
    {
        return BitConverter.ToString(frame).Replace("-", " ");
    }

    static void Main()
    {
        KRS2552 servo = new KRS2552();
        servo.ID = 1;
        Console.WriteLine("position 7500: " + Hex(servo.SetPosition(servo.ID, 7500)));
        Console.WriteLine("EEPROM read:   " + Hex(servo.GetEeprom(servo.ID)));

        // A reply as the port would hand it back: a 2-byte header, then 58 nibbles.
        byte[] reply = new byte[2 + 58];
        reply[0] = 0x21;
        for (int i = 2; i < reply.Length; i++)
            reply[i] = (byte)(i % 16);
        servo.dCopyWtoP(reply, 3, 60);
        Console.WriteLine("stretch gain:  " + servo.ics3StretchGain + " -> 60");
        servo.ics3StretchGain = 60;
        Console.WriteLine("EEPROM write:  " + Hex(servo.SetEeprom(servo.ID, servo.dCopyPtoW(58))));
    }
}
