/*
 * Fetches bed occupations for a set of organisational units, optionally narrowed to one ward
 * location and optionally including planned admittances. The constructor turns these inputs into
 * references once. ExecuteCallAsync combines them with query options built from the fixed data
 * template and the module's bed occupation view. Results carry class id OPNAME_BEDBEZETTING and
 * are handled in create data access mode.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Admittance.Constants;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    /// <summary>Get bedlists call definition.</summary>
    [RequiresHasOperation(typeof(IBedOccupationServiceAsync), nameof(IBedOccupationServiceAsync.GetBedOccupationsAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    public class GetBedOccupationsServiceCallDefinition :
        HasCollectionServiceCallDefinition<IBedOccupationServiceAsync>
    {
        /// <summary>
        /// This template name is shared by the RequiresHasDataTemplate attribute and the query
        /// options.
        /// </summary>
        private const string DataTemplate = @"BedOccupationDataTemplate_V2";

        /// <summary>
        /// Collection reference of the selected organisational units, with class id OPNAME_EENHEID.
        /// </summary>
        private readonly HiXCollectionReference _organisationalUnitIds;
        /// <summary>
        /// Stays null when no ward location was given.
        /// </summary>
        private readonly HiXObjectReference _wardLocationId;
        /// <summary>
        /// When true, planned and accepted admittances are requested as well.
        /// </summary>
        private readonly bool _showPlannedAdmittances;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllThenFirstSuccess;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Create;

        /// <inheritdoc />
        protected override string ResultClassId => @"OPNAME_BEDBEZETTING";

        /// <param name="organisationalUnits"> all <see cref="IOrganisationalUnit"/> for which we want to retrieve the beds</param>
        /// <param name="wardLocation"> <see cref="ILocation"/> for which we want the beds</param>
        /// <param name="showPlannedAdmittances">determines if we want to retrieve planned and accepted opnames</param>
        public GetBedOccupationsServiceCallDefinition(
            IEnumerable<IOrganisationalUnit> organisationalUnits,
            ILocation wardLocation,
            bool showPlannedAdmittances)
        {
            _organisationalUnitIds = organisationalUnits.ToHiXCollectionReference(@"OPNAME_EENHEID");
            // A null ward location gives a null reference instead of throwing, so the request is
            // sent without a ward restriction.
            _wardLocationId = wardLocation?.ObjectId;
            _showPlannedAdmittances = showPlannedAdmittances;
        }

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view comes from the module's constants rather than from the caller, so every
            // instance uses the same view.
            var queryOptions = CreateQueryOptions(
                context,
                DataTemplate,
                Constants.Views.BedOccupationView);
            // The arguments are passed in the order units, ward location, planned flag, query
            // options, matching the service signature.
            return GetService(context)
                .GetBedOccupationsAsync(_organisationalUnitIds, _wardLocationId, _showPlannedAdmittances, queryOptions);
        }
    }
}
