using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Dossier.Models.DossierHistory;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory
{
    /// <summary>
    /// The view model for the <see cref="DossierHistoryWidget"/> used as the window displaying a single DossierHistory element.
    /// </summary>
    public class ReadOnlyHistoryWidgetViewModel : DossierHistoryWidgetViewModel
    {
        private HiXObjectReference _practitionerId;
        /// <summary>
        /// Constructor for the <see cref="ReadOnlyHistoryWidgetViewModel"/>.
        /// </summary>
        /// <param name="practitionerId"> The users practitioner id </param>
        public ReadOnlyHistoryWidgetViewModel(HiXObjectReference practitionerId) : base(null)
        {
            _practitionerId = practitionerId;
            // Cleared here and filled in later by the lookup for the practitioner's dossier.
            SelectedGenericDossierId = null;
        }

        /// <inheritdoc cref="DossierHistoryWidgetViewModel.InitializeDataAsync"/>
        protected override async Task InitializeDataAsync()
        {
            // The base initialisation reads SelectedGenericDossierId, so this lookup must finish
            // first.
            var user = await GenericDossierRetriever.Instance.GetGenericDossierAsync(_practitionerId);
            // A missing dossier leaves the id null, and the base initialises without a selected
            // dossier.
            if (user != null) SelectedGenericDossierId = user.ObjectId;
            await base.InitializeDataAsync();
        }
    }
}
