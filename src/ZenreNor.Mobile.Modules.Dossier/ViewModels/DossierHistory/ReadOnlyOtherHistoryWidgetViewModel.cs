using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Dossier.Models.DossierHistory;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory
{
    /// <summary>
    /// The view model for the <see cref="DossierOtherHistoryWidget"/> used as the window displaying a single DossierHistory element.
    /// </summary>
    public class ReadOnlyOtherHistoryWidgetViewModel : DossierOtherHistoryWidgetViewModel
    {
        private HiXObjectReference _practitionerId;
        /// <summary>
        /// Constructor for the <see cref="ReadOnlyOtherHistoryWidgetViewModel"/>.
        /// </summary>
        /// <param name="practitionerId"> The users practitioner id </param>
        public ReadOnlyOtherHistoryWidgetViewModel(HiXObjectReference practitionerId) : base(null)
        {
            _practitionerId = practitionerId;
            // The id stays null until InitializeDataAsync has resolved the practitioner's dossier.
            SelectedGenericDossierId = null;
        }

        /// <inheritdoc cref="DossierOtherHistoryWidgetViewModel.InitializeDataAsync"/>
        protected override async Task InitializeDataAsync()
        {
            // Resolves the practitioner's generic dossier before the base loads data, since the
            // base depends on the selected id.
            var user = await GenericDossierRetriever.Instance.GetGenericDossierAsync(_practitionerId);
            // If the lookup returns null, the id stays null and the base still runs.
            if (user != null) SelectedGenericDossierId = user.ObjectId;
            await base.InitializeDataAsync();
        }
    }
}
