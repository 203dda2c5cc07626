/*
 * Drives the fluid balance screen for one patient. On initialization it loads the template from
 * settings, resolves the patient or admittance to query from the template's context, and shows the
 * current balance. From there the user can page through validated balances with Previous and Next,
 * or pick a last-hours span through the filter. _showingCurrentBalance, the two paging ids and
 * _chosenHoursFilter record what is on screen and drive button and date bar visibility. Each load
 * method therefore sets them and then raises change notifications for the properties that read
 * them.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Balance.Publics.Models;
using ZenreNor.Mobile.Modules.Balance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Balance.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Balance.ViewModels
{
    public class FluidBalanceViewModel : ObjectViewModel<IFluidBalance>
    {
        /// <summary>
        /// This view is used for both the current balance call and the hours-based call.
        /// </summary>
        private readonly string _detailInfoView = ApplicationInfo.ApplicationViewFolder + "FluidBalanceDetailInfoSummary";
        /// <summary>
        /// Spans offered after the Hours 0 option; each value becomes one filter entry.
        /// </summary>
        private readonly int[] _hourOptions = new[] { 4, 6, 8, 12, 24 };
        /// <summary>
        /// Dates show day and month without leading zeros and a two-digit year. Times use the
        /// 24-hour clock, so five past nine in the evening shows as 21:05.
        /// </summary>
        private const string _dateFormat = "d-M-yy";
        private const string _timeFormat = "H:mm";

        /// <summary>
        /// Resolved through the service locator on every access, not cached.
        /// </summary>
        public IFluidBalanceRepository FluidBalanceRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IFluidBalanceRepository>();

        public bool TemplateAvailable => _template != null;
        public bool ShowPreviousButton => TemplateAvailable && _previousValidatedBalanceId != null;
        /// <summary>
        /// Next is also shown on a validated balance that has no newer one, because Next then
        /// returns to the current balance.
        /// </summary>
        public bool ShowNextButton => TemplateAvailable && (_nextValidatedBalanceId != null || !_showingCurrentBalance);
        public Command PreviousBalanceCommand { get; private set; }
        public Command NextBalanceCommand { get; private set; }

        public IEnumerable<FluidBalanceFilterOption> FilterOptions
        {
            get
            {
                // The list is built once on first access and then cached. The first entry, Hours
                // 0, is the validation moment option, followed by one entry per value in
                // _hourOptions, six entries in all.
                if (_filterOptions == null)
                {
                    _filterOptions = new List<FluidBalanceFilterOption>
                    {
                        new FluidBalanceFilterOption { Hours = 0, Text = ResourceService.GetResource("FluidBalance", "ValidationMoment") }
                    };

                    foreach (var datumHours in _hourOptions)
                    {
                        var hours = Convert.ToUInt32(datumHours);
                        var text = string.Format(ResourceService.GetResource("FluidBalance", "hours"), hours);
                        _filterOptions.Add(new FluidBalanceFilterOption { Hours = hours, Text = text });
                    }
                }

                return _filterOptions;
            }
        }

        public FluidBalanceFilterOption DefaultSelectedItem
        {
            get { return _defaultSelectedItem; }
            set
            {
                // A null value, or an option with the same Hours, is ignored. Equality is by
                // Hours, not by reference, so reselecting an equal option raises no change.
                if (value == null || _defaultSelectedItem?.Hours == value.Hours)
                {
                    return;
                }

                _defaultSelectedItem = value;
                RaisePropertyChanged();
            }
        }

        public FluidBalanceFilterOption SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // Same rule as DefaultSelectedItem: null or the same Hours changes nothing.
                if (value == null || _selectedItem?.Hours == value.Hours)
                {
                    return;
                }

                _selectedItem = value;
                RaisePropertyChanged();
            }
        }

        public override IFluidBalance CurrentObject
        {
            get { return base.CurrentObject; }
            protected set
            {
                // InSize and OutSize are computed from CurrentObject, so both are re-raised on
                // every change.
                base.CurrentObject = value;
                RaisePropertyChanged(nameof(InSize));
                RaisePropertyChanged(nameof(OutSize));
            }
        }

        /// <summary>
        /// The date bar shows for the current and validated balances (filter 0) and is hidden while
        /// an hours span is shown.
        /// </summary>
        public bool ShowDateTimeBar { get { return TemplateAvailable && _chosenHoursFilter == 0; } }
        public string ToDate { get; private set; }
        public string ToTime { get; private set; }

        /// <summary>
        /// Both bars scale against the larger of the in and out totals, with a missing total
        /// counted as 0. For example, in 300 and out 600 gives InSize 300/600*130 = 65 and OutSize
        /// 130.
        /// </summary>
        public int InSize => CurrentObject == null ? 0 : BarHeight(CurrentObject.DetailIn.Total ?? 0, Math.Max(CurrentObject.DetailIn.Total ?? 0, CurrentObject.DetailOut.Total ?? 0));
        public int OutSize => CurrentObject == null ? 0 : BarHeight(CurrentObject.DetailOut.Total ?? 0, Math.Max(CurrentObject.DetailIn.Total ?? 0, CurrentObject.DetailOut.Total ?? 0));

        private IPatientInfo Patient { get; set; }
        private uint _chosenHoursFilter;

        private HiXObjectReference _previousValidatedBalanceId;
        private HiXObjectReference _nextValidatedBalanceId;
        private HiXObjectReference _dataObjectId;
        private bool _showingCurrentBalance;
        private IFluidBalanceTemplate _template;
        private List<FluidBalanceFilterOption> _filterOptions;
        private FluidBalanceFilterOption _defaultSelectedItem;
        private FluidBalanceFilterOption _selectedItem;

        public FluidBalanceViewModel(IPatientInfo patient)
        {
            // Here _showingCurrentBalance is false and no date is given, so ToDate starts as the
            // FieldDoesNotExist message and ToTime starts empty.
            SetTo(null);

            Patient = patient;

            PreviousBalanceCommand = new Command(PreviousBalanceCommandExecuteAsync);
            NextBalanceCommand = new Command(NextBalanceCommandExecuteAsync);

            // _chosenHoursFilter is still 0 here, so both properties select the Hours 0 entry,
            // with First() as the fallback.
            SelectedItem = FilterOptions.FirstOrDefault(option => (option.Hours == _chosenHoursFilter)) ?? FilterOptions.First();
            DefaultSelectedItem = FilterOptions.FirstOrDefault(option => (option.Hours == _chosenHoursFilter)) ?? FilterOptions.First();
        }

        public override Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            // On a change, each filter in allFilters with a selected object is applied in turn, so
            // the last one wins. The balance is then reloaded for SelectedItem's hours even when
            // no filter changed.
            if (changedFilters != null && changedFilters.Count > 0)
            {
                foreach (var filter in allFilters)
                {
                    if (filter.SelectedObject != null)
                    {
                        SelectedItem = (FluidBalanceFilterOption)filter.SelectedObject;
                    }
                }
            }

            return GetFluidBalanceForValidationMomentAsync(SelectedItem.Hours);
        }

        protected override async Task InitializeDataAsync()
        {
            // The template step sets _template and _dataObjectId. If it fails, TemplateAvailable
            // stays false and no balance is loaded.
            await GetFluidBalanceTemplateAndDataObjectAsync().WithActivityIndicatorAsync(this);

            if (TemplateAvailable)
                await LoadCurrentBalanceAsync();
        }

        private async Task GetFluidBalanceForValidationMomentAsync(uint? chosenHours)
        {
            if (!chosenHours.HasValue)
                return;

            // Current (0) reloads the current balance, and any other value loads that many past
            // hours. Both paths need a template.
            switch (chosenHours.Value)
            {
                case FluidBalanceFilterOption.Current:
                    if (TemplateAvailable)
                        await LoadCurrentBalanceAsync();
                    break;
                default:
                    if (TemplateAvailable)
                        await LoadLastXHoursAsync(chosenHours.Value);
                    break;
            }
        }

        private async void PreviousBalanceCommandExecuteAsync(object obj)
        {
            // The Previous button is shown only while this id is set.
            await BrowseToValidatedBalanceAsync(_previousValidatedBalanceId);
        }

        private async void NextBalanceCommandExecuteAsync(object obj)
        {
            // If a newer validated balance is known, Next browses to it. Otherwise Next leaves the
            // history and reloads the current balance.
            if (_nextValidatedBalanceId != null)
                await BrowseToValidatedBalanceAsync(_nextValidatedBalanceId);
            else if (!_showingCurrentBalance && TemplateAvailable)
                await LoadCurrentBalanceAsync();
        }

        private async Task GetFluidBalanceTemplateAndDataObjectAsync()
        {
            var templateServiceCaller = FluidBalanceRepository.GetFluidBalanceTemplateFromSettingServiceCaller();

            // An unavailable caller returns silently, leaving _template null.
            if (!await templateServiceCaller.IsAvailableAsync())
                return;

            var templateResult = await templateServiceCaller.ExecuteAsync();

            if (!templateResult.DidExecute)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("FluidBalance", "BalanceLoadError"), false);
                return;
            }

            // The null-conditional sends a missing result to the default branch, where it gets
            // NoTemplateAvailable instead of UnsupportedTemplateContext.
            switch (templateResult.Result?.ContextTypeId)
            {
                case "PAT":
                    _dataObjectId = new HiXObjectReference("PATIENT_PATIENT", Patient.PatientNumber);
                    break;

                case "OPN":
                    // If an admittance-bound template finds no admittance for the patient, the
                    // screen is closed, because there is no data object to query.
                    var admittanceObjectReference = await MacAllan.ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/FindAdmittanceReferenceForPatient", Patient);

                    if (admittanceObjectReference == null)
                    {
                        await DiscardAndCloseAsync();
                        return;
                    }

                    _dataObjectId = admittanceObjectReference;
                    break;

                default:
                    var errorMessage = templateResult.Result == null ? "NoTemplateAvailable" : "UnsupportedTemplateContext";
                    await NavigationService.ShowToastAsync(ResourceService.GetResource("FluidBalance", errorMessage), false);
                    return;
            }

            // On both the PAT and OPN paths _template is set only after _dataObjectId, so a true
            // TemplateAvailable implies a data object.
            _template = templateResult.Result;
            RaisePropertyChanged(nameof(TemplateAvailable));
        }

        private async Task LoadCurrentBalanceAsync()
        {
            if (_dataObjectId == null)
            {
                return;
            }

            // This call uses the FluidBalanceDetailInfoSummary data template and _detailInfoView.
            // The last validated balance is fetched in parallel to seed the Previous button.
            var balanceServiceCaller = FluidBalanceRepository.GetCurrentFluidBalanceServiceCaller(_dataObjectId, _template.ObjectId, "FluidBalanceDetailInfoSummary", _detailInfoView);
            var validatedBalanceServiceCaller = FluidBalanceRepository.GetLastValidatedFluidBalanceServiceCaller(_dataObjectId);

            var balanceTask = balanceServiceCaller.ExecuteAsync();
            var validatedBalanceTask = validatedBalanceServiceCaller.ExecuteAsync();

            // Both tasks have finished after this await, so reading Result below does not block.
            await Task.WhenAll(balanceTask, validatedBalanceTask).WithActivityIndicatorAsync(this);

            var balanceResult = balanceTask.Result;
            var validatedBalanceResult = validatedBalanceTask.Result;

            // A failed balance load returns before any state is touched, so the paging ids and
            // filter keep their old values.
            if (!balanceResult.DidExecute || balanceResult.Result == null)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("FluidBalance", "BalanceLoadError"), true);
                return;
            }

            CurrentObject = balanceResult.Result;
            _chosenHoursFilter = 0;
            // _showingCurrentBalance must be true before SetTo, so the date bar shows the Now text
            // instead of a date.
            _showingCurrentBalance = true;
            _nextValidatedBalanceId = null;
            SetTo(null);
            RaisePropertyChanged(nameof(ShowDateTimeBar));
            RaisePropertyChanged(nameof(ShowNextButton));

            // With no validated balance, Previous is hidden. Only a call that did not execute also
            // shows the HistoryLoadError toast; an empty result does not.
            if (validatedBalanceResult.DidExecute && validatedBalanceResult.Result != null)
            {
                _previousValidatedBalanceId = validatedBalanceResult.Result.ObjectId;
            }
            else
            {
                _previousValidatedBalanceId = null;

                if (!validatedBalanceResult.DidExecute)
                {
                    await NavigationService.ShowToastAsync(ResourceService.GetResource("FluidBalance", "HistoryLoadError"), true);
                }
            }

            RaisePropertyChanged(nameof(ShowPreviousButton));
        }

        private async Task BrowseToValidatedBalanceAsync(HiXObjectReference validatedBalanceId)
        {
            // The validated result carries the balance plus the ids of its neighbours, which
            // replace both paging ids below.
            var validatedBalanceResult = await FluidBalanceRepository
                .GetValidatedFluidBalanceServiceCaller(validatedBalanceId, ApplicationInfo.ApplicationViewFolder + "FluidBalanceValidated").ExecuteAsync()
                .WithActivityIndicatorAsync(this);

            if (!validatedBalanceResult.DidExecute || validatedBalanceResult.Result == null)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("FluidBalance", "BalanceLoadError"), true);
                return;
            }

            CurrentObject = validatedBalanceResult.Result.FluidBalance;
            // This is set to false before SetTo so that the validated balance's To date and time
            // are shown.
            _showingCurrentBalance = false;
            _chosenHoursFilter = 0;
            RaisePropertyChanged(nameof(ShowDateTimeBar));
            _previousValidatedBalanceId = validatedBalanceResult.Result.PreviousId;
            _nextValidatedBalanceId = validatedBalanceResult.Result.NextId;
            SetTo(CurrentObject.To);
            RaisePropertyChanged(nameof(ShowPreviousButton));
            RaisePropertyChanged(nameof(ShowNextButton));
        }

        private async Task LoadLastXHoursAsync(uint hours)
        {
            if (_dataObjectId == null)
            {
                return;
            }

            var result = await FluidBalanceRepository
                .GetFluidBalanceByNumberOfHoursServiceCaller(_dataObjectId, _template.ObjectId, hours, _detailInfoView).ExecuteAsync()
                .WithActivityIndicatorAsync(this);

            // As with the current balance, a failure leaves all existing state untouched.
            if (!result.DidExecute || result.Result == null)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("FluidBalance", "BalanceLoadError"), true);
                return;
            }

            CurrentObject = result.Result;
            _chosenHoursFilter = hours;
            RaisePropertyChanged(nameof(ShowDateTimeBar));
            // Counts as current for paging, so Next stays hidden; the previous id is left as it
            // was.
            _showingCurrentBalance = true;
            _nextValidatedBalanceId = null;
            RaisePropertyChanged(nameof(ShowNextButton));
        }

        private int BarHeight(double inOrOut, double maxInOut)
        {
            // Equal values give the full height of 130, which also covers both totals being 0,
            // because this check comes before the zero guard.
            if (inOrOut == maxInOut)
            {
                return 130;
            }
            else if (maxInOut == 0)
            {
                LogService.LogException(new ArgumentException("Arguments would cause divideByZero"));
                return 0;
            }

            // The result is truncated toward zero: for example, 100 against 300 gives 43.33, shown
            // as 43.
            return (int)((inOrOut / maxInOut) * 130);
        }

        private void SetTo(DateTime? to)
        {
            if (!_showingCurrentBalance)
            {
                // With no To value, the date shows FieldDoesNotExist filled with the literal field
                // name, and the time stays empty.
                ToDate = to?.ToString(_dateFormat) ?? string.Format(ResourceService.GetResource("FluidBalance", "FieldDoesNotExist"), "VanafDatumTijd");
                ToTime = to?.ToString(_timeFormat) ?? string.Empty;
            }
            else
            {
                // The current balance never shows a specific time, only the Now text.
                ToDate = ResourceService.GetResource("FluidBalance", "Now");
                ToTime = string.Empty;
            }

            RaisePropertyChanged(nameof(ToDate));
            RaisePropertyChanged(nameof(ToTime));
        }
    }
}
