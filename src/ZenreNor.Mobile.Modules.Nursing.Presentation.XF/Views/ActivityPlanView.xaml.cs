using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop de items van het activiteitenplan getoond worden.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityPlanView : RootContentView, IActivityPlanView
    {
        /// <inheritdoc />
        public ActivityPlanView()
        {
            // The markup is compiled at build time, so an invalid element or property name fails
            // the build rather than this call.
            InitializeComponent();
        }
    }
}
