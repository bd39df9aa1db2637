/*
 * Top-half back face of a digit card: colour on two gradient stops, number kept as text.
 */
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Windows;
using System.Windows.Media;

namespace FlipClockLib
{
    public partial class TopNumberBack : PhoneApplicationPage
    {
        public TopNumberBack()
        {
            InitializeComponent();
        }

        public Color PrimaryColor
        {
            // Getter reads only gradientStop1, since the setter keeps both equal.
            get { return gradientStop1.Color; }
            set
            {
                gradientStop1.Color = value;
                gradientStop2.Color = value;
            }
        }

        public int Value
        {
            // Parses txtNumber.Text, so non-numeric text makes it throw.
            get { return int.Parse(txtNumber.Text); }
            set { txtNumber.Text = value.ToString(); }
        }
    }
}
