/*
 * Turns calls on the measurements service contract into action descriptions and passes each one to
 * a handler given at construction. Each contract method builds one ActionInfo holding its name, a
 * request URI and a response URI, its arguments as name/type/value entries, its return type and
 * that type's default value. It passes the ActionInfo once to the synchronous work delegate and
 * casts the object that comes back to the declared return type. The proxy's only state is the pair
 * of delegates set in the constructor, so calls do not depend on each other and may come in any
 * order. Nothing here reads the class-id attributes, sends anything or handles errors; all of that
 * lies behind the delegate.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies {
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using ZenreNor.PlatformServices.Measurements.Contracts;
    using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Versioning;

    /// <summary>
    /// Implements both the contract interface and IServiceProxy. Every method follows one pattern:
    /// the action name string equals the C# method name, the request URI is the contract namespace
    /// followed by that name, and the response URI is the request URI with Response appended. A new
    /// contract method must copy this pattern exactly, because the strings are the only thing that
    /// tells the handler which operation to run.
    /// </summary>
    public sealed class IMeasurementsServiceProxy : ZenreNor.PlatformServices.Measurements.Contracts.IMeasurementsService, IServiceProxy
    {
        /// <summary>
        /// Synchronous handler that receives each ActionInfo and returns the raw result as object.
        /// Each contract method calls it exactly once and casts the result, so it must return an
        /// instance of the declared return type. For reference return types it may also return
        /// null. Any other type makes the cast throw InvalidCastException.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns NewProxy through a method-group conversion, so CreateServiceProxyDelegate must
        /// take the same two delegate parameters and return something IServiceProxy converts to.
        /// Each call of the returned delegate builds a fresh proxy.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;
        /// <summary>
        /// Wraps the constructor so a factory can get instances typed as IServiceProxy. Both
        /// delegates are passed through unchanged.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) => new IMeasurementsServiceProxy(workFunc, workAsyncFunc);

        /// <summary>
        /// Stores both delegates without checking them. A null workFunc shows up only when a
        /// contract method first invokes it, which then throws NullReferenceException.
        /// </summary>
        public IMeasurementsServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The templateId parameter carries the METINGEN_PARSJABL class-id attribute, which is
        /// metadata only and is not read by this method. The arguments go into the parameter array
        /// in declaration order, each labelled with its C# name as a string. Renaming a parameter
        /// without editing its string changes the name the handler sees.
        /// </summary>
        public ExchangeObject GetChartData([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, ServiceQueryOptions options)
        {
            // The last two ActionInfo arguments are the expected result type and that type's
            // default value; for ExchangeObject the default is null. The array records each
            // parameter's declared type through typeof, so a null argument still arrives with its
            // type.
            var action = new ActionInfo("GetChartData", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetChartData", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetChartDataResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            // A null result from the handler passes this reference cast and reaches the caller as
            // null. A result of any other type throws InvalidCastException here.
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Has the same shape as GetChartData with contextObjectId added. That parameter is tagged
        /// DisableHiXClassIdValidation instead of a class id, and it sits between templateId and
        /// options in both the signature and the array.
        /// </summary>
        public ExchangeObject GetChartDataWithContext([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, [DisableHiXClassIdValidation] HiXObjectReference contextObjectId, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetChartDataWithContext", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetChartDataWithContext", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetChartDataWithContextResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Has the same parameters and attribute as GetChartData. Only the action name and URIs
        /// differ, so those strings alone tell the handler whether chart or tabular data is wanted.
        /// </summary>
        public ExchangeObject GetTabularData([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetTabularData", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetTabularData", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetTabularDataResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Every method with CombinedTemplate in its name tags templateId METINGEN_SJABVERZ, while
        /// the matching methods without it use METINGEN_PARSJABL. Apart from that tag and the
        /// strings, this method matches GetTabularData.
        /// </summary>
        public ExchangeObject GetTabularDataByCombinedTemplate([HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference templateId, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetTabularDataByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetTabularDataByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetTabularDataByCombinedTemplateResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// The only parameter is options, so the array has a single entry and no template or
        /// context reference is sent with the action.
        /// </summary>
        public ExchangeObject GetTabularDataForCurrentApplication(ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetTabularDataForCurrentApplication", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetTabularDataForCurrentApplication", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetTabularDataForCurrentApplicationResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Uses the same three entries as GetChartDataWithContext: templateId, then the unvalidated
        /// contextObjectId, then options. It differs only in the action name and URIs.
        /// </summary>
        public ExchangeObject GetTabularDataWithContext([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, [DisableHiXClassIdValidation] HiXObjectReference contextObjectId, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetTabularDataWithContext", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetTabularDataWithContext", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetTabularDataWithContextResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Combines both variations: a METINGEN_SJABVERZ template and an unvalidated context
        /// reference, stored in the order templateId, contextObjectId, options.
        /// </summary>
        public ExchangeObject GetTabularDataWithContextByCombinedTemplate([HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference templateId, [DisableHiXClassIdValidation] HiXObjectReference contextObjectId, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetTabularDataWithContextByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetTabularDataWithContextByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetTabularDataWithContextByCombinedTemplateResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// The three references carry three different tags (METINGEN_PARSJABL, METINGEN_METINGEN,
        /// METINGEN_PARAMS) but share one C# type. Swapping two of them at a call site still
        /// compiles, and the values would then go out under the wrong names. The array keeps the
        /// order template, measurements, parameter definition, options.
        /// </summary>
        public ExchangeObject GetMeasurementValue([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, [HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterDefinitionId, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetMeasurementValue", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementValue", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementValueResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("measurementsId", typeof(HiXObjectReference), measurementsId), new ActionParameterInfo("parameterDefinitionId", typeof(HiXObjectReference), parameterDefinitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// The argument order differs from GetMeasurementValue: measurementsId, values,
        /// parameterDefinitionId, options. The array follows this signature, and values is recorded
        /// as PostValues. Like the other write methods here, it takes ServiceViewOptions rather
        /// than ServiceQueryOptions.
        /// </summary>
        public ExchangeObject PostMeasurementValue([HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId, PostValues values, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterDefinitionId, ServiceViewOptions options)
        {
            var action = new ActionInfo("PostMeasurementValue", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/PostMeasurementValue", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/PostMeasurementValueResponse", new ActionParameterInfo[] { new ActionParameterInfo("measurementsId", typeof(HiXObjectReference), measurementsId), new ActionParameterInfo("values", typeof(PostValues), values), new ActionParameterInfo("parameterDefinitionId", typeof(HiXObjectReference), parameterDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Builds a two-entry array, measurementsId then options, and casts the handler's answer to
        /// ExchangeObject even though the operation removes data.
        /// </summary>
        public ExchangeObject DeleteMeasurement([HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId, ServiceViewOptions options)
        {
            var action = new ActionInfo("DeleteMeasurement", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/DeleteMeasurement", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/DeleteMeasurementResponse", new ActionParameterInfo[] { new ActionParameterInfo("measurementsId", typeof(HiXObjectReference), measurementsId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Has the same argument list as DeleteMeasurement. Only the action name and URIs tell the
        /// handler to read rather than delete, so a copied method that keeps the wrong name string
        /// would run the other operation.
        /// </summary>
        public ExchangeObject GetMeasurement([HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId, ServiceViewOptions options)
        {
            var action = new ActionInfo("GetMeasurement", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurement", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementResponse", new ActionParameterInfo[] { new ActionParameterInfo("measurementsId", typeof(HiXObjectReference), measurementsId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// This is the first method returning ExchangeCollection; every method here with that
        /// return type takes ServiceQueryOptions. parameterFilter is a HiXCollectionReference
        /// tagged AllowNull and, through the named ClassId property, METINGEN_PARAMS. A null filter
        /// is stored as a null value next to its recorded type.
        /// </summary>
        public ExchangeCollection GetMeasurements([HiXParameter(AllowNull = true), HiXClassId(ClassId = "METINGEN_PARAMS")] HiXCollectionReference parameterFilter, ServiceQueryOptions options)
        {
            // Here typeof(ExchangeCollection) is the result type handed to the handler, and null
            // is passed as its default value.
            var action = new ActionInfo("GetMeasurements", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurements", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementsResponse", new ActionParameterInfo[] { new ActionParameterInfo("parameterFilter", typeof(HiXCollectionReference), parameterFilter), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// contextObjectId comes before parameterFilter in both the signature and the array. The
        /// context skips class-id validation, and the filter may be null.
        /// </summary>
        public ExchangeCollection GetMeasurementsForContext([DisableHiXClassIdValidation] HiXObjectReference contextObjectId, [HiXParameter(AllowNull = true), HiXClassId(ClassId = "METINGEN_PARAMS")] HiXCollectionReference parameterFilter, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetMeasurementsForContext", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementsForContext", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementsForContextResponse", new ActionParameterInfo[] { new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId), new ActionParameterInfo("parameterFilter", typeof(HiXCollectionReference), parameterFilter), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// days is an int, so it is boxed when stored; no range check happens here, and zero or
        /// negative values go through unchanged. For example, a call with template t, days 7 and
        /// options o gives three entries: templateId with type HiXObjectReference and value t, days
        /// with type int and value 7, and options with type ServiceQueryOptions and value o.
        /// </summary>
        public ExchangeCollection GetLastMeasurementValuesInPeriod([HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference templateId, int days, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetLastMeasurementValuesInPeriod", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetLastMeasurementValuesInPeriod", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetLastMeasurementValuesInPeriodResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("days", typeof(int), days), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// values is declared as List&lt;PostParameterValue&gt;, and that exact generic type is
        /// recorded for the entry. The order is measurementsId, values, options.
        /// </summary>
        public ExchangeObject UpdateMeasurements([HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId, List<PostParameterValue> values, ServiceViewOptions options)
        {
            var action = new ActionInfo("UpdateMeasurements", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/UpdateMeasurements", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/UpdateMeasurementsResponse", new ActionParameterInfo[] { new ActionParameterInfo("measurementsId", typeof(HiXObjectReference), measurementsId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// contextId carries two attributes: it skips class-id validation and allows null. The
        /// array order is template, values, context, options.
        /// </summary>
        public ExchangeObject AddMeasurements([HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference templateId, List<PostParameterValue> values, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference contextId, ServiceViewOptions options)
        {
            var action = new ActionInfo("AddMeasurements", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddMeasurements", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddMeasurementsResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Takes a bool ignoreWarnings instead of an options object, and it is boxed into the
        /// array.
        /// </summary>
        public List<MeasurementParameterValidationResult> ValidateMeasurement([HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference templateId, List<PostParameterValue> values, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference contextId, bool ignoreWarnings)
        {
            var action = new ActionInfo("ValidateMeasurement", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/ValidateMeasurement", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/ValidateMeasurementResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("ignoreWarnings", typeof(bool), ignoreWarnings) }, typeof(List<MeasurementParameterValidationResult>), null);
            // The cast to List<MeasurementParameterValidationResult> converts nothing. The handler
            // must return that exact list type, because an array or any other collection of
            // results throws InvalidCastException. Null reaches the caller as null.
            return (List<MeasurementParameterValidationResult>)_workFunc(action);
        }

        /// <summary>
        /// Has a signature identical to AddMeasurements; the two differ only in the action name and
        /// URIs the handler receives.
        /// </summary>
        public ExchangeObject AddMeasurementIfValid([HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference templateId, List<PostParameterValue> values, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference contextId, ServiceViewOptions options)
        {
            var action = new ActionInfo("AddMeasurementIfValid", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddMeasurementIfValid", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddMeasurementIfValidResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Mirrors AddMeasurements with templateId tagged METINGEN_SJABVERZ. contextId is still
        /// nullable and unvalidated.
        /// </summary>
        public ExchangeObject AddMeasurementsByCombinedTemplate([HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId, List<PostParameterValue> values, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference contextId, ServiceViewOptions options)
        {
            var action = new ActionInfo("AddMeasurementsByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddMeasurementsByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddMeasurementsByCombinedTemplateResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Mirrors ValidateMeasurement for a METINGEN_SJABVERZ template and has the same return
        /// type and cast rule. ignoreWarnings is the fourth entry.
        /// </summary>
        public List<MeasurementParameterValidationResult> ValidateMeasurementByCombinedTemplate([HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId, List<PostParameterValue> values, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference contextId, bool ignoreWarnings)
        {
            var action = new ActionInfo("ValidateMeasurementByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/ValidateMeasurementByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/ValidateMeasurementByCombinedTemplateResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("ignoreWarnings", typeof(bool), ignoreWarnings) }, typeof(List<MeasurementParameterValidationResult>), null);
            return (List<MeasurementParameterValidationResult>)_workFunc(action);
        }

        /// <summary>
        /// Mirrors AddMeasurementIfValid for a METINGEN_SJABVERZ template. The four entries are
        /// template, values, context, options.
        /// </summary>
        public ExchangeObject AddMeasurementByCombinedTemplateIfValid([HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId, List<PostParameterValue> values, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference contextId, ServiceViewOptions options)
        {
            var action = new ActionInfo("AddMeasurementByCombinedTemplateIfValid", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddMeasurementByCombinedTemplateIfValid", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddMeasurementByCombinedTemplateIfValidResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Has three arguments: a METINGEN_SJABVERZ template, a nullable unvalidated context and
        /// view options. The result is cast to ExchangeObject.
        /// </summary>
        public ExchangeObject GetCombinedTemplateForDataSource([HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference contextId, ServiceViewOptions options)
        {
            var action = new ActionInfo("GetCombinedTemplateForDataSource", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetCombinedTemplateForDataSource", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetCombinedTemplateForDataSourceResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Like GetTabularDataForCurrentApplication, it sends options only, but it expects an
        /// ExchangeCollection back.
        /// </summary>
        public ExchangeCollection GetMyMeasurementOverviewTemplates(ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetMyMeasurementOverviewTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMyMeasurementOverviewTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMyMeasurementOverviewTemplatesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Expects an int: the ActionInfo gets typeof(int) and the default 0. The cast unboxes, so
        /// the handler must return a boxed int. Null throws NullReferenceException, and a boxed
        /// long or short throws InvalidCastException.
        /// </summary>
        public int GetMeasurementSessionInsertedMaterialsCountForDataObject([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, bool onlyActive)
        {
            var action = new ActionInfo("GetMeasurementSessionInsertedMaterialsCountForDataObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsCountForDataObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsCountForDataObjectResponse", new ActionParameterInfo[] { new ActionParameterInfo("dataObjectId", typeof(HiXObjectReference), dataObjectId), new ActionParameterInfo("onlyActive", typeof(bool), onlyActive) }, typeof(int), 0);
            return (int)_workFunc(action);
        }

        /// <summary>
        /// Is the collection counterpart of the count method above. It has the same dataObjectId
        /// and onlyActive entries, plus options as a third entry.
        /// </summary>
        public ExchangeCollection GetMeasurementSessionInsertedMaterialsForDataObject([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, bool onlyActive, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetMeasurementSessionInsertedMaterialsForDataObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForDataObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForDataObjectResponse", new ActionParameterInfo[] { new ActionParameterInfo("dataObjectId", typeof(HiXObjectReference), dataObjectId), new ActionParameterInfo("onlyActive", typeof(bool), onlyActive), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Expects a DateTime with default(DateTime), which is DateTime.MinValue, as its default.
        /// Unboxing a null result throws. The dataType enum is boxed and recorded as
        /// MeasurementTemplateDataType. dataObjectId allows null and skips class-id validation.
        /// </summary>
        public DateTime GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplate([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, [HiXParameter(AllowNull = true), DisableHiXClassIdValidation] HiXObjectReference dataObjectId, MeasurementTemplateDataType dataType)
        {
            var action = new ActionInfo("GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplateResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("dataObjectId", typeof(HiXObjectReference), dataObjectId), new ActionParameterInfo("dataType", typeof(MeasurementTemplateDataType), dataType) }, typeof(DateTime), default(DateTime));
            return (DateTime)_workFunc(action);
        }

        /// <summary>
        /// Is the METINGEN_SJABVERZ counterpart of the method above. It has the same three entries,
        /// the same DateTime default and the same unboxing rule.
        /// </summary>
        public DateTime GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplate([HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference templateId, [HiXParameter(AllowNull = true), DisableHiXClassIdValidation] HiXObjectReference dataObjectId, MeasurementTemplateDataType dataType)
        {
            var action = new ActionInfo("GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplateResponse", new ActionParameterInfo[] { new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("dataObjectId", typeof(HiXObjectReference), dataObjectId), new ActionParameterInfo("dataType", typeof(MeasurementTemplateDataType), dataType) }, typeof(DateTime), default(DateTime));
            return (DateTime)_workFunc(action);
        }

        /// <summary>
        /// insertedMaterialId is tagged METINGEN_SESSINGM. It and options form the two entries.
        /// </summary>
        public ExchangeCollection GetActiveLinesForMeasurementSessionInsertedMaterial([HiXClassId("METINGEN_SESSINGM")] HiXObjectReference insertedMaterialId, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetActiveLinesForMeasurementSessionInsertedMaterial", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetActiveLinesForMeasurementSessionInsertedMaterial", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetActiveLinesForMeasurementSessionInsertedMaterialResponse", new ActionParameterInfo[] { new ActionParameterInfo("insertedMaterialId", typeof(HiXObjectReference), insertedMaterialId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// fluidLossId is tagged METINGEN_INVFBOUT, administrationMethodId METINGEN_TOEDIENM, and
        /// dataContextId skips validation. The array keeps that order and ends with options.
        /// </summary>
        public ExchangeCollection GetMeasurementSessionInsertedMaterialsForFluidLoss([HiXClassId("METINGEN_INVFBOUT")] HiXObjectReference fluidLossId, [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId, [DisableHiXClassIdValidation] HiXObjectReference dataContextId, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetMeasurementSessionInsertedMaterialsForFluidLoss", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForFluidLoss", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForFluidLossResponse", new ActionParameterInfo[] { new ActionParameterInfo("fluidLossId", typeof(HiXObjectReference), fluidLossId), new ActionParameterInfo("administrationMethodId", typeof(HiXObjectReference), administrationMethodId), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Has the same shape as the fluid-loss query above, but the first reference is tagged
        /// METINGEN_INVFBIN.
        /// </summary>
        public ExchangeCollection GetMeasurementSessionInsertedMaterialsForFluidAdministration([HiXClassId("METINGEN_INVFBIN")] HiXObjectReference fluidAdministrationId, [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId, [DisableHiXClassIdValidation] HiXObjectReference dataContextId, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetMeasurementSessionInsertedMaterialsForFluidAdministration", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForFluidAdministration", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForFluidAdministrationResponse", new ActionParameterInfo[] { new ActionParameterInfo("fluidAdministrationId", typeof(HiXObjectReference), fluidAdministrationId), new ActionParameterInfo("administrationMethodId", typeof(HiXObjectReference), administrationMethodId), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// The options parameter here is named viewOptions, and its array entry uses that name too,
        /// so each entry label follows its own signature rather than a fixed label. postData is
        /// recorded as SessionFluidAdministrationPostData.
        /// </summary>
        public ExchangeObject AddSessionFluidAdministration(SessionFluidAdministrationPostData postData, [DisableHiXClassIdValidation] HiXObjectReference dataContextId, ServiceViewOptions viewOptions)
        {
            var action = new ActionInfo("AddSessionFluidAdministration", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddSessionFluidAdministration", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddSessionFluidAdministrationResponse", new ActionParameterInfo[] { new ActionParameterInfo("postData", typeof(SessionFluidAdministrationPostData), postData), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Has four entries: fluidLossDefinitionId (METINGEN_INVFBOUT), administrationMethodId
        /// (METINGEN_TOEDIENM), the unvalidated dataContextId and view options.
        /// </summary>
        public ExchangeObject GetPreFillMaterialForFluidLoss([HiXClassId("METINGEN_INVFBOUT")] HiXObjectReference fluidLossDefinitionId, [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId, [DisableHiXClassIdValidation] HiXObjectReference dataContextId, ServiceViewOptions options)
        {
            var action = new ActionInfo("GetPreFillMaterialForFluidLoss", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetPreFillMaterialForFluidLoss", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetPreFillMaterialForFluidLossResponse", new ActionParameterInfo[] { new ActionParameterInfo("fluidLossDefinitionId", typeof(HiXObjectReference), fluidLossDefinitionId), new ActionParameterInfo("administrationMethodId", typeof(HiXObjectReference), administrationMethodId), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Expects a double with the default 0d, so the handler must return a boxed double; a boxed
        /// float or int throws InvalidCastException on unboxing. It has five entries and no
        /// options. description is a plain string with no attribute, while
        /// sessionInsertedMaterialId and currentRegistrationId may be null.
        /// </summary>
        public double GetRegisteredCumulativeTotalForFluidLossDefinition([HiXClassId("METINGEN_INVFBOUT")] HiXObjectReference fluidLossDefinitionId, [HiXClassId("METINGEN_SESSINGM"), HiXParameter(AllowNull = true)] HiXObjectReference sessionInsertedMaterialId, string description, [HiXClassId("METINGEN_FLUIDOUT"), HiXParameter(AllowNull = true)] HiXObjectReference currentRegistrationId, [DisableHiXClassIdValidation] HiXObjectReference dataContextId)
        {
            var action = new ActionInfo("GetRegisteredCumulativeTotalForFluidLossDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetRegisteredCumulativeTotalForFluidLossDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetRegisteredCumulativeTotalForFluidLossDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("fluidLossDefinitionId", typeof(HiXObjectReference), fluidLossDefinitionId), new ActionParameterInfo("sessionInsertedMaterialId", typeof(HiXObjectReference), sessionInsertedMaterialId), new ActionParameterInfo("description", typeof(string), description), new ActionParameterInfo("currentRegistrationId", typeof(HiXObjectReference), currentRegistrationId), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId) }, typeof(double), 0d);
            return (double)_workFunc(action);
        }

        /// <summary>
        /// Records the post-data parameter under its full name sessionFluidLossPostData.
        /// viewOptions is the third entry, matching the signature.
        /// </summary>
        public ExchangeObject AddSessionFluidLoss(SessionFluidLossPostData sessionFluidLossPostData, [DisableHiXClassIdValidation] HiXObjectReference dataContextId, ServiceViewOptions viewOptions)
        {
            var action = new ActionInfo("AddSessionFluidLoss", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddSessionFluidLoss", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/AddSessionFluidLossResponse", new ActionParameterInfo[] { new ActionParameterInfo("sessionFluidLossPostData", typeof(SessionFluidLossPostData), sessionFluidLossPostData), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Is the fluid-administration counterpart of GetPreFillMaterialForFluidLoss, with the
        /// first reference tagged METINGEN_INVFBIN. The entry order is the same.
        /// </summary>
        public ExchangeObject GetPreFillMaterialForFluidAdministration([HiXClassId("METINGEN_INVFBIN")] HiXObjectReference fluidAdministrationDefinitionId, [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId, [DisableHiXClassIdValidation] HiXObjectReference dataContextId, ServiceViewOptions options)
        {
            var action = new ActionInfo("GetPreFillMaterialForFluidAdministration", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetPreFillMaterialForFluidAdministration", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetPreFillMaterialForFluidAdministrationResponse", new ActionParameterInfo[] { new ActionParameterInfo("fluidAdministrationDefinitionId", typeof(HiXObjectReference), fluidAdministrationDefinitionId), new ActionParameterInfo("administrationMethodId", typeof(HiXObjectReference), administrationMethodId), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// dataContextId comes first here. inputTemplateIds is a nullable HiXCollectionReference
        /// tagged METINGEN_INVSJABL.
        /// </summary>
        public ExchangeCollection GetFluidAdministrationTypesForInputTemplates([DisableHiXClassIdValidation] HiXObjectReference dataContextId, [HiXClassId("METINGEN_INVSJABL"), HiXParameter(AllowNull = true)] HiXCollectionReference inputTemplateIds, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetFluidAdministrationTypesForInputTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetFluidAdministrationTypesForInputTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetFluidAdministrationTypesForInputTemplatesResponse", new ActionParameterInfo[] { new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("inputTemplateIds", typeof(HiXCollectionReference), inputTemplateIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Extends the previous method with a nullable fluidAdministrationTypeId tagged
        /// METINGEN_TYPFBIN. It is placed third, before options.
        /// </summary>
        public ExchangeCollection GetFluidAdministrationDefinitions([DisableHiXClassIdValidation] HiXObjectReference dataContextId, [HiXClassId("METINGEN_INVSJABL"), HiXParameter(AllowNull = true)] HiXCollectionReference inputTemplateIds, [HiXClassId("METINGEN_TYPFBIN"), HiXParameter(AllowNull = true)] HiXObjectReference fluidAdministrationTypeId, ServiceQueryOptions options)
        {
            var action = new ActionInfo("GetFluidAdministrationDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetFluidAdministrationDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsService/GetFluidAdministrationDefinitionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("inputTemplateIds", typeof(HiXCollectionReference), inputTemplateIds), new ActionParameterInfo("fluidAdministrationTypeId", typeof(HiXObjectReference), fluidAdministrationTypeId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(action);
        }
    }
}
