/*
 * Builds the service call that creates a prescription from a template through the prescription
 * service rather than the medication service. Along with the template, it sends warning handling
 * texts, a supplemental product indication, a custom indication text for expensive medicine and a
 * reference held in the dbc field. The constructor stores these five inputs, and ExecuteCallAsync
 * passes them in that order, followed by options set to the PrescriptionDataTemplate data template
 * and the Prescription view.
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
    [RequiresHasOperation(typeof(IPrescriptionServiceAsync), nameof(IPrescriptionServiceAsync.AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbcAsync))]
    [RequiresHasDataTemplate("PrescriptionDataTemplate")]
    public class AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbcServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionServiceAsync>
    {
        /// <summary>
        /// Template the prescription is created from.
        /// </summary>
        private readonly HiXObjectReference _prescriptionTemplateId;
        /// <summary>
        /// Warning texts keyed by string, passed unchanged to the service.
        /// </summary>
        private readonly Dictionary<string, string> _warningHandlingTexts;
        /// <summary>
        /// Reference to a supplemental product indication, forwarded as given.
        /// </summary>
        private readonly HiXObjectReference _supplementalProductIndication;
        /// <summary>
        /// Free-text indication for expensive medicine, forwarded as given, including null or
        /// empty.
        /// </summary>
        private readonly string _expensiveMedicineCustomIndication;
        /// <summary>
        /// Reference held as dbc, forwarded as given.
        /// </summary>
        private readonly HiXObjectReference _dbc;

        /// <inheritdoc />
        protected override string ResultClassId => "MEDICAT_RECDEEL";

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Prescription;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Get;


        /// <inheritdoc />
        public AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbcServiceCallDefinition(HiXObjectReference prescriptionTemplateId,
            Dictionary<string, string> warningHandlingTexts,
            HiXObjectReference supplementalProductIndication,
            string expensiveMedicineCustomIndication,
            HiXObjectReference dbc)
        {
            _prescriptionTemplateId = prescriptionTemplateId;
            _warningHandlingTexts = warningHandlingTexts;
            _supplementalProductIndication = supplementalProductIndication;
            _expensiveMedicineCustomIndication = expensiveMedicineCustomIndication;
            _dbc = dbc;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The options start out with Post data options; the settings below then overwrite
            // template, view and data options.
            var operationsOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.Post);
            operationsOptions.DataTemplate = "PrescriptionDataTemplate";
            operationsOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "Prescription";
            // This is the last assignment to DataOptions, so the call is made with ViewOnly data
            // options and not the Post value given above.
            operationsOptions.DataOptions = ServiceDataOptions.ViewOnly;

            // Object and field validation are both requested.
            operationsOptions.ValidateObjects = true;
            operationsOptions.ValidateFields = true;
            
            // The argument order must match the service signature: template, warning texts,
            // supplemental indication, custom indication, dbc, then options.
            return await GetService(context).AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbcAsync(_prescriptionTemplateId, _warningHandlingTexts, _supplementalProductIndication, _expensiveMedicineCustomIndication, _dbc, operationsOptions);
        }
    }


}
