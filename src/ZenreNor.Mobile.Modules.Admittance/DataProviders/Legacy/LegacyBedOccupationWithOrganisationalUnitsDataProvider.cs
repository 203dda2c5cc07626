/*
 * Supplies bed occupation data through the one service call that returns a BedOccupationResult,
 * filtered by organisational units, ward location and the planned flag. The base provider gets the
 * caller from this class and passes the caller's data source to GetBedOccupationResult, which also
 * fills the full and personal occupation lists.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Base;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.DataProviders.Legacy
{
    [System.Obsolete("Kan weg wanneer HAS-calls met organisatorische eenheden en los ophalen van bedbezettingen/favoriete bedbezettingen actief zijn")]
    internal class LegacyBedOccupationWithOrganisationalUnitsDataProvider : BaseBedOccupationDataProvider
    {
        /// <inheritdoc />
        public override Task<bool> IsAvailableAsync()
        {
            // Null units, a null location and false are passed only to get a caller whose
            // availability can be asked.
            return BedOccupationRepository.GetBedOccupationWithBedOccupationResultServiceCaller(null, null, false).IsAvailableAsync();
        }

        /// <inheritdoc />
        protected override IServiceCaller GetBedOccupationServiceCaller(IEnumerable<IOrganisationalUnit> organisationalUnits, ILocation wardLocation, bool showPlanned)
        {
            return BedOccupationRepository.GetBedOccupationWithBedOccupationResultServiceCaller(organisationalUnits, wardLocation, showPlanned);
        }

        /// <inheritdoc />
        protected override BedOccupationResult GetBedOccupationResult(object dataSource)
        {
            if (dataSource is BedOccupationResult bedOccupationResult)
            {
                // Both lists come from the same result object, so they always reflect the same
                // call; a data source of any other type returns null and leaves the earlier lists
                // as they were.
                BedOccupations = bedOccupationResult.Occupation;
                MyBedOccupations = bedOccupationResult.MyBedOccupation;
                return bedOccupationResult;
            }

            return null;
        }
    }
}
