/*
 * Lists the active persisted enrollments and lets the user add or remove them. Enrollments is
 * reloaded from IEnrollmentV2Repository on initialization, after a removal and after the add flow
 * returns; removing the last one commits and closes the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Resources;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Modules.Enrollment.ViewModels
{
    public class ConnectionEnrollmentsViewModel : ViewModel
    {
        public Command AddEnrollmentCommand { get; private set; }

        public Command RemoveEnrollmentCommand { get; private set; }

        private IEnumerable<Publics.Models.Enrollment> _enrollments;

        public IEnumerable<Publics.Models.Enrollment> Enrollments
        {
            get => _enrollments;
            private set
            {
                _enrollments = value;
                // Bound views are notified on every reload, even when the list is unchanged.
                RaisePropertyChanged(nameof(Enrollments));
            }
        }

        public ConnectionEnrollmentsViewModel()
        {
            IsUserAuthenticationRequired = false;

            AddEnrollmentCommand = new AsyncCommand(async (obj) => await DoAddEnrollmentAsync());
            // The command parameter must be an Enrollment; any other non-null object fails the
            // cast. Removal runs with the activity indicator shown.
            RemoveEnrollmentCommand = new AsyncCommand(async (obj) =>
                await DoRemoveEnrollmentAsync((Publics.Models.Enrollment)obj).WithActivityIndicatorAsync(this));
        }

        /// <inheritdoc />
        protected override Task InitializeDataAsync()
        {
            return GetPersistedEnrollmentDataAsync();
        }

        private async Task DoRemoveEnrollmentAsync(Publics.Models.Enrollment enrollment)
        {
            // The confirmation text depends only on whether the enrollment implements
            // IDeviceEnrollment, regardless of its EnrollmentType; user enrollments get their
            // CalculatedUserDescription formatted in.
            if (await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Enrollment", "EnrollmentRemoveApproval_Title"),
                    enrollment is IDeviceEnrollment ? ResourceService.GetResource("Enrollment", "DeviceEnrollmentRemoveApproval") : string.Format(ResourceService.GetResource("Enrollment", "UserEnrollmentRemoveApproval"), enrollment.CalculatedUserDescription),
                    ResourceService.GetResource("Commands", "RemoveCommand"),
                    ResourceService.GetResource("Commands", "CancelCommand")))
            {
                try
                {
                    // The delete completes before the reload below, and a failing delete reaches
                    // the catch block.
                    await RepositoryService.GetRepository<IEnrollmentV2Repository>().DeleteEnrollmentAsync(enrollment);
                    await GetPersistedEnrollmentDataAsync();
                    // Only a loaded, empty list closes the view; a null result from the repository
                    // leaves it open.
                    if (Enrollments?.Any() == false)
                    {
                        await CommitAndCloseAsync();
                    }
                }
                catch (Exception e)
                {
                    // Delete and reload failures alike end up here; the list keeps whatever was
                    // last loaded.
                    LogService.LogWarning("Failed to remove enrollment: " + e.Message);

                    await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Enrollment", "EnrollmentRemovedFailure_Title"),
                                              ResourceService.GetResource("Enrollment", "EnrollmentRemovedFailure"));
                }
            }
        }

        private async Task GetPersistedEnrollmentDataAsync()
        {
            Enrollments = await RepositoryService.GetRepository<IEnrollmentV2Repository>().GetActivePersistedEnrollmentsAsync();
        }

        /// <inheritdoc />
        protected override object DetermineDiscardResult()
        {
            return false;
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            return true;
        }

        private async Task DoAddEnrollmentAsync()
        {
            // The empty continuation swallows any failure or cancellation of the request
            // enrollment flow, so the list is always reloaded afterwards.
            await ActionLink.ExecuteAsync("Enrollment/ShowRequestEnrollment").ContinueWith(t => { });
            await GetPersistedEnrollmentDataAsync();
        }
    }
}
