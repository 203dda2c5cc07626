using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;
using ZenreNor.Mobile.Modules.Dossier.ViewModels;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Dossier.Controllers {
    /// <summary>
    /// Action controller for the patient's diagnoses.
    /// </summary>
    internal sealed class DiagnosesController : ActionController {
        /// <summary>
        /// Gets the diagnoses overview of the patient page, fed by the given pager.
        /// </summary>
        [ActionText("Dossier/Diagnoses_Title")]
        public ViewResult GetPatientDiagnosesOverviewView(IPatientInfo patient, IPager<IEnumerable<IDiagnosisObject>> serviceCaller) {
            return new ViewResult<IPatientDiagnosesOverviewView>(() => new PatientDiagnosesOverviewViewModel(patient, serviceCaller));
        }
    }
}
