/*
 * Implements the async editable-measurement contract as a thin forwarding proxy. Each method packs
 * its name, two action URIs, its named and typed arguments, its result type and a default result
 * into an ActionInfo. It hands that to the async work function given at construction and casts the
 * returned object back to its declared return type. The static factory pair hands out a creation
 * delegate, so instances can be made without naming this class. The delegates passed to the
 * constructor are the only state; they are set once and never reassigned.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Measurements.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed and stateless apart from the two readonly delegates. Every interface member follows
    /// the same build-then-forward pattern, so a new contract operation is added by copying one
    /// method and adjusting its strings, parameter list and types.
    /// </summary>
    public sealed class IEditableMeasurementServiceAsyncProxy:IEditableMeasurementServiceAsync, IServiceProxy {

        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate. This only
        /// compiles while that delegate's signature matches NewProxy, taking the sync and async
        /// work functions and returning an IServiceProxy.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Factory behind NewProxyDelegate; it passes both work functions straight to the
        /// constructor and returns the proxy typed as IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IEditableMeasurementServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Kept alongside the async function so the proxy carries both delegates it was created
        /// with.
        /// </summary>
        readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Each contract call in this class awaits this function; whatever object its task yields
        /// becomes the method's result after a cast.
        /// </summary>
        readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Stores the delegates without null checks. A null async function is only noticed when a
        /// method first invokes it, which throws NullReferenceException at that call, not here.
        /// </summary>
        public IEditableMeasurementServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;

        }

        /// <summary>
        /// The attributes on the parameters are metadata only; nothing in this body reads them.
        /// Template, context and options are forwarded unchanged.
        /// </summary>
        public async Task<ExchangeObject> AddDraftMeasurementByMeasurementTemplateAsync([HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference template, [DisableHiXClassIdValidation] HiXObjectReference context, ServiceViewOptions options)
        {
            // The first string is this method's own name, including the Async suffix. The two URIs
            // use the operation name without Async, and the response URI appends Response to the
            // action URI. The parameter entries mirror the signature's names, types and order. The
            // work function sees only these entries, so a parameter added to the signature but not
            // here never reaches it.
            var actionInfo = new ActionInfo("AddDraftMeasurementByMeasurementTemplateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByMeasurementTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByMeasurementTemplateResponse", new[] {
                    new ActionParameterInfo ("template", typeof (HiXObjectReference), template),
                    new ActionParameterInfo ("context", typeof (HiXObjectReference), context),
                    new ActionParameterInfo ("options", typeof (ServiceViewOptions), options)
                    
                }, typeof(ExchangeObject), default(ExchangeObject));
            // ConfigureAwait(false) lets the continuation run without the caller's captured
            // context. The direct cast throws InvalidCastException if the work function yields an
            // object of another type; a null result passes through as null.
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Same shape as the measurement-template variant: only the operation name in the strings
        /// and the class id on the template parameter differ.
        /// </summary>
        public async Task<ExchangeObject> AddDraftMeasurementByCombinedTemplateAsync([HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference template, [DisableHiXClassIdValidation] HiXObjectReference context, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AddDraftMeasurementByCombinedTemplateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByCombinedTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByCombinedTemplateResponse", new[] {
                    new ActionParameterInfo ("template", typeof (HiXObjectReference), template),
                    new ActionParameterInfo ("context", typeof (HiXObjectReference), context),
                    new ActionParameterInfo ("options", typeof (ServiceViewOptions), options)
                    
                }, typeof(ExchangeObject), default(ExchangeObject));
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The first argument is named parameterObject rather than template, and that exact name is
        /// what goes into its ActionParameterInfo.
        /// </summary>
        public async Task<ExchangeObject> AddDraftMeasurementByParameterObjectAsync([HiXClassId(ClassId = "METINGEN_PARAMS")] HiXObjectReference parameterObject, [DisableHiXClassIdValidation] HiXObjectReference context, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AddDraftMeasurementByParameterObjectAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByParameterObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByParameterObjectResponse", new[] {
                    new ActionParameterInfo ("parameterObject", typeof (HiXObjectReference), parameterObject),
                    new ActionParameterInfo ("context", typeof (HiXObjectReference), context),
                    new ActionParameterInfo ("options", typeof (ServiceViewOptions), options)
                    
                }, typeof(ExchangeObject), default(ExchangeObject));
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Takes no context argument, so the parameter array carries two entries instead of three.
        /// </summary>
        public async Task<ExchangeObject> AddDraftMeasurementByExistingMeasurementAsync([HiXClassId(ClassId = "METINGEN_METINGEN")] HiXObjectReference measurement, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AddDraftMeasurementByExistingMeasurementAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByExistingMeasurement", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/AddDraftMeasurementByExistingMeasurementResponse", new[] {
                    new ActionParameterInfo ("measurement", typeof (HiXObjectReference), measurement),
                    new ActionParameterInfo ("options", typeof (ServiceViewOptions), options)
                    
                }, typeof(ExchangeObject), default(ExchangeObject));
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The only update that carries an extra field string next to the value. The double is
        /// boxed into its ActionParameterInfo with typeof(double) recorded separately, so the
        /// declared type survives even though the value is held as an object.
        /// </summary>
        public async Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateFloatValueForMeasurementAndReturnNewValuesAsync([HiXClassId(ClassId = "METINGEN_METINGEND")] HiXObjectReference measurement, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId, string field, double value, ServiceViewOptions viewOptions)
        {
            // Five entries in signature order: measurement, parameterId, field, value and
            // viewOptions. The result type is recorded as the list type, and the default result is
            // a null list.
            var actionInfo = new ActionInfo("UpdateFloatValueForMeasurementAndReturnNewValuesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateFloatValueForMeasurementAndReturnNewValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateFloatValueForMeasurementAndReturnNewValuesResponse", new[] {
                    new ActionParameterInfo ("measurement", typeof (HiXObjectReference), measurement),
                    new ActionParameterInfo ("parameterId", typeof (HiXObjectReference), parameterId),
                    new ActionParameterInfo ("field", typeof (string), field),
                    new ActionParameterInfo ("value", typeof (double), value),
                    new ActionParameterInfo ("viewOptions", typeof (ServiceViewOptions), viewOptions)
                    
                }, typeof(List<ParameterValueExtendedExchangeObjectWithValidationInfo>), default(List<ParameterValueExtendedExchangeObjectWithValidationInfo>));
            // The result is cast straight to the list type. The proxy makes no copy, so the caller
            // receives whatever list instance the work function produced.
            return (List<ParameterValueExtendedExchangeObjectWithValidationInfo>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Identical to the text update apart from the operation strings; both send value as a
        /// string with typeof(string).
        /// </summary>
        public async Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateExtraInfoValueForMeasurementAndReturnNewValuesAsync([HiXClassId(ClassId = "METINGEN_METINGEND")] HiXObjectReference measurement, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId, string value, ServiceViewOptions viewOptions)
        {
            var actionInfo = new ActionInfo("UpdateExtraInfoValueForMeasurementAndReturnNewValuesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateExtraInfoValueForMeasurementAndReturnNewValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateExtraInfoValueForMeasurementAndReturnNewValuesResponse", new[] {
                    new ActionParameterInfo ("measurement", typeof (HiXObjectReference), measurement),
                    new ActionParameterInfo ("parameterId", typeof (HiXObjectReference), parameterId),
                    new ActionParameterInfo ("value", typeof (string), value),
                    new ActionParameterInfo ("viewOptions", typeof (ServiceViewOptions), viewOptions)
                    
                }, typeof(List<ParameterValueExtendedExchangeObjectWithValidationInfo>), default(List<ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (List<ParameterValueExtendedExchangeObjectWithValidationInfo>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Here value is an object reference rather than a primitive, and it is recorded with
        /// typeof(HiXObjectReference). The work function can therefore tell it apart from the
        /// string-valued extra-info update by the declared type as well as by the action URI.
        /// </summary>
        public async Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateExtraInfoObjectValueForMeasurementAndReturnNewValuesAsync([HiXClassId(ClassId = "METINGEN_METINGEND")] HiXObjectReference measurement, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId, [HiXClassId(ClassId = "VRLIJST_KEUZELST")] HiXObjectReference value, ServiceViewOptions viewOptions)
        {
            var actionInfo = new ActionInfo("UpdateExtraInfoObjectValueForMeasurementAndReturnNewValuesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateExtraInfoObjectValueForMeasurementAndReturnNewValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateExtraInfoObjectValueForMeasurementAndReturnNewValuesResponse", new[] {
                    new ActionParameterInfo ("measurement", typeof (HiXObjectReference), measurement),
                    new ActionParameterInfo ("parameterId", typeof (HiXObjectReference), parameterId),
                    new ActionParameterInfo ("value", typeof (HiXObjectReference), value),
                    new ActionParameterInfo ("viewOptions", typeof (ServiceViewOptions), viewOptions)
                    
                }, typeof(List<ParameterValueExtendedExchangeObjectWithValidationInfo>), default(List<ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (List<ParameterValueExtendedExchangeObjectWithValidationInfo>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Text variant of the per-parameter update: same four arguments as the extra-info string
        /// update, with only the action strings differing.
        /// </summary>
        public async Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateTextValueForMeasurementAndReturnNewValuesAsync([HiXClassId(ClassId = "METINGEN_METINGEND")] HiXObjectReference measurement, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId, string value, ServiceViewOptions viewOptions)
        {
            var actionInfo = new ActionInfo("UpdateTextValueForMeasurementAndReturnNewValuesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateTextValueForMeasurementAndReturnNewValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateTextValueForMeasurementAndReturnNewValuesResponse", new[] {
                    new ActionParameterInfo ("measurement", typeof (HiXObjectReference), measurement),
                    new ActionParameterInfo ("parameterId", typeof (HiXObjectReference), parameterId),
                    new ActionParameterInfo ("value", typeof (string), value),
                    new ActionParameterInfo ("viewOptions", typeof (ServiceViewOptions), viewOptions)
                    
                }, typeof(List<ParameterValueExtendedExchangeObjectWithValidationInfo>), default(List<ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (List<ParameterValueExtendedExchangeObjectWithValidationInfo>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The bool is boxed into its ActionParameterInfo. The result is still the list type, not a
        /// bool.
        /// </summary>
        public async Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateBooleanValueForMeasurementAndReturnNewValuesAsync([HiXClassId(ClassId = "METINGEN_METINGEND")] HiXObjectReference measurement, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId, bool value, ServiceViewOptions viewOptions)
        {
            var actionInfo = new ActionInfo("UpdateBooleanValueForMeasurementAndReturnNewValuesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateBooleanValueForMeasurementAndReturnNewValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateBooleanValueForMeasurementAndReturnNewValuesResponse", new[] {
                    new ActionParameterInfo ("measurement", typeof (HiXObjectReference), measurement),
                    new ActionParameterInfo ("parameterId", typeof (HiXObjectReference), parameterId),
                    new ActionParameterInfo ("value", typeof (bool), value),
                    new ActionParameterInfo ("viewOptions", typeof (ServiceViewOptions), viewOptions)
                    
                }, typeof(List<ParameterValueExtendedExchangeObjectWithValidationInfo>), default(List<ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (List<ParameterValueExtendedExchangeObjectWithValidationInfo>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike the other value updates there is no parameterId, so only the measurement and the
        /// date are sent. The DateTime is boxed as is, and its Kind is not changed here.
        /// </summary>
        public async Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateDateValueForMeasurementAndReturnNewValuesAsync([HiXClassId(ClassId = "METINGEN_METINGEND")] HiXObjectReference measurement, DateTime date, ServiceViewOptions viewOptions)
        {
            var actionInfo = new ActionInfo("UpdateDateValueForMeasurementAndReturnNewValuesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateDateValueForMeasurementAndReturnNewValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateDateValueForMeasurementAndReturnNewValuesResponse", new[] {
                    new ActionParameterInfo ("measurement", typeof (HiXObjectReference), measurement),
                    new ActionParameterInfo ("date", typeof (DateTime), date),
                    new ActionParameterInfo ("viewOptions", typeof (ServiceViewOptions), viewOptions)
                    
                }, typeof(List<ParameterValueExtendedExchangeObjectWithValidationInfo>), default(List<ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (List<ParameterValueExtendedExchangeObjectWithValidationInfo>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Mirrors the date update exactly, sending a DateTime named time instead of date. Only the
        /// name and the operation strings differ.
        /// </summary>
        public async Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateTimeValueForMeasurementAndReturnNewValuesAsync([HiXClassId(ClassId = "METINGEN_METINGEND")] HiXObjectReference measurement, DateTime time, ServiceViewOptions viewOptions)
        {
            var actionInfo = new ActionInfo("UpdateTimeValueForMeasurementAndReturnNewValuesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateTimeValueForMeasurementAndReturnNewValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/UpdateTimeValueForMeasurementAndReturnNewValuesResponse", new[] {
                    new ActionParameterInfo ("measurement", typeof (HiXObjectReference), measurement),
                    new ActionParameterInfo ("time", typeof (DateTime), time),
                    new ActionParameterInfo ("viewOptions", typeof (ServiceViewOptions), viewOptions)
                    
                }, typeof(List<ParameterValueExtendedExchangeObjectWithValidationInfo>), default(List<ParameterValueExtendedExchangeObjectWithValidationInfo>));
            return (List<ParameterValueExtendedExchangeObjectWithValidationInfo>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns ExchangeObjectWithStatus parameterised by PostObjectStatus. Both the declared
        /// result type and the default passed to ActionInfo use that closed generic type, so the
        /// cast below must match it.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> ConvertDraftToMeasurementAsync([HiXClassId(ClassId = "METINGEN_METINGEND")] HiXObjectReference measurement, ServiceViewOptions viewOptions)
        {
            // Two entries, measurement and viewOptions; the default result is the default of the
            // status wrapper type.
            var actionInfo = new ActionInfo("ConvertDraftToMeasurementAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/ConvertDraftToMeasurement", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/ConvertDraftToMeasurementResponse", new[] {
                    new ActionParameterInfo ("measurement", typeof (HiXObjectReference), measurement),
                    new ActionParameterInfo ("viewOptions", typeof (ServiceViewOptions), viewOptions)
                    
                }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), default(ExchangeObjectWithStatus<PostObjectStatus>));
            return (ExchangeObjectWithStatus<PostObjectStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The only operation here with a value-type result and without view options; its parameter
        /// array has a single entry.
        /// </summary>
        public async Task<System.Boolean> DeleteMeasurementDraftAsync([HiXClassId(ClassId = "METINGEN_METINGEND")] HiXObjectReference measurement)
        {
            // The default result is written as false, boxed, which matches default(bool); the
            // other methods pass default of their reference result types instead.
            var actionInfo = new ActionInfo("DeleteMeasurementDraftAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/DeleteMeasurementDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IEditableMeasurementService/DeleteMeasurementDraftResponse", new[] {
                    new ActionParameterInfo ("measurement", typeof (HiXObjectReference), measurement)
                    
                }, typeof(System.Boolean), (System.Boolean) false);
            // This is an unboxing cast, not a reference cast. If the work function's task yields
            // null it throws NullReferenceException, and a boxed value of any type other than bool
            // throws InvalidCastException.
            return (System.Boolean) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
