/*
 * Code-behind that pairs the patient reference overview XAML layout with a RootContentView base,
 * typed as IPatientReferenceOverviewView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Views
{
    public partial class PatientReferenceOverviewView : RootContentView, IPatientReferenceOverviewView
    {
        public PatientReferenceOverviewView()
        {
            // Loads the XAML markup and builds the control tree; without this call the view shows
            // nothing.
            InitializeComponent();
        }
    }
}
