/*
 * Drives the enrollment flow for a scanned access code through EnrollmentViewState: it starts in
 * Introduction, moves to ScanBarcode once the scanner returns, to ValidatingEnrollment while the
 * repository requests the enrollment, and ends in EnrollmentSucceeded or falls back to
 * Introduction with a toast. On success it fills WelcomeMessage and AccountCoupled and sends an
 * EnrollmentPersistedAndSuccessMessage. The login command and a discard after success both start
 * the authentication action link.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Enrollment.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Messages;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Resources;
using JetBrains.Annotations;
using EnrollmentViewState = ZenreNor.Mobile.Modules.Enrollment.Models.EnrollmentViewState;

namespace ZenreNor.Mobile.Modules.Enrollment.ViewModels
{
    public class RequestEnrollmentViewModel : Core.Mvvm.ViewModel
    {
        private EnrollmentViewState _enrollmentViewState;
        private string              _welcomeMessage;
        private string              _accountCoupled;

        public RequestEnrollmentViewModel()
        {
            IsUserAuthenticationRequired = false;
            // The view opens in Introduction; the constructor sets it through the property so
            // change notification fires.
            EnrollmentViewState = EnrollmentViewState.Introduction;

            ScanQrCodeCommand = new AsyncCommand((object obj) => ScanQRCodeAsync());
            LoginScreenCommand = new AsyncCommand((object obj) => LogOnAsync());
        }

        private Task SetEnrollmentViewStateAsync(EnrollmentViewState viewState)
        {
            return SetEnrollmentViewStateAsync(viewState, string.Empty);
        }

        /// <summary>
        /// The toast is started but not awaited, and a completed task is returned, so callers
        /// continue at once after the state change; an empty message shows no toast.
        /// </summary>
        private Task SetEnrollmentViewStateAsync(EnrollmentViewState viewState, string toastMessage)
        {
            EnrollmentViewState = viewState;

            if (!string.IsNullOrEmpty(toastMessage))
            {
                NavigationService.ShowToastAsync(toastMessage, true, 8000).ConfigureAwait(false);
            }

            return Task.FromResult(0);
        }

        public EnrollmentViewState EnrollmentViewState
        {
            get => _enrollmentViewState;
            private set
            {
                _enrollmentViewState = value;
                RaisePropertyChanged(nameof(EnrollmentViewState));
            }
        }

        public string WelcomeMessage
        {
            get => _welcomeMessage;
            private set
            {
                _welcomeMessage = value;
                RaisePropertyChanged(nameof(WelcomeMessage));
            }
        }

        public string AccountCoupled
        {
            get => _accountCoupled;
            private set
            {
                _accountCoupled = value;
                RaisePropertyChanged(nameof(AccountCoupled));
            }
        }

        public ICommand ScanQrCodeCommand { get; }

        public ICommand LoginScreenCommand { get; }

        /// <inheritdoc />
        protected override Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            // Once an enrollment succeeded, leaving the view starts authentication instead of the
            // normal discard, which is then not run.
            if (EnrollmentViewState == EnrollmentViewState.EnrollmentSucceeded)
            {
                return LogOnAsync();
            }

            return base.DiscardAsync(e);
        }

        private Task LogOnAsync()
        {
            return ActionLink.ExecuteAsync("Authentication/StartAuthentication", true);
        }

        private async Task ScanQRCodeAsync()
        {
            var scanResult = await ActionLink
                .ExecuteAsync<ScannedBarcodeResult>("Barcode/GetBarcodeScanResult", ResourceService.GetResource("Enrollment", "ScanAccesscode_Title"), ResourceService.GetResource("Enrollment", "ScanAccesscode"));

            // The state changes only after the scanner action returns, whatever its outcome.
            await SetEnrollmentViewStateAsync(EnrollmentViewState.ScanBarcode);

            // Four outcomes: success with data requests the enrollment; success without data logs
            // an error and shows V2_EnrollmentNotCompleted with 5016; failure without data returns
            // to Introduction silently; failure with data shows V2_NoCamera with 1005. Result must
            // be non-null in every outcome, since both branches read its Data.
            if (scanResult.IsSucceeded)
            {
                if (string.IsNullOrEmpty(scanResult.Result.Data))
                {
                    LogService.LogError("Scan result is invalid");

                    await SetEnrollmentViewStateAsync(EnrollmentViewState.Introduction, string.Format(ResourceService.GetResource("Enrollment", "V2_EnrollmentNotCompleted"), 5016));
                }
                else
                {
                    await RequestEnrollmentAsync(scanResult.Result.Data);
                }
            }
            else if (string.IsNullOrEmpty(scanResult.Result.Data))
            {
                await SetEnrollmentViewStateAsync(EnrollmentViewState.Introduction);
            }
            else
            {
                await SetEnrollmentViewStateAsync(EnrollmentViewState.Introduction, string.Format(ResourceService.GetResource("Enrollment", "V2_NoCamera"), 1005));
            }
        }

        /// <summary>
        /// Requests a new enrollment for the given enrollmentCode
        /// </summary>
        private async Task RequestEnrollmentAsync(string enrollmentCode)
        {
            await SetEnrollmentViewStateAsync(EnrollmentViewState.ValidatingEnrollment);

            // The raw scanned text is passed on unchanged as the enrollment code.
            var enrollmentRequestStatus = await RepositoryService.GetRepository<IEnrollmentV2Repository>().RequestEnrollmentAsync(enrollmentCode);

            // On failure the scan command's CanExecute is re-evaluated; the cast relies on the
            // constructor creating ScanQrCodeCommand as an AsyncCommand.
            if (!enrollmentRequestStatus.IsSucceeded)
            {
                ((AsyncCommand)ScanQrCodeCommand).InvalidateCanExecute();

                // The failing StatusCode is formatted into V2_EnrollmentNotCompleted, the same
                // message used for an empty scan.
                await SetEnrollmentViewStateAsync(EnrollmentViewState.Introduction, string.Format(ResourceService.GetResource("Enrollment", "V2_EnrollmentNotCompleted"), enrollmentRequestStatus.StatusCode));
            }
            else
            {
                await SetEnrollmentSuccessAsync(enrollmentRequestStatus.UserDescription, enrollmentRequestStatus.EnrollmentType);

                // The message is sent only after the success state is set, and skipped when no
                // MessagingService is available.
                MessagingService?.Send(new EnrollmentPersistedAndSuccessMessage(), this);
            }
        }

        private async Task SetEnrollmentSuccessAsync([CanBeNull] string userDescription, EnrollmentType enrollmentType)
        {
            // A Device enrollment uses V2_EnrollmentSucceeded, any other type V2_Welcome; a null
            // userDescription formats as an empty string.
            WelcomeMessage = enrollmentType == EnrollmentType.Device ? string.Format(ResourceService.GetResource("Enrollment", "V2_EnrollmentSucceeded"), userDescription)
                                     : string.Format(ResourceService.GetResource("Enrollment", "V2_Welcome"), userDescription);

            // AccountCoupled names the coupled target with the V2_Device or V2_Account resource by
            // the same type test.
            AccountCoupled = string.Format(ResourceService.GetResource("Enrollment", "V2_AccountCoupled"),
                                           enrollmentType == EnrollmentType.Device ? ResourceService.GetResource("Enrollment", "V2_Device") :
                                           ResourceService.GetResource("Enrollment", "V2_Account"));

            await SetEnrollmentViewStateAsync(EnrollmentViewState.EnrollmentSucceeded);
        }
    }
}
