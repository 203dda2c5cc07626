/*
 * Forwards every operation of the editable measurement contract to a caller-supplied delegate
 * instead of doing the work itself. Each method builds an ActionInfo from its operation name, its
 * request and reply action URIs, its arguments as name/type/value entries in signature order, and
 * its return type with that type's default. It passes the ActionInfo to the synchronous work
 * delegate and casts the object that comes back. The static NewProxyDelegate and NewProxy pair let
 * a generic factory create instances through CreateServiceProxyDelegate. An instance holds nothing
 * but the two delegates set in the constructor, so it keeps no per-call state between operations.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using ZenreNor.PlatformServices.Shared.Utilities;

    /// <summary>
    /// Implements both the measurement contract and IServiceProxy, so one instance can be handed
    /// out as the contract while factory code treats it as a generic proxy.
    /// </summary>
    public sealed class IEditableMeasurementServiceProxy : global::ZenreNor.PlatformServices.Measurements.Contracts.IEditableMeasurementService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Invoked once per contract call with the freshly built ActionInfo. Every method awaits
        /// its result synchronously, and no method catches anything, so exceptions thrown inside
        /// the delegate reach the contract caller unchanged.
        /// </summary>
        private readonly System.Func<ActionInfo, object> _workFunc;
        private readonly System.Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// A factory that only knows CreateServiceProxyDelegate can call the returned delegate with
        /// two work delegates to obtain a new IEditableMeasurementServiceProxy.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Returns the proxy typed as IServiceProxy, so callers that need the measurement contract
        /// must cast it. Each call allocates a new instance.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IEditableMeasurementServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Both delegates are stored as given, with no null check. A null workFunc therefore only
        /// shows up as a NullReferenceException on the first contract call, not here.
        /// </summary>
        public IEditableMeasurementServiceProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        /// <inheritdoc />
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddDraftMeasurementByMeasurementTemplate([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_PARSJABL")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference template, [ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidation] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference context, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Template, context and options are recorded in that order. Only each argument's name,
            // declared type and value go into ActionInfo; the class-id attributes stay on the
            // method signature. The names are string literals, so renaming a C# parameter does not
            // change the name recorded here.
            ActionInfo actionInfo = new ActionInfo(@"AddDraftMeasurementByMeasurementTemplate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByMeasurementTemplate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByMeasurementTemplateResponse", [new ActionParameterInfo(@"template", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), template), new ActionParameterInfo(@"context", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), context), new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),], typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject));
            // Exceptions from the delegate pass straight through, and a result of any type other
            // than ExchangeObject makes this cast throw InvalidCastException.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddDraftMeasurementByCombinedTemplate([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_SJABVERZ")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference template, [ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidation] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference context, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Same argument layout as the measurement-template variant. Only the operation name,
            // both action URIs and the class id on template differ, so ActionInfo is all the
            // delegate receives to tell the two calls apart.
            ActionInfo actionInfo = new ActionInfo(@"AddDraftMeasurementByCombinedTemplate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByCombinedTemplate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByCombinedTemplateResponse", [new ActionParameterInfo(@"template", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), template), new ActionParameterInfo(@"context", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), context), new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),], typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject));
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddDraftMeasurementByParameterObject([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_PARAMS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference parameterObject, [ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidation] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference context, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The first argument is recorded under the name parameterObject rather than template.
            // Code reading arguments from ActionInfo by name must use parameterObject for this
            // operation.
            ActionInfo actionInfo = new ActionInfo(@"AddDraftMeasurementByParameterObject", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByParameterObject", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByParameterObjectResponse", [new ActionParameterInfo(@"parameterObject", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), parameterObject), new ActionParameterInfo(@"context", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), context), new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),], typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject));
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddDraftMeasurementByExistingMeasurement([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_METINGEN")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference measurement, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Takes no context argument, so this ActionInfo carries two entries, measurement then
            // options, instead of the three used by the other draft-creation calls.
            ActionInfo actionInfo = new ActionInfo(@"AddDraftMeasurementByExistingMeasurement", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByExistingMeasurement", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByExistingMeasurementResponse", [new ActionParameterInfo(@"measurement", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), measurement), new ActionParameterInfo(@"options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),], typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject));
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateFloatValueForMeasurementAndReturnNewValues([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_METINGEND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference measurement, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("METINGEN_PARAMS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference parameterId, string field, double value, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions)
        {
            // Five entries in signature order, with value recorded as typeof(double) and field
            // passed through as an unchecked string. For example, field "x" and value 2.5 yield
            // the entries measurement, parameterId, field = "x", value = 2.5 and viewOptions.
            ActionInfo actionInfo = new ActionInfo(@"UpdateFloatValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateFloatValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateFloatValueForMeasurementAndReturnNewValuesResponse", [new ActionParameterInfo(@"measurement", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), measurement), new ActionParameterInfo(@"parameterId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), parameterId), new ActionParameterInfo(@"field", typeof(string), field), new ActionParameterInfo(@"value", typeof(double), value), new ActionParameterInfo(@"viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),], typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>), default(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>));
            // The declared return type is the concrete List type. A delegate returning another
            // collection type, such as an array, makes this cast throw InvalidCastException.
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateExtraInfoValueForMeasurementAndReturnNewValues([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_METINGEND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference measurement, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("METINGEN_PARAMS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference parameterId, string value, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions)
        {
            // Here value is a string recorded with typeof(string). The argument list matches the
            // text update below exactly, so the two calls differ only in operation name and action
            // URIs.
            ActionInfo actionInfo = new ActionInfo(@"UpdateExtraInfoValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateExtraInfoValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateExtraInfoValueForMeasurementAndReturnNewValuesResponse", [new ActionParameterInfo(@"measurement", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), measurement), new ActionParameterInfo(@"parameterId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), parameterId), new ActionParameterInfo(@"value", typeof(string), value), new ActionParameterInfo(@"viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),], typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>), default(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateExtraInfoObjectValueForMeasurementAndReturnNewValues([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_METINGEND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference measurement, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("METINGEN_PARAMS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference parameterId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "VRLIJST_KEUZELST")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference value, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions)
        {
            // Here value is an object reference rather than a primitive, recorded with
            // typeof(HiXObjectReference). Its attribute names a class id different from the one on
            // measurement and parameterId.
            ActionInfo actionInfo = new ActionInfo(@"UpdateExtraInfoObjectValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateExtraInfoObjectValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateExtraInfoObjectValueForMeasurementAndReturnNewValuesResponse", [new ActionParameterInfo(@"measurement", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), measurement), new ActionParameterInfo(@"parameterId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), parameterId), new ActionParameterInfo(@"value", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), value), new ActionParameterInfo(@"viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),], typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>), default(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateTextValueForMeasurementAndReturnNewValues([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_METINGEND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference measurement, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("METINGEN_PARAMS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference parameterId, string value, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions)
        {
            // Text update with the same four-entry layout as the extra-info string update; the
            // operation name is what separates them in ActionInfo.
            ActionInfo actionInfo = new ActionInfo(@"UpdateTextValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateTextValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateTextValueForMeasurementAndReturnNewValuesResponse", [new ActionParameterInfo(@"measurement", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), measurement), new ActionParameterInfo(@"parameterId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), parameterId), new ActionParameterInfo(@"value", typeof(string), value), new ActionParameterInfo(@"viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),], typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>), default(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateBooleanValueForMeasurementAndReturnNewValues([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_METINGEND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference measurement, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("METINGEN_PARAMS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference parameterId, bool value, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions)
        {
            // value is recorded with typeof(bool). Otherwise the layout matches the other
            // per-parameter updates: measurement, parameterId, value, viewOptions.
            ActionInfo actionInfo = new ActionInfo(@"UpdateBooleanValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateBooleanValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateBooleanValueForMeasurementAndReturnNewValuesResponse", [new ActionParameterInfo(@"measurement", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), measurement), new ActionParameterInfo(@"parameterId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), parameterId), new ActionParameterInfo(@"value", typeof(bool), value), new ActionParameterInfo(@"viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),], typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>), default(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateDateValueForMeasurementAndReturnNewValues([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_METINGEND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference measurement, System.DateTime date, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions)
        {
            // Unlike the per-parameter updates, this takes no parameterId, only measurement, date
            // and viewOptions. The DateTime goes into ActionInfo unchanged, with no kind or time
            // zone conversion in this method.
            ActionInfo actionInfo = new ActionInfo(@"UpdateDateValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateDateValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateDateValueForMeasurementAndReturnNewValuesResponse", [new ActionParameterInfo(@"measurement", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), measurement), new ActionParameterInfo(@"date", typeof(System.DateTime), date), new ActionParameterInfo(@"viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),], typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>), default(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateTimeValueForMeasurementAndReturnNewValues([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_METINGEND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference measurement, System.DateTime time, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions)
        {
            // Same layout as the date update, with the entry named time instead of date. Both use
            // System.DateTime, so only the parameter name and operation name separate them in
            // ActionInfo.
            ActionInfo actionInfo = new ActionInfo(@"UpdateTimeValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateTimeValueForMeasurementAndReturnNewValues", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateTimeValueForMeasurementAndReturnNewValuesResponse", [new ActionParameterInfo(@"measurement", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), measurement), new ActionParameterInfo(@"time", typeof(System.DateTime), time), new ActionParameterInfo(@"viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),], typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>), default(System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.Measurements.Contracts.ParameterValueExtendedExchangeObjectWithValidationInfo>)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> ConvertDraftToMeasurement([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_METINGEND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference measurement, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions)
        {
            // The return type recorded is ExchangeObjectWithStatus closed over PostObjectStatus.
            // That constructed type, not the open generic, is what ActionInfo carries and what the
            // cast below expects.
            ActionInfo actionInfo = new ActionInfo(@"ConvertDraftToMeasurement", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/ConvertDraftToMeasurement", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/ConvertDraftToMeasurementResponse", [new ActionParameterInfo(@"measurement", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), measurement), new ActionParameterInfo(@"viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),], typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>), default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>));
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>)_workFunc.Invoke(actionInfo);
        }

        /// <inheritdoc />
        public bool DeleteMeasurementDraft([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId = "METINGEN_METINGEND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference measurement)
        {
            // A single argument. The return type recorded is typeof(bool), with default(bool),
            // which is false.
            ActionInfo actionInfo = new ActionInfo(@"DeleteMeasurementDraft", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/DeleteMeasurementDraft", @"http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/DeleteMeasurementDraftResponse", [new ActionParameterInfo(@"measurement", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), measurement),], typeof(bool), default(bool));
            // Unboxes the result to bool. A null result from the delegate throws
            // NullReferenceException, and a boxed value of another type throws
            // InvalidCastException, so the delegate must return a boxed bool.
            return (bool)_workFunc.Invoke(actionInfo);
        }
    }
}
