using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// Service with methods to handle to an exchange with HiX about important events that
    /// can occur in the context of nursing problem registrations, nursing activities,
    /// scoring and questionnaires.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.example/platformservices/servicecontract")]
    public interface INursingService
    {
        /// <summary>
        /// Returns a collection of <see cref="ProblemRegistration"/> instances for the current <see cref="Patient"/>, created between the specified dates
        /// and part of the desired <see cref="CpView"/>(s).
        /// </summary>
        /// <param name="startDate">The start date of the <see cref="ProblemRegistration"/> instances.</param>
        /// <param name="endDate">The end date of the <see cref="ProblemRegistration"/> instances.</param>
        /// <param name="desiredViews">An <see cref="HiXCollectionReference"/> that contains references to the desired <see cref="CpView"/> instances.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing <see cref="ProblemRegistration"/>(s).</returns>
        [OperationContract]
        [return: HiXClassId("VPK_PROBREG")]
        [HiXPatientRequired]
        ExchangeCollection GetNursingDiagnosesForPatient(System.DateTime startDate, System.DateTime endDate, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViews, ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of <see cref="CpView"/> instances the current user is allowed to use.
        /// </summary>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing the allowed <see cref="CpView"/> instances.</returns>
        [OperationContract]
        [return: HiXClassId("VPK_CPVIEW")]
        ExchangeCollection GetMyAllowedNursingViews(ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of <see cref="Vpkactiv"/> instances for the current <see cref="Patient"/>, that are part of the specified
        /// nursing activity view and created between the specified dates.
        /// </summary>
        /// <param name="selectedViewId">The <see cref="CaView"/> <see cref="HiXObjectReference"/> instance.</param>
        /// <param name="startDateTime">The start date of the <see cref="Vpkactiv"/> instances.</param>
        /// <param name="endDateTime">The end date of the <see cref="Vpkactiv"/> instances.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing <see cref="Vpkactiv"/>(s).</returns>
        [OperationContract]
        [return: HiXClassId("VPK_ACTIV")]
        [HiXPatientRequired]
        ExchangeCollection GetNursingActivitiesForPatient([HiXClassId("VPK_CAVIEW")] HiXObjectReference selectedViewId, System.DateTime startDateTime, System.DateTime endDateTime, ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of assessment <see cref="CaView"/> instances to which the current Nursing Report user has access.
        /// </summary>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing <see cref="CaView"/>(s).</returns>
        [OperationContract]
        [return: HiXClassId("VPK_CAVIEW")]
        ExchangeCollection GetMyNursingActivityViews(ServiceQueryOptions options);

        /// <summary>
        /// Returns the <see cref="CaView"/> instance for the specified view at the specified date.
        /// </summary>
        /// <param name="selectedViewId">The <see cref="CaView"/> <see cref="HiXObjectReference"/> instance.</param>
        /// <param name="dateTime">The date and time for which the view is requested.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/> that specifies which additional data needs to be retrieved and changed.</param>
        /// <returns>An <see cref="ExchangeObject"/> containing a <see cref="CaView"/>.</returns>
        [OperationContract]
        [return: HiXClassId("VPK_CAVIEW")]
        ExchangeObject GetNursingActivityView([HiXClassId("VPK_CAVIEW")] HiXObjectReference selectedViewId, System.DateTime dateTime, ServiceViewOptions options);

        /// <summary>
        /// Returns a <see cref="Vpkactiv"/> instance for the given <see cref="HiXObjectReference"/>.
        /// </summary>
        /// <param name="activityId">The <see cref="HiXObjectReference"/> where data should be retrieved for.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/> to apply.</param>
        /// <returns>An <see cref="ExchangeObject"/> containing a <see cref="Vpkactiv"/>.</returns>
        [OperationContract]
        [return: HiXClassId("VPK_ACTIV")]
        [HiXPatientRequired]
        ExchangeObject GetNursingActivity([HiXClassId("VPK_ACTIV")] HiXObjectReference activityId, ServiceViewOptions options);

        /// <summary>
        /// Indicates whether the nursing activity item can be added.
        /// </summary>
        /// <returns>A <see cref="bool"/>.</returns>
        [OperationContract]
        bool CanAddActivity();

        /// <summary>
        /// Adds a new <see cref="Vpkactiv"/> instance to HiX.
        /// </summary>
        /// <param name="selectedViewId">The <see cref="CaView"/>, where the nursing activity needs to be dynamically added.</param>
        /// <param name="viewItemId">The <see cref="CaViewItem"/> where the nursing activity needs to be dynamically added.</param>
        /// <param name="text">The free text of the nursing activity.</param>
        /// <param name="dateTime">The date and time for the nursing activity item instance.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/> to apply.</param>
        /// <returns>The resulting <see cref="Vpkactiv"/>.</returns>
        [OperationContract]
        [return: HiXClassId("VPK_ACTIV")]
        [HiXPatientRequired]
        ExchangeObject AddTextOrderActivity([HiXClassId("VPK_CAVIEW")] HiXObjectReference selectedViewId, [HiXClassId("VPK_CAVIEWITEM")] HiXObjectReference viewItemId, string text, System.DateTime dateTime, ServiceViewOptions options);

        /// <summary>
        /// Adds a new note <see cref="Vpkactiv"/> instance to HiX.
        /// </summary>
        /// <param name="selectedViewId">The <see cref="CaView"/>, where the nursing activity needs to be dynamically added.</param>
        /// <param name="viewItemId">The <see cref="CaViewItem"/> where the nursing activity needs to be dynamically added.</param>
        /// <param name="text">The free text of the note.</param>
        /// <param name="dateTime">The end date and time for the nursing activity item instance.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/> to apply.</param>
        /// <returns>The resulting <see cref="Vpkactiv"/>.</returns>
        [OperationContract]
        [return: HiXClassId("VPK_ACTIV")]
        [HiXPatientRequired]
        ExchangeObject AddNoteActivity([HiXClassId("VPK_CAVIEW")] HiXObjectReference selectedViewId, [HiXClassId("VPK_CAVIEWITEM")] HiXObjectReference viewItemId, string text, System.DateTime dateTime, ServiceViewOptions options);

        /// <summary>
        /// Returns a collection of <see cref="ProblemRegistrationCategory"/> instances for the current <see cref="Patient"/>, created between the specified dates
        /// and part of the desired <see cref="CpView"/>(s) and where at least one <see cref="ProblemRegistration"/> instance that belongs to that category is also created between the specified dates.
        /// </summary>
        /// <param name="startDate">The start date of the <see cref="ProblemRegistration"/> instances that belong to the <see cref="ProblemRegistrationCategory"/>.</param>
        /// <param name="endDate">The end date of the <see cref="ProblemRegistration"/> instances that belong to the <see cref="ProblemRegistrationCategory"/>.</param>
        /// <param name="desiredViewIds">An <see cref="HiXCollectionReference"/> that contains references to the desired <see cref="CpView"/> instances.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing <see cref="ProblemRegistrationCategory"/>(s).</returns>
        [OperationContract]
        [return: HiXClassId("VPK_PROBREGCAT")]
        [HiXPatientRequired]
        ExchangeCollection GetNursingDiagnosisCategories(System.DateTime startDate, System.DateTime endDate, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViewIds, ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of <see cref="ProblemRegistrationCategory"/> instances for the current <see cref="Patient"/>, created between the specified dates
        /// and part of the desired <see cref="CpView"/>(s) and where at least one <see cref="ProblemRegistration"/> instance that belongs to that category is also created between the specified dates.
        /// </summary>
        /// <param name="startDate">The start date of the <see cref="ProblemRegistration"/> instances that belong to the <see cref="ProblemRegistrationCategory"/>.</param>
        /// <param name="endDate">The end date of the <see cref="ProblemRegistration"/> instances that belong to the <see cref="ProblemRegistrationCategory"/>.</param>
        /// <param name="desiredViewIds">An <see cref="HiXCollectionReference"/> that contains references to the desired <see cref="CpView"/> instances.</param>
        /// <param name="careInstanceTypeId">An <see cref="HiXObjectReference"/> to an <see cref="Consult.CareInstanceType"/>.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing <see cref="ProblemRegistrationCategory"/>(s).</returns>
        [OperationContract]
        [return: HiXClassId("VPK_PROBREGCAT")]
        [HiXPatientRequired]
        ExchangeCollection GetNursingDiagnosisCategoriesForCareInstanceType(System.DateTime startDate, System.DateTime endDate, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViewIds, [HiXClassId("CONSULT_CAREINSTANCE")] [HiXParameter(AllowNull = true)] HiXObjectReference careInstanceTypeId, ServiceQueryOptions options);

        /// <summary>
        /// Indicates whether filtering on CareInstanceType is enabled or not.
        /// </summary>
        /// <returns>True if CareInstanceType filtering is enabled.</returns>
        [OperationContract]
        [HiXPatientRequired]
        bool HasCareInstanceTypeFilteringEnabled();

        /// <summary>
        /// Returns a collection of <see cref="Report"/> instances for the current <see cref="Patient"/>, created between the specified dates
        /// (based on start date of the <see cref="Report"/>) and part of the desired <see cref="CpView"/>(s).
        /// </summary>
        /// <param name="startDate">The start date of the <see cref="Report"/> instances.</param>
        /// <param name="endDate">The end date of the <see cref="Report"/> instances.</param>
        /// <param name="desiredViewIds">An <see cref="HiXCollectionReference"/> that contains references to the desired <see cref="CpView"/> instances.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing <see cref="Report"/>(s).</returns>
        [OperationContract]
        [return: HiXClassId("VPK_PROBREGDIENST")]
        [HiXPatientRequired]
        ExchangeCollection GetReportsForPatient(System.DateTime startDate, System.DateTime endDate, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViewIds, ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of <see cref="Report"/> instances for the current <see cref="Patient"/>, created between the specified dates
        /// (based on start date of the <see cref="Report"/>) and part of the desired <see cref="CpView"/>(s) with structured reports.
        /// </summary>
        /// <param name="startDate">The start date of the <see cref="Report"/> instances.</param>
        /// <param name="endDate">The end date of the <see cref="Report"/> instances.</param>
        /// <param name="desiredViewIds">An <see cref="HiXCollectionReference"/> that contains references to the desired <see cref="CpView"/> instances.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing <see cref="Report"/>(s).</returns>
        [OperationContract]
        [return: HiXClassId("VPK_PROBREGDIENST")]
        [HiXPatientRequired]
        ExchangeCollection GetReportsForPatientWithStructuredReport(System.DateTime startDate, System.DateTime endDate, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViewIds, ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of <see cref="Report"/> instances for the current <see cref="Patient"/>, created between the specified dates
        /// (based on start date of the <see cref="Report"/>), part of the desired <see cref="CpView"/>(s) and
        /// containing the specified search term.
        /// </summary>
        /// <param name="startDate">The start date of the <see cref="Report"/> instances.</param>
        /// <param name="endDate">The end date of the <see cref="Report"/> instances.</param>
        /// <param name="searchText">The text to search for.</param>
        /// <param name="desiredViewIds">An <see cref="HiXCollectionReference"/> that contains references to the desired <see cref="CpView"/> instances.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing <see cref="Report"/>(s).</returns>
        [OperationContract]
        [return: HiXClassId("VPK_PROBREGDIENST")]
        [HiXPatientRequired]
        ExchangeCollection GetReportsForPatientForSearchTerm(System.DateTime startDate, System.DateTime endDate, string searchText, [HiXClassId("VPK_CPVIEW")] HiXCollectionReference desiredViewIds, ServiceQueryOptions options);

        /// <summary>
        /// Returns a list of <see cref="Searchhistory"/> instances.
        /// </summary>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> to use.</param>
        /// <returns>The <see cref="ExchangeCollection"/> containing the <see cref="Searchhistory"/> instances.</returns>
        [OperationContract]
        [return: HiXClassId("VPK_SEARCHHISTORY")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Undefined)]
        ExchangeCollection GetMySearchHistory(ServiceQueryOptions options);

        /// <summary>
        /// Adds a new <see cref="Report"/> instance to HiX.
        /// </summary>
        /// <param name="problemRegistrationId">An <see cref="HiXObjectReference"/> to the <see cref="ProblemRegistration"/> the report belongs to.</param>
        /// <param name="dateTimeAdded">The date and time the report is added.</param>
        /// <param name="text">The report text.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/> to apply.</param>
        /// <returns>The resulting <see cref="Report"/>.</returns>
        [OperationContract]
        [return: HiXClassId("VPK_PROBREGDIENST")]
        [HiXPatientRequired]
        ExchangeObject AddReport([HiXClassId("VPK_PROBREG")] [HiXParameter(AllowNull = true)] HiXObjectReference problemRegistrationId, System.DateTime dateTimeAdded, string text, ServiceViewOptions options);

        /// <summary>
        /// Indicates whether the report item can be added.
        /// </summary>
        /// <param name="problemRegistrationId">An <see cref="HiXObjectReference"/> to the <see cref="ProblemRegistration"/> to create the <see cref="Report"/> for.</param>
        /// <returns><c>true</c> if the current user has permissions to add a <see cref="Report"/> instance; otherwise <c>false</c>.</returns>
        [OperationContract]
        [HiXPatientRequired]
        bool CanAddReport([HiXClassId("VPK_PROBREG")] [HiXParameter(AllowNull = true)] HiXObjectReference problemRegistrationId);

        /// <summary>
        /// Updates a <see cref="Report"/> instance in HiX.
        /// </summary>
        /// <param name="reportId">The <see cref="HiXObjectReference"/> referring to the <see cref="Report"/> to update.</param>
        /// <param name="updateDateTime">A <see cref="DateTime"/> indicating when the <see cref="Report"/> was last updated.</param>
        /// <param name="text">The report text.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/> to apply.</param>
        /// <returns>The resulting <see cref="Report"/>.</returns>
        [OperationContract]
        [return: HiXClassId("VPK_PROBREGDIENST")]
        [HiXPatientRequired]
        ExchangeObject UpdateReport([HiXClassId("VPK_PROBREGDIENST")] HiXObjectReference reportId, System.DateTime updateDateTime, string text, ServiceViewOptions options);

        /// <summary>
        /// Returns a list of <see cref="Predefinedtextexecutor"/> instances for the specified <see cref="ProblemRegistration"/>.
        /// </summary>
        /// <param name="problemRegistrationId">The <see cref="HiXObjectReference"/> of the <see cref="ProblemRegistration"/> for which predefined texts need to be retrieved.</param>
        /// <param name="plainText">Retrieve plain text predefined texts (optional).</param>
        /// <param name="simpleInputField">Retrieve simple input field predefined texts (optional).</param>
        /// <param name="simpleOptionList">Retrieve simple option list predefined texts (optional).</param>
        /// <param name="collectionInputFieldWithUI">Retrieve collection input field predefined texts (optional).</param>
        /// <param name="nestedPredefinedText">Retrieve nested predefined texts.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> to use.</param>
        /// <returns>The <see cref="ExchangeCollection"/> containing the <see cref="Predefinedtextexecutor"/> instances.</returns>
        [OperationContract]
        [return: HiXClassId("PDTEXT_EXECUTOR")]
        [HiXPatientRequired]
        ExchangeCollection GetMyPredefinedTextExecutorsForNursingReport([HiXClassId("VPK_PROBREG")] HiXObjectReference problemRegistrationId, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options);

        /// <summary>
        /// Executes a plain text predefined text for the specified <paramref name="predefinedTextId"/> with the specified <paramref name="dictionaryLinkId"/>
        /// and with the specified problem registration defined in <paramref name="problemRegistrationId"/> as context.
        /// </summary>
        /// <param name="predefinedTextId">The <see cref="HiXObjectReference"/> for the <see cref="Predefinedtext"/> that needs to be executed.</param>
        /// <param name="dictionaryLinkId">The <see cref="HiXObjectReference"/> for the <see cref="Dictionarylink"/> the <paramref name="predefinedTextId"/> belongs to.</param>
        /// <param name="problemRegistrationId">The <see cref="HiXObjectReference"/> of a <see cref="ProblemRegistration"/> that needs to be used as context.</param>
        /// <returns>A <see cref="string"/> containing the plain text that results from executing the predefined text.</returns>
        [HiXPatientRequired]
        [OperationContract]
        string ExecutePlainTextPredefinedTextForProblemRegistration([HiXClassId("PDTEXT_PREDEFTEX")] HiXObjectReference predefinedTextId, [HiXClassId("PDTEXT_DICLINK")] HiXObjectReference dictionaryLinkId, [HiXClassId("VPK_PROBREG")] HiXObjectReference problemRegistrationId);

        /// <summary>
        /// Return the list of <see cref="CareInstanceType"/> instances.
        /// </summary>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> to use.</param>
        /// <returns>The <see cref="ExchangeCollection"/> containing the <see cref="CareInstanceType"/>(s).</returns>
        [return: HiXClassId("CONSULT_CAREINSTANCE")]
        [HiXPatientRequired]
        [OperationContract]
        ExchangeCollection GetNursingCareInstanceTypes(ServiceQueryOptions options);

        /// <summary>
        /// Returns the <see cref="System.DateTime"/> of the last report.
        /// </summary>
        /// <returns>The <see cref="System.DateTime"/> indicating when the last report was made.</returns>
        [OperationContract]
        [HiXPatientRequired]
        System.DateTime GetDateTimeForLastReport();
    }
}
