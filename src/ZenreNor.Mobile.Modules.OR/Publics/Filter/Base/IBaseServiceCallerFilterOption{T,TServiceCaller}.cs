using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.OR.Publics.Filter.Base
{
    /// <summary>
    /// A filter option whose values of type <typeparamref name="TServiceCaller"/> come from a service caller.
    /// </summary>
    public interface IBaseServiceCallerFilterOption<T, TServiceCaller> : IBaseFilterOption<T>, IBaseServiceCallerFilterOption
    {
        /// <summary>
        /// The service caller of the values to choose from.
        /// </summary>
        IServiceCaller<IEnumerable<TServiceCaller>> ServiceCaller { get; }
    }
}
