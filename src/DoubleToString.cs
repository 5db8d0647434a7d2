using System;
using System.Globalization;

namespace Assets._Scripts
{
    public static class DoubleToString
    {
        private static readonly string[] Suffixes = { string.Empty, "K", "M", "B", "T" };

        /// <summary>
        /// Shows a number as the labels do: at most two decimals, and from 1,000 up a mantissa with a
        /// suffix for its power of 1,000: K, M, B, T, then aa, ab, ... (1500 gives "1.5K").
        /// </summary>
        public static string NumberCheck(double number)
        {
            var power = 0;
            while (Math.Abs(number) >= 1000)
            {
                number /= 1000;
                power++;
            }
            var suffix = power < Suffixes.Length
                ? Suffixes[power]
                : string.Empty + (char) ('a' + (power - Suffixes.Length) / 26) + (char) ('a' + (power - Suffixes.Length) % 26);
            return number.ToString("0.##", CultureInfo.InvariantCulture) + suffix;
        }
    }
}
