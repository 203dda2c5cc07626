namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using ZenreNor.PlatformServices.Report.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    
    /// <summary>
    /// Holds no state beyond the two readonly delegates set in the constructor. Two instances built
    /// from the same delegates therefore behave identically, and the instance itself never changes
    /// after construction.
    /// </summary>
    public sealed class IReportServiceProxy : IReportService, IServiceProxy
    {
        /// <summary>
        /// Every contract method in this class routes through this delegate. Whatever it returns
        /// must be an ExchangeCollection or null: null casts through unchanged, but any other type
        /// makes the method throw InvalidCastException.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Stored alongside the synchronous delegate and takes the same ActionInfo, but yields a
        /// Task of the result object instead of the object itself.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Converts the NewProxy method group to CreateServiceProxyDelegate, which compiles only
		/// while NewProxy's signature matches that delegate type. Each call returns a new delegate
		/// instance pointing at the same static method.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() { return NewProxy; }

        /// <summary>
        /// Returns the proxy typed as IServiceProxy, so a caller must cast the result to
        /// IReportService before it can invoke report operations.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IReportServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Does not check its arguments. A null workFunc is stored as is and fails with
        /// NullReferenceException only when a contract method is first invoked.
        /// </summary>
        public IReportServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }
        
        /// <summary>
        /// The HiX attributes on the parameters are metadata only; nothing in this method reads
        /// them, so null or mismatched references are forwarded unchanged. The parameter names
        /// given to ActionInfo are string literals, so renaming a C# parameter leaves the name sent
        /// in the payload unchanged.
        /// </summary>
        public ExchangeCollection GenerateReportDynamic([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation()] [HiXParameter(AllowNull=true)] HiXObjectReference parameterObjectId, System.Collections.Generic.Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            // The arguments are, in order: operation name, request action URI, response action
            // URI, arguments in declaration order, expected result type, and a trailing null. The
            // same layout is repeated in every method below.
            var actionInfo = new ActionInfo(
                "GenerateReportDynamic",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateReportDynamic",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateReportDynamicResponse",
                new ActionParameterInfo[] {
                new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
				new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
				new ActionParameterInfo("filter", typeof(System.Collections.Generic.Dictionary<string, PostValue>), filter),
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            // Blocks on the synchronous delegate; any exception it throws propagates to the caller
            // unchanged.
            return ((ExchangeCollection)_workFunc(actionInfo));
        }
        
        /// <summary>
        /// Builds a payload identical to GenerateReportDynamic's, with the same four parameters,
        /// names and types. Only the operation name and the two action URIs differ, and they alone
        /// tell the handler which operation is wanted.
        /// </summary>
        public ExchangeCollection GeneratePatientSelectionReportDynamic([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation()] [HiXParameter(AllowNull=true)] HiXObjectReference parameterObjectId, System.Collections.Generic.Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                "GeneratePatientSelectionReportDynamic",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GeneratePatientSelectionReportDynamic",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GeneratePatientSelectionReportDynamicResponse",
                new ActionParameterInfo[] {
                new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
				new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
				new ActionParameterInfo("filter", typeof(System.Collections.Generic.Dictionary<string, PostValue>), filter),
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return ((ExchangeCollection)_workFunc(actionInfo));
        }
        
        /// <summary>
        /// Same payload shape as the two report methods above. Only the operation name and the
        /// action URIs select this operation.
        /// </summary>
        public ExchangeCollection GeneratePatientOrientedReportDynamic([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation()] [HiXParameter(AllowNull=true)] HiXObjectReference parameterObjectId, System.Collections.Generic.Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                "GeneratePatientOrientedReportDynamic",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GeneratePatientOrientedReportDynamic",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GeneratePatientOrientedReportDynamicResponse",
                new ActionParameterInfo[] {
                new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
				new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
				new ActionParameterInfo("filter", typeof(System.Collections.Generic.Dictionary<string, PostValue>), filter),
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return ((ExchangeCollection)_workFunc(actionInfo));
        }
        
        /// <summary>
        /// Takes the same four parameters and class-id attribute as the report methods, but the
        /// first argument is sent under the name "overviewId" rather than "reportId".
        /// </summary>
        public ExchangeCollection GenerateOverview([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference overviewId, [DisableHiXClassIdValidation()] [HiXParameter(AllowNull=true)] HiXObjectReference parameterObjectId, System.Collections.Generic.Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                "GenerateOverview",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateOverview",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateOverviewResponse",
                new ActionParameterInfo[] {
                new ActionParameterInfo("overviewId", typeof(HiXObjectReference), overviewId),
				new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
				new ActionParameterInfo("filter", typeof(System.Collections.Generic.Dictionary<string, PostValue>), filter),
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return ((ExchangeCollection)_workFunc(actionInfo));
        }
        
        /// <summary>
        /// Mirrors GenerateOverview, except the first argument is sent under the name
        /// "environmentVariableId" and carries a different class-id attribute.
        /// </summary>
        public ExchangeCollection GenerateOverviewForReference([HiXClassId("MAPPING_ENVVAR")] HiXObjectReference environmentVariableId, [DisableHiXClassIdValidation()] [HiXParameter(AllowNull=true)] HiXObjectReference parameterObjectId, System.Collections.Generic.Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                "GenerateOverviewForReference",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateOverviewForReference",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GenerateOverviewForReferenceResponse",
                new ActionParameterInfo[] {
                new ActionParameterInfo("environmentVariableId", typeof(HiXObjectReference), environmentVariableId),
				new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
				new ActionParameterInfo("filter", typeof(System.Collections.Generic.Dictionary<string, PostValue>), filter),
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return ((ExchangeCollection)_workFunc(actionInfo));
        }
        
        /// <summary>
        /// Sends only two arguments, the environment variable reference and the query options.
        /// There is no parameter object or filter dictionary in this payload.
        /// </summary>
        public ExchangeCollection GetSubDossierFilterDataForReference([HiXClassId("MAPPING_ENVVAR")] HiXObjectReference environmentVariableId, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                "GetSubDossierFilterDataForReference",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetSubDossierFilterDataForReference",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetSubDossierFilterDataForReferenceResponse",
                new ActionParameterInfo[] {
                new ActionParameterInfo("environmentVariableId", typeof(HiXObjectReference), environmentVariableId),
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return ((ExchangeCollection)_workFunc(actionInfo));
        }
        
        /// <summary>
        /// Has the same two-argument payload as GetSubDossierFilterDataForReference. Only the
        /// operation name and action URIs differ.
        /// </summary>
        public ExchangeCollection GetQuestionnaireTypesFilterDataForReference([HiXClassId("MAPPING_ENVVAR")] HiXObjectReference environmentVariableId, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                "GetQuestionnaireTypesFilterDataForReference",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetQuestionnaireTypesFilterDataForReference",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetQuestionnaireTypesFilterDataForReferenceResponse",
                new ActionParameterInfo[] {
                new ActionParameterInfo("environmentVariableId", typeof(HiXObjectReference), environmentVariableId),
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return ((ExchangeCollection)_workFunc(actionInfo));
        }
        
        /// <summary>
        /// Adds the input value name and a boolean to the report-style arguments. For example,
        /// passing true boxes the bool into the parameter array with declared type bool, so the
        /// handler receives it as an object and must unbox it.
        /// </summary>
        public ExchangeCollection GetInputValueLookup([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation()] [HiXParameter(AllowNull=true)] HiXObjectReference parameterObjectId, string inputValueName, System.Collections.Generic.Dictionary<string, PostValue> limitValues, bool isPatientSelection, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                "GetInputValueLookup",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookup",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookupResponse",
                new ActionParameterInfo[] {
                new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
				new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
				new ActionParameterInfo("inputValueName", typeof(string), inputValueName),
				new ActionParameterInfo("limitValues", typeof(System.Collections.Generic.Dictionary<string, PostValue>), limitValues),
				new ActionParameterInfo("isPatientSelection", typeof(bool), isPatientSelection),
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return ((ExchangeCollection)_workFunc(actionInfo));
        }
        
        /// <summary>
        /// Matches GetInputValueLookup, except a ReportExecutionType value replaces the
        /// isPatientSelection flag and is sent under the name "executionType".
        /// </summary>
        public ExchangeCollection GetInputValueLookupByExecutionType([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation()] [HiXParameter(AllowNull=true)] HiXObjectReference parameterObjectId, string inputValueName, System.Collections.Generic.Dictionary<string, PostValue> limitValues, ReportExecutionType executionType, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                "GetInputValueLookupByExecutionType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookupByExecutionType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookupByExecutionTypeResponse",
                new ActionParameterInfo[] {
                new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
				new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
				new ActionParameterInfo("inputValueName", typeof(string), inputValueName),
				new ActionParameterInfo("limitValues", typeof(System.Collections.Generic.Dictionary<string, PostValue>), limitValues),
				new ActionParameterInfo("executionType", typeof(ReportExecutionType), executionType),
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return ((ExchangeCollection)_workFunc(actionInfo));
        }
        
        /// <summary>
        /// Identifies the input by field name and LookupType instead of by input value name. Only
        /// here does limitValues carry an AllowNull attribute, but the proxy forwards null
        /// unchanged in every lookup method alike.
        /// </summary>
        public ExchangeCollection GetInputValueLookupByFieldName([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation()] [HiXParameter(AllowNull=true)] HiXObjectReference parameterObjectId, string inputFieldName, LookupType lookupType, [HiXParameter(AllowNull=true)] System.Collections.Generic.Dictionary<string, PostValue> limitValues, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                "GetInputValueLookupByFieldName",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookupByFieldName",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportService/GetInputValueLookupByFieldNameResponse",
                new ActionParameterInfo[] {
                new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
				new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId),
				new ActionParameterInfo("inputFieldName", typeof(string), inputFieldName),
				new ActionParameterInfo("lookupType", typeof(LookupType), lookupType),
				new ActionParameterInfo("limitValues", typeof(System.Collections.Generic.Dictionary<string, PostValue>), limitValues),
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            // As in the other methods, a null result is returned as null, while a
            // non-ExchangeCollection result throws at this cast.
            return ((ExchangeCollection)_workFunc(actionInfo));
        }
    }
}
