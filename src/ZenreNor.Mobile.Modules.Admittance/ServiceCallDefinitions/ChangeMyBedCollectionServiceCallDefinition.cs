/*
 * Builds one admittance service call that adds a set of bed locations to the logged-in
 * practitioner's beds collection and removes another set in the same ChangeMyBedCollectionAsync
 * request, returning the service's bool result. The constructor converts both bed occupation
 * sequences into location collection references before the call runs. ExecuteCallAsync then only
 * forwards those two references. The call runs in create-in-transaction data access mode and has
 * no result class id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    /// <summary>CDO Definition for changing the logged in pratitioner's beds collection.</summary>
    [RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.ChangeMyBedCollectionAsync))]
    internal class ChangeMyBedCollectionServiceCallDefinition : HasServiceCallDefinition<IAdmittanceServiceAsync, bool>
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllThenFirstSuccess;

        /// <inheritdoc />
        protected override string ResultClassId => null;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } =
            ServiceCallDefinitionDataAccessMode.CreateInTransaction;

        /// <summary>
        /// Holds the location object ids to add, with null ids already dropped by
        /// CreateBedOccupationCollectionReference.
        /// </summary>
        private HiXCollectionReference BedsToAdd { get; }

        /// <summary>
        /// Holds the location object ids to remove, built the same way as BedsToAdd.
        /// </summary>
        private HiXCollectionReference BedsToRemove { get; }

        /// <summary>Constructor</summary>
        /// <param name="bedsToAdd">Locations to add.</param>
        /// <param name="bedsToRemove">Locations to remove.</param>
        public ChangeMyBedCollectionServiceCallDefinition(
            IEnumerable<IBedOccupationWithLocation> bedsToAdd,
            IEnumerable<IBedOccupationWithLocation> bedsToRemove)
        {
            // Both sequences are required, but an empty one is allowed and yields an empty
            // collection reference.
            if (bedsToAdd == null || bedsToRemove == null)
            {
                throw new ArgumentNullException();
            }

            BedsToAdd = CreateBedOccupationCollectionReference(bedsToAdd);
            BedsToRemove = CreateBedOccupationCollectionReference(bedsToRemove);
        }

        /// <summary>
        /// This private constructor leaves BedsToAdd and BedsToRemove null.
        /// </summary>
        private ChangeMyBedCollectionServiceCallDefinition()
        {
        }

        /// <inheritdoc />
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The add and remove sets travel together in a single request rather than as one call
            // per location.
            return GetService(context).ChangeMyBedCollectionAsync(BedsToAdd, BedsToRemove);
        }

        private static HiXCollectionReference CreateBedOccupationCollectionReference(
            IEnumerable<IBedOccupationWithLocation> bedOccupations)
        {
            var locationCollection = new HiXCollectionReference(@"CSZISLIB_LOCATION");
            // Each occupation must have a BedLocation, because only a null ObjectId is filtered
            // out. For example, occupations whose location ids are A, null and B give a reference
            // holding A and B.
            locationCollection.AddRange(
                bedOccupations
                    .Select(bedOccupation => bedOccupation.BedLocation.ObjectId)
                    .Where(bed => bed != null));
            return locationCollection;
        }
    }
}
