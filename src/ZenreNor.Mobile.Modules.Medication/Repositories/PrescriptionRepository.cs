namespace ZenreNor.Mobile.Modules.Medication.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription;
    using ZenreNor.Mobile.Modules.Medication.Models;
    using ZenreNor.Mobile.Modules.Medication.Publics.Models;
    using ZenreNor.Mobile.Modules.Medication.Publics.Repositories;
    using ZenreNor.PlatformServices.Medication.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.Mobile.Core.Services;
    using ZenreNor.Mobile.Core.Services.Interface;

    /// <summary>
    /// PrescriptionRepository.
    /// </summary>
    public class PrescriptionRepository : Repository, IPrescriptionRepository
    {
        /// <summary>
        /// Gets an instance of the prescription repository.
        /// </summary>
        /// <value>The instance.</value>
        public static PrescriptionRepository Instance => (PrescriptionRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPrescriptionRepository>();

        /// <summary>
        /// Stops the prescription exist asynchronous.
        /// </summary>
        /// <returns>Returns Task.</returns>
        public async Task<bool> StopPrescriptionExistAsync()
        {
            // Both the date-based and the policy-based stop operations must exist on the server,
            // because the stop flow offers either one; a server with only one of them reports
            // false.
            var versionChecker = GetVersionChecker<IMedicationServiceAsync>();
            return await versionChecker.ServiceOperationsExistsAsync(
                nameof(IMedicationServiceAsync.StopPrescriptionsWithDateAsync),
                nameof(IMedicationServiceAsync.StopPrescriptionsWithPolicyAsync));
        }

        /// <summary>
        /// Gets the prescription templates exist asynchronous.
        /// </summary>
        /// <returns>Returns new value.</returns>
        public async Task<bool> PrescriptionTemplatesExistAsync()
        {
            // Listing templates without being able to add from one (or the reverse) is of no use,
            // so both operations are required before this returns true.
            var versionChecker = GetVersionChecker<IMedicationServiceAsync>();
            return await versionChecker.ServiceOperationsExistsAsync(
                nameof(IMedicationServiceAsync.GetPrescriptionTemplatesAsync),
                nameof(IMedicationServiceAsync.AddPrescriptionFromTemplateAsync));
        }

        /// <summary>
        /// Toggle Pause prescription exist asynchronous.
        /// </summary>
        /// <returns>Returns Task.</returns>
        public async Task<bool> TogglePausePrescriptionExistsAsync()
        {
            var versionChecker = GetVersionChecker<IMedicationServiceAsync>();
            return await versionChecker.ServiceOperationsExistsAsync(nameof(IMedicationServiceAsync.TogglePausePrescriptionsAsync));
        }

        /// <summary>
        /// Gets a medication prescription.
        /// </summary>
        /// <param name="prescriptionId">The prescription id.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<PrescriptionModel> GetMedicationPrescription(HiXObjectReference prescriptionId)
        {
            // Builds a caller but sends nothing; the request goes out only when the returned
            // caller is executed, as with every caller made in this repository.
            return Factory.CreateObjectServiceCaller<PrescriptionModel>(new GetMedicationPrescriptionServiceCallDefinition(prescriptionId));
        }

        /// <summary>
        /// Get the prescription with the specified ID.
        /// </summary>
        /// <param name="prescriptionId">The ID of the requested prescription item.</param>
        /// <returns>A IServicecaller that returns a PrescriptionModel.</returns>
        public IServiceCaller<PrescriptionModel> GetPrescription(HiXObjectReference prescriptionId)
        {
            return Factory.CreateObjectServiceCaller<PrescriptionModel>(new GetPrescriptionServiceCallDefinition(prescriptionId));
        }

        /// <summary>
        /// Gets a collection of paged prescriptions.
        /// </summary>
        /// <param name="selectionSettings">The selection settings.</param>
        /// <returns>A IServicecaller that returns a collection of prescriptions.</returns>
        public IServiceCaller<IEnumerable<PrescriptionModel>> GetPagedPrescriptions(IMedicationSelectionSettings selectionSettings)
        {
            return Factory.CreateCollectionServiceCaller<PrescriptionModel>(new PrescriptionsPagedServiceCallDefinition(selectionSettings));
        }

        /// <summary>
        /// Gets a collection of prescriptions.
        /// </summary>
        /// <param name="selectionSettings">The selection settings.</param>
        /// <returns>A IServicecaller that returns a collection of prescriptions.</returns>
        public IServiceCaller<IEnumerable<PrescriptionModel>> GetPrescriptions(IMedicationSelectionSettings selectionSettings)
        {
            // Same selection settings as the paged variant, but a different service call
            // definition, so the two can return different result sets for the same input.
            return Factory.CreateCollectionServiceCaller<PrescriptionModel>(new PrescriptionsServiceCallDefinition(selectionSettings));
        }
        
        /// <summary>
        /// Pauses/Unpauses a list of prescriptions, based on their individual pause state.
        /// </summary>
        /// <param name="prescriptionIds">The collection of prescriptionIds.</param>
        /// <returns>Returns a list of prescriptions.</returns>
        public IServiceCaller<IEnumerable<PrescriptionModel>> TogglePausePrescriptions(HiXCollectionReference prescriptionIds)
        {
            // One call toggles each prescription by its own current state, so a mixed selection
            // ends up with paused ones resumed and running ones paused.
            return Factory.CreateCollectionServiceCaller<PrescriptionModel>(
                new TogglePausePrescriptionsServiceCallDefinition(prescriptionIds));
        }

        /// <summary>
        /// Stop a collection of prescriptions with a specified stop date.
        /// </summary>
        /// <param name="prescriptionIds">The prescription ids.</param>
        /// <param name="stopMotivation">The stop motivation.</param>
        /// <param name="stopReasonUsageId">The stop reason usage id.</param>
        /// <param name="stopDateTime">The stop date.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<IEnumerable<PrescriptionModel>> StopPrescriptionsWithDate(
            HiXCollectionReference prescriptionIds,
            string stopMotivation,
            HiXObjectReference stopReasonUsageId,
            DateTime stopDateTime)
        {
            // The stop date is passed as given; any time zone handling is left to the service call
            // definition.
            return Factory.CreateCollectionServiceCaller<PrescriptionModel>(
                new StopPrescriptionsWithDateServiceCallDefinition(
                    prescriptionIds,
                    stopMotivation,
                    stopReasonUsageId,
                    stopDateTime));
        }

        /// <summary>
        /// Stop a collection of prescriptions with a specified policy to determine the stop date.
        /// </summary>
        /// <param name="prescriptionIds">The prescription ids.</param>
        /// <param name="stopMotivation">The stop motivation.</param>
        /// <param name="stopReasonUsageId">The stop reason usage id.</param>
        /// <param name="dateDefinitionId">The date definition id.</param>
        /// <param name="dateDefinitionLinkId">The date definition link id.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<IEnumerable<PrescriptionModel>> StopPrescriptionsWithPolicy(
            HiXCollectionReference prescriptionIds,
            string stopMotivation,
            HiXObjectReference stopReasonUsageId,
            HiXObjectReference dateDefinitionId,
            HiXObjectReference dateDefinitionLinkId)
        {
            // No stop date is sent here; the server derives it from the chosen date definition and
            // link, as listed by GetStopDateDefinitions and GetStopDateDefinitionLinks.
            return Factory.CreateCollectionServiceCaller<PrescriptionModel>(
                new StopPrescriptionsWithPolicyServiceCallDefinition(
                    prescriptionIds,
                    stopMotivation,
                    stopReasonUsageId,
                    dateDefinitionId,
                    dateDefinitionLinkId));
        }

        /// <summary>
        /// Gets a collection of stop date definitions for the given prescription type.
        /// </summary>
        /// <param name="prescriptionTypeId">The prescription type id.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<IEnumerable<ObjectModel>> GetStopDateDefinitions(
            HiXObjectReference prescriptionTypeId)
        {
            return Factory.CreateCollectionServiceCaller<ObjectModel>(
                new StopDateDefinitionsServiceCallDefinition(prescriptionTypeId));
        }

        /// <summary>
        /// Gets a collection of stop date definition links for the given stop definition.
        /// </summary>
        /// <param name="stopDefinitionId">The stop definition id.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<IEnumerable<ObjectModel>> GetStopDateDefinitionLinks(
            HiXObjectReference stopDefinitionId)
        {
            return Factory.CreateCollectionServiceCaller<ObjectModel>(
                new StopDateDefinitionLinksServiceCallDefinition(stopDefinitionId));
        }

        /// <summary>
        /// Gets the standard stop motivations.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<IEnumerable<StopMotivation>> GetStandardStopMotivations(string text)
        {
            return Factory.CreateCollectionServiceCaller<StopMotivation>(
                new StandardStopMotivationsServiceCallDefinition(text));
        }

        /// <summary>
        /// Gets the stop reason usages.
        /// </summary>
        /// <returns>Returns new value.</returns>
        public IEnumerable<IObjectModel> GetStopReasonUsages()
        {
            // Served from a fixed local list, not the server, so it needs no service call and
            // always yields the same three entries.
            return CodeDescriptions.CodeDescriptionList<CodeDescriptions.StopReasonUsageList>.Instance;
        }
        /// <summary>
        /// Gets the prescription templates.
        /// </summary>
        /// <param name="searchString">The search string.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<IEnumerable<PrescriptionTemplateModel>> GetPrescriptionTemplates(string searchString)
        {
            return Factory.CreateCollectionServiceCaller<PrescriptionTemplateModel>(
                new PrescriptionTemplatesServiceCallDefinition(searchString));
        }

        /// <summary>
        /// Adds the prescription from template.
        /// </summary>
        /// <param name="prescriptionTemplateId">The prescription template id.</param>
        /// <param name="doPost">The do post.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<PrescriptionModel> AddPrescriptionFromTemplate(HiXObjectReference prescriptionTemplateId, bool doPost)
        {
            return Factory.CreateObjectServiceCaller<PrescriptionModel>(
                new AddPrescriptionFromTemplateServiceCallDefinition(prescriptionTemplateId, doPost));
        }

        /// <summary>
        /// Adds the prescription from template with warnings.
        /// See <see cref="IsAddPrescriptionFromTemplateWithWarningsServiceCallAvailable"/> for availability check.
        /// </summary>
        /// <param name="prescriptionTemplateId">The prescription template id.</param>
        /// <param name="warnings">The warnings as a dictionary where the index is the warning hash and the value the warning handling text. Null is allowed.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<PrescriptionModel> AddPrescriptionFromTemplateWithWarnings(HiXObjectReference prescriptionTemplateId, Dictionary<string, string> warnings)
        {
            // Preferred definition, which carries the warning handling texts; warnings may be
            // null.
            var addPrescriptionFromTemplateWithWarningsServiceCallDefinition =
              new AddPrescriptionFromTemplateWithWarningsServiceCallDefinition(
                prescriptionTemplateId,
                warnings);

            // Fallback for servers without the warnings operation; it posts directly (doPost is
            // true) and the warning texts are dropped.
            var addPrescriptionFromTemplateServiceCallDefinition =
              new AddPrescriptionFromTemplateServiceCallDefinition(
                prescriptionTemplateId, true);

            // The versioner chooses between the two definitions by what the medication service
            // supports, so callers get one caller whatever the server version.
            return Factory.CreateObjectServiceCaller<PrescriptionModel>(
                Versioner.For<IMedicationServiceAsync, ExchangeObject>(
                    addPrescriptionFromTemplateWithWarningsServiceCallDefinition,
                    addPrescriptionFromTemplateServiceCallDefinition));
        }

        /// <summary>
        /// Gets an indication whether the <see cref="AddPrescriptionFromTemplateWithWarnings"/> is available.
        /// </summary>
        /// <returns>A value indicating whether the <see cref="AddPrescriptionFromTemplateWithWarnings"/> is available.</returns>
        public async Task<bool> IsAddPrescriptionFromTemplateWithWarningsServiceCallAvailable()
        {
            // Checks the warnings definition itself, not the fallback, so false means
            // AddPrescriptionFromTemplateWithWarnings would send the older call without warnings.
            return await this.VersionChecker.IsAvailableAsync<AddPrescriptionFromTemplateWithWarningsServiceCallDefinition>();
        }

        /// <summary>
        /// Gets the standard warning dispatch texts. 
        /// </summary>
        /// <returns>A collection of standard dispatch texts.</returns>
        public IServiceCaller<IEnumerable<StandardDispatchTextModel>> GetStandardWarningDispatchTexts()
        {
            return Factory.CreateCollectionServiceCaller<StandardDispatchTextModel>(
                new GetStandardWarningDispatchTextsServiceCallDefinition());
        }

        /// <summary>
        /// Deletes  prescription.
        /// </summary>
        /// <param name="prescriptionId">The prescription id.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<bool> DeletePrescription(HiXObjectReference prescriptionId)
        {
            return Factory.CreateServiceCaller(
                new DeletePrescriptionServiceCallDefinition(prescriptionId));
        }

        /// <summary>
        /// Prescriptions the count service caller.
        /// </summary>
        /// <param name="selectionSettings">The selection settings.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<IEnumerable<ObjectModel>> PrescriptionsCountServiceCaller(
            IMedicationSelectionSettings selectionSettings)
        {
            return Factory.CreateCollectionServiceCaller<ObjectModel>(
                new PrescriptionsCountServiceCallDefinition(selectionSettings));
        }

        /// <summary>
        /// Gets the prescriptions count.
        /// </summary>
        /// <param name="selectionSettings">The selection settings.</param>
        /// <returns>Returns new value.</returns>
        IServiceCaller IPrescriptionRepository.GetPrescriptionsCount(IMedicationSelectionSettings selectionSettings)
        {
            // Explicit implementation exposes the typed count caller through the untyped interface
            // member.
            return this.PrescriptionsCountServiceCaller(selectionSettings);
        }

        /// <summary>
        /// Adds the prescription from template with warnings.
        /// </summary>
        /// <param name="prescriptionTemplateId">The prescription template id.</param>
        /// <param name="warningHandlingTexts">The warning handling texts.</param>
        /// <param name="supplementalProductIndication">The supplemental product indication.</param>
        /// <param name="expensiveMedicineCustomIndication">The expensive medicine custom indication.</param>
        /// <param name="dbc">The DBC.</param>
        /// <returns>Returns new value.</returns>
        public IServiceCaller<PrescriptionModel> AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbc(
            HiXObjectReference prescriptionTemplateId,
            Dictionary<string, string> warningHandlingTexts,
            HiXObjectReference supplementalProductIndication,
            string expensiveMedicineCustomIndication,
            HiXObjectReference dbc)
        {
            // No versioned fallback here, unlike AddPrescriptionFromTemplateWithWarnings, so this
            // call needs a server that offers this definition.
            return Factory.CreateObjectServiceCaller<PrescriptionModel>(
                new AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbcServiceCallDefinition(
                    prescriptionTemplateId,
                    warningHandlingTexts,
                    supplementalProductIndication,
                    expensiveMedicineCustomIndication,
                    dbc));
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<PrescriptionModel>> GetActivePrescriptions()
        {
            return Factory.CreateCollectionServiceCaller<PrescriptionModel>(
                new GetActivePrescriptionsServiceCallDefinition());
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<PrescriptionModel>> GetPlannedPrescriptions()
        {
            return Factory.CreateCollectionServiceCaller<PrescriptionModel>(
                new GetPlannedPrescriptionsServiceCallDefinition());
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<PrescriptionModel>> GetActiveAndPlannedPrescriptions()
        {
            return Factory.CreateCollectionServiceCaller<PrescriptionModel>(
                new GetActiveAndPlannedPrescriptionsServiceCallDefinition());
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<PrescriptionModel>> GetStoppedAndCompletedPrescriptions()
        {
            return Factory.CreateCollectionServiceCaller<PrescriptionModel>(
                new GetStoppedAndCompletedPrescriptionsServiceCallDefinition());
        }

        /// <inheritdoc/>
        public IServiceCaller<PrescriptionModel> CreatePrescriptionFromTemplate(HiXObjectReference prescriptionTemplateId)
        {
            return Factory.CreateObjectServiceCaller<PrescriptionModel>(
                new CreatePrescriptionFromTemplateServiceCallDefinition(prescriptionTemplateId));
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<Dbc>> GetDbcsForPrescription(HiXObjectReference prescriptionTemplateId)
        {
            return Factory.CreateCollectionServiceCaller<Dbc>(
              new GetDbcsForPrescriptionServiceCallDefinition(prescriptionTemplateId));
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<SupplementalProductIndication>> GetSupplementalProductIndicationsForPrescription(HiXObjectReference prescriptionTemplateId)
        {
            return Factory.CreateCollectionServiceCaller<SupplementalProductIndication>(
                new GetSupplementalProductIndicationsForPrescriptionServiceCallDefinition(prescriptionTemplateId));
        }
    }
}
