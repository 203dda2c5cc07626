/*
 * Builds the service call that creates a prescription from a template and passes along a
 * dictionary of warning texts. It follows the same pattern as the plain template call: the
 * constructor stores its inputs and ExecuteCallAsync builds view options for the medication
 * prescription data template and the PatientMedication view. Unlike the plain call, it leaves
 * DisableAutoPost at whatever CreateViewOptions produced.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    /// <summary>
    /// Creates a new service caller definition for the functionality to add a new prescription from a
    /// prescription template.
    /// </summary>
    [RequiresHasOperation(typeof(IMedicationServiceAsync), nameof(IMedicationServiceAsync.AddPrescriptionFromTemplateWithWarningsAsync))]
    [RequiresHasDataTemplate("MedicationPrescriptionDataTemplate")]
    internal class AddPrescriptionFromTemplateWithWarningsServiceCallDefinition : HasObjectServiceCallDefinition<IMedicationServiceAsync>
    {
        /// <summary>
        /// Reference to the template the new prescription is built from.
        /// </summary>
        private readonly HiXObjectReference _prescriptionTemplateId;
        /// <summary>
        /// String-to-string warning texts, stored as given and passed unchanged to the service; the
        /// class neither checks nor copies them.
        /// </summary>
        private readonly Dictionary<string, string> _warnings;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Prescription;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Get;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "MEDICAT_RECDEEL";

        /// <inheritdoc />
        public AddPrescriptionFromTemplateWithWarningsServiceCallDefinition(HiXObjectReference prescriptionTemplateId, Dictionary<string,string> warnings)
        {
            _prescriptionTemplateId = prescriptionTemplateId;
            _warnings = warnings;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Template name, view name and ViewOnly data options are passed here by position
            // rather than by name.
            var operationOptions = CreateViewOptions(context,
                "MedicationPrescriptionDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "PatientMedication",
                ServiceDataOptions.ViewOnly);
            // Validation is switched on for both objects and fields before the call.
            operationOptions.ValidateObjects = true;
            operationOptions.ValidateFields = true;
            // Sends the template reference, the warning dictionary and the options together in one
            // service call.
            return await GetService(context).AddPrescriptionFromTemplateWithWarningsAsync(_prescriptionTemplateId, _warnings, operationOptions);
        }
    }
}
