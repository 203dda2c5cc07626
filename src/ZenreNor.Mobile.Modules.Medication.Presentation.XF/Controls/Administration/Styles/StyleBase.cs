/*
 * Common view settings that LabelStyle builds on. By default a view is placed at the start on both
 * axes, with a margin of one unit left and right. It has full opacity, no line wrapping and a null
 * background colour.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles
{
    public class StyleBase
    {
        public Color? BackgroundColor { get; set; }

        public LayoutOptions HorizontalOptions { get; set; }

        public LayoutOptions VerticalOptions { get; set; }

        public Thickness Margin { get; set; }

        public double Opacity { get; set; }

        public LineBreakMode LineBreakMode { get; set; }

        public StyleBase()
        {
            HorizontalOptions = LayoutOptions.Start;
            VerticalOptions = LayoutOptions.Start;
            Margin = new Thickness(1, 0, 1, 0);
            Opacity = 1.0;
            LineBreakMode = LineBreakMode.NoWrap;
        }
    }
}
