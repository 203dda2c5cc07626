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
    /// A blocked bed without a patient.
    /// </summary>
    public class BedBlockade : BedOccupationBase, IBedBlockade, IBedOccupationWithLocation
    {
        /// <summary>
        /// Gets the location of the bed.
        /// </summary>
        public ILocation BedLocation => this[BedBlockadeFields.BedLocation]?.Value as ILocation;

        /// <summary>
        /// A blocked bed offers no 'my beds' commands.
        /// </summary>
        public override bool HasMyBedCommands => false;

        /// <summary>
        /// Initializes a new instance of the <see cref="BedBlockade"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="state">The my bed state.</param>
        public BedBlockade(ExchangeObject dataSource, MyBedState? state) : base(dataSource, state)
        {
        }
    }
}
