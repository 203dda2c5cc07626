/*
 * Builds an IMeasurementView for Xamarin.Forms on the RootCollectionView base, with its layout
 * declared in XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using ZenreNor.PlatformServices.Measurements.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class MeasurementView : RootCollectionView, IMeasurementView
    {
        public MeasurementView()
        {
            // Creates the controls declared in the XAML, so it must run before the view is used.
            InitializeComponent();
        }
    }
}
