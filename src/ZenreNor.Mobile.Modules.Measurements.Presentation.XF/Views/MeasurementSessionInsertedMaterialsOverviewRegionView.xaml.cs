/*
 * Builds an IMeasurementSessionInsertedMaterialsOverviewRegionView for Xamarin.Forms on the
 * RootCollectionView base, with its layout declared in XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class MeasurementSessionInsertedMaterialsOverviewRegionView : RootCollectionView, IMeasurementSessionInsertedMaterialsOverviewRegionView
    {
        public MeasurementSessionInsertedMaterialsOverviewRegionView()
        {
            // Creates the controls declared in the XAML, which must happen before the view is
            // displayed.
            InitializeComponent();
        }
    }
}
