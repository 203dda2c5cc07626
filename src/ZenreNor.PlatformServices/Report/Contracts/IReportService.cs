/*
 * Declares the report service contract that generates report and overview data and fetches filter
 * and lookup data for them. Most operations are marked HiXPatientRequired as Optional, while the
 * two filter-data operations use that attribute with no argument. Results whose shape depends on
 * the report are returned with DisableHiXClassIdValidation, whereas the filter-data calls declare
 * fixed class ids on their results. Filters and limit values travel as dictionaries from string to
 * PostValue.
 */
namespace ZenreNor.PlatformServices.Report.Contracts
{
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    using System;
    using System.Collections.Generic;

    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IReportService
    {
        /// <summary>
        /// This operation and the next two share one signature and differ only in name.
        /// parameterObjectId may be null and skips class id validation, so it is not tied to one
        /// object class.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GenerateReportDynamic([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GeneratePatientSelectionReportDynamic([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GeneratePatientOrientedReportDynamic([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GenerateOverview([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference overviewId, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options);

        /// <summary>
        /// Unlike the other generate calls, this one is keyed by a reference with class id
        /// MAPPING_ENVVAR instead of an overview reference, as are the two filter-data calls below.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GenerateOverviewForReference([HiXClassId("MAPPING_ENVVAR")] HiXObjectReference environmentVariableId, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options);

        /// <summary>
        /// Uses plain HiXPatientRequired instead of the Optional marker on the generate calls, and
        /// tags its result with a fixed class id.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_SUBDOSS")]
        ExchangeCollection GetSubDossierFilterDataForReference([HiXClassId("MAPPING_ENVVAR")] HiXObjectReference environmentVariableId, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("VRLIJST_TYPES")]
        ExchangeCollection GetQuestionnaireTypesFilterDataForReference([HiXClassId("MAPPING_ENVVAR")] HiXObjectReference environmentVariableId, ServiceQueryOptions options);

        /// <summary>
        /// Obsolete. GetInputValueLookupByExecutionType below has the same parameters, with a
        /// ReportExecutionType in place of the isPatientSelection flag.
        /// </summary>
        [Obsolete]
        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetInputValueLookup([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            string inputValueName, Dictionary<string, PostValue> limitValues, bool isPatientSelection, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetInputValueLookupByExecutionType([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            string inputValueName, Dictionary<string, PostValue> limitValues, ReportExecutionType executionType, ServiceQueryOptions options);

        /// <summary>
        /// Identifies the input by inputFieldName plus a LookupType instead of inputValueName. Here
        /// limitValues may be null, an allowance the other two lookup operations do not declare.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetInputValueLookupByFieldName([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            string inputFieldName, LookupType lookupType, [HiXParameter(AllowNull = true)] Dictionary<string, PostValue> limitValues, ServiceQueryOptions options);
    }
}
