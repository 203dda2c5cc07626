/*
 * Declares the report configuration service contract twice: once as a synchronous interface and
 * once as a task-based interface whose contract name and operation names are set to match the
 * synchronous members, so both describe one set of operations. The operations list overview
 * categories, overviews and reports, fetch single items by object reference, and return result
 * field maps keyed by string. Every operation requires only the lowest security level, None.
 * Return values and reference parameters carry HiXClassId attributes that tag which class of
 * object a reference or result holds; category operations use a different id from overview and
 * report operations.
 */
namespace ZenreNor.PlatformServices.Report.Contracts
{
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Synchronous form of the contract. IReportConfigurationServiceAsync below reuses this
    /// contract name and these operation names, so a change to an operation here needs the matching
    /// change there to keep the two in step.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IReportConfigurationService
    {
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZCAT")]
        ExchangeCollection GetOverviewCategories(ServiceQueryOptions options);

        /// <summary>
        /// Single-category fetch by reference. Unlike the list call above, it carries
        /// ClientRegistryRegisterGetMethod, the same marker GetOverview has.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("OVZGEN_OVZCAT")]
        ExchangeObject GetOverviewCategory([HiXClassId("OVZGEN_OVZCAT")] HiXObjectReference categoryId, ServiceViewOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        ExchangeCollection GetOverviews(ServiceQueryOptions options);
        /// <summary>
        /// SearchOverviews is the only synchronous member marked
        /// ClientRegistryRegisterSearchMethod. Its HiXParameter attribute lets searchText be null,
        /// while options has no such allowance.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterSearchMethod]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        ExchangeCollection SearchOverviews([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

        /// <summary>
        /// Takes a reference tagged with the category class id but returns items tagged with the
        /// overview class id, linking the two kinds of object.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        ExchangeCollection GetOverviewsForCategory([HiXClassId("OVZGEN_OVZCAT")] HiXObjectReference categoryId, ServiceQueryOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        ExchangeObject GetOverview([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference overviewId, ServiceViewOptions options);

        /// <summary>
        /// reportId is tagged with the overview class id, so a report reference here is the same
        /// kind of object reference as an overview reference in GetOverview.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        ExchangeObject GetReportByExecutionType([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, ReportExecutionType executionType, ServiceViewOptions options);

        /// <summary>
        /// This operation and the next take no object reference and differ only in taking a boolean
        /// isPatientSelection flag versus a ReportExecutionType.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        ExchangeCollection GetMyReportsFromContext(bool isPatientSelection, ServiceQueryOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        ExchangeCollection GetMyReportsFromContextByExecutionType(ReportExecutionType executionType, ServiceQueryOptions options);

        /// <summary>
        /// Obsolete, so callers compiling against it get a warning.
        /// GetReportResultFieldsByExecutionType below takes a ReportExecutionType where this takes
        /// the boolean flag. Neither result field map carries a HiXClassId tag on its return.
        /// </summary>
        [Obsolete]
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        System.Collections.Generic.Dictionary<string, string> GetReportResultFields([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, bool isPatientSelection);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        System.Collections.Generic.Dictionary<string, string> GetReportResultFieldsByExecutionType([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, ReportExecutionType executionType);
    }

    /// <summary>
    /// Name pins the contract name to IReportConfigurationService, so this task-based interface
    /// describes the same contract as the synchronous one. Each OperationContract Name drops the
    /// Async suffix so it lines up with the synchronous operation name.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IReportConfigurationService")]
    public interface IReportConfigurationServiceAsync
    {
        [OperationContract(Name = "GetOverviewCategories")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZCAT")]
        Task<ExchangeCollection> GetOverviewCategoriesAsync(ServiceQueryOptions options);

        [OperationContract(Name = "GetOverviewCategory")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("OVZGEN_OVZCAT")]
        Task<ExchangeObject> GetOverviewCategoryAsync([HiXClassId("OVZGEN_OVZCAT")] HiXObjectReference categoryId, ServiceViewOptions options);

        [OperationContract(Name = "GetOverviews")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        Task<ExchangeCollection> GetOverviewsAsync(ServiceQueryOptions options);

        [OperationContract(Name = "SearchOverviews")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterSearchMethod]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        Task<ExchangeCollection> SearchOverviewsAsync([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

        [OperationContract(Name = "GetOverviewsForCategory")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        Task<ExchangeCollection> GetOverviewsForCategoryAsync([HiXClassId("OVZGEN_OVZCAT")] HiXObjectReference categoryId, ServiceQueryOptions options);

        [OperationContract(Name = "GetOverview")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        Task<ExchangeObject> GetOverviewAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference overviewId, ServiceViewOptions options);

        [OperationContract(Name = "GetReportByExecutionType")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        Task<ExchangeObject> GetReportByExecutionTypeAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, ReportExecutionType executionType, ServiceViewOptions options);

        [OperationContract(Name = "GetMyReportsFromContext")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        Task<ExchangeCollection> GetMyReportsFromContextAsync(bool isPatientSelection, ServiceQueryOptions options);

        [OperationContract(Name = "GetMyReportsFromContextByExecutionType")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        Task<ExchangeCollection> GetMyReportsFromContextByExecutionTypeAsync(ReportExecutionType executionType, ServiceQueryOptions options);

        /// <summary>
        /// Keeps the Obsolete marker of its synchronous counterpart, so both forms warn alike.
        /// </summary>
        [Obsolete]
        [OperationContract(Name = "GetReportResultFields")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        Task<System.Collections.Generic.Dictionary<string, string>> GetReportResultFieldsAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, bool isPatientSelection);

        [OperationContract(Name = "GetReportResultFieldsByExecutionType")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        Task<System.Collections.Generic.Dictionary<string, string>> GetReportResultFieldsByExecutionTypeAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, ReportExecutionType executionType);
    }
}
