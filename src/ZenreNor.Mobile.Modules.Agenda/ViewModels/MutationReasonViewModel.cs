/*
 * Shows the mutation reasons of one type for a given agenda as a single-select list and returns
 * the chosen reason on commit. The list comes from a CancelReasonRepository service caller wrapped
 * in a data provider, with this view model as its sole provider; Title is whatever the caller
 * passes in.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.PlatformServices.Agenda.Contracts;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class MutationReasonViewModel : CollectionViewModel<ICancellationReason>, ISupportsDataProvider
    {
        private readonly IAgenda _agenda;
        private readonly AppointmentMutationReasonType _mutationType;
        public string Title { get; }


        public MutationReasonViewModel(IAgenda agenda, AppointmentMutationReasonType mutationType, string title)
        {
            _agenda = agenda;
            Title = title;
            _mutationType = mutationType;

            Mode = ViewModelMode.View;
            SelectionMode = CollectionViewSelectionMode.Single;
        }

        /// <summary>
        /// A new service caller is created on each retrieval from the agenda and mutation type
        /// fixed in the constructor.
        /// </summary>
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            return Task.FromResult(
                DataProvider.CreateWithServiceCallerStatus(
                    CancelReasonRepository.Instance.GetMutationReasonsOfTypeForAgenda(_agenda, _mutationType)));
        }

        #nullable disable

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        protected override object DetermineCommitResult()
        {
            // With single selection, CurrentObject is the committed value.
            return CurrentObject;
        }
    }
}
