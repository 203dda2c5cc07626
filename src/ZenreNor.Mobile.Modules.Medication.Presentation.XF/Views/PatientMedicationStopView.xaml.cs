using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPatientMedicationStopView" />.
    /// </summary>
    public partial class PatientMedicationStopView : RootContentView, IPatientMedicationStopView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMedicationStopView"/> class.
        /// </summary>
        public PatientMedicationStopView()
        {
            InitializeComponent();
        }
    }
}
