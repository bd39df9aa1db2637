/*
 * Back face of a digit card's lower half. It holds its number as the text of txtNumber and its
 * colour on two gradient stops.
 */
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Windows;
using System.Windows.Media;

namespace FlipClockLib
{
    public partial class BottomNumberBack : PhoneApplicationPage
    {
        public BottomNumberBack()
        {
            InitializeComponent();
            SizeChanged += new SizeChangedEventHandler(BottomNumberBack_SizeChanged);
        }

        private void BottomNumberBack_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }

        /// <summary>
        /// Both stops get the same colour, so the gradient is one solid hue; the getter reads only
        /// the first stop.
        /// </summary>
        public Color PrimaryColor
        {
            get { return gradientStop1.Color; }
            set {
                gradientStop1.Color = value;
                gradientStop2.Color = value;
            }
        }

        public int Value
        {
            // Parses the displayed text back, so it throws if txtNumber holds non-numeric text.
            get { return int.Parse(txtNumber.Text); }
            set { txtNumber.Text = value.ToString(); }
        }
    }
}
