/*
 * Shows a patient balance of inputs and outputs for one component definition over one period, and
 * keeps the period list in step with that component's balance validations. On initialization it
 * loads the component definitions, selects one automatically when there is exactly one, and
 * retrieves the balance. Filter changes only update the selected component or period; the balance
 * is fetched again when the filters are applied. A retrieval needs both selections. It fills the
 * in and out groups and the percentage bars, then rebuilds the period options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.GenericBalance.Models;
using ZenreNor.Mobile.Modules.GenericBalance.Repositories;
using ZenreNor.Mobile.Modules.GenericBalance.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.Mobile.Modules.GenericBalance.Extensions;
using StringExtensions = ZenreNor.Mobile.Modules.GenericBalance.Extensions.StringExtensions;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.GenericBalance.Resources;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Globalization;

namespace ZenreNor.Mobile.Modules.GenericBalance.ViewModels {
    public class BalanceViewModel : ObjectViewModel<Models.Balance>, ISupportsDataProvider {
        public IEnumerable<ComponentDefinition> _componentDefinitions;
        private List<BalancePeriodFilterOption> _periodOptions;
        private BalancePeriodFilterOption _currentPeriod;
        public ComponentDefinition _currentComponentDefinition;
        private IEnumerable<BalanceItemComponentGroup> _inGroups;
        private IEnumerable<BalanceItemComponentGroup> _outGroups;
        private double _inPercentage;
        private double _outPercentage;

        /// <summary>
        /// The Today option stores midnight to the next midnight of the day the view model was
        /// built. The hour options, by contrast, count back from the current time on each read.
        /// </summary>
        private readonly BalancePeriodFilterOption[] _defaultPeriods = {
            new BalancePeriodFilterOption(Strings.BalanceFilterOption_Period_4Hour, 4),
            new BalancePeriodFilterOption(Strings.BalanceFilterOption_Period_8Hour, 8),
            new BalancePeriodFilterOption(Strings.BalanceFilterOption_Period_12Hour, 12),
            new BalancePeriodFilterOption(Strings.BalanceFilterOption_Period_24Hour, 24),
            new BalancePeriodFilterOption(Strings.BalanceFilterOption_Period_Today, DateTime.Today, DateTime.Today.AddDays(1))
        };

        public IEnumerable<ComponentDefinition> ComponentDefinitions {
            get { return _componentDefinitions; }
            set {
                _componentDefinitions = value;
                RaisePropertyChanged(nameof(ComponentDefinitions));
            }
        }
        public List<BalancePeriodFilterOption> PeriodOptions {
            get { return _periodOptions; }
            set {
                _periodOptions = value;
                RaisePropertyChanged(nameof(PeriodOptions));
            }
        }
        public string CurrentPeriodDescription {
            get {
                // The text reads the period's start and end, so for an hour-based period it shows
                // the window as of the moment it is read.
                return CurrentPeriod != null ? $"{CurrentPeriod.StartDateTime.ToShortDateString()} {CurrentPeriod.StartDateTime.ToShortTimeString()} - {CurrentPeriod.EndDateTime.ToShortDateString()} {CurrentPeriod.EndDateTime.ToShortTimeString()}" : string.Empty;
            }
        }
        public BalancePeriodFilterOption CurrentPeriod {
            get { return _currentPeriod; }
            set {
                _currentPeriod = value;
                RaisePropertyChanged(nameof(CurrentPeriod));
                // The description is derived from the period, so it is announced as changed along
                // with it.
                RaisePropertyChanged(nameof(CurrentPeriodDescription));
            }
        }
        public ComponentDefinition CurrentComponentDefinition {
            get { return _currentComponentDefinition; }
            set {
                _currentComponentDefinition = value;
                RaisePropertyChanged(nameof(CurrentComponentDefinition));
            }
        }
        public IEnumerable<BalanceItemComponentGroup> InGroups {
            get { return _inGroups; }
            set {
                _inGroups = value;
                RaisePropertyChanged(nameof(InGroups));
            }
        }
        public IEnumerable<BalanceItemComponentGroup> OutGroups {
            get { return _outGroups; }
            set {
                _outGroups = value;
                RaisePropertyChanged(nameof(OutGroups));
            }
        }
        public double InPercentage {
            get { return _inPercentage; }
            set {
                _inPercentage = value;
                RaisePropertyChanged(nameof(InPercentage));
            }
        }
        public double OutPercentage {
            get { return _outPercentage; }
            set {
                _outPercentage = value;
                RaisePropertyChanged(nameof(OutPercentage));
            }
        }

        public ICommand ShowInBalanceComponentsCommand { get; }
        public ICommand ShowOutBalanceComponentsCommand { get; }

        public BalanceViewModel() {
            // The list starts with the default periods only; validation periods are added once a
            // component is chosen.
            PeriodOptions = _defaultPeriods.ToList();

            ShowInBalanceComponentsCommand = new AsyncCommand(ShowInBalanceComponents);
            ShowOutBalanceComponentsCommand = new AsyncCommand(ShowOutBalanceComponents);
        }

        private async Task ShowInBalanceComponents(object arg) {
            // Navigates to the component view with the current in groups as its object; the out
            // command below does the same with the out groups.
            await ActionLinkFactory.Create($"{StringExtensions.ToControllerPrefix("BalanceComponentController")}/ShowObject",
                InGroups).ExecuteAsync();
        }

        private async Task ShowOutBalanceComponents(object arg) {
            await ActionLinkFactory.Create($"{StringExtensions.ToControllerPrefix("BalanceComponentController")}/ShowObject",
                OutGroups).ExecuteAsync();
        }

        protected override async Task InitializeDataAsync() {
            ComponentDefinitions = (await BalanceRepository.Instance.GetMyComponentDefinitionsServiceCaller().ExecuteAsync()).Result;

            // With several definitions none is selected, so the retrieval below ends in the
            // not-initiated state until the user picks one.
            if (ComponentDefinitions.Count() == 1) {
                CurrentComponentDefinition = ComponentDefinitions.First();
            }

            await RetrieveDataProviderAsync().WithActivityIndicatorAsync(this);
        }

        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions) {
            // Only the selection is stored here; fetching waits for ApplyFilterAsync. A new
            // component also reloads its validation periods, which may keep the current period or
            // clear it.
            switch (filter.Id) {
                case "Component":
                    CurrentComponentDefinition = (ComponentDefinition)filter.SelectedObject;
                    if (CurrentComponentDefinition != null) {
                        await UpdatePeriodAndValidationOptions();
                    }
                    break;
                case "Period":
                    CurrentPeriod = (BalancePeriodFilterOption)filter.SelectedObject;
                    break;
            }
        }

        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set) {
            // Whatever filters changed, the whole balance is fetched again with the current
            // component and period.
            await RetrieveDataProviderAsync().WithActivityIndicatorAsync(this);
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders() {
            yield return this;
        }

        public async Task<DataProvider> RetrieveDataProviderAsync() {
            // Both selections are required. Without either, the balance is cleared and the overlay
            // is shown, and no service call is made.
            if (CurrentPeriod == null || CurrentComponentDefinition == null) {
                CurrentObject = null;
                IsOverlayViewVisible = true;
                return DataProvider.CreateWithRetrievalNotInitiatedStatus();
            }

            // The period's start and end are read now, so an hour-based period ends at the moment
            // of this call.
            var currentBalance = await BalanceRepository.Instance.GetPatientBalanceServiceCaller(
                    CurrentComponentDefinition.ObjectId, CurrentPeriod.StartDateTime, CurrentPeriod.EndDateTime)
                .ExecuteAsync();

            CurrentObject = currentBalance.Result;
            // A missing result shows the overlay and reports a fault. The groups and percentages
            // keep their previous values.
            if (CurrentObject == null) {
                IsOverlayViewVisible = true;
                return DataProvider.CreateWithFaultedStatus();
            }

            // These are lazy queries, so the groups are rebuilt each time they are enumerated.
            // A side without components (a balance with no outputs yet) comes as a null collection.
            InGroups = (CurrentObject.ComponentsIn ?? Enumerable.Empty<BalanceComponent>()).Select(component => new BalanceItemComponentGroup(component, component.BalanceItems));
            OutGroups = (CurrentObject.ComponentsOut ?? Enumerable.Empty<BalanceComponent>()).Select(component => new BalanceItemComponentGroup(component, component.BalanceItems));
            UpdatePercentageBars();

            // This runs after every successful load, so the period list follows the latest
            // validations of the component.
            await UpdatePeriodAndValidationOptions();
            IsOverlayViewVisible = false;
            return DataProvider.CreateWithRetrievedStatus();
        }

        private void UpdatePercentageBars() {
            var totalTotals = CurrentObject.TotalItemsIn + CurrentObject.TotalItemsOut;

            // A NaN or non-positive total sets both bars to zero instead of dividing by it.
            if (double.IsNaN(totalTotals) || totalTotals <= 0) {
                InPercentage = 0;
                OutPercentage = 0;
                return;
            }

            // Calculate current Percentage
            InPercentage = (CurrentObject.TotalItemsIn / totalTotals) * 100;
            // For example, 1500 in and 500 out give a total of 2000, so the bars show 75 and 25.
            OutPercentage = (CurrentObject.TotalItemsOut / totalTotals) * 100;
        }

        private async Task UpdatePeriodAndValidationOptions() {
            // A fresh copy of the defaults is made each time, so validation options from an
            // earlier component do not pile up.
            var periodOptions = _defaultPeriods.ToList();

            if (CurrentComponentDefinition != null) {
                // Validations from the last twelve months, counted back from now, are requested.
                var validations = (await BalanceRepository.Instance
                    .GetPatientBalanceValidationsServiceCaller(CurrentComponentDefinition.ObjectId, DateTime.Now.AddMonths(-12))
                    .ExecuteAsync()).Result;

                // Newest first. Each validation becomes a fixed period whose code is a label
                // followed by its date range on a second line.
                foreach (var orderedValidation in validations.OrderByDescending(validation => validation.StartDateTime)) {
                    periodOptions.Add(new BalancePeriodFilterOption(
                        Strings.BalanceFilterOption_Period_ValidationMoment + Environment.NewLine
                        + $"{orderedValidation.StartDateTime.ToShortDateString()} {orderedValidation.StartDateTime.ToShortTimeString()} - {orderedValidation.ValidationDateTime.ToShortDateString()} {orderedValidation.ValidationDateTime.ToShortTimeString()}",
                        orderedValidation));
                }
            }
            // The picker drops its selection when its list is replaced: the chosen period is taken again from the new list.
            var currentPeriod = CurrentPeriod;
            PeriodOptions = periodOptions;
            // The match is by code, so a period is kept only if an option with the same text
            // exists in the new list. Otherwise CurrentPeriod becomes null, and the next retrieval
            // stops in the not-initiated state.
            CurrentPeriod = periodOptions.FirstOrDefault(option => option.Code == currentPeriod?.Code);
        }
    }
}
