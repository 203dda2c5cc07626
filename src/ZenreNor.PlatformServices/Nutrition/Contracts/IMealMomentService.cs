/*
 * Queries the meal moments on a given date for a menu target group and returns NUT_MEALONDATE
 * collections. A synchronous interface and an asynchronous interface declare the same three
 * operations. The async interface sets its contract and operation names to the sync names, so both
 * describe one contract. All operations take ServiceQueryOptions rather than view options because
 * they return collections. The first two operations accept only the tagged NUT_MENUTARGETGROUP
 * reference.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
	[ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS)]
	public interface IMealMomentService
	{
		[OperationContract()]
		[return: HiXClassId("NUT_MEALONDATE")]
		ExchangeCollection GetPlannableMealMomentsOnDate(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceQueryOptions options);

		[OperationContract()]
		[return: HiXClassId("NUT_MEALONDATE")]
		ExchangeCollection GetSortedMealMomentsOnDatesToQuery(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceQueryOptions options);

		/// <summary>
		/// Only this operation is marked PatientAllowed. Its menu target group parameter is
		/// declared with AllowNull = true, which the two other queries do not declare.
		/// </summary>
		[OperationContract()]
		[return: HiXClassId("NUT_MEALONDATE")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		ExchangeCollection GetPlannableMealMomentsOnDateForPatient(DateTime date, [HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceQueryOptions options);
	}

	/// <summary>
	/// Any change to an operation here has to be matched in IMealMomentService. The Name values
	/// must keep equal to the sync method names for the two interfaces to stay one contract.
	/// </summary>
	[ServiceContract(Name = "IMealMomentService", Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS)]
	public interface IMealMomentServiceAsync
	{
		[OperationContract(Name = "GetPlannableMealMomentsOnDate")]
		[return: HiXClassId("NUT_MEALONDATE")]
		Task<ExchangeCollection> GetPlannableMealMomentsOnDateAsync(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceQueryOptions options);

		/// <summary>
		/// Takes a single date, like the other two queries, and has the same parameter list as
		/// GetPlannableMealMomentsOnDateAsync.
		/// </summary>
		[OperationContract(Name = "GetSortedMealMomentsOnDatesToQuery")]
		[return: HiXClassId("NUT_MEALONDATE")]
		Task<ExchangeCollection> GetSortedMealMomentsOnDatesToQueryAsync(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceQueryOptions options);

		[OperationContract(Name = "GetPlannableMealMomentsOnDateForPatient")]
		[return: HiXClassId("NUT_MEALONDATE")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeCollection> GetPlannableMealMomentsOnDateForPatientAsync(DateTime date, [HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceQueryOptions options);
	}
}
