/*
 * Builds service callers for administer-action drafts. Each method wraps its arguments and a fixed
 * resource string in its own service call definition, hands that to the inherited Factory, and
 * returns the caller it gets back. Methods that yield an AdministerAction use
 * CreateObjectServiceCaller. The validate method and the two finalize methods use
 * CreateServiceCaller and yield an ExchangeObjectWithStatus of PostStatus. The static Instance
 * property looks the repository up through ServiceLocator on first access and caches it in
 * _instance, and its cast to the concrete class throws if the registered repository is of another
 * type.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion.Draft;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Diagnostics.CodeAnalysis;
namespace ZenreNor.Mobile.Modules.Medication.Repositories
{
    /// <summary>
    /// <see cref="IAdministerActionDraftRepository"/>.
    /// </summary>
    public class AdministerActionDraftRepository : Repository, IAdministerActionDraftRepository
    {
        #region Private members

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static AdministerActionDraftRepository _instance;

        #endregion

        #region Public properties

        /// <summary>
        /// Singleton instance of the repository.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static AdministerActionDraftRepository Instance => _instance ?? (_instance = (AdministerActionDraftRepository)ServiceLocator.Default
            .GetService<IRepositoryService>().GetRepository<IAdministerActionDraftRepository>());

        #endregion

        #region Implementation of IAdministerActionDraftRepository

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> GetAdministerActionDraftById(HiXObjectReference administerActionDraftId)
        {
            // Every call that returns an AdministerAction goes through
            // IHasServiceCallerFactory.CreateObjectServiceCaller.
            // The "AdministerActionDraft" string is passed unchanged to the call definition.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new GetAdministerActionDraftByIdServiceCallDefinition(administerActionDraftId, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> AddAndPrepareScannedAdministerActionDraft(HiXObjectReference prescriptionId, HiXObjectReference dosageOnTimeId, string batchNumber,
            string barcodeParseResultDescription)
        {
            // The scanned variant takes a batch number and a barcode parse description instead of
            // an action model id. Both strings are forwarded as given, with no null or empty check
            // in this method.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new AddAndPrepareScannedStartAdministerActionDraftServiceCallDefinition(prescriptionId, dosageOnTimeId,
                batchNumber, barcodeParseResultDescription, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> AddAndPrepareStartAdministerActionDraft(HiXObjectReference prescriptionId, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModelId)
        {
            // Start, repeat, stop, pause, resume, rate and bolus drafts share one argument shape:
            // prescription, dosage-on-time and action model. Only the definition class differs, so
            // the method chosen decides which kind of draft is built.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new AddAndPrepareStartAdministerActionDraftServiceCallDefinition(prescriptionId, dosageOnTimeId, actionModelId, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> AddAndPrepareRepeatAdministerActionDraft(HiXObjectReference prescriptionId, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModelId)
        {
            // Repeat draft, built the same way as the start variant with the same three
            // references.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new AddAndPrepareRepeatAdministerActionDraftServiceCallDefinition(prescriptionId, dosageOnTimeId, actionModelId, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> AddAndPrepareStopAdministerActionDraft(HiXObjectReference prescriptionId, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModelId)
        {
            // Stop draft. All three parameters share the HiXObjectReference type, so the compiler
            // would not catch prescriptionId and dosageOnTimeId being passed in the wrong order.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new AddAndPrepareStopAdministerActionDraftServiceCallDefinition(prescriptionId, dosageOnTimeId, actionModelId, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> AddAndPreparePauseAdministerActionDraft(HiXObjectReference prescriptionId, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModelId)
        {
            // Pause draft, built the same way; the returned caller yields the prepared
            // AdministerAction.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new AddAndPreparePauseAdministerActionDraftServiceCallDefinition(prescriptionId, dosageOnTimeId, actionModelId, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> AddAndPrepareResumeAdministerActionDraft(HiXObjectReference prescriptionId, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModelId)
        {
            // Resume draft, built the same way as pause.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new AddAndPrepareResumeAdministerActionDraftServiceCallDefinition(prescriptionId, dosageOnTimeId, actionModelId, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> AddAndPrepareRateAdministerActionDraft(HiXObjectReference prescriptionId, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModelId)
        {
            // Rate draft, built like the other action-model variants.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new AddAndPrepareRateAdministerActionDraftServiceCallDefinition(prescriptionId, dosageOnTimeId, actionModelId, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> AddAndPrepareBolusAdministerActionDraft(HiXObjectReference prescriptionId, HiXObjectReference dosageOnTimeId, HiXObjectReference actionModelId)
        {
            // Bolus draft, the last of the action-model variants, all of which pass the same draft
            // resource string.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new AddAndPrepareBolusAdministerActionDraftServiceCallDefinition(prescriptionId, dosageOnTimeId, actionModelId, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> GetAdministerActionDraftForCorrect(HiXObjectReference administerActionId, HiXObjectReference prescriptionId)
        {
            // Unlike the lookup by draft id, this takes the id of an existing administer action
            // together with its prescription. It still returns its result as an AdministerAction
            // under the draft resource string.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new GetAdministerActionDraftForCorrectServiceCallDefinition(administerActionId, prescriptionId, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> UpdateAdministerActionDraft(HiXObjectReference administerActionDraftid, ElementValue value)
        {
            // Each update carries a single ElementValue, forwarded unchanged with the draft id.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new UpdateAdministerActionDraftServiceCallDefinition(administerActionDraftid, value, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<PostStatus>> ApproveAndFinalizeAdministerActionDraft(HiXObjectReference administerActionDraftid, string batchNumber)
        {
            // This method and AdministerAndFinalize pass "AdministerAction" rather than the draft
            // string and use CreateServiceCaller. Their callers yield a status-wrapped exchange
            // object instead of an AdministerAction.
            return this.Factory.CreateServiceCaller<PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<PostStatus>>(new ApproveAndFinalizeAdministerActionDraftServiceCallDefinition(administerActionDraftid, batchNumber, "AdministerAction"));
        }

        /// <inheritdoc />
        public IServiceCaller<PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<PostStatus>> AdministerAndFinalizeAdministerActionDraft(HiXObjectReference administerActionDraftid, string batchNumber)
        {
            // Same result type and resource string as the approve-and-finalize call; only the
            // definition class differs.
            return this.Factory.CreateServiceCaller<PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<PostStatus>>(new AdministerAndFinalizeAdministerActionDraftServiceCallDefinition(administerActionDraftid, batchNumber, "AdministerAction"));
        }

        /// <inheritdoc />
        public IServiceCaller<PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<PostStatus>> ValidateAdministerActionDraft(HiXObjectReference administerActionDraftid, string batchNumber)
        {
            // Validation shares the status-wrapped result type and the batch number argument of
            // the finalize calls, but keeps the draft resource string.
            return this.Factory.CreateServiceCaller<PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<PostStatus>>(new ValidateAdministerActionDraftServiceCallDefinition(administerActionDraftid, batchNumber, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> ApproveAdministerActionDraft(HiXObjectReference administerActionDraftid)
        {
            // Approving without finalizing takes only the draft id and returns the draft as an
            // AdministerAction through CreateObjectServiceCaller.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new ApproveAdministerActionDraftServiceCallDefinition(administerActionDraftid, "AdministerActionDraft"));
        }

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> AddAdministrationNote(HiXObjectReference administerActionDraftid, string note)
        {
            // The note text is forwarded as given, with no length or empty check here, and the
            // caller yields the draft as an AdministerAction.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new AddAdministrationNoteServiceCallDefinition(administerActionDraftid, note, "AdministerActionDraft"));
        }

        #endregion
    }
}
