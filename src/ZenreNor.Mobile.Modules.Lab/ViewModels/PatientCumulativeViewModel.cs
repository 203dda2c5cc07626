using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Lab.Classes.TabularLab;
using ZenreNor.Mobile.Modules.Lab.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.Mobile.Modules.Lab.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.ViewModels
{
    /// <summary>
    ///     The view model which is used for the cumulative lab view. It loads all the examinations from this patient and
    ///     processes the results into grouped rows per lab test.
    /// </summary>
    internal class PatientCumulativeViewModel : ViewModel, ISupportsDataProvider
    {
        private readonly ILabRepository _labRepository = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ILabRepository>();
        private HiXObjectReference _templateId;
        private IEnumerable _tests;
        private bool _isChartEnabled;
        private Template _selectedTemplate;
        private bool _showResultsLeftToRight;


        /// <summary>
        ///     The FilterCommand for repeated tests.
        /// </summary>
        public Command FilterCommand { get; }

        /// <summary>
        ///     The ResultClickCommmand when an result is clicked.
        /// </summary>
        public AsyncCommand ResultClickCommand { get; private set; }

        /// <summary>
        ///     The ExaminationClickCommmand when an examination is clicked.
        /// </summary>
        public AsyncCommand ExaminationClickCommand { get; private set; }

        /// <summary>
        ///     The list of tests which is show on the cumulative view.
        /// </summary>
        public IEnumerable Tests
        {
            get { return _tests; }
            set
            {
                _tests = value;
                RaisePropertyChanged(nameof(Tests));
            }
        }

        /// <summary>
        ///     Indicates whether charts are shown on the cumulative view.
        /// </summary>
        public bool IsChartEnabled
        {
            get { return _isChartEnabled; }
            set
            {
                _isChartEnabled = value;
                RaisePropertyChanged(nameof(IsChartEnabled));
            }
        }

        /// <summary>
        ///     The template which is used to filter the cumulative view.
        /// </summary>
        public Template SelectedTemplate
        {
            get { return _selectedTemplate; }
            set
            {
                _selectedTemplate = value;
                RaisePropertyChanged(nameof(SelectedTemplate));
                RaisePropertyChanged(nameof(FilterTitle));
                RaisePropertyChanged(nameof(IsFilterActive));
            }
        }

        /// <summary>
        ///     Indicates whether the results are shown from left to right.
        /// </summary>
        public bool ShowResultsLeftToRight
        {
            get { return _showResultsLeftToRight; }
            set
            {
                _showResultsLeftToRight = value;
                RaisePropertyChanged(nameof(ShowResultsLeftToRight));
            }
        }


        /// <summary>
        ///     Title of the filter button.
        /// </summary>
        public string FilterTitle => SelectedTemplate != null ? SelectedTemplate.Name : "Filter";

        /// <summary>
        ///     Indicates whether the filter is active or not.
        /// </summary>
        public bool IsFilterActive => SelectedTemplate != null;

        /// <summary>
        ///     Initializes a new instance of the <see cref="PatientCumulativeViewModel" /> class for a specific patient and a
        ///     specific template.
        /// </summary>
        /// <param name="patient">The patient HiX reference.</param>
        /// <param name="template">The template HiX reference.</param>
        public PatientCumulativeViewModel(HiXObjectReference patient, HiXObjectReference template)
        {
            // The template passed in takes precedence over the one saved for the user; it is only
            // read in InitializeDataAsync.
            _templateId = template;

            // Restore chart setting
            _isChartEnabled = PersistencyService.GetObjectForCurrentUser<IsChartEnabledState, bool?>("IsChartEnabled") ?? false;

            // The can-execute check keeps the action from running for anything that is not a
            // Result.
            ResultClickCommand = new AsyncCommand(obj => ActionLink.ExecuteAsync("Lab/ShowResultView", obj as Result),
                obj => obj is Result);
            ExaminationClickCommand = new AsyncCommand(obj => NavigationService.ShowToastAsync(((IExamination) obj).Comment),
                obj => (obj as Examination)?.ShowMemo == true);
            FilterCommand = new AsyncCommand(async obj => { await ExecuteFilterTemplates(); });
        }

        private async Task ExecuteFilterTemplates()
        {
            // The filter screen receives the stored examination count so its value can be shown
            // and edited there.
            var numberOfExaminations = _labRepository.GetMaxNumberOfExaminationsForUser();

            var result =
                await ActionLink.ExecuteAsync<LabFilterOptions>("Lab/ShowPatientLabFilterView", new LabFilterOptions
                {
                    SelectedTemplate = _selectedTemplate,
                    IsChartEnabled = IsChartEnabled,
                    MaxNumberOfExaminations = numberOfExaminations,
                });

            // A null result means the user closed the filter without changing anything, so
            // settings stay as they are and no reload happens.
            if (result == null)
                return;

            // SelectedTemplate must be set before refreshing because RetrieveDataProviderAsync
            // reads it to build the examinations request.
            SelectedTemplate = (Template) result.SelectedTemplate;
            IsChartEnabled = result.IsChartEnabled;

            // Settings are saved before the refresh, so they persist even if the reload fails.
            UpdatePersistency(result);
            await ((ISupportsRefresh) this).RefreshAsync();
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            HiXObjectReference selectedTemplateId;
            if (_templateId != null)
            {
                selectedTemplateId = _templateId;
            }
            else
            {
                // Restore filter
                selectedTemplateId = RepositoryService.GetRepository<ILabTemplateRepository>().GetSelectedTemplateForUser();
            }

            if (selectedTemplateId != null)
            {
                // A missing or null result from the template service becomes an empty list, so the
                // saved template is just ignored. Matching is by ObjectId against every template
                // the service returns.
                Template selectedTemplate = (Template)((await RepositoryService.GetRepository<ILabTemplateRepository>().LabTemplateServiceCaller()
                                                .ExecuteAsync()).Result?.ToList() ?? new List<ITemplate>())
                    .FirstOrDefault(x => ((IObjectModel)x).ObjectId == selectedTemplateId);
                // An id with no matching template leaves SelectedTemplate unset, and the view
                // stays unfiltered.
                if (selectedTemplate != null)
                {
                    SelectedTemplate = selectedTemplate;
                }
            }

            var showResultsLeftToRight = await _labRepository.GetExamionationSequenceSettingServiceCaller().ExecuteAsync();
            ShowResultsLeftToRight = (string)showResultsLeftToRight.Result ==
                                     "RECLEFT"; // "RECLEFT" means that the results are shown from left to right.
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            var serviceCaller = LabRepository.Instance.GetExaminationsServiceCaller(_selectedTemplate?.ObjectId);
            // A new service caller and handler are created on every retrieval, so Tests is rebuilt
            // from scratch each time.
            serviceCaller.ServiceCallFinished += LabServiceCaller_ServiceCallFinished;
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller));
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        // Fill property Tests when the service call has been completed.
        private void LabServiceCaller_ServiceCallFinished(object sender, ServiceCallFinishedEventArgs e)
        {
            var examinations = ((IServiceCaller<IEnumerable<IExamination>>) sender).DataSource;
            var list = new List<TabularRow>();

            // Results from all examinations are merged, one row per lab test, with rows ordered by
            // test priority.
            foreach (var group in examinations.SelectMany(x => x.Results).GroupBy(obj => obj.LabTest).OrderBy(x => x.Key.Priority))
            {
                // Every row shares the overall earliest and latest extraction time, so charts line
                // up on one time axis. For example, examinations on the 3rd, 10th and 17th give a
                // range of 3rd to 17th for each row.
                list.Add(new TabularRow(group.Key, group.ToList(), examinations.Select(x => x.ExtractionDateTime).Min(),
                    examinations.Select(x => x.ExtractionDateTime).Max(), IsChartEnabled));
            }

            // A template with ShowGroup off puts every row in a single group keyed by the
            // template, keeping the template's order instead of test groups.
            if (SelectedTemplate != null && !SelectedTemplate.ShowGroup)
            {
                Tests = list.GroupBy(x => SelectedTemplate);
                return;
            }
            // Otherwise rows are grouped by their test group, and the groups are ordered by RelNr.
            Tests = list.GroupBy(x => x.LabTest.Group).OrderBy(x => x.Key.RelNr);
        }

        private void UpdatePersistency(LabFilterOptions filterOptions)
        {
            PersistencyService.PersistForCurrentUser(new NumberOfExaminationsState(filterOptions.MaxNumberOfExaminations));
            PersistencyService.PersistForCurrentUser(new IsChartEnabledState(filterOptions.IsChartEnabled));
            // Clearing the template removes the saved Template collection, so the next start opens
            // without a filter.
            if (filterOptions.SelectedTemplate != null)
            {
                // This saves the view model's SelectedTemplate, which has already been set from
                // the filter result.
                PersistencyService.PersistForCurrentUser(SelectedTemplate);
            }
            else
            {
                PersistencyService.ReleaseCollection<Template, HiXObjectReference>();
            }
        }
    }
}
