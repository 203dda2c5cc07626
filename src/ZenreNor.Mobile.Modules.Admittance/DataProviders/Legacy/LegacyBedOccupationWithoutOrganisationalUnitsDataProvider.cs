/*
 * Supplies bed occupation data for one ward location without an organisational unit filter,
 * through the service call that returns a BedOccupationResult. DetermineServiceCaller picks the
 * call from the shared BedOccupationFilter, and GetBedOccupationResult only casts the returned
 * data.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Base;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.DataProviders.Legacy
{
    [System.Obsolete("Kan weg wanneer HAS-calls met organisatorische eenheden filter altijd actief is")]
    internal class LegacyBedOccupationWithoutOrganisationalUnitsDataProvider : BaseBedOccupationWithoutOrganisationalUnitsDataProvider
    {
        /// <inheritdoc />
        protected override BedOccupationResult GetBedOccupationResult(object dataSource)
        {
            // Unlike the variant with organisational units, this fills no occupation lists; a data
            // source of another type yields null.
            return dataSource as BedOccupationResult;
        }

        /// <inheritdoc />
        public override Task<bool> IsAvailableAsync()
        {
            return BedOccupationRepository.GetBedOccupationWithBedOccupationResultServiceCaller(null, false).IsAvailableAsync();
        }

        /// <inheritdoc />
        protected override IServiceCaller DetermineServiceCaller()
        {
            if (!BedOccupationFilter.HasWardLocation())
            {
                // Without a ward location no call is made, and null is returned instead of a
                // caller.
                return null;
            }

            return BedOccupationRepository.GetBedOccupationWithBedOccupationResultServiceCaller(BedOccupationFilter.WardLocation,
                                                                                                BedOccupationFilter.ShowPlanned);
        }
    }
}
