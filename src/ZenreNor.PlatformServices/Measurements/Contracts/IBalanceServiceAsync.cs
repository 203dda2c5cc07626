using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
	/// <summary>
	/// Async operations of IBalanceService service
	/// </summary>
	[ServiceContract(Name="IBalanceService", Namespace="http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IBalanceServiceAsync
	{
		/// <summary>
		/// BeginGetCurrentFluidBalanceForDataObject. Async wrapper
		/// </summary>
		/// <param name="dataObjectId">the dataobject thats being viewed</param>
		/// <param name="templateId">the id of the template that holds the dataobject</param>
		/// <param name="viewOptions">the options for the service.</param>
		/// <returns>The current fluid balance for the three different types of network balances</returns>
		[OperationContract(Name="GetCurrentFluidBalanceForDataObject" )]
		[HiXPatientRequired]
		[return: HiXClassId("METINGEN_VCHTBLDETIN")]
		Task<ExchangeObject> GetCurrentFluidBalanceForDataObjectAsync ( [DisableHiXClassIdValidation] HiXObjectReference dataObjectId, [HiXClassId("METINGEN_FLDBSJA")] HiXObjectReference templateId, ServiceViewOptions viewOptions );
		/// <summary>
		/// BeginGetFluidBalanceForDataObjectForLastXHours. Async wrapper
		/// </summary>
		/// <param name="dataObjectId">the dataobject thats being viewed</param>
		/// <param name="templateId">the id of the template that holds the dataobject</param>
		/// <param name="hours">which will be the hours of the newest measurement.</param>
		/// <param name="viewOptions">the options for the service.</param>
		/// <returns>The current fluid balance for the three different types of network balances</returns>
		[OperationContract(Name="GetFluidBalanceForDataObjectForLastXHours" )]
		[HiXPatientRequired]
		[return: HiXClassId("METINGEN_VCHTBLDETIN")]
		Task<ExchangeObject> GetFluidBalanceForDataObjectForLastXHoursAsync ( [DisableHiXClassIdValidation] HiXObjectReference dataObjectId, [HiXClassId("METINGEN_FLDBSJA")] HiXObjectReference templateId, uint hours, ServiceViewOptions viewOptions );
		/// <summary>
		/// BeginGetLastValidatedBalance. Async wrapper
		/// </summary>
		/// <param name="dataObjectId">the dataobject thats being viewed</param>
		/// <param name="viewOptions">the options for the service.</param>
		/// <returns>last validated fluid balance</returns>
		[OperationContract(Name="GetLastValidatedBalance" )]
		[HiXPatientRequired]
		[return: HiXClassId("METINGEN_FLDBNCVD")]
		Task<ExchangeObject> GetLastValidatedBalanceAsync ( [DisableHiXClassIdValidation] HiXObjectReference dataObjectId, ServiceViewOptions viewOptions );
		/// <summary>
		/// BeginGetValidatedBalance. Async wrapper
		/// </summary>
		/// <param name="validatedFluidBalanceId">the id of the validated fluid balance</param>
		/// <param name="viewOptions">the options for the service.</param>
		/// <returns>the validated fluid balance</returns>
		[OperationContract(Name="GetValidatedBalance" )]
		[HiXPatientRequired]
		[return: HiXClassId("METINGEN_FLDBNCVD")]
		Task<ExchangeObject> GetValidatedBalanceAsync ( [HiXClassId("METINGEN_FLDBNCVD")] HiXObjectReference validatedFluidBalanceId, ServiceViewOptions viewOptions );
	}
}
