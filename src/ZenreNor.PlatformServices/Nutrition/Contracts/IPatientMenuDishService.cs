/*
 * Declares a synchronous and a Task-based contract for fetching one patient menu dish by a
 * reference tagged NUT_PATMENUDISH. Both share the contract name IPatientMenuDishService and the
 * operation name GetPatientMenuDish, so they describe the same published operation.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
	[ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
	public interface IPatientMenuDishService
	{
		[return: HiXClassId("NUT_PATMENUDISH")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[OperationContract]
		ExchangeObject GetPatientMenuDish([HiXClassId("NUT_PATMENUDISH")] HiXObjectReference patientMenuDish, ServiceViewOptions options);
	}

	/// <summary>
	/// The Name is set explicitly so that this async interface publishes under the synchronous
	/// contract's name rather than under its own type name.
	/// </summary>
	[ServiceContract(Name = "IPatientMenuDishService", Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
	public interface IPatientMenuDishServiceAsync
	{
		[OperationContract(Name = "GetPatientMenuDish")]
		[return: HiXClassId("NUT_PATMENUDISH")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]

		Task<ExchangeObject> GetPatientMenuDishAsync([HiXClassId("NUT_PATMENUDISH")] HiXObjectReference patientMenuDish, ServiceViewOptions options);
	}
}
