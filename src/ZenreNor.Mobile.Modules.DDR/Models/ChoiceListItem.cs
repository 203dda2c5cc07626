/*
 * A single choice option read from exchange fields, usable both as a choice list item and as a
 * measurement choice list item.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
    [Core.Data.Model("VRLIJST_KEUZELST")]
    public class ChoiceListItem : ObjectModel, IChoiceListItem, IMeasurementChoiceListItem
    {
        public ChoiceListItem(ExchangeObject dataSource) : base(dataSource) { }
        public string Description => this["Omschrijving"]?.Value as string;
        public string Sequence => this["VolgNummer"]?.Value as string;
        public string Code => this["Code"]?.Value as string;
        /// <summary>
        /// A missing field or null value gives 0.0; a boxed value of another numeric type fails to
        /// unbox.
        /// </summary>
        public double Score => (double?) this["Score"]?.Value ?? 0.0;
        public bool IsExpired => this["Vervallen"]?.Value as bool? == true;
        public bool IsFreeValue => this["FreeValue"]?.Value as bool? == true;
    }
}
