/*
 * Produces a single-value fluid balance summary for a patient or an admittance. The caller first
 * gets a template from GetFluidBalanceTemplateAsync, which returns only templates whose context is
 * PAT or OPN, or null. It then passes that template to InitializeFluidBalanceAsync. That method
 * picks the data object from the template's context, runs the current-balance call with a totals
 * view, and publishes either the numeric total or a localized message through FluidBalanceSummary.
 * Services are looked up from the default service locator on each use, not cached.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Balance.Publics.Models;
using ZenreNor.Mobile.Modules.Balance.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Balance.Utilities
{
    public class FluidBalanceSummaryUtility : Notifier
    {
        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Typed as object because it holds either a localized message string or the numeric Total.
        /// It starts as an empty string, so a bound view shows nothing until loading finishes.
        /// </summary>
        private object _fluidBalanceSummary = string.Empty;
        public object FluidBalanceSummary
        {
            get { return _fluidBalanceSummary; }
            private set { SetProperty(ref _fluidBalanceSummary, value); }
        }

        /// <summary>
        /// Load a minimal version of the last total of the fluid balance.
        /// </summary>
        /// <param name="template">Is already loaded in the forehand because we know already that we support the current template.</param>
        /// <param name="patientContainer">The container database object for the patient (we support admittance and patient templates).</param>
        public async Task InitializeFluidBalanceAsync(IFluidBalanceTemplate template, IObjectModel patientContainer)
        {
            // If either input is null, the method returns without touching the summary.
            if (template == null || patientContainer == null)
            {
                return;
            }

            HiXObjectReference dataObjectId;
            switch (template.ContextTypeId)
            {
                case "PAT":
                    // The container is cast to IPatientInfo to read the patient number, so for a
                    // PAT template it must be patient info.
                    dataObjectId = new HiXObjectReference("PATIENT_PATIENT", (patientContainer as IPatientInfo).PatientNumber);
                    break;

                case "OPN":
                    // For an admittance context the reference comes from an action link. A null
                    // reference means there is no admittance, and it is shown as a message rather
                    // than logged.
                    var admittanceObjectReference = await MacAllan.ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/CurrentAdmittanceReferenceForPatient", patientContainer);

                    if (admittanceObjectReference == null)
                    {
                        FluidBalanceSummary = ResourceService.GetResource("FluidBalance", "NoAdmittanceAvailable");
                        return;
                    }

                    dataObjectId = admittanceObjectReference;
                    break;

                default:
                    // This should be already catched in the call GetFluidBalanceTemplateAsync.
                    LogService.LogError($"Earlier call to {nameof(GetFluidBalanceTemplateAsync)} should prevent invalid {nameof(IFluidBalanceTemplate.ContextTypeId)} ({template.ContextTypeId})");
                    return;
            }

            // No data template is passed; the only view given is the application view folder plus
            // FluidBalanceDetailInfoSummaryTotal.
            var balanceServiceCaller = RepositoryService.GetRepository<IFluidBalanceRepository>().GetCurrentFluidBalanceServiceCaller(dataObjectId, template.ObjectId, null, $"{ApplicationInfo.ApplicationViewFolder}FluidBalanceDetailInfoSummaryTotal");

            // There are three outcomes. A call that did not execute or returned null shows
            // BalanceLoadError. A result without Total shows FieldDoesNotExist, filled with the
            // localized Total label. Otherwise the number itself becomes the summary.
            var result = await balanceServiceCaller.ExecuteAsync();
            if (result.DidExecute)
            {
                if (result.Result == null)
                {
                    FluidBalanceSummary = ResourceService.GetResource("FluidBalance", "BalanceLoadError");
                    return;
                }

                if (!result.Result.Total.HasValue)
                {
                    FluidBalanceSummary = string.Format(ResourceService.GetResource("FluidBalance", "FieldDoesNotExist"), ResourceService.GetResource("FluidBalance", "Total"));
                    return;
                }

                FluidBalanceSummary = result.Result.Total;
            }
            else
            {
                FluidBalanceSummary = ResourceService.GetResource("FluidBalance", "BalanceLoadError");
            }
        }

        /// <summary>
        /// Load the template for the current fluid balance setting.
        /// </summary>
        /// <returns>The template. The ObjectId refers to the TemplateId.</returns>
        public async Task<IFluidBalanceTemplate> GetFluidBalanceTemplateAsync()
        {
            // Every failure case returns null: caller unavailable, call not executed, no result,
            // or an unsupported context. Callers therefore need only a null check before
            // InitializeFluidBalanceAsync.
            var templateServiceCaller = RepositoryService.GetRepository<IFluidBalanceRepository>().GetFluidBalanceTemplateFromSettingServiceCaller();

            if (!await templateServiceCaller.IsAvailableAsync())
            {
                return null;
            }

            var templateResult = await templateServiceCaller.ExecuteAsync();

            // We require a template in order to execute other calls
            if (!templateResult.DidExecute || templateResult.Result == null)
            {
                return null;
            }

            // We cannot support any other contexts
            switch (templateResult.Result.ContextTypeId)
            {
                case "PAT":
                case "OPN":
                    break;

                default:
                    // An unsupported context is logged as a warning with its id and is not shown
                    // to the user.
                    var infoMessage = string.Format(ResourceService.GetResource("FluidBalance", "UnsupportedTemplateContext"), templateResult.Result.ContextTypeId);
                    LogService.LogWarning(infoMessage);
                    return null;
            }

            return templateResult.Result;
        }
    }
}
