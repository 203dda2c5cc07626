/*
 * Declares the patient repository, whose members return service callers for patient dossiers, a
 * reference found by service number, or yes/no capability checks.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Repositories
{
    ///<summary>
    /// Represents a repository containing the information about a patient.
    /// </summary>
    public interface IPatientRepository : IRepository
    {
        IServiceCaller<IEnumerable<IPatientObject>> PatientsByNumberServiceCaller(string patientId);
        /// <summary>
        /// A call that passes only patientId binds to the overload above, because C# prefers the
        /// candidate that needs no default values; this one is chosen only when a second or third
        /// argument is supplied.
        /// </summary>
        IServiceCaller<IEnumerable<IPatientObject>> PatientsByNumberServiceCaller(string patientId, string viewName = null, string dataTemplate = null);
        /// <summary>
        /// Yields a single object reference rather than a collection of patient objects.
        /// </summary>
        IServiceCaller<HiXObjectReference> SearchPatientsByServiceNumberServiceCaller(string serviceNumber);
        /// <summary>
        /// This and the next two callers yield a boolean flag instead of patient data.
        /// </summary>
        IServiceCaller<bool> CanSearchPatientsServiceCaller();
        IServiceCaller<bool> CanSearchPatientsByServiceNumberServiceCaller();
        IServiceCaller<bool> IsPatientNumberTypeFormatNumericServiceCaller();
    }
}
