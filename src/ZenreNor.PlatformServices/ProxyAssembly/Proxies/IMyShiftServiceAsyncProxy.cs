/*
 * Exposes the my-shift async contract as a thin adapter: each method packs its arguments into an
 * ActionInfo, awaits the asynchronous work delegate given at construction, and casts the object it
 * yields. Instances come from NewProxy, which NewProxyDelegate hands out as a
 * CreateServiceProxyDelegate, so a factory can build proxies without naming this type. The methods
 * share no state beyond the two delegates fixed at construction, so no call depends on an earlier
 * one.
 */
using System;
using System.CodeDom.Compiler;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMyShiftServiceAsyncProxy : IMyShiftServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// This is the only path to the service for all five contract methods, and its result must
        /// already be of each method's declared result type.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Returns the proxy typed as IServiceProxy, so a caller needs a cast to
        /// IMyShiftServiceAsync to reach the contract methods.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IMyShiftServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        public IMyShiftServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetMyShiftBedOccupationItemsAsync(ServiceQueryOptions options)
        {
            // The single options argument is still wrapped in a one-entry parameter array with its
            // declared ServiceQueryOptions type, so the receiver sees it by name.
            ActionInfo actionInfo = new ActionInfo("GetMyShiftBedOccupationItemsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMyShiftService/GetMyShiftBedOccupationItems", "http://schemas.zenrenor.com/platformservices/servicecontract/IMyShiftService/GetMyShiftBedOccupationItemsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> GetMyShiftAnnotationForPatientAsync(ServiceViewOptions options)
        {
            // This call passes ServiceViewOptions and expects one ExchangeObject, where the call
            // above passes ServiceQueryOptions and expects an ExchangeCollection.
            ActionInfo actionInfo = new ActionInfo("GetMyShiftAnnotationForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMyShiftService/GetMyShiftAnnotationForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IMyShiftService/GetMyShiftAnnotationForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> UpdateMyShiftAnnotationValueAsync([HiXClassId(ClassId = "VPK_MSANNOTATION")] HiXObjectReference myShiftAnnotationToUpdate, string annotationValue, ServiceViewOptions options)
        {
            // The entry names myShiftAnnotationToUpdate and annotationValue travel as string
            // literals in the ActionInfo, so renaming the method parameters does not change what
            // the receiver sees.
            ActionInfo actionInfo = new ActionInfo("UpdateMyShiftAnnotationValueAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMyShiftService/UpdateMyShiftAnnotationValue", "http://schemas.zenrenor.com/platformservices/servicecontract/IMyShiftService/UpdateMyShiftAnnotationValueResponse", new ActionParameterInfo[] { new ActionParameterInfo("myShiftAnnotationToUpdate", typeof(HiXObjectReference), myShiftAnnotationToUpdate), new ActionParameterInfo("annotationValue", typeof(string), annotationValue), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> AddActivityToMyShiftAsync([HiXClassId(ClassId = "VPK_ACTIV")] HiXObjectReference nursingActivity, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("AddActivityToMyShiftAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMyShiftService/AddActivityToMyShift", "http://schemas.zenrenor.com/platformservices/servicecontract/IMyShiftService/AddActivityToMyShiftResponse", new ActionParameterInfo[] { new ActionParameterInfo("nursingActivity", typeof(HiXObjectReference), nursingActivity), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<bool> GetMyShiftEnabledServiceAsync()
        {
            // No arguments produce an empty parameter array, and the last ActionInfo argument is
            // false rather than null, as in the other bool-returning call in these proxies.
            ActionInfo actionInfo = new ActionInfo("GetMyShiftEnabledServiceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMyShiftService/GetMyShiftEnabledService", "http://schemas.zenrenor.com/platformservices/servicecontract/IMyShiftService/GetMyShiftEnabledServiceResponse", new ActionParameterInfo[0], typeof(bool), false);
            // Because this is an unboxing cast, a null task result raises NullReferenceException
            // instead of yielding false.
            return (bool)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
