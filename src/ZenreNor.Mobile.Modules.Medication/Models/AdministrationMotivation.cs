using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>Represents a Hix administration motivation.</summary>
    public class AdministrationMotivation : ObjectModel, IFreeInputPickerModel
    {
        /// <summary>Initializes a new instance of the <see cref="AdministrationMotivation" /> class.</summary>
        /// <param name="dataSource"></param>
        public AdministrationMotivation(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc cref="IFreeInputPickerModel.Description" />
        public string Description => this["Description"].DisplayValue;

        /// <inheritdoc cref="IFreeInputPickerModel.SearchCode" />
        public string SearchCode => this["SearchCode"].DisplayValue;
    }
}
