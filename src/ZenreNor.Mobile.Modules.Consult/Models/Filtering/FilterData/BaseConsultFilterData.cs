using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models.Filtering.FilterData
{
    /// <summary>
    /// Base class for filter data of both constellations
    /// </summary>
    public class BaseConsultFilterData : ObjectModel
    {
        /// <summary>
        /// List of Indications
        /// </summary>
        public IEnumerable<IObjectModel> Indications => (IEnumerable<IObjectModel>)this["Indicaties"].Value;

        /// <summary>
        /// List of ConsultTypes
        /// </summary>
        public IEnumerable<IObjectModel> ConsultTypes => (IEnumerable<IObjectModel>)this["ConsultTypes"].Value;

        /// <summary>
        /// List of ResultCategories
        /// </summary>
        public IEnumerable<IObjectModel> ResultCategories => (IEnumerable<IObjectModel>)this["Onderzoekscategorieen"].Value;

        /// <inheritdoc />
        public BaseConsultFilterData(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
