/*
 * Builds an IActionView content view for Xamarin.Forms from its XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class ActionView : RootContentView, IActionView
    {
        public ActionView()
        {
            // Without this call the controls declared in the XAML never appear.
            InitializeComponent();
        }
    }
}
