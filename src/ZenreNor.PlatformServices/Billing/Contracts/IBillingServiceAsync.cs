/*
 * Declares the asynchronous contract for reading, adding, updating and deleting billing acts.
 * Every operation is marked HiXPatientRequired. HiXClassId tags on parameters and return values
 * state which class each HiXObjectReference or result must belong to. The add operations share a
 * template item, quantity, date, applicant and executor, and some add a fallback location plus one
 * context reference. The cross-disciplinary operations use a program part instead, and each has a
 * Can counterpart that returns a Boolean for the same inputs without options.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Billing.Contracts
{
	/// <summary>
	/// The contract is published as IBillingService, not under this interface's name, and each
	/// OperationContract below likewise drops the Async suffix from its method name.
	/// </summary>
	[ServiceContract(Name = "IBillingService", Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IBillingServiceAsync
	{
		/// <summary>
		/// Returns a collection whose result is tagged AMBULANT_VERRICHT, the same class the
		/// update, delete and add operations take or return for an act.
		/// </summary>
		[OperationContract(Name = "GetActs")]
		[HiXPatientRequired]
		[return: HiXClassId("AMBULANT_VERRICHT")]
		Task<ExchangeCollection> GetActsAsync(ServiceQueryOptions options);

		/// <summary>
		/// Takes an existing act reference and a quantity, and returns the act wrapped with a
		/// PostObjectStatus rather than the bare object.
		/// </summary>
		[OperationContract(Name = "UpdateAct")]
		[HiXPatientRequired]
		[return: HiXClassId("AMBULANT_VERRICHT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateActAsync([HiXClassId("AMBULANT_VERRICHT")]HiXObjectReference actId, int quantity, ServiceViewOptions options);

		/// <summary>
		/// Returns only a Task with no value, unlike DeleteActWithResult below, which takes the
		/// same inputs but also returns the act with its PostObjectStatus.
		/// </summary>
		[OperationContract(Name = "DeleteAct")]
		[HiXPatientRequired]
		Task DeleteActAsync([HiXClassId("AMBULANT_VERRICHT")]HiXObjectReference actId, ServiceViewOptions options);

		[OperationContract(Name = "DeleteActWithResult")]
		[HiXPatientRequired]
		[return: HiXClassId("AMBULANT_VERRICHT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> DeleteActWithResultAsync([HiXClassId("AMBULANT_VERRICHT")]HiXObjectReference actId, ServiceViewOptions options);

		/// <summary>
		/// The template item is tagged AMBULANT_VERRSITM, not AMBULANT_VERRICHT, while both
		/// applicant and executor are tagged CSZISLIB_ARTS.
		/// </summary>
		[OperationContract(Name = "AddAct")]
		[HiXPatientRequired]
		[return: HiXClassId("AMBULANT_VERRICHT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActAsync([HiXClassId("AMBULANT_VERRSITM")]HiXObjectReference templateItemId, int quantity, DateTime actDate, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference applicantId, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference executorId, ServiceViewOptions options);

		/// <summary>
		/// Same inputs as AddAct plus a fallback location tagged CSZISLIB_LOCCODE and an admittance
		/// period reference tagged OPNAME_OPNMUT.
		/// </summary>
		[OperationContract(Name = "AddActForAdmittancePeriod")]
		[HiXPatientRequired]
		[return: HiXClassId("AMBULANT_VERRICHT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActForAdmittancePeriodAsync([HiXClassId("AMBULANT_VERRSITM")]HiXObjectReference templateItemId, int quantity, DateTime actDate, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference applicantId, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference executorId, [HiXClassId("CSZISLIB_LOCCODE")]HiXObjectReference fallbackLocationId, [HiXClassId("OPNAME_OPNMUT")]HiXObjectReference admittancePeriodId, ServiceViewOptions options);

		/// <summary>
		/// Same shape as the admittance period variant, but the context reference is an appointment
		/// slot tagged AGENDA_AFSPRAAKSLOT.
		/// </summary>
		[OperationContract(Name = "AddActForAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AMBULANT_VERRICHT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActForAppointmentAsync([HiXClassId("AMBULANT_VERRSITM")]HiXObjectReference templateItemId, int quantity, DateTime actDate, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference applicantId, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference executorId, [HiXClassId("CSZISLIB_LOCCODE")]HiXObjectReference fallbackLocationId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference appointmentSlotId, ServiceViewOptions options);

		/// <summary>
		/// Same shape again, with a surgery schedule reference tagged OK_OKINFO as the context.
		/// </summary>
		[OperationContract(Name = "AddActForSurgerySchedule")]
		[HiXPatientRequired]
		[return: HiXClassId("AMBULANT_VERRICHT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActForSurgeryScheduleAsync([HiXClassId("AMBULANT_VERRSITM")]HiXObjectReference templateItemId, int quantity, DateTime actDate, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference applicantId, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference executorId, [HiXClassId("CSZISLIB_LOCCODE")]HiXObjectReference fallbackLocationId, [HiXClassId("OK_OKINFO")]HiXObjectReference surgeryScheduleId, ServiceViewOptions options);

		/// <summary>
		/// Returns a single object tagged CSZISLIB_ARTS, the class expected for the applicant and
		/// executor arguments of the add operations.
		/// </summary>
		[OperationContract(Name = "GetPhysicianFromCurrentAdmittance")]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeObject> GetPhysicianFromCurrentAdmittanceAsync(ServiceQueryOptions options);

		/// <summary>
		/// Same shape as the other context variants, with an emergency registration reference
		/// tagged SEH_SEHREG.
		/// </summary>
		[OperationContract(Name = "AddActForEmergencyRegistration")]
		[HiXPatientRequired]
		[return: HiXClassId("AMBULANT_VERRICHT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActForEmergencyRegistrationAsync([HiXClassId("AMBULANT_VERRSITM")]HiXObjectReference templateItemId, int quantity, DateTime actDate, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference applicantId, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference executorId, [HiXClassId("CSZISLIB_LOCCODE")]HiXObjectReference fallbackLocationId, [HiXClassId("SEH_SEHREG")]HiXObjectReference emergencyRegistrationId, ServiceViewOptions options);

		/// <summary>
		/// Takes a program part tagged XDC_PROGRAMPART instead of applicant, executor and fallback
		/// location.
		/// </summary>
		[OperationContract(Name = "AddActForCrossDisciplinaryCare")]
		[HiXPatientRequired]
		[return: HiXClassId("AMBULANT_VERRICHT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActForCrossDisciplinaryCareAsync([HiXClassId("XDC_PROGRAMPART")]HiXObjectReference programPartId, [HiXClassId("AMBULANT_VERRSITM")]HiXObjectReference templateItemId, int quantity, DateTime actDate, ServiceViewOptions options);

		/// <summary>
		/// Adds a practitioner reference to the cross-disciplinary inputs, and its date parameter
		/// is named consultDateTime.
		/// </summary>
		[OperationContract(Name = "AddActivityForCrossDisciplinaryCareWithPractitioner")]
		[HiXPatientRequired]
		[return: HiXClassId("AMBULANT_VERRICHT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> AddActivityForCrossDisciplinaryCareWithPractitionerAsync([HiXClassId("XDC_PROGRAMPART")]HiXObjectReference programPartId, [HiXClassId("AMBULANT_VERRSITM")]HiXObjectReference templateItemId, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference practitionerId, int quantity, DateTime consultDateTime, ServiceViewOptions options);

		/// <summary>
		/// Takes the same inputs as AddActForCrossDisciplinaryCare, minus the view options, and
		/// returns a Boolean instead of an act.
		/// </summary>
		[OperationContract(Name = "CanAddActForCrossDisciplinaryCare")]
		[HiXPatientRequired]
		Task<Boolean> CanAddActForCrossDisciplinaryCareAsync([HiXClassId("XDC_PROGRAMPART")]HiXObjectReference programPartId, [HiXClassId("AMBULANT_VERRSITM")]HiXObjectReference templateItemId, int quantity, DateTime actDate);

		/// <summary>
		/// Mirrors the practitioner variant's inputs, minus options, and returns a Boolean.
		/// </summary>
		[OperationContract(Name = "CanAddActivityForCrossDisciplinaryCareWithPractitioner")]
		[HiXPatientRequired]
		Task<Boolean> CanAddActivityForCrossDisciplinaryCareWithPractitionerAsync([HiXClassId("XDC_PROGRAMPART")]HiXObjectReference programPartId, [HiXClassId("AMBULANT_VERRSITM")]HiXObjectReference templateItemId, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference practitionerId, int quantity, DateTime consultDateTime);
	}
}
