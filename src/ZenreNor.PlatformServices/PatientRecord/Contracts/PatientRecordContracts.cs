namespace ZenreNor.PlatformServices.PatientRecord.Contracts
{
    using System;
    using System.Collections.Generic;
    using global::ZenreNor.PlatformServices.Shared;
    using global::ZenreNor.PlatformServices.Shared.Protocol;
    
    /// <summary>PatientRecord Contract Constants</summary>
    public static class PatientRecordContractConstants
    {
        /// <summary>CustomPatientRecordRight Constants</summary>
        public static class CustomPatientRecordRight
        {
            /// <summary>
            /// This class id has to stay identical to the HiXClassId literals used on the
            /// DOSSIER_RIGHTS parameters in the contract and proxy, because those attributes do not
            /// reference the constant.
            /// </summary>
            public const string ClassId = "DOSSIER_RIGHTS";
            
            /// <summary>DataTemplate Constants</summary>
            public static class DataTemplates
            {
                public const string Default = "CustomPatientRecordRightTemplate";
            }

            /// <summary>Commands Constants</summary>
            public static class Commands
            {
                /// <summary>
                /// Command identifiers are compared as strings, so renaming one breaks any code
                /// that matches on the old value.
                /// </summary>
                public const string Add = "commands.addcustompatientrecordright.add";
                public const string Update = "commands.updatecustompatientrecordright.update";
            }
    
            /// <summary>CustomPatientRecordRight class field names</summary>
            public class Fields 
            {
                /// <summary>
                /// The field names are the service's own stored field names and are not English, so
                /// they must be sent exactly as written when building post values or requesting a
                /// lookup field.
                /// </summary>
                public const string EndDate = "EindDatum";
                public const string Granted = "Toegekend";
                /// <summary>
                /// The grantee is identified by a code together with the type in GrantedToType, so
                /// the two fields are meant to be set together.
                /// </summary>
                public const string GrantedToId = "ToegewezenAanCode";
                public const string GrantedToType = "ToegewezenAanType";
                public const string Group = "Groep";
                /// <summary>
                /// MutationType is presumably a reference to a DOSSIER_RIGHTMTYPE object, while
                /// MutationTypeCode holds its code.
                /// </summary>
                public const string MutationType = "MutatieType";
                public const string MutationTypeCode = "MutatieTypeCode";
                public const string Reason = "Reden";
                public const string StartDate = "StartDatum";
                public const string Owner = "Eigenaar";
                public const string Patient = "Patient";
                public const string PatientId = "Patientnummer";
                public const string PatientRecord = "Dossier";
                public const string User = "Gebruiker";
                public const string WorkSetting = "WerkSetting";
            }
        }
            
        /// <summary>CustomPatientRecordRightMutationType Constants</summary>
        public static class CustomPatientRecordRightMutationType
        {
            public const string ClassId = "DOSSIER_RIGHTMTYPE";
        }

        /// <summary>PatientRecord Constants</summary>
        public static class PatientRecord
        {
            /// <summary>
            /// This value must match the HiXClassId literal used on GetPatientRecord's parameter.
            /// </summary>
            public const string ClassId = "DOSSIER_PATSDOSS";
            
            /// <summary>PatientRecord class field names</summary>
            public static class Fields
            {
                /// <summary>
                /// A patient record can contain a sub-record, which is reached through this field.
                /// </summary>
                public const string SubPatientRecord = "SubDossier";
            }
        }
                
        /// <summary>WorkSetting Constants</summary>
        public static class WorkSetting
        {
            public const string ClassId = "DOSSIER_WERKSETTING";
        }
    }

    /// <summary>Status of the patientrecord retrieval</summary>
    public enum PatientRecordRetrievalStatus
    {
        /// <summary>No active patient record is available</summary>
        NoPatientRecordAvailable,
        
        /// <summary>Active patient records were found, but none that matched the context correctly</summary>
        NoPatientRecordAnswerSetFound,
        
        /// <summary>A single patient record was found</summary>
        Success,

        /// <summary>A single patient record was found; the same value as <see cref="Success"/></summary>
        Ok = Success,
    }

    /// <summary>Status for the Homecare treatment limitations retrieval.</summary>
    public enum HomecareTreatmentLimitationsRetrievalStatus
    {
        /// <summary>There is no homecare treatment limitations available</summary>
        NoHomecareTreatmentLimitationsAvailable,
        
        /// <summary>There are homecare treatment limitations, but none that match the context correctly</summary>
        NoHomecareTreatmentLimitationsAnswerSetFound,

        /// <summary>A single homecare treatment limitations was found</summary>
        Success,

        /// <summary>There is no homecare treatment limitations available; the same value as <see cref="NoHomecareTreatmentLimitationsAvailable"/></summary>
        NotFound = NoHomecareTreatmentLimitationsAvailable,
    }

    /// <summary>The add patient to personal list status.</summary>
    public enum AddPatientToPersonalListStatus
    {
        /// <summary>An error occured during the add patient to personal list status.</summary>
        Failed,

        /// <summary>The success action to add patient to personal list.</summary>
        Succeeded,

        /// <summary>The patient was added to the personal list; the same value as <see cref="Succeeded"/>.</summary>
        Added = Succeeded,
    }
    
    /// <summary>This service is responsible for retrieving, updating and adding patientrecords</summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IPatientRecordService
    {
        /// <summary>Add a custom patientrecord right</summary>
        /// <param name="postValues">The values</param>
        /// <param name="options">The options</param>
        /// <returns>The posted dossier rights with status</returns>
        [OperationContract]
        ExchangeObjectWithStatus<PostObjectStatus> AddCustomPatientRecordRight(PostValues postValues, ServiceViewOptions options);
        
        /// <summary>Gets a new custom patientrecord right</summary>
        /// <param name="customPatientRecordRightId">The id of the custompatientrecordright</param>
        /// <param name="options">The options</param>
        /// <returns>The new dossier rights with the input values</returns>
        [OperationContract]
        ExchangeObject GetCustomPatientRecordRight([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference customPatientRecordRightId, ServiceViewOptions options);

        /// <summary>Update custom patient record right</summary>
        /// <param name="customPatientRecordRightId">The id of the custompatientrecordright</param>
        /// <param name="postValues">The values</param>
        /// <param name="options">The options</param>
        /// <returns>The updated dossier rights with status</returns>
        [OperationContract]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateCustomPatientRecordRight([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference customPatientRecordRightId, PostValues postValues, ServiceViewOptions options);

        /// <summary>Get lookup values for a custompatientrecordright field</summary>
        /// <param name="objectId">The custompatientrecordright id</param>
        /// <param name="updateView">The current view</param>
        /// <param name="postValues">The current posted values</param>
        /// <param name="field">The field to get the lookup</param>
        /// <param name="searchText">The searchText</param>
        /// <param name="lookupType">The type of lookup</param>
        /// <param name="options">The query options</param>
        /// <returns>The lookup</returns>
        [OperationContract]
        ExchangeCollection GetCustomPatientRecordRightViewFieldLookup([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference objectId, ViewIdentity updateView, PostValues postValues, String field, [HiXParameter(AllowNull = true)] String searchText, LookupType lookupType, ServiceQueryOptions options);
        
        /// <summary>Retrieve a patient record</summary>
        /// <param name="patientRecordId">The id of the patient record to retrieve</param>
        /// <param name="options">The options</param>
        /// <returns>A ExchangeObject containing the patient record</returns>
        [OperationContract]
        ExchangeObject GetPatientRecord([HiXClassId("DOSSIER_PATSDOSS")] HiXObjectReference patientRecordId, ServiceViewOptions options);

        /// <summary>Gets the general practioner for the homecare of the patient, based on the open homecare dossier</summary>
        /// <param name="options">The view options.</param>
        /// <returns>An exchange object</returns>
        [OperationContract]
        ExchangeObject GetGeneralPractitionerForHomecare(ServiceViewOptions options);

        /// <summary>Gets the patient treatment limitations.</summary>
        /// <param name="options">The view options.</param>
        /// <returns>An exchange object</returns>
        [OperationContract]
        ExchangeObject GetPatientTreatmentLimitations(ServiceViewOptions options);

        /// <summary>Gets a collection of all favorite lists of a user</summary>
        /// <param name="options">The options to use for querying specific information</param>
        /// <returns>A Collection of Favorite Lists</returns>
        [OperationContract]
        ExchangeCollection GetMyFavoriteLists(ServiceQueryOptions options);
        
        /// <summary>Queries for all items in a FavoriteList</summary>
        /// <remarks><para>Omitting <paramref name="favoriteListId"/> will query all items in the Favorites Global List (“Alle favorieten”).</para>
        /// <para>Note: It is up to the consumer of this service operation to manually filter by type.</para></remarks>
        /// <param name="favoriteListId">The ID of the existing FavoriteList</param>
        /// <param name="options">The options to use for querying specific information</param>
        /// <returns>A Collection of FavoriteListItems</returns>
        [OperationContract]
        ExchangeCollection GetItemsForFavoriteList([HiXClassId("DOSSIER_LIJST")] HiXObjectReference favoriteListId, ServiceQueryOptions options);

        /// <summary>Gets the patient's active patient record, together with its retrieval status</summary>
        /// <param name="options">The audit and filter options</param>
        /// <returns>The retrieval status and the patient record, if available</returns>
        [OperationContract]
        ExchangeObjectWithStatus<PatientRecordRetrievalStatus> GetSingleActivePatientRecord(ServiceViewOptions options);

        /// <summary>Gets the open homecare dossier for the patient</summary>
        /// <param name="options">The view options.</param>
        /// <returns>An exchange object</returns>
        [OperationContract]
        ExchangeObject GetOpenHomecareDossierForPatient(ServiceViewOptions options);

        /// <summary>Gets the homecare treatment limitations for the patient</summary>
        /// <param name="options">The view options.</param>
        /// <returns>An exchange object</returns>
        [OperationContract]
        ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus> GetHomecareTreatmentLimitationsForPatientWithStatus(ServiceViewOptions options);

        /// <summary>Gets the homecare treatment limitations for the patient</summary>
        /// <param name="options">The view options.</param>
        /// <returns>An exchange object</returns>
        [OperationContract]
        ExchangeObject GetHomecareTreatmentLimitationsForPatient(ServiceViewOptions options);
    }
}
