using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Classes
{
    /// <summary>
    /// Is the base implementation for bed occupations header.
    /// </summary>
    public class BedOccupationHeader : ObjectModel, IBedOccupationHeader
    {
        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title => (string)this["Header"].Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="BedOccupationHeader"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public BedOccupationHeader(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
