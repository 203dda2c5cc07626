/*
 * Implements the asynchronous multimedia document contract: one upload call,
 * AddDocumentForPatientAsync, and three query calls that each take ServiceQueryOptions and return
 * an ExchangeCollection. Every method follows the same path, building an ActionInfo with its own
 * name, two identifier strings, a parameter list and a result type, then awaiting the asynchronous
 * work delegate passed in through NewProxy or the constructor and casting the object it yields. No
 * state is shared between calls apart from the two readonly delegates, so the calls do not depend
 * on each other's order.
 */
#pragma warning disable CS1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMultimediaDocumentServiceAsyncProxy : global::ZenreNor.PlatformServices.MultiMedia.Contracts.IMultimediaDocumentServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// NewProxy converts to CreateServiceProxyDelegate here, so its parameters and return type
        /// must stay in line with that delegate type.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IMultimediaDocumentServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegates as given, without null checks; the asynchronous one is what every
        /// method below invokes.
        /// </summary>
        public IMultimediaDocumentServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The config parameter carries a HiXClassId attribute, yet only its name, declared type
        /// and value go into the ActionInfo.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> AddDocumentForPatientAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId = "MULTIMED_MULCONF")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference config, byte[] data, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Three entries in signature order: ("config", HiXObjectReference), ("data", byte[])
            // and ("options", ServiceViewOptions), each with the value passed in; the byte array
            // is passed along with no length or null check, so an empty or null array still
            // reaches the delegate.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("AddDocumentForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/AddDocumentForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/AddDocumentForPatientResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("config", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), config), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("data", typeof(byte[]), data), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // A non-null result that is not an ExchangeObject makes the cast throw
            // InvalidCastException.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetFilteredStudyDocumentsForPatientAsync(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Uses the same single-parameter layout as the other two query methods; only the
            // action name and the two identifier strings differ, so they are the only thing in the
            // ActionInfo that distinguishes these three calls.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetFilteredStudyDocumentsForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetFilteredStudyDocumentsForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetFilteredStudyDocumentsForPatientResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // The awaited object is cast to ExchangeCollection; ConfigureAwait(false) keeps the
            // continuation off the caller's synchronization context.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetPatientPortalDocumentsAsync(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // "options" is recorded even when null, since nothing checks it before the ActionInfo
            // is built.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetPatientPortalDocumentsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetPatientPortalDocuments", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetPatientPortalDocumentsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // A faulted task from the delegate rethrows its exception at this await instead of
            // producing a collection.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetHealthcareWorkerPortalDocumentsAsync(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Same shape as the patient portal query, with its own action name and identifier
            // strings and ExchangeCollection as the result type.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetHealthcareWorkerPortalDocumentsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetHealthcareWorkerPortalDocuments", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaDocumentService/GetHealthcareWorkerPortalDocumentsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Synchronous counterpart of the work delegate, returning the result object directly for
        /// the same ActionInfo input.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;

        /// <summary>
        /// Asynchronous work delegate that all four methods invoke with their ActionInfo; a null
        /// value here makes each call fail with NullReferenceException.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
	}
}

#pragma warning restore CS1591
