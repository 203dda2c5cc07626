/*
 * Wraps one request that creates a start administer-action draft from a scan and prepares it.
 * Where the other draft definitions take an action-model reference, this one takes two strings: a
 * batch number and a barcode parse result description. The constructor stores those strings with
 * the prescription and dosage-on-time references. ExecuteCallAsync builds view options from the
 * shared draft template and the view, copies the inherited Editable flag onto them, and returns
 * the service's ExchangeObject.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion.Draft
{
    /// <summary>
    /// Call definition for <see cref="IAdministerActionDraftServiceAsync.AddAndPrepareScannedStartAdministerActionDraftAsync"/>
    /// </summary>
    [RequiresHasOperation(typeof(IAdministerActionDraftServiceAsync), "AddAndPrepareScannedStartAdministerActionDraftAsync")]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class AddAndPrepareScannedStartAdministerActionDraftServiceCallDefinition : MedicationBaseObjectServiceCallDefinition<IAdministerActionDraftServiceAsync>
    {
        /// <summary>
        /// Used by the RequiresHasDataTemplate attribute and by CreateViewOptions, so the declared
        /// requirement and the template actually requested match.
        /// </summary>
        private const string DataTemplate = "AdministerActionDraftDataTemplate";
        private readonly HiXObjectReference _prescriptionId;
        private readonly HiXObjectReference _dosageOnTimeId;
        private readonly string _batchNumber;
        private readonly string _barcodeParseResultDescription;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Client;

        /// <summary>
        /// The two strings are stored without checks, so a null or empty value passes through to
        /// the service unchanged.
        /// </summary>
        public AddAndPrepareScannedStartAdministerActionDraftServiceCallDefinition(
            HiXObjectReference prescriptionId,
            HiXObjectReference dosageOnTimeId,
            string batchNumber,
            string barcodeParseResultDescription,
            string view) : base(view, true)
        {
            _prescriptionId = prescriptionId;
            _dosageOnTimeId = dosageOnTimeId;
            _batchNumber = batchNumber;
            _barcodeParseResultDescription = barcodeParseResultDescription;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Editable is set on the options after they are built and before the call, so the
            // service receives it.
            var options = CreateViewOptions(context, DataTemplate, View);
            options.EditableObjects = Editable;
            // The argument order is prescription, dosage-on-time, batch number, barcode
            // description, then options; swapping the two strings would not be caught at compile
            // time.
            return await GetService(context).AddAndPrepareScannedStartAdministerActionDraftAsync(_prescriptionId, _dosageOnTimeId, _batchNumber, _barcodeParseResultDescription, options);
        }
    }
}
