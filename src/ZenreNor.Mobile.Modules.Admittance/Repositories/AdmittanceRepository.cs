/*
 * Creates service callers for a patient's admittances and for the physician of the current
 * admittance, and picks the data template for patient measurements. The admittance list uses two
 * versioned definitions mapped to AdmittanceObject. The physician caller wraps one definition
 * without versioning. The template choice is left to VersionChecker, which is given the newer and
 * older template names.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.Repositories
{
    /// <summary>
    /// Repository klasse voor opnames en opname periodes
    /// </summary>
    public class AdmittanceRepository : Repository, IAdmittanceRepository
    {            
        /// <summary>
        /// Read in the static initializer on first use of the type, so the resource service must
        /// already be registered.
        /// </summary>
        public static string AdmittanceDisplayName = ServiceLocator.Default.GetService<IResourceService>().GetResource("Admittance", "Admittance_DisplayName");

        public AdmittanceRepository()
        {
        }

        /// <summary>
        /// request van alle openstaande opnames.
        /// </summary>
        /// <param name="viewTemplate"> filter op een datatemplate view </param>
        /// <returns> List van alle opname objecten </returns>
        public IServiceCaller<IEnumerable<IAdmittance>> GetPatientAdmittancesServiceCaller(string viewTemplate = null)
        {
            // Both definitions receive the same viewTemplate unchanged, including null.
            var getPatientAdmittancesServiceCallDefinition = new GetPatientAdmittancesServiceCallDefinition(viewTemplate);
            var getAdmittanceHist = new GetAdmittanceHistoryServiceCallDefinition(viewTemplate);
            // The history definition is passed first and the patient-admittances definition
            // second, and each result object becomes an AdmittanceObject.
            return Factory.CreateCollectionServiceCaller<IAdmittance, AdmittanceObject>(Versioner.For(getAdmittanceHist, getPatientAdmittancesServiceCallDefinition));
        }

        /// <summary>
        /// request van de behandelaar van de huidige opname.
        /// </summary>
        /// <returns> De servicecaller voor de behandelaar </returns>
        public IServiceCaller<IGeneralPractitioner> GetPhysicianFromCurrentAdmittanceServiceCaller()
        {
            var getGeneralPractitionerFromCurrentAdmittance = new GetPractitionerForCurrentAdmittanceServiceCallDefinition();
            // A single definition with no version fallback; the result is mapped to
            // GeneralPractitionerObject from the patient module.
            return Factory.CreateObjectServiceCaller<IGeneralPractitioner, GeneralPractitionerObject>(getGeneralPractitionerFromCurrentAdmittance);
        }

        public Task<string> GetActivePatientMeasurementDataTemplateAsync()
        {
            // The "_V2" template name is passed first and the older name second.
            return VersionChecker.DataTemplateVersionerAsync(
                "MeasurementPatientAdmittanceInfo_V2",
                "MeasurementPatientAdmittanceInfo");
        }
    }
}
