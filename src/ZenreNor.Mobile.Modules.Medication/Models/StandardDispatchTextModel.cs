using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents a standard dispatch text.
    /// </summary>
    public class StandardDispatchTextModel : ObjectModel, IFreeInputPickerModel
    {
        /// <summary>
        /// Creates a new instance of <code>StandardDispatchTextModel</code>.
        /// </summary>
        /// <param name="dataSource">The <code>StandardDispatchTextModel</code> created from the <code>ExchangeObject</code></param>
        public StandardDispatchTextModel(ExchangeObject dataSource) : base(dataSource)
        {

        }
        /// <summary>
        /// The description of the <code>StandardDispatchTextModel</code>.
        /// </summary>
        public string Description => this["Description"]?.DisplayValue;

        /// <summary>
        /// Not used.
        /// </summary>
        public string SearchCode { get; }
    }
}
