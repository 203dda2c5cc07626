/*
 * Builds an IEventsOverviewView content view for Xamarin.Forms whose layout comes entirely from
 * XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class EventsOverviewView : RootContentView, IEventsOverviewView
    {
        public EventsOverviewView()
        {
            // Must run before the view is shown, because the XAML controls exist only after it.
            InitializeComponent();
        }
    }
}
