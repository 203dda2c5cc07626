/*
 * Caches which consult report features the server supports for the current user, so screens can
 * read plain flags without repeating service calls. Callers run InitializeReportAvailabiltyAsync
 * before InitializeAdditionalReportFunctionalityAvailabiltyAsync, because the second branches on
 * IsNewReportFilteringAvailable, which only the first sets. Each initializer runs its probes once
 * and then sets a guard flag. A logged-off message resets every flag and the care instance type,
 * so the next user probes the server again.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Repositories;

namespace ZenreNor.Mobile.Modules.Consult.Utilities
{
    public class ConsultReportDataHolder
    {
        /// <summary>
        /// Created on first access to Instance; the private constructor keeps any other instance
        /// from being made.
        /// </summary>
        private static ConsultReportDataHolder _instance;
        
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static ConsultReportDataHolder Instance => _instance ?? (_instance = new ConsultReportDataHolder());

        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        #region Consult Report Functionality

        /// <summary>
        /// The care types of the current user (myCareContext).
        /// </summary>
        public CareInstanceType CareInstanceType { get; set; }

        /// <summary>
        /// true if Consult Report should be displayed; otherwise false.
        /// </summary>
        public bool IsConsultReportAvailable { get; set; }

        /// <summary>
        /// true if new report filtering (using PrimaryCareContext) should be used; otherwise false.
        /// </summary>
        public bool IsNewReportFilteringAvailable { get; set; }

        /// <summary>
        /// true if PrimaryCareContext is supported on the server; otherwise false.
        /// </summary>
        public bool IsPrimaryCareAvailable { get; set; }

        /// <summary>
        /// true if PrimaryCareEpisodes are available to filter on.
        /// </summary>
        public bool SupportsPrimaryCareEpisodeFilter { get; set; }

        /// <summary>
        /// True if SearchInRegistration is supported on the server; otherwise false.
        /// </summary>
        public bool SupportsSearchInSecondaryCareReport { get; set; }

        /// <summary>
        /// True if Report (RegistrationIndicator) is supported on the server; otherwise false.
        /// </summary>
        public bool SupportsEditSecondaryCareReportRegistrations { get; set; }


        /// <summary>
        /// Set only after all three probes finish, so a probe that throws leaves this false and the
        /// next call retries all of them.
        /// </summary>
        private bool AvailabilityInitialized { get; set; }

        private bool AdditionalReportFunctionalityAvailabilityInitialized { get; set; }

        #endregion Consult Report Functionality

        private ConsultReportDataHolder()
        {
            // Starts with an empty CareInstanceType so readers get an object rather than null
            // before GetCareInstanceTypeAsync succeeds; Clear restores the same default.
            CareInstanceType = new CareInstanceType();

            // The handler stays registered for as long as the singleton lives, so every logoff in
            // the session triggers Clear.
            MessagingService.Subscribe<UserLoggedOffMessage>(
                this,
                message =>
                {
                    Clear();
                });
        }

        /// <summary>
        /// Method to initialize the availability settings related to the consult report.
        /// </summary>
        public async Task InitializeReportAvailabiltyAsync()
        {
            if (AvailabilityInitialized) return;

            // The three probes write to different properties, so they can run in parallel with no
            // ordering between them.
            await Task.WhenAll(new[]
            {
                GetIsConsultReportAvailableAsync(),
                GetCareInstanceTypeAsync(),
                GetIsPrimaryCareAvailableAsync()
            });

            AvailabilityInitialized = true;
        }

        /// <summary>
        /// Method to initialize the additional functionality availability settings related to the consult report.
        /// </summary>
        public async Task InitializeAdditionalReportFunctionalityAvailabiltyAsync()
        {
            if (AdditionalReportFunctionalityAvailabilityInitialized) return;

            // The new filtering path implies search and edit support for secondary care reports,
            // so both are set to true without asking the server; only the episode filter is still
            // queried.
            if (IsNewReportFilteringAvailable)
            {
                SupportsEditSecondaryCareReportRegistrations = true;
                SupportsSearchInSecondaryCareReport = true;
                SupportsPrimaryCareEpisodeFilter = await ConsultReportRepository.Instance
                    .SupportsPrimaryCareEpisodeFilter();
            }
            else
            {
                // On the older path each feature is queried separately, and
                // SupportsPrimaryCareEpisodeFilter keeps its current value, which is false after
                // construction or Clear.
                await Task.WhenAll(new[]
                {
                    GetSupportsSearchInRegistrationAsync(),
                    GetSupportsEditReportRegistrationAsync()
                });
            }

            AdditionalReportFunctionalityAvailabilityInitialized = true;
        }

        private async Task GetCareInstanceTypeAsync()
        {
            var serviceCaller = ConsultReportRepository.Instance.GetMyCareInstanceTypeServiceCaller();
            // If the service is unavailable, the call does not execute or the result is null,
            // CareInstanceType keeps its previous value, such as the empty default.
            if (await serviceCaller.IsAvailableAsync())
            {
                var serviceCallResult = await serviceCaller.ExecuteAsync();
                if (serviceCallResult.DidExecute && serviceCallResult.Result != null)
                {
                    CareInstanceType = (CareInstanceType) serviceCallResult.Result;
                }
            }
        }

        private async Task GetIsConsultReportAvailableAsync()
        {
            var serviceCaller = ConsultReportRepository.Instance.IsConsultReportEnabledServiceCaller();
            if (await serviceCaller.IsAvailableAsync())
            {
                var serviceCallResult = await serviceCaller.ExecuteAsync();
                // A call that did not execute leaves IsConsultReportAvailable unchanged, which is
                // false after Clear.
                if (serviceCallResult.DidExecute)
                {
                    IsConsultReportAvailable = serviceCallResult.Result;
                }
            }
        }

        private async Task GetIsPrimaryCareAvailableAsync()
        {
            IsPrimaryCareAvailable = await ConsultReportRepository.Instance.SupportsPrimaryCareAsync();
            // New report filtering is tied directly to primary care support, so the two flags
            // always hold the same value after this probe.
            IsNewReportFilteringAvailable = IsPrimaryCareAvailable;
        }

        private async Task GetSupportsEditReportRegistrationAsync()
        {
            SupportsEditSecondaryCareReportRegistrations
                = await ConsultReportRepository.Instance.SupportsEditReportRegistrationAsync();
        }

        private async Task GetSupportsSearchInRegistrationAsync()
        {
            SupportsSearchInSecondaryCareReport = await ConsultReportRepository.Instance.SupportsSearchInRegistrationAsync();
        }

        /// <summary>
        /// Returns the holder to its constructed state. The two guard flags must be reset as well,
        /// or the initializers would return early and leave the cleared values in place for the
        /// next user.
        /// </summary>
        private void Clear()
        {
            IsConsultReportAvailable = false;
            IsPrimaryCareAvailable = false;
            IsNewReportFilteringAvailable = false;
            SupportsSearchInSecondaryCareReport = false;
            SupportsEditSecondaryCareReportRegistrations = false;
            SupportsPrimaryCareEpisodeFilter = false;

            AvailabilityInitialized = false;
            AdditionalReportFunctionalityAvailabilityInitialized = false;

            CareInstanceType = new CareInstanceType();
        }
    }
}
