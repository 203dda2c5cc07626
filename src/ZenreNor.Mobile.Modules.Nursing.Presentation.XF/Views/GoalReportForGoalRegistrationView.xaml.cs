using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop al de verslagen bekeken kunnen worden behorend bij een doel.
    /// </summary>
    public partial class GoalReportForGoalRegistrationView : RootCollectionView, IGoalReportForGoalRegistrationView
    {
        /// <inheritdoc />
        public GoalReportForGoalRegistrationView()
        {
            // Named elements and bindings declared in the XAML exist only after this call, so
            // constructor logic belongs below it.
            InitializeComponent();
        }
    }
}
