/*
 * Supplies lookup data limited to the prepared recipients of one workflow activity. The
 * constructor builds a pager over the repository's prepared-recipients lookup for the given
 * workflow and activity ids, and FetchLookupCollection runs it. FetchItemAsync fetches one
 * recipient by reference, and bulk selection is rejected.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models.LookupProviders
{
    /// <summary>
    ///     This class can be used to have a lookup with only a few specific prepared recipients.
    /// </summary>
    public class PreparedRecipientLookupProvider : LookupProvider
    {
        private readonly IWorkflow _workflow;
        private readonly IWorkflowActivity _activity;

        /// <summary>
        ///     Initialize a new instance of a <see cref="PreparedRecipientLookupProvider" />.
        /// </summary>
        /// <param name="workflow">The workflow.</param>
        /// <param name="activity">The activity.</param>
        public PreparedRecipientLookupProvider(IWorkflow workflow, IWorkflowActivity activity)
        {
            _workflow = workflow;
            _activity = activity;
#pragma warning disable 618
            ServiceCaller = OrderRepository.Instance.GetPreparedRecipientsLookup(_workflow.ObjectId, _activity.ObjectId).AsPager();
#pragma warning restore 618
        }

        /// <inheritdoc />
        public override async Task<IEnumerable<IObjectModel>> FetchLookupCollection()
        {
            var result = await ServiceCaller.ExecuteAsync();
            return result.Result;
        }

        /// <inheritdoc />
        public override async Task<IObjectModel> FetchItemAsync(HiXObjectReference hiXObjectReference)
        {
            // A null or void reference returns null without calling the repository.
            if (hiXObjectReference != null && !hiXObjectReference.IsVoid)
                return await OrderRepository.Instance.GetSpecificPreparedRecipientFromLookup(hiXObjectReference, _workflow.ObjectId, _activity.ObjectId);

            return null;
        }

        /// <summary>
        /// This provider cannot be used for multi-selection, because the call always throws
        /// NotSupportedException.
        /// </summary>
        public override Task<IList> FetchSelectedItemsAsync(List<HiXObjectReference> hiXObjectReferences) =>
            throw new System.NotSupportedException("FetchSelectedItemsAsync has not been implemented for PreparedRecipientLookupProvider");
    }
}
