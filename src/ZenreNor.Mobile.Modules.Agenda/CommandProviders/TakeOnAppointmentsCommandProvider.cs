/*
 * Builds the data behind a command that lets the user take on homecare appointments for one date
 * and one selected physician. Provide returns a private notifying object whose state its caller
 * drives: ResetAllowedAppointmentsToTakeOn marks it as retrieving, and
 * CheckIfPhysicianIsCurrentExecuter records whether a given physician is the selected one.
 * DetermineAllowedAppointmentsToTakeOn then filters the appointments on the UI thread, first
 * client side and then with one authorization service call per remaining appointment. Available
 * combines the retrieving flag with the resulting list. The command lets the user pick from that
 * list, takes each pick on through the appointment repository, refreshes and shows a toast.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Extensions.Unsafe;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Patient.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Agenda.CommandProviders
{
    internal static class TakeOnAppointmentsCommandProvider
    {
        public static ITakeOnAppointmentsData Provide(ViewModel viewModel, DateTime date, IPhysician selectedPhysician, Func<Task> refreshCallback)
        {
            return new TakeOnAppointmentsData(viewModel, date, selectedPhysician, refreshCallback);
        }

        /// <summary>
        /// Available is computed from both the retrieving flag and the allowed list, so the setters
        /// of IsRetrieving and AllowedAppointmentsToTakeOn each raise a change notification for it
        /// as well.
        /// </summary>
        private class TakeOnAppointmentsData : Notifier, ITakeOnAppointmentsData
        {
            private readonly ViewModel _viewModel;
            private readonly DateTime _date;
            private readonly IPhysician _selectedPhysician;
            private readonly Func<Task> _refreshCallback;
            /// <summary>
            /// Stays false until CheckIfPhysicianIsCurrentExecuter is called with a non-null
            /// physician; while it is true, DetermineAllowedAppointmentsToTakeOn allows nothing.
            /// </summary>
            private bool _isCurrentPhysicianExecutor;
            private bool _isRetrieving;
            
            /// <summary>
            /// Resolved from the service locator on each access rather than cached; the two
            /// properties below work the same way.
            /// </summary>
            private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();
            
            private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

            private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

            public ICommand Command { get; }

            public string Text { get; }

            private bool IsRetrieving
            {
                get => _isRetrieving;
                set
                {
                    _isRetrieving = value;
                    RaisePropertyChanged(nameof(IsRetrieving));
                    RaisePropertyChanged(nameof(Available));
                }
            }

            public bool Available => !_isRetrieving && AllowedAppointmentsToTakeOn.Any();

            /// <summary>
            /// Holds the last list passed to DetermineAllowedAppointmentsToTakeOn, or an empty list
            /// when null was passed, so that recomputation can be skipped when the same
            /// appointments arrive again.
            /// </summary>
            private List<IHomecareAppointment> _previousAppointments = new List<IHomecareAppointment>();

            private List<IHomecareAppointment> _allowedAppointmentsToTakeOn = new List<IHomecareAppointment>();

            public List<IHomecareAppointment> AllowedAppointmentsToTakeOn
            {
                get => _allowedAppointmentsToTakeOn;
                set
                {
                    _allowedAppointmentsToTakeOn = value;
                    RaisePropertyChanged(nameof(AllowedAppointmentsToTakeOn));
                    RaisePropertyChanged(nameof(Available));
                }
            }
            
            public TakeOnAppointmentsData(ViewModel viewModel, DateTime date, IPhysician selectedPhysician, Func<Task> refreshCallback)
            {
                _viewModel = viewModel;
                _date = date;
                _selectedPhysician = selectedPhysician;
                _refreshCallback = refreshCallback;
                // The command parameter is ignored; executing opens the selection view for
                // whatever allowed list is current at that moment.
                Command = new AsyncCommand(_ => SelectedAppointmentsExecute());
                Text = ResourceService.GetResource("Agenda", "Select");
            }
            
            public void CheckIfPhysicianIsCurrentExecuter(IPhysician physician)
            {
                if (physician == null) return;

                // Compares by ObjectId, calling Equals on the id of the physician given to the
                // constructor, so that physician must not be null here.
                _isCurrentPhysicianExecutor = _selectedPhysician.ObjectId.Equals(physician.ObjectId);
            }

            public void DetermineAllowedAppointmentsToTakeOn(List<IHomecareAppointment> appointments)
            {
                // The whole computation runs inside an async lambda handed to the UI thread
                // service, so callers learn the result through the property changes raised at the
                // end, not from this method's return.
                ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(async () =>
                {
                    // Compares element by element, in order, with the previous list. A repeated
                    // list only clears IsRetrieving and keeps the current allowed list, with no
                    // service calls. A null list never takes this path.
                    if (appointments != null && _previousAppointments.SequenceEqual(appointments))
                    {
                        IsRetrieving = false;
                        return;
                    }

                    _previousAppointments = appointments ?? new List<IHomecareAppointment>();

                    var allowedAppointmentsToTakeOn = new List<IHomecareAppointment>();
                    // Appointments can be taken on only when the date is today and the selected
                    // physician is not the current executor; otherwise the allowed list becomes
                    // empty. For example, a date of yesterday yields an empty list, and Available
                    // turns false.
                    if (_date.Date == DateTime.Today && !_isCurrentPhysicianExecutor && appointments != null)
                        allowedAppointmentsToTakeOn.AddRange(await DetermineAllowedAppointmentsToTakeOnInternalAsync(appointments));

                    // IsRetrieving is cleared before the new list is assigned, and both setters
                    // notify Available.
                    IsRetrieving = false;
                    AllowedAppointmentsToTakeOn = allowedAppointmentsToTakeOn;
                });
            }

            public void ResetAllowedAppointmentsToTakeOn()
            {
                // Only raises the retrieving flag, which makes Available false; the list itself is
                // replaced on the next DetermineAllowedAppointmentsToTakeOn.
                IsRetrieving = true;
            }

            /// <summary>
            /// Awaits one authorization call for each appointment that passed the client-side
            /// filter, one at a time and in order, and keeps those whose status is allowed. For
            /// example, three appointments of which one is complete give two calls.
            /// </summary>
            private async Task<List<IHomecareAppointment>> DetermineAllowedAppointmentsToTakeOnInternalAsync(List<IHomecareAppointment> appointments)
            {
                var allowedAppointmentsToTakeOn = new List<IHomecareAppointment>();
                foreach (IHomecareAppointment appointment in DetermineAllowedAppointmentsClientSide(appointments))
                {
                    var serviceCaller = GetCanSelectPatientServiceCaller(appointment);
                    var result = await serviceCaller.ExecuteAsync();
                    if (IsAllowedState(result))
                        allowedAppointmentsToTakeOn.Add(appointment);
                }

                return allowedAppointmentsToTakeOn;
            }

            /// <summary>
            /// Both Success and BreakGlass count as allowed; any other status excludes the
            /// appointment.
            /// </summary>
            private static bool IsAllowedState(CanSelectPatientStatus canSelectPatientStatus)
            {
                return canSelectPatientStatus == CanSelectPatientStatus.Success || canSelectPatientStatus == CanSelectPatientStatus.BreakGlass;
            }

            private IServiceCaller<CanSelectPatientStatus> GetCanSelectPatientServiceCaller(IHomecareAppointment appointment)
            {
                var serviceCaller = RepositoryService.GetRepository<IAuthorizationRepository>().CanSelectPatientServiceCaller(appointment.PatientNumber);
                // Every caller gets a fresh ServiceCallContext, sealed before it is assigned and
                // before the caller is executed.
                var context = new ServiceCallContext();
                context.Seal();
                serviceCaller.Context = context;
                return serviceCaller;
            }
            
            private static IEnumerable<IHomecareAppointment> DetermineAllowedAppointmentsClientSide(List<IHomecareAppointment> appointments)
            {
                // Drops appointments whose type is the literal "X" and those already complete; the
                // result is lazy and is evaluated when the caller enumerates it.
                return appointments.Where(a => a.AppointmentType != "X" && !a.IsComplete);
            }

            private async Task SelectedAppointmentsExecute()
            {
                // Opens the selection view with the allowed list and awaits the user's choice; a
                // null or empty result ends the command without any service call or toast.
                var selectedAppointments = await ActionLink.ExecuteAsync<List<IHomecareAppointment>>("HomecareActivityOverview/ShowSelectHomecareAppointmentsFromRoutesView", AllowedAppointmentsToTakeOn);
                if (selectedAppointments != null && selectedAppointments.Count > 0)
                {
                    // The take-on and the refresh both run under the view model's activity
                    // indicator, and the toast follows only after both have finished.
                    await TakeOnSelectedAppointments(selectedAppointments).WithActivityIndicatorAsync(_viewModel);
                    await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "AppointmentsTakenOn"), true);
                }
            }

            private async Task TakeOnSelectedAppointments(List<IHomecareAppointment> selectedAppointments)
            {
                // Appointments are taken on one after another, and the refresh callback runs once,
                // after the last one.
                foreach (var appointment in selectedAppointments)
                    await TakeOnAppointmentAsync(appointment);
                await _refreshCallback.Invoke();
            }
            
            private async Task TakeOnAppointmentAsync(IHomecareAppointment appointment)
            {
                var takeOnAppointmentServiceCaller = RepositoryService.GetRepository<IAppointmentRepository>().TakeOnAppointmentServiceCall(appointment.ObjectId);
                // The live context is set from the patient number before the take-on call
                // executes.
                await takeOnAppointmentServiceCaller.SetLiveContextAsync(appointment.PatientNumber);
                await takeOnAppointmentServiceCaller.ExecuteAsync();
            }
        }
    }
}
