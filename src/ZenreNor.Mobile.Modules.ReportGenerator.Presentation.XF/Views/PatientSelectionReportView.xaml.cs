/*
 * Code-behind that pairs the patient selection report XAML layout with a RootContentView base,
 * typed as IPatientSelectionReportView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Views
{
    public partial class PatientSelectionReportView : RootContentView, IPatientSelectionReportView
    {
        public PatientSelectionReportView()
        {
            // Builds the controls declared in the XAML; skipping it leaves the view empty.
            InitializeComponent();
        }
    }
}
