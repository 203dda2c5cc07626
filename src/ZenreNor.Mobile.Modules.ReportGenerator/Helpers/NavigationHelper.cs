/*
 * Opens the page of the patient referenced by a selected report result, after an access check. It
 * reads the patient number, asks the authorization service, loads the patient by number and then
 * asks the application service to show the page, optionally a read-only default page. Each step
 * ends silently when its check fails.
 */
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Helpers
{
    internal static class NavigationHelper
    {
        internal static async Task ShowAuthorizedPatientPage(ObjectModel selectedResult, ViewModel parent, bool showReadOnlyPage)
        {
            // A missing or non-string value becomes an empty string, which the next check turns
            // into an early return.
            string patientNumber = selectedResult["PatientNumber"].Value as string ?? "";

            if (string.IsNullOrEmpty(patientNumber))
            {
                return;
            }

            var patientAuthorizationService = ServiceLocator.Default.GetService<IPatientAuthorizationService>();
            var authorizationResult = await patientAuthorizationService.AuthorizeForPatientAsync(patientNumber);

            if (!authorizationResult.IsAuthorized)
            {
                return;
            }

            var repositoryService = ServiceLocator.Default.GetService<IRepositoryService>();
            // Only the first patient returned for the number is used; an empty result shows
            // nothing.
            var patient = (await repositoryService.GetRepository<IPatientRepository>()
                                                                .PatientsByNumberServiceCaller(patientNumber).ExecuteAsync())
                .Result
                .FirstOrDefault();
            
            if (patient != null)
            {
                // Stays null when no read-only page is wanted, and that null is passed on
                // unchanged to ShowAuthorizedPageAsync.
                IViewViewModelPair? viewViewModelPair = null;
                if (showReadOnlyPage)
                {
                    viewViewModelPair = await ServiceLocator.Default.GetService<IApplicationService>()
                                            .GetDefaultReadOnlyPageAsync(patient);
                }

                // The activity indicator wraps only this final call, not the authorization and
                // lookup steps before it.
                await ServiceLocator.Default.GetService<IApplicationService>()
                    .ShowAuthorizedPageAsync(patient, viewViewModelPair).WithActivityIndicatorAsync(parent);
            }
        }
    }
}
