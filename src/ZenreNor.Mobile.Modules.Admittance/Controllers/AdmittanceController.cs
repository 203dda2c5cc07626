/*
 * Provides actions that turn a patient's admittance into an object reference.
 * FindAdmittanceReferenceForPatient first runs the current-admittance action through ActionLink.
 * When that gives no reference, it falls back to SelectAdmittanceReferenceForPatient, which loads
 * the admittances and lets the user pick one from a searchable list. The current-admittance and
 * surgical-procedure lookups turn a void reference into an ActionResult wrapping null instead of
 * passing it on.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Helpers;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.Controllers
{
#pragma warning disable CS1591
    /// <summary>
    /// Public actions for Admittance.
    /// </summary>    
    [LogicClassId(Constants.ClassIds.Admittance)]
    internal sealed class AdmittanceController : ActionController
    {
        /// <summary>
        /// The service is looked up from the service locator on every access, not cached.
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        public async Task<ActionResult<HiXObjectReference>> CurrentAdmittanceReferenceForPatient(IPatientInfo patient)
        {
            var admittance = await PatientCurrentClinicalDataHelper.GetCurrentAdmittanceReferenceForPatient(patient);
            // A void reference counts as no reference, so callers get an ActionResult wrapping
            // null.
            if (admittance != null && !admittance.IsVoid)
            {
                return new ActionResult<HiXObjectReference>(admittance);
            }

            return new ActionResult<HiXObjectReference>(null);
        }

        /// <summary>
        /// Same null and void handling as the current-admittance lookup, but for the surgical
        /// procedure reference taken from the current admittance.
        /// </summary>
        public async Task<ActionResult<HiXObjectReference>> CurrentSurgicalProcedureReferenceForPatient(IPatientInfo patient)
        {
            var admittance = await PatientCurrentClinicalDataHelper.GetSurgicalProcedureReferenceFromCurrentAdmittance(patient);
            if (admittance != null && !admittance.IsVoid)
            {
                return new ActionResult<HiXObjectReference>(admittance);
            }

            return new ActionResult<HiXObjectReference>(null);
        }

        public async Task<ActionResult<HiXObjectReference>> FindAdmittanceReferenceForPatient(IPatientInfo patient)
        {
            // A null patient returns null itself rather than an ActionResult wrapping null, so
            // callers must handle both.
            if (patient == null)
                return null;

            // Runs the current-admittance action by its route through ActionLink. A null reference
            // from it leads to manual selection below.
            var admittance = await ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/CurrentAdmittanceReferenceForPatient", patient);

            if (admittance != null)
            {
                return new ActionResult<HiXObjectReference>(admittance);
            }
            else
            {
                // Name keeps the selection route on this controller. The selection can still give
                // null when the user makes no choice.
                return new ActionResult<HiXObjectReference>(await ActionLink.ExecuteAsync<HiXObjectReference>(
                            Name + "/SelectAdmittanceReferenceForPatient"));
            }
        }

        public async Task<ActionResult<HiXObjectReference>> SelectAdmittanceReferenceForPatient()
        {
            var repository = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IAdmittanceRepository>();
            var admittances = (await repository.GetPatientAdmittancesServiceCaller(ApplicationInfo.ApplicationViewFolder + "MeasurementAdmittanceInfo").ExecuteAsync()).Result;
            string getAdmittanceInfoDisplayValue(IAdmittance info)
            {
                // The list text is the admission moment in the general short "g" format. The
                // discharge moment is appended only when it is later than admission. A null
                // discharge makes the lifted comparison false, so an open admittance shows only
                // its start.
                var text = info.AdmittanceDateTime.ToString("g");
                if (info.DischargeDateTime > info.AdmittanceDateTime)
                {
                    text += " " + ResourceService.GetResource("Admittance", "UpToAndIncluding")
                        + " " + info.DischargeDateTime.Value.ToString("g");
                }

                return text;
            }

            IAdmittance selectedAdmittance = null;
            if (!await ServiceLocator.Default.GetService<INavigationService>().SelectObjectWithFreeText(
                    admittances,
                    ResourceService.GetResource("Admittance", "SelectAdmittance"),
                    ResourceService.GetResource("Admittance", "SelectAdmittance"),
                    getAdmittanceInfoDisplayValue,
                    null,
                    (str, admittance) => getAdmittanceInfoDisplayValue(admittance).Contains(str),
                    admittance => selectedAdmittance = admittance,
                    false,
                    admittanceInfo =>
                    {
                        // The subtitle is the treatment information, or else the specialist, with
                        // the specialism appended in parentheses. With neither, the specialism
                        // stands alone. For example, empty treatment, specialist "A" and
                        // specialism "B" give "A (B)". An all-blank result becomes null.
                        var subInfo = admittanceInfo.TreatmentInformation?.Trim();
                        if (string.IsNullOrWhiteSpace(subInfo))
                        {
                            subInfo = admittanceInfo.Specialist?.Trim();
                        }

                        if (!string.IsNullOrWhiteSpace(subInfo))
                        {
                            if (!string.IsNullOrWhiteSpace(admittanceInfo.Specialism))
                            {
                                subInfo += " (" + admittanceInfo.Specialism.Trim() + ")";
                            }
                        }
                        else
                        {
                            subInfo = admittanceInfo.Specialism?.Trim();
                        }

                        return string.IsNullOrWhiteSpace(subInfo) ? null : subInfo;
                    },
                    false,
                    admittanceInfo => admittanceInfo.StatusImage))
            {
                // A false return from the selection dialog yields an ActionResult wrapping null.
                return new ActionResult<HiXObjectReference>(null);
            }

            // The null-conditional covers a successful dialog that left nothing selected.
            return new ActionResult<HiXObjectReference>(selectedAdmittance?.ObjectId);
        }

    }
#pragma warning restore CS1591
}
