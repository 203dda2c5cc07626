/*
 * Declares synchronous and Task-based contracts for listing patient menu holders, tagged
 * NUT_PMHOLD, for a given date. One query takes a menu target group marked HiXParameter(true). The
 * patient-selection query takes a target group and a meal moment, plus a location tagged
 * CSZISLIB_LOCATION and marked HiXParameter(true). The async interface repeats the synchronous
 * contract and operation names, so both describe the same two operations.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Nutrition.Contracts {
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IPatientMenuHolderService {
		[return: HiXClassId("NUT_PMHOLD")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [OperationContract]
		ExchangeCollection GetPatientMenuHolders(DateTime date, 
			[HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, 
			ServiceQueryOptions options);

		/// <summary>
		/// Unlike GetPatientMenuHolders, this query carries no HiXPatientRequired attribute, and
		/// the async interface keeps that same difference.
		/// </summary>
		[return: HiXClassId("NUT_PMHOLD")]
        [OperationContract]
		ExchangeCollection GetPatientMenuHoldersForPatientSelection(DateTime date,
			[HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup,
			[HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment,
			[HiXParameter(true)][HiXClassId(ClassId = "CSZISLIB_LOCATION")] HiXObjectReference location,
			ServiceQueryOptions options);
    }

	[ServiceContract(Name = "IPatientMenuHolderService", Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
	public interface IPatientMenuHolderServiceAsync
	{
		/// <summary>
		/// The attribute sets here mirror the synchronous members. A parameter or attribute change
		/// made on one side has to be repeated on the other for the two contracts to keep matching.
		/// </summary>
		[OperationContract(Name = "GetPatientMenuHolders")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[return: HiXClassId("NUT_PMHOLD")]
		Task<ExchangeCollection> GetPatientMenuHoldersAsync(DateTime date,
			[HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup,
			ServiceQueryOptions options);

		[OperationContract(Name = "GetPatientMenuHoldersForPatientSelection")]
		[return: HiXClassId("NUT_PMHOLD")]
		Task<ExchangeCollection> GetPatientMenuHoldersForPatientSelectionAsync(DateTime date,
			[HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup,
			[HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment,
			[HiXParameter(true)][HiXClassId(ClassId = "CSZISLIB_LOCATION")] HiXObjectReference location,
			ServiceQueryOptions options);
	}
}
