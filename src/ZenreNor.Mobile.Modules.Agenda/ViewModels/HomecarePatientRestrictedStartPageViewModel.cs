/*
 * Shows a home-care appointment start page whose one extra action lets the user take on the
 * appointment. Every service call here carries the ServiceCallContext given to the constructor,
 * and the same context is returned as the transferal-order context. After the base data loads, a
 * chain of local and server checks decides whether the take-on action is visible. Taking on runs
 * the service call, hides the action, broadcasts a TakeOnAppointmentMessage and shows a toast.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Publics.Services;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    internal class HomecarePatientRestrictedStartPageViewModel : HomecarePatientStartPageBaseViewModel
    {
        /// <summary>
        /// Must not be null; the constructor throws otherwise. It is assigned to each service
        /// caller before that caller executes.
        /// </summary>
        private readonly ServiceCallContext _context;

        private bool _isTakeOnAppointmentVisible;

        public ICommand TakeOnAppointmentCommand { get; }

        public bool IsTakeOnAppointmentVisible
        {
            get => _isTakeOnAppointmentVisible;
            set
            {
                _isTakeOnAppointmentVisible = value;
                RaisePropertyChanged(nameof(IsTakeOnAppointmentVisible));
            }
        }

        public HomecarePatientRestrictedStartPageViewModel(IAppointmentSlot patientAppointment, ServiceCallContext context) : base(patientAppointment)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            TakeOnAppointmentCommand = new AsyncCommand(obj => TakeOnAppointmentAsync());
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            IsTakeOnAppointmentVisible = await IsTakeOnCurrentAppointmentVisible();
        }

        protected override ServiceCallContext GetTransferalOrderContext()
        {
            return _context;
        }

        /// <summary>
        /// The call's result is not examined here: once the call returns, the action is hidden, the
        /// message is sent and a 5-second toast is shown.
        /// </summary>
        private async Task TakeOnAppointmentAsync()
        {
            var takeOnAppointmentServiceCaller = RepositoryService.GetRepository<IAppointmentRepository>().TakeOnAppointmentServiceCall(CurrentObject.ObjectId);
            takeOnAppointmentServiceCaller.Context = _context;
            await takeOnAppointmentServiceCaller.ExecuteAsync();

            IsTakeOnAppointmentVisible = false;

            MessagingService.Send(new TakeOnAppointmentMessage(), this);
            await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "AppointmentTakenOnRefreshRoute"), true, 5000);
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so service calls are made only for an
        /// incomplete appointment dated today. The action needs the take-on call to be available,
        /// the practitioner to differ from the current physician, and the server to allow taking
        /// on.
        /// </summary>
        private async Task<bool> IsTakeOnCurrentAppointmentVisible()
        {
            var isVisible = !((IHomecareAppointment)CurrentObject).IsComplete
                          && ((IHomecareAppointment)CurrentObject).Date == DateTime.Today;

            if (isVisible) isVisible = await IsTakeOnAppointmentAvailable();
            if (isVisible) isVisible = !await PractitionerOfCurrentAppointmentEqualsCurrentPhysician();
            if (isVisible) isVisible = await CanTakeOnCurrentAppointment();

            return isVisible;
        }

        private async Task<bool> IsTakeOnAppointmentAvailable()
        {
            var takeOnAppointmentServiceCaller = RepositoryService.GetRepository<IAppointmentRepository>()
                                            .TakeOnAppointmentServiceCall(CurrentObject.ObjectId);
            takeOnAppointmentServiceCaller.Context = _context;
            return await takeOnAppointmentServiceCaller.IsAvailableAsync();
        }

        private async Task<bool> PractitionerOfCurrentAppointmentEqualsCurrentPhysician()
        {
            var physicianServiceCaller = RepositoryService.GetRepository<ISystemRepository>().GetInputContextPhysiciansServiceCaller();
            physicianServiceCaller.Context = _context;

            var physiciansResult = await physicianServiceCaller.ExecuteAsync();
            // Only the first physician returned is compared. An empty result or a null code yields
            // false, so the chain goes on to the next check.
            return physiciansResult.Result.FirstOrDefault()?.PhysicianCode
                                        .Equals((CurrentObject as IHomecareAppointment).PractitionerId) ?? false;
        }

        private async Task<bool> CanTakeOnCurrentAppointment()
        {
            var canTakeOnAppointmentServiceCaller =
                    RepositoryService.GetRepository<IAppointmentRepository>()
                        .CanTakeOnAppointmentServiceCall(CurrentObject.ObjectId);
            canTakeOnAppointmentServiceCaller.Context = _context;

            // The server's answer decides the final visibility.
            return (bool)await canTakeOnAppointmentServiceCaller.ExecuteAsync();
        }
    }
}
