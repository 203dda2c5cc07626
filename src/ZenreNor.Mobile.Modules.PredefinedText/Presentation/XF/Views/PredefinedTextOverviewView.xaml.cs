using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Views;

namespace ZenreNor.Mobile.Modules.PredefinedText.Presentation.XF.Views
{
    /// <summary>
    /// Searchable list of the predefined texts from which one is chosen.
    /// </summary>
    public partial class PredefinedTextOverviewView : RootCollectionView, IPredefinedTextOverviewView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public PredefinedTextOverviewView()
        {
            InitializeComponent();
        }
    }
}
