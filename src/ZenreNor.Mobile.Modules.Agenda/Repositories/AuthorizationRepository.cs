/*
 * Builds unexecuted service callers for authorizing appointments. Most methods pick one of two
 * definitions from appointment.IsParentGroupAppointment: a group-level definition for a parent
 * group appointment, otherwise a patient-level one. A null appointment therefore throws before any
 * caller is built. The two Set methods have no such branch and always use one definition each.
 * Results are typed as the public interfaces and built as the module's concrete models.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <summary>
    /// Repository for the appointment authorization module 
    /// </summary>
    public class AuthorizationRepository : Repository, IAuthorizationRepository
    {
        /// <summary>
        /// The one and only instance of the Authorization repository
        /// </summary>
        public static AuthorizationRepository Instance => (AuthorizationRepository) ServiceLocator.Default.GetService<Core.Services.Interface.IRepositoryService>().GetRepository<IAuthorizationRepository>();

        /// <inheritdoc/>
        public IServiceCaller<bool> CanExecuteAuthorizeAppointment(IAppointment appointment)
        {
            // A parent group appointment uses the group definition. Every other appointment,
            // including a patient appointment inside a group, uses the patient-level definition
            // below.
            if (appointment.IsParentGroupAppointment)
            {
                return Factory.CreateServiceCaller(new CanAuthorizeAppointmentServiceCallDefinition(appointment));
            }

            return Factory.CreateServiceCaller(new CanAuthorizePatientAppointmentServiceCallDefinition(appointment));
        }

        /// <inheritdoc/>
        public Task<bool> IsCanAuthorizeAppointmentAvailableAsync()
        {
            // Only the group-level CanAuthorizeAppointment definition is version-checked here. A
            // true result says nothing about CanAuthorizePatientAppointmentServiceCallDefinition.
            return VersionChecker.IsAvailableAsync<CanAuthorizeAppointmentServiceCallDefinition>();
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IAuthorizationAppointmentResource>> GetResourcesFromGroup(IAppointment appointment)
        {
            if (appointment.IsParentGroupAppointment)
            {
               // Each returned item is built as an AuthorizationAppointmentResource and exposed
               // through IAuthorizationAppointmentResource.
               return Factory.CreateCollectionServiceCaller<IAuthorizationAppointmentResource, AuthorizationAppointmentResource>(new GetResourcesServiceCallDefinition(appointment));
            }
            return Factory.CreateCollectionServiceCaller<IAuthorizationAppointmentResource, AuthorizationAppointmentResource>(new GetPatientResourcesServiceCallDefinition(appointment));            
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IAuthorizationPatientAppointment>> GetPatientAppointmentsFromGroup(IAppointment appointment)
        {
            if (appointment.IsParentGroupAppointment)
            {
                return Factory.CreateCollectionServiceCaller<IAuthorizationPatientAppointment, AuthorizationPatientAppointment>(new GetPatientAppointmentsServiceCallDefinition(appointment));
            }
            // For non-group appointments the patient-level definition returns patient
            // appointments, so callers receive the same element type from both branches.
            return Factory.CreateCollectionServiceCaller<IAuthorizationPatientAppointment, AuthorizationPatientAppointment>(new GetPatientLevelAppointmentsServiceCallDefinition(appointment));
        }

        /// <inheritdoc />
        public IServiceCaller<IAuthorizationPatientAppointment> SetPatientAppointmentValues(IAuthorizationPatientAppointment patientAppointment, IObjectModel dbc, IPhysician requestingPhysician, ICancellationReason notCompleteReason, bool isComplete)
        {
            // The definition's constructor takes isComplete before notCompleteReason, which is the
            // reverse of this method's parameter order. Keep that in mind when changing either
            // signature.
            return Factory.CreateObjectServiceCaller<IAuthorizationPatientAppointment, AuthorizationPatientAppointment>(new SetPatientAppointmentAuthorizeValuesServiceCallDefinition(patientAppointment, dbc, requestingPhysician, isComplete, notCompleteReason));
        }

        /// <inheritdoc />
        public IServiceCaller<IAuthorizationAppointmentResource> SetResourceValues(IAuthorizationAppointmentResource resourceAppointment, int directTimeInMinutes, bool directTimeValidated)
        {
            // directTimeInMinutes is passed through unchanged; no range or sign check is made
            // here.
            return Factory.CreateObjectServiceCaller<IAuthorizationAppointmentResource, AuthorizationAppointmentResource>(new SetResourceAuthorizeValuesServiceCallDefinition(resourceAppointment, directTimeInMinutes, directTimeValidated));
        }

        /// <inheritdoc/>
        public IServiceCaller<IAppointmentSlot> AuthorizeAppointment(IAppointment appointment, IAppointmentCode appointmentCode, IPhysician physician)
        {
            // Both branches return a single appointment slot built as AppointmentSlot. Only the
            // definition differs.
            if (appointment.IsParentGroupAppointment)
            {
                return Factory.CreateObjectServiceCaller<IAppointmentSlot, AppointmentSlot>(new AuthorizeAppointmentServiceCallDefinition(appointment, appointmentCode, physician));
            }
            return Factory.CreateObjectServiceCaller<IAppointmentSlot, AppointmentSlot>(new AuthorizePatientAppointmentServiceCallDefinition(appointment, appointmentCode, physician));
        }
    }
}
