using ZenreNor.PlatformServices.EmergencyRoom.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Implements the sync contract by describing each call as an ActionInfo and handing it to the
    /// supplied sync transport function, blocking until it returns.
    /// </summary>
    public sealed class IEmergencyRoomServiceProxy : IEmergencyRoomService, IServiceProxy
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
            // The method group converts to CreateServiceProxyDelegate, so NewProxy must keep that
            // delegate's parameter list.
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
            return new IEmergencyRoomServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Both functions are stored unchecked. A null sync function fails with
        /// NullReferenceException on the first call.
        /// </summary>
        public IEmergencyRoomServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        #endregion Public Methods
        /// <summary>
        /// Lists all the beds for the myLocation of the pratitioner.
        /// </summary>
        /// <param name="bedState">The state the beds should have.</param>
        /// <param name="options">Options to further specialize the query.</param>
        /// <returns></returns>

        public ExchangeCollection GetEmergencyRoomBedsForMyLocation(ERBedState bedState, ServiceQueryOptions options)
        {

            // The action and reply URIs are the same as in the async proxy, so both reach one
            // operation. Only the first argument differs, without the Async suffix here. The reply
            // URI is the action URI plus "Response".
            var actionInfo = new ActionInfo("GetEmergencyRoomBedsForMyLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetEmergencyRoomBedsForMyLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetEmergencyRoomBedsForMyLocationResponse", new ActionParameterInfo[] { new ActionParameterInfo("bedState", typeof(ERBedState), bedState), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Direct cast: an object of another type from the transport throws
            // InvalidCastException, and null is returned as null.
            return (ExchangeCollection) _workFunc(actionInfo);

        }

        /// <summary>
        /// Gets the filter data to use when filtering or searching the list with active registrations.
        /// </summary>
        /// <param name="options">Options to further specialize the query.</param>
        /// <returns></returns>

        public ExchangeObject GetMyActiveRegistrationFilterData(ServiceQueryOptions options)
        {

            // The array holds one entry per contract parameter, with the same name and in the same
            // order.
            var actionInfo = new ActionInfo("GetMyActiveRegistrationFilterData", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetMyActiveRegistrationFilterData", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetMyActiveRegistrationFilterDataResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject) _workFunc(actionInfo);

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

        public ExchangeCollection GetActiveRegistrations([HiXClassId("CSZISLIB_LOCCODE")] [HiXParameter(AllowNull = true)] HiXObjectReference locationId, [HiXClassId("CSZISLIB_SPEC")] HiXCollectionReference specialismIds, [HiXClassId("CSZISLIB_ARTS")] [HiXParameter(AllowNull = true)] HiXObjectReference practitionerId, [HiXClassId("SEH_SEHSTAT")] HiXCollectionReference statusIds, ServiceQueryOptions options)
        {

            // A null locationId or practitionerId is allowed by HiXParameter(AllowNull = true) and
            // passed on as null. The literal class ids must stay in step with
            // EmergencyRoomContractConstants.
            var actionInfo = new ActionInfo("GetActiveRegistrations", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetActiveRegistrations", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetActiveRegistrationsResponse", new ActionParameterInfo[] { new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("specialismIds", typeof(HiXCollectionReference), specialismIds), new ActionParameterInfo("practitionerId", typeof(HiXObjectReference), practitionerId), new ActionParameterInfo("statusIds", typeof(HiXCollectionReference), statusIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // The result type declared in the ActionInfo must match this cast.
            return (ExchangeCollection) _workFunc(actionInfo);

        }

        /// <summary>
        /// Gets the emergency registration specified.
        /// </summary>
        /// <param name="emergencyRegistrationId">The ID of the registration to get</param>
        /// <param name="options">The service view options to get the registration with.</param>
        /// <returns>The Exchangeobject containing the registration with all fellow practitioners and practitionerassignments</returns>

        public ExchangeObject GetEmergencyRegistration([HiXClassId("SEH_SEHREG")] HiXObjectReference emergencyRegistrationId, ServiceViewOptions options)
        {

            // The declared type of options is ServiceViewOptions, so the parameter info differs
            // from the query operations.
            var actionInfo = new ActionInfo("GetEmergencyRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetEmergencyRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmergencyRoomService/GetEmergencyRegistrationResponse", new ActionParameterInfo[] { new ActionParameterInfo("emergencyRegistrationId", typeof(HiXObjectReference), emergencyRegistrationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject) _workFunc(actionInfo);

        }
    }
}
