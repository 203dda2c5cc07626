/*
 * Creates Xamarin.Forms labels from a LabelStyle. FromText builds a label with the style's layout
 * and font settings, then sets its text.
 */
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Utils
{
    public class LabelCreator
    {
        public static Label FromText(string text, LabelStyle style)
        {
            var label = CreateLabel(style);
            label.Text = text;

            return label;
        }

        private static Label CreateLabel(LabelStyle style)
        {
            var label = new Label
            {
                HorizontalOptions = style.HorizontalOptions,
                VerticalOptions = style.VerticalOptions,
                Margin = style.Margin,
                Opacity = style.Opacity,
                LineBreakMode = style.LineBreakMode,
                FontAttributes = style.FontAttributes
            };

            // FontSize, ForegroundColor and BackgroundColor are nullable, and each is applied only
            // when it has a value. An unset one leaves the Label's own default in place.
            if (style.FontSize.HasValue)
            {
                label.FontSize = (double)style.FontSize;
            }

            if (style.ForegroundColor.HasValue)
            {
                label.TextColor = (Color)style.ForegroundColor;
            }

            if (style.BackgroundColor.HasValue)
            {
                label.BackgroundColor = (Color)style.BackgroundColor;
            }

            return label;
        }
    }
}
