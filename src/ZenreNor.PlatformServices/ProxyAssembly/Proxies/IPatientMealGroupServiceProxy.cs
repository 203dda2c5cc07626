/*
 * Implements IPatientMealGroupService as a thin forwarder. Each method describes its call as an
 * ActionInfo holding the action name, request and response URIs, the arguments by name and type,
 * and the expected result type. It then runs the call through the synchronous work function
 * supplied at construction and casts the result. One method returns a collection for patient
 * selection and the other a single object. Both take the date, and the first also takes a menu
 * target group and a location.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IPatientMealGroupServiceProxy : IPatientMealGroupService, IServiceProxy
    {
        private readonly Func<ActionInfo, Object> _workFunc;
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

       public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            return new IPatientMealGroupServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both work functions exactly as given; every call made later on this proxy goes
        /// through _workFunc.
        /// </summary>
        public IPatientMealGroupServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public ExchangeCollection GetPatientMealGroupsForPatientSelection(
            DateTime date, 
            [HiXClassIdAttribute(ClassId = "NUT_MENUTARGETGROUP")] 
            HiXObjectReference menuTargetGroup, 
            [HiXClassIdAttribute(ClassId = "CSZISLIB_LOCATION")] 
            [HiXParameter(true)] 
            HiXObjectReference location,
            ServiceQueryOptions options)
        {
            // The four parameters are recorded in the same order as the method signature. location
            // carries HiXParameter(true) and, like the other arguments, is passed on here without
            // any check.
            var actionInfo = new ActionInfo(
                 "GetPatientMealGroupsForPatientSelection",
                 "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMealGroupService/GetPatientMealGroupsForPatientSelection",
                 "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMealGroupService/GetPatientMealGroupsForPatientSelectionResponse",
                 new ActionParameterInfo[]
                     {
                         new ActionParameterInfo("date", typeof (DateTime), date),
                         new ActionParameterInfo("menuTargetGroup", typeof (HiXObjectReference), menuTargetGroup),
                         new ActionParameterInfo("location", typeof (HiXObjectReference), location),
                         new ActionParameterInfo("options", typeof (ServiceQueryOptions), options),
                     },
                 typeof (ExchangeCollection)
             , null);

            return (ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Takes no object reference, only a date and view options, so the ActionInfo lists just
        /// those two parameters.
        /// </summary>
        public ExchangeObject GetPatientMealGroupForPatient(DateTime date, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo(
                 "GetPatientMealGroupForPatient",
                 "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMealGroupService/GetPatientMealGroupForPatient",
                 "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMealGroupService/GetPatientMealGroupForPatientResponse",
                 new ActionParameterInfo[]
                     {
                         new ActionParameterInfo("date", typeof (DateTime), date),
                         new ActionParameterInfo("options", typeof (ServiceViewOptions), options),
                     },
                 typeof (ExchangeObject)
             , null);

            // Casts to ExchangeObject, matching the typeof(ExchangeObject) recorded in the
            // ActionInfo above; a result of another type throws InvalidCastException.
            return (ExchangeObject)_workFunc(actionInfo);
        }
    }
}
