/*
 * Stands in for IMealMomentService by turning each of its three queries into an ActionInfo and
 * passing it to the synchronous work function given at construction. All three methods share one
 * shape. A date, a menu target group reference and query options are listed as named, typed
 * parameters in signature order, the expected ExchangeCollection type is recorded, and the
 * returned object is cast to that type. NewProxy builds instances, and NewProxyDelegate hands
 * NewProxy out as a CreateServiceProxyDelegate so a proxy can be created without naming this
 * class.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMealMomentServiceProxy : IMealMomentService, IServiceProxy
    {
        /// <summary>
        /// Both work functions are fixed at construction and shared by every call on this instance;
        /// the constructor stores them without checking for null.
        /// </summary>
        private readonly Func<ActionInfo, Object> _workFunc;
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

       public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            return new IMealMomentServiceProxy(workFunc, workAsyncFunc);
        }

        public IMealMomentServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public ExchangeCollection GetPlannableMealMomentsOnDate(
            DateTime date, 
            [HiXClassIdAttribute("NUT_MENUTARGETGROUP")] 
            [HiXClassIdAttribute(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, 
            ServiceQueryOptions options)
        {
            // The parameter names are string literals separate from the C# parameter names, so
            // renaming a method parameter does not change the names recorded in the ActionInfo.
            // Keep the literals in step with the contract.
            var actionInfo = new ActionInfo(
                 "GetPlannableMealMomentsOnDate",
                 "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetPlannableMealMomentsOnDate",
                 "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetPlannableMealMomentsOnDateResponse",
                 new ActionParameterInfo[]
                     {
                         new ActionParameterInfo("date", typeof (DateTime), date),
                         new ActionParameterInfo("menuTargetGroup", typeof (HiXObjectReference), menuTargetGroup),
                         new ActionParameterInfo("options", typeof (ServiceQueryOptions), options),
                     },
                 typeof (ExchangeCollection)
             , null);

            // Casts the work function's result; an object of any other type makes this throw
            // InvalidCastException.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetSortedMealMomentsOnDatesToQuery(
            DateTime date, 
            [HiXClassIdAttribute("NUT_MENUTARGETGROUP")] 
            [HiXClassIdAttribute(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, 
            ServiceQueryOptions options)
        {
            // Takes the same arguments as GetPlannableMealMomentsOnDate. Only the action name and
            // the two URIs built from it differ, and those are the only fields in this ActionInfo
            // that distinguish the two operations.
            var actionInfo = new ActionInfo(
                 "GetSortedMealMomentsOnDatesToQuery",
                 "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetSortedMealMomentsOnDatesToQuery",
                 "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetSortedMealMomentsOnDatesToQueryResponse",
                 new ActionParameterInfo[]
                     {
                         new ActionParameterInfo("date", typeof (DateTime), date),
                         new ActionParameterInfo("menuTargetGroup", typeof (HiXObjectReference), menuTargetGroup),
                         new ActionParameterInfo("options", typeof (ServiceQueryOptions), options),
                     },
                 typeof (ExchangeCollection)
             , null);

            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetPlannableMealMomentsOnDateForPatient(DateTime date, 
            [HiXParameterAttribute(AllowNull = true)] 
            [HiXClassIdAttribute(ClassId = "NUT_MENUTARGETGROUP")] 
            HiXObjectReference menuTargetGroup,
            ServiceQueryOptions options)
        {
            // menuTargetGroup is marked AllowNull on this method, and the proxy adds no check of
            // its own, so a null reference goes into the ActionInfo unchanged.
            var actionInfo = new ActionInfo(
                "GetPlannableMealMomentsOnDateForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetPlannableMealMomentsOnDateForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetPlannableMealMomentsOnDateForPatientResponse",
                new ActionParameterInfo[]
                    {
                        new ActionParameterInfo("date", typeof (DateTime), date),
                        new ActionParameterInfo("menuTargetGroup", typeof (HiXObjectReference), menuTargetGroup),
                        new ActionParameterInfo("options", typeof (ServiceQueryOptions), options),
                    },
                typeof (ExchangeCollection)
            , null);

            return (ExchangeCollection)_workFunc(actionInfo);
        }
    }
}
