using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Agenda.DataProviders.Base;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders
{
    /// <summary>
    /// Provider which can have multiple datasources based on a condition.
    /// E.g: if api '2020.3.0' is available use provider A, if it is not use provider B.
    /// </summary>
    internal class VersionedDataProvider : BaseDataProvider
    {
        /// <summary>
        /// Order of registration is order of evaluation; the first true condition wins.
        /// </summary>
        private readonly List<(BaseDataProvider, Func<Task<bool>>)> _registeredDataProviders = new List<(BaseDataProvider, Func<Task<bool>>)>();

        private VersionedDataProvider()
        {
        }

        /// <inheritdoc />
        public override async Task<Core.Data.DataProvider> RetrieveDataProviderAsync()
        {
            // Conditions are awaited one by one; conditions after the first true one never run.
            foreach (var registeredDataProvider in _registeredDataProviders)
            {
                // Run all callbacks until one returns true. Return the data of the provider tied to the callback
                if (await registeredDataProvider.Item2())
                {
                    return await registeredDataProvider.Item1.RetrieveDataProviderAsync();
                }
            }

            // When no condition holds, the result is null rather than an empty provider, so
            // callers must handle null.
            return null;
        }

        /// <summary>
        /// Registers a data provider with a callback which determines if a provider should be used
        /// </summary>
        /// <param name="provider">Data provider to register</param>
        /// <param name="availableCallback">Callback to determine if a provider should be used</param>
        private void RegisterDataProvider(BaseDataProvider provider, Func<Task<bool>> availableCallback)
        {
            // Duplicates are not checked; a provider registered twice is tried twice.
            _registeredDataProviders.Add((provider, availableCallback));
        }

        /// <summary>
        /// Builds a new VersionedDataProvider. Use the callback to register data providers in a fluent manner.
        /// </summary>
        public static VersionedDataProvider For(Action<Action<BaseDataProvider, Func<Task<bool>>>> callback)
        {
            var provider = new VersionedDataProvider();
            // Registration happens only inside this callback, since the constructor and
            // RegisterDataProvider are private.
            callback(provider.RegisterDataProvider);

            return provider;
        }
    }
}
