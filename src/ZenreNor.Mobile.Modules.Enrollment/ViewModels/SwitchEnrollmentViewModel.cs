/*
 * Lets the user pick one environment among all environments of all active enrollments.
 * InitializeDataAsync loads the last used enrollment and then the enrollments; setting Enrollments
 * flattens them into sorted EnvironmentWithEnrollment pairs and preselects one. Choosing another
 * pair stores its environment id as LastUsedEnvironmentId, persists that enrollment, sends
 * EnrollmentSwitchPersistedMessage once persisting finishes, and closes the view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Enrollment.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Messages;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Enrollment.ViewModels
{
    internal class SwitchEnrollmentViewModel : ViewModel
    {
        private IEnumerable<Publics.Models.Enrollment> _enrollments;
        private IEnumerable<EnvironmentWithEnrollment> _environmentsWithEnrollment;
        private Publics.Models.Enrollment _lastUsedEnrollment;
        private EnvironmentWithEnrollment _selectedEnvironment;

        public SwitchEnrollmentViewModel()
        {
            IsUserAuthenticationRequired = false;
        }

        public IEnumerable<Publics.Models.Enrollment> Enrollments
        {
            get => _enrollments;
            private set
            {
                _enrollments = value;
                RaisePropertyChanged(nameof(Enrollments));

                // Sorted by institution description, then user description; the sort is stable, so
                // each enrollment keeps its environments in configuration order. ToArray runs the
                // iterator once.
                EnvironmentsWithEnrollment = CreateEnvironmentsWithEnrollment().OrderBy(environment => environment.Enrollment.CalculatedHealthcareInstitutionDescription).ThenBy(environment => environment.Enrollment.CalculatedUserDescription).ToArray();
                CalculateInitialSelectedEnvironment();
            }
        }

        private IEnumerable<EnvironmentWithEnrollment> CreateEnvironmentsWithEnrollment()
        {
            foreach (var enrollment in Enrollments)
            {
                foreach (var x in enrollment.Configuration.Environments)
                {
                    yield return new EnvironmentWithEnrollment(x.Environment, enrollment);
                }
            }
        }

        private void CalculateInitialSelectedEnvironment()
        {
            // Matches the last used enrollment's id together with its current environment's id;
            // with no last used enrollment or no match, the first pair in sorted order is used,
            // and First throws when no enrollment has any environment.
            _selectedEnvironment = EnvironmentsWithEnrollment.FirstOrDefault(x => x.Enrollment.Id == _lastUsedEnrollment?.Id && x.Environment.Id == _lastUsedEnrollment?.Configuration.CurrentEnvironment.Environment.Id);

            if (_selectedEnvironment == null)
            {
                _selectedEnvironment = EnvironmentsWithEnrollment.First();
            }

            RaisePropertyChanged(nameof(SelectedEnvironment));
        }

        public IEnumerable<EnvironmentWithEnrollment> EnvironmentsWithEnrollment
        {
            get => _environmentsWithEnrollment;
            private set
            {
                _environmentsWithEnrollment = value;
                RaisePropertyChanged(nameof(EnvironmentsWithEnrollment));
            }
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // The last used enrollment must load first, because the Enrollments setter computes
            // the initial selection from it.
            _lastUsedEnrollment = await RepositoryService.GetRepository<IEnrollmentV2Repository>().GetLastUsedEnrollmentAsync();
            Enrollments = await RepositoryService.GetRepository<IEnrollmentV2Repository>().GetActivePersistedEnrollmentsAsync();
        }

        public EnvironmentWithEnrollment SelectedEnvironment
        {
            get => _selectedEnvironment;
            set
            {
                // The initial selection writes the field directly, so it is not persisted; only a
                // different value set here is.
                if (value == _selectedEnvironment) return;
                _selectedEnvironment = value;

                SelectedEnvironment.Enrollment.Configuration.LastUsedEnvironmentId = SelectedEnvironment.Environment.Id;

                // Persisting is not awaited; ContinueWith sends the message whether the persist
                // succeeded or failed.
                RepositoryService.GetRepository<IEnrollmentV2Repository>().PersistEnrollment2Async(SelectedEnvironment.Enrollment).ContinueWith((_) =>
                {
                    MessagingService.Send(new EnrollmentSwitchPersistedMessage(), this);
                });

                // Closing is queued on the UI thread without waiting for the persist to finish.
                ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(async () => await CommitAndCloseAsync());
            }
        }
    }
}
