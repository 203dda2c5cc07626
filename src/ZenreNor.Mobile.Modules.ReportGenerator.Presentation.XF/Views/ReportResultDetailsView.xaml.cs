/*
 * Code-behind that pairs the report result details XAML layout with a RootContentView base, typed
 * as IReportResultDetailsView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Views
{
    public partial class ReportResultDetailsView : RootContentView, IReportResultDetailsView
    {
        public ReportResultDetailsView()
        {
            // Loads the XAML markup so its declared controls exist once construction finishes.
            InitializeComponent();
        }
    }
}
