/*
 * Implements the asynchronous report contract by turning each call into an ActionInfo description
 * and handing it to a delegate supplied at construction. Each method packs its operation name, two
 * fixed action strings, its arguments with their declared types and the expected result type into
 * that description. It then awaits the asynchronous delegate and casts the object that delegate
 * yields to ExchangeCollection. The only state is the pair of delegates stored by the constructor,
 * and they are never reassigned. The proxy itself does no transport, validation or error handling,
 * so whatever the delegate returns or throws becomes the outcome of the returned task.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed, so no subclass can change the forwarding. Every contract member below is a thin
    /// adapter whose only dependency is the asynchronous delegate.
    /// </summary>
    public sealed class IReportServiceAsyncProxy : IReportServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Every contract method in this class routes through this delegate. It receives the
        /// ActionInfo describing the call and returns a task whose object result the calling method
        /// casts to its declared result type.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns NewProxy converted to a CreateServiceProxyDelegate, so code that only knows that
        /// delegate type can create this proxy. The conversion compiles only while NewProxy's
        /// parameter types and return type match the delegate.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Factory form of the constructor, typed as IServiceProxy. It adds no checks, so null
        /// delegates are accepted here as well.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IReportServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegates as given, with no null checks. A null async delegate only shows up
        /// when a method first calls it, as a NullReferenceException captured in the task that
        /// method returns.
        /// </summary>
        public IReportServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        /// <summary>
        /// The class-id and AllowNull attributes are metadata on the contract parameters. This body
        /// does not read them and forwards every argument unchanged, including null for
        /// parameterObjectId or filter.
        /// </summary>
        public async Task<ExchangeCollection> GenerateReportDynamicAsync([HiXClassIdAttribute("OVZGEN_OVZGEN")]HiXObjectReference reportId, [DisableHiXClassIdValidationAttribute][HiXParameterAttribute(AllowNull = true)]HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            // The first string is the method name including the Async suffix, while both action
            // strings use the name without it, the second with Response appended. The parameter
            // entries repeat each argument's name and declared type by hand, so renaming or
            // retyping a parameter requires changing the matching entry too. The final null
            // argument is the same in every method of this class.
            var actionInfo = new ActionInfo("GenerateReportDynamicAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateReportDynamic",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateReportDynamicResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
                    new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
                    new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            
            // ConfigureAwait(false) keeps the continuation from resuming on the caller's
            // synchronization context, so a caller that blocks on the task from such a context
            // does not wait on itself. The cast passes a null result through as null but throws
            // InvalidCastException if the delegate yields an object of any other type.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Has the same parameter list as GenerateReportDynamicAsync. The ActionInfo it builds
        /// differs only in the operation name and the two action strings, so those strings are all
        /// that separate the two calls.
        /// </summary>
        public async Task<ExchangeCollection> GeneratePatientSelectionReportDynamicAsync([HiXClassIdAttribute("OVZGEN_OVZGEN")]HiXObjectReference reportId, [DisableHiXClassIdValidationAttribute][HiXParameterAttribute(AllowNull = true)]HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GeneratePatientSelectionReportDynamicAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GeneratePatientSelectionReportDynamic",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GeneratePatientSelectionReportDynamicResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
                    new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
                    new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            
            // An exception thrown by the delegate, or a fault in the task it returns, reaches the
            // awaiting caller unchanged, because nothing here catches or wraps it.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Third report variant with the identical four-parameter list. As with the two before it,
        /// only the name and action strings in its ActionInfo differ.
        /// </summary>
        public async Task<ExchangeCollection> GeneratePatientOrientedReportDynamicAsync([HiXClassIdAttribute("OVZGEN_OVZGEN")]HiXObjectReference reportId, [DisableHiXClassIdValidationAttribute][HiXParameterAttribute(AllowNull = true)]HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            // For example, here the operation name is GeneratePatientOrientedReportDynamicAsync,
            // and both action strings end in GeneratePatientOrientedReportDynamic, the second
            // followed by Response.
            var actionInfo = new ActionInfo("GeneratePatientOrientedReportDynamicAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GeneratePatientOrientedReportDynamic",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GeneratePatientOrientedReportDynamicResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
                    new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
                    new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            
            // The cast target matches the result type recorded in the ActionInfo above. Keep the
            // two in step when changing the return type.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Takes overviewId in the first position, and the first parameter entry uses that name.
        /// Entry names follow each method's own C# parameter names rather than one shared name.
        /// </summary>
        public async Task<ExchangeCollection> GenerateOverviewAsync([HiXClassIdAttribute("OVZGEN_OVZGEN")]HiXObjectReference overviewId, [DisableHiXClassIdValidationAttribute][HiXParameterAttribute(AllowNull = true)]HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GenerateOverviewAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateOverview",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateOverviewResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("overviewId", typeof(HiXObjectReference), overviewId),
                    new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
                    new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The first argument carries a different class-id attribute value from the report methods.
        /// As elsewhere, that value is only metadata, and this body does not check the reference.
        /// </summary>
        public async Task<ExchangeCollection> GenerateOverviewForReferenceAsync([HiXClassIdAttribute("MAPPING_ENVVAR")]HiXObjectReference environmentVariableId, [DisableHiXClassIdValidationAttribute][HiXParameterAttribute(AllowNull = true)]HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GenerateOverviewForReferenceAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateOverviewForReference",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateOverviewForReferenceResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("environmentVariableId", typeof(HiXObjectReference), environmentVariableId),
                    new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
                    new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// One of two methods that send only the reference and options, with no parameterObjectId
        /// or filter, so its ActionInfo holds just two parameter entries.
        /// </summary>
        public async Task<ExchangeCollection> GetSubDossierFilterDataForReferenceAsync([HiXClassIdAttribute("MAPPING_ENVVAR")]HiXObjectReference environmentVariableId, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetSubDossierFilterDataForReferenceAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetSubDossierFilterDataForReference",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetSubDossierFilterDataForReferenceResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("environmentVariableId", typeof(HiXObjectReference), environmentVariableId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The ActionInfo built here differs from the one in
        /// GetSubDossierFilterDataForReferenceAsync only in the operation name and action strings.
        /// </summary>
        public async Task<ExchangeCollection> GetQuestionnaireTypesFilterDataForReferenceAsync([HiXClassIdAttribute("MAPPING_ENVVAR")]HiXObjectReference environmentVariableId, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetQuestionnaireTypesFilterDataForReferenceAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetQuestionnaireTypesFilterDataForReference",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetQuestionnaireTypesFilterDataForReferenceResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("environmentVariableId", typeof(HiXObjectReference), environmentVariableId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike the reference and dictionary arguments, isPatientSelection cannot be null. Its
        /// entry therefore always holds true or false, recorded with typeof(bool).
        /// </summary>
        public async Task<ExchangeCollection> GetInputValueLookupAsync([HiXClassIdAttribute("OVZGEN_OVZGEN")]HiXObjectReference reportId, [DisableHiXClassIdValidationAttribute][HiXParameterAttribute(AllowNull = true)]HiXObjectReference parameterObjectId, string inputValueName, Dictionary<string, PostValue> limitValues, bool isPatientSelection, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetInputValueLookupAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookup",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookupResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
                    new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
                    new ActionParameterInfo("inputValueName", typeof(string), inputValueName),
                    new ActionParameterInfo("limitValues", typeof(Dictionary<string, PostValue>), limitValues),
                    new ActionParameterInfo("isPatientSelection", typeof(bool), isPatientSelection),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Replaces the bool of GetInputValueLookupAsync with a ReportExecutionType, recorded with
        /// its enum type as the fifth entry. The entries keep the signature's order.
        /// </summary>
        public async Task<ExchangeCollection> GetInputValueLookupByExecutionTypeAsync([HiXClassIdAttribute("OVZGEN_OVZGEN")]HiXObjectReference reportId, [DisableHiXClassIdValidationAttribute][HiXParameterAttribute(AllowNull = true)]HiXObjectReference parameterObjectId, string inputValueName, Dictionary<string, PostValue> limitValues, ReportExecutionType executionType, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetInputValueLookupByExecutionTypeAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookupByExecutionType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookupByExecutionTypeResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
                    new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
                    new ActionParameterInfo("inputValueName", typeof(string), inputValueName),
                    new ActionParameterInfo("limitValues", typeof(Dictionary<string, PostValue>), limitValues),
                    new ActionParameterInfo("executionType", typeof(ReportExecutionType), executionType),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Here limitValues is also marked AllowNull = true, unlike in the other two lookup
        /// methods, and the field name and lookup type come before it. The body forwards a null
        /// dictionary the same way as any other value.
        /// </summary>
        public async Task<ExchangeCollection> GetInputValueLookupByFieldNameAsync([HiXClassIdAttribute("OVZGEN_OVZGEN")]HiXObjectReference reportId, [DisableHiXClassIdValidationAttribute][HiXParameterAttribute(AllowNull = true)]HiXObjectReference parameterObjectId, string inputFieldName, LookupType lookupType, [HiXParameterAttribute(AllowNull = true)]Dictionary<string, PostValue> limitValues, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetInputValueLookupByFieldNameAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookupByFieldName",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookupByFieldNameResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
                    new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
                    new ActionParameterInfo("inputFieldName", typeof(string), inputFieldName),
                    new ActionParameterInfo("lookupType", typeof(LookupType), lookupType),
                    new ActionParameterInfo("limitValues", typeof(Dictionary<string, PostValue>), limitValues),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            
            // Like every other member, this makes exactly one delegate call per invocation, with
            // no caching or retry, so each call reaches the delegate afresh.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

    }


}
