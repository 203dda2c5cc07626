using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using static ZenreNor.PlatformServices.Shared.AllowExecution;
namespace ZenreNor.PlatformServices.Consult.Contracts
{
	/// <summary>
	/// Task-based twin of IConsultReportConfigurationService; the explicit contract Name and the
	/// Name on each OperationContract keep wire names free of the Async suffix, so both interfaces
	/// must be kept in step.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IConsultReportConfigurationService")]
	public interface IConsultReportConfigurationServiceAsync
	{
		/// <summary>
		/// Checks if the report should be shown for this user based on portal settings.
		/// </summary>
		/// <returns>
		/// True if the consult report is enabled, false otherwise.
		/// </returns>
		[OperationContract(Name = "IsConsultReportEnabled")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
		Task<bool> IsConsultReportEnabledAsync();
		/// <summary>
		/// Checks if the consult report for patients is enabled for this user based on portal settings.
		/// </summary>
		/// <returns>
		/// True if consultreport for patients are enabled, false otherwise.
		/// </returns>
		[OperationContract(Name = "IsConsultReportForPatientEnabled")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
		Task<bool> IsConsultReportForPatientEnabledAsync();
		/// <summary>
		/// Needs no security level, like the enablement checks, while the consult type lookups
		/// below require an authenticated user or an application acting for one.
		/// </summary>
		[OperationContract(Name = "GetConsultCategories")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
		[return: HiXClassId("CONSULT_CATEGORY")]
		Task<ExchangeCollection> GetConsultCategoriesAsync(ServiceQueryOptions options);
		/// <summary>
		/// Carries the same client registry get marker as the synchronous GetConsultCategory;
		/// removing it from only one of the two would make the twin contracts differ.
		/// </summary>
		[OperationContract(Name = "GetConsultCategory")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("CONSULT_CATEGORY")]
		Task<ExchangeObject> GetConsultCategoryAsync([HiXClassId("CONSULT_CATEGORY")]HiXObjectReference categoryId, ServiceViewOptions options);
		/// <summary>
		/// Returns the lookup data for the consult types
		/// </summary>
		/// <param name="options">Specify only IDFieldName as Select field, name suggestion to use: "CONSULT_TYPE_OID"</param>
		[OperationContract(Name = "GetConsultTypes")]
		[AsAuthenticatedUser]
		[AsApplicationForAuthenticatedUser]
		[return: HiXClassId("CONSULT_TYPE")]
		Task<ExchangeCollection> GetConsultTypesAsync(ServiceQueryOptions options);
		/// <summary>
		/// Returns the lookup data for the consult types for primary care
		/// </summary>
		/// <param name="options">Specify only IDFieldName as Select field, name suggestion to use: "CONSULT_TYPE_OID"</param>
		[OperationContract(Name = "GetConsultTypesForPrimaryCare")]
		[AsAuthenticatedUser]
		[AsApplicationForAuthenticatedUser]
		[return: HiXClassId("CONSULT_TYPE")]
		Task<ExchangeCollection> GetConsultTypesForPrimaryCareAsync(ServiceQueryOptions options);
		/// <summary>
		/// Returns the lookup data for the consult types for secondary care
		/// </summary>
		/// <param name="options">Specify only IDFieldName as Select field, name suggestion to use: "CONSULT_TYPE_OID"</param>
		[OperationContract(Name = "GetConsultTypesForSecondaryCare")]
		[AsAuthenticatedUser]
		[AsApplicationForAuthenticatedUser]
		[return: HiXClassId("CONSULT_TYPE")]
		Task<ExchangeCollection> GetConsultTypesForSecondaryCareAsync(ServiceQueryOptions options);
	}
}
