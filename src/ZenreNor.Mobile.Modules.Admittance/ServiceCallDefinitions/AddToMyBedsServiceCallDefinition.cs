using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Admittance.Contracts;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    /// <summary>CDO definition for adding a location to the logged in pratitioner's beds collection.</summary>
    internal class AddToMyBedsServiceCallDefinition : ModifyMyBedsServiceCallDefinition
    {
        /// <summary>
        /// Initiailizes a new <see cref="AddToMyBedsServiceCallDefinition" />.
        /// </summary>
        /// <param name="bedOccupation">Bed occupation for which the location should be added to the beds collection.</param>
        public AddToMyBedsServiceCallDefinition(IBedOccupationWithLocation bedOccupation)
            : base(bedOccupation)
        {
        }

        /// <inheritdoc />
        protected override Task ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the bed location id, taken by the base class from the bed occupation, is sent
            // to the service. Unlike the collection change call, this definition sends a single
            // location and does not batch.
            return GetService(context)
                .AddToMyBedsAsync(BedLocationId);
        }
    }
}
