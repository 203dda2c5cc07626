/*
 * Builds service callers that fetch admission periods for a filter and reports whether specific
 * clinical-patient operations are available on the server. ClinicalPatientsServiceCaller passes
 * five candidate call definitions, all built from the same filter, to Versioner.For in a fixed
 * order. The results are mapped to AdmissionPeriodObject. The availability checks each ask
 * VersionChecker about a single definition type, so callers can test an operation before using it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Builders;
using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Builders;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using AdmissionPeriodObject = ZenreNor.Mobile.Modules.Admittance.Models.AdmissionPeriodObject;
using IAdmissionPeriodObject = ZenreNor.Mobile.Modules.Admittance.Publics.Models.IAdmissionPeriodObject;

namespace ZenreNor.Mobile.Modules.Admittance.Repositories
{
    /// <summary>
    /// Repository voor Opnames.
    /// </summary>
    public class AdmittancePeriodRepository : Repository, IAdmittancePeriodRepository
    {
        /// <summary>
        /// Matches the Model attribute key on AdmissionPeriodObject.
        /// </summary>
        public static string AdmittancePeriodClassId = "OPNAME_OPNMUT";
        /// <summary>
        /// Resolved in the static initializer the first time the type is used, so the resource
        /// service must be registered in ServiceLocator.Default before then.
        /// </summary>
        public static string AdmittancePeriodDisplayName = ServiceLocator.Default.GetService<IResourceService>().GetResource("Admittance", "AdmittancePeriod_DisplayName");

        /// <summary>
        /// Internal, so only code in this assembly can create the repository.
        /// </summary>
        internal AdmittancePeriodRepository()
        {
        }

        /// <summary>
        /// Construeer die ClinicalPatients service caller.
        /// </summary>
        public IServiceCaller<IEnumerable<IAdmissionPeriodObject>> ClinicalPatientsServiceCaller(IAdmittanceFilter admittanceFilterData)
        {
            // ToArray runs the lazy iterator once, so each definition is created a single time
            // before Versioner.For receives them.
            return Factory.CreateCollectionServiceCaller<IAdmissionPeriodObject, AdmissionPeriodObject>(Versioner.For(GetServiceCallDefinitions(admittanceFilterData).ToArray()));
        }

        /// <summary>
        /// The yield order sets the order of candidates given to Versioner.For. It starts with the
        /// definition that also covers planned admittances and ends with the plain clinical-patient
        /// call.
        /// </summary>
        private IEnumerable<HasServiceCallDefinition<IAdmittanceServiceAsync, ExchangeCollection>> GetServiceCallDefinitions(IAdmittanceFilter admittanceFilterData)
        {
            yield return new GetClinicalPatientsWithWardLocationPhysicianSpecialismAndPlannedAdmittancesServiceCallDefinition(admittanceFilterData);
            yield return new GetSortedClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallDefinition(admittanceFilterData);
            yield return new GetClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallDefinition(admittanceFilterData);
            yield return new GetClinicalPatientsForWardPhysicianAndSpecialismServiceCallDefinition(admittanceFilterData);
            yield return new GetClinicalPatientServiceCallDefinition(admittanceFilterData);
        }

        public async Task<bool> HasAdmittancePeriodsForAdmittanceFilterServiceOperationAsync()
        {
            // This check covers the ward, physician and specialism definition without location,
            // not every definition in the candidate list.
            return await VersionChecker.IsAvailableAsync<GetClinicalPatientsForWardPhysicianAndSpecialismServiceCallDefinition>();
        }

        public async Task<bool> IsClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallerAvailableAsync()
        {
            return await VersionChecker.IsAvailableAsync<GetClinicalPatientsForWardLocationPhysicianAndSpecialismServiceCallDefinition>();
        }

        public async Task<bool> IsClinicalPatientsWithWardLocationPhysicianSpecialismAndPlannedAdmittancesServiceCallerAvailableAsync()
        {
            return await VersionChecker.IsAvailableAsync<GetClinicalPatientsWithWardLocationPhysicianSpecialismAndPlannedAdmittancesServiceCallDefinition>();
        }

        /// <summary>
        /// Maak een AdmittanceFilterBuilder
        /// </summary>
        /// <returns></returns>
        public IAdmittanceFilterBuilder CreateAdmittanceFilterBuilder()
        {
            // Each call returns a new builder, so no filter state is shared between callers.
            return new AdmittanceFilterBuilder();
        }
    }
}
