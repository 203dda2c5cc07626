/*
 * Shows a patient's measurements as a table shaped by one chosen template. Initialization loads
 * the available templates, resolves a context reference for the first one, and then loads the
 * template definition and creates a paged data provider concurrently. Each finished page call
 * records which template parameters actually have values, and the template rows are filtered down
 * to those parameters into RowData. Measurement-added messages and commits for two specific class
 * ids only mark the view stale; the refresh runs when the view next appears. Tapping a value opens
 * the matching editor, and the remaining-examinations command switches to another template.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Collections;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using System.Collections.Generic;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models.TabularMeasurements;
using ZenreNor.Mobile.Modules.Measurements.Repositories;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Modules.Measurements.Models.TabularMeasurements;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Measurements.Publics.Messages;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    internal class TabularMeasurementsViewModel : Core.Mvvm.CollectionViewModel<IObjectModel>, IViewAppearingAware, ISupportsDataProvider
    {
        public AsyncCommand TapValueCommand { get; private set; }
        
        public TabularMeasurementsViewModel(IPatientInfo patientInfo)
        {
            this._patientInfo = patientInfo;
            // The handler only sets a flag. The actual reload is deferred to OnViewAppearing.
            MessagingService.Subscribe<MeasurementAddedMessage>(this, msg =>
            {
                _refreshRequired = true;
            });
            MessagingService.Subscribe<ChangesCommittedMessage>(this, msg => OnChangesCommitted(msg.ClassId));
            TapValueCommand = new AsyncCommand(ExecuteTapValueCommand);
            RemainingExaminationsCommand = new AsyncCommand(ExecuteRemainingExaminationsCommand);
        }

        /// <summary>
        /// Offers the templates other than the shown one; the chosen one is shown in its place.
        /// </summary>
        private async Task ExecuteRemainingExaminationsCommand(object obj)
        {
            // Templates are compared by TemplateObjectReference against the one currently shown.
            // With no templates, or only the current one, no sheet is shown.
            var remaining = Templates?.Where(t => !t.TemplateObjectReference.Equals(_templateId)).ToList();
            if (remaining == null || !remaining.Any())
            {
                return;
            }

            string chosen = await NavigationService.ShowOptionSheetAsync(null, ResourceService.GetResource("Commands", "CancelCommand"), null, remaining.Select(t => t.Description).ToArray());
            // If the returned string matches no description, nothing changes. When two templates
            // share a description, the first one wins.
            var template = remaining.FirstOrDefault(t => t.Description == chosen);
            if (template != null)
            {
                await InitializeWithTemplate(template).WithActivityIndicatorAsync(this);
                // The refresh is needed because the data provider is only rebuilt from the new
                // _templateId and _contextId when it is retrieved again.
                await ((ISupportsRefresh)this).RefreshAsync();
            }
        }
        private Task ExecuteTapValueCommand(object obj)
        {
            // Only values with a non-void ObjectToEdit are handled. Class ids other than the two
            // cases fall through to a completed task without opening anything.
            if (obj is ITabularMeasurementsValue tabularMeasurementsValue && tabularMeasurementsValue.ObjectToEdit != null && !tabularMeasurementsValue.ObjectToEdit.ObjectId.IsVoid)
            {
                switch (tabularMeasurementsValue.ObjectToEdit.ObjectId.ClassId)
                {
                    case "METINGEN_METINGEN":
                        return ActionLink.ExecuteAsync("Measurements/Edit", tabularMeasurementsValue.ObjectToEdit.ObjectId, _patientInfo).WithActivityIndicatorAsync(this);
                    case "VRLIJST_LSTOPSLG":
                        return ActionLink.ExecuteAsync("LegacyAnswerSet/EditAnswerSetAsync", tabularMeasurementsValue.ObjectToEdit.ObjectId, true).WithActivityIndicatorAsync(this);
                }
            }

            return Task.CompletedTask;
        }
        public IEnumerable Template
        {
            get => _template;
            set
            {
                if (!Equals(_template, value))
                {
                    _template = value;
                    // RowData is rebuilt before Template is announced, so listeners already see
                    // the filtered rows.
                    BuildTemplateCollection();
                    RaisePropertyChanged();
                }
            }
        }

        public bool GroupingEnabled 
        {
            get => _groupingEnabled;
            private set 
            {
                if (_groupingEnabled != value)
                {
                    _groupingEnabled = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        public bool ShowEmptyView 
        {
            get => _showEmptyView;
            private set 
            {
                if (_showEmptyView != value)
                {
                    _showEmptyView = value;
                    RaisePropertyChanged();
                }
            }
        }
        public IEnumerable Data 
        {
            get => _data;
            set 
            {
                if (!Equals(_data, value))
                {
                    _data = value;
                    RaisePropertyChanged();
                }
            }
        }

        public IEnumerable<IMeasurementTemplateCollectionCombination> Templates
        {
            get => _templates;
            set
            {
                if (!Equals(_templates, value))
                {
                    _templates = value;
                    RaisePropertyChanged();
                }
            }
        }

        public AsyncCommand RemainingExaminationsCommand { get; private set; }

        public TabularMeasurementsViewModel()
        {
        }

        /// <summary>
        /// Only the first template is loaded. An empty list loads nothing and shows no message,
        /// while a failed call or null result shows a warning toast instead.
        /// </summary>
        protected override async Task InitializeDataAsync()
        {
            var serviceCallResult = await MeasurementsRepository.Instance.GetOverviewTemplatesServiceCaller("MeasurementInputTemplate").ExecuteAsync().WithActivityIndicatorAsync(this);
            if (serviceCallResult.DidExecute && serviceCallResult.Result != null)
            {
                Templates = serviceCallResult.Result;
                if (Templates.Any())
                {
                    await InitializeWithTemplate(Templates.First()).WithActivityIndicatorAsync(this);
                }
            }
            else
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("TemplatesCouldNotBeRetrieved", "Measurements"), true, toastType: ToastType.Warning);
            }
        }

        private async Task InitializeWithTemplate(IMeasurementTemplateCollectionCombination measurementTemplateCollectionCombination)
        {
            // _contextId is assigned even when null. A later RetrieveDataProviderAsync then
            // returns an already-retrieved provider that makes no service call.
            _contextId = await GetContextId(measurementTemplateCollectionCombination.ContextTypeId);

            if (_contextId != null)
            {
                _templateId = measurementTemplateCollectionCombination.TemplateObjectReference;
                // An unsupported template class id throws here, before the data provider task is
                // started.
                var templateTask = CreateInitializeTemplateTask(_templateId, _contextId);
                var dataTask = RetrieveDataProviderAsync();
                // The two tasks can finish in either order. Because BuildTemplateCollection needs
                // both Template and _activeReferences, it is called from the Template setter and
                // from the page callback.
                await Task.WhenAll(templateTask, dataTask);
            }
        }

        private void OnChangesCommitted(string classID)
        {
            if (classID.Equals("VRLIJST_LSTOPSLG") || classID.Equals("ORDERCOM_ORDER"))
            {
                _refreshRequired = true;
            }
        }

        /// <summary>
        /// The flag is cleared before the check, so a stale mark that arrives during initialization
        /// is dropped without a refresh.
        /// </summary>
        public async void OnViewAppearing()
        {
            if (_refreshRequired)
            {
                _refreshRequired = false;
                if (!IsInitializing)
                {
                    await ((ISupportsRefresh)this).RefreshAsync();
                }
            }
        }
        
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            if (_templateId != null && _contextId != null)
            {
                // Each retrieval creates a new pager and attaches TabularDataCallFinished to it.
                var tabularDataPager = MeasurementsRepository.Instance.GetTabularMeasurementsPagerServiceCaller(_templateId, _contextId, 10, "TabularMeasurements", ApplicationInfo.ApplicationViewFolder + "TabularMeasurements");
                tabularDataPager.ServiceCallFinished += TabularDataCallFinished;
                return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(tabularDataPager));
            }
            return Task.FromResult(DataProvider.CreateWithRetrievedStatus());
        }

        private void TabularDataCallFinished(object sender, Core.Data.ServiceCallFinishedEventArgs e)
        {
            var pager = (IPager<IEnumerable<ITabularMeasurementsColumnData>>)sender;

            // This is a deferred LINQ query over the pager's data source. It is only evaluated in
            // BuildTemplateCollection, against whatever that source holds then.
            _activeReferences = pager.DataSource.OfType<ITabularMeasurementsColumnData>()
                                                .SelectMany(tmcd => tmcd.Values)
                                                .Select(tmv => tmv.TemplateParameter.ObjectId);

            // If Template has not arrived yet, the rows are built later by the Template setter.
            if (Template != null)
            {
                BuildTemplateCollection();
            }
        }

        public IEnumerable RowData { get; set; }

        private void BuildTemplateCollection()
        {
            // The references are materialized once so the filter does not re-run the query for
            // every parameter. When there are none, RowData keeps its previous value and no change
            // is raised.
            IList<HiXObjectReference> activeReferences = _activeReferences?.ToList();

            if (activeReferences != null && activeReferences.Any())
            {
                // A parameter is kept when its ObjectId equals any active reference. For example,
                // active {A, B} with template parameters {A, C} keeps only A.
                Func<IParameter, bool> filter = p => activeReferences.Any(r => r.Equals(p.ObjectId));

                switch (Template)
                {
                    case IMeasurementCombinedTemplate multi:
                        // Sub-templates with no matching parameter are dropped, and the rest are
                        // wrapped so they show only matching parameters.
                        RowData = multi.Where(mt => mt.Any(filter)).Select(mt => new FilteredMeasurementTemplate(mt, filter));
                        break;
                    case IMeasurementTemplate single:
                        // A single template is wrapped even if none of its parameters match.
                        RowData = new FilteredMeasurementTemplate(single, filter);
                        break;
                }
                // The notification is raised even when Template matched neither case and RowData
                // is unchanged.
                RaisePropertyChanged(nameof(RowData));
            }
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // The view model serves as its own and only data provider.
            yield return this;
        }
        
        protected override void Dispose()
        {
            MessagingService.Unsubscribe<MeasurementAddedMessage>(this);
            // Both subscriptions are removed before base disposal so no handler runs on a disposed
            // instance.
            MessagingService.Unsubscribe<ChangesCommittedMessage>(this);
            base.Dispose();
        }

        /// <summary>
        /// The template's class id selects which template service is called and whether rows are
        /// grouped. A faulted call or empty result leaves Template and GroupingEnabled unchanged.
        /// </summary>
        private Task CreateInitializeTemplateTask(HiXObjectReference templateId, HiXObjectReference contextId) => 
            templateId.ClassId switch {
                "METINGEN_PARSJABL" => MeasurementsRepository.Instance
                    .GetMeasurementTemplateServiceCaller(templateId, "ParameterTemplateTabular", ApplicationInfo.ApplicationViewFolder + "ParameterTemplateTabular")
                    .ExecuteAsync()
                    .ContinueWith(resultTask => {
                        // Exception is checked first because reading Result on a faulted task
                        // rethrows its exception.
                        if(resultTask.Exception == null && resultTask.Result.DidExecute && resultTask.Result.Result != null) {
                            Template = resultTask.Result.Result;
                            GroupingEnabled = false;
                        }
                    }),
                "METINGEN_SJABVERZ" => MeasurementsRepository.Instance
                    .GetCombinedTemplateServiceCaller(templateId, contextId, "TemplateCollectionTabular", ApplicationInfo.ApplicationViewFolder + "TemplateCollectionTabular")
                    .ExecuteAsync()
                    .ContinueWith(resultTask => {
                        if (resultTask.Exception == null && resultTask.Result.DidExecute && resultTask.Result.Result != null)
                        {
                            Template = resultTask.Result.Result;
                            GroupingEnabled = true;
                        }
                    }),
                _ => throw new ArgumentException($"ClassId \"{templateId.ClassId}\" is not supported"),
            };

        private async Task<HiXObjectReference> GetContextId(string contextTypeId)
        {
            switch (contextTypeId)
            {
                // For this type the reference is built locally from the patient number, without a
                // call.
                case "PAT":
                    return new HiXObjectReference("PATIENT_PATIENT", _patientInfo.PatientNumber);
                case "OPN":
                    return await ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/FindAdmittanceReferenceForPatient", _patientInfo);
                case "DOS":
                    var payload = await ActionLink.ExecuteAsync<Dossier.Publics.Models.IPatientSubDossierResult>("Worksetting/GetSingleActivePatientSubDossier");
                    // An error is logged only when HasError is set. A missing sub-dossier without
                    // an error also returns null, but silently.
                    if (payload.HasError || payload.PatientSubDossier == null)
                    {
                        if (payload.HasError)
                        {
                            LogService.LogError(payload.ErrorMessage);
                        }
                        return null;
                    }
                    return payload.PatientSubDossier.ObjectId;
                default:
                    // Any other type throws, and the exception propagates out of
                    // InitializeWithTemplate.
                    throw new ArgumentException($"Contexttype {contextTypeId} has not been implemented for mobile clients yet");
            }
        }

        private IPatientInfo _patientInfo;
        // Indicates whether a refresh of the current viewmodel is required, for example because the underlying answer set has been changed
        private bool _refreshRequired;
        private IEnumerable _template;
        private bool _groupingEnabled;
        private bool _showEmptyView;
        private IEnumerable _data;
        private IEnumerable<IMeasurementTemplateCollectionCombination> _templates;
        private HiXObjectReference _templateId;
        private HiXObjectReference _contextId;
        /// <summary>
        /// This field stays null until the first page call finishes.
        /// </summary>
        private IEnumerable<HiXObjectReference> _activeReferences;
    }
}
