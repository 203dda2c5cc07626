using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop alle actuele problemen van een patiënt getoond worden.
    /// </summary>
    public partial class ActiveProblemsView : RootCollectionView, IActiveProblemsView
    {
        /// <inheritdoc />
        public ActiveProblemsView()
        {
            // Loads the markup from ActiveProblemsView.xaml; without this call the view stays
            // empty and its bindings never attach.
            InitializeComponent();
        }
    }
}
