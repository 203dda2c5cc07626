using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;
using ZenreNor.Mobile.Modules.Dossier.ViewModels;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Dossier.Controllers {
    /// <summary>
    /// Action controller for the patient's information page.
    /// </summary>
    internal sealed class PatientInfoController : ActionController {
        /// <summary>
        /// Gets the patient information view, opened from the patient page title.
        /// </summary>
        [ActionText("Dossier/CoreData_DisplayName")]
        public ViewResult GetPatientInfoView(IPatientInfo patient, IServiceCaller<IEnumerable<ICoreDataRow>> serviceCaller, bool showPractionerPage, ServiceCallContext contextOverride = null) {
            return new ViewResult<IPatientInfoView>(() => new PatientInfoViewModel(patient, serviceCaller, showPractionerPage, contextOverride));
        }
    }
}
