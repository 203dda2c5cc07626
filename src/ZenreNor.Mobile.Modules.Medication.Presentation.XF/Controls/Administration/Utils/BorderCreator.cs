/*
 * Builds or restyles Xamarin.Forms Frame controls from a BorderStyle. FromStyle makes an empty
 * Frame and passes it to UpdateStyle, which overwrites the frame's settings, including its
 * Content, with the style's values.
 */
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Utils
{
    public static class BorderCreator
    {
        public static Frame FromStyle(BorderStyle style)
        {
            Frame border = new Frame();
            UpdateStyle(border, style);

            return border;
        }

        /// <summary>
        /// Changes the given frame in place and returns the same instance, so calls can be chained.
        /// Every call replaces the frame's child with style.Content, so a null Content clears the
        /// frame.
        /// </summary>
        public static Frame UpdateStyle(Frame border, BorderStyle style)
        {
            border.Padding = style.Padding;
            border.HasShadow = style.HasShadow;
            border.BackgroundColor = style.BackgroundColor;
            border.BorderColor = style.BorderColor;
            border.Content = style.Content;
            border.Margin = style.Margin;
            border.MinimumWidthRequest = style.MinWidth;
            border.HorizontalOptions = style.HorizontalOptions;
            border.CornerRadius = style.CornerRadius;
            border.IsClippedToBounds = style.IsClippedToBounds;

            return border;
        }
    }
}
