using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using ZenreNor.Mobile.Modules.Medication.ViewModels;

namespace ZenreNor.Mobile.Modules.Medication.Controllers
{
    /// <summary>
    /// Controller containing actions that involve medication prescription templates.
    /// </summary>
    public class PrescriptionTemplateController : ActionController
    {
        #region Views and Actions

        /// <summary>
        /// The view for listing prescription templates to select one from.
        /// </summary>
        public ViewResult PrescriptionTemplatesView()
        {
            // This is the current template picker, which replaces the obsolete pair on
            // PrescriptionController.
            return new ViewResult<IPrescriptionTemplatesView>(() => new PrescriptionTemplatesViewModel());
        }

        /// <summary>
        /// Shows a modal view for selecting one of the prescription templates.
        /// </summary>
        [ShowView(Mode = ShowViewMode.Modal)]
        public ShowViewResult<PrescriptionTemplateModel> ShowPrescriptionTemplates()
        {
            // The modal's result is the selected template, or null when the user cancels.
            return new ShowViewResult<PrescriptionTemplateModel>(CreateUri(nameof(PrescriptionTemplatesView)));
        }

        #endregion
    }
}
