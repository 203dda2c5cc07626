using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.OR.Publics.Filter.Base
{
    /// <summary>
    /// A filter option in which several values of a service caller can be chosen.
    /// </summary>
    public interface IBaseMultiselectServiceCallerFilterOption<T> : IBaseServiceCallerFilterOption<List<object>, T>
    {
    }
}
