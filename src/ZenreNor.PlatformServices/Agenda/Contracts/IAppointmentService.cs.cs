/*
 * Declares a contract that takes a group appointment reference of class AGENDA_AFSPRAAK and
 * returns the patient appointments in that group as a collection of RP_PLANOBJECT items, shaped by
 * query options. A synchronous and a task-based interface expose the same operation under one
 * contract name, and the call needs no patient context.
 */
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Agenda.Contracts
{
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IAppointmentService
	{
		[OperationContract]
		[return: HiXClassId("RP_PLANOBJECT")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
		ExchangeCollection GetPatientAppointmentsInGroupAsPlanObject(
			[HiXClassId(ClassId = "AGENDA_AFSPRAAK")] HiXObjectReference groupAppointment,
			ServiceQueryOptions options);
	}

	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IAppointmentService")]
	public interface IAppointmentServiceAsync
	{
		[OperationContract(Name = "GetPatientAppointmentsInGroupAsPlanObject")]
		[return: HiXClassId("RP_PLANOBJECT")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
		Task<ExchangeCollection> GetPatientAppointmentsInGroupAsPlanObjectAsync(
			[HiXClassId(ClassId = "AGENDA_AFSPRAAK")] HiXObjectReference groupAppointment,
			ServiceQueryOptions options);
	}
}
