using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents an EditableParameter.
    /// </summary>
    public class EditableParameter : ObjectModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditableParameter"/> class.
        /// </summary>
        /// <param name="dataSource"></param>
        public EditableParameter(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
