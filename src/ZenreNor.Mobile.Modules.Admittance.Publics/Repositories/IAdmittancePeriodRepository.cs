using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Builders;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Repositories
{
    /// <summary>
    /// Requests admission periods for clinical patients and reports which server operations exist,
    /// so the app can pick the request variant the server supports.
    /// </summary>
    public interface IAdmittancePeriodRepository : IRepository
    {
        /// <summary>
        /// Returns a <see cref="IBasicServiceCaller{IAdmissionPeriodObject}"/> which can request all admittances which have an intersection with today
        /// </summary>
        /// <param name="admittanceFilterData">The filter data for the request</param>
        /// <returns>A <see cref="IBasicServiceCaller{IAdmissionPeriodObject}"/> which can request all admittances which have an intersection with today</returns>
        IServiceCaller<IEnumerable<IAdmissionPeriodObject>> ClinicalPatientsServiceCaller(IAdmittanceFilter admittanceFilterData);
        
        /// <summary>
        /// Checks if <see cref="CurrentAdmittancesForPatientsServiceOperation"/> is available as <see cref="ServiceOperation"/>
        /// </summary>
        /// <returns>A <see cref="Task"/> with a bool a indication of availability of the service operation</returns>
        Task<bool> HasAdmittancePeriodsForAdmittanceFilterServiceOperationAsync();

        /// <returns>A <see cref="Task"/> with a bool a indication of availability of the service operation</returns>
        Task<bool> IsClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallerAvailableAsync();

        /// <summary>
        /// Starts a new filter; add only the options whose operations are available, then call
        /// Build.
        /// </summary>
        IAdmittanceFilterBuilder CreateAdmittanceFilterBuilder();

        /// <summary>
        /// Availability of the richest request variant, which also covers planned admittances;
        /// check it before offering the planned option.
        /// </summary>
        Task<bool> IsClinicalPatientsWithWardLocationPhysicianSpecialismAndPlannedAdmittancesServiceCallerAvailableAsync();
    }
}
