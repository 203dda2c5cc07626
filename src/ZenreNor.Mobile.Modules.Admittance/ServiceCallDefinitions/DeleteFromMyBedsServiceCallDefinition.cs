using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Admittance.Contracts;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    /// <summary>CDO definition for removing a location from the logged in pratitioner's beds collection.</summary>
    internal class DeleteFromMyBedsServiceCallDefinition : ModifyMyBedsServiceCallDefinition
    {
        /// <summary>
        /// Initiailizes a new <see cref="DeleteFromMyBedsServiceCallDefinition" />.
        /// </summary>
        /// <param name="bedOccupation">Bed occupation for which the location should be deleted from the beds collection.</param>
        public DeleteFromMyBedsServiceCallDefinition(IBedOccupationWithLocation bedOccupation)
            : base(bedOccupation)
        {
        }

        /// <inheritdoc />
        protected override Task ExecuteCallAsync(ServiceCallContext context)
        {
            // This mirrors the add definition. Only the single bed location id from the base class
            // reaches the service.
            return GetService(context)
                .DeleteFromMyBedsAsync(BedLocationId);
        }
    }
}
