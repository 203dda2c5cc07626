/*
 * Choice option built from a lookup result. Its description is worked out once from the lookup
 * configuration, and its code is taken from the data source's object id.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
    public class LookupOption : ObjectModel, IChoiceListItemBase
    {
        public string Description { get; }
        public string Code => ((DataSource == null) ? string.Empty : DataSource.ObjectId.ToString());
        public bool IsFreeValue => false;
        public ILookupFieldsConfiguration LookupConfiguration { get; }

        public LookupOption(ExchangeObject dataSource, ILookupFieldsConfiguration lookupConfiguration) : base(dataSource)
        {
            LookupConfiguration = lookupConfiguration;
            // LookupConfiguration is assigned first so the provider, which receives this, can read
            // it; the description is not recomputed later.
            Description = LookupDescriptionProvider.DetermineDescription(this, lookupConfiguration);
        }
    }
}
