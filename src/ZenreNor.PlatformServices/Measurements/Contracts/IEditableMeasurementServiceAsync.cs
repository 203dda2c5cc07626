/*
 * Declares a task-based contract for draft measurements: creating a draft from one of four
 * sources, changing single parameter values by type, and then converting the draft into a
 * measurement or deleting it. The contract and every operation carry explicit names, so the wire
 * names have no Async suffix. Each operation is marked with a patient-required setting of None.
 * Class id attributes tag what each reference and result is expected to be.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    /// <summary>
    /// The explicit Name makes the contract name match the non-async service name rather than this
    /// interface's name.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IEditableMeasurementService")]
    public interface IEditableMeasurementServiceAsync
    {
        /// <summary>
        /// The context reference disables class id validation, so it is not tied to one class,
        /// while the template reference is. The result's class id differs from the one that the
        /// update, convert and delete operations take for their measurement reference.
        /// </summary>
        [OperationContract(Name = "AddDraftMeasurementByMeasurementTemplate")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId("METINGEN_EDITMEAS")]
        Task<ExchangeObject> AddDraftMeasurementByMeasurementTemplateAsync(
            [HiXClassId("METINGEN_PARSJABL")] HiXObjectReference template,
            [DisableHiXClassIdValidation] HiXObjectReference context,
            ServiceViewOptions options);

        /// <summary>
        /// Same shape as the template-based operation above; it differs only in the class id the
        /// template reference must carry.
        /// </summary>
        [OperationContract(Name = "AddDraftMeasurementByCombinedTemplate")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId("METINGEN_EDITMEAS")]
        Task<ExchangeObject> AddDraftMeasurementByCombinedTemplateAsync(
           [HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference template,
           [DisableHiXClassIdValidation] HiXObjectReference context,
           ServiceViewOptions options);

        /// <summary>
        /// The source here is a single parameter object rather than a template, and the context is
        /// again exempt from class id validation.
        /// </summary>
        [OperationContract(Name = "AddDraftMeasurementByParameterObject")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId("METINGEN_EDITMEAS")]
        Task<ExchangeObject> AddDraftMeasurementByParameterObjectAsync(
            [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterObject,
            [DisableHiXClassIdValidation] HiXObjectReference context,
            ServiceViewOptions options);

        /// <summary>
        /// Unlike the other three add operations, this one takes no context reference, only the
        /// measurement to start from.
        /// </summary>
        [OperationContract(Name = "AddDraftMeasurementByExistingMeasurement")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId("METINGEN_EDITMEAS")]
        Task<ExchangeObject> AddDraftMeasurementByExistingMeasurementAsync(
            [HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurement,
            ServiceViewOptions options);

        /// <summary>
        /// Unlike the other typed updates, this one also takes a field string next to the value.
        /// Like all the update operations, it returns a list of parameter values, each paired with
        /// validation information.
        /// </summary>
        [OperationContract(Name = "UpdateFloatValueForMeasurementAndReturnNewValues")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateFloatValueForMeasurementAndReturnNewValuesAsync(
            [HiXClassId("METINGEN_METINGEND")] HiXObjectReference measurement,
            [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId,
            string field,
            double value,
            ServiceViewOptions viewOptions);

        [OperationContract(Name = "UpdateExtraInfoValueForMeasurementAndReturnNewValues")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateExtraInfoValueForMeasurementAndReturnNewValuesAsync(
            [HiXClassId("METINGEN_METINGEND")] HiXObjectReference measurement,
            [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId,
            string value,
            ServiceViewOptions viewOptions);

        /// <summary>
        /// The value is a reference to an object with its own class id rather than a literal, so it
        /// is tagged like the measurement and parameter references.
        /// </summary>
        [OperationContract(Name = "UpdateExtraInfoObjectValueForMeasurementAndReturnNewValues")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateExtraInfoObjectValueForMeasurementAndReturnNewValuesAsync(
            [HiXClassId("METINGEN_METINGEND")] HiXObjectReference measurement,
            [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId,
            [HiXClassId("VRLIJST_KEUZELST")] HiXObjectReference value,
            ServiceViewOptions viewOptions);

        [OperationContract(Name = "UpdateTextValueForMeasurementAndReturnNewValues")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateTextValueForMeasurementAndReturnNewValuesAsync(
            [HiXClassId("METINGEN_METINGEND")] HiXObjectReference measurement,
            [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId,
            string value,
            ServiceViewOptions viewOptions);

        [OperationContract(Name = "UpdateBooleanValueForMeasurementAndReturnNewValues")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateBooleanValueForMeasurementAndReturnNewValuesAsync(
            [HiXClassId("METINGEN_METINGEND")] HiXObjectReference measurement,
            [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId,
            bool value,
            ServiceViewOptions viewOptions);

        /// <summary>
        /// The date and time updates take no parameter reference, only the measurement reference
        /// and a DateTime.
        /// </summary>
        [OperationContract(Name = "UpdateDateValueForMeasurementAndReturnNewValues")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateDateValueForMeasurementAndReturnNewValuesAsync(
            [HiXClassId("METINGEN_METINGEND")] HiXObjectReference measurement,
            DateTime date,
            ServiceViewOptions viewOptions);

        [OperationContract(Name = "UpdateTimeValueForMeasurementAndReturnNewValues")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        Task<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> UpdateTimeValueForMeasurementAndReturnNewValuesAsync(
            [HiXClassId("METINGEN_METINGEND")] HiXObjectReference measurement,
            DateTime time,
            ServiceViewOptions viewOptions);
        
        /// <summary>
        /// Takes the draft reference and returns an object tagged with the same class id that
        /// AddDraftMeasurementByExistingMeasurement accepts, wrapped together with a
        /// PostObjectStatus.
        /// </summary>
        [OperationContract(Name = "ConvertDraftToMeasurement")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> ConvertDraftToMeasurementAsync(
            [HiXClassId("METINGEN_METINGEND")] HiXObjectReference measurement,
            ServiceViewOptions viewOptions);

        /// <summary>
        /// Returns only a bool and takes no view options, because no object is sent back to shape.
        /// </summary>
        [OperationContract(Name = "DeleteMeasurementDraft")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        Task<bool> DeleteMeasurementDraftAsync([HiXClassId("METINGEN_METINGEND")] HiXObjectReference measurement);
    }
}
