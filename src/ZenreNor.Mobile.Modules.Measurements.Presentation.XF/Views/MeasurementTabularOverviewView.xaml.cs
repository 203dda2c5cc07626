/*
 * Builds an IMeasurementTabularOverviewView for Xamarin.Forms on the RootCollectionView base, with
 * its layout read from XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class MeasurementTabularOverviewView : RootCollectionView, IMeasurementTabularOverviewView
    {
        public MeasurementTabularOverviewView()
        {
            // Creates the XAML-declared controls; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
