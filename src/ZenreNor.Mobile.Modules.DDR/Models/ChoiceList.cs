/*
 * Choice list definition exposing a sort flag and two item lists, each read from its own field
 * rather than filtered here.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using ZenreNor.Mobile.Modules.DDR.Utilities.Extensions;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
    [Core.Data.Model("VRLIJST_KEUZEDEF")]
    public class ChoiceList : ObjectModel, IChoiceList
    {
        public ChoiceList(ExchangeObject dataSource) : base(dataSource) { }

        /// <summary>
        /// True only when the field exists and holds true; a missing field or null value means
        /// unsorted.
        /// </summary>
        public bool Sort => this["Sorteren"]?.Value as bool? == true;
        public IEnumerable<IChoiceListItem> ChoiceListItemsWithoutExpired => this["KeuzeItemsZonderVervallen"].AsCollectionValue<IChoiceListItem>();
        public IEnumerable<IChoiceListItem> ChoiceListItemsWithoutFreeValue => this["KeuzeItemsZonderFreeValue"].AsCollectionValue<IChoiceListItem>();
    }
}
