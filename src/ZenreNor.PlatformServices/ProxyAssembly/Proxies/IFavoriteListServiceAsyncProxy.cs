// ZenreNor.PlatformServices.PatientRecord.Contracts
// .NET Standard 2.0

#pragma warning disable CS0067 // Ignore unused events
#pragma warning disable CS1591 // Ignore missing XML comments

using ZenreNor.PlatformServices.Shared.Utilities;

using ZenreNor.PlatformServices.Shared.Protocol;

using ZenreNor.PlatformServices.PatientRecord.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{

    /// <summary>
    /// Implements the asynchronous favorite list contract by turning every call into an ActionInfo
    /// and passing it to a worker delegate supplied at construction. Each method records its own
    /// name, a request action URI, a response action URI, every argument with its declared type,
    /// and the result type it expects. It then awaits the asynchronous worker and casts the
    /// returned object to that type. The class holds only the two delegates and keeps no per-call
    /// state, so everything about how a call is carried out lies in the worker.
    /// </summary>
    public sealed class IFavoriteListServiceAsyncProxy : IFavoriteListServiceAsync, IServiceProxy
    {
        readonly System.Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous worker invoked by all four methods; its result is cast to the type each
        /// method declared in its ActionInfo.
        /// </summary>
        readonly System.Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Hands out NewProxy as a CreateServiceProxyDelegate, which works only while the two
        /// signatures stay compatible.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Forwards both workers unchanged to the constructor and returns the proxy as an
        /// IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(
                System.Func<ActionInfo, object> workFunc,
                System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IFavoriteListServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// No null checks: a null asynchronous worker makes each method return a faulted task with
        /// a NullReferenceException.
        /// </summary>
        public IFavoriteListServiceAsyncProxy(
                System.Func<ActionInfo, object> workFunc,
                System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async System.Threading.Tasks.Task<ExchangeCollection> GetActiveFavoriteListItemsAsync(
                [HiXClassId(ClassId = "DOSSIER_LIJST")]
                HiXObjectReference favoriteList,
                ServiceQueryOptions options)
        {
            // Action URIs follow the contract pattern: the operation name without Async, and that
            // name plus Response for the reply.
            var actionInfo = new ActionInfo(
                    "GetActiveFavoriteListItemsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetActiveFavoriteListItems",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetActiveFavoriteListItemsResponse",
                    new ActionParameterInfo[]
                    {
                            new ActionParameterInfo("favoriteList", typeof(HiXObjectReference), favoriteList),
                            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                    },
                    typeof(ExchangeCollection),
                    null);
            // The cast fails with InvalidCastException if the worker returns an object that is not
            // an ExchangeCollection.
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<ExchangeObjectWithStatus<AddPatientToPersonalListStatus>> AddPatientToPersonalListAsync(
                [HiXClassId("DOSSIER_LIJSTGEB")]
                HiXObjectReference selectedList,
                string description,
                string reason,
                ServiceViewOptions options)
        {
            // Four parameters are described here, and this method records options as
            // ServiceViewOptions rather than ServiceQueryOptions. The type in each entry must
            // match the declared parameter so the worker sees the right contract type.
            var actionInfo = new ActionInfo(
                    "AddPatientToPersonalListAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/AddPatientToPersonalList",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/AddPatientToPersonalListResponse",
                    new ActionParameterInfo[]
                    {
                            new ActionParameterInfo("selectedList", typeof(HiXObjectReference), selectedList),
                            new ActionParameterInfo("description", typeof(string), description),
                            new ActionParameterInfo("reason", typeof(string), reason),
                            new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
                    },
                    typeof(ExchangeObjectWithStatus<AddPatientToPersonalListStatus>),
                    null);
            // The expected type here is the generic status wrapper, so the worker must build
            // exactly ExchangeObjectWithStatus of AddPatientToPersonalListStatus for the cast to
            // succeed.
            return (ExchangeObjectWithStatus<AddPatientToPersonalListStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<ExchangeCollection> GetMyActiveEditableUserListsAsync(
                ServiceQueryOptions options)
        {
            // With only options as input, the parameter array has a single entry.
            var actionInfo = new ActionInfo(
                    "GetMyActiveEditableUserListsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetMyActiveEditableUserLists",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetMyActiveEditableUserListsResponse",
                    new ActionParameterInfo[]
                    {
                            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                    },
                    typeof(ExchangeCollection),
                    null);
            // ConfigureAwait(false) avoids resuming on the caller's synchronization context.
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<ExchangeCollection> GetMyActiveEditablePatientUserListsAsync(
                ServiceQueryOptions options)
        {
            // Differs from GetMyActiveEditableUserListsAsync only in the method name and the
            // action URIs.
            var actionInfo = new ActionInfo(
                    "GetMyActiveEditablePatientUserListsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetMyActiveEditablePatientUserLists",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetMyActiveEditablePatientUserListsResponse",
                    new ActionParameterInfo[]
                    {
                            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                    },
                    typeof(ExchangeCollection),
                    null);
            // Exceptions from the worker propagate to the caller through this await, as in the
            // other methods.
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }

}
