namespace ZenreNor.PlatformServices.PatientRecord.Contracts
{
    using System;
    using System.Threading.Tasks;

    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// Interface for the WorkspaceService.
    /// </summary>
    [ServiceContract(
        Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract",
        Name = "IWorkspaceService")]
    public interface IWorkspaceServiceAsync
    {
        #region paging operations

        /// <summary>
        /// Makes a request for Workspace Patient exchange objects.
        /// </summary>
        /// <param name="workspaceDateFilterOption">
        /// Filter option that determines how patients in the workspace are filtered with respect to their last update date.
        /// </param>
        /// <param name="customDate">
        /// The custom date that is used for the  DateTimeFilterType = CustomToday filter. Should be null in the other cases.
        /// </param>
        /// <param name="counterDefinitionType">
        /// Optional. Filter on counter definition type. 0 > All, otherwise filter on type that reference to same CodingSysElement as this id.
        /// </param>
        /// <param name="counters">
        /// Optional. Filter on counter. 0 > All, otherwise filter on counter. Only used if CounterDefinitionType is not 0.
        /// </param>
        /// <param name="workspaceDefinition">
        /// The workspacedefintition, only works for workspace views, not for dossier views.
        /// </param>
        /// <param name="options">Query options</param>
        /// <returns>Collection exchange object</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.IsOptional)]
        [OperationContract(Name = nameof(IWorkspaceService.GetWorkspacePatients))]
        [return: HiXClassId(ClassId = PatientRecordsClassIds.WorkspacePatient)]
        Task<ExchangeCollection> GetWorkspacePatientsAsync(
            [HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceDateFilterOption)] HiXObjectReference workspaceDateFilterOption,
            [HiXParameter(AllowNull = true)]DateTime? customDate,
            [HiXClassId(ClassId = PatientRecordsClassIds.CounterDefinitionType)] HiXObjectReference counterDefinitionType,
            [HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceCounterFilter)] HiXCollectionReference counters,
            [HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceDefinition)] HiXObjectReference workspaceDefinition,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets all filtered Workspace Items for the given Workspace Patient.
        /// </summary>
        /// <param name="workspacePatientObject">An HiX Exchange Object reference that points to the WorkspacePatient object.</param>
        /// <param name="options">Query options</param>
        /// <returns>Collection exchange object</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Never)]
        [OperationContract(Name = nameof(IWorkspaceService.GetWorkspaceItemsForPatient))]
        [return: HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceItem)]
        Task<ExchangeCollection> GetWorkspaceItemsForPatientAsync(
            [HiXClassId(ClassId = PatientRecordsClassIds.WorkspacePatient)] HiXObjectReference workspacePatientObject,
            ServiceQueryOptions options);
        #endregion

        #region View operations

        /// <summary>
        /// Makes a request for Workspace Item exchange objects.
        /// </summary>
        /// <param name="workspaceItem">Reference to Workspace Item e.g. counter - see DOSSIER_WSITEM in HiX Data Dictionary</param>
        /// <param name="options">View options</param>
        /// <returns>An exchange object containing various data elements as defined in the Workspace Item exchange model</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Never)]
        [OperationContract(Name = nameof(IWorkspaceService.GetWorkspaceItem))]
        [return: HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceItem)]
        [return: HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceItem)]
        Task<ExchangeObject> GetWorkspaceItemAsync(
            [HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceItem)] HiXObjectReference workspaceItem,
            ServiceViewOptions options);
        #endregion

        #region filter options

        /// <summary>
        /// Gets filter options for user dependant Counter Definition Types
        /// </summary>
        /// <param name="workspaceDefinition">The workspacedefintition, only works for workspace views, not for dossier views.</param>
        /// <param name="options">Query options</param>
        /// <returns>The available filter options</returns>
        [OperationContract(Name = nameof(IWorkspaceService.GetMyCounterDefinitionTypeFilterOptions))]
        [return: HiXClassId(ClassId = PatientRecordsClassIds.CounterDefinitionType)]
        Task<ExchangeCollection> GetMyCounterDefinitionTypeFilterOptionsAsync(
            [HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceDefinition)] HiXObjectReference workspaceDefinition,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets filter options for date filters in the Workspace
        /// </summary>
        /// <param name="options">Query options</param>
        /// <returns>The available filter options</returns>
        [OperationContract(Name = nameof(IWorkspaceService.GetWorkspaceDateFilterOptions))]
        [return: HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceDateFilterOption)]
        Task<ExchangeCollection> GetWorkspaceDateFilterOptionsAsync(ServiceQueryOptions options);

        /// <summary>
        /// Gets filter options for countes, based on the counter definition
        /// </summary>
        /// <param name="workspaceDateFilterOption">
        /// Filter option that determines how patients in the workspace are filtered with respect to their last update date
        /// based on workspaceDateFilterOption.
        /// </param>
        /// <param name="customDate">
        /// The custom date that is used for the  DateTimeFilterType = CustomToday filter. Should be null in the other cases.
        /// </param>
        /// <param name="counterDefinitionType">
        /// Optional. Filter on counter definition type. 0 > All, otherwise filter on type that reference to same CodingSysElement as this id.
        /// </param>
        /// <param name="workspaceDefinition">
        /// Filter for filtering only the counters of the listed workspace. This filter is ignored when GetDossier is false.
        /// </param>
        /// <param name="options">Query options</param>
        /// <returns>The available filter options</returns>
        [OperationContract(Name = nameof(IWorkspaceService.GetCounterFilterOptions))]
        [return: HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceCounterFilter)]
        Task<ExchangeCollection> GetCounterFilterOptionsAsync(
            [HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceDateFilterOption)] HiXObjectReference workspaceDateFilterOption,
            [HiXParameter(AllowNull = true)]DateTime? customDate,
            [HiXClassId(ClassId = PatientRecordsClassIds.CounterDefinitionType)] HiXObjectReference counterDefinitionType,
            [HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceDefinition)] HiXObjectReference workspaceDefinition,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets filter options for universal workspaces
        /// </summary>
        /// <param name="workspaceDateFilterOption">
        /// Filter option that determines how patients in the workspace are filtered with respect to their last update date
        /// based on workspaceDateFilterOption.
        /// </param>
        /// <param name="customDate">
        /// The custom date that is used for the  DateTimeFilterType = CustomToday filter. Should be null in the other cases.
        /// </param>
        /// <param name="counterDefinitionType">
        /// Optional. Filter on counter definition type. 0 > All, otherwise filter on type that reference to same CodingSysElement as this id.
        /// </param>
        /// <param name="workspaceDefinition">
        /// Filter for filtering only the counters of the listed workspace. This filter is ignored when GetDossier is false.
        /// </param>
        /// <param name="options">Query options</param>
        /// <returns>The available filter options</returns>
        [OperationContract(Name = nameof(IWorkspaceService.GetWorkspaceSourceFilterOptions))]
        [return: HiXClassId(ClassId = PatientRecordsClassIds.UniversalWorkspaceSource)]
        Task<ExchangeCollection> GetWorkspaceSourceFilterOptionsAsync(
            [HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceDateFilterOption)] HiXObjectReference workspaceDateFilterOption,
            [HiXParameter(AllowNull = true)]DateTime? customDate,
            [HiXClassId(ClassId = PatientRecordsClassIds.CounterDefinitionType)] HiXObjectReference counterDefinitionType,
            [HiXClassId(ClassId = PatientRecordsClassIds.WorkspaceDefinition)] HiXObjectReference workspaceDefinition,
            ServiceQueryOptions options);
        #endregion
    }
}
