/*
 * Builds an ITabularMeasurementsView content view for Xamarin.Forms whose layout is declared in
 * XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class TabularMeasurementsView : RootContentView, ITabularMeasurementsView
    {
        public TabularMeasurementsView()
        {
            // Creates the controls declared in the XAML, which must happen before the view is
            // shown.
            InitializeComponent();
        }
    }
}
