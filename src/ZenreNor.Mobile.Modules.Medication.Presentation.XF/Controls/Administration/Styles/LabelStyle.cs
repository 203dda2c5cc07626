/*
 * Adds text colour, font attributes and font size to StyleBase; colour and size are nullable, so a
 * style may leave them unset.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles
{
    public class LabelStyle : StyleBase
    {
        public Color? ForegroundColor { get; set; }

        public FontAttributes FontAttributes { get; set; }

        public double? FontSize { get; set; }
    }
}
