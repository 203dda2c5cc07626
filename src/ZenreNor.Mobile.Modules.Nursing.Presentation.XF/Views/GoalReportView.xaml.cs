using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina voor het maken van doel verslagen.
    /// </summary>
    public partial class GoalReportView : RootCollectionView, IGoalReportView
    {
        /// <inheritdoc />
        public GoalReportView()
        {
            // Creates the controls declared in GoalReportView.xaml; until then the view holds no
            // content to bind.
            InitializeComponent();
        }
    }
}
