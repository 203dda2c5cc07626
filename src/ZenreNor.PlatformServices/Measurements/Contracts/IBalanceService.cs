using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
	/// <summary>
	/// The service that handles the retrieval of fluid balances.
	///
	/// This service exposes a set of web methods that can be used to retrieve the current fluid balance
	/// and the validated fluid balances.
	/// </summary>
	[ServiceContract(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IBalanceService
	{
		/// <summary>
		/// Returns the current fluid balance for IN and OUT from midnight (inclusive) until now (exclusive). <para />
		/// 
		/// The current fluid balance is a calculated result, it is not present in the EPD database, only the measurements resulting in this calculated result are.
		/// </summary>
		/// <param name="dataObjectId">the dataobject thats being viewed</param>
		/// <param name="templateId">the id of the template that holds the dataobject</param>
		/// <param name="viewOptions">the options for the service.</param>
		/// <returns>The current fluid balance for the three different types of network balances</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("METINGEN_VCHTBLDETIN")]
		ExchangeObject GetCurrentFluidBalanceForDataObject ( [DisableHiXClassIdValidation] HiXObjectReference dataObjectId, [HiXClassId("METINGEN_FLDBSJA")] HiXObjectReference templateId, ServiceViewOptions viewOptions );

		/// <summary>
		/// Returns the current fluid balance for IN and OUT from midnight (inclusive) until X hours ago, inclusive. <para />
		/// 
		/// The current fluid balance is a calculated result, it is not present in the EPD database, only the measurements resulting in this calculated result are.
		/// </summary>
		/// <param name="dataObjectId">the dataobject thats being viewed</param>
		/// <param name="templateId">the id of the template that holds the dataobject</param>
		/// <param name="hours">which will be the hours of the newest measurement.</param>
		/// <param name="viewOptions">the options for the service.</param>
		/// <returns>The current fluid balance for the three different types of network balances</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("METINGEN_VCHTBLDETIN")]
		ExchangeObject GetFluidBalanceForDataObjectForLastXHours ( [DisableHiXClassIdValidation] HiXObjectReference dataObjectId, [HiXClassId("METINGEN_FLDBSJA")] HiXObjectReference templateId, uint hours, ServiceViewOptions viewOptions );

		/// <summary>
		/// Returns the last validated balance and the id's of the validation system objects before and after the last one.
		/// </summary>
		/// <remarks>
		/// The current fluid balance is a calculated result, it is not present in the EPD database, only the measurements resulting in this calculated result are.
		/// </remarks>
		/// <param name="dataObjectId">the dataobject thats being viewed</param>
		/// <param name="viewOptions">the options for the service.</param>
		/// <returns>last validated fluid balance</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("METINGEN_FLDBNCVD")]
		ExchangeObject GetLastValidatedBalance ( [DisableHiXClassIdValidation] HiXObjectReference dataObjectId, ServiceViewOptions viewOptions );

		/// <summary>
		/// Returns the validated balance and the id's of the validation system objects before and after the requested one.
		/// </summary>
		/// <remarks>
		/// The current fluid balance is a calculated result, it is not present in the EPD database, only the measurements resulting in this calculated result are.
		/// </remarks>
		/// <param name="validatedFluidBalanceId">the id of the validated fluid balance</param>
		/// <param name="viewOptions">the options for the service.</param>
		/// <returns>the validated fluid balance</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("METINGEN_FLDBNCVD")]
		ExchangeObject GetValidatedBalance ( [HiXClassId("METINGEN_FLDBNCVD")] HiXObjectReference validatedFluidBalanceId, ServiceViewOptions viewOptions );
	}
}
