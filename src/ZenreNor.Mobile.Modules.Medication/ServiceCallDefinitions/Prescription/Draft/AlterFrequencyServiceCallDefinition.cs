/*
 * Changes how often a prescription draft is taken by sending an amount and a unit reference to
 * AlterFrequencyAsync, then returns the updated draft. All three values are stored at
 * construction. They are sent in one call with editable options for the draft edit view.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft {
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AlterFrequencyAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.PrescriptionDraftEditDataTemplate)]
    internal class AlterFrequencyServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync> {
        private HiXObjectReference _prescription;
        /// <summary>
        /// Amount and unit travel together. For an amount of 3 the call becomes
        /// AlterFrequencyAsync(prescription, 3, unit, options), and the amount is not checked or
        /// scaled here.
        /// </summary>
        private double _amount;
        private HiXObjectReference _unit;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;
        protected override string ResultClassId => "MEDICAT_RECDEELDRFT";

        public AlterFrequencyServiceCallDefinition(HiXObjectReference prescription, double amount, HiXObjectReference unit) {
            _prescription = prescription;
            _amount = amount;
            _unit = unit;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
            var queryOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.EvenOnErrors);
            queryOptions.DataTemplate = DataTemplateNames.PrescriptionDraftEditDataTemplate;
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.PrescriptionDraftEdit;
            // As in the other Alter calls, only editability is requested and validation is left
            // out of the options.
            queryOptions.EditableObjects = true;
            return await GetService(context).AlterFrequencyAsync(_prescription, _amount, _unit, queryOptions);
        }
    }
}
