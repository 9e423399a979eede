using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// A <see cref="ProfileItem"/> represents either or user entered value, and it's counterpart as returned by the Trinamic controller
    /// </summary>
    public class ProfileItem
    {
        /// <summary>
        /// User value
        /// </summary>
        public double User;

        /// <summary>
        /// Real output value from modules output
        /// </summary>
        public double Real;

        public ProfileItem()
        {

        }

        /// <summary>
        /// Expects the user value at index 0 and the real value at index 1, parsed in invariant
        /// culture.
        /// </summary>
        internal ProfileItem(String[] args)
        {
            User = Double.Parse(args[0], CultureInfo.InvariantCulture);
            Real = Double.Parse(args[1], CultureInfo.InvariantCulture);
        }

        internal ProfileItem(Double user, Double real)
        {
            User = user;
            Real = real;
        }

        internal ProfileItem(float[] values)
        {
            User = values[0];
            Real = values[1];
        }

        /// <summary>
        /// If either value are different then the items are different
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null or any other type compares unequal.
            if (obj is ProfileItem == false)
                return false;

            var op = (ProfileItem)obj;
            if (User == op.User && Real == op.Real)
                return true;
            return false;
        }

        public static bool operator ==(ProfileItem a, ProfileItem b)
        {
            // Two nulls are equal; a null and an item are not.
            return a is null ? b is null : a.Equals(b);
        }

        public static bool operator !=(ProfileItem a, ProfileItem b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Hashes both fields, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(User, Real);
        }
    }
}
