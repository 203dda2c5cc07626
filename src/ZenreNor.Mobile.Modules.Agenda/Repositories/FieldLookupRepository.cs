/*
 * Builds callers for the lookups used when filling in a new appointment: appointment codes, DBCs
 * and requesting physicians. Group versus patient definitions are chosen by pattern-matching the
 * appointment as IAppointment with IsParentGroupAppointment set. Anything else, including any
 * IAppointmentBase that is not an IAppointment, takes the patient path. The DBC and physician
 * lookups return raw exchange objects and turn each one into a specific model through
 * ISystemRepository.GetSpecificModelForExchangeObject. Only the filtered physician lookup executes
 * its caller here, returning one model or null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions.Unsafe;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <summary>
    /// Repository for fields that have a lookup when creating a new appointment
    /// </summary>
    public class FieldLookupRepository : Repository, IFieldLookupRepository
    {
        /// <summary>
        /// The one and only instance of the FieldLookup repository
        /// </summary>
        public static FieldLookupRepository Instance => (FieldLookupRepository) ServiceLocator.Default.GetService<Core.Services.Interface.IRepositoryService>().GetRepository<IFieldLookupRepository>();

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IAppointmentCode>> GetAppointmentCodeLookup(IAppointmentBase appointment)
        {
            // The pattern match also guards the property read. An IAppointmentBase that is not an
            // IAppointment can't be a group and goes to the patient definition.
            if (appointment is IAppointment appointmentWithParentGroup && appointmentWithParentGroup.IsParentGroupAppointment)
            {
                return Factory.CreateCollectionServiceCaller<IAppointmentCode, AppointmentCode>(new GetAppointmentCodesServiceCallDefinition(appointment));
            }
            return Factory.CreateCollectionServiceCaller<IAppointmentCode, AppointmentCode>(new GetPatientAppointmentCodesServiceCallDefinition(appointment));
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IObjectModel>> GetDBCLookup(IAppointmentBase appointment)
        {
            // The lambda runs per returned item, resolving ISystemRepository each time to convert
            // that exchange object into its specific model.
            return Factory.CreateCollectionServiceCaller(new GetDBCsServiceCallDefinition(appointment), obj => RepositoryService.GetRepository<ISystemRepository>().GetSpecificModelForExchangeObject(obj));
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IObjectModel>> GetRequestingPhysicianLookup(AppointmentWithPatient appointment)
        {
            if (appointment is IAppointment appointmentWithParentGroup && appointmentWithParentGroup.IsParentGroupAppointment)
            {
                return Factory.CreateCollectionServiceCaller(new GetRequestingPhysiciansServiceCallDefinition(appointment), obj => RepositoryService.GetRepository<ISystemRepository>().GetSpecificModelForExchangeObject(obj));
            }
            return Factory.CreateCollectionServiceCaller(new GetPatientRequestingPhysiciansServiceCallDefinition(appointment), obj => RepositoryService.GetRepository<ISystemRepository>().GetSpecificModelForExchangeObject(obj));
        }

        /// <inheritdoc/>
        public async Task<IObjectModel> GetFilteredRequestingPhysicianFromLookup(AppointmentWithPatient appointment, HiXObjectReference physicianId)
        {
            // Typed as a raw ExchangeCollection caller so both branches share the conversion in
            // GetSpecificModelForServiceCaller.
            IServiceCaller<ExchangeCollection> searchablePhysicians;

            if (appointment is IAppointment appointmentWithParentGroup && appointmentWithParentGroup.IsParentGroupAppointment)
            {
                searchablePhysicians = Factory.CreateServiceCaller(new GetFilteredRequestingPhysicianServiceCallDefinition(appointment, physicianId));
            }
            else
            {
                // Only the patient-level caller gets a live context, keyed by the appointment's
                // patient number. It is set here, before the helper calls ExecuteAsync, so the
                // request runs in that context; the group branch sets none.
                searchablePhysicians = Factory.CreateServiceCaller(new GetPatientFilteredRequestingPhysicianServiceCallDefinition(appointment, physicianId));
                await searchablePhysicians.SetLiveContextAsync(appointment.PatientNumber);
            }
            return await GetSpecificModelForServiceCaller(searchablePhysicians);
        }

        /// <summary>
        /// Retrieve the first model of the servicecaller
        /// </summary>
        /// <param name="serviceCaller">the ServiceCaller</param>
        /// <returns>the first object model on result of ServiceCaller</returns>
        private async Task<IObjectModel> GetSpecificModelForServiceCaller(IServiceCaller<ExchangeCollection> serviceCaller)
        {
            // Executes the caller and converts at most one result. Other matches are ignored.
            var result = await serviceCaller.ExecuteAsync();
            if (result.DidExecute)
            {
                // Only the first item is considered. For example, if the result holds two
                // physicians and the first has a void ObjectId, the method returns null even
                // though the second is valid.
                var exchangeObject = result.Result?.FirstOrDefault();
                if (exchangeObject != null && !exchangeObject.ObjectId.IsVoid)
                {
                    return RepositoryService.GetRepository<ISystemRepository>().GetSpecificModelForExchangeObject(exchangeObject);
                }
            }

            // Reached when the call did not execute, the result is null or empty, or the first
            // object's ObjectId is void.
            return null;
        }
    }
}
