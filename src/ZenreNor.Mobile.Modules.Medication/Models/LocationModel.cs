using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents a location.
    /// </summary>
    internal class LocationModel : ObjectModel, ILocationModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="LocationModel"/>.
        /// </summary>
        /// <param name="dataSource">The instance of <see cref="ExchangeObject"/> that contains the data
        /// to bind to this model.</param>
        public LocationModel(ExchangeObject dataSource) : base(dataSource)
        {

        }

        /// <summary>
        /// The cast throws if the field holds a non-string value.
        /// </summary>
        public string Description { get { return (string)this[nameof(Description)].Value; } }

        /// <summary>
        /// Used with the room to build a patient group title.
        /// </summary>
        public string ShortDescription { get { return (string)this[nameof(ShortDescription)].Value; } }
    }
}
