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
    /// A bed occupied by a patient (OPNAME_BEDBEZETTING); it can be added to or removed from the
    /// user's own beds.
    /// </summary>
    public class BedOccupation : BedOccupationBase, IBedOccupation, IBedOccupationWithLocation, IAdmittancePeriodWithAdmittanceProvider
    {
        /// <summary>
        /// Gets a value indicating whether the row is a blockade; false for an occupation.
        /// </summary>
        public bool IsBlokkade => this[BedBlockadeFields.IsBlockade]?.Value as bool? == true;

        /// <summary>
        /// Gets the location of the bed.
        /// </summary>
        public ILocation BedLocation => this[BedOccupationFields.BedLocation]?.Value as ILocation;

        /// <summary>
        /// An occupied bed offers the 'my beds' commands.
        /// </summary>
        public override bool HasMyBedCommands => true;

        /// <summary>
        /// Initializes a new instance of the <see cref="BedOccupation"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="state">The my bed state, or null to read it from the data source.</param>
        public BedOccupation(ExchangeObject dataSource, MyBedState? state) : base(dataSource, state)
        {
        }

        /// <summary>
        /// Returns the admission period of the patient on the bed.
        /// </summary>
        public IAdmissionPeriodObject Provide() => this[BedOccupationFields.AdmittancePeriod]?.Value as IAdmissionPeriodObject;
    }
}
