/*
 * Declares a repository that gives a service caller for a collection of patient contacts.
 */
using ZenreNor.Mobile.Core;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Repositories
{
    public interface IPatientContactRepository : IRepository
    {
        /// <summary>
        /// This takes no arguments, so no patient number is passed through this method itself.
        /// </summary>
        IServiceCaller<IEnumerable<IPatientContact>> PatientContactInfoByNumberServiceCaller();
    }
}
