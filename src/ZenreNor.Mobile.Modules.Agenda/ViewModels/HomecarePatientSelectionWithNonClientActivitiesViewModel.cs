/*
 * Extends the indirect-time selection base with non-client activities: an add command, editing
 * when the selected item is a program part, and a data reload whenever
 * RefreshMyAppointmentsMessage arrives. SelectionCommand is replaced so that program parts go to
 * the non-client edit dialog and every other selection goes through NavigateToPatient. Non-client
 * mutation needs both the base mutation flag and a repository flag. When it is enabled,
 * indirect-time mutation is switched off, so the two are never active together. Subclasses react
 * to add, edit or delete through virtual hooks that do nothing by default.
 */
using System;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.Allergy.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Dcr.Publics.ViewModels;
using ZenreNor.Mobile.Modules.DDR.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.ViewModels;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public abstract class HomecarePatientSelectionWithNonClientActivitiesViewModel
    : HomecarePatientSelectionWithIndirectTimeViewModel
    {
        public ICommand AddNonClientActivityCommand{ get; private set; }

        private bool _isAddNonClientActivityCommandAvailable;

        public bool IsAddNonClientActivityCommandAvailable
        {
            get => _isAddNonClientActivityCommandAvailable;
            set
            {
                _isAddNonClientActivityCommandAvailable = value;
                RaisePropertyChanged(nameof(IsAddNonClientActivityCommandAvailable));
            }
        }

        protected HomecarePatientSelectionWithNonClientActivitiesViewModel(DateTime date) : base(date) { }

        protected HomecarePatientSelectionWithNonClientActivitiesViewModel(IAgenda selectedAgenda, DateTime date) : base(selectedAgenda, date) { }

        protected override void InitializeCommands()
        {
            base.InitializeCommands();
            // This command has no CanExecute predicate; whether it is available is exposed only
            // through IsAddNonClientActivityCommandAvailable.
            AddNonClientActivityCommand = new AsyncCommand(_ => AddNonClientActivityAsync());
            SelectionCommand = new AsyncCommand(SelectionChangedAsync);
        }

        private async Task SelectionChangedAsync(object selectedObject)
        {
            if (selectedObject is IProgramPart programPart)
            {
                await EditNonClientActivityIfAvailableAsync(programPart.Program);
            }
            else
            {
                // Every selection that is not a program part is cast to IPatientInfo. A null
                // selection passes the cast, and NavigateToPatient returns early for null.
                await NavigateToPatient((IPatientInfo) selectedObject);
            }
        }

        protected override void SubscribeMessageListeners(IMessagingService messagingService)
        {
            // This runs during the base constructor. The refresh message sent after an
            // indirect-time add or edit therefore triggers RetrieveDataAsync here too.
            messagingService.Subscribe<RefreshMyAppointmentsMessage>(this, _ => RetrieveDataAsync());
            base.SubscribeMessageListeners(messagingService);
        }

        protected override void UnsubscribeMessageListeners(IMessagingService messagingService)
        {
            messagingService.Unsubscribe<RefreshMyAppointmentsMessage>(this);
            base.UnsubscribeMessageListeners(messagingService);
        }

        private async Task AddNonClientActivityAsync()
        {
            // Any non-null result counts as success, whatever concrete type the dialog returns.
            HomecareNonClientActivityBase result = await ActionLink.ExecuteAsync<AddHomecareNonClientActivity>(
                "NonClientActivities/ShowAddNonClientActivityView", SelectedAgenda, GetDateWindowForIndirectTime(), UseLiveContext);
            if (result != null)
            {
                await AfterAddNonClientActivitySuccessfullAsync();
            }
        }

        protected virtual Task AfterAddNonClientActivitySuccessfullAsync() { return Task.CompletedTask; }
        
        private async Task EditNonClientActivityIfAvailableAsync(IProgram activity)
        {
            // Editing uses the same flag as adding, so when non-client mutation is off, selecting
            // a program part does nothing.
            if (!IsAddNonClientActivityCommandAvailable)
            {
                return;
            }

            HomecareNonClientActivityBase result = await ActionLink.ExecuteAsync<HomecareNonClientActivityBase>(
                "NonClientActivities/ShowEditNonClientActivityView", SelectedAgenda, GetDateWindowForIndirectTime(), activity, UseLiveContext);

            if (result != null)
            {
                // Delete and edit are tested independently; a result of any other type reaches
                // neither hook.
                if (result is DeleteHomecareNonClientActivity)
                {
                    await AfterDeleteNonClientActivitySuccessfullAsync();
                }
                if (result is EditHomecareNonClientActivity)
                {
                    await AfterEditNonClientActivitySuccessfullAsync();
                }
            }
        }

        protected virtual Task AfterDeleteNonClientActivitySuccessfullAsync() { return Task.CompletedTask; }
        protected virtual Task AfterEditNonClientActivitySuccessfullAsync() { return Task.CompletedTask; }

        protected override async Task DetermineCanMutateIndirectTimeAsync(bool canMutateIndirectTime)
        {
            bool isNonClientAcitivtyMutationEnabled = canMutateIndirectTime;
            if (isNonClientAcitivtyMutationEnabled)
            {
                // The repository is only asked when the server already allows mutation.
                isNonClientAcitivtyMutationEnabled = await NonClientActivitiesRepository.Instance.IsNonClientAcitivtyMutationEnabledAsync();
            }

            IsAddNonClientActivityCommandAvailable = isNonClientAcitivtyMutationEnabled;

            // Server true and repository true give IsAddNonClientActivityCommandAvailable true and
            // pass false to the base, so indirect-time editing is off. Server true and repository
            // false pass true to the base. Server false makes both false.
            await base.DetermineCanMutateIndirectTimeAsync(canMutateIndirectTime && !IsAddNonClientActivityCommandAvailable);
        }
    }
}
