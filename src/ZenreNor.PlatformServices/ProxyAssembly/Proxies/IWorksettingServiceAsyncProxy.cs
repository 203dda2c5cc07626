/*
 * Implements the asynchronous worksetting service contract as a proxy that does no work itself.
 * Each method packs its call into an ActionInfo and hands it to the async delegate supplied at
 * construction. The ActionInfo carries the method name, a request action URI ending in the
 * operation name without the Async suffix, a response action URI that appends Response to it, one
 * descriptor per argument in signature order, and the expected result type. The object the
 * delegate's task yields is cast back to ExchangeObject or ExchangeCollection and returned.
 * NewProxyDelegate exposes NewProxy as a CreateServiceProxyDelegate, so a proxy can be built from
 * that delegate alone.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// The only state is the two readonly delegates set in the constructor. Each call builds its
    /// own ActionInfo in a local, so calls share nothing else held by this instance.
    /// </summary>
    public sealed class IWorksettingServiceAsyncProxy : IWorksettingServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Every contract method passes its finished ActionInfo here and awaits the returned task
        /// for the reply object, then casts that object itself.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the method group NewProxy converted to CreateServiceProxyDelegate, which
        /// compiles only because that delegate type has a signature compatible with NewProxy.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Returns the proxy typed as IServiceProxy, so code reaching it through the factory must
        /// cast to IWorksettingServiceAsync to call the contract methods.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IWorksettingServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Both delegates are stored as given. The async one must be non-null because every
        /// contract method invokes it.
        /// </summary>
        public IWorksettingServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
        public async Task<ExchangeObject> GetPatientGenericDossierAsync(ServiceViewOptions options)
        {
            // Each ActionParameterInfo pairs a name with the declared type from typeof, not the
            // argument's runtime type, so a null options still travels with the type
            // ServiceViewOptions. For example, GetPatientGenericDossierAsync maps to the request
            // URI ending GetPatientGenericDossier and the response URI ending
            // GetPatientGenericDossierResponse.
            var actionInfo = new ActionInfo("GetPatientGenericDossierAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetPatientGenericDossier", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetPatientGenericDossierResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // ConfigureAwait(false) lets the cast run on whichever thread completes the task
            // rather than a captured context. A result of another type throws
            // InvalidCastException, a null result returns null, and a fault from the delegate is
            // rethrown here.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetPatientGenericDossiersAsync(ServiceQueryOptions options)
        {
            // The return type handed to ActionInfo and the cast below both name
            // ExchangeCollection; keep them in step when editing any of these methods.
            var actionInfo = new ActionInfo("GetPatientGenericDossiersAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetPatientGenericDossiers", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetPatientGenericDossiersResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetMyWorksettingsAsync(ServiceQueryOptions options)
        {
            // Only the query options are sent, with no separate user argument in this call.
            var actionInfo = new ActionInfo("GetMyWorksettingsAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetMyWorksettings", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetMyWorksettingsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetMyViewsettingsAsync(ServiceQueryOptions options)
        {
            // Built the same way as GetMyWorksettingsAsync; only the operation name and URIs
            // differ.
            var actionInfo = new ActionInfo("GetMyViewsettingsAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetMyViewsettings", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetMyViewsettingsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetMyFilledViewsettingsForPatientAsync(ServiceQueryOptions options)
        {
            // No patient argument is passed separately here; the query options are the only
            // argument.
            var actionInfo = new ActionInfo("GetMyFilledViewsettingsForPatientAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetMyFilledViewsettingsForPatient", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetMyFilledViewsettingsForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// currentWorksetting is marked as allowed to be null; the proxy forwards it unchanged,
        /// null included, and records its type as HiXObjectReference either way.
        /// </summary>
        public async Task<ExchangeObject> GetMyPreferredWorksettingForPatientAsync([HiXParameter(AllowNull = true)][HiXClassId(ClassId = "DOSSIER_WERKSETTING")]HiXObjectReference currentWorksetting, ServiceViewOptions options)
        {
            // Descriptors follow signature order: currentWorksetting first, then options.
            var actionInfo = new ActionInfo("GetMyPreferredWorksettingForPatientAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetMyPreferredWorksettingForPatient", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetMyPreferredWorksettingForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("currentWorksetting", typeof(HiXObjectReference), currentWorksetting), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike currentWorksetting above, worksetting has no AllowNull marker, but this proxy
        /// forwards whatever value it receives.
        /// </summary>
        public async Task<ExchangeObject> GetWorksettingObjectAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")]HiXObjectReference worksetting, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("GetWorksettingObjectAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetWorksettingObject", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetWorksettingObjectResponse", new ActionParameterInfo[] { new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetWorksettingObjectsAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")]HiXObjectReference worksetting, ServiceQueryOptions options)
        {
            // Same arguments as GetWorksettingObjectAsync, except it takes query options and
            // returns a collection.
            var actionInfo = new ActionInfo("GetWorksettingObjectsAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetWorksettingObjects", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetWorksettingObjectsResponse", new ActionParameterInfo[] { new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// worksetting has no AllowNull marker, while worksettingObject may be null. Both are sent
        /// as HiXObjectReference descriptors in that order, ahead of options.
        /// </summary>
        public async Task<ExchangeCollection> GetFavoritesAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")]HiXObjectReference worksetting, [HiXParameter(AllowNull = true)][HiXClassId(ClassId = "DOSSIER_WSOBJECT")]HiXObjectReference worksettingObject, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetFavoritesAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetFavorites", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetFavoritesResponse", new ActionParameterInfo[] { new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting), new ActionParameterInfo("worksettingObject", typeof(HiXObjectReference), worksettingObject), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetDefaultStartActionsAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")]HiXObjectReference worksetting, [HiXParameter(AllowNull = true)][HiXClassId(ClassId = "DOSSIER_WSOBJECT")]HiXObjectReference worksettingObject, List<HiXObjectReference> subContextObjects, ServiceQueryOptions options)
        {
            // subContextObjects is recorded with the declared type List<HiXObjectReference> and
            // passed to ActionParameterInfo as given, with no check here for an empty or null
            // list.
            var actionInfo = new ActionInfo("GetDefaultStartActionsAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetDefaultStartActions", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetDefaultStartActionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting), new ActionParameterInfo("worksettingObject", typeof(HiXObjectReference), worksettingObject), new ActionParameterInfo("subContextObjects", typeof(List<HiXObjectReference>), subContextObjects), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Takes the same four arguments as GetDefaultStartActionsAsync, and its descriptor array
        /// is built in the same order; only the operation name and URIs differ.
        /// </summary>
        public async Task<ExchangeCollection> GetActionsAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")]HiXObjectReference worksetting, [HiXParameter(AllowNull = true)][HiXClassId(ClassId = "DOSSIER_WSOBJECT")]HiXObjectReference worksettingObject, List<HiXObjectReference> subContextObjects, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetActionsAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetActions", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetActionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting), new ActionParameterInfo("worksettingObject", typeof(HiXObjectReference), worksettingObject), new ActionParameterInfo("subContextObjects", typeof(List<HiXObjectReference>), subContextObjects), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Same four-argument shape as GetActionsAsync, again differing only in the operation name
        /// and URIs.
        /// </summary>
        public async Task<ExchangeCollection> GetOverviewsAsync([HiXClassId(ClassId = "DOSSIER_WERKSETTING")]HiXObjectReference worksetting, [HiXParameter(AllowNull = true)][HiXClassId(ClassId = "DOSSIER_WSOBJECT")]HiXObjectReference worksettingObject, List<HiXObjectReference> subContextObjects, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetOverviewsAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetOverviews", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetOverviewsResponse", new ActionParameterInfo[] { new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting), new ActionParameterInfo("worksettingObject", typeof(HiXObjectReference), worksettingObject), new ActionParameterInfo("subContextObjects", typeof(List<HiXObjectReference>), subContextObjects), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The practitioner reference carries a different class id attribute from the worksetting
        /// parameters, but in the ActionInfo it is just another HiXObjectReference named
        /// practitioner.
        /// </summary>
        public async Task<ExchangeObject> GetPreferredActiveGenericDossierForPractitionerAsync([HiXClassId(ClassId = "CSZISLIB_ARTS")]HiXObjectReference practitioner, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("GetPreferredActiveGenericDossierForPractitionerAsync", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetPreferredActiveGenericDossierForPractitioner", "http://schemas.vendor.example/platformservices/servicecontract/IWorksettingService/GetPreferredActiveGenericDossierForPractitionerResponse", new ActionParameterInfo[] { new ActionParameterInfo("practitioner", typeof(HiXObjectReference), practitioner), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
