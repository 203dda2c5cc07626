/*
 * Builds the service call that creates a new prescription from a prescription template through the
 * medication service. The class attributes declare the service operation and data template the
 * call relies on. The constructor stores the template reference and a post flag. ExecuteCallAsync
 * turns these into operation options, with validation switched on, and returns the ExchangeObject
 * that the service sends back.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    /// <summary>
    /// Creates a new service caller definition for the functionality to add a new prescription from a
    /// prescription template.
    /// </summary>
    [RequiresHasOperation(typeof(IMedicationServiceAsync), nameof(IMedicationServiceAsync.AddPrescriptionFromTemplateAsync))]
    [RequiresHasDataTemplate("MedicationPrescriptionDataTemplate")]
    internal class AddPrescriptionFromTemplateServiceCallDefinition : HasObjectServiceCallDefinition<IMedicationServiceAsync>
    {
        /// <summary>
        /// Reference to the template the new prescription is created from; it is passed unchanged
        /// to the service.
        /// </summary>
        private readonly HiXObjectReference _prescriptionTemplateId;
        /// <summary>
        /// Decides whether auto post stays enabled for this call; it is read only in
        /// ExecuteCallAsync.
        /// </summary>
        private readonly bool _doPost;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Prescription;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Get;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "MEDICAT_RECDEEL";


        /// <inheritdoc />
        public AddPrescriptionFromTemplateServiceCallDefinition(HiXObjectReference prescriptionTemplateId, bool doPost)
        {
            _prescriptionTemplateId = prescriptionTemplateId;
            _doPost = doPost;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // View options use the medication prescription data template and the PatientMedication
            // view under the application view folder, with ViewOnly data options.
            var operationOptions = CreateViewOptions(context, dataTemplate: "MedicationPrescriptionDataTemplate",
                viewName: ApplicationInfo.ApplicationViewFolder + "PatientMedication", serviceDataOptions: ServiceDataOptions.ViewOnly);
            // Inverts the flag: doPost true leaves auto post enabled (DisableAutoPost false), and
            // doPost false disables it.
            operationOptions.DisableAutoPost = !_doPost ;
            
            // Object and field validation are requested so the returned object carries validation
            // results for the edit view.
            operationOptions.ValidateObjects = true;
            operationOptions.ValidateFields = true;
            return await GetService(context).AddPrescriptionFromTemplateAsync(_prescriptionTemplateId, operationOptions);
        }
    }
}
