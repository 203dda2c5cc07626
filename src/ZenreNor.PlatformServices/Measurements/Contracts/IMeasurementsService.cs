/*
 * Declares the service contract that clients use to read and write measurement data. It covers
 * charts and tabular views built from a template, single measurements and their parameter values,
 * and combined templates. It also covers session inserted materials and fluid loss and
 * administration records. Each operation is only a signature; its attributes carry the rules. They
 * tie most reference parameters and return values to a class id, mark which references may be null
 * or skip class-id validation, and state the patient requirement. Several operations come in
 * pairs: one takes a METINGEN_PARSJABL template and one takes a METINGEN_SJABVERZ combined
 * template, with otherwise matching parameters.
 */
using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    /// <summary>
    /// Every operation except GetMyMeasurementOverviewTemplates carries the patient-required
    /// attribute. That one instead sets a minimum security level of Low.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IMeasurementsService
    {
        // Charting

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DYN_CHARTDATA")]
        ExchangeObject GetChartData([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, ServiceQueryOptions options);

        /// <summary>
        /// GetChartData above uses the default patient requirement, but this context variant sets
        /// PatientRequired to Exists. The context reference skips class-id validation, so it
        /// carries no fixed class id.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Exists)]
        [return: HiXClassId("DYN_CHARTDATA")]
        ExchangeObject GetChartDataWithContext([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, [DisableHiXClassIdValidation] HiXObjectReference contextObjectId, ServiceQueryOptions options);

        // Tabular data

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DYN_MEAS_TABULAR")]
        ExchangeObject GetTabularData([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, ServiceQueryOptions options);

        /// <summary>
        /// Returns the same DYN_MEAS_TABULAR class as GetTabularData, but the template reference
        /// must be of class METINGEN_SJABVERZ instead of METINGEN_PARSJABL.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DYN_MEAS_TABULAR")]
        ExchangeObject GetTabularDataByCombinedTemplate([HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference templateId, ServiceQueryOptions options);

        /// <summary>
        /// Takes no template or context reference; query options are its only argument. It still
        /// returns the same DYN_MEAS_TABULAR class as the template-based variants.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DYN_MEAS_TABULAR")]
        ExchangeObject GetTabularDataForCurrentApplication(ServiceQueryOptions options);

        /// <summary>
        /// Like GetChartDataWithContext, this sets PatientRequired to Exists and leaves the context
        /// reference without class-id validation.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Exists)]
        [return: HiXClassId("DYN_MEAS_TABULAR")]
        ExchangeObject GetTabularDataWithContext([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, [DisableHiXClassIdValidation] HiXObjectReference contextObjectId, ServiceQueryOptions options);

        /// <summary>
        /// Combines both variations: it takes a METINGEN_SJABVERZ template plus an unvalidated
        /// context reference, under the Exists patient requirement.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Exists)]
        [return: HiXClassId("DYN_MEAS_TABULAR")]
        ExchangeObject GetTabularDataWithContextByCombinedTemplate([HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference templateId, [DisableHiXClassIdValidation] HiXObjectReference contextObjectId, ServiceQueryOptions options);

        // Measurements

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DYN_MEAS_VALUEPARAM")]
        ExchangeObject GetMeasurementValue(
            [HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId,
            [HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId,
            [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterDefinitionId,
            ServiceQueryOptions options);

        /// <summary>
        /// Writes a PostValues argument for one METINGEN_PARAMS parameter definition.
        /// UpdateMeasurements and AddMeasurements instead take a list of PostParameterValue items.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_METINGEN")]
        ExchangeObject PostMeasurementValue(
            [HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId,
            PostValues values,
            [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterDefinitionId,
            ServiceViewOptions options);

        /// <summary>
        /// Takes view options rather than query options, like the other operations that return a
        /// single METINGEN_METINGEN object.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId(ClassId = "METINGEN_METINGEN")]
        ExchangeObject DeleteMeasurement(
            [HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId,
            ServiceViewOptions options);

        /// <summary>
        /// The only operation marked with ClientRegistryRegisterGetMethod. It returns one
        /// METINGEN_METINGEN object by reference, while GetMeasurements returns a collection of the
        /// same class.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("METINGEN_METINGEN")]
        ExchangeObject GetMeasurement(
            [HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId,
            ServiceViewOptions options);

        /// <summary>
        /// parameterFilter may be null and accepts only METINGEN_PARAMS references. The result is a
        /// collection, so this takes query options rather than view options.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_METINGEN")]
        ExchangeCollection GetMeasurements(
            [HiXParameter(AllowNull = true)]
            [HiXClassId(ClassId = "METINGEN_PARAMS")]
            HiXCollectionReference parameterFilter,
            ServiceQueryOptions options);

        /// <summary>
        /// The context variant of GetMeasurements. It switches to the Exists patient requirement
        /// and adds an unvalidated context reference, while keeping the same nullable parameter
        /// filter.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Exists)]
        [return: HiXClassId("METINGEN_METINGEN")]
        ExchangeCollection GetMeasurementsForContext(
            [DisableHiXClassIdValidation] HiXObjectReference contextObjectId,
            [HiXParameter(AllowNull = true)]
            [HiXClassId(ClassId = "METINGEN_PARAMS")]
            HiXCollectionReference parameterFilter,
            ServiceQueryOptions options);

        /// <summary>
        /// days is a plain int. No attribute bounds its range, so the contract itself does not
        /// limit how long the period may be.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_METINGEN")]
        ExchangeCollection GetLastMeasurementValuesInPeriod(
            [HiXClassId(ClassId = "METINGEN_PARSJABL")]HiXObjectReference templateId,
            int days,
            ServiceQueryOptions options);

        /// <summary>
        /// Targets an existing METINGEN_METINGEN object by reference. AddMeasurements takes a
        /// template reference instead.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_METINGEN")]
        ExchangeObject UpdateMeasurements(
            [HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId,
            List<PostParameterValue> values,
            ServiceViewOptions options);

        /// <summary>
        /// contextId may be null and skips class-id validation, so an add can be requested with or
        /// without a context object. The validate and if-valid operations below take the same
        /// template, values and context parameters.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_METINGEN")]
        ExchangeObject AddMeasurements(
            [HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference templateId,
            List<PostParameterValue> values,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference contextId,
            ServiceViewOptions options);

        /// <summary>
        /// Returns a list of MeasurementParameterValidationResult instead of an exchange object,
        /// and takes ignoreWarnings where AddMeasurements takes view options. Because its other
        /// parameters match AddMeasurements, the same template, values and context can be checked
        /// before an add.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        List<MeasurementParameterValidationResult> ValidateMeasurement(
            [HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference templateId,
            List<PostParameterValue> values,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference contextId,
            bool ignoreWarnings);

        /// <summary>
        /// Its parameters are identical to AddMeasurements, so a caller can switch between the
        /// plain add and this variant without reshaping the request.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_METINGEN")]
        ExchangeObject AddMeasurementIfValid(
            [HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference templateId,
            List<PostParameterValue> values,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]
                HiXObjectReference contextId,
            ServiceViewOptions options);

        /// <summary>
        /// The combined-template form of AddMeasurements: only the template class changes, to
        /// METINGEN_SJABVERZ.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_METINGEN")]
        ExchangeObject AddMeasurementsByCombinedTemplate(
            [HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId,
            List<PostParameterValue> values,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference contextId,
            ServiceViewOptions options);

        /// <summary>
        /// The combined-template form of ValidateMeasurement, with the same ignoreWarnings flag and
        /// list result.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        List<MeasurementParameterValidationResult> ValidateMeasurementByCombinedTemplate(
            [HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId,
            List<PostParameterValue> values,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference contextId,
            bool ignoreWarnings);

        /// <summary>
        /// The combined-template form of AddMeasurementIfValid; its parameters match
        /// AddMeasurementsByCombinedTemplate.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_METINGEN")]
        ExchangeObject AddMeasurementByCombinedTemplateIfValid(
            [HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId,
            List<PostParameterValue> values,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference contextId,
            ServiceViewOptions options);

        // Combined Templates
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_SJABVERZ")]
        ExchangeObject GetCombinedTemplateForDataSource(
            [HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId,
            [DisableHiXClassIdValidation]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference contextId,
            ServiceViewOptions options);

        // Others

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Low)]
        [return: HiXClassId("METINGEN_SJABVRZC")]
        ExchangeCollection GetMyMeasurementOverviewTemplates(ServiceQueryOptions options);

        #region Temporary inserted materials in measurement sessions (SESSINGM)

        /// <summary>
        /// Returns only an int count. It takes the same dataObjectId and onlyActive pair as the
        /// collection query below, so a caller can pass matching arguments to get a count and then
        /// the items.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        int GetMeasurementSessionInsertedMaterialsCountForDataObject([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, bool onlyActive);

        /// <summary>
        /// Returns METINGEN_SESSINGM items. Its dataObjectId skips class-id validation but, unlike
        /// the DateTime queries below, has no AllowNull marking.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_SESSINGM")]
        ExchangeCollection GetMeasurementSessionInsertedMaterialsForDataObject([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, bool onlyActive, ServiceQueryOptions options);

        /// <summary>
        /// Returns a DateTime rather than an exchange object. dataObjectId may be null, and the
        /// MeasurementTemplateDataType value is passed alongside the METINGEN_PARSJABL template.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        DateTime GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplate([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, [HiXParameter(AllowNull = true)][DisableHiXClassIdValidation] HiXObjectReference dataObjectId, MeasurementTemplateDataType dataType);

        /// <summary>
        /// Matches the previous operation except that the template must be a METINGEN_SJABVERZ
        /// combined template.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        DateTime GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplate([HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference templateId, [HiXParameter(AllowNull = true)][DisableHiXClassIdValidation] HiXObjectReference dataObjectId, MeasurementTemplateDataType dataType);

        #endregion

        #region Temporary inserted materials lines in measurement sessions (SESSINGL)

        /// <summary>
        /// Takes a METINGEN_SESSINGM reference, the class returned by the session inserted material
        /// queries, and returns the METINGEN_SESSINGL lines linked to it.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_SESSINGL")]
        ExchangeCollection GetActiveLinesForMeasurementSessionInsertedMaterial([HiXClassId("METINGEN_SESSINGM")] HiXObjectReference insertedMaterialId, ServiceQueryOptions options);

        #endregion

        #region Session inserted material: fluid loss/administration
        /// <summary>
        /// Takes a METINGEN_INVFBOUT fluid loss reference and a METINGEN_TOEDIENM administration
        /// method, with an unvalidated data context.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_SESSINGM")]
        ExchangeCollection GetMeasurementSessionInsertedMaterialsForFluidLoss(
            [HiXClassId("METINGEN_INVFBOUT")] HiXObjectReference fluidLossId,
            [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId,
            [DisableHiXClassIdValidation] HiXObjectReference dataContextId,
            ServiceQueryOptions options);

        /// <summary>
        /// Same shape as the fluid loss query, but the first reference must be of class
        /// METINGEN_INVFBIN.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_SESSINGM")]
        ExchangeCollection GetMeasurementSessionInsertedMaterialsForFluidAdministration(
            [HiXClassId("METINGEN_INVFBIN")] HiXObjectReference fluidAdministrationId,
            [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId,
            [DisableHiXClassIdValidation] HiXObjectReference dataContextId,
            ServiceQueryOptions options);

        /// <summary>
        /// Returns a METINGEN_FLUIDIN object built from the posted
        /// SessionFluidAdministrationPostData within the given data context.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_FLUIDIN")]
        ExchangeObject AddSessionFluidAdministration(
            PostObjects.SessionFluidAdministrationPostData postData,
            [DisableHiXClassIdValidation] HiXObjectReference dataContextId,
            ServiceViewOptions viewOptions);

        /// <summary>
        /// Returns a single METINGEN_SESSINGM object for a METINGEN_INVFBOUT definition, rather
        /// than the collection returned by the fluid loss query above.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_SESSINGM")]
        ExchangeObject GetPreFillMaterialForFluidLoss(
            [HiXClassId("METINGEN_INVFBOUT")] HiXObjectReference fluidLossDefinitionId,
            [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId,
            [DisableHiXClassIdValidation] HiXObjectReference dataContextId,
            ServiceViewOptions options);

        /// <summary>
        /// Returns a double. sessionInsertedMaterialId and currentRegistrationId may both be null.
        /// currentRegistrationId takes the METINGEN_FLUIDOUT class that AddSessionFluidLoss
        /// returns. description has no AllowNull marking.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        double GetRegisteredCumulativeTotalForFluidLossDefinition(
            [HiXClassId("METINGEN_INVFBOUT")] HiXObjectReference fluidLossDefinitionId,
            [HiXClassId("METINGEN_SESSINGM")]
            [HiXParameter(AllowNull = true)] HiXObjectReference sessionInsertedMaterialId,
            string description,
            [HiXClassId("METINGEN_FLUIDOUT")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference currentRegistrationId,
            [DisableHiXClassIdValidation]
            HiXObjectReference dataContextId);

        /// <summary>
        /// Returns a METINGEN_FLUIDOUT object, the same class accepted as currentRegistrationId by
        /// GetRegisteredCumulativeTotalForFluidLossDefinition.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_FLUIDOUT")]
        ExchangeObject AddSessionFluidLoss(
            PostObjects.SessionFluidLossPostData sessionFluidLossPostData,
            [DisableHiXClassIdValidation] HiXObjectReference dataContextId,
            ServiceViewOptions viewOptions);
        #endregion

        #region Fluid/Administration definitions
        /// <summary>
        /// Mirrors GetPreFillMaterialForFluidLoss but takes a METINGEN_INVFBIN definition; it
        /// returns the same METINGEN_SESSINGM class.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_SESSINGM")]
        ExchangeObject GetPreFillMaterialForFluidAdministration(
            [HiXClassId("METINGEN_INVFBIN")] HiXObjectReference fluidAdministrationDefinitionId,
            [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId,
            [DisableHiXClassIdValidation] HiXObjectReference dataContextId,
            ServiceViewOptions options);

        /// <summary>
        /// inputTemplateIds is a nullable collection of METINGEN_INVSJABL references. The result
        /// items are of class METINGEN_TYPFBIN.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_TYPFBIN")]
        ExchangeCollection GetFluidAdministrationTypesForInputTemplates(
                [DisableHiXClassIdValidation] HiXObjectReference dataContextId,
                [HiXClassId("METINGEN_INVSJABL")]
                [HiXParameter(AllowNull = true)] HiXCollectionReference inputTemplateIds,
                ServiceQueryOptions options);

        /// <summary>
        /// fluidAdministrationTypeId accepts the METINGEN_TYPFBIN class returned by
        /// GetFluidAdministrationTypesForInputTemplates, so a type from that result can narrow this
        /// query. Both it and inputTemplateIds may be null.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("METINGEN_INVFBIN")]
        ExchangeCollection GetFluidAdministrationDefinitions(
            [DisableHiXClassIdValidation] HiXObjectReference dataContextId,
            [HiXClassId("METINGEN_INVSJABL")]
            [HiXParameter(AllowNull = true)] HiXCollectionReference inputTemplateIds,
            [HiXClassId("METINGEN_TYPFBIN")]
            [HiXParameter(AllowNull = true)] HiXObjectReference fluidAdministrationTypeId,
            ServiceQueryOptions options);

        #endregion
    }

}
