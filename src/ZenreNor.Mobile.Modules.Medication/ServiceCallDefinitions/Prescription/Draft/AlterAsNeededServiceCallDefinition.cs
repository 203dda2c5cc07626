/*
 * Changes the as-needed flag of a prescription draft through the draft service and returns the
 * updated draft object. The constructor stores the draft and the new flag. ExecuteCallAsync builds
 * editable options for the draft edit data template and view and passes both values on, and the
 * result is reported under a fixed class identifier.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft {
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AlterAsNeededAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.PrescriptionDraftEditDataTemplate)]
    internal class AlterAsNeededServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync> {
        private HiXObjectReference _prescription;
        /// <summary>
        /// Sent as given, so both true and false reach the service alongside the draft reference;
        /// the call sets the flag rather than flipping it.
        /// </summary>
        private bool _asNeeded;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;
        /// <summary>
        /// Every Alter draft call beside this one overrides ResultClassId with the same string.
        /// </summary>
        protected override string ResultClassId => "MEDICAT_RECDEELDRFT";

        public AlterAsNeededServiceCallDefinition(HiXObjectReference prescription, bool asNeeded) {
            _prescription = prescription;
            _asNeeded = asNeeded;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
            var queryOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.EvenOnErrors);
            queryOptions.DataTemplate = DataTemplateNames.PrescriptionDraftEditDataTemplate;
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.PrescriptionDraftEdit;
            queryOptions.EditableObjects = true;
            return await GetService(context).AlterAsNeededAsync(_prescription, _asNeeded, queryOptions);
        }
    }
}
