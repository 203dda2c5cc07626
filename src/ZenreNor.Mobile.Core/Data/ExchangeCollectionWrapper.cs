/*
 * Keeps the source ExchangeCollection next to a list of TModel items, exposing it through
 * OriginalData without converting anything itself.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.Data
{
    internal class ExchangeCollectionWrapper<TModel> : List<TModel>, IEncapsulates<ExchangeCollection>
    {
        public ExchangeCollectionWrapper(ExchangeCollection originalData)
        {
            OriginalData = originalData;
        }

        public ExchangeCollection OriginalData { get; }
    }
}
