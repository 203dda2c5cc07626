using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Admittance.Constants;
using ZenreNor.Mobile.Modules.Admittance.Enums;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Models
{
    /// <summary>
    /// A blocked bed reserved for a patient.
    /// </summary>
    public class BedReservation : BedOccupationBase, IBedReservation, IBedOccupationWithLocation, IAdmittancePeriodWithAdmittanceProvider
    {
        /// <summary>
        /// Gets the location of the bed.
        /// </summary>
        public ILocation BedLocation => this[BedBlockadeFields.BedLocation]?.Value as ILocation;

        /// <summary>
        /// A reserved bed offers no 'my beds' commands.
        /// </summary>
        public override bool HasMyBedCommands => false;

        /// <summary>
        /// Initializes a new instance of the <see cref="BedReservation"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="state">The my bed state.</param>
        public BedReservation(ExchangeObject dataSource, MyBedState? state) : base(dataSource, state)
        {
        }

        /// <summary>
        /// Returns the admission period of the patient the bed is reserved for.
        /// </summary>
        public IAdmissionPeriodObject Provide() => this[BedOccupationFields.AdmittancePeriod]?.Value as IAdmissionPeriodObject;
    }
}
