using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents an EditableFrequency.
    /// </summary>
    public class EditableFrequency : ObjectModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditableFrequency"/> class.
        /// </summary>
        /// <param name="dataSource"></param>
        public EditableFrequency(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets the corresponding unit object.
        /// </summary>
        public ObjectModel Unit => this["Eenheid"].ValueAs<ObjectModel>();
    }
}
