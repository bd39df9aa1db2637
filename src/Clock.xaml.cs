/*
 * Shows a TimeSpan as six digit controls for hours, minutes and seconds, each split into a tens
 * and a ones digit. Setting TimeSpan pushes each digit to its control. The colour is copied to all
 * six. The constructor gives seconds three times and hours half the flip speed of minutes.
 */
using System;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Windows;
using System.Windows.Media;

namespace FlipClockLib
{
    public partial class Clock : PhoneApplicationPage
    {
        public Clock()
        {
            InitializeComponent();

            // Faster-changing digits animate faster, so a seconds flip finishes before the next
            // tick.
            numSecondOne.SpeedRatio = 3;
            numSecondTwo.SpeedRatio = 3;
            numMinuteOne.SpeedRatio = 1;
            numMinuteTwo.SpeedRatio = 1;
            numHourOne.SpeedRatio = .5;
            numHourTwo.SpeedRatio = .5;
        }

        public Color PrimaryColor
        {
            // Reads one digit only, relying on the setter having given all six the same colour.
            get { return numHourTwo.PrimaryColor; }
            set { 
                numSecondOne.PrimaryColor = value;
                numSecondTwo.PrimaryColor = value;
                numMinuteOne.PrimaryColor = value;
                numMinuteTwo.PrimaryColor = value;
                numHourOne.PrimaryColor = value;
                numHourTwo.PrimaryColor = value;
            }
        }

        TimeSpan _timeSpan;
        public TimeSpan TimeSpan
        {
            get
            {
                return _timeSpan;

            }
            set
            {
                _timeSpan = value;
                // Only Hours, Minutes and Seconds are shown, so whole days drop out: 1 day 2 h 3
                // min displays as 02:03:00.
                numSecondOne.Value = OnesDigit(_timeSpan.Seconds);
                numSecondTwo.Value = TensDigit(_timeSpan.Seconds);
                numMinuteOne.Value = OnesDigit(_timeSpan.Minutes);
                numMinuteTwo.Value = TensDigit(_timeSpan.Minutes);
                numHourOne.Value = OnesDigit(_timeSpan.Hours);
                numHourTwo.Value = TensDigit(_timeSpan.Hours);
            }
        }

        /// <summary>
        /// "{0:00}" pads to two characters, so 7 becomes "07" and gives ones digit 7; 42 gives 2.
        /// Components stay within 0–59, so two characters suffice.
        /// </summary>
        int OnesDigit(int num)
        {
            return int.Parse(string.Format("{0:00}", num).Substring(1,1));
        }

        int TensDigit(int num)
        {
            // Same padding: 7 → "07" gives tens digit 0, and 42 gives 4.
            return int.Parse(string.Format("{0:00}", num).Substring(0, 1));
        }
    }
}
