using Xamarin.Forms;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Consult.Publics.Views;

namespace ZenreNor.Mobile.Modules.Consult.Presentation.XF.Views
{
    /// <summary>
    /// Displays the search history list.
    /// </summary>
    public partial class SearchHistoryView : RootCollectionView, ISearchHistoryView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchHistoryView"/> class.
        /// </summary>
        public SearchHistoryView() : base()
        {
            // The base constructor runs first, so properties set in the XAML file replace whatever
            // it set.
            InitializeComponent();
        }
    }
}
