/*
 * Supplies bed occupations for the selected organisational units, ward location and planned flag
 * through the repository's bed occupation service caller. Availability comes from the repository's
 * my-bed-occupation collection caller. The untyped data source becomes a BedOccupationResult.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Base;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Classes
{
    internal class BedOccupationDataProvider : BaseBedOccupationDataProvider
    {
        public override Task<bool> IsAvailableAsync()
        {
            return BedOccupationRepository.IsMyBedOccupationCollectionServiceCallerAvailableAsync();
        }

        protected override BedOccupationResult GetBedOccupationResult(object dataSource)
        {
            BedOccupationResult result = new BedOccupationResult();
            // Any other data source, including null, yields a result whose Occupation is left at
            // its default.
            if (dataSource is IEnumerable<IBedOccupationObject> beds)
            {
                result.Occupation = beds.ToList();
            }

            return result;
        }

        protected override IServiceCaller GetBedOccupationServiceCaller(
            IEnumerable<IOrganisationalUnit> organisationalUnits,
            ILocation wardLocation,
            bool showPlanned)
        {
            // The three filter values are passed to the repository unchanged.
            return BedOccupationRepository.GetBedOccupationsServiceCaller(organisationalUnits, wardLocation, showPlanned);
        }
    }
}
