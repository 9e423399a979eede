/*
 * Returns a copy of a string with every whitespace character removed; calling it on null throws.
 */
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    internal static class Extensions
    {
        internal static string RemoveWhitespace(this string input)
        {
            return new string(input.ToCharArray()
                .Where(c => !char.IsWhiteSpace(c))
                .ToArray());
        }
    }
}
