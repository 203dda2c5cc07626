using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models.Filtering.FilterData
{
    /// <summary>
    /// Primary Care filter data
    /// </summary>
    [Model("CONSULT_PRIFILTERDAT")]
    public class ConsultPrimaryCareFilterData : BaseConsultFilterData
    {
        /// <summary>
        /// List of EpisodeBundles
        /// </summary>
        public IEnumerable<IObjectModel> EpisodeBundles => (IEnumerable<IObjectModel>)this["EpisodeBundles"].Value;
        
        /// <inheritdoc />
        public ConsultPrimaryCareFilterData(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
