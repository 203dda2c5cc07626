/*
 * Records a handling text against one warning on a prescription draft and returns the updated
 * draft. The draft reference, warning reference and text are stored as given. They are passed in
 * that order to SetWarningHandlingTextAsync, with view options set to the draft edit template, the
 * draft edit view under the application view folder, and editable objects.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft
{
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.SetWarningHandlingTextAsync))]
    [RequiresHasDataTemplate("PrescriptionDraftEditDataTemplate")]
    internal class SetWarningHandlingTextServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync>
    {
        private readonly HiXObjectReference _prescription;
        private readonly HiXObjectReference _warning;
        /// <summary>
        /// The text is not checked for null or empty here; whatever string the caller supplies is
        /// sent as the handling text.
        /// </summary>
        private readonly string _handlingText;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medication;
        protected override string ResultClassId => "MEDICAT_RECDEELDRFT";

        public SetWarningHandlingTextServiceCallDefinition(HiXObjectReference prescription, HiXObjectReference warning, string handlingText)
        {
            _prescription = prescription;
            _warning = warning;
            _handlingText = handlingText;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions viewOptions = CreateViewOptions(context, null, null, ServiceDataOptions.VersionControl);
            viewOptions.DataTemplate = "PrescriptionDraftEditDataTemplate";
            viewOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "PrescriptionDraftEdit";
            viewOptions.EditableObjects = true;
            return await GetService(context).SetWarningHandlingTextAsync(_prescription, _warning, _handlingText, viewOptions);
        }
    }
}
