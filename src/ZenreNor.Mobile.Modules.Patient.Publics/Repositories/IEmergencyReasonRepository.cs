/*
 * Declares a repository that hands out a service caller for the collection of emergency reasons.
 */
using ZenreNor.Mobile.Core;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Repositories
{
    public interface IEmergencyReasonRepository : IRepository
    {
        /// <summary>
        /// The return is a service caller, not the reasons; the collection comes from running it.
        /// </summary>
        IServiceCaller<IEnumerable<IEmergencyReasonObject>> EmergencyReasonsServiceCaller();
    }
}
