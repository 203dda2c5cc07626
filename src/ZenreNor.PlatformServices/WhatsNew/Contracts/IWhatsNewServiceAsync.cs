using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.WhatsNew.Contracts
{
    /// <summary>
    /// Groups the class ids, data templates, views and field names used in the service contract
    /// below. ClassId values appear in HiXClassId attributes on parameters and return values, so
    /// renaming a value here changes what the contract declares for every operation that uses it.
    /// </summary>
    public static class WhatsNewContractConstants
    {
        /// <summary>
        /// Contains constants regarding the ClinicalPoliclinical HiX class.
        /// </summary>
        public static class ClinicalPoliclinical
        {
            /// <summary>
            /// Gets the ClassId of the ClinicalPoliclinical Hix class.
            /// </summary>
            public const string ClassId = "WHATSNEW_KLINPOL";

            /// <summary>
            /// Template used when serializing clinical or policlinical objects.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Gets the default data template to use for serializing clinical or policlinical objects.
                /// </summary>
                public const string Default = "ClinicalPoliclinicalObject";
            }

            /// <summary>
            /// Field names of the ClinicalPoliclinical class. The Description value is the Dutch
            /// stored name, not the English word.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Gets the Code field of the ClinicalPoliclinical Hix class.
                /// </summary>
                public const string Code = "Code";

                /// <summary>
                /// Gets the Description field of the ClinicalPoliclinical Hix class.
                /// </summary>
                public const string Description = "Omschrijving";
            }
        }

        /// <summary>
        /// Contains constants regarding the Dossierinfo HiX class.
        /// </summary>
        public static class DossierInfoType
        {
            /// <summary>
            /// Gets the ClassId of the Dossierinfo Hix class.
            /// </summary>
            public const string ClassId = "DOSSIER_DOSSINFO";

            /// <summary>
            /// Field names of the Dossierinfo class.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Gets the image field of the Dossierinfo Hix class.
                /// </summary>
                public const string Image = "Image";
            }
        }

        /// <summary>
        /// Constants for the Physician class, whose ClassId marks the physicianIds filter of
        /// GetMyMessagesAsync and the results of GetMyPhysiciansAsync.
        /// </summary>
        public static class Physician
        {
            /// <summary>
            /// Gets the ClassId of the Physician Hix class.
            /// </summary>
            public const string ClassId = "CSZISLIB_ARTS";

            /// <summary>
            /// Views and DataTemplates both hold "Physician" but are used for different things: one
            /// names a screen element, the other a serialization template. Changing one does not
            /// require changing the other.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Gets the default user interface element to use for showing a physician on the screen.
                /// </summary>
                public const string Default = "Physician";
            }

            /// <summary>
            /// Template used when serializing physicians, for example in the results of
            /// GetMyPhysiciansAsync.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Gets the default data template to use for serializing physicians.
                /// </summary>
                public const string Default = "Physician";
            }

            /// <summary>
            /// The physician code field is stored as "Artscode", not "Code", unlike the Code field
            /// of ClinicalPoliclinical.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Gets the Code field of the Physician Hix class.
                /// </summary>
                public const string Code = "Artscode";
            }
        }

        /// <summary>
        /// Contains constants regarding the WhatsNew HiX class.
        /// </summary>
        public static class WhatsNew
        {
            /// <summary>
            /// Gets the ClassId of the WhatsNew HiX class.
            /// </summary>
            public const string ClassId = "WHATSNEW_WHATSNEW";

            /// <summary>
            /// Default and Message are separate templates: Message is the one needed to retrieve
            /// the underlying message, while Default serializes the WhatsNew object itself. Don't
            /// merge them even though the names look alike.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Gets the default data template to use for serializing the WhatsNew object.
                /// </summary>
                public const string Default = "WhatsNewsObject";

                /// <summary>
                /// Gets the data template required to retrieve the underlying message.
                /// </summary>
                public const string Message = "WhatsNewObject_V2";
            }

            /// <summary>
            /// Each value is the stored field name, not a display label, so several are Dutch words
            /// that differ from the constant name (Date is "Datum", PhysicianId is "Aanvrager").
            /// These are const, so their values are copied into every compiled caller; a change
            /// only takes effect in assemblies rebuilt against the new value.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Gets the field providing a reference to the actual underlying message or document this bericht refers to.
                /// </summary>
                public const string TargetObject = "HetObject";

                /// <summary>
                /// Gets the field providing an unique identifier for the WhatsNew object.
                /// </summary>
                public const string Id = "WhatsNewID";

                /// <summary>
                /// Gets the WhatsNew field name for the patient number.
                /// </summary>
                public const string PatientNumber = "PatientNr";

                /// <summary>
                /// Gets the WhatsNew field name for the WhatsNew type.
                /// </summary>
                public const string WNType = "WNType";

                /// <summary>
                /// Gets the WhatsNew field name for the message date.
                /// </summary>
                public const string Date = "Datum";

                /// <summary>
                /// Gets the WhatsNew field name for the timestamp of the underlying object.
                /// </summary>
                public const string ObjectDate = "ObjectDate";

                /// <summary>
                /// Gets the WhatsNew field name for the message time.
                /// </summary>
                public const string Time = "Tijd";

                /// <summary>
                /// Gets the WhatsNew field name for the Patient field.
                /// </summary>
                public const string Patient = "Patient";

                /// <summary>
                /// Gets the WhatsNew field name for the DateTime field.
                /// </summary>
                public const string DateTime = "DatumTijd";

                /// <summary>
                /// Gets the WhatsNew field name for the Read field.
                /// </summary>
                public const string Read = "Gelezen";

                /// <summary>
                /// Gets the WhatsNew field name for the Approved field.
                /// </summary>
                public const string Approved = "Geaccordeerd";

                /// <summary>
                /// Gets the WhatsNew field name for the ClinicalPoliclinical field.
                /// </summary>
                public const string ClinicalPoliclinical = "KlinischPoliklinisch";

                /// <summary>
                /// Gets the WhatsNew field name for the FollowUp field.
                /// </summary>
                public const string FollowUp = "FollowUp";

                /// <summary>
                /// Gets the WhatsNew field name for the WhatsNewSource field.
                /// </summary>
                public const string WhatsNewSource = "TypeObject";

                /// <summary>
                /// Gets the WhatsNew field name for the PhysicianId field.
                /// </summary>
                public const string PhysicianId = "Aanvrager";
            }

        }

        /// <summary>
        /// Contains constants regarding the WhatsNewSources (TypeObject) HiX class.
        /// </summary>
        public static class WhatsNewSources
        {
            /// <summary>
            /// Gets the ClassId of the WhatsNewSources Hix class.
            /// </summary>
            public const string ClassId = "WHATSNEW_GUIDTYPE";

            /// <summary>
            /// Template used when serializing WhatsNewSource objects, such as the results of
            /// GetMyWhatsNewSourcesAsync.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Gets the default data template to use for serializing WhatsNewSource (TypeObject) objects.
                /// </summary>
                public const string Default = "WhatsNewSourceObject";
            }

            /// <summary>
            /// Field names of the WhatsNewSources class. Description has the same stored name as
            /// ClinicalPoliclinical's Description field; keep each constant under its own class,
            /// because the shared value does not make the classes interchangeable.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Gets the WhatsNewSources field name for the Description field.
                /// </summary>
                public const string Description = "Omschrijving";

                /// <summary>
                /// Gets the WhatsNewSources field name for the Type field.
                /// </summary>
                public const string Type = "Type";

                /// <summary>
                /// Gets the WhatsNewSources field name for the DossierInfoType field.
                /// </summary>
                public const string DossierInfoType = "DossierInfoType";
            }
        }
    }

    /// <summary>
    /// The What's new service encapsulates all functionality for retrieving and marking messages.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = "IWhatsNewService")]
    public interface IWhatsNewServiceAsync
    {
        /// <summary>
        /// Returns the exchange collection containing the WhatsNews for a specific patient from the given date.
        /// </summary>
        [OperationContract(Name = "GetWhatsNewForPatient")]
        [HiXPatientRequired]
        [return: HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]
        Task<ExchangeCollection> GetWhatsNewForPatientAsync(DateTime startDate, ServiceQueryOptions options);

        /// <summary>
        /// Returns a single WhatsNewObject for a given selected WhatsNews ID.
        /// </summary>
        [OperationContract(Name = "GetWhatsNewObjectForPatient")]
        [HiXPatientRequired]
        [return: HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]
        Task<ExchangeObject> GetWhatsNewObjectForPatientAsync([HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]HiXObjectReference whatsNewId, ServiceViewOptions options);

        /// <summary>
        /// Get the patients which have new results available for requester
        /// </summary>
        [OperationContract(Name = "GetPatientsWithNewResultsForRequester")]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: HiXClassId("PATIENT_PATIENT")]
        Task<ExchangeCollection> GetPatientsWithNewResultsForRequesterAsync(DateTime startDate, ServiceQueryOptions options);

        /// <summary>
        /// Returns all the WhatsNews.
        /// </summary>
        [OperationContract(Name = "GetMyMessages")]
        [return: HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]
        Task<ExchangeCollection> GetMyMessagesAsync(
            DateTime fromDate,
            DateTime toDate,
            [HiXClassId(WhatsNewContractConstants.Physician.ClassId)]HiXCollectionReference physicianIds,
            [HiXClassId(WhatsNewContractConstants.WhatsNewSources.ClassId)]HiXCollectionReference whatsNewSourceIds,
            [HiXClassId(WhatsNewContractConstants.ClinicalPoliclinical.ClassId)]HiXObjectReference clinicalPoliclinicalCode,
            bool onlyUnapproved,
            ServiceQueryOptions options);

        /// <summary>
        /// Returns all the existing WhatsNewSources.
        /// </summary>
        [OperationContract(Name = "GetMyWhatsNewSources")]
        [return: HiXClassId(WhatsNewContractConstants.WhatsNewSources.ClassId)]
        Task<ExchangeCollection> GetMyWhatsNewSourcesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Updates the read flag of the WhatsNews
        /// </summary>
        [OperationContract(Name = "UpdateMessageMarkAsRead")]
        [return: HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]
        Task<ExchangeObject> UpdateMessageMarkAsReadAsync([HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]HiXObjectReference whatsNewId, ServiceViewOptions options);

        /// <summary>
        /// Updates the read flag of the WhatsNews
        /// </summary>
        [OperationContract(Name = "UpdateMessageMarkAsUnread")]
        [return: HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]
        Task<ExchangeObject> UpdateMessageMarkAsUnreadAsync([HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]HiXObjectReference whatsNewId, ServiceViewOptions options);

        /// <summary>
        /// Updates the approved flag of the WhatsNews
        /// </summary>
        [OperationContract(Name = "UpdateMessageMarkAsApproved")]
        [return: HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]
        Task<ExchangeObject> UpdateMessageMarkAsApprovedAsync([HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]HiXObjectReference whatsNewId, ServiceViewOptions options);

        /// <summary>
        /// Updates the approved flag of the WhatsNews
        /// </summary>
        [OperationContract(Name = "UpdateMessageMarkAsUnapproved")]
        [return: HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]
        Task<ExchangeObject> UpdateMessageMarkAsUnapprovedAsync([HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]HiXObjectReference whatsNewId, ServiceViewOptions options);

        /// <summary>
        /// Updates the FollowUp flag of the WhatsNews
        /// </summary>
        [OperationContract(Name = "UpdateMessageSetFollowUpMark")]
        [return: HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]
        Task<ExchangeObject> UpdateMessageSetFollowUpMarkAsync([HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]HiXObjectReference whatsNewId, ServiceViewOptions options);

        /// <summary>
        /// Updates the FollowUp flag of the WhatsNews
        /// </summary>
        [OperationContract(Name = "UpdateMessageRemoveFollowUpMark")]
        [return: HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]
        Task<ExchangeObject> UpdateMessageRemoveFollowUpMarkAsync([HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]HiXObjectReference whatsNewId, ServiceViewOptions options);

        /// <summary>
        /// Returns the attachment description of the WhatsNews object.
        /// </summary>
        [OperationContract(Name = "GetAttachmentDescription")]
        Task<string> GetAttachmentDescriptionAsync([HiXClassId(WhatsNewContractConstants.WhatsNew.ClassId)]HiXObjectReference whatsNewId);

        /// <summary>
        /// Returns the exchange collection containing all the Physicians that are related to the current user.
        /// </summary>
        [OperationContract(Name = "GetMyPhysicians")]
        [return: HiXClassId(WhatsNewContractConstants.Physician.ClassId)]
        Task<ExchangeCollection> GetMyPhysiciansAsync(ServiceQueryOptions options);
    }
}
