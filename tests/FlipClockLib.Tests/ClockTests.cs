/*
 * These tests build a Clock and its half types from their XAML, then read what they show through
 * FindName. Each Clock digit is a FlippingNumber with four halves, and each half holds a TextBlock
 * and two gradient stops. The tests check digit values, half text and colours, and which digits
 * flip. Flips are counted through the FlipDown storyboard's Completed event, which the runtime
 * raises as soon as Begin is called.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Xunit;

namespace FlipClockLib.Tests
{
    /// <summary>
    /// Reads the pages as their XAML builds them, through FindName.
    /// </summary>
    public class ClockTests
    {
        static readonly string[] Digits =
            { "numHourTwo", "numHourOne", "numMinuteTwo", "numMinuteOne", "numSecondTwo", "numSecondOne" };
        static readonly string[] Halves = { "numTopBack", "numBottomBack", "numTopFlip", "numBottomFlip" };
        static readonly Color Blue = Color.FromArgb(255, 27, 161, 226);

        static FlippingNumber Digit(Clock clock, string name)
        {
            return (FlippingNumber)clock.FindName(name);
        }

        /// <summary>
        /// Each half has its own name scope, so txtNumber and both stops are looked up on the half
        /// itself.
        /// </summary>
        static void AssertHalf(FrameworkElement half, string text, Color color)
        {
            Assert.Equal(text, ((TextBlock)half.FindName("txtNumber")).Text);
            Assert.Equal(color, ((GradientStop)half.FindName("gradientStop1")).Color);
            Assert.Equal(color, ((GradientStop)half.FindName("gradientStop2")).Color);
        }

        [Fact]
        public void ClockShowsTensAndOnesOfEachFieldOnEveryHalf()
        {
            var clock = new Clock { TimeSpan = new TimeSpan(9, 5, 47) };

            // 9:05:47 splits into tens and ones per field: 09, 05, 47. Without a PrimaryColor,
            // every half keeps the default Color.
            string[] shown = { "0", "9", "0", "5", "4", "7" };
            for (int i = 0; i < Digits.Length; i++)
            {
                Assert.Equal(int.Parse(shown[i]), Digit(clock, Digits[i]).Value);
                foreach (string half in Halves)
                {
                    AssertHalf((FrameworkElement)Digit(clock, Digits[i]).FindName(half), shown[i], default);
                }
            }
        }

        [Fact]
        public void PrimaryColorFillsEveryHalfOfEveryDigitSolid()
        {
            var clock = new Clock { TimeSpan = new TimeSpan(12, 34, 56), PrimaryColor = Blue };

            Assert.Equal(Blue, clock.PrimaryColor);
            for (int i = 0; i < Digits.Length; i++)
            {
                foreach (string half in Halves)
                {
                    // 12:34:56 makes the six digits 1 to 6 in order, so the expected text is i +
                    // 1.
                    AssertHalf((FrameworkElement)Digit(clock, Digits[i]).FindName(half), (i + 1).ToString(), Blue);
                }
            }
        }

        [Fact]
        public void OnlyChangedDigitsFlipAtTheClocksSpeeds()
        {
            var clock = new Clock { TimeSpan = new TimeSpan(9, 5, 47) };
            Storyboard[] flipDowns = Digits.Select(n => (Storyboard)Digit(clock, n).FindName("FlipDown")).ToArray();
            int[] flips = new int[Digits.Length];
            for (int i = 0; i < Digits.Length; i++)
            {
                // The for loop's i is shared by every lambda, so each handler captures its own
                // copy of the index.
                int digit = i;
                flipDowns[i].Completed += (sender, e) => flips[digit]++;
            }

            // Only the last digit changes, 7 to 8, so one flip is counted. Setting the same time
            // again flips nothing.
            clock.TimeSpan = new TimeSpan(9, 5, 48);
            clock.TimeSpan = new TimeSpan(9, 5, 48);

            Assert.Equal(new[] { 0, 0, 0, 0, 0, 1 }, flips);
            // Hour digits are expected to flip at half speed, minute digits at normal speed, and
            // second digits at three times speed.
            Assert.Equal(new[] { .5, .5, 1, 1, 3, 3 }, flipDowns.Select(s => s.SpeedRatio));
        }

        [Fact]
        public void HalvesHoldOneDigitAsTextInOneColour()
        {
            var top = new TopNumberBack { Value = 7, PrimaryColor = Blue };
            var bottom = new BottomNumberBack { Value = 3, PrimaryColor = Blue };

            AssertHalf(top, "7", Blue);
            AssertHalf(bottom, "3", Blue);
            Assert.Equal(7, top.Value);
            Assert.Equal(3, bottom.Value);
        }
    }
}
