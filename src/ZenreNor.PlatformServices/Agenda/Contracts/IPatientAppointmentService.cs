/*
 * Declares a contract for listing a patient's appointments and for asking whether a kiosk QR code
 * may be shown, offered as blocking and task-based interfaces with matching operation names. The
 * listing requires a patient context; its two flags choose future and historical appointments, and
 * the query options shape the returned AGENDA_AFSPRAAK collection.
 */
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Agenda.Contracts
{
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IPatientAppointmentService
	{
		[OperationContract]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		ExchangeCollection GetPatientAppointments(
            bool showFutureAppointments,
            bool showHistoricalAppointments,
            ServiceQueryOptions options);

		/// <summary>
		/// Takes no arguments and, unlike the listing operation, carries no patient-required
		/// attribute.
		/// </summary>
		[OperationContract]
		bool CanShowKioskQrCode();
	}

	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IPatientAppointmentService")]
	public interface IPatientAppointmentServiceAsync
	{
		[OperationContract(Name = "GetPatientAppointments")]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		Task<ExchangeCollection> GetPatientAppointmentsAsync(
            bool showFutureAppointments,
            bool showHistoricalAppointments,
            ServiceQueryOptions options);

		[OperationContract(Name = "CanShowKioskQrCode")]
		Task<bool> CanShowKioskQrCodeAsync();
	}
}
