using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Resources;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Constants;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Repositories;
using ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.PatientStatus;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Filtering;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.DDR.ViewModels
{
    /// <summary>
    /// A <see cref="ViewModel"/> that is responsible for composing and holding a collection of <see cref="AnswerSetGroup"/>s.
    /// Each <see cref="AnswerSetGroup"/> holds an <see cref="AnswerSet"/> and its associated <see cref="AnswerSetItem"/>s.
    /// These <see cref="AnswerSetItem"/>s contain the actual patient status report.
    /// </summary>
    public class PatientStatusViewModel : CollectionViewModel<AnswerSetGroup>, ISupportsDataProvider
    {

        #region Fields

        /// <summary>
        /// Null until the first filter is applied; the answer-set call substitutes an empty
        /// dictionary, so an unfiltered load sends no input values.
        /// </summary>
        private Dictionary<string, PostValue> _currentFilterValues;
        private IEnumerable<FilterGroup> _filter;
        private bool _canAddAnswerSet = true;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the attributes used to determine how the <see cref="PatientStatusViewModel"/> behaves..
        /// </summary>
        public AnswerOverviewTemplate Template { get; }

        /// <summary>
        /// Gets the <see cref="AnswerSetGroupHolder"/> that is responsible for holding and maintaining instances of associated <see cref="AnswerSetGroup"/>s.
        /// </summary>
        public AnswerSetGroupHolder AnswerSetGroupHolder { get; }

        /// <summary>
        /// Gets the Id of the central object <see cref="HiXObjectReference"/> for this <see cref="Template"/>.
        /// This central object is used to find-tune the PatientStatus report that is displayed.
        /// An example of this central object is the <see cref="Admittance">Admission</see>, because this determines
        /// which <see cref="AnswerSetItem"/>s ( and data items) should be displayed.
        /// </summary>
        public HiXObjectReference LinkedObjectId { get; private set; }

        /// <summary>
        /// Gets an instance of an <see cref="AnswerOverviewTemplateHelper"/>
        /// </summary>
        public AnswerOverviewTemplateHelper Helper { get; }

        /// <summary>
        /// A command that adds new and empty <see cref="AnswerSet"/>s to th <see cref="Template"/> associated with this <see cref="PatientStatusViewModel"/>.
        /// </summary>
        public AsyncCommand AddAnswerSetCommand { get; }

        /// <summary>
        /// Looked up on every access rather than cached, so it reflects whichever patient the
        /// authorization service holds at the time of the call.
        /// </summary>
        private IPatientInfo Patient => ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;

        /// <summary>
        /// Created once in the constructor without search criteria; null when the template is null,
        /// which is safe only because data loading stops early in that case.
        /// </summary>
        private IServiceCaller<IEnumerable<Questionnaire>> QuestionnairesServiceCaller { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indiciating whether or not the adding of new <see cref="AnswerSet"/>s is currently available or not.
        /// </summary>
        public bool CanAddAnswerSet
        {
            get => _canAddAnswerSet;
            private set
            {
                _canAddAnswerSet = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a collection of filters that will be applied to the <see cref="PatientStatusViewModel.Template"/> PatientStatus view.
        /// </summary>
        public IEnumerable<FilterGroup> Filter
        {
            get => _filter;
            set
            {
                _filter = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indiciating whether or not the PatientStatus view can be filtered.
        /// </summary>
        public bool CanFilter { get; private set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Gets an instance of a <see cref="PatientStatusViewModel"/> based on the given input parameters.
        /// </summary>
        /// <param name="template">The <see cref="AnswerOverviewTemplate"/> that is associated with this <see cref="PatientStatusViewModel"/></param>
        /// <param name="helper">The <see cref="AnswerOverviewTemplateHelper"/> containing various information about the <paramref name="template"/> and its <see cref="HiXObjectReference"/></param>
        public PatientStatusViewModel(IAnswerOverviewTemplate template, AnswerOverviewTemplateHelper helper)
        {
            // The cast assumes the concrete type; any other IAnswerOverviewTemplate implementation
            // throws InvalidCastException here.
            Template = (AnswerOverviewTemplate)template;
            AnswerSetGroupHolder = new AnswerSetGroupHolder(Template);
            Helper = helper;

            // The command is not disabled by CanAddAnswerSet itself; the view is expected to bind
            // to that property.
            AddAnswerSetCommand = new AsyncCommand(async o => await ExecuteAddAnswerSetAsync());

            QuestionnairesServiceCaller = GetQuestionnairesForAddingAnswerSetsServiceCaller();
        }
        #endregion Constructor


        #region DataProvider methods

        /// <summary>
        /// An override of the <see cref="CollectionViewModel{TItem}.InitializeDataAsync"/> method to set additional parameters for filtering the <see cref="Template"/>
        /// </summary>
        /// <returns>A <see cref="Task"/> representing the asynchronous initialisation process.</returns>
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            // Template is null when calling the wrong action link
            if (Template == null)
            {
                CanAddAnswerSet = false;
                return;
            }

            // Filtering depends on whether the filtered answer-set operation is reachable, probed
            // with all-null arguments, not on anything in the template.
            CanFilter = await DetermineCanFilterAsync();

            // A pending lookup from the helper takes precedence; when it yields null, the
            // admission picker below may still supply a reference.
            if (Helper.DetermineLinkedObjectTask != null)
            {
                LinkedObjectId = await Helper.DetermineLinkedObjectTask;
            }

            // ParamLogic is used as the class id of the object the report is tied to, for example
            // an admission or a patient.
            string classId = Template?.PatientStatusReport.ParamLogic;
            // Only prompts the user when no reference was found and the class id requires an
            // admission.
            LinkedObjectId = await SelectedObjectFromCollectionAsync(LinkedObjectId, classId);

            // Only init filters when the linked object is valid
            if (await ValidateLinkedObjectAsync(LinkedObjectId, classId, true) &&
                CanFilter)
            {
                Filter = await ReportFilter.InitFiltersWithExternalLookUpAsync(Template.PatientStatusReport,
                                                                               LinkedObjectId,
                                                                               ReportExecutionType.Inquiry,
                                                                               GetPatientStatusInputValueLookup);
            }
        }


        /// <summary>
        /// Only IsAvailableAsync is used, so the null arguments never reach the service.
        /// </summary>
        private Task<bool> DetermineCanFilterAsync() => PatientStatusRepository.Instance.GetAnswerSetsForTemplateServiceCaller(null, null, null).IsAvailableAsync();

        /// <summary>
        /// The report and linked object parameters are ignored in favour of the view model's own
        /// template and LinkedObjectId; the lookup always receives an empty set of current values.
        /// </summary>
        private IServiceCaller<IEnumerable<IObjectModel>> GetPatientStatusInputValueLookup(IReport report, HiXObjectReference linkedObjectId, IUserReportValue userReportValue, ReportExecutionType executionType)
        {
            return PatientStatusRepository.Instance.GetInputValueLookUpServiceCaller(Template.ObjectId, LinkedObjectId, userReportValue, new Dictionary<string, PostValue>());
        }

        /// <summary>
        /// Also sets CanAddAnswerSet, so adding stays disabled when the service is unavailable or
        /// returns no questionnaires.
        /// </summary>
        private async Task ExecuteQuestionnaireServiceCallerAsync()
        {
            if (!await QuestionnairesServiceCaller.IsAvailableAsync())
            {
                CanAddAnswerSet = false;
                return;
            }
            await QuestionnairesServiceCaller.ExecuteAsync();
            CanAddAnswerSet = QuestionnairesServiceCaller.DataSource.Any();
        }

        /// <summary>
        /// Passed as a factory to the selection view so that every search there builds a caller
        /// with the new criteria.
        /// </summary>
        private IServiceCaller<IEnumerable<Questionnaire>> GetQuestionnairesForAddingAnswerSetsServiceCaller(string searchCriteria = null)
        {
            if (Template == null)
            {
                return null;
            }

            return PatientStatusRepository.Instance.GetQuestionnairesForAddingAnswerSetsServiceCaller(Template.ObjectId, searchCriteria);
        }

        private async Task ExecuteAddAnswerSetAsync()
        {
            Func<string, IServiceCaller<IEnumerable<Questionnaire>>> questionnairesServiceCallerFunc = GetQuestionnairesForAddingAnswerSetsServiceCaller;
            // The two flags enable the search bar and paging in the selection view; a null result
            // means the user discarded it.
            Questionnaire questionnaire = await ActionLink.ExecuteAsync<Questionnaire>("AnswerSet/ShowSelectQuestionnaireView", questionnairesServiceCallerFunc, true, true);

            if (questionnaire != null)
            {
                await AddAnswerSetAsync(questionnaire);
            }
        }

        private async Task AddAnswerSetAsync(Questionnaire questionnaire)
        {
            bool shouldPost = true;
            string questionnaireClassId = questionnaire.QuestionnaireObjectLink.LinkedObjectClassId;
            // The questionnaire's own class id decides the linked object, which may differ from
            // the one the overview was opened with.
            HiXObjectReference linkedObjectId = await GetLinkedObjectAsync(questionnaireClassId);
            linkedObjectId = await SelectedObjectFromCollectionAsync(linkedObjectId, questionnaireClassId);

            // Passing false means a failed validation only alerts and keeps this view open.
            if (!await ValidateLinkedObjectAsync(linkedObjectId, questionnaireClassId, false))
            {
                return;
            }

            // We won't handle the addition of the answerset anywhere else so we can merely execute it and refresh the result afterwards, if it's not null.
            IAnswerSetModel answerSetModel =
                await ActionLink.ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/AddAnswerSet",
                                                               questionnaire.ObjectId,
                                                               linkedObjectId,
                                                               shouldPost);

            if (answerSetModel != null)
            {
                // The refresh reloads every group so the new answer set shows up; a null model
                // means nothing was added and no reload happens.
                await ((ISupportsRefresh)this).RefreshAsync();
            }
        }

        /// <summary>
        /// Lookup order: reuse the current object when its class matches, then build a patient
        /// reference directly, then ask the helper.
        /// </summary>
        private async Task<HiXObjectReference> GetLinkedObjectAsync(string questionnaireClassId)
        {
            if (LinkedObjectId != null &&
                questionnaireClassId == LinkedObjectId.ClassId)
            {
                return LinkedObjectId;
            }

            if (questionnaireClassId == "PATIENT_PATIENT")
            {
                return new HiXObjectReference("PATIENT_PATIENT", Patient.PatientNumber);
            }

            IPatientInfo patientInfo = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;
            return await Helper.DetermineLinkedObjectIdAsync(patientInfo, questionnaireClassId);
        }

        /// <summary>
        /// Returns false after optionally showing Helper.ErrorMessage. When doDiscardAndClose is
        /// true, it also closes this view.
        /// </summary>
        private async Task<bool> ValidateLinkedObjectAsync(HiXObjectReference linkedObjectId, string classId, bool doDiscardAndClose)
        {
            if (!HasValidLinkedObject(linkedObjectId, classId))
            {
                // if error message is empty simply go back.
                if (!string.IsNullOrEmpty(Helper.ErrorMessage))
                {
                    await DisplayAlertMessageAsync(Helper.ErrorMessage);
                }

                if (doDiscardAndClose)
                {
                    await DiscardAndCloseAsync();
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Only admission classes ("OPNAME_OPNAME") prompt the user; for any other class a missing
        /// reference stays null.
        /// </summary>
        private async Task<HiXObjectReference> SelectedObjectFromCollectionAsync(HiXObjectReference linkedObjectId, string classId)
        {
            if (linkedObjectId != null)
            {
                return linkedObjectId;
            }

            if (classId == "OPNAME_OPNAME")
            {
                return await ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/SelectAdmittanceReferenceForPatient");
            }

            return null;
        }

        private async Task DisplayAlertMessageAsync(string alertMessage)
        {
            string title = ResourceService.GetResource("DDR", "CouldNotExecuteTemplate");
            await NavigationService.DisplayAlertAsync(title, alertMessage);
        }

        /// <summary>
        /// A null reference is still valid when the class id is empty or the class is the patient,
        /// since those cases need no linked object.
        /// </summary>
        private bool HasValidLinkedObject(HiXObjectReference linkedObjectId, string classId)
        {
            return linkedObjectId != null ||
                   (linkedObjectId == null &&
                   (string.IsNullOrEmpty(classId) ||
                   classId == "PATIENT_PATIENT"));
        }

        /// <summary>
        /// An override of the <see cref="IHasDynamicFilter.ApplyFilterAsync(List{IFilter}, IEnumerable{IFilter}, FilterSet)"/> method to determine the set of input value parameters before refreshing this view.
        /// </summary>
        /// <param name="changedFilters">A <see cref="List{IFilter}"/> containing the changed filters.</param>
        /// <param name="allFilters">A <see cref="IEnumerable{IFilter}"/> containing all of the filters.</param>
        /// <param name="set">A <see cref="FilterSet"/> containing chosen sort options.</param>
        /// <returns>A <see cref="Task"/> representing the asynchronous refresh of this <see cref="PatientStatusViewModel"/>.</returns>
        public override Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            // Saves the filter values so the refresh that follows picks them up in
            // DetermineAnswerSetForTemplateServiceCaller.
            _currentFilterValues = ReportFilter.GetFilterValues(Template.PatientStatusReport, allFilters);
            return ((ISupportsRefresh)this).RefreshAsync();
        }

        /// <summary>
        /// An override of the <see cref="CollectionViewModel{T}.GetDataProviders"/> method to retrieve the <see cref="DataProvider"/> instances
        /// belonging to this <see cref="PatientStatusViewModel"/>.
        /// </summary>
        /// <returns>A collection of <see cref="ISupportsDataProvider"/> objects.</returns>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <summary>
        /// Retrieves the <see cref="DataProvider"/> instance belonging to this <see cref="PatientStatusViewModel"/>.
        /// </summary>
        /// <returns>A <see cref="Task{TResult}"/>, returning a <see cref="DataProvider"/>
        /// object containing the correct <see cref="IServiceCaller{T}"/> instances.</returns>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            if (Template == null)
            {
                return DataProvider.CreateWithFaultedStatus();
            }

            // Clearing the cached groups on refresh makes GetOrCreate build new groups instead of
            // reusing stale ones.
            if (IsRefreshing)
            {
                AnswerSetGroupHolder.Clear();
            }

            // Determine if there are any questionnaires available
            // for data binding in AddAnswerSetCommand
            await ExecuteQuestionnaireServiceCallerAsync();

            return DataProvider.CreateWithServiceCallerStatus(DetermineAnswerSetForTemplateServiceCaller(),
                                                              async answerSets => await CreateAnswerSetGroupsAsync((IEnumerable<IObjectModel>)answerSets));
        }

        private IPager<IEnumerable<AnswerSet>> DetermineAnswerSetForTemplateServiceCaller()
        {
            if (CanFilter)
            {
                // The filtered call always gets a non-null dictionary, empty before any filter is
                // applied.
                _currentFilterValues = _currentFilterValues ?? new Dictionary<string, PostValue>();

                return PatientStatusRepository.Instance.GetAnswerSetsForTemplateServiceCaller(Template.ObjectId,
                                                                                              LinkedObjectId,
                                                                                              _currentFilterValues).AsPager();
            }
            else
            {
                return PatientStatusRepository.Instance.GetAnswerSetsByTemplateServiceCaller(Template.ObjectId, LinkedObjectId).AsPager();
            }
        }

        private async Task<IEnumerable<AnswerSetGroup>> CreateAnswerSetGroupsAsync(IEnumerable<IObjectModel> answerSets)
        {
            var answerSetGroups = new ObservableCollection<AnswerSetGroup>();
            // When the template does not expand every item, only the first group starts expanded;
            // with ExpandAllItems all groups start collapsed and are expanded together below.
            bool expanded = !Template.ExpandAllItems;

            foreach (AnswerSet answerSet in answerSets)
            {
                AnswerSetGroup answerSetGroup = AnswerSetGroupHolder.GetOrCreate(this, answerSet, expanded);
                expanded = false;

                answerSetGroups.Add(answerSetGroup);
            }

            if (Template.ExpandAllItems)
            {
                await AnswerSetGroupHolder.ExpandAllAnswerSetGroupsAsync().WithActivityIndicatorAsync(this);
            }

            return answerSetGroups;
        }
        #endregion DataProvider methods
    }

}
