/*
 * Decodes a device's status and error words, given as hex strings or integers, into flag enums.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    public class DeviceFlags
    {
        public DeviceErrorFlag Error { get; private set; }
        public DeviceStatusFlag Status { get; private set; }


        /// <summary>
        /// Needs at least two entries: [0] status and [1] error, both hexadecimal, so "1A" becomes
        /// 26. Extra entries are ignored, and non-hex text throws FormatException.
        /// </summary>
        public DeviceFlags(String[] args)
        {
            if(args.Length<2)
            {
                throw new ArgumentException();
            }

            this.Status = (DeviceStatusFlag)Convert.ToInt32(args[0], 16);
            this.Error = (DeviceErrorFlag)Convert.ToInt32(args[1], 16);

            this.Validate();
        }
        /// <summary>
        /// Same layout as the string form, but each value is cast directly without parsing.
        /// </summary>
        public DeviceFlags(int[] args)
        {
            if (args.Length < 2)
            {
                throw new ArgumentException();
            }

            this.Status = (DeviceStatusFlag)args[0];
            this.Error = (DeviceErrorFlag)args[1];

            this.Validate();
        }

        void Validate()
        {

        }
    }
}
