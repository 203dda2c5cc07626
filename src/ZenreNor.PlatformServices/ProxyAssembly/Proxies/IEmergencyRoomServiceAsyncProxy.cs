using ZenreNor.PlatformServices.EmergencyRoom.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Implements the async contract by describing each call as an ActionInfo and awaiting the
    /// supplied async transport function. Nothing is sent or validated here.
    /// </summary>
    public sealed class IEmergencyRoomServiceAsyncProxy : IEmergencyRoomServiceAsync, IServiceProxy
    {
        #region Private Fields

        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Returns a delegate to create this specific proxy.
        /// </summary>
        /// <returns>A delegate to create this specific proxy.</returns>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group converts to CreateServiceProxyDelegate, so NewProxy's parameter
            // list must stay identical to that delegate.
            return NewProxy;
        }

        /// <summary>
        /// Creates a new proxy.
        /// </summary>
        /// <param name="workFunc">The transfer function to use for requests to the backing service.</param>
        /// <param name="workAsyncFunc">The async transfer function to use for requests to the backing service.</param>
        /// <returns>A new proxy.</returns>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IEmergencyRoomServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Neither function is checked for null. A null async function only shows up as a
        /// NullReferenceException on the first call.
        /// </summary>
        public IEmergencyRoomServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        #endregion Public Methods
        /// <summary>
        /// Gets all of available er beds for the requested location.
        /// </summary>
        /// <param name="bedState">The required state of the bed</param>
        /// <param name="options">Generic query options for searching on non-standard hix attributes.</param>
        /// <returns></returns>

        public async Task<ExchangeCollection> GetEmergencyRoomBedsForMyLocationAsync(ERBedState bedState, ServiceQueryOptions options)
        {

            // The first argument keeps the Async suffix, but the action and reply URIs use the
            // contract operation name set by the Name values on the contract, so this and the sync
            // proxy address the same operation. Example: namespace +
            // "/IEmergencyRoomService/GetEmergencyRoomBedsForMyLocation", and the reply URI adds
            // "Response".
            var actionInfo = new ActionInfo("GetEmergencyRoomBedsForMyLocationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetEmergencyRoomBedsForMyLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetEmergencyRoomBedsForMyLocationResponse", new ActionParameterInfo[] { new ActionParameterInfo("bedState", typeof(ERBedState), bedState), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context. The cast throws InvalidCastException if the transport returns another type,
            // and a null result stays null.
            return (ExchangeCollection) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));

        }

        /// <summary>
        /// Gets the filter data to use when filtering or searching the list with active registrations.
        /// </summary>
        /// <param name="options">Options to further specialize the query.</param>
        /// <returns></returns>

        public async Task<ExchangeObject> GetMyActiveRegistrationFilterDataAsync(ServiceQueryOptions options)
        {

            // Parameter names and order in the ActionParameterInfo array must match the contract
            // method.
            var actionInfo = new ActionInfo("GetMyActiveRegistrationFilterDataAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetMyActiveRegistrationFilterData", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetMyActiveRegistrationFilterDataResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));

        }

        /// <summary>
        /// Lists all active registrations for the specified IDs respectively.
        /// </summary>
        /// <param name="locationId">The Id of the location the registrations are located on.In case of null the myLocation of the practitioner is used.</param>
        /// <param name="specialismIds">The Id of the specialisms the registration has.</param>
        /// <param name="practitionerId">The Id of the practitioner the registration is in charge off.In case of null the current user is used.</param>
        /// <param name="statusIds">The Ids of the status the registration has.</param>
        /// <param name="options">Options to further specialize the query.</param>
        /// <returns></returns>

        public async Task<ExchangeCollection> GetActiveRegistrationsAsync([HiXClassId("CSZISLIB_LOCCODE")] [HiXParameter(AllowNull = true)] HiXObjectReference locationId, [HiXClassId("CSZISLIB_SPEC")] HiXCollectionReference specialismIds, [HiXClassId("CSZISLIB_ARTS")] [HiXParameter(AllowNull = true)] HiXObjectReference practitionerId, [HiXClassId("SEH_SEHSTAT")] HiXCollectionReference statusIds, ServiceQueryOptions options)
        {

            // locationId and practitionerId may be null, as HiXParameter(AllowNull = true) allows,
            // and are passed on unchanged. The literal class ids must match the constants in
            // EmergencyRoomContractConstants.
            var actionInfo = new ActionInfo("GetActiveRegistrationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetActiveRegistrations", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetActiveRegistrationsResponse", new ActionParameterInfo[] { new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("specialismIds", typeof(HiXCollectionReference), specialismIds), new ActionParameterInfo("practitionerId", typeof(HiXObjectReference), practitionerId), new ActionParameterInfo("statusIds", typeof(HiXCollectionReference), statusIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));

        }

        /// <summary>
        /// Gets the emergency registration specified.
        /// </summary>
        /// <param name="emergencyRegistrationId">The ID of the registration to get</param>
        /// <param name="options">The service view options to get the registration with.</param>
        /// <returns>The Exchangeobject containing the registration with all fellow practitioners and practitionerassignments</returns>

        public async Task<ExchangeObject> GetEmergencyRegistrationAsync([HiXClassId("SEH_SEHREG")] HiXObjectReference emergencyRegistrationId, ServiceViewOptions options)
        {

            // The options here are ServiceViewOptions, unlike the query operations, and the
            // parameter info records that type.
            var actionInfo = new ActionInfo("GetEmergencyRegistrationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetEmergencyRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetEmergencyRegistrationResponse", new ActionParameterInfo[] { new ActionParameterInfo("emergencyRegistrationId", typeof(HiXObjectReference), emergencyRegistrationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject) (await _workAsyncFunc(actionInfo).ConfigureAwait(false));

        }
    }
}
