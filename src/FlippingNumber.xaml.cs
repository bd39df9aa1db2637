/*
 * Animates a digit change using four faces. Setting a new Value writes it to the bottom flip and
 * top back faces and starts FlipDown. When FlipDown completes, the bottom back and top flip faces
 * get the same value, so all four match until the next change. _val is shared between the setter
 * and the completion handler.
 */
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Windows;
using System.Windows.Media;

namespace FlipClockLib
{
    public partial class FlippingNumber : PhoneApplicationPage
    {
        /// <summary>
        /// Starts outside the digit range so the first assignment of any digit counts as a change
        /// and flips.
        /// </summary>
        int _val = -9999;

        public FlippingNumber()
        {
            InitializeComponent();
            FlipDown.Completed += new System.EventHandler(FlipDown_Completed);
        }

        /// <summary>
        /// The faces still showing the old digit during the flip catch up only after it ends.
        /// </summary>
        void FlipDown_Completed(object sender, System.EventArgs e)
        {
            numBottomBack.Value = _val;
            numTopFlip.Value = _val;
        }

        public int Value
        {
            get { return _val; }
            set
            {
                // Equal values are skipped, so re-setting the same time does not replay the flip.
                if (value != _val)
                {
                    _val = value;
                    numBottomFlip.Value = _val;
                    numTopBack.Value = _val;
                    FlipDown.Begin();
                }
            }
        }

        public Color PrimaryColor
        {
            get {
                return numBottomBack.PrimaryColor;
            }
            set {
                numBottomBack.PrimaryColor = value;
                numBottomFlip.PrimaryColor = value;
                numTopBack.PrimaryColor = value;
                numTopFlip.PrimaryColor = value;
            }
        }


        /// <summary>
        /// Scales FlipDown's playback speed; Clock uses 3, 1 and 0.5.
        /// </summary>
        public double SpeedRatio
        {
            get { return FlipDown.SpeedRatio; }
            set { FlipDown.SpeedRatio = value; }
        }
    }
}
