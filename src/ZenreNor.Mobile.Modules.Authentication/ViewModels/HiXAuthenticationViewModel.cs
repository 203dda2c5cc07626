using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Messages.Connectivity;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Helpers;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Authentication.ViewModels
{
    /// <summary>
    /// Signs in with user name and password on the current environment of the current enrollment,
    /// trying its connections in order until one succeeds.
    /// </summary>
    internal sealed class HiXAuthenticationViewModel : AuthenticationWithLogOnGroupViewModel<HiXAuthenticationMethod>
    {
        private string _password;

        /// <summary>
        /// Shows the failure text that the authentication method reports.
        /// </summary>
        public HiXAuthenticationViewModel()
        {
            MessagingService.Subscribe<LoginExceptionMessage>(this, message =>
            {
                ErrorMessageText = message.Message;
                ShowErrorMessage();
            });
        }

        /// <summary>
        /// The password typed in.
        /// </summary>
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        /// <inheritdoc />
        protected override async Task StartLogOnAsync()
        {
            CheckEnrollment(CurrentEnrollment);
            HideErrorMessage();

            var enrolledEnvironment = CurrentEnrollment.Configuration.CurrentEnvironment;
            // A device enrollment signs in the user typed in; a user enrollment its own user.
            var userId = CurrentEnrollment.UserName;
            var username = IsDeviceEnrollment ? Username : userId;
            var selectedEnvironment = new SelectedEnvironment(enrolledEnvironment.Environment.Id, enrolledEnvironment.Environment.Name, $"hix://{enrolledEnvironment.Environment.Id}/{userId}");
            var enrollmentCredentials = await RepositoryService.GetRepository<IEnrollmentV2Repository>().GetEnrollmentCredentialsAsync(CurrentEnrollment);

            foreach (var connectionInfo in await EnrollmentHelper.CalculateConnectionInfosAsync(enrolledEnvironment))
            {
                await ApplicationServices.Instance.InitializeConnectionAsync(connectionInfo);
                if (await AuthenticationMethod.LogOnAsync(userId, username, Password, connectionInfo, enrollmentCredentials, selectedEnvironment))
                {
                    ServiceLocator.Default.GetService<IEnrollmentService>().SetSelectedEnvironment(selectedEnvironment);
                    await CommitResultAsync();
                    return;
                }
            }

            ShowErrorMessage();
        }

        /// <inheritdoc />
        public override bool CanDiscard() => false;

        /// <inheritdoc />
        protected override object DetermineCommitResult() => true;

        /// <inheritdoc />
        protected override object DetermineDiscardResult() => false;

        /// <inheritdoc />
        protected override void Dispose()
        {
            MessagingService.Unsubscribe<LoginExceptionMessage>(this);
            base.Dispose();
        }
    }
}
