using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Radiology.Contracts
{
    /// <summary>
    ///     Exports radiology and functional examinations from HiX Clinical Information System.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IRadiologyService")]
    public interface IRadiologyServiceAsync
    {
        /// <summary>
        ///     Get the radiology procedures.
        /// </summary>
        /// <param name="delayInNumbersOfDays">Query the result only for examination for that are older than this given number of days.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeCollection" /> containing the follwing subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>RISStatusReports: RadiologyStatusTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>ProcedureReports: RadiologyExaminationReportsTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>LinkClinicalProcedures: RadiologyExaminationReportsTemplate2</description>
        ///         </item>
        ///         <item>
        ///             <description>LinkMedication: RadiologyExaminationReportsTemplate3</description>
        ///         </item>
        ///         <item>
        ///             <description>Fall : RadiologyExaminationReportsTemplate4</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetRadiologyProcedures")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]
        Task<ExchangeCollection> GetRadiologyProceduresAsync(
            int delayInNumbersOfDays,
            ServiceQueryOptions options);

        /// <summary>
        ///     Get the radiology procedures.
        /// </summary>
        /// <param name="delayInNumberOfDays">Query the result only for examination for that are older than this given number of days.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeCollection" /> containing the follwing subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>RISStatusReports: RadiologyStatusTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>ProcedureReports: RadiologyExaminationReportsTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>LinkClinicalProcedures: RadiologyExaminationReportsTemplate2</description>
        ///         </item>
        ///         <item>
        ///             <description>LinkMedication: RadiologyExaminationReportsTemplate3</description>
        ///         </item>
        ///         <item>
        ///             <description>Fall : RadiologyExaminationReportsTemplate4</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetPatientNotDeletedRadiologyProcedures")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]
        Task<ExchangeCollection> GetPatientNotDeletedRadiologyProceduresAsync(
            int delayInNumberOfDays,
            ServiceQueryOptions options);

        /// <summary>
        ///     Get the functional procedures.
        /// </summary>
        /// <param name="delayInNumberOfDays">Query the result only for examination for that are older than this given number of days.</param>
        /// <param name="functionDepartments">List of function departments to query.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeCollection" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>FunctionalReports: RadiologyProcedureReportsTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>ClinicalProcedures: RadiologyProcedureReportsTemplate2</description>
        ///         </item>
        ///         <item>
        ///             <description>Medication: RadiologyProcedureReportsTemplate3</description>
        ///         </item>
        ///         <item>
        ///             <description>Fall : RadiologyExaminationReportsTemplate4</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetFunctionProcedures")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]
        Task<ExchangeCollection> GetFunctionProceduresAsync(
            int delayInNumberOfDays,
            [HiXClassId(RadiologyContractConstants.FunctionDepartments.ClassId)]HiXCollectionReference functionDepartments,
            ServiceQueryOptions options);

        /// <summary>
        ///     Get the functional procedures.
        /// </summary>
        /// <param name="delayInNumberOfDays">Query the result only for examination for that are older than this given number of days.</param>
        /// <param name="functionDepartments">List of function departments to query.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeCollection" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>FunctionalReports: RadiologyProcedureReportsTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>ClinicalProcedures: RadiologyProcedureReportsTemplate2</description>
        ///         </item>
        ///         <item>
        ///             <description>Medication: RadiologyProcedureReportsTemplate3</description>
        ///         </item>
        ///         <item>
        ///             <description>Fall : RadiologyExaminationReportsTemplate4</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetPatientNotDeletedFunctionProcedures")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]
        Task<ExchangeCollection> GetPatientNotDeletedFunctionProceduresAsync(
            int delayInNumberOfDays,
            [HiXClassId(RadiologyContractConstants.FunctionDepartments.ClassId)]HiXCollectionReference functionDepartments,
            ServiceQueryOptions options);

        /// <summary>
        ///     Get a radiology or a functional procedure.
        /// </summary>
        /// <param name="procedureId">Procedure to query.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeObject" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>RISStatusReports: RadiologyStatusTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>ProcedureReports: RadiologyExaminationReportsTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>LinkClinicalProcedures: RadiologyExaminationReportsTemplate2</description>
        ///         </item>
        ///         <item>
        ///             <description>LinkMedication: RadiologyExaminationReportsTemplate3</description>
        ///         </item>
        ///         <item>
        ///             <description>Fall: RadiologyExaminationReportsTemplate</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetRadiologyProcedure")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]
        Task<ExchangeObject> GetRadiologyProcedureAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]HiXObjectReference procedureId, 
            ServiceViewOptions options);

        /// <summary>
        ///     Get a radiology or a functional examination.
        /// </summary>
        /// <param name="examinationId">Examination to query.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeObject" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>CurrentReportField: RadiologyExaminationCurrentReportTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>CompleteReportField: RadiologyExaminationCompleteReportTemplate</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetRadiologyExamination")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId(RadiologyContractConstants.RadiologyExamination.ClassId)]
        Task<ExchangeObject> GetRadiologyExaminationAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyExamination.ClassId)]HiXObjectReference examinationId,
            ServiceViewOptions options);

        /// <summary>
        ///     Get a radiology or a functional procedure.
        /// </summary>
        /// <param name="procedureId">Procedure to query.</param>
        /// <param name="delayInNumbersOfDays">Query the result only for procedure that are older than this given number of days.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeObject" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>RISStatusReports: RadiologyStatusTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>ProcedureReports: RadiologyExaminationReportsTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>LinkClinicalProcedures: RadiologyExaminationReportsTemplate2</description>
        ///         </item>
        ///         <item>
        ///             <description>LinkMedication: RadiologyExaminationReportsTemplate3</description>
        ///         </item>
        ///         <item>
        ///             <description>Fall: RadiologyExaminationReportsTemplate</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetRadiologyProcedureWithDelay")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]
        Task<ExchangeObject> GetRadiologyProcedureWithDelayAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]HiXObjectReference procedureId,
            int delayInNumbersOfDays,
            ServiceViewOptions options);

        /// <summary>
        ///     Get a radiology or a functional examination.
        /// </summary>
        /// <param name="examinationId">Examination to query.</param>
        /// <param name="delayInNumbersOfDays">Query the result only for examination for that are older than this given number of days.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeObject" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>CurrentReportField: RadiologyExaminationCurrentReportTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>CompleteReportField: RadiologyExaminationCompleteReportTemplate</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetRadiologyExaminationWithDelay")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyExamination.ClassId)]
        Task<ExchangeObject> GetRadiologyExaminationWithDelayAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyExamination.ClassId)]HiXObjectReference examinationId,
            int delayInNumbersOfDays,
            ServiceViewOptions options);

        /// <summary>
        ///     Get a radiology examination, which corresponds to the procedure.
        /// </summary>
        /// <param name="procedureId">Procedure to query.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeObject" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>CurrentReportField: RadiologyExaminationCurrentReportTemplate2</description>
        ///         </item>
        ///         <item>
        ///             <description>CompleteReportField: RadiologyExaminationCompleteReportTemplate2</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetRadiologyExaminationForProcedure")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyExamination.ClassId)]
        Task<ExchangeObject> GetRadiologyExaminationForProcedureAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]HiXObjectReference procedureId, 
            ServiceViewOptions options);

        /// <summary>
        ///     Get a radiology examination, which corresponds to the procedure.
        /// </summary>
        /// <param name="procedureId">Procedure to query.</param>
        /// <param name="delayInNumbersOfDays">Query the result only for examination for that are older than this given number of days.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeObject" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>CurrentReportField: RadiologyExaminationCurrentReportTemplate2</description>
        ///         </item>
        ///         <item>
        ///             <description>CompleteReportField: RadiologyExaminationCompleteReportTemplate2</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetRadiologyExaminationForProcedureWithDelay")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyExamination.ClassId)]
        Task<ExchangeObject> GetRadiologyExaminationForProcedureWithDelayAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]HiXObjectReference procedureId, 
            int delayInNumbersOfDays,
            ServiceViewOptions options);

        /// <summary>
        ///     Get a functional procedure.
        /// </summary>
        /// <param name="procedureId">Procedure to query.</param>
        /// <param name="delayInNumbersOfDays">Query the result only for procedure that are older than this given number of days.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeObject" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>FunctionalReports: RadiologyProcedureReportsTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>ClinicalProcedures: RadiologyProcedureReportsTemplate2</description>
        ///         </item>
        ///         <item>
        ///             <description>Medication: RadiologyProcedureReportsTemplate3</description>
        ///         </item>
        ///         <item>
        ///             <description>LinkClinicalProcedures: RadiologyExaminationReportsTemplate2</description>
        ///         </item>
        ///         <item>
        ///             <description>LinkMedication: RadiologyExaminationReportsTemplate3</description>
        ///         </item>
        ///         <item>
        ///             <description>Fall : RadiologyExaminationReportsTemplate4</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetFunctionProcedureWithDelay")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]
        Task<ExchangeObject> GetFunctionProcedureWithDelayAsync(
           [HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]HiXObjectReference procedureId,
           int delayInNumbersOfDays,
           ServiceViewOptions options);

        /// <summary>
        ///     Get a functional examination.
        /// </summary>
        /// <param name="examinationId">Examination to query.</param>
        /// <param name="delayInNumbersOfDays">Query the result only for examination for that are older than this given number of days.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeObject" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>CurrentReportField: RadiologyExaminationCurrentReportTemplate3</description>
        ///         </item>
        ///         <item>
        ///             <description>CompleteReportField: RadiologyExaminationCompleteReportTemplate3</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetFunctionExaminationWithDelay")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyExamination.ClassId)]
        Task<ExchangeObject> GetFunctionExaminationWithDelayAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyExamination.ClassId)]HiXObjectReference examinationId,
            int delayInNumbersOfDays,
            ServiceViewOptions options);

        /// <summary>
        ///     Get a functional examination, which corresponds to the procedure.
        /// </summary>
        /// <param name="procedureId">Procedure to query.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeObject" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>CurrentReportField: RadiologyExaminationCurrentReportTemplate3</description>
        ///         </item>
        ///         <item>
        ///             <description>CompleteReportField: RadiologyExaminationCompleteReportTemplate3</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetFunctionExaminationForProcedure")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyExamination.ClassId)]
        Task<ExchangeObject> GetFunctionExaminationForProcedureAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]HiXObjectReference procedureId, 
            ServiceViewOptions options);

        /// <summary>
        ///     Get a functional examination, which corresponds to the procedure.
        /// </summary>
        /// <param name="procedureId">Procedure to query.</param>
        /// <param name="delayInNumbersOfDays">Query the result only for examination for that are older than this given number of days.</param>
        /// <param name="options">Options to use for this query.</param>
        /// <returns>
        ///     An <see cref="ExchangeObject" /> containing the following subfields:<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>CurrentReportField: RadiologyExaminationCurrentReportTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>CompleteReportField: RadiologyExaminationCompleteReportTemplate</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetFunctionExaminationForProcedureWithDelay")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyExamination.ClassId)]
        Task<ExchangeObject> GetFunctionExaminationForProcedureWithDelayAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]HiXObjectReference procedureId,
            int delayInNumbersOfDays,
            ServiceViewOptions options);

        /// <summary>
        ///     Gets the request tree root nodes for a given function definition
        /// </summary>
        /// <param name="functionDefinitionId">The function definition ID.</param>
        /// <param name="options">The query options.</param>
        /// <returns>An <see cref="ExchangeCollection" /> containing nodes of the request tree.</returns>
        [OperationContract(Name = "GetRequestTreeRootNodesForFunctionDefinition")]
        [HiXPatientRequired]
        [return: HiXClassId("UNIBOOM_NODE")]
        Task<ExchangeCollection> GetRequestTreeRootNodesForFunctionDefinitionAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyRequestDefinition.ClassId)]
            HiXObjectReference functionDefinitionId, 
            ServiceQueryOptions options);

        /// <summary>
        ///     Gets the request tree (sub)nodes for a given function definition
        /// </summary>
        /// <param name="functionDefinitionId">The function definition ID.</param>
        /// <param name="requestTreeNodeId">The requestTree (root) node ID.</param>
        /// <param name="options">The query options.</param>
        /// <returns>An <see cref="ExchangeCollection" /> containing nodes of the request tree.</returns>
        [OperationContract(Name = "GetRequestTreeSubNodesFromRootNodeForFunctionDefinition")]
        [HiXPatientRequired]
        [return: HiXClassId("UNIBOOM_NODE")]
        Task<ExchangeCollection> GetRequestTreeSubNodesFromRootNodeForFunctionDefinitionAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyRequestDefinition.ClassId)]
            HiXObjectReference functionDefinitionId, 
            [HiXClassId("UNIBOOM_NODE")]
            HiXObjectReference requestTreeNodeId, 
            ServiceQueryOptions options);

        /// <summary>
        ///     Gets the function request with the given ID.
        /// </summary>
        /// <param name="functionRequestId">The function request ID.</param>
        /// <param name="viewOptions">The query options.</param>
        /// <returns>An <see cref="ExchangeObject" /> containing the function request.</returns>
        [OperationContract(Name = "GetFunctionRequest")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyRequest.ClassId)]
        [return: HiXClassId(RadiologyContractConstants.RadiologyRequest.DraftClassId)]
        Task<ExchangeObject> GetFunctionRequestAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyRequest.ClassId)]
            [HiXClassId(RadiologyContractConstants.RadiologyRequest.DraftClassId)]
            HiXObjectReference functionRequestId, 
            ServiceViewOptions viewOptions);

        /// <summary>
        ///     Gets the function request location lookup with the given function request ID.
        /// </summary>
        /// <param name="functionRequestId">The function request ID.</param>
        /// <param name="queryOptions">The query options.</param>
        /// <returns>An <see cref="ExchangeCollection" /> containing locations of the function request.</returns>
        [OperationContract(Name = "GetFunctionRequestLocationLookup")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyLocation.ClassId)]
        Task<ExchangeCollection> GetFunctionRequestLocationLookupAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyRequest.ClassId)]
            [HiXClassId(RadiologyContractConstants.RadiologyRequest.DraftClassId)]
            HiXObjectReference functionRequestId,
            ServiceQueryOptions queryOptions);

        /// <summary>
        ///     Gets the function request items for given function request ID.
        /// </summary>
        /// <param name="functionRequestId">The function request ID.</param>
        /// <param name="queryOptions">The query options.</param>
        /// <returns>An <see cref="ExchangeCollection" /> containing the function request items of the function request.</returns>
        [OperationContract(Name = "GetFunctionRequestItemsForFunctionRequest")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.FunctionRequestItem.ClassId)]
        [return: HiXClassId(RadiologyContractConstants.FunctionRequestItem.DraftClassId)]
        Task<ExchangeCollection> GetFunctionRequestItemsForFunctionRequestAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyRequest.ClassId)]
            [HiXClassId(RadiologyContractConstants.RadiologyRequest.DraftClassId)]
            HiXObjectReference functionRequestId,
            ServiceQueryOptions queryOptions);

        /// <summary>
        ///     Updates the function request with the given function request ID.
        /// </summary>
        /// <param name="functionRequestId">The function request ID.</param>
        /// <param name="postValues">The post values.</param>
        /// <param name="viewOptions">The view options of the returned <see cref="ExchangeObject" />.</param>
        /// <returns>An <see cref="ExchangeObject" /> containing the updated function request.</returns>
        [OperationContract(Name = "UpdateFunctionRequest")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyRequest.ClassId)]
        [return: HiXClassId(RadiologyContractConstants.RadiologyRequest.DraftClassId)]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateFunctionRequestAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyRequest.ClassId)]
            [HiXClassId(RadiologyContractConstants.RadiologyRequest.DraftClassId)]
            HiXObjectReference functionRequestId, 
            PostValues postValues,
            ServiceViewOptions viewOptions);

        /// <summary>
        ///     Adds a draft function request based on the given request request definition.
        /// </summary>
        /// <param name="functionRequestDefinitionId">The function request definition ID.</param>
        /// <param name="workflowId">The workflow ID.</param>
        /// <param name="viewOptions">The view options of the returned <see cref="ExchangeObject" />.</param>
        /// <returns>An <see cref="ExchangeObject" /> containing the created draft function request.</returns>
        [OperationContract(Name = "AddDraftFunctionRequest")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyRequest.DraftClassId)]
        Task<ExchangeObject> AddDraftFunctionRequestAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyRequestDefinition.ClassId)]
            HiXObjectReference functionRequestDefinitionId, 
            [HiXClassId(RadiologyContractConstants.Order.ClassId)]
            [HiXClassId(RadiologyContractConstants.Order.DraftClassId)]
            HiXObjectReference workflowId,
            ServiceViewOptions viewOptions);

        /// <summary>
        ///     Gets all the functional examinations for the current patient.
        /// </summary>
        /// <param name="options">The query options.</param>
        /// <returns>
        ///     An <see cref="ExchangeCollection" /> containing the functional examinations.<br />
        ///     <list type="bullet">
        ///         <item>
        ///             <description>CurrentReportField: RadiologyExaminationIsCurrentReportTemplate</description>
        ///         </item>
        ///         <item>
        ///             <description>CompleteReportField: RadiologyExaminationIsCompleteReportTemplate</description>
        ///         </item>
        ///     </list>
        /// </returns>
        [OperationContract(Name = "GetFunctionalExaminations")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyProcedure.ClassId)]
        Task<ExchangeCollection> GetFunctionalExaminationsAsync(ServiceQueryOptions options);

        /// <summary>
        ///     Updates the function request including its content items.
        /// </summary>
        /// <param name="functionRequestId">The function request ID.</param>
        /// <param name="updateContentItems">The content items to update.</param>
        /// <param name="postValues">The post values.</param>
        /// <param name="viewOptions">The view options of the returned <see cref="ExchangeObject"/>.</param>
        [OperationContract(Name = "UpdateFunctionRequestWithContentItems")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyRequest.ClassId)]
        [return: HiXClassId(RadiologyContractConstants.RadiologyRequest.DraftClassId)]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateFunctionRequestWithContentItemsAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyRequest.ClassId)]
            [HiXClassId(RadiologyContractConstants.RadiologyRequest.DraftClassId)]
            HiXObjectReference functionRequestId,
            UpdateContentItems updateContentItems,
            PostValues postValues,
            ServiceViewOptions viewOptions);

        /// <summary>
        ///     Updates the draft function request including its content items.
        /// </summary>
        /// <param name="functionRequestId">The function request ID</param>
        /// <param name="updateContentItems">The content items to update.</param>
        /// <param name="postValues">The post values.</param>
        /// <param name="viewOptions">The view options of the returned <see cref="ExchangeObject"/>.</param>
        [OperationContract(Name = "UpdateDraftFunctionRequestWithContentItems")]
        [HiXPatientRequired]
        [return: HiXClassId(RadiologyContractConstants.RadiologyRequest.DraftClassId)]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateDraftFunctionRequestWithContentItemsAsync(
            [HiXClassId(RadiologyContractConstants.RadiologyRequest.DraftClassId)]
            HiXObjectReference functionRequestId,
            UpdateContentItems updateContentItems,
            PostValues postValues,
            ServiceViewOptions viewOptions);
    };
}
