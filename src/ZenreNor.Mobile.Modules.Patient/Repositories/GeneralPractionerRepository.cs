using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions;
using ServiceLocator = ZenreNor.Mobile.Core.ServiceLocator;

namespace ZenreNor.Mobile.Modules.Patient.Repositories
{
    /// <summary>
    /// A <see cref="IGeneralPractitionerRepository"/> implementation to read <see cref="GeneralPractitionerObject"/>s from HiX.
    /// </summary>
    public class GeneralPractionerRepository : Repository, IGeneralPractitionerRepository
    {
        /// <summary>
        /// The class ID of the general practitioner object used in HiX.
        /// </summary>
        public static string GeneralPractitionerClassId = "DOSSIER_PATSDOSS";

        /// <summary>
        /// Resolved once, when the class is first used, so a later change of UI culture does not
        /// update this value. It reads the same resource key as the patient display name.
        /// </summary>
        internal static string GeneralPractitionerDisplayName = ServiceLocator.Default.GetService<IResourceService>().GetResource("Patient", "Patient_DisplayName");

        /// <summary>
        /// Creates a caller for the GeneralPractitionerObject.
        /// </summary>
        /// <returns>An <see cref="IServiceCaller{T}"/> to retrieve a <see cref="IGeneralPractitioner"/> object.</returns>
        IServiceCaller<IGeneralPractitioner> IGeneralPractitionerRepository.GeneralPractitionerServiceCaller()
        {
            // The definition takes no arguments, so which practitioner is returned depends on the
            // service call context.
            GeneralPractitionerServiceCallDefinition serviceCallDefinition = new GeneralPractitionerServiceCallDefinition();
            return
                Factory.CreateObjectServiceCaller<IGeneralPractitioner, GeneralPractitionerObject>(serviceCallDefinition);
        }
    }
}
