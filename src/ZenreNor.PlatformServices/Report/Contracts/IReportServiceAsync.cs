using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Report.Contracts
{
    /// <summary>
    /// Represents the report service
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IReportService")]
    public interface IReportServiceAsync
    {
        /// <summary>
        /// Generates a report for all patients using a specified report ID.
        ///
        /// The maximum number of exchanges is determined by the HiX.Report.Generation.MaxReportRecords record in the HiXManagementStudio.Config table.
        /// </summary>
        /// <remarks>
        /// Note that any audit changes created during report generation will be saved as part of the user session.
        /// </remarks>
        /// <param name="reportId">The report ID</param>
        /// <param name="parameterObjectId">An optional parameter for the report (DOSSIER_DOSSIER or similar class)</param>
        /// <param name="filter">The report input parameters</param>
        /// <param name="options">The search query options</param>
        /// <returns>The generated report output</returns>
        [OperationContract(Name = "GenerateReportDynamic")]
        [HiXPatientRequired(HiXPatientRequiredType.NotRequired)]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GenerateReportDynamicAsync(
            [HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, 
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            Dictionary<string, PostValue> filter, 
            ServiceQueryOptions options);

        /// <summary>
        /// Generates a report for a patient using a specified report ID.
        ///
        /// The maximum number of exchanges is determined by the HiX.Report.Generation.MaxReportRecords record in the HiXManagementStudio.Config table.
        /// </summary>
        /// <remarks>
        /// Note that any audit changes created during report generation will be saved as part of the user session.
        /// </remarks>
        /// <param name="reportId">The report ID</param>
        /// <param name="parameterObjectId">An optional parameter for the report (DOSSIER_DOSSIER or similar class)</param>
        /// <param name="filter">The report input parameters</param>
        /// <param name="options">The search query options</param>
        /// <returns>The generated report output</returns>
        [OperationContract(Name = "GeneratePatientSelectionReportDynamic")]
        [HiXPatientRequired(HiXPatientRequiredType.NotRequired)]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GeneratePatientSelectionReportDynamicAsync(
            [HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            Dictionary<string, PostValue> filter,
            ServiceQueryOptions options);

        /// <summary>
        /// Generates a report for a patient using a specified report ID.
        ///
        /// The maximum number of exchanges is determined by the HiX.Report.Generation.MaxReportRecords record in the HiXManagementStudio.Config table.
        /// </summary>
        /// <remarks>
        /// Note that any audit changes created during report generation will be saved as part of the user session.
        /// </remarks>
        /// <param name="reportId">The report ID</param>
        /// <param name="parameterObjectId">An optional parameter for the report (DOSSIER_DOSSIER or similar class)</param>
        /// <param name="filter">The value for the input fields</param>
        /// <param name="options">The search query options</param>
        /// <returns>The generated report output</returns>
        [OperationContract(Name = "GeneratePatientOrientedReportDynamic")]
        [HiXPatientRequired(HiXPatientRequiredType.NotRequired)]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GeneratePatientOrientedReportDynamicAsync(
            [HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            Dictionary<string, PostValue> filter,
            ServiceQueryOptions options);

        /// <summary>
        /// Genereated an overview using a specified OVZGEN_OVZGEN instance ID,
        /// May be used as a workaround for a broken "show on startup overview" if generation fails when the frontend is starting up
        /// </summary>
        /// <remarks>
        /// Note that any audit changes created during overview generation will be saved as part of the user session.
        /// </remarks>
        /// <param name="overviewId">The overview instance ID.</param>
        /// <param name="parameterObjectId">An optional parameter for the overview (DOSSIER_DOSSIER or similar class)</param>
        /// <param name="filter">The report input parameters</param>
        /// <param name="options">The search query options</param>
        /// <returns>The generated overview body</returns>
        [OperationContract(Name = "GenerateOverview")]
        [HiXPatientRequired(HiXPatientRequiredType.NotRequired)]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GenerateOverviewAsync(
            [HiXClassId(ReportContractConstants.Overview.ClassId)] HiXObjectReference overviewId, 
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            Dictionary<string, PostValue> filter, 
            ServiceQueryOptions options);

        /// <summary>
        /// Generated an overview using a REFERENCE environment variable
        /// May be used as an indirect way to use "show on startup overview" or permant reports as overviews
        /// </summary>
        /// <remarks>
        /// Note that any audit changes created during overview generation will be saved as part of the user session.
        /// </remarks>
        /// <param name="environmentVariableId">The MAPPING_ENVVAR instance ID.</param>
        /// <param name="parameterObjectId">An optional parameter for the overview (DOSSIER_DOSSIER or similar class)</param>
        /// <param name="filter">The report input parameters</param>
        /// <param name="options">The search query options</param>
        /// <returns>The generated overview body</returns>
        [OperationContract(Name = "GenerateOverviewForReference")]
        [HiXPatientRequired(HiXPatientRequiredType.NotRequired)]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GenerateOverviewForReferenceAsync(
            [HiXClassId(ReportContractConstants.EnvironmentVariable.ClassId)] HiXObjectReference environmentVariableId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            Dictionary<string, PostValue> filter,
            ServiceQueryOptions options);

        /// <summary>
        /// Validates an environment variable reference to be of the OVZGEN_OVZGEN class that is a sub-dossier dataset
        /// and returns a list of lookups
        /// </summary>
        /// <remarks>
        /// Note that any audit changes created during overview generation will be saved as part of the user session.
        /// </remarks>
        /// <param name="environmentVariableId">The MAPPING_ENVVAR instance ID.</param>
        /// <param name="options">The search query options</param>
        /// <returns>The list of InputData lookups</returns>
        [OperationContract(Name = "GetSubDossierFilterDataForReference")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_SUBDOSS")]
        Task<ExchangeCollection> GetSubDossierFilterDataForReferenceAsync(
            [HiXClassId(ReportContractConstants.EnvironmentVariable.ClassId)] HiXObjectReference environmentVariableId,
            ServiceQueryOptions options);

        /// <summary>
        /// Validates an environment variable reference to be of the OVZGEN_OVZGEN class that is a questionnaire type dataset
        /// and returns a list of lookups
        /// </summary>
        /// <remarks>
        /// Note that any audit changes created during overview generation will be saved as part of the user session.
        /// </remarks>
        /// <param name="environmentVariableId">The MAPPING_ENVVAR instance ID.</param>
        /// <param name="options">The search query options</param>
        /// <returns>The list of InputData instances</returns>
        [OperationContract(Name = "GetQuestionnaireTypesFilterDataForReference")]
        [HiXPatientRequired]
        [return: HiXClassId("VRLIJST_TYPES")]
        Task<ExchangeCollection> GetQuestionnaireTypesFilterDataForReferenceAsync(
            [HiXClassId(ReportContractConstants.EnvironmentVariable.ClassId)] HiXObjectReference environmentVariableId,
            ServiceQueryOptions options);

        /// <summary>
        /// Generates a lookup for an overview field using a specified ovzgen_ovzgen instance ID.
        ///
        /// The maximum number of exchanges is determined by the HiX.Report.Generation.MaxReportRecords record in the HiXManagementStudio.Config table.
        /// </summary>
        /// <remarks>
        /// Note that any audit changes created during report generation will be saved as part of the user session.
        /// </remarks>
        /// <param name="reportId">The report / overview ID</param>
        /// <param name="parameterObjectId">An optional parameter for the report/overview (DOSSIER_DOSSIER or similar class)</param>
        /// <param name="inputValueName">The name of the input parameter targeting the lookup</param>
        /// <param name="limitValues">The input report parameters</param>
        /// <param name="isPatientSelection">Whether to use a lookup suitable for patient selection</param>
        /// <param name="options">The search query options</param>
        /// <returns>The generated lookup</returns>
        [System.Obsolete]
        [OperationContract(Name = "GetInputValueLookup")]
        [HiXPatientRequired(HiXPatientRequiredType.NotRequired)]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GetInputValueLookupAsync(
            [HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            string inputValueName,
            Dictionary<string, PostValue> limitValues,
            bool isPatientSelection,
            ServiceQueryOptions options);

        /// <summary>
        /// Generates a lookup for an overview field using a specified ovzgen_ovzgen instance ID.
        ///
        /// The maximum number of exchanges is determined by the HiX.Report.Generation.MaxReportRecords record in the HiXManagementStudio.Config table.
        /// </summary>
        /// <remarks>
        /// Note that any audit changes created during report generation will be saved as part of the user session.
        /// </remarks>
        /// <param name="reportId">The report / overview ID</param>
        /// <param name="parameterObjectId">An optional parameter for the report/overview (DOSSIER_DOSSIER or similar class)</param>
        /// <param name="inputValueName">The name of the input parameter targeting the lookup</param>
        /// <param name="limitValues">The input report parameters</param>
        /// <param name="executionType">The type of lookup to be generated</param>
        /// <param name="options">The search query options</param>
        /// <returns>The generated lookup</returns>
        [OperationContract(Name = "GetInputValueLookupByExecutionType")]
        [HiXPatientRequired(HiXPatientRequiredType.NotRequired)]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GetInputValueLookupByExecutionTypeAsync(
            [HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            string inputValueName,
            Dictionary<string,PostValue> limitValues, 
            ReportExecutionType executionType,
            ServiceQueryOptions options);

        /// <summary>
        /// Generates a lookup for a field with a known name
        ///
        /// The maximum number of exchanges is determined by the HiX.Report.Generation.MaxReportRecords record in the HiXManagementStudio.Config table.
        /// </summary>
        /// <remarks>
        /// Note that any audit changes created during report generation will be saved as part of the user session.
        /// </remarks>
        /// <param name="reportId">The report / overview ID</param>
        /// <param name="parameterObjectId">An optional parameter for the report/overview (DOSSIER_DOSSIER or similar class)</param>
        /// <param name="inputFieldName">The name of the input field targeting the lookup</param>
        /// <param name="lookupType">The type of lookup to be generated</param>
        /// <param name="limitValues">The input report parameters</param>
        /// <param name="options">The search query options</param>
        /// <returns>The generated lookup</returns>
        [OperationContract(Name = "GetInputValueLookupByFieldName")]
        [HiXPatientRequired(HiXPatientRequiredType.NotRequired)]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GetInputValueLookupByFieldNameAsync(
            [HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId,
            [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference parameterObjectId,
            string inputFieldName,
            LookupType lookupType,
            [HiXParameter(AllowNull = true)] Dictionary<string, PostValue> limitValues,
            ServiceQueryOptions options);
    }

    /// <summary>
    /// Selects which kind of lookup GetInputValueLookupByExecutionTypeAsync generates; the members
    /// mirror the three report generation operations (general, patient selection, patient
    /// oriented). The values are explicit and start at 1, so the default value 0 of an
    /// uninitialised field is not a named member; keep the numbers stable because they travel over
    /// the service contract.
    /// </summary>
    public enum ReportExecutionType
    {
        /// <summary>
        /// Explicitly numbered 1 rather than 0, so an unset or defaulted value never reads as
        /// Unknown.
        /// </summary>
        Unknown = 1,
        /// <summary>
        /// Matches GenerateReportDynamicAsync, the report for all patients.
        /// </summary>
        General = 2,
        /// <summary>
        /// Matches GeneratePatientSelectionReportDynamicAsync.
        /// </summary>
        PatientSelection = 3,
        /// <summary>
        /// Matches GeneratePatientOrientedReportDynamicAsync.
        /// </summary>
        PatientOriented = 4,
        /// <summary>
        /// An inquiry report.
        /// </summary>
        Inquiry = 5,
        /// <summary>
        /// An interactive report.
        /// </summary>
        Interactive = 6,
        /// <summary>
        /// A list report.
        /// </summary>
        List = 7,
        /// <summary>
        /// A report of multiple rows.
        /// </summary>
        MultipleRows = 8,
        /// <summary>
        /// No execution type.
        /// </summary>
        None = 9,
        /// <summary>
        /// A patient report.
        /// </summary>
        Patient = 10,
        /// <summary>
        /// A report for printing.
        /// </summary>
        Print = 11,
        /// <summary>
        /// A report shown in the RTF viewer.
        /// </summary>
        RtfViewer = 12,
        /// <summary>
        /// A report of a single row.
        /// </summary>
        SingleRow = 13,
    }

    /// <summary>
    /// Shared class identifiers, data template names and field names for report records, so that
    /// contract attributes and callers refer to one definition instead of repeating string
    /// literals. These are const strings, so their values are compiled into every assembly that
    /// uses them; changing one means rebuilding those callers too.
    /// </summary>
    public static class ReportContractConstants
    {
        /// <summary>
        /// The record type passed as environmentVariableId to the "ForReference" operations.
        /// </summary>
        public static class EnvironmentVariable
        {
            /// <summary>
            /// Used in the HiXClassId attribute on environmentVariableId, so a reference of another
            /// class is rejected by the class id validation on those parameters.
            /// </summary>
            public const string ClassId = "MAPPING_ENVVAR";
        }

        /// <summary>
        /// Identifiers for the overview or report definition record that every generate and lookup
        /// operation takes as its report or overview ID.
        /// </summary>
        public static class Overview
        {
            /// <summary>
            /// Same value as the "OVZGEN_OVZGEN" literal on the reportId parameters of
            /// IReportServiceAsync; if one changes, both must change or the operations will
            /// validate against different classes.
            /// </summary>
            public const string ClassId = "OVZGEN_OVZGEN";

            /// <summary>
            /// Names of data templates that can be applied when reading overview records.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Corresponds to the _HX.OVZGEN_OVZGEN.ReportTemplate data template that is applied by default when no other data template is specified.
                /// </summary>
                public const string Default = "ReportTemplate";
            }

            /// <summary>
            /// Field names on an overview record. The values are the stored field names and must
            /// match them exactly, so they stay in Dutch while the constant names are English.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Holds the class of the records an overview produces.
                /// </summary>
                public const string ResultClassId = "ResultaatClassID";
                /// <summary>
                /// Holds the parameter logic of the overview.
                /// </summary>
                public const string ParameterLogic = "ParamLogic";
                /// <summary>
                /// Same stored name as OverviewCategory.Fields.Description and
                /// OverviewCategoryType.Fields.Description; each class declares its own constant so
                /// they can differ later without affecting the others.
                /// </summary>
                public const string Description = "Omschrijving";
                /// <summary>
                /// The overview side of the links to categories; each link is an
                /// OverviewCategoryLink record.
                /// </summary>
                public const string CategoryLinks = "OverzichtKoppelingen";
            }
        }

        /// <summary>
        /// Identifiers for the categories that group overviews into a tree through the parent and
        /// sub-category fields.
        /// </summary>
        public static class OverviewCategory
        {
            /// <summary>
            /// Class id of a category record.
            /// </summary>
            public const string ClassId = "OVZGEN_OVZCAT";

            /// <summary>
            /// Names of data templates that can be applied when reading category records.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Corresponds to the _HX.OVZGEN_OVZCAT.ReportCategoryTemplate data template that is applied by default when no other data template is specified.
                /// </summary>
                public const string Default = "ReportCategoryTemplate";
            }

            /// <summary>
            /// Field names on a category record, spelled exactly as stored.
            /// </summary>
            public static class Fields
            {
                public const string Description = "Omschrijving";
                /// <summary>
                /// Reference to the parent category; together with SubCategories it forms the tree
                /// from both directions.
                /// </summary>
                public const string ParentCategory = "OuderCategorie";
                /// <summary>
                /// Code of the parent category, kept alongside the reference itself.
                /// </summary>
                public const string ParentCategoryCode = "OuderCategorieCode";
                /// <summary>
                /// Reference to an OverviewCategoryType record.
                /// </summary>
                public const string CategoryType = "CategorieType";
                /// <summary>
                /// Code of the category type, kept alongside the reference itself.
                /// </summary>
                public const string CategoryTypeCode = "CategorieTypeCode";
                /// <summary>
                /// The child categories, the counterpart of ParentCategory.
                /// </summary>
                public const string SubCategories = "SubCategorieen";
                /// <summary>
                /// The overviews in this category, reached through OverviewCategoryLink records.
                /// </summary>
                public const string Overviews = "Overzichten";
            }
        }

        /// <summary>
        /// Link record that joins one category to one overview, so an overview can appear in
        /// several categories and a category can hold several overviews.
        /// </summary>
        public static class OverviewCategoryLink
        {
            /// <summary>
            /// Class id of a link record.
            /// </summary>
            public const string ClassId = "OVZGEN_KOPPEL";

            /// <summary>
            /// Field names on a link record, spelled exactly as stored.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The category side of the link.
                /// </summary>
                public const string Category = "Categorie";
                /// <summary>
                /// The overview side of the link.
                /// </summary>
                public const string Overview = "Overzicht";
                /// <summary>
                /// Upper case unlike the other field names; the value must match the stored field
                /// name as it is.
                /// </summary>
                public const string Configuration = "CONFIG";
            }
        }

        /// <summary>
        /// Identifiers for the type record that a category refers to through its CategoryType
        /// field.
        /// </summary>
        public static class OverviewCategoryType
        {
            /// <summary>
            /// Class id of a category type record.
            /// </summary>
            public const string ClassId = "OVZGEN_OVZCATTYPE";

            /// <summary>
            /// Field names on a category type record, spelled exactly as stored.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The value that a category holds in its CategoryTypeCode field.
                /// </summary>
                public const string Code = "Code";
                public const string Description = "Omschrijving";
            }
        }
    }

}
