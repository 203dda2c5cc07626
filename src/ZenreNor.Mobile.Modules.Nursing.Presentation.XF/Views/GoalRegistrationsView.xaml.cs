using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop het overzicht van doelen worden getoond.
    /// </summary>
    public partial class GoalRegistrationsView : RootCollectionView, IGoalRegistrationsView
    {
        /// <inheritdoc />
        public GoalRegistrationsView()
        {
            // Loads GoalRegistrationsView.xaml; leaving it out leaves the collection view without
            // its declared layout and bindings.
            InitializeComponent();
        }
    }
}
