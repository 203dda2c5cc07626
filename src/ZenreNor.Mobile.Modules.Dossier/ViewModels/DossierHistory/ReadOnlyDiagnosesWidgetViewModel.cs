using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Dossier.Models.DossierHistory;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory
{
    /// <summary>
    /// The view model for the <see cref="DossierDiagnosesWidget"/> used as the window displaying a single DossierHistory element.
    /// </summary>
    public class ReadOnlyDiagnosesWidgetViewModel : DossierDiagnosesWidgetViewModel
    {
        private HiXObjectReference _practitionerId;
        /// <summary>
        /// Constructor for the <see cref="ReadOnlyDiagnosesWidgetViewModel"/>.
        /// </summary>
        /// <param name="practitionerId"> The users practitioner id </param>
        public ReadOnlyDiagnosesWidgetViewModel(HiXObjectReference practitionerId) : base(null)
        {
            _practitionerId = practitionerId;
            // Starts empty, because the dossier id is only known after the asynchronous lookup in
            // InitializeDataAsync.
            SelectedGenericDossierId = null;
        }

        /// <inheritdoc cref="DossierDiagnosesWidgetViewModel.InitializeDataAsync"/>
        protected override async Task InitializeDataAsync()
        {
            // The practitioner's own generic dossier decides which records the base widget loads,
            // so it is resolved before the base initialisation runs.
            var user = await GenericDossierRetriever.Instance.GetGenericDossierAsync(_practitionerId);
            // When no dossier is found, the id stays null, as set in the constructor, and the base
            // still initialises with it.
            if (user != null) SelectedGenericDossierId = user.ObjectId;
            await base.InitializeDataAsync();
        }
    }
}
