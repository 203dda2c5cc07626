using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Patient.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using System.Collections.Generic;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ServiceLocator = ZenreNor.Mobile.Core.ServiceLocator;

namespace ZenreNor.Mobile.Modules.Patient.Repositories
{
    /// <summary>
    /// A <see cref="IEmergencyReasonRepository"/> implementation to read emergency reasons.
    /// </summary>
    public class EmergencyReasonRepository : Repository, IEmergencyReasonRepository
    {
        /// <summary>
        /// The display name for selecting a patient by emergency reason.
        /// </summary>
        public static string EmergencyReasonDisplayName = ServiceLocator.Default.GetService<IResourceService>().GetResource("Patient", "EmergencyReason_DisplayName");

        /// <summary>
        /// Creates a caller which retrieves a collection of <see cref="EmergencyReasonObject"/>s.
        /// </summary>
        /// <returns>An <see cref="IServiceCaller"/> object containing a collection of <see cref="EmergencyReasonObject"/>s.</returns>
        public IServiceCaller<IEnumerable<IEmergencyReasonObject>> EmergencyReasonsServiceCaller()
        {
            // A new definition per call means no state is shared between callers.
            GetEmergencyReasonsServiceCallDefinition serviceCallDefinition = new GetEmergencyReasonsServiceCallDefinition();
            return Factory.CreateCollectionServiceCaller<IEmergencyReasonObject, EmergencyReasonObject>(serviceCallDefinition);
        }
    }
}
