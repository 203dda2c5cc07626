using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Results.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Results.Models
{
    /// <inheritdoc cref="IResult"/>
    internal class Result : ObjectModel, IResult
    {
        /// <inheritdoc/>
        public Result(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
