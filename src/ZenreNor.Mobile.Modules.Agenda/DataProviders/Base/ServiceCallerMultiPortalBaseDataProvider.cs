/*
 * Gathers records from every context the server session reports. For each IHasContext, a service
 * caller built by the subclass is run in turn; results from calls that executed are unpacked into
 * T and joined into one list, which may then pass through the converter. Subclasses must implement
 * the context-aware CreateServiceCaller, because the parameterless one always throws. With no
 * contexts the default data provider is returned. Any exception during collection or conversion
 * yields a faulted provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders.Base
{
    /// <summary>
    /// Basis-DataProvider voor DataProvider(s) die records uit diverse PortalsOfType blijken te retourneren, waarbij
    /// de records worden omgezet naar ISummaryModel's
    /// </summary>
    internal abstract class ServiceCallerMultiPortalBaseDataProvider<T>: ServiceCallerBaseDataProvider
    {
        /// <summary>
        /// Methode om IServiceCaller aan te maken
        /// </summary>
        /// <param name="hasContext">=> encounter context)</param>
        /// <returns>Een IServiceCaller</returns>
        protected abstract Task<IServiceCaller> CreateServiceCaller(IHasContext hasContext);
        /// <summary>
        /// Read once in the field initializer, so the set of contexts is fixed for the lifetime of
        /// this instance. CanCreateServiceCaller tests it for Count() &gt; 0.
        /// </summary>
        private IEnumerable<IHasContext> _hasContexts = ServiceLocator.Default.GetService<IServerSessionService>().GetHasContexts();

        /// <inheritdoc />
        protected override Task<bool> CanCreateServiceCaller()
        {
            return Task.FromResult(_hasContexts.Count() > 0);
        }

        public override async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The hook runs before the context check, so it runs even when the default provider is
            // returned.
            await BeforeRetrieveDataProviderAsync();

            if (!await CanCreateServiceCaller())
                return await GetDefaultDataProvider();

            try
            {
                // Contexts are called one after another. An exception from any of them discards
                // everything collected so far and lands in the catch below.
                var objects = await CreateObjectsFromServiceCaller();
                // An empty list skips the converter and is returned as is. A converter result that
                // is not IEnumerable becomes null through the as cast.
                if (objects.Count > 0 && _converterData.Converter != null)
                    return DataProvider.CreateWithRetrievedStatus(await _converterData.Converter.Invoke(objects) as System.Collections.IEnumerable);

                return DataProvider.CreateWithRetrievedStatus((System.Collections.IEnumerable)objects);

            }
            catch(Exception)
            {
                return DataProvider.CreateWithFaultedStatus();
            }
        }

        private async Task<List<T>> CreateObjectsFromServiceCaller()
        {
            List<T> allObjects = new List<T>();

            foreach(var hasContext in _hasContexts)
            {
                var serviceCaller = await CreateServiceCaller(hasContext);
                var serviceCallResult = await serviceCaller.ExecuteAsync();

                // Calls that did not execute add nothing and do not stop the loop over the
                // remaining contexts.
                if (serviceCallResult.DidExecute)
                {
                    var objects = GetObjectsToAdd(serviceCallResult, hasContext);
                    allObjects.AddRange(objects);
                }
            }
                
            return allObjects;
        }

        protected virtual IEnumerable<T> GetObjectsToAdd(ServiceCallResult serviceCallResult, IHasContext hasContext)
        {
            IEnumerable<T> values = Enumerable.Empty<T>();

            // An ObservableCollection<IObjectModel> result is cast element by element to T. Cast
            // is lazy, so an incompatible element throws during AddRange, inside the try. Results
            // of any other type than these two add an empty sequence.
            if (serviceCallResult is ServiceCallResult<System.Collections.ObjectModel.ObservableCollection<IObjectModel>> serviceCallResultObservableCollection)
                values = serviceCallResultObservableCollection.Result.Cast<T>();

            else if (serviceCallResult is ServiceCallResult<IEnumerable<T>> serviceCallResultEnumerable)
                values = serviceCallResultEnumerable.Result;

            return values;
        }

        [Obsolete("Use of HasContext is required")]
        protected override Task<IServiceCaller> CreateServiceCaller()
        {
            // Always throws NotSupportedException, so only the IHasContext overload can produce a
            // caller.
            throw new NotSupportedException();
        }
    }
}
