/*
 * Implements the activity-plan async contract by turning each call into an ActionInfo record and
 * handing it to a delegate supplied at construction, so the class itself does no transport or
 * service work. A factory gets NewProxy through NewProxyDelegate, passes in a synchronous and an
 * asynchronous work function, and gets back an IServiceProxy. Every contract method builds its
 * ActionInfo from an action name, a request and a response URI, its parameters and the expected
 * result type. It then awaits the asynchronous work function and casts the returned object to the
 * contract's result type.
 */
using System;
using System.CodeDom.Compiler;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IActivityPlanServiceAsyncProxy : IActivityPlanServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Every contract method routes through this delegate, and the object its task yields is
        /// cast straight to the method's result type, so it must produce an instance of that type.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns NewProxy as a method group converted to CreateServiceProxyDelegate, which
        /// compiles only while NewProxy's parameters and IServiceProxy return stay compatible with
        /// that delegate type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IActivityPlanServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegates as given, with no null check, so a null asynchronous delegate
        /// shows up as a NullReferenceException at the first contract call.
        /// </summary>
        public IActivityPlanServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetNursingActivitiesForPatientAsync([HiXClassId(ClassId = "VPK_CAVIEW")] HiXObjectReference selectedView, [HiXClassId(ClassId = "VPK_DIENST")] HiXObjectReference shift, bool groupByCategory, bool hideCompletedActivities, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options)
        {
            // The action name keeps the Async suffix, while both URIs use the bare operation name,
            // with Response appended for the reply. Parameter entries follow the signature order,
            // and each gives its declared type explicitly because a null reference has no runtime
            // type to report.
            ActionInfo actionInfo = new ActionInfo("GetNursingActivitiesForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/GetNursingActivitiesForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/GetNursingActivitiesForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("selectedView", typeof(HiXObjectReference), selectedView), new ActionParameterInfo("shift", typeof(HiXObjectReference), shift), new ActionParameterInfo("groupByCategory", typeof(bool), groupByCategory), new ActionParameterInfo("hideCompletedActivities", typeof(bool), hideCompletedActivities), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context. The reference cast passes a null result through as null and
            // throws InvalidCastException for an object of any other type.
            return (ExchangeCollection)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<bool> IsUserAllowedToMoveActivitiesAsync()
        {
            // With no parameters an empty array is passed, and the last ActionInfo argument is
            // false where the reference-returning methods pass null.
            ActionInfo actionInfo = new ActionInfo("IsUserAllowedToMoveActivitiesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/IsUserAllowedToMoveActivities", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/IsUserAllowedToMoveActivitiesResponse", new ActionParameterInfo[0], typeof(bool), false);
            // Unboxing to bool throws NullReferenceException if the task yields null and
            // InvalidCastException for any other boxed type, unlike the reference casts in the
            // other methods.
            return (bool)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> MoveActivitiesAsync([HiXClassId("VPK_ACTIV")] HiXCollectionReference activitiesToMove, DateTime toDate, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("MoveActivitiesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/MoveActivities", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/MoveActivitiesResponse", new ActionParameterInfo[] { new ActionParameterInfo("activitiesToMove", typeof(HiXCollectionReference), activitiesToMove), new ActionParameterInfo("toDate", typeof(DateTime), toDate), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> UpdateActivityAsync([HiXClassId("VPK_ACTIV")] HiXObjectReference activity, [HiXClassId("VPK_DIENST"), HiXParameter(AllowNull = true), HiXClassId(ClassId = "VPK_DIENST")] HiXObjectReference shift, [HiXParameter(AllowNull = true)] string description, [HiXParameter(AllowNull = true)] DateTime? toDateTime, ServiceViewOptions options)
        {
            // toDateTime is registered as DateTime? so a null value keeps its nullable type in the
            // parameter list. The shift, description and toDateTime entries may be null, as their
            // AllowNull attributes declare.
            ActionInfo actionInfo = new ActionInfo("UpdateActivityAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/UpdateActivity", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/UpdateActivityResponse", new ActionParameterInfo[] { new ActionParameterInfo("activity", typeof(HiXObjectReference), activity), new ActionParameterInfo("shift", typeof(HiXObjectReference), shift), new ActionParameterInfo("description", typeof(string), description), new ActionParameterInfo("toDateTime", typeof(DateTime?), toDateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)await this._workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
