/*
 * Layout settings for an icon view. By default it is a 12 by 12 box placed at the start
 * horizontally and centred vertically, with no margin and full opacity.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles
{
    public class IconStyle
    {
        public LayoutOptions HorizontalOptions { get; set; }

        public LayoutOptions VerticalOptions { get; set; }

        public Thickness Margin { get; set; }

        public double Opacity { get; set; }

        public double HeightRequest { get; set; }
        
        public double WidthRequest { get; set; }

        public IconStyle()
        {
            HorizontalOptions = LayoutOptions.Start;
            VerticalOptions = LayoutOptions.Center;
            Margin = new Thickness(0);
            Opacity = 1.0;
            HeightRequest = 12;
            WidthRequest = 12;
        }
    }
}
