/*
 * Turns the string fields of an encoder reading into typed objects. One status word in args[0] is
 * split three ways: the high byte gives the overall flags, bits 0 to 2 the incremental flags, and
 * bits 3 to 5 the absolute flags. Counts and displacements come from the later fields, and the raw
 * variant stops after the counts.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    public class EncoderData
    {

        public EncoderFlag Flags { get; private set; }

        public IncrementalReading Incremental { get; private set; }
        public AbsoluteReading Absolute { get; private set; }
        public Displacements Displacements { get; private set; }


        /// <summary>
        /// Expects at least eight fields: [0] status word, [1] AB count, [2] Z count, [3] absolute
        /// count, [4]/[5] absolute position and speed, [6]/[7] relative position and speed. Fewer
        /// throws IndexOutOfRangeException.
        /// </summary>
        public EncoderData(String[] args)
        {
            // Worked example: "1321" is 0x529, so >> 8 gives 5. The status word must be decimal
            // and fit in 0 to 65535, or Convert throws.
            this.Flags = (EncoderFlag)(Convert.ToUInt16(args[0]) >> 8);
            this.Incremental = new IncrementalReading(args);
            this.Absolute = new AbsoluteReading(args);
            this.Displacements = new Displacements(new DisplacementSet(args[4], args[5]), new DisplacementSet(args[6], args[7]));
        }
    }

    public class Displacements
    {
        public DisplacementSet Absolute { get; private set; }
        public DisplacementSet Relative { get; private set; }

        public Displacements(DisplacementSet abs, DisplacementSet rel)
        {
            this.Absolute = abs;
            this.Relative = rel;
        }
    }

    public class DisplacementSet
    {
        public double Position { get; private set; }
        public double Speed { get; private set; }

        public DisplacementSet(String pos, String speed)
        {
            // Invariant culture, so "1.5" parses the same whatever the machine's locale; the
            // integer fields elsewhere are parsed with the current culture.
            this.Position = Convert.ToDouble(pos, System.Globalization.CultureInfo.InvariantCulture);
            this.Speed = Convert.ToDouble(speed, System.Globalization.CultureInfo.InvariantCulture);
        }
        public DisplacementSet(double position, double speed)
        {
            this.Position = position;
            this.Speed = speed;
        }
    }

    public class IncrementalReading
    {
        public IncrementalReadingCounts Counts { get; private set; }
        public IncrementalEncoderFlag Flags { get; private set; }


        public IncrementalReading(String[] args)
        {
            // Low three bits only: 1321 & 0b111 = 1.
            this.Flags = (IncrementalEncoderFlag)(Convert.ToUInt16(args[0]) & 0b111);
            this.Counts = new IncrementalReadingCounts(Convert.ToInt32(args[1]), Convert.ToInt32(args[2]));
        }

        public IncrementalReading(IncrementalEncoderFlag f, IncrementalReadingCounts c)
        {
            this.Flags = f;
            this.Counts = c;
        }
    }

    public class IncrementalReadingCounts
    {
        public int AB { get; private set; }
        public int Z { get; private set; }

        public IncrementalReadingCounts (int ab, int z)
        {
            this.AB = ab;
            this.Z = z;
        }
    }

    public class AbsoluteReading
    {
        public long Count { get; private set; }
        public AbsoluteEncoderStatusBit Flags { get; private set; }

        public AbsoluteReading(String[] args)
        {
            // Bits 3 to 5: 1321 >> 3 = 165, and 165 & 0b111 = 5.
            this.Flags = (AbsoluteEncoderStatusBit)((Convert.ToUInt16(args[0]) >> 3) & 0b111);
            // Parsed as Int64, so counts beyond the Int32 range are kept.
            this.Count = Convert.ToInt64(args[3]);
        }

        /// <summary>
        /// The int count widens into the long property.
        /// </summary>
        public AbsoluteReading(AbsoluteEncoderStatusBit f, int c)
        {
            this.Flags = f;
            this.Count = c;
        }
    }

    public class EncoderDataRaw
    {
        public EncoderFlag Flags { get; private set; }

        public IncrementalReading Incremental { get; private set; }
        public AbsoluteReading Absolute { get; private set; }


        /// <summary>
        /// Reads only fields 0 to 3, so a four-field reply is enough here.
        /// </summary>
        public EncoderDataRaw(String[] args)
        {
            this.Flags = (EncoderFlag)(Convert.ToUInt16(args[0]) >> 8);
            this.Incremental = new IncrementalReading(args);
            this.Absolute = new AbsoluteReading(args);

        }
    }
}
