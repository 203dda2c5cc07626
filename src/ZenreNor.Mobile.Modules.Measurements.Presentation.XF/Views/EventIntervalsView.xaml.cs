/*
 * Builds an IEventIntervalsView for Xamarin.Forms on the RootCollectionView base, with its layout
 * read from XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class EventIntervalsView : RootCollectionView, IEventIntervalsView
    {
        public EventIntervalsView()
        {
            // Creates the controls declared in the XAML; without it the view stays empty.
            InitializeComponent();
        }
    }
}
