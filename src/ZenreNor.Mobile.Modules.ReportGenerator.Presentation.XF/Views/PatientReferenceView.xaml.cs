/*
 * Code-behind that pairs the patient reference XAML layout with a RootContentView base, typed as
 * IPatientReferenceView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Views
{
    public partial class PatientReferenceView : RootContentView, IPatientReferenceView
    {
        public PatientReferenceView()
        {
            // Must run in the constructor so the XAML content exists before the view is shown.
            InitializeComponent();
        }
    }
}
