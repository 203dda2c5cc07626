/*
 * Backs the allergy widget. The view model is its own single data provider, and each retrieval
 * wraps a fresh unpaged caller from the registered repository in a data provider that tracks the
 * caller's status.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Allergy.Models;
using ZenreNor.Mobile.Modules.Allergy.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Allergy.ViewModels
{
    public class AllergyWidgetViewModel : CollectionViewModel<AllergyObject>, ISupportsDataProvider
    {
        private readonly HiXObjectReference _patientId;

        public AllergyWidgetViewModel(HiXObjectReference patientId)
        {
            _patientId = patientId;
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Goes through AllergyRepository.Instance, so this needs the concrete repository
            // registered by AllergyModule.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(AllergyRepository.Instance.GetAllergies()));
        }
    }
}
