/*
 * Drives a patient's lab overview. It loads the lab templates, restores the user's last chosen
 * template, and fetches lab data through a swappable service caller. It then lays that data out as
 * group rows, each holding one test row per code, with one result cell per examination column.
 * InitializeDataAsync either renders data the caller already holds or fetches new data through
 * RefreshCumulativeViewAsync. The ServiceCallFinished handler rebuilds the rows after a successful
 * call and clears them otherwise. The filter command collects new options from a filter view,
 * stores them for the user and refetches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Lab.Classes;
using ZenreNor.Mobile.Modules.Lab.Classes.TabularLab;
using ZenreNor.Mobile.Modules.Lab.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.Mobile.Modules.Lab.Repositories;
using ZenreNor.PlatformServices.Lab.Contracts.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.ViewModels
{
    internal class PatientLabOverviewViewModel : ViewModel
    {
        #region private fields

        private bool _hasMoreData;
        private int _numberOfRecordsRetrieved;
        private ObjectModel _selectedTemplate;
        private bool _isChartEnabled;

        private ObservableCollection<IExamination> _examinationHeaders;

        #endregion private fields

        #region properties

        /// <summary>
        /// Resolved once when the instance is built; it supplies the per-user examination limit and
        /// the template-specific service callers used on refresh.
        /// </summary>
        private ILabRepository labRepository = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ILabRepository>();

        public PatientLabOverviewViewModel(IPatientInfo patient, IServiceCaller<LabDataModel> serviceCaller)
        {
            // With no caller passed in, the repository's default lab caller is used, so
            // LabServiceCaller is never null after construction.
            LabServiceCaller = serviceCaller ?? RepositoryService.GetRepository<ILabRepository>().LabServiceCaller();
            // Every finished call on this caller goes to the handler below;
            // RefreshCumulativeViewAsync moves this subscription whenever it replaces the caller.
            LabServiceCaller.ServiceCallFinished += LabServiceCaller_ServiceCallFinished;

            Patient = patient;
            // A missing persisted value reads as null and falls back to false, so charts start
            // disabled for new users.
            _isChartEnabled = PersistencyService.GetObjectForCurrentUser<IsChartEnabledState, bool?>("IsChartEnabled") ?? false;

            FilterCommand = new AsyncCommand(async obj => await FilterTemplates());
            // The command argument is the tapped cell; it only runs when that cell carries a
            // ResultObject, so empty cells do nothing.
            ResultClickCommand = new AsyncCommand(obj => ActionLink.ExecuteAsync("Lab/ShowResultView", new object[]{ ((ResultData)obj).ResultObject }), obj => CanShowResult(obj as ResultData));
            // Only Examination headers with ShowMemo set are clickable; they show the examination
            // comment as a toast.
            ExaminationClickCommand = new AsyncCommand(obj => NavigationService.ShowToastAsync(((IExamination)obj).Comment), obj => (obj as Examination)?.ShowMemo == true);
        }

        /// <summary>
        /// async void because it is an event handler. Rows are rebuilt only when the status is
        /// DataRetrieved and a DataSource exists. Any other outcome (faulted, in progress, or no
        /// source) replaces both collections with empty ones, so the view never keeps rows from an
        /// earlier call.
        /// </summary>
        private async void LabServiceCaller_ServiceCallFinished(object sender, ServiceCallFinishedEventArgs e)
        {
            if (LabServiceCaller.RetrievalStatus == DataRetrievalStatus.DataRetrieved && LabServiceCaller.DataSource != null)
            {
                await CreateLabRowObjects().WithActivityIndicatorAsync(this);
            }
            else
            {
                LabRows = new ObservableCollection<LabRow>();
                ExaminationHeaders = new ObservableCollection<IExamination>();
            }
        }

        public string ProgressText
        {
            get
            {
                // Turns the retrieval status into a short suffix; an unknown status value throws
                // rather than showing text.
                switch (LabServiceCaller.RetrievalStatus)
                {
                    case DataRetrievalStatus.DataRetrievalNotInitiated:
                        return " ?";

                    case DataRetrievalStatus.RetrievingData:
                        return " ...";

                    case DataRetrievalStatus.DataRetrieved:
                        return $" {NumberOfRecordsRetrieved}";

                    case DataRetrievalStatus.DataRetrievalFaulted:
                        return " ?";

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        public int NumberOfRecordsRetrieved
        {
            get => _numberOfRecordsRetrieved;
            private set
            {
                _numberOfRecordsRetrieved = value;
                RaisePropertyChanged(nameof(NumberOfRecordsRetrieved));
                // ProgressText shows this count, so its change is raised too.
                RaisePropertyChanged(nameof(ProgressText));
            }
        }

        private async Task FilterTemplates()
        {
            // The current template, chart flag and per-user maximum are handed to the filter view
            // as its starting values.
            var maxNumberOfExaminationsForUser = labRepository.GetMaxNumberOfExaminationsForUser();
            var filterOptions = await ActionLink.ExecuteAsync<LabFilterOptions>("Lab/ShowPatientLabFilterView", new object[] { new LabFilterOptions { SelectedTemplate = SelectedTemplate, IsChartEnabled = IsChartEnabled, MaxNumberOfExaminations = maxNumberOfExaminationsForUser }});
            // A null result means the filter view returned no options; nothing changes and no
            // refetch happens.
            if (filterOptions != null)
            {
                // SelectedTemplate must be set before UpdatePersistency and RefreshCumulativeView,
                // because both read the template back from _selectedTemplate.
                SelectedTemplate = (ObjectModel)(object)filterOptions.SelectedTemplate;
                IsChartEnabled = filterOptions.IsChartEnabled;

                UpdatePersistency(filterOptions);

                await RefreshCumulativeView();
            }
        }

        public Command FilterCommand { get; }

        public AsyncCommand ResultClickCommand { get; private set; }

        public AsyncCommand ExaminationClickCommand { get; private set; }

        public IServiceCaller<LabDataModel> LabServiceCaller { get; private set; }

        public IPatientInfo Patient { get; }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            var templateRepository = RepositoryService.GetRepository<ILabTemplateRepository>();
            var calledService = templateRepository.LabTemplateServiceCaller();
            var allTemplatesRaw = await calledService.ExecuteAsync();

            // A null Result becomes an empty list, so the stored-template lookup below simply
            // finds nothing.
            var allTemplates = allTemplatesRaw.Result?.ToList() ?? new List<ITemplate>();

            // If templates are possibly available, try to show the last shown (selected) template to the user
            var selectedTemplateId = templateRepository.GetSelectedTemplateForUser();
            // The stored template is applied only if it is still among the fetched templates;
            // otherwise SelectedTemplate stays as it was.
            if (selectedTemplateId != null)
            {
                var selectedTemplate = (ObjectModel)(object)allTemplates.FirstOrDefault(x => x.ObjectId == selectedTemplateId);

                if (selectedTemplate != null)
                {
                    SelectedTemplate = selectedTemplate;
                }
            }

            // A caller that already holds data is rendered directly; otherwise a fetch starts with
            // the stored template id, which is passed even when that template was not found above.
            if (LabServiceCaller.DataSource != null)
            {
                await CreateLabRowObjects();
            }
            else
            {
                await RefreshCumulativeViewAsync(selectedTemplateId);
            }
        }

        /// <summary>
        /// Verwerk de gefilterde invoer naar de lab view
        /// </summary>
        /// <param name="templateId"></param>
        private async Task RefreshCumulativeViewAsync(HiXObjectReference templateId)
        {
            // Unsubscribe from the old caller before replacing it, so only the new caller's
            // completions reach the handler.
            LabServiceCaller.ServiceCallFinished -= LabServiceCaller_ServiceCallFinished;
            LabServiceCaller = labRepository.LabServiceCaller(templateId);
            LabServiceCaller.ServiceCallFinished += LabServiceCaller_ServiceCallFinished;
            var labDataModel = (LabDataModel)await LabServiceCaller.ExecuteAsync().WithActivityIndicatorAsync(this);
            // A null model leaves no further page, so _hasMoreData becomes false.
            _hasMoreData = labDataModel?.HasNextPage ?? false;
        }

        /// <summary>
        /// Geef alle lab resultaten per request met rows die volgens de onderzoekbep code aan elkaar gekoppeld zitten
        /// </summary>
        /// <param name="labData"></param>
        public void PopulateHorizontalLabResults(IEnumerable<CollectionContainer> labData)
        {
            // haal alle onderzoekbep codes op
            var groups = labData.SelectMany(cc => cc).Cast<LabObject>().GroupBy(obj => obj.BepCode);

            // zoek voor elk bep code de lab resulted op en stop ze in een lijst
            foreach (var group in groups)
            {
                // Every object in a code group gets its own copy of the whole group, itself
                // included, sorted newest first by negating the date comparison. For example,
                // results dated on days 1, 3 and 2 each receive the list 3, 2, 1.
                foreach (var labObject in group)
                {
                    var otherResults = group.ToList();
                    // sorteer de lijst van gevonden lab results op datum
                    otherResults.Sort((a, b) => a.Date.CompareTo(b.Date) * -1);
                    // vul de LabResult.OtherResults met de laatst gevonden resultaten die gesorteerd zijn
                    labObject.OtherResults = otherResults;
                }
            }
        }

        /// <summary>
        /// The selected template.
        /// In the event that SelectedTemplate is unknown, NULL is expected.
        /// </summary>
        public ObjectModel SelectedTemplate
        {
            get => _selectedTemplate;
            set
            {
                // FilterTitle is derived from the template, so its change is raised as well.
                _selectedTemplate = value;
                RaisePropertyChanged(nameof(SelectedTemplate));
                RaisePropertyChanged(nameof(FilterTitle));
            }
        }

        private async Task RefreshCumulativeView()
        {
            await RefreshCumulativeViewAsync(_selectedTemplate?.ObjectId);
        }

        /// <summary>
        /// Shows the template's "SjabloonNaam" display value, or "Filter" when no template is
        /// chosen.
        /// </summary>
        public string FilterTitle
            => SelectedTemplate != null ? SelectedTemplate["SjabloonNaam"].DisplayValue : "Filter";

        private ObservableCollection<LabRow> _labRows { get; set; }

        public ObservableCollection<LabRow> LabRows
        {
            get => _labRows;
            set
            {
                _labRows = value;
                RaisePropertyChanged(nameof(LabRows));
            }
        }

        /// <summary>
        /// If true, the user will see a chart related to the respective lab result.
        /// If false, the user will not see any chart.
        /// </summary>
        public bool IsChartEnabled
        {
            get => _isChartEnabled;
            set
            {
                _isChartEnabled = value;
                RaisePropertyChanged(nameof(IsChartEnabled));
                RaisePropertyChanged(nameof(IsChartEnabledInverted));
            }
        }

        /// <summary>
        /// Read-only mirror for bindings; IsChartEnabled raises its change notification.
        /// </summary>
        public bool IsChartEnabledInverted
        {
            get => !_isChartEnabled;
        }

        public ObservableCollection<IExamination> ExaminationHeaders
        {
            get => _examinationHeaders;
            set
            {
                _examinationHeaders = value;
                RaisePropertyChanged(nameof(ExaminationHeaders));
            }
        }

        #endregion properties

        #region private methods

        /// <summary>
        /// Builds the grid from LabServiceCaller.DataSource, which the callers check for null
        /// first. The containers are the columns; each code and group pair becomes one LabRowData,
        /// and each group name becomes one LabRow.
        /// </summary>
        private async Task CreateLabRowObjects()
        {
            var dataModel = LabServiceCaller.DataSource;
            var labDataSourceCount = dataModel.TestGroups.Count;
            var createdGroupRows = new Dictionary<string, LabRow>(labDataSourceCount);
            var createdLabDataRows = new Dictionary<string, LabRowData>();
            var createdLabRows = new List<LabRow>(labDataSourceCount);
            IEnumerable<CollectionContainer> labData = await LabRepository.ConvertLabDataToListAsync(dataModel);

            // This must run before the row loop, because cells and charts are filled from each
            // object's OtherResults.
            PopulateHorizontalLabResults(labData);
            // Sets the column order: by timestamp, then by the second id part of the examination;
            // result cells below follow this order.
            labData = labData.OrderBy(d => d.Timestamp).ThenBy(d => d.Examination.ObjectId.ObjectIds[1]);
            // Headers are ordered by ExtractionDateTime on their own; CreateLabRowData takes the
            // first and last header as the chart's time range.
            ExaminationHeaders = new ObservableCollection<IExamination>(labData.Select(x => x.Examination).OrderBy(x => x.ExtractionDateTime));

            var numberOfHeaders = labData.Count();
            // One column per container; the setter also refreshes ProgressText.
            NumberOfRecordsRetrieved = numberOfHeaders;

            foreach (var cc in labData)
            {
                foreach (LabObject labObject in cc)
                {
                    LabRowData labRowData = null;
                    var groupName = DetermineGroupName(labObject.Group);

                    // The key is the code plus the group name. A code already seen in this group
                    // is skipped, since its row already holds every same-code result through
                    // OtherResults.
                    if (!IsExistingLabTestRow(createdLabDataRows, groupName, labObject, out labRowData))
                    {
                        labRowData = CreateLabRowData(labObject);

                        // The sort key is the group's key string with the test priority appended,
                        // e.g. group key "13" and priority 5 give "135". Rows sort by these
                        // strings, so "10" orders before "9".
                        labRowData.SortKey = GetSortKeyForGroup(labObject.Group) + labObject.LabTest.Priority;
                        // One empty cell per column, in column order, identified by the
                        // examination id so results can be matched below.
                        List<ResultData> resultDataCollectionUnsorted = new List<ResultData>(numberOfHeaders);
                        foreach (var labTestHeader in labData)
                        {
                            var resultData = new ResultData { Date = labTestHeader.Timestamp, RequestId = labTestHeader.Examination.ObjectId };
                            resultDataCollectionUnsorted.Add(resultData);
                        }
                        labRowData.Results = new ObservableCollection<ResultData>(resultDataCollectionUnsorted);

                        // Each same-code result fills the cell whose RequestId equals its
                        // examination id; results whose examination is not a column are dropped.
                        foreach (var resultObject in labObject.OtherResults)
                        {
                            var result = (LabObject)(object)resultObject;

                            var resultData = labRowData.Results.FirstOrDefault(r => r.RequestId == result.Examination.ObjectId);

                            if (resultData != null)
                            {
                                resultData.Result = result.ResultValue;
                                resultData.LimitFlag = result.LimitFlag;
                                resultData.ResultObject = result;
                            }
                        }

                        // The first test row of a group name creates the group row; later ones are
                        // appended to it.
                        if (!IsExistingGroupRow(createdGroupRows, groupName, out var group))
                        {
                            string sortKey = GetGroupSortKey(labObject);

                            AddNewGroupRow(groupName, sortKey, labRowData, createdLabRows, createdGroupRows, createdLabDataRows);
                        }
                        else
                        {
                            AddNewLabRowDataToGroup(group, labRowData, groupName, createdLabDataRows);
                        }
                    }
                }
            }
            var initialLabRows = new ObservableCollection<LabRow>(createdLabRows);

            LabRows = SortLabRows(initialLabRows);
        }

        private void AddNewGroupRow(string groupName, string sortKey, LabRowData labRowData, List<LabRow> createdLabRows, Dictionary<string, LabRow> createdGroupRows, Dictionary<string, LabRowData> createdLabDataRows)
        {
            // The group row starts with an empty list; AddNewLabRowDataToGroup below adds its
            // first test row.
            var row = new LabRow(groupName, null) { LabRowData = new List<LabRowData>(), SortKey = sortKey };

            createdLabRows.Add(row);
            createdGroupRows.Add(groupName, row);
            AddNewLabRowDataToGroup(row, labRowData, groupName, createdLabDataRows);
        }

        private void AddNewLabRowDataToGroup(LabRow labRow, LabRowData labRowData, string groupName, Dictionary<string, LabRowData> createdLabDataRows)
        {
            labRow.LabRowData.Add(labRowData);
            // The key matches the lookup in IsExistingLabTestRow, and callers only reach this
            // after that lookup fails, so Add meets no duplicate key here.
            createdLabDataRows.Add(labRowData.BepCode + groupName, labRowData);
        }

        private bool IsExistingGroupRow(Dictionary<string, LabRow> createdGroupRows, string groupName, out LabRow group)
        {
            return createdGroupRows.TryGetValue(groupName, out group);
        }

        private bool IsExistingLabTestRow(Dictionary<string, LabRowData> createdLabDataRows, string groupName, LabObject labObject, out LabRowData labRowData)
        {
            return createdLabDataRows.TryGetValue(labObject.BepCode + groupName, out labRowData);
        }

        private string GetGroupSortKey(LabObject labObject)
        {
            string sortKey = string.Empty;

            // Groups with a void id get the plain key, real groups get a "G" prefix, which keeps
            // the two kinds apart when group rows are sorted.
            if (labObject.Group.ObjectId.IsVoid)
            {
                sortKey = GetSortKeyForGroup(labObject.Group);
            }
            else
            {
                sortKey = "G" + GetSortKeyForGroup(labObject.Group);
            }
            return sortKey;
        }

        private string DetermineGroupName(LabGroup group)
        {
            // With a template that hides groups, every test goes under the template name and forms
            // a single group row; otherwise the lab group name is used.
            if (SelectedTemplate != null)
            {
                var template = new Template(SelectedTemplate.DataSource);
                if (template.ShowGroup)
                {
                    return group.Name;
                }
                return template.Name;
            }
            return group.Name;
        }

        private LabRowData CreateLabRowData(LabObject labObject)
        {
            return new LabRowData
            {
                BepCode = labObject.BepCode,
                Description = (labObject.LabTest as ObjectModel)["Desc"].DisplayValue,
                EdgeValue = labObject.EdgeValue,
                Eenheid = (labObject.LabTest as ObjectModel)["Eenheid"].DisplayValue,
                Material = (labObject.LabTest as ObjectModel)["MateriaalAard"].DisplayValue,
                GroupDescription = labObject.GroupDescription,
                ChartDataProvider = IsChartEnabled ? new ChartDataProvider(labObject.OtherResults.ToList(), labObject, ExaminationHeaders.First().ExtractionDateTime, ExaminationHeaders.Last().ExtractionDateTime) : null
            };
        }

        private string GetSortKeyForGroup(LabGroup group)
        {
            string result = string.Empty;
            // Walks up the parent chain, root first, and appends each RelNr; a parent with RelNr
            // "2" and a child with "7" give "27".
            if (!group.Parent.ObjectId.IsVoid)
            {
                result = GetSortKeyForGroup(new LabGroup(group.Parent));
            }
            result += group.RelNr;
            return result;
        }

        private ObservableCollection<LabRow> SortLabRows(ObservableCollection<LabRow> labRows)
        {
            foreach (var labRow in labRows)
            {
                // Test rows are sorted within each group first, then the group rows themselves are
                // sorted by key.
                labRow.LabRowData = labRow.LabRowData.OrderBy(x => x.SortKey).ToList();
            }
            return new ObservableCollection<LabRow>(labRows.OrderBy(x => x.SortKey));
        }

        private void UpdatePersistency(LabFilterOptions filterOptions)
        {
            // The examination limit and chart flag are always stored; the template is stored when
            // one was chosen, otherwise the stored Template entries are released.
            PersistencyService.PersistForCurrentUser(new NumberOfExaminationsState(filterOptions.MaxNumberOfExaminations));
            PersistencyService.PersistForCurrentUser(new IsChartEnabledState(filterOptions.IsChartEnabled));
            if (filterOptions.SelectedTemplate != null)
            {
                PersistencyService.PersistForCurrentUser(new Template(_selectedTemplate?.DataSource));
            }
            else
            {
                PersistencyService.ReleaseCollection<Template, HiXObjectReference>();
            }
        }

        private bool CanShowResult(ResultData resultData)
        {
            // A cell is clickable only when a result object was matched into it.
            return resultData != null && resultData.ResultObject != null;
        }
        #endregion private methods
    }
}
