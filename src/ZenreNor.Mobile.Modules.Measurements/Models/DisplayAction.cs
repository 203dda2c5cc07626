using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    /// <summary>
    /// ExchangeObject model representing a measurement displayAction
    /// </summary>
    [Model("METINGEN_WRGVACTIE")]
    public class DisplayAction : ObjectModel, IDisplayAction
    {
        public DisplayAction(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets ShowAction from model.
        /// </summary>
        public bool ShowAction => (bool?)this["ActieTonen"]?.Value == true;

        /// <summary>
        /// Gets FixedExecutionTime from model.
        /// </summary>
        public bool FixedExecutionTime => (bool?)this["VasteUitvoerTijd"]?.Value == true;
    }
}
