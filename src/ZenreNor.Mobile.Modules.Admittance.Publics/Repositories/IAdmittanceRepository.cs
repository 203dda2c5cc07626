using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Repositories
{
    /// <summary>
    /// Repository containing all methods needed to request admittances
    /// </summary>
    public interface IAdmittanceRepository : IRepository
    {
        /// <summary>
        /// Returns a <see cref="IBasicServiceCaller{IAdmissionPeriodObject}"/> that can request the patient's admittances
        /// </summary>
        /// <returns><see cref="IBasicServiceCaller{IAdmissionPeriodObject}"/> that can request the patient's admittances</returns>
        IServiceCaller<IEnumerable<IAdmittance>> GetPatientAdmittancesServiceCaller(string viewTemplate = null);

        /// <summary>
        /// Returns a <see cref="IBasicServiceCaller{IGeneralPractitioner}"/> that can resolve the physician from a patient's current admittance
        /// </summary>
        /// <returns>A <see cref="IBasicServiceCaller{IGeneralPractitioner}"/> that can resolve the physician from a patient's current admittance</returns>
        IServiceCaller<IGeneralPractitioner> GetPhysicianFromCurrentAdmittanceServiceCaller();

        /// <summary>
        /// Returns the active patient measurement data template used in the app and server
        /// </summary>
        /// <returns>The active patient measurement data template</returns> 
        Task<string> GetActivePatientMeasurementDataTemplateAsync();
    }
}
