using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models.Filtering.FilterData
{
    /// <summary>
    /// Object containing the filter data
    /// </summary>
    [Model("CONSULT_FILTERDAT")]
    [Model("CONSULT_SECFILTERDAT")]
    public class ConsultSecondaryCareFilterData : BaseConsultFilterData
    {
        /// <summary>
        /// List of specialisms
        /// </summary>
        public IEnumerable<IObjectModel> Specialisms => (IEnumerable<IObjectModel>)this["Specialismen"].Value;
        
        /// <inheritdoc />
        public ConsultSecondaryCareFilterData(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
