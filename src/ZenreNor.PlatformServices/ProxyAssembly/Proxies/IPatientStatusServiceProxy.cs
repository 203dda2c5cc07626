/*
 * Implements IPatientStatusService as a thin forwarding layer. Each method packages its operation
 * name, action and reply-action identifiers, its arguments with their declared names and types,
 * and its return type and default into an ActionInfo. It hands that to the synchronous work
 * delegate captured at construction and casts the returned object. Seven methods expect
 * ExchangeCollection, GetAnswerSetObject expects ExchangeObject, and GetLastAnswerSetDateTime
 * expects a DateTime. That last method differs from the rest because its result is unboxed to a
 * value type rather than cast to a reference type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.DDR.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Holds only the two readonly delegates supplied to the constructor; nothing else is cached
    /// between calls.
    /// </summary>
    public sealed class IPatientStatusServiceProxy : IPatientStatusService, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Assigned with the synchronous delegate but never invoked by the methods in this class.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The conversion of NewProxy to CreateServiceProxyDelegate compiles only while the
            // delegate type matches NewProxy's parameter and return types.
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IPatientStatusServiceProxy(workFunc, workAsyncFunc);
        }

        public IPatientStatusServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            // Delegates are stored without validation; a null workFunc throws
            // NullReferenceException only at the first method call.
            _workAsyncFunc = workAsyncFunc;
        }
        
        #region IPatientStatusService members
        
        public ExchangeCollection GetMyMobileAnswerOverviewTemplates(ServiceQueryOptions options)
        {
            // Options is the sole argument, so the action carries a single ActionParameterInfo.
            var actionInfo = new ActionInfo
            (
                name: "GetMyMobileAnswerOverviewTemplates",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetMyMobileAnswerOverviewTemplates",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetMyMobileAnswerOverviewTemplatesResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                returnType: typeof(ExchangeCollection),
                defaultReturnValue: null
            );
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public System.DateTime GetLastAnswerSetDateTime([HiXClassId(ClassId="VRLIJST_BEASJAB")] HiXObjectReference template, [DisableHiXClassIdValidation, HiXParameter(AllowNull=true)] HiXObjectReference linkedObject)
        {
            // Unlike the reference-returning methods, the default return value is
            // default(System.DateTime) rather than null, because the return type is a value type.
            var actionInfo = new ActionInfo
            (
                name: "GetLastAnswerSetDateTime",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetLastAnswerSetDateTime",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetLastAnswerSetDateTimeResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("template", typeof(HiXObjectReference), template),
                    new ActionParameterInfo("linkedObject", typeof(HiXObjectReference), linkedObject)
                },
                returnType: typeof(System.DateTime),
                defaultReturnValue: default(System.DateTime)
            );
            // Unboxing to System.DateTime throws NullReferenceException if the delegate returns
            // null and InvalidCastException if it returns any other type. Unlike the
            // ExchangeCollection casts elsewhere, a null result cannot pass through as null here.
            return (System.DateTime)_workFunc(actionInfo);
        }

        public ExchangeObject GetAnswerSetObject([HiXClassId(ClassId="VRLIJST_LSTOPSLG")] HiXObjectReference answerSet, [HiXClassId(ClassId="VRLIJST_BEASJAB")] HiXObjectReference template, ServiceViewOptions options)
        {
            // This is the single-object counterpart of GetAnswerSetObjects. It takes one
            // HiXObjectReference and ServiceViewOptions, and expects an ExchangeObject back.
            var actionInfo = new ActionInfo
            (
                name: "GetAnswerSetObject",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetObject",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetObjectResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("answerSet", typeof(HiXObjectReference), answerSet),
                    new ActionParameterInfo("template", typeof(HiXObjectReference), template),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                returnType: typeof(ExchangeObject),
                defaultReturnValue: null
            );
            // The ExchangeObject cast lets null through and throws InvalidCastException for an
            // object of any other type.
            return (ExchangeObject)_workFunc(actionInfo);
        }

        public ExchangeCollection GetAnswerSetObjects([HiXClassId(ClassId="VRLIJST_LSTOPSLG")] HiXCollectionReference answerSets, [HiXClassId(ClassId="VRLIJST_BEASJAB")] HiXObjectReference template, ServiceQueryOptions options)
        {
            // answerSets is declared as HiXCollectionReference, and that declared type is what its
            // ActionParameterInfo records, so the work delegate can tell it from the
            // single-reference form.
            var actionInfo = new ActionInfo
            (
                name: "GetAnswerSetObjects",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetObjects",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetObjectsResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("answerSets", typeof(HiXCollectionReference), answerSets),
                    new ActionParameterInfo("template", typeof(HiXObjectReference), template),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                returnType: typeof(ExchangeCollection),
                defaultReturnValue: null
            );
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetQuestionnairesForAddingAnswerSets([HiXClassId(ClassId="VRLIJST_BEASJAB")] HiXObjectReference template, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo
            (
                name: "GetQuestionnairesForAddingAnswerSets",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetQuestionnairesForAddingAnswerSets",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetQuestionnairesForAddingAnswerSetsResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("template", typeof(HiXObjectReference), template),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                returnType: typeof(ExchangeCollection),
                defaultReturnValue: null
            );
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetInputValueLookUp([HiXClassId(ClassId="VRLIJST_BEASJAB")] HiXObjectReference template, [DisableHiXClassIdValidation, HiXParameter(AllowNull=true)] HiXObjectReference linkedObject, string inputValueName, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            // filter is passed as its declared Dictionary<string, PostValue> type, and the method
            // makes no check on it, on inputValueName or on linkedObject before building the
            // action.
            var actionInfo = new ActionInfo
            (
                name: "GetInputValueLookUp",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetInputValueLookUp",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetInputValueLookUpResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("template", typeof(HiXObjectReference), template),
                    new ActionParameterInfo("linkedObject", typeof(HiXObjectReference), linkedObject),
                    new ActionParameterInfo("inputValueName", typeof(string), inputValueName),
                    new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                returnType: typeof(ExchangeCollection),
                defaultReturnValue: null
            );
            // As in the other collection-returning methods, the cast returns null for a null
            // result.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetAnswerSetsForTemplate([HiXClassId(ClassId="VRLIJST_BEASJAB")] HiXObjectReference template, [DisableHiXClassIdValidation, HiXParameter(AllowNull=true)] HiXObjectReference linkedObject, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            // The argument list is the same as GetInputValueLookUp's minus inputValueName; the
            // operation name and action identifiers are what distinguish the two calls.
            var actionInfo = new ActionInfo
            (
                name: "GetAnswerSetsForTemplate",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetsForTemplate",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetsForTemplateResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("template", typeof(HiXObjectReference), template),
                    new ActionParameterInfo("linkedObject", typeof(HiXObjectReference), linkedObject),
                    new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                returnType: typeof(ExchangeCollection),
                defaultReturnValue: null
            );
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetAnswerSetRecordObjectsWithDefaultSettings([HiXClassId(ClassId="VRLIJST_LSTOPSLG")] HiXObjectReference answerSet, ServiceQueryOptions options)
        {
            // The only inputs are the answer set reference and query options; no template is sent
            // with this call.
            var actionInfo = new ActionInfo
            (
                name: "GetAnswerSetRecordObjectsWithDefaultSettings",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetRecordObjectsWithDefaultSettings",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetRecordObjectsWithDefaultSettingsResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("answerSet", typeof(HiXObjectReference), answerSet),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                returnType: typeof(ExchangeCollection),
                defaultReturnValue: null
            );
            // The ExchangeCollection cast lets a null result through and throws
            // InvalidCastException for an object of any other type.
            return (ExchangeCollection)_workFunc(actionInfo);
        }
        #endregion
    }
}
