/*
 * Chooses among registered data providers in registration order. For creates an instance and
 * passes the callback a delegate that registers providers. The first retrieval asks each provider
 * IsAvailableAsync and keeps the first that answers true.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.Classes.DataProviders
{
    internal class VersionedDataProvider : BaseDataProvider
    {
        private List<BaseDataProvider> _registeredDataProviders = new List<BaseDataProvider>();

        /// <summary>
        /// Gets the active data provider.
        /// </summary>
        public BaseDataProvider ActiveDataProvider { get; private set; }

        public override async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Once a provider is chosen, it serves every later retrieval without another
            // availability check.
            if (ActiveDataProvider != null)
            {
                return await ActiveDataProvider.RetrieveDataProviderAsync();
            }
            
            foreach (BaseDataProvider provider in _registeredDataProviders)
            {
                if (await provider.IsAvailableAsync())
                {
                    ActiveDataProvider = provider;
                    return await provider.RetrieveDataProviderAsync();
                }
            }

            // When nothing is registered or no provider is available, this returns null and caches
            // nothing, so the next call checks again.
            return null;
        }

        public override Task<bool> IsAvailableAsync()
        {
            // VersionedDataProvider itself is always available.
            return Task.FromResult(true);
        }

        private void RegisterDataProvider(BaseDataProvider provider)
        {
            _registeredDataProviders.Add(provider);
        }

        public static VersionedDataProvider For(Action<Action<BaseDataProvider>> callback)
        {
            VersionedDataProvider provider = new VersionedDataProvider();

            // Registration order sets priority: with A registered before B, B is used only when A
            // reports unavailable.
            callback(provider.RegisterDataProvider);

            return provider;
        }
    }
}
