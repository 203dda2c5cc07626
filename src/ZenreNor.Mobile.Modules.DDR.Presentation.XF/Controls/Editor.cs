/*
 * Re-measures the editor on every text change, so layout follows the edited text.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.Controls
{
    public class Editor : Core.XF.Presentation.Controls.Editor
    {
        public Editor():base()
        {
            TextChanged += (sender, e) => InvalidateMeasure();
        }
    }
}
