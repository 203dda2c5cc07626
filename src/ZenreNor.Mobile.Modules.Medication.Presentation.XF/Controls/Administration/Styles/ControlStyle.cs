/*
 * Opacity values from 0 to 1 for inactive tiles, inactive text and active content.
 */
namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles
{
    public class ControlStyle
    {
        public const double InactiveOpacity = 0.45;
        public const double InactiveTextOpacity = 0.65;
        public const double ActiveOpacity = 1.0;
    }
}
