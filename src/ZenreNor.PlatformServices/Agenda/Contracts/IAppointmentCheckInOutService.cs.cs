/*
 * Declares a contract for recording an appointment's arrival and departure times, in a blocking
 * interface and a task-returning interface with the same parameters and attributes. The caller
 * passes an AGENDA_AFSPRAAK reference, both timestamps and view options, gets back an exchange
 * object of that class, and must supply a patient context.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Agenda.Contracts
{
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IAppointmentCheckInOutService
	{
		[OperationContract]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		[return: HiXClassId(ClassId = "AGENDA_AFSPRAAK")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		ExchangeObject SetArrivalAndDepartureTime(
			[HiXClassId(ClassId = "AGENDA_AFSPRAAK")] HiXObjectReference appointment,
			DateTime arrivalTime,
			DateTime departureTime,
			ServiceViewOptions options);
	}

	/// <summary>
	/// Uses the blocking interface's contract Name, and its operation Name drops the Async suffix,
	/// so both interfaces describe one exposed operation.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IAppointmentCheckInOutService")]
	public interface IAppointmentCheckInOutServiceAsync
	{
		[OperationContract(Name = "SetArrivalAndDepartureTime")]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		[return: HiXClassId(ClassId = "AGENDA_AFSPRAAK")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		Task<ExchangeObject> SetArrivalAndDepartureTimeAsync(
			[HiXClassId(ClassId = "AGENDA_AFSPRAAK")] HiXObjectReference appointment,
			DateTime arrivalTime,
			DateTime departureTime,
			ServiceViewOptions options);
	}
}
