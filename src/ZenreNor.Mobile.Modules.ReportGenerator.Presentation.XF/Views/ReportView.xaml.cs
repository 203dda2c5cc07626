/*
 * Code-behind that pairs the single-report XAML layout with a RootContentView base, typed as
 * IReportView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Views
{
    public partial class ReportView : RootContentView, IReportView
    {
        public ReportView()
        {
            // Builds the control tree from the XAML; without it the view has no content.
            InitializeComponent();
        }
    }
}
