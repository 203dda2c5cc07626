using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using static ZenreNor.PlatformServices.Shared.AllowExecution;
namespace ZenreNor.PlatformServices.Consult.Contracts

{
	/// <summary>
	/// Synchronous configuration contract; the Async twin sets Name to
	/// IConsultReportConfigurationService so both describe one wire contract, and any operation
	/// added here needs a matching Async member.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IConsultReportConfigurationService
	{
		/// <summary>
		/// Checks if the report should be shown for this user based on portal settings.
		/// </summary>
		/// <returns>
		/// True if the consult report is enabled, false otherwise.
		/// </returns>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
		bool IsConsultReportEnabled();
		/// <summary>
		/// Checks if the consult report for patients is enabled for this user based on portal settings.
		/// </summary>
		/// <returns>
		/// True if consultreport for patients are enabled, false otherwise.
		/// </returns>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
		bool IsConsultReportForPatientEnabled();
		/// <summary>
		/// Needs no security level, so it can be called before or without user sign-in, as can the
		/// two enablement checks above.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
		[return: HiXClassId("CONSULT_CATEGORY")]
		ExchangeCollection GetConsultCategories(ServiceQueryOptions options);
		/// <summary>
		/// Marked for client registry registration as a get method, unlike GetConsultCategories;
		/// the category id is the same class that AddTextPart expects.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("CONSULT_CATEGORY")]
		ExchangeObject GetConsultCategory([HiXClassId("CONSULT_CATEGORY")]HiXObjectReference categoryId, ServiceViewOptions options);
		/// <summary>
		/// Returns the lookup data for the consult types
		/// </summary>
		/// <param name="options">Specify only IDFieldName as Select field, name suggestion to use: "CONSULT_TYPE_OID"</param>
		[OperationContract]
		[AsAuthenticatedUser]
		[AsApplicationForAuthenticatedUser]
		[return: HiXClassId("CONSULT_TYPE")]
		ExchangeCollection GetConsultTypes(ServiceQueryOptions options);
		/// <summary>
		/// Returns the lookup data for the consult types for primary care
		/// </summary>
		/// <param name="options">Specify only IDFieldName as Select field, name suggestion to use: "CONSULT_TYPE_OID"</param>
		[OperationContract]
		[AsAuthenticatedUser]
		[AsApplicationForAuthenticatedUser]
		[return: HiXClassId("CONSULT_TYPE")]
		ExchangeCollection GetConsultTypesForPrimaryCare(ServiceQueryOptions options);
		/// <summary>
		/// Returns the lookup data for the consult types for secondary care
		/// </summary>
		/// <param name="options">Specify only IDFieldName as Select field, name suggestion to use: "CONSULT_TYPE_OID"</param>
		[OperationContract]
		[AsAuthenticatedUser]
		[AsApplicationForAuthenticatedUser]
		[return: HiXClassId("CONSULT_TYPE")]
		ExchangeCollection GetConsultTypesForSecondaryCare(ServiceQueryOptions options);
	}
}
