/*
 * Implements the radiology configuration service interface by turning each call into an ActionInfo
 * description and handing it to a delegate supplied at construction. That delegate does the actual
 * exchange and returns the result as a plain object. NewProxyDelegate exposes NewProxy as a
 * CreateServiceProxyDelegate, NewProxy calls the constructor, and the constructor stores the two
 * delegates read-only for the instance's lifetime. Each interface method packs its name, two
 * action texts, its arguments with their declared types and the expected result type, then invokes
 * _workFunc synchronously and casts what comes back. Every method returning several records takes
 * ServiceQueryOptions and returns ExchangeCollection, and every method returning one record takes
 * ServiceViewOptions and returns ExchangeObject.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// <para type="description">Proxy class for interface IRadiologyConfigurationService.</para>
    /// <para type="description">This proxy class is generated.</para>
    /// </summary>
    public sealed class IRadiologyConfigurationServiceProxy : Radiology.Contracts.IRadiologyConfigurationService, IServiceProxy
    {
        #region IServiceProxy
        /// <summary>
        /// Called by every interface method with the ActionInfo that method builds. Its return
        /// value is cast to the method's declared result type, so it has to produce an instance of
        /// that type, or null, or the cast throws InvalidCastException.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>Delegate for creating instances of this proxy type.</summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group NewProxy is converted to CreateServiceProxyDelegate, which only
            // compiles while that delegate's parameter and return types fit NewProxy's signature.
            // Callers holding the delegate can then create proxies without naming this type.
            return (CreateServiceProxyDelegate)NewProxy;
        }

        /// <summary>Create a new instance of this proxy type.</summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Static wrapper over the constructor with the shape the delegate above needs. It
            // passes both delegates through unchanged and returns the new proxy typed as
            // IServiceProxy.
            return new IRadiologyConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>Use <see cref="NewProxyDelegate"/> to create this proxy class.</summary>
        public IRadiologyConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Neither delegate is checked for null here. A null workFunc is stored as given and
            // only shows up as a NullReferenceException when an interface method invokes it.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        #endregion

        /// <summary>
        /// Get the exam statusses.
        /// </summary>
        /// <param name="options">Options for this request.</param>
        public ExchangeCollection GetExaminationStatusses(ServiceQueryOptions options)
        {
            // Arguments in order: the method name via nameof, so renaming the method changes it;
            // the request action text, which ends with that same name; the response action text,
            // which is the request text with Response appended; the parameter list; the result
            // type; and a final null, which every method in this class passes. A new method should
            // keep all of these in step with each other.
            var action = new ActionInfo(
                nameof(GetExaminationStatusses),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatusses",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatussesResponse",
                new[] { new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            // Blocks the caller until _workFunc returns. The explicit cast passes a null result
            // through as null and throws InvalidCastException for any other type; for example, an
            // ExchangeObject returned here would fail because this method declares
            // ExchangeCollection.
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Get the exam statusses of a collection.
        /// </summary>
        /// <param name="statusses">Collection of statusses.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeCollection GetExaminationStatussesFor(
            [HiXClassId("RONTGEN_ONDZSTATUS")]
            HiXCollectionReference statusses,
            ServiceQueryOptions options)
        {
            // Two parameter entries are built in signature order: statusses typed as
            // HiXCollectionReference, then options typed as ServiceQueryOptions. The types are
            // given explicitly rather than read from the values, so a null argument still carries
            // its declared type. The HiXClassId attribute stays on the method signature and is not
            // copied into the ActionInfo.
            var action = new ActionInfo(
                nameof(GetExaminationStatussesFor),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatussesFor",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatussesForResponse",
                new[] { new ActionParameterInfo(nameof(statusses), typeof(HiXCollectionReference), statusses), new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            // The cast target matches the typeof(ExchangeCollection) passed to the ActionInfo, so
            // the two have to change together.
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Get a specific exam status.
        /// </summary>
        /// <param name="statusCode">Code of status.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeObject GetExaminationStatus(
            [HiXClassId("RONTGEN_ONDZSTATUS")]
            HiXObjectReference statusCode,
            ServiceViewOptions options)
        {
            // Single-record read taking ServiceViewOptions rather than query options. Its
            // reference is tagged with the same class id string as statusses in
            // GetExaminationStatussesFor.
            var action = new ActionInfo(
                nameof(GetExaminationStatus),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatus",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatusResponse",
                new[] { new ActionParameterInfo(nameof(statusCode), typeof(HiXObjectReference), statusCode), new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);
            // The cast matches typeof(ExchangeObject) in the ActionInfo, so a collection returned
            // by the delegate would throw InvalidCastException here.
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Get a Radiology request definition.
        /// </summary>
        /// <param name="definitionId">Identifier of the definition.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeObject GetRadiologyRequestDefinition(
            [HiXClassId("RONTGEN_RONTAADF")]
            HiXObjectReference definitionId,
            ServiceViewOptions options)
        {
            // definitionId is tagged with the same class id string as the definitionId parameters
            // of the four ByFunctionRequestDefinition methods below.
            var action = new ActionInfo(
                nameof(GetRadiologyRequestDefinition),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetRadiologyRequestDefinition",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetRadiologyRequestDefinitionResponse",
                new[] { new ActionParameterInfo(nameof(definitionId), typeof(HiXObjectReference), definitionId), new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);
            // Apart from the cast, the result is returned untouched. The proxy neither caches nor
            // validates it, so every call reaches _workFunc again.
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Get the locations.
        /// </summary>
        /// <param name="options">Options for this request.</param>
        public ExchangeCollection GetFunctionRequestLocations(ServiceQueryOptions options)
        {
            // Parameterless list call: the array holds only the options entry, so options is the
            // only argument the delegate receives.
            var action = new ActionInfo(
                nameof(GetFunctionRequestLocations),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestLocations",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestLocationsResponse",
                new[] { new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Get a location.
        /// </summary>
        /// <param name="locationId">Identifier of the location.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeObject GetFunctionRequestLocation(
            [HiXClassId("RONTGEN_RONTLOC")]
            HiXObjectReference locationId,
            ServiceViewOptions options)
        {
            // locationId is tagged with a different class id string from the one on
            // GetFunctionRequestCentralLocation below. Both parameters are HiXObjectReference, so
            // the compiler does not enforce that difference; only the attribute records it.
            var action = new ActionInfo(
                nameof(GetFunctionRequestLocation),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestLocation",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestLocationResponse",
                new[] { new ActionParameterInfo(nameof(locationId), typeof(HiXObjectReference), locationId), new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);
            // Like every single-record method here, this returns whatever _workFunc produced, cast
            // to ExchangeObject, and a null result passes through as null.
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Get a central location.
        /// </summary>
        /// <param name="locationId">Identifier of the location.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeObject GetFunctionRequestCentralLocation(
            [HiXClassId("CSZISLIB_LOCATION")]
            HiXObjectReference locationId,
            ServiceViewOptions options)
        {
            // Uses the same parameter name, locationId, as GetFunctionRequestLocation. The two
            // ActionInfo objects therefore differ only in the value, the name from nameof and the
            // action texts derived from it.
            var action = new ActionInfo(
                nameof(GetFunctionRequestCentralLocation),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestCentralLocation",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestCentralLocationResponse",
                new[] { new ActionParameterInfo(nameof(locationId), typeof(HiXObjectReference), locationId), new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Get all locations available for a function request definition.
        /// </summary>
        /// <param name="definitionId">An identifier of a function code.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeCollection GetLocationsByFunctionRequestDefinition(
            [HiXClassId("RONTGEN_RONTAADF")]
            HiXObjectReference definitionId,
            ServiceQueryOptions options)
        {
            // Filtered list: the definition reference comes first and ServiceQueryOptions second,
            // and the ActionParameterInfo array lists them in that same order.
            var action = new ActionInfo(
                nameof(GetLocationsByFunctionRequestDefinition),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetLocationsByFunctionRequestDefinition",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetLocationsByFunctionRequestDefinitionResponse",
                new[] { new ActionParameterInfo(nameof(definitionId), typeof(HiXObjectReference), definitionId), new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Get all Central locations available for a function request definition.
        /// </summary>
        /// <param name="definitionId">An identifier of a function code.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeCollection GetCentralLocationsByFunctionRequestDefinition(
            [HiXClassId("RONTGEN_RONTAADF")]
            HiXObjectReference definitionId,
            ServiceQueryOptions options)
        {
            // Same shape as GetLocationsByFunctionRequestDefinition, with only the method name and
            // both action texts differing. Copying one method to make another means changing all
            // three together.
            var action = new ActionInfo(
                nameof(GetCentralLocationsByFunctionRequestDefinition),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetCentralLocationsByFunctionRequestDefinition",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetCentralLocationsByFunctionRequestDefinitionResponse",
                new[] { new ActionParameterInfo(nameof(definitionId), typeof(HiXObjectReference), definitionId), new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Get the mobilities.
        /// </summary>
        /// <param name="options">Options for this request.</param>
        public ExchangeCollection GetFunctionRequestMobilities(ServiceQueryOptions options)
        {
            // Options-only list call with the same shape as GetFunctionRequestLocations.
            var action = new ActionInfo(
                nameof(GetFunctionRequestMobilities),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestMobilities",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestMobilitiesResponse",
                new[] { new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Get a mobility.
        /// </summary>
        /// <param name="mobilityId">Identifier of the mobility.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeObject GetFunctionRequestMobility(
            [HiXClassId("ZISLIB_MOBILITEIT")]
            HiXObjectReference mobilityId,
            ServiceViewOptions options)
        {
            // mobilityId carries a class id string that no other parameter in this class uses.
            var action = new ActionInfo(
                nameof(GetFunctionRequestMobility),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestMobility",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestMobilityResponse",
                new[] { new ActionParameterInfo(nameof(mobilityId), typeof(HiXObjectReference), mobilityId), new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Get the clinical statusses.
        /// </summary>
        /// <param name="options">Options for this request.</param>
        public ExchangeCollection GetFunctionRequestClinicalStatusses(ServiceQueryOptions options)
        {
            // Unfiltered counterpart of GetClinicalStatussesByFunctionRequestDefinition below; it
            // sends only options.
            var action = new ActionInfo(
                nameof(GetFunctionRequestClinicalStatusses),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClinicalStatusses",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClinicalStatussesResponse",
                new[] { new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Get all clinical statusses available for a function request definition.
        /// </summary>
        /// <param name="definitionId">An identifier of a function code.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeCollection GetClinicalStatussesByFunctionRequestDefinition(
            [HiXClassId("RONTGEN_RONTAADF")]
            HiXObjectReference definitionId,
            ServiceQueryOptions options)
        {
            // Another method tagged with the definition class id. Its ActionInfo differs from the
            // other ByFunctionRequestDefinition calls only in the name-derived texts.
            var action = new ActionInfo(
                nameof(GetClinicalStatussesByFunctionRequestDefinition),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetClinicalStatussesByFunctionRequestDefinition",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetClinicalStatussesByFunctionRequestDefinitionResponse",
                new[] { new ActionParameterInfo(nameof(definitionId), typeof(HiXObjectReference), definitionId), new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Get a clinical status.
        /// </summary>
        /// <param name="clinicalStatusId">Identifier of the clinical status.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeObject GetFunctionRequestClinicalStatus(
            [HiXClassId("CSZISLIB_KLINPOLI")]
            HiXObjectReference clinicalStatusId,
            ServiceViewOptions options)
        {
            // clinicalStatusId is tagged with a class id string that no other parameter in this
            // class uses.
            var action = new ActionInfo(
                nameof(GetFunctionRequestClinicalStatus),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClinicalStatus",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClinicalStatusResponse",
                new[] { new ActionParameterInfo(nameof(clinicalStatusId), typeof(HiXObjectReference), clinicalStatusId), new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Get the classifications.
        /// </summary>
        /// <param name="options">Options for this request.</param>
        public ExchangeCollection GetFunctionRequestClassifications(ServiceQueryOptions options)
        {
            // Unfiltered list of classifications, sending only the options entry, with
            // GetClassificationsByFunctionRequestDefinition as its filtered form.
            var action = new ActionInfo(
                nameof(GetFunctionRequestClassifications),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClassifications",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClassificationsResponse",
                new[] { new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Get all classifications available for a function request definition.
        /// </summary>
        /// <param name="definitionId">An identifier of a function code.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeCollection GetClassificationsByFunctionRequestDefinition(
            [HiXClassId("RONTGEN_RONTAADF")]
            HiXObjectReference definitionId,
            ServiceQueryOptions options)
        {
            // Last of the four methods keyed by the definition class id, built the same way as the
            // other three.
            var action = new ActionInfo(
                nameof(GetClassificationsByFunctionRequestDefinition),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetClassificationsByFunctionRequestDefinition",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetClassificationsByFunctionRequestDefinitionResponse",
                new[] { new ActionParameterInfo(nameof(definitionId), typeof(HiXObjectReference), definitionId), new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Get a classification.
        /// </summary>
        /// <param name="classificationId">Identifier of the classification.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeObject GetFunctionRequestClassification(
            [HiXClassId("RONTGEN_RONTCLAS")]
            HiXObjectReference classificationId,
            ServiceViewOptions options)
        {
            // classificationId carries a class id string that no other parameter in this class
            // uses.
            var action = new ActionInfo(
                nameof(GetFunctionRequestClassification),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClassification",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClassificationResponse",
                new[] { new ActionParameterInfo(nameof(classificationId), typeof(HiXObjectReference), classificationId), new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);
            return (ExchangeObject)_workFunc(action);
        }

        /// <summary>
        /// Get the departments.
        /// </summary>
        /// <param name="options">Options for this request.</param>
        public ExchangeCollection GetFunctionDepartments(ServiceQueryOptions options)
        {
            // Departments use the same options-only list pattern. This class has no
            // ByFunctionRequestDefinition variant for them.
            var action = new ActionInfo(
                nameof(GetFunctionDepartments),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionDepartments",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionDepartmentsResponse",
                new[] { new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(action);
        }

        /// <summary>
        /// Get a department.
        /// </summary>
        /// <param name="departmentId">Identifier of the department.</param>
        /// <param name="options">Options for this request.</param>
        public ExchangeObject GetFunctionDepartment(
            [HiXClassId("FUNCTIE_FUNCAFD")]
            HiXObjectReference departmentId,
            ServiceViewOptions options)
        {
            // departmentId carries a class id string of its own; the ActionInfo receives only the
            // reference value and its declared type.
            var action = new ActionInfo(
                nameof(GetFunctionDepartment),
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionDepartment",
                "http://schemas.vendor.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionDepartmentResponse",
                new[] { new ActionParameterInfo(nameof(departmentId), typeof(HiXObjectReference), departmentId), new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);
            // Like every other method, this blocks until _workFunc returns. There is no try or
            // catch, so any exception the delegate throws reaches the caller unchanged.
            return (ExchangeObject)_workFunc(action);
        }
    }
}
