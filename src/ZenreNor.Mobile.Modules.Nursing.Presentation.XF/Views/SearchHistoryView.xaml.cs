using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop de zoekgeschiedenis van de patienten getoond wordt.
    /// </summary>
    public partial class SearchHistoryView : RootCollectionView, ISearchHistoryView
    {
        /// <inheritdoc />
        public SearchHistoryView()
        {
            // Creates the controls from SearchHistoryView.xaml; the constructor does nothing else,
            // so the view's whole content depends on this.
            InitializeComponent();
        }
    }
}
