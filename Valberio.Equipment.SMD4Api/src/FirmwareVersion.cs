/*
 * Parses and formats firmware version strings of the form YYDDD.B: a two-digit year after 2000, a
 * day of year and a build number. Parsing turns year and day into a calendar date and rejects days
 * past the end of the year. ToString rebuilds the same text from Date and BuildNumber.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Valberio.Equipment.SMD4Api
{
    public class FirmwareVersion
    {
        /// <summary>
        /// The separator matches any single character and the pattern is unanchored, so "v21045-7x"
        /// still matches, as year 21, day 045 and build 7.
        /// </summary>
        const string exp = @"(\d{2})(\d{3})(?:.)(\d+)";

        public DateTime Date { get; private set; }
        public int BuildNumber { get; private set; }

        public FirmwareVersion () 
        {
            // Zero ticks, that is 1 January 0001, with build 0.
            this.Date = new DateTime(0);
            this.BuildNumber = 0;
        }

        public FirmwareVersion (String s)
        {
            var r = new Regex(exp);
            var m = r.Match(s);
            if (m.Success)
            {
                // Example "21045.7": year 2021, day 45 and build 7 give 14 February 2021.
                int year = Convert.ToInt32(m.Groups[1].Value) + 2000;
                int day = Convert.ToInt32(m.Groups[2].Value);
                this.BuildNumber = Convert.ToInt32(m.Groups[3].Value);

                // Day 366 is accepted only in leap years, and day 000 lands on 31 December of the
                // prior year.
                if (day > (DateTime.IsLeapYear(year) ? 366 : 365))
                {
                    throw new ArgumentException("Day of year value past the end of the year");
                }
                // Adds day-1 so that day 1 stays on 1 January.
                this.Date = new DateTime(year, 1, 1).AddDays(day-1);
            }
            else
            {
                throw new ArgumentException(@"Firmware version does not match regex '(\d{2})(\d{3})(?:.)(\d+)'");
            }
        }

        public override string ToString()
        {
            // Reverses the parse; the year is zero padded, so 2005 shows as "05".
            return (this.Date.Year-2000).ToString("D2") + this.Date.DayOfYear.ToString("D3") + "." + this.BuildNumber.ToString();
        }
    }
}
