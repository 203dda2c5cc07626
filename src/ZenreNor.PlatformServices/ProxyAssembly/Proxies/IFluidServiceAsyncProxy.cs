using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
// THIS FILE IS GENERATED. CHANGES WILL BE OVERWRITTEN.

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>Provides interaction with the <see cref="IFluidServiceAsync"/> service</summary>
    public sealed class IFluidServiceAsyncProxy : IFluidServiceAsync, IServiceProxy
    {
        /// <summary>Gets a delegate that creates a new instance of the <see cref="IFluidServiceAsyncProxy"/> class</summary>
        /// <returns>Returns a delegate that creates a new instance of the <see cref="IFluidServiceAsyncProxy"/> class</returns>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // Returning the method group lets a caller build proxies without knowing this type;
            // the delegate always creates a new, separate proxy around the work functions it is
            // given.
            return NewProxy;
        }

        /// <summary>Initializes a new instance of the <see cref="IFluidServiceAsyncProxy"/> class</summary>
        /// <param name="workFunc">Work function</param>
        /// <param name="workAsyncFunc">Work async function</param>
        /// <returns>Returns a new instance of the <see cref="IFluidServiceAsyncProxy"/> class</returns>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Both work functions are stored as given, with no null check; a null async function
            // fails only later, when a service method is first called.
            return new IFluidServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>Initializes a new instance of the <see cref="IFluidServiceAsyncProxy"/> class</summary>
        /// <param name="workFunc">Work function</param>
        /// <param name="workAsyncFunc">Work async function</param>
        public IFluidServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // The synchronous work function is kept but no method in this class calls it; every
            // call goes through the async one.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        ///<summary>Gets a specific fluid output from a session as a forms based exchange object</summary>
        ///<param name="sessionFluidLossId">The object id of the session fluid loss with class id 'METINGEN_FLUIDOUT'</param>
        ///<param name="options">The options used to transfer the exchange object (Forms mode) or to determine the data and state of the result exchange object.</param>
        ///<returns>Returns result of <see cref="IFluidServiceAsync.GetSessionFluidLossAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeObject> GetSessionFluidLossAsync([HiXClassId(ClassId = "METINGEN_FLUIDOUT")]HiXObjectReference sessionFluidLossId, ServiceViewOptions options)
        {
            // The action name comes from nameof, while the two URIs are literals. Renaming the
            // method changes the action name but not the request and response URIs, so the two can
            // drift apart.
            ActionInfo actionInfo = new ActionInfo(nameof(GetSessionFluidLossAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IFluidService/GetSessionFluidLoss", "http://schemas.zenrenor.com/platformservices/servicecontract/IFluidService/GetSessionFluidLossResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(sessionFluidLossId), typeof(HiXObjectReference), sessionFluidLossId),
                    new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options),
                }, typeof(ExchangeObject), null);

            // The cast relies on the work function returning an ExchangeObject or null for this
            // action. Any other type throws InvalidCastException here, after the remote call has
            // already been made.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        ///<summary>Gets a specific fluid administration from a session as a forms based exchange object</summary>
        ///<param name="sessionFluidAdministrationId">The object id of the session fluid administration with class id 'METINGEN_FLUIDIN'</param>
        ///<param name="options">The options used to transfer the exchange object (Forms mode) or to determine the data and state of the result exchange object.</param>
        ///<returns>Returns result of <see cref="IFluidServiceAsync.GetSessionFluidAdministrationAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeObject> GetSessionFluidAdministrationAsync([HiXClassId(ClassId = "METINGEN_FLUIDIN")]HiXObjectReference sessionFluidAdministrationId, ServiceViewOptions options)
        {
            // The parameter names passed through nameof must match the service contract. Renaming
            // sessionFluidAdministrationId therefore changes what is sent, not only the C# name.
            ActionInfo actionInfo = new ActionInfo(nameof(GetSessionFluidAdministrationAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IFluidService/GetSessionFluidAdministration", "http://schemas.zenrenor.com/platformservices/servicecontract/IFluidService/GetSessionFluidAdministrationResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(sessionFluidAdministrationId), typeof(HiXObjectReference), sessionFluidAdministrationId),
                    new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options),
                }, typeof(ExchangeObject), null);

            // ConfigureAwait(false) stops the continuation from being posted back to the caller's
            // synchronization context, so a caller that blocks on the result does not deadlock.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #region Private members

        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        #endregion
    }
}
