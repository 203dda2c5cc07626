/*
 * Wraps one activity of an order step and keeps an OrderVariable wrapper for its result in step
 * with the data source. It decides whether the activity's definition is supported, then
 * InitializeTargetAsync builds a view and view-model pair for the activity type through ActionLink
 * and attaches the model it produced to the result variable. ValidateAsync checks that Target
 * before the base rules, and CommitChangesAsync commits only the result variable. Questionnaire
 * activities resolve an answer set, reusing a history answer set or stored answers when available,
 * linked to the patient, order or another object chosen from the questionnaire link.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Resources;
using ZenreNor.Mobile.Modules.Workflow.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    internal class OrderActivity : CustomObjectModel<OrderActivityModel>, IOrderActivity
    {
        /// <summary>
        /// Activity types are identified by comparing these ids with the first entry of
        /// DefinitionId.ObjectIds; only these six ever make IsActivitySupported return true.
        /// </summary>
        private const string ActivityDefinitionId_Lab = "000001";
        private const string ActivityDefinitionId_Questionnaire = "000002";
        private const string ActivityDefinitionId_Radiology = "000003";
        private const string ActivityDefinitionId_Note = "000204";
        private const string ActivityDefinitionId_OrderFields = "000015";
        private const string ActivityDefinitionId_ScanDocument = "000033";

        /// <summary>
        /// Compared with the questionnaire link's LinkedObjectClassId to pick the answer set's
        /// linked object.
        /// </summary>
        private const string PatientClassId = "PATIENT_PATIENT";
        private const string OrderClassId = "ORDERCOM_ORDER";
        /// <summary>
        /// Class id of the reference stored in the result data after a document scan returns an
        /// image path.
        /// </summary>
        private const string MultimediaResultClassId = "MULTIMED_RESULT";

        /// <summary>
        /// Set by the scan document branch: true when the photo action returned a non-empty path,
        /// false otherwise.
        /// </summary>
        private bool _hasResultWithoutTarget = false;
        private IViewViewModelPair _target;
        /// <summary>
        /// Filled once on the first IsActivitySupported call and shared by every instance.
        /// </summary>
        private static List<string> _supportedActivityTypes;

        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();
        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        public bool IsQuestionnaireActivity => DefinitionId.ObjectIds[0] == ActivityDefinitionId_Questionnaire;
        
        public override OrderActivityModel DataSource
        {
            get => base.DataSource;
            // The first non-null assignment creates the OrderVariable wrapper; later assignments
            // refresh the same wrapper's DataSource, so anything holding ResultVariable keeps the
            // same object. A null value leaves ResultVariable untouched.
            set
            {
                base.DataSource = value;
                if (value != null)
                {
                    if (ResultVariable == null)
                        ResultVariable = new OrderVariable(value.ResultVariable);
                    else
                        ((OrderVariable) ResultVariable).DataSource = value.ResultVariable;
                }
            }
        }
        
        public HiXObjectReference DefinitionId => DataSource.DefinitionId;

        public HiXObjectReference ParameterObjectId => DataSource.ParameterObjectId;

        public IOrderVariable ResultVariable { get; private set; }

        public IOrderStep OrderStep { get; }

        public override HiXObjectReference ObjectId => DataSource.ObjectId;

        /// <summary>
        /// Reaches the order through the concrete OrderStep type; an IOrderStep of another type
        /// makes this cast throw.
        /// </summary>
        public IOrder Order => ((OrderStep) OrderStep).Order;

        /// <summary>
        /// Only set to <code>true</code> if no target was selected while initializing the target
        /// </summary>
        /// <returns>true if the result of this activity contains a result without a loadable target view model-pair</returns>
        public bool HasResultWithoutTarget
        {
            get => _hasResultWithoutTarget;
            private set => _hasResultWithoutTarget = value;
        }

        public IViewViewModelPair Target
        {
            get => _target;
            // Raises a change notification so bindings on Target pick up the new pair.
            private set
            {
                _target = value;
                RaisePropertyChanged(nameof(Target));
            }
        }
        
        public OrderActivity(IOrderStep orderStep, OrderActivityModel dataSource) : base(dataSource)
        {
            this.OrderStep = orderStep;
        }

        /// <summary>
        /// Checks if this <see cref="OrderActivity"/> is supported by the app.
        /// The backend can send any <see cref="OrderActivity"/> for a user.
        /// Unsupported order activity's can cause an error while creating a details viewmodel.
        /// The error will then arise while filling an order and navigating to the next screen.
        /// In this test the <see cref="OrderActivity"/> is tested if it is supported by the app.
        /// </summary>
        /// <param name="activity"></param>
        /// <returns>True if the specified activity is supported by the client, false if the activity is not supported by the client</returns>
        public static bool IsActivitySupported(OrderActivity activity)
        {
            // The list is built lazily on the first call and reused after that.
            if (_supportedActivityTypes == null)
            {
                _supportedActivityTypes = new List<string>();
                _supportedActivityTypes.Add(ActivityDefinitionId_Lab);
                _supportedActivityTypes.Add(ActivityDefinitionId_Questionnaire);
                _supportedActivityTypes.Add(ActivityDefinitionId_Radiology);
                _supportedActivityTypes.Add(ActivityDefinitionId_Note);
                _supportedActivityTypes.Add(ActivityDefinitionId_OrderFields);
                _supportedActivityTypes.Add(ActivityDefinitionId_ScanDocument);
            }

            // Returns false for a null activity or a null DefinitionId. For example, an activity
            // whose first definition id equals ActivityDefinitionId_Note gives true, and any id
            // outside the list gives false.
            return activity?.DefinitionId != null && _supportedActivityTypes.Contains(activity.DefinitionId.ObjectIds[0]);
        }

        public override async Task CommitChangesAsync()
        {
            // Only the result variable has changes to commit; nothing is done when it is null.
            if (ResultVariable != null)
            {
                await ResultVariable.CommitChangesAsync();
            }
        }

        /// <summary>
        /// Validation by the target view model runs first, and its error is returned before the
        /// base rules are checked; a null Target skips that first step.
        /// </summary>
        protected override async Task<ValidationResult> ValidateAsync()
        {
            // Only a view model implementing ISupportsValidation takes part; any other view model
            // goes straight to the base rules.
            if (Target?.ViewModel is ISupportsValidation validationTarget)
            {
                var result = await validationTarget.ValidateAsync();
                if (!result.IsValid)
                {
                    return result;
                }
            }
            
            return await base.ValidateAsync();
        }

        public async Task InitializeTargetAsync()
        {
            // When the check fails, the user sees an alert and Target keeps its previous value,
            // which is null if it was never set.
            var potentialError = CanCreateViewViewModelPair();
            if (!potentialError.IsValid)
            {
                await NavigationService.DisplayAlertAsync(Resources.Strings.ErrorProcessingOrder, potentialError.ErrorMessage);
                return;
            }

            // Target can be null afterwards, because the scan document branch returns no pair.
            Target = await CreateViewViewModelPairAsync(Order);
        }

        private ValidationResult CanCreateViewViewModelPair()
        {
            // Unsupported definitions are rejected here, before any repository or ActionLink call
            // is made.
            if (!IsActivitySupported(this))
            {
                return ValidationResult.CreateError(ResourceService.GetResource("Workflow",
                    "OrderDefinitionContainsUnsupportedElements"));
            }
            
            // Questionnaires need ParameterObjectId, because the link lookup and answer set
            // creation both use it.
            if (DefinitionId.ObjectIds[0] == ActivityDefinitionId_Questionnaire)
            {
                if (ParameterObjectId == null)
                {
                    LogService.LogError($"{nameof(ParameterObjectId)} is null");
                    return ValidationResult.CreateError(ResourceService.GetResource("Workflow",
                        "CannotStartQuestionnaire"));
                }

                return ValidationResult.CreateValid();
            }

            return ValidationResult.CreateValid();
        }

        private async Task<IViewViewModelPair> CreateViewViewModelPairAsync(IOrder order)
        {
            // Dispatches on the first definition id; most branches attach the model they create to
            // the result variable as its DataSourceModel before asking ActionLink for the view.
            switch (DefinitionId.ObjectIds[0])
            {
                // Questionnaire activity
                case ActivityDefinitionId_Questionnaire:
                    {
                        // The answer set is resolved first, including history lookup and creation,
                        // and is then passed to the view action.
                        var answerSet = await GetOrCreateAnswerSetAsync(order);
                        
                        return await ActionLink.ExecuteAsync<IViewViewModelPair>("LegacyAnswerSet/GetAnswerSetView", answerSet, false);
                    }
                // Radiology activity
                case ActivityDefinitionId_Radiology:
                    {
                        // A radiology request is created from ParameterObjectId and attached to
                        // the result variable; the view action itself receives no argument.
                        var request = await RepositoryService.GetRepository<IRadiologyRequestRepository>().CreateRadiologyRequestAsync(ParameterObjectId);
                        if (ResultVariable != null)
                        {
                            ((OrderVariable) ResultVariable).DataSourceModel = request;
                        }

                        return await ActionLink.ExecuteAsync<IViewViewModelPair>("RadiologyRequest/RadiologyRequestView");
                    }
                // Note activity
                case ActivityDefinitionId_Note:
                    {
                        // The note wraps the result variable's existing data, cast to
                        // OrderNoteResultModel, and that note is passed to the view.
                        var result = new OrderNote((OrderNoteResultModel) ResultVariable.Data);
                        if (ResultVariable != null)
                        {
                            ((OrderVariable) ResultVariable).DataSourceModel = result;
                        }
                        return await ActionLink.ExecuteAsync<IViewViewModelPair>("Note/GetOrderNoteLegacyView", result);

                    }
                // Order Fields
                case ActivityDefinitionId_OrderFields:
                {
                    // All fields start initializing at once, and WhenAll waits for every one
                    // before the fixed state is read.
                    var orderFields = new OrderFields((OrderFieldsResultModel) ResultVariable.Data) {Order = order};
                    var tasks = new List<Task>();
                    foreach (OrderField field in orderFields.Fields)
                    {
                        tasks.Add(field.InitializeAsync());
                    }

                    await Task.WhenAll(tasks);
                    // When every field is initialized and fixed, the concrete Order is flagged to
                    // move to its next step automatically.
                    if (orderFields.IsInitialized && orderFields.IsFixed)
                    {
                        // If all fields are fixed, we can move to the next step automatically.
                        ((Order) order).AutoMoveToNextStep = true;
                    }

                    if (ResultVariable != null)
                    {
                        ((OrderVariable) ResultVariable).DataSourceModel = orderFields;
                    }
                    
                    return await ActionLink.ExecuteAsync<IViewViewModelPair>("Order/GetLegacyOrderFieldsView", orderFields);
                }
                // Scan document
                case ActivityDefinitionId_ScanDocument:
                {
                    // In later versions of the client this will have to be moved to some sort of platform
                    // specific implementation for scanning documents

                    var patient = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;
                    // The photo action receives the current patient and the order's id and returns
                    // an image path; an empty or null path means nothing is stored.
                    var imagePath = await ActionLink.ExecuteAsync<string>("Multimedia/TakeWoundPhotoAsync", patient, order.ObjectId);
                    _hasResultWithoutTarget = !string.IsNullOrEmpty(imagePath);
                    
                    // On success, the result data gets a reference with MultimediaResultClassId as
                    // the class and the image path as the id; the branch then returns null, so
                    // Target stays empty.
                    if (_hasResultWithoutTarget)
                    {
                        ((MultimediaResultModel) ResultVariable.Data).ObjectId = new HiXObjectReference(MultimediaResultClassId, imagePath);
                    }

                    return null;
                }
                default:
                    // Any first id not matched by a case above ends here with an exception.
                    throw new NotSupportedException($"Activity type {DefinitionId.ObjectIds[0]} is not supported");
            }
        }

        private async Task<IAnswerSetModel> GetOrCreateAnswerSetAsync(IOrder order)
        {
            // The questionnaire link is looked up by ParameterObjectId.
            var link = await RepositoryService.GetRepository<IQuestionnaireConfigurationRepository>()
                .GetQuestionnaireObjectLinkAsync(ParameterObjectId);

            IAnswerSetModel answerSet = null;
            // The linked object is resolved before any answer set work; when no rule matches,
            // GetLinkedObjectForAnswerSet throws and the whole initialization stops.
            var linkedObjectId = GetLinkedObjectForAnswerSet(link, order, ResultVariable);
            
            // History is tried only when the link asks to copy history and names a questionnaire;
            // a null result falls through to creation.
            if (link.CopyHistory && link.Questionnaire != null)
            {
                answerSet = await ActionLink.ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/DetermineHistoryAnswerSet", link.Questionnaire.ObjectId, linkedObjectId);
            }

            if (answerSet == null)
            {
                answerSet = await CreateAnswerSetAsync(linkedObjectId);
            }
            
            // Attaches the answer set whether it came from history or from creation.
            if (ResultVariable != null)
            {
                ((OrderVariable) ResultVariable).DataSourceModel = answerSet;
            }

            return answerSet;
        }
        
        private async Task<IAnswerSetModel> CreateAnswerSetAsync(HiXObjectReference linkedObjectId)
        {
            var questionnaireRepository =
                RepositoryService.GetRepository<IQuestionnaireRepository>();

            // When the result variable already holds a questionnaire result with answers, the
            // answer set is built from that result synchronously, and linkedObjectId is not used.
            if (CanCreateAnswerSet(DataSource.ResultVariable, out var questionnaireResult))
            {
                return questionnaireRepository.CreateAnswerSet(questionnaireResult);
            }

            // Otherwise the repository creates a new answer set for the questionnaire parameter
            // and the resolved linked object.
            var answerSet = await questionnaireRepository.CreateAnswerSetAsync(ParameterObjectId, linkedObjectId);
            if (ResultVariable != null)
            {
                ((OrderVariable) ResultVariable).DataSourceModel = answerSet;
            }

            return answerSet;
        }

        private bool CanCreateAnswerSet(ZenreNor.PlatformServices.Workflow.Contracts.Models.OrderVariableModel orderVariable, out ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel questionnaireResult)
        {
            // Only a questionnaire-result variable can supply stored answers; every other variable
            // type returns false with a null result.
            if (orderVariable is ZenreNor.PlatformServices.Workflow.Contracts.Models.QuestionnaireResultOrderVariableModel questionnaireResultOrderVariable)
            {
                questionnaireResult = questionnaireResultOrderVariable.Data;
                // True only when Data is non-null and its Answers is non-null; an empty Answers
                // collection still counts.
                return questionnaireResult is {Answers: { }};
            }

            questionnaireResult = null;
            return false;
        }

        /// <summary>
        /// Determines the LinkedObjectId that should be used when loading and preparing the answer set
        /// </summary>
        /// <param name="questionnaireObjectLink"></param>
        /// <param name="order"></param>
        /// <param name="resultVariable"></param>
        /// <returns></returns>
        private HiXObjectReference GetLinkedObjectForAnswerSet(IQuestionnaireObjectLink questionnaireObjectLink, IOrder order, IOrderVariable resultVariable)
        {
            // DDR_QUESTLINKSTATE.ClassId can be one of the following:
            // 1. "PATIENT_PATIENT" which can be found on HiXServer as the DDR_QUESTLINKSTATE.LinkedObjectId field
            // 2. "ORDERCOM_ORDER" which can be found on HiXServer for as an ORDERCOM_ORDER.Id field.
            // 3. any other ClassId which can be found on on HiXServer as analogous to number 2.

            if (questionnaireObjectLink != null && questionnaireObjectLink.DataSource != null)
            {
                // The checks run in a fixed order: patient class, then order class, then the class
                // of the order's LinkedObjectId, then the related object of a stored questionnaire
                // result. For example, a link class of ORDERCOM_ORDER returns order.ObjectId even
                // when LinkedObjectId has that same class.
                if (questionnaireObjectLink.LinkedObjectClassId == PatientClassId)
                {
                    return order.PatientId;
                }

                if (questionnaireObjectLink.LinkedObjectClassId == OrderClassId)
                {
                    return order.ObjectId;
                }

                if (order.LinkedObjectId != null &&
                    questionnaireObjectLink.LinkedObjectClassId == order.LinkedObjectId.ClassId)
                {
                    return order.LinkedObjectId;
                }

                // Falls back to the related object in a stored questionnaire result, accepted only
                // when its class id is non-empty, it is not void, and its class equals the link's
                // class.
                if (resultVariable.DataSource is QuestionnaireResultOrderVariableModel
                    questionnaireResultOrderVariable)
                {
                    var queststionnaireResultModel = questionnaireResultOrderVariable.Data;
                    if (queststionnaireResultModel != null)
                    {
                        if (!string.IsNullOrEmpty(queststionnaireResultModel.RelatedObjectId?.ClassId) &&
                            !queststionnaireResultModel.RelatedObjectId.IsVoid && questionnaireObjectLink.LinkedObjectClassId.Equals(queststionnaireResultModel.RelatedObjectId.ClassId))
                        {
                            return queststionnaireResultModel.RelatedObjectId;
                        }
                    }
                }
            }

            // Reached when the link or its DataSource is null or no rule matched; the message
            // includes the link's class id, which is null when there is no link.
            throw new Exception(string.Format(CultureInfo.CurrentCulture, Strings.OrderActivity_QuestionnaireLinkedObjectNotProvided, questionnaireObjectLink?.LinkedObjectClassId));
        }
    }
}
