using System;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    /// <summary>
    /// Contract for reading a patient's measurements per day as a table. Both operations carry a
    /// patient-required marker, so a call is only meaningful in the context of a selected patient.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IPatientMeasurementsService
    {
        /// <summary>
        /// Gets measurements tabularly per day by combined template. A combined template exists of columns, template rows and method rows.
        /// The template rows decide which objects are the input fields. The rows for a measurement object can be either the column objects or the method objects, depending on a configuration flag.
        /// Besides that, it is possible to request mini-charts.
        /// </summary>
        /// <param name="template">The reference to the template for the combined template (METINGEN_SJABVERZ).</param>
        /// <param name="dataObject">The reference to the 'measurement' object (METINGEN_SJABVERZ).</param>
        /// <param name="options">The options used to filter the details in the exchange collection. Only the first expression is taken in account.</param>
        /// <returns>A measurements exchange collection (METINGEN_METPAGEABLE) with three objects (MED_TOP, MED_RADER and MED_DAG) or an empty exchange collection.</returns>
        [OperationContract]
        [return: HiXClassId("METINGEN_METPAGEABLE")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
        ExchangeCollection GetTabularMeasurementsByCombinedTemplate([HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference template, [DisableHiXClassIdValidation] HiXObjectReference dataObject, ServiceQueryOptions options);

        /// <summary>
        /// Gets measurements tabularly per day by measurement template.
        /// </summary>
        /// <param name="template">The reference to the template for the measurement template (METINGEN_PARSJABL).</param>
        /// <param name="dataObject">The reference to the 'measurement' object (METINGEN_SJABVERZ).</param>
        /// <param name="options">The options used to filter the details in the exchange collection. Only the first expression is taken in account.</param>
        /// <returns>A measurements exchange collection (METINGEN_METPAGEABLE) with three objects (MED_TOP, MED_RADER and MED_DAG) or an empty exchange collection.</returns>
        [OperationContract]
        [return: HiXClassId("METINGEN_METPAGEABLE")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
        ExchangeCollection GetTabularMeasurementsByMeasurementTemplate([HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference template, [DisableHiXClassIdValidation] HiXObjectReference dataObject, ServiceQueryOptions options);
    }

    /// <summary>
    /// Task-based twin of the blocking contract. The contract name and each operation name are set
    /// to those of the blocking interface, so both describe the same service operations; keep
    /// names, parameters and attributes in step with it.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IPatientMeasurementsService")]
    public interface IPatientMeasurementsServiceAsync
    {
        /// <summary>
        /// Gets measurements tabularly per day by combined template. A combined template exists of columns, template rows and method rows.
        /// The template rows decide which objects are the input fields. The rows for a measurement object can be either the column objects or the method objects, depending on a configuration flag.
        /// Besides that, it is possible to request mini-charts.
        /// </summary>
        /// <param name="template">The reference to the template for the combined template (METINGEN_SJABVERZ).</param>
        /// <param name="dataObject">The reference to the 'measurement' object (METINGEN_SJABVERZ).</param>
        /// <param name="options">The options used to filter the details in the exchange collection. Only the first expression is taken in account.</param>
        /// <returns>A measurements exchange collection (METINGEN_METPAGEABLE) with three objects (MED_TOP, MED_RADER and MED_DAG) or an empty exchange collection.</returns>
        [OperationContract(Name = "GetTabularMeasurementsByCombinedTemplate")]
        [return: HiXClassId("METINGEN_METPAGEABLE")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
        Task<ExchangeCollection> GetTabularMeasurementsByCombinedTemplateAsync([HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference template, [DisableHiXClassIdValidation] HiXObjectReference dataObject, ServiceQueryOptions options);

        /// <summary>
        /// Gets measurements tabularly per day by measurement template.
        /// </summary>
        /// <param name="template">The reference to the template for the measurement template (METINGEN_PARSJABL).</param>
        /// <param name="dataObject">The reference to the 'measurement' object (METINGEN_SJABVERZ).</param>
        /// <param name="options">The options used to filter the details in the exchange collection. Only the first expression is taken in account.</param>
        /// <returns>A measurements exchange collection (METINGEN_METPAGEABLE) with three objects (MED_TOP, MED_RADER and MED_DAG) or an empty exchange collection.</returns>
        [OperationContract(Name = "GetTabularMeasurementsByMeasurementTemplate")]
        [return: HiXClassId("METINGEN_METPAGEABLE")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Yes)]
        Task<ExchangeCollection> GetTabularMeasurementsByMeasurementTemplateAsync([HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference template, [DisableHiXClassIdValidation] HiXObjectReference dataObject, ServiceQueryOptions options);
    }

    /// <summary>
    /// Describes the level of the outcome of a validation check on the measurement input.
    /// </summary>
    public enum MeasurementParameterValidationLevel
    {
        /// <summary>
        /// Members rise with severity, so a higher value means a more serious outcome and levels
        /// can be compared numerically to find the worst one.
        /// </summary>
        Valid = 0,
        /// <summary>
        /// Informational outcome; ranks above Valid and below Warning.
        /// </summary>
        Info = 1,
        /// <summary>
        /// Warning outcome; ranks above Info and below Error.
        /// </summary>
        Warning = 2,
        /// <summary>
        /// Highest severity. Adding a more severe level needs a value above 3 to keep the ordering.
        /// </summary>
        Error = 3,
        /// <summary>
        /// The input could not be validated.
        /// </summary>
        Invalid = 4,
    }

    /// <summary>
    /// Flag values combine bitwise, e.g. AxisRight | Numeric = 2 + 4 = 6. New members must take the
    /// next unused power of two so they do not overlap existing bits.
    /// </summary>
    [Flags]
    public enum MeasurementTemplateDataType
    {
        /// <summary>
        /// No member has value 0, so an empty combination has no name of its own.
        /// </summary>
        AxisLeft = 1,
        AxisRight = 2,
        /// <summary>
        /// Numeric is a separate bit and can be set together with either axis bit.
        /// </summary>
        Numeric = 4,
        BPR_TIJD,
    }
}
