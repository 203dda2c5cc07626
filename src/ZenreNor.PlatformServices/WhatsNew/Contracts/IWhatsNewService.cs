using System;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;
using MethodImplAttribute = System.Runtime.CompilerServices.MethodImplAttribute;

namespace ZenreNor.PlatformServices.WhatsNew.Contracts
{
	/// <summary>
	/// Het beschikbaar stellen van gegevens over wat er nieuw in het systeem is.
	/// </summary>
	[ServiceContract(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IWhatsNewService {
		// GetWhatsNewForPatient
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("WHATSNEW_WHATSNEW")]
		ExchangeCollection GetWhatsNewForPatient(DateTime startDate, ServiceQueryOptions options);

		// GetWhatsNewObjectForPatient
		[ OperationContract]
		[ HiXPatientRequired]
		[ return: HiXClassId("WHATSNEW_WHATSNEW")]
		ExchangeObject GetWhatsNewObjectForPatient([ HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options);

		// GetPatientsWithNewResultsForRequester
		[ OperationContract]
		[ HiXPatientRequired( HiXPatientRequiredType.DefaultGroup)]
		[ return: HiXClassId("PATIENT_PATIENT")]
		ExchangeCollection GetPatientsWithNewResultsForRequester(DateTime startDate, ServiceQueryOptions options);

		// GetMyMessages
		[ OperationContract]
		[ return: HiXClassId("WHATSNEW_WHATSNEW")]
		ExchangeCollection GetMyMessages(DateTime fromDate, DateTime toDate, [HiXClassId("CSZISLIB_ARTS")] HiXCollectionReference physicianIds, [HiXClassId("WHATSNEW_GUIDTYPE")] HiXCollectionReference whatsNewSourceIds, [HiXClassId("WHATSNEW_KLINPOL")] HiXObjectReference clinicalPoliclinicalCode, bool onlyUnapproved , ServiceQueryOptions options);

		// GetMyWhatsNewSources
		[ OperationContract]
		[ return: HiXClassId("WHATSNEW_GUIDTYPE")]
		ExchangeCollection GetMyWhatsNewSources(ServiceQueryOptions options);

		// UpdateMessageMarkAsRead
		[ OperationContract]
		[ return: HiXClassId("WHATSNEW_WHATSNEW")]
		ExchangeObject UpdateMessageMarkAsRead([ HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options);

		// UpdateMessageMarkAsUnread
		[ OperationContract]
		[ return: HiXClassId("WHATSNEW_WHATSNEW")]
		ExchangeObject UpdateMessageMarkAsUnread([ HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options);

		// UpdateMessageMarkAsApproved
		[ OperationContract]
		[ return: HiXClassId("WHATSNEW_WHATSNEW")]
		ExchangeObject UpdateMessageMarkAsApproved([ HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options);

		// UpdateMessageMarkAsUnapproved
		[ OperationContract]
		[ return: HiXClassId("WHATSNEW_WHATSNEW")]
		ExchangeObject UpdateMessageMarkAsUnapproved([ HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options);

		// UpdateMessageSetFollowUpMark
		[ OperationContract]
		[ return: HiXClassId("WHATSNEW_WHATSNEW")]
		ExchangeObject UpdateMessageSetFollowUpMark([ HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options);

		// UpdateMessageRemoveFollowUpMark
		[ OperationContract]
		[ return: HiXClassId("WHATSNEW_WHATSNEW")]
		ExchangeObject UpdateMessageRemoveFollowUpMark([ HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId, ServiceViewOptions options);

		// Attachment
		[OperationContract]
		String GetAttachmentDescription([ HiXClassId("WHATSNEW_WHATSNEW")] HiXObjectReference whatsNewId);
		
		// Voorwaarden
		[ OperationContract]
		[ return: HiXClassId("CSZISLIB_ARTS")]
		ExchangeCollection GetMyPhysicians(ServiceQueryOptions options);
	}	
}
