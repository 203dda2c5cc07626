/*
 * Holds the layout and appearance settings for a bordered Frame as plain settable properties, with
 * no defaults or checks. BorderCreator reads them and copies them onto a new or existing Frame.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles
{
    public class BorderStyle
    {
        public View Content { get; set; }
        public Color BackgroundColor { get; set; }
        public Color BorderColor { get; set; }
        public Thickness BorderThickness { get; set; }
        public LayoutOptions HorizontalOptions { get; set; }
        public Thickness Margin { get; set; }
        public Thickness Padding { get; set; }
        public double MinWidth { get; set; }
        public bool IsClippedToBounds { get; set; }
        public bool HasShadow { get; set; }
        public float CornerRadius { get; set; }
    }
}
