using System;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    /// <summary>
    /// Marks a view model that is its own data provider: it yields itself from GetDataProviders
    /// and supplies its data through RetrieveDataProviderAsync.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DataProviderAttribute : Attribute
    {
    }
}
