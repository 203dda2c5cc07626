using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop het overzicht van bed bezettingen worden getoond.
    /// </summary>
    public partial class MyShiftBedOccupationsView : RootCollectionView, IMyShiftBedOccupationsView
    {
        /// <inheritdoc />
        public MyShiftBedOccupationsView()
        {
            // The code-behind adds no controls itself, so everything on this view comes from the
            // XAML loaded here.
            InitializeComponent();
        }
    }
}
