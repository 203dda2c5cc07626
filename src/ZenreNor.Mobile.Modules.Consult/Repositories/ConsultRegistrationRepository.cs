using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Publics.Repositories;
using ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration;
using ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration.Settings;
using ZenreNor.Mobile.Modules.Consult.Utilities;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Repositories
{
    /// <summary>
    /// Repository responsible for providing consults.
    /// </summary>
    public class ConsultRegistrationRepository : Repository, IConsultRegistrationRepository
    {
        /// <summary>
        /// Lazily created from the repository service and shared by all callers. The null check and
        /// assignment are not synchronized, so two threads reading Instance at the same time can
        /// each resolve it.
        /// </summary>
        private static ConsultRegistrationRepository _instance;

        /// <summary>
        /// The instance of this repository.
        /// </summary>
        public static ConsultRegistrationRepository Instance => _instance ?? (_instance = (ConsultRegistrationRepository) ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IConsultRegistrationRepository>());

        /// <inheritdoc />
        public async Task InitializeConsultRegistrationAvailabilityAsync()
        {
            ConsultRegistrationDataHolder dataHolder = ConsultRegistrationDataHolder.Instance;

            // Availability is worked out once per data holder. After the flag is set, later calls
            // return at once without contacting the service again, so a change in the user's
            // rights is not picked up by this method.
            if (dataHolder.ConsultRegistrationAvailibiltyDetermined)
            {
                return;
            }

            // Every other availability flag is decided only when the user has the default consult
            // access right; otherwise they keep whatever value the data holder already has, and
            // the determined flag is still set below.
            dataHolder.UserHasDefaultConsultAccessRight = (await CanAddRegistrationServiceCaller().ExecuteAsync()).Result;
            if (dataHolder.UserHasDefaultConsultAccessRight)
            {
                // The callers are built with null references only to ask whether the service call
                // exists. IsAvailableAsync is awaited here, but ExecuteAsync is never called, so
                // nothing is added.
                Task<bool> registrationWithDossierCallAvailable = GetAddRegistrationWithDossierServiceCaller(null, null)
                    .IsAvailableAsync();
                Task<bool> registrationWithDossierAndAccessLevelCallAvailable =
                    GetAddConsultRegistrationForAccessLevelServiceCaller(null, null)
                        .IsAvailableAsync();

                // Both availability checks run at the same time. Reading .Result on the next lines
                // does not block, because WhenAll has already completed both tasks.
                await Task.WhenAll(registrationWithDossierCallAvailable,
                    registrationWithDossierAndAccessLevelCallAvailable);

                dataHolder.IsConsultRegistrationWithDossierAvailable = registrationWithDossierCallAvailable.Result;
                dataHolder.IsConsultRegistrationWithDossierAndAccessLevelAvailable =
                    registrationWithDossierAndAccessLevelCallAvailable.Result;

                // Access levels are loaded only when the access-level variant of the add call
                // exists. Without that variant, CanAddConsultRegistrationForAccessLevel is not set
                // here and no access levels are fetched.
                if (dataHolder.IsConsultRegistrationWithDossierAndAccessLevelAvailable)
                {
                    // The flag is set before the access levels are awaited. If
                    // InitializeAccessLevelsForCurrentUser throws, it stays true, but availability
                    // is not marked as determined.
                    dataHolder.CanAddConsultRegistrationForAccessLevel = true;
                    await dataHolder.InitializeAccessLevelsForCurrentUser();
                }
            }

            // This is set only after every await above has finished. If any call throws, the flag
            // stays false and the next call starts the whole check again from the beginning.
            dataHolder.ConsultRegistrationAvailibiltyDetermined = true;
        }

        /// <summary>
        /// Creates a service caller to get a new <see cref="IObjectModel"/>.
        /// </summary>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IObjectModel> GetConsultRegistrationTemplateServiceCaller()
        {
            // The template comes back as a plain ObjectModel rather than a ConsultRegistration.
            return Factory.CreateObjectServiceCaller<IObjectModel, ObjectModel>(
                new ConsultRegistrationTemplateServiceCallDefinition());
        }

        /// <summary>
        /// Creates a service caller to save changes made to a consult registration.
        /// </summary>
        /// <param name="objectsProviderId"> The control id of the object provider on which the consult is executed. </param>
        /// <param name="consultTemplateId"> A <see cref="HiXObjectReference"/> to the <see cref="CTF.Template"/>. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IConsultRegistration> GetAddRegistrationServiceCaller(HiXObjectReference objectsProviderId,
            HiXObjectReference consultTemplateId = null)
        {
            // When consultTemplateId is left out, null is passed on to the definition.
            return Factory.CreateObjectServiceCaller<IConsultRegistration, ConsultRegistration>(
                new AddConsultRegistrationServiceCallDefinition(objectsProviderId, consultTemplateId));
        }

        /// <summary>
        /// Creates a service caller to save changes made to a consult registration.
        /// </summary>
        /// <param name="objectsProviderId"> The control id of the object provider on which the consult is executed. </param>
        /// <param name="patientSubDossierId"> A <see cref="HiXObjectReference"/> to the <see cref="PatientSubdossier"/>. </param>
        /// <param name="consultTemplateId"> A <see cref="HiXObjectReference"/> to the <see cref="CTF.Template"/>. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IConsultRegistration> GetAddRegistrationWithDossierServiceCaller(
            HiXObjectReference objectsProviderId, HiXObjectReference patientSubDossierId,
            HiXObjectReference consultTemplateId = null)
        {
            // This is the variant that is checked for availability during initialization. Callers
            // should use it only when IsConsultRegistrationWithDossierAvailable is true.
            return Factory.CreateObjectServiceCaller<IConsultRegistration, ConsultRegistration>(
                new AddConsultRegistrationWithDossierServiceCallDefinition(objectsProviderId, patientSubDossierId,
                    consultTemplateId));
        }

        /// <summary>
        /// Creates a service caller to get all the availeble access levels for the current user.
        /// </summary>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IEnumerable<ConsultAccessLevel>> GetAccessLevelsForCurrentUser()
        {
            return Factory.CreateCollectionServiceCaller<ConsultAccessLevel>(
                new GetConsultAccessLevelsForCurrentUserServiceCallDefinition());
        }

        /// <summary>
        /// Creates a service caller to save changes made to a consult registration. This service call will override the access level of the CTF.
        /// </summary>
        /// <param name="objectsProviderId"> The control id of the object provider on which the consult is executed. </param>
        /// <param name="accessLevelId"> A <see cref="HiXObjectReference"/> to the <see cref="ConsultAccessLevel"/>. </param>
        /// <param name="consultTemplateId"> A <see cref="HiXObjectReference"/> to the <see cref="CTF.Template"/>. </param>
        /// <param name="patientSubDossierId"> A <see cref="HiXObjectReference"/> to the <see cref="PatientSubdossier"/>. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IConsultRegistration> GetAddConsultRegistrationForAccessLevelServiceCaller(
            HiXObjectReference objectsProviderId, HiXObjectReference accessLevelId,
            HiXObjectReference consultTemplateId = null, HiXObjectReference patientSubDossierId = null)
        {
            // Use this only when IsConsultRegistrationWithDossierAndAccessLevelAvailable is true.
            // The template and subdossier are optional and are passed on as null when left out.
            return Factory.CreateObjectServiceCaller<IConsultRegistration, ConsultRegistration>(
                new AddConsultRegistrationForAccessLevelServiceCallDefinition(objectsProviderId, accessLevelId,
                    consultTemplateId, patientSubDossierId));
        }

        /// <summary>
        /// Creates a service to determine whether new registrations can be added for the current user.
        /// </summary>
        /// <returns> The service caller. </returns>
        public IServiceCaller<bool> CanAddRegistrationServiceCaller()
        {
            // The boolean result decides UserHasDefaultConsultAccessRight during initialization.
            return Factory.CreateServiceCaller(new CanAddConsultRegistrationServiceCallDefinition());
        }

        /// <summary>
        /// Creates a service caller to get the locations of a registration.
        /// </summary>
        /// <param name="consultRegistrationId"> A <see cref="HiXObjectReference"/> to the <see cref="ConsultRegistration"/>. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IEnumerable<IObjectModel>> GetRegistrationLocationServiceCaller(
            HiXObjectReference consultRegistrationId)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(
                new GetConsultRegistrationLocationsServiceCallDefinition(consultRegistrationId));
        }

        /// <summary>
        /// Creates a service caller to get the consult types of a registration.
        /// </summary>
        /// <param name="consultRegistrationId"> A <see cref="HiXObjectReference"/> to the <see cref="ConsultRegistration"/>. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IEnumerable<IObjectModel>> GetRegistrationConsultTypesServiceCaller(
            HiXObjectReference consultRegistrationId)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(
                new GetConsultRegistrationConsultTypesServiceCallDefinition(consultRegistrationId));
        }

        /// <summary>
        /// Creates a service caller to get the DBCs of a registration.
        /// </summary>
        /// <param name="consultRegistrationId"> A <see cref="HiXObjectReference"/> to the <see cref="ConsultRegistration"/>. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IEnumerable<IObjectModel>> GetRegistrationDBCsServiceCaller(
            HiXObjectReference consultRegistrationId)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(
                new GetConsultRegistrationDBCsServiceCallDefinition(consultRegistrationId));
        }

        /// <summary>
        /// Creates a service caller to get the indications of a registration.
        /// </summary>
        /// <param name="consultRegistrationId"> A <see cref="HiXObjectReference"/> to the <see cref="ConsultRegistration"/>. </param>
        /// <returns> The service call. </returns>
        public IServiceCaller<IEnumerable<IObjectModel>> GetRegistrationIndicationsServiceCaller(
            HiXObjectReference consultRegistrationId)
        {
            // Unlike the other linked-data callers, indications are turned into ConsultIndication
            // rather than ObjectModel.
            return Factory.CreateCollectionServiceCaller<IObjectModel, ConsultIndication>(
                new GetConsultRegistrationIndicationsServiceCallDefinition(consultRegistrationId));
        }

        /// <summary>
        /// Creates a service caller to get the practitioners of a registration.
        /// </summary>
        /// <param name="consultRegistrationId"> A <see cref="HiXObjectReference"/> to the <see cref="ConsultRegistration"/>. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IEnumerable<IObjectModel>> GetRegistrationPractitionersServiceCaller(
            HiXObjectReference consultRegistrationId)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(
                new GetConsultRegistrationPractitionersServiceCallDefinition(consultRegistrationId));
        }

        /// <summary>
        /// Creates a service caller to get the specialisms of a registration.
        /// </summary>
        /// <param name="consultRegistrationId"> A <see cref="HiXObjectReference"/> to the <see cref="ConsultRegistration"/>. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IEnumerable<IObjectModel>> GetRegistrationSpecialismsServiceCaller(
            HiXObjectReference consultRegistrationId)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(
                new GetConsultRegistrationSpecialismsServiceCallDefinition(consultRegistrationId));
        }

        /// <summary>
        /// Creates a service caller to save changes made to a consult registration.
        /// </summary>
        /// <param name="consultRegistration"> The <see cref="ConsultRegistration"/> to post. </param>
        /// <param name="postValues"> The objects to put in the context. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> UpdateConsultRegistrationServiceCaller(
            IConsultRegistration consultRegistration, PostValues postValues)
        {
            // The result carries a PostObjectStatus together with the exchanged object, so callers
            // must check the status as well as the returned object.
            return Factory.CreateServiceCaller(
                new UpdateConsultRegistrationServiceCallDefinition(consultRegistration, postValues));
        }

        /// <summary>
        /// Creates a service caller to update a consult so it's no longer a draft.
        /// </summary>
        /// <param name="consultRegistration"> The <see cref="ConsultRegistration"/> to finalize. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<bool> GetFinalizeRegistrationServiceCaller(IConsultRegistration consultRegistration)
        {
            // Returns only a boolean success value, not the updated registration. Callers that
            // need the final state have to fetch it again, for example through
            // GetRegistrationServiceCaller.
            return Factory.CreateServiceCaller(
                new FinalizeConsultRegistrationServiceCallDefinition(consultRegistration));
        }

        /// <summary>
        /// Creates a service caller to update an existing registration part.
        /// </summary>
        /// <param name="partId"> A <see cref="HiXObjectReference"/> to the <see cref="ConsultRegistrationPart"/>. </param>
        /// <param name="text"> The new text of the <see cref="ConsultRegistrationPart"/>. </param>
        /// <param name="index"> The new index of the <see cref="ConsultRegistrationPart"/> if it should receive an update. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IConsultRegistrationPart> GetUpdateRegistrationPartServiceCaller(
            HiXObjectReference partId, string text, int index)
        {
            // The index is always passed on with the new text.
            return Factory.CreateObjectServiceCaller<IConsultRegistrationPart, ConsultRegistrationPart>(
                new ConsultUpdateRegistrationPartServiceCallDefinition(partId, text, index));
        }

        /// <summary>
        /// Creates a service caller to delete a registration part.
        /// </summary>
        /// <param name="consultRegistrationPart"> The <see cref="ConsultRegistrationPart"/> to delete. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IConsultRegistrationPart> GetDeleteRegistrationPartServiceCaller(
            IConsultRegistrationPart consultRegistrationPart)
        {
            return Factory.CreateObjectServiceCaller<IConsultRegistrationPart, ConsultRegistrationPart>(
                new ConsultDeleteRegistrationPartServiceCallDefinition(consultRegistrationPart));
        }

        /// <summary>
        /// Creates a service caller to add a new text part to a registration.
        /// </summary>
        /// <param name="registration"> The <see cref="ConsultRegistration"/> to post. </param>
        /// <param name="partCategory"> The <see cref="IConsultCategory"/> the part should be in. </param>
        /// <returns> The service caller. </returns>
        public IServiceCaller<IConsultRegistrationPart> GetAddRegistrationPartServiceCaller(
            IConsultRegistration registration, IConsultCategory partCategory)
        {
            return Factory.CreateObjectServiceCaller<IConsultRegistrationPart, ConsultRegistrationPart>(
                new ConsultAddRegistrationTextPartServiceCallDefinition(registration, partCategory));
        }

        /// <summary>
        /// Creates a service call which adds a draft consult registration by an existing registration.
        /// </summary>
        /// <param name="registrationId"> A <see cref="HiXObjectReference"/> to the <see cref="ConsultRegistration"/>.</param>
        /// <returns> The service call.</returns>
        public IServiceCaller<ExchangeObjectWithStatus<RegistrationEditStatus>> AddDraftConsultRegistrationByExistingRegistrationServiceCaller(
            HiXObjectReference registrationId)
        {
            // Re-opens an existing registration as a new draft. The RegistrationEditStatus in the
            // result tells whether that worked, so the object alone should not be taken as
            // success.
            return Factory.CreateServiceCaller(new AddDraftConsultRegistrationByExistingRegistrationServiceCallDefinition(registrationId));
        }

        /// <summary>
        /// Creates a service call which gets a consult registration by its id.
        /// </summary>
        /// <param name="registrationId"> A <see cref="HiXObjectReference"/> to the <see cref="ConsultRegistration"/>.</param>
        /// <returns> The service call.</returns>
        public IServiceCaller<IConsultRegistration> GetRegistrationServiceCaller(
            HiXObjectReference registrationId)
        {
            return Factory.CreateObjectServiceCaller<IConsultRegistration, ConsultRegistration>(new GetRegistrationServiceCallDefinition(registrationId));
        }
    }
}
