/*
 * Lets the user create a non client activity. After the base setup, InitializeDataAsync loads the
 * activity blueprints and contracts for the screen's day, scoped to the selected agenda when there
 * is one; choosing a contract then loads that contract's schedule groups. Saving needs a blueprint
 * and a contract, the schedule group is optional, and the base class checks that the end lies
 * after the start. CommitAsync adds the activity through the repository and keeps the built
 * activity as the screen's result, or cancels the commit when the service returns nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels.HomecareNonClientActivities
{
    /// <summary>
    /// Adds a non client activity: the user picks its activity (blueprint), contract and schedule group, and
    /// its times.
    /// </summary>
    public class AddHomecareNonClientActivityViewModel : HomecareNonClientActivityViewModel
    {
        /// <summary>
        /// The lookups start as empty lists, so bindings see an empty list rather than null until
        /// InitializeDataAsync or a contract choice fills them.
        /// </summary>
        private List<IProgramBlueprint> _blueprintsLookup = new List<IProgramBlueprint>();
        private List<IContract> _contractsLookup = new List<IContract>();
        private List<IScheduleGroup> _scheduleGroupsLookup = new List<IScheduleGroup>();
        /// <summary>
        /// Selections stay null until the user picks; ValidateAsync rejects a null blueprint or
        /// contract, while a null schedule group is sent as a null id.
        /// </summary>
        private IProgramBlueprint _selectedBlueprint;
        private IContract _selectedContract;
        private IScheduleGroup _selectedScheduleGroup;

        /// <summary>
        /// Sets up the screen for <paramref name="selectedAgenda"/> (may be null) and <paramref name="dateWindow"/>.
        /// </summary>
        public AddHomecareNonClientActivityViewModel(IAgenda selectedAgenda, TimeWindow dateWindow, bool useLiveContext)
            : base(selectedAgenda, dateWindow, useLiveContext)
        {
        }

        /// <inheritdoc />
        public override string Title => ResourceService.GetResource("Agenda", "HomeCare_Add_NonClientActivity_Title");

        /// <summary>
        /// The activities to choose from.
        /// </summary>
        public List<IProgramBlueprint> BlueprintsLookup
        {
            get => _blueprintsLookup;
            private set
            {
                _blueprintsLookup = value;
                RaisePropertyChanged(nameof(BlueprintsLookup));
            }
        }

        /// <summary>
        /// The contracts of the user.
        /// </summary>
        public List<IContract> ContractsLookup
        {
            get => _contractsLookup;
            private set
            {
                _contractsLookup = value;
                RaisePropertyChanged(nameof(ContractsLookup));
            }
        }

        /// <summary>
        /// The schedule groups of the selected contract.
        /// </summary>
        public List<IScheduleGroup> ScheduleGroupsLookup
        {
            get => _scheduleGroupsLookup;
            private set
            {
                _scheduleGroupsLookup = value;
                RaisePropertyChanged(nameof(ScheduleGroupsLookup));
            }
        }

        /// <summary>
        /// The chosen activity.
        /// </summary>
        public IProgramBlueprint SelectedBlueprint
        {
            get => _selectedBlueprint;
            set
            {
                _selectedBlueprint = value;
                RaisePropertyChanged(nameof(SelectedBlueprint));
            }
        }

        /// <summary>
        /// The chosen contract; choosing one loads its schedule groups.
        /// </summary>
        public IContract SelectedContract
        {
            get => _selectedContract;
            set
            {
                _selectedContract = value;
                RaisePropertyChanged(nameof(SelectedContract));
                // The old schedule group belongs to the previous contract, so it is cleared before
                // the new contract's groups are loaded.
                SelectedScheduleGroup = null;
                // A property setter cannot await, so the load is started and its task dropped;
                // ScheduleGroupsLookup changes once the call completes.
                _ = LoadScheduleGroupsAsync();
            }
        }

        /// <summary>
        /// The chosen schedule group.
        /// </summary>
        public IScheduleGroup SelectedScheduleGroup
        {
            get => _selectedScheduleGroup;
            set
            {
                _selectedScheduleGroup = value;
                RaisePropertyChanged(nameof(SelectedScheduleGroup));
            }
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            var repository = NonClientActivitiesRepository.Instance;
            // Each repository call has an agenda-scoped overload; without an agenda, only the
            // current user and the day scope the query.
            var blueprints = SelectedAgenda != null
                ? repository.GetNonClientActivityBlueprintsForCurrentUser(Date, SelectedAgenda)
                : repository.GetNonClientActivityBlueprintsForCurrentUser(Date);
            var contracts = SelectedAgenda != null
                ? repository.GetContractsForCurrentUser(Date, SelectedAgenda)
                : repository.GetContractsForCurrentUser(Date);

            // A null service result becomes an empty list, so the pickers never bind to null; both
            // calls show the activity indicator while they run.
            BlueprintsLookup = ((await blueprints.ExecuteAsync().WithActivityIndicatorAsync(this)).Result ?? Enumerable.Empty<IProgramBlueprint>()).ToList();
            ContractsLookup = ((await contracts.ExecuteAsync().WithActivityIndicatorAsync(this)).Result ?? Enumerable.Empty<IContract>()).ToList();

            Memo = string.Empty;
            // The start is the screen's day at the current hour with the minutes dropped: opened
            // at 14:37, the start becomes that day at 14:00.
            StartDateTime = Date.AddHours(DateTime.Now.Hour);
            // End equals start, so the base ValidateAsync rejects the form until the user moves
            // the end later.
            EndDateTime = StartDateTime;
        }

        private async Task LoadScheduleGroupsAsync()
        {
            // The SelectedContract setter also accepts null; then the schedule groups are emptied
            // without calling the service.
            if (SelectedContract == null)
            {
                ScheduleGroupsLookup = new List<IScheduleGroup>();
                return;
            }

            var repository = NonClientActivitiesRepository.Instance;
            var scheduleGroups = SelectedAgenda != null
                ? repository.GetScheduleGroupsForCurrentUser(Date, SelectedContract, SelectedAgenda)
                : repository.GetScheduleGroupsForCurrentUser(Date, SelectedContract);
            ScheduleGroupsLookup = ((await scheduleGroups.ExecuteAsync().WithActivityIndicatorAsync(this)).Result ?? Enumerable.Empty<IScheduleGroup>()).ToList();
        }

        /// <inheritdoc />
        protected override Task<ValidationResult> ValidateAsync()
        {
            // Only the blueprint and contract are required here; the base then checks the times.
            if (SelectedBlueprint == null || SelectedContract == null)
            {
                return Task.FromResult(ValidationResult.CreateError(ResourceService.GetResource("Agenda", "HomeCare_NonClientActivity_ValidationError")));
            }

            return base.ValidateAsync();
        }

        /// <inheritdoc />
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // The blueprint's description is copied onto the activity, and a missing schedule
            // group gives a null id.
            var activity = new AddHomecareNonClientActivity(Memo, StartDateTime, EndDateTime, SelectedBlueprint.Description,
                SelectedBlueprint.ObjectId, SelectedContract.ObjectId, SelectedScheduleGroup?.ObjectId);

            var repository = NonClientActivitiesRepository.Instance;
            var added = await ExecuteMutationAsync(SelectedAgenda != null
                ? repository.AddNonClientActivity(activity, SelectedAgenda)
                : repository.AddNonClientActivity(activity));

            // A null result means the add failed; cancelling the commit keeps the screen open with
            // the user's input.
            if (added == null)
            {
                await ShowMutationFailureAsync();
                e.Cancel = true;
                return;
            }

            // The built activity, not the service's reply, becomes the result the caller receives
            // on commit.
            MutationResult = activity;
        }
    }
}
