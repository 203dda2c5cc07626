/*
 * Wraps an exchanged data object and exposes its Description field as a string, cast from the base
 * indexer on each read.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
    public class AssortmentGroup : ObjectModel
    {
        public AssortmentGroup(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        public string Description => (string)this["Description"].Value;
    }
}
