using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    /// <summary>
    /// ExchangeObject model representing a measurement administrationMethod
    /// </summary>
    [Model("METINGEN_TOEDIENM")]
    internal class AdministrationMethod : ObjectModel, IAdministrationMethod
    {
        public AdministrationMethod(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets WithInsertedMaterial from model.
        /// </summary>
        public bool WithInsertedMaterial => (bool)this["MetIngebrachtMateriaal"].Value;
    }
}
