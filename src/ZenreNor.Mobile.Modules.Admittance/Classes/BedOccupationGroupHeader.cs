using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Classes
{
    /// <summary>
    /// Header of a group in a grouped bed occupation list, made on the client from a plain title.
    /// </summary>
    public class BedOccupationGroupHeader : ObjectModel, IBedOccupationHeader
    {
        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BedOccupationGroupHeader"/> class.
        /// </summary>
        /// <param name="title">The title of the group.</param>
        public BedOccupationGroupHeader(string title) : base(ExchangeObject.CreateNew())
        {
            Title = title;
        }
    }
}
