using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Views
{
    /// <summary>
    ///     Pagina waarop verslagen bekeken en ingevoerd kunnen worden.
    /// </summary>
    public partial class UpdateNursingReportView : RootContentView, IUpdateNursingReportView
    {
        /// <inheritdoc />
        public UpdateNursingReportView()
        {
            // Must run before the view is shown; skipping it leaves an empty content view with no
            // controls at all.
            InitializeComponent();
        }
    }
}
