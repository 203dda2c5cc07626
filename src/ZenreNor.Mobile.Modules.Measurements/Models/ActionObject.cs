using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using static ZenreNor.PlatformServices.Shared.SharedConstants.CSDateTime;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    /// <summary>
    /// ExchangeObject model representing a measurement actionObject
    /// </summary>
    [Model("METINGEN_SESSACTI")]
    public class ActionObject : ObjectModel, IActionObject
    {
        public ActionObject(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets DisplayAction from model.
        /// </summary>
        public IDisplayAction CurrentActionObject => this["HuidigeActieObject"]?.Value as IDisplayAction;

        /// <summary>
        /// Gets EndDateTime from model.
        /// </summary>
        public DateTime EndDateTime => (DateTime?)this["EindDatumTijd"]?.Value ?? CSEMPTYDT;

        /// <summary>
        /// Gets Status from model.
        /// </summary>
        public string Status => this["Status"]?.Value as string;
    }
}
