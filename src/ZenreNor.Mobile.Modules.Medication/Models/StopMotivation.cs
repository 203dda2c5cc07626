using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// A stop reason offered in a free input picker; SearchCode is never set and stays null.
    /// </summary>
    public class StopMotivation : ObjectModel, IFreeInputPickerModel
    {
        public StopMotivation(ExchangeObject dataSource) : base(dataSource)
        {

        }

        /// <summary>
        /// The free input field of the motivation.
        /// </summary>
        public string Description => this["Description"].DisplayValue;

        /// <summary>
        /// The SearchCode
        /// </summary>
        public string SearchCode { get; }
    }
}
