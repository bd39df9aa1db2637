using System;
using System.Windows.Media;
using FlipClockLib;

namespace Example
{
    /// <summary>
    /// Shows a time on a Clock, as a phone page hosting it would, and prints what its digits show.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            var clock = new Clock
            {
                TimeSpan = args.Length > 0 ? TimeSpan.Parse(args[0]) : DateTime.Now.TimeOfDay,
                PrimaryColor = Color.FromArgb(255, 27, 161, 226)
            };

            string[] digits =
                { "numHourTwo", "numHourOne", "numMinuteTwo", "numMinuteOne", "numSecondTwo", "numSecondOne" };
            string shown = "";
            for (int i = 0; i < digits.Length; i++)
            {
                shown += (i == 2 || i == 4 ? ":" : "") + ((FlippingNumber)clock.FindName(digits[i])).Value;
            }
            Console.WriteLine(shown);
            Console.WriteLine(clock.PrimaryColor);
        }
    }
}
