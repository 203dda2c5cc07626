/*
 * Extends the bed occupation provider with the user's own beds. Each retrieval fetches the my-bed
 * occupations for the same units, ward and planned flag alongside the base retrieval, and every
 * result then carries them as MyBedOccupation.
 */
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Classes.DataProviders
{
    internal class BedSelectionDataProvider : BedOccupationDataProvider
    {
        public override Task<bool> IsAvailableAsync()
        {
            return BedOccupationRepository.IsMyBedOccupationCollectionServiceCallerAvailableAsync();
        }

        public override async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The base retrieval is started first and awaited together with the my-bed fetch, so
            // both service calls run concurrently.
            Task<DataProvider> baseTask = base.RetrieveDataProviderAsync();

            await Task.WhenAll(baseTask, SetMyBedOccupationsAsync());

            // After WhenAll the base task has already finished, so this await only returns its
            // value.
            return await baseTask;
        }

        private async Task SetMyBedOccupationsAsync()
        {
            // The filter values are read when the call starts; the Result property of the awaited
            // response becomes MyBedOccupations.
            MyBedOccupations = (await BedOccupationRepository
                    .GetMyBedOccupationsServiceCaller(
                        BedOccupationFilter.ProvideSelectedOrganisationalUnits(),
                        BedOccupationFilter.WardLocation,
                        BedOccupationFilter.ShowPlanned)
                    .ExecuteAsync())
                    .Result;
        }

        protected override BedOccupationResult GetBedOccupationResult(object dataSource)
        {
            BedOccupationResult result = base.GetBedOccupationResult(dataSource);

            // Copies the current MyBedOccupations into a new list, so replacing the property later
            // does not change this result.
            result.MyBedOccupation = MyBedOccupations.ToList();

            return result;
        }
    }
}
