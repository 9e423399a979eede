using System;
using System.Text.RegularExpressions;

namespace Valberio.Equipment.SMD4Api
{
    ///<summary>
    /// Manufacturing number (also called product serial number). A 5-digit batch number combined with a 3-digit sequential number 
    ///</summary>
    public class ProductSerialNumber
    {
        /// <summary>
        /// Never assigned, so both defaults are 0 and a default serial prints "00000-000".
        /// </summary>
        private static readonly int DefaultBatch;
        private static readonly int DefaultNumber;
        
        /// <summary>
        /// The first part of the serial number
        /// </summary>
        public Int32 Batch { get; private set; }

        /// <summary>
        /// The second part of the serial number
        /// </summary>
        public Int32 Number { get; private set; }

        /// <summary>
        /// Exactly five digits, a dash and three digits, e.g. "01234-567".
        /// </summary>
        private Regex r = new Regex("^(\\d{5})-(\\d{3})$");

        public ProductSerialNumber()
        {
            Batch = DefaultBatch;
            Number = DefaultNumber;
        }

        /// <summary>
        /// The batch is set before validation, but an out-of-range batch still throws from the
        /// constructor.
        /// </summary>
        public ProductSerialNumber(Int32 batch)
        {
            this.Batch = batch;
            ValidateBatch(batch);
            Number = DefaultNumber;
        }

        /// <summary>
        /// Prepared batch number with leading zeroes (such as "00000")
        /// </summary>
        public String BatchPartAsString()
        {
            // Pads to five digits: batch 42 gives "00042".
            return String.Format("{0:D5}", Batch);
        }

        public Boolean IsDefault()
        {
            // True only when the batch and number both match the defaults.
            return Batch == DefaultBatch && Number == DefaultNumber;
        }

        /// <summary>
        /// Parse a serial number from a string. It must be formatted '#####-###'.
        /// </summary>
        public ProductSerialNumber(string s)
        {
            // The regex already bounds the ranges, so the checks after parsing cannot fail.
            var match = r.Match(s);
            if (match.Success)
            {
                Batch = Convert.ToInt32(match.Groups[1].Value);
                Number = Convert.ToInt32(match.Groups[2].Value);
                ValidateBatch(Batch);
                ValidateNumber(Number);
            }
            else
            {
                // Any string not fitting the pattern throws, e.g. "1234-567" with four batch
                // digits.
                throw new System.ArgumentException(string.Format("Serial number '{0}' should fit regular expression pattern '{1}'", s, r));
            }
        }

        private void ValidateBatch(int batch)
        {
            // Inclusive range 0..99999, which is five digits.
            if (batch < 0 || batch > 99999)
                throw new ArgumentOutOfRangeException("Batch should be between 0 and 99999");
        }

        private void ValidateNumber(int number)
        {
            // Inclusive range 0..999, which is three digits.
            if (number < 0 || number > 999)
                throw new ArgumentOutOfRangeException("Number should be between 0 and 999");
        }

        public ProductSerialNumber(Int32 batch, Int32 number)
        {
            // Validates before assigning, so a failed call sets nothing.
            ValidateBatch(batch);
            ValidateNumber(number);
            this.Batch = batch;
            this.Number = number;
        }

        public override string ToString()
        {
            // Zero-padded, e.g. batch 42 and number 7 give "00042-007", which parses back.
            return String.Format("{0:D5}-{1:D3}", Batch, Number);
        }
    }
}
