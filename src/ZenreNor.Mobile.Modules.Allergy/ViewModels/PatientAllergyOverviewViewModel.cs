/*
 * Backs the patient allergy overview list. The view model is its own single data provider and uses
 * the pager the controller passes in.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Allergy.Publics.Repositories;
using ZenreNor.Mobile.Modules.Allergy.Publics.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Allergy.ViewModels
{
    public class PatientAllergyOverviewViewModel : CollectionViewModel<IAllergyObject>, ISupportsDataProvider
    {
        private readonly IPager<IEnumerable<IAllergyObject>> _initialServiceCaller;

        public PatientAllergyOverviewViewModel(IPager<IEnumerable<IAllergyObject>> serviceCaller)
        {
            _initialServiceCaller = serviceCaller;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // When no pager was passed, the registered repository's paged caller is wrapped with
            // Pager.AsPager, so both branches hand the provider a pager.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(
                _initialServiceCaller ?? Pager.AsPager(RepositoryService.GetRepository<IAllergyRepository>().PatientAllergyPagedServiceCaller())));
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }
    }
}
