/*
 * Supplies lookup data for choosing a prepared recipient for one workflow activity, passing both
 * the workflow id and the activity id to each repository query. Unlike the non-searchable
 * providers, it rebuilds its paged service caller before each collection fetch, so every call
 * starts a new query. Single items are fetched by reference; multiselect is not supported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models.LookupProviders
{
	[Obsolete("Remove when all customers have migrated to HiX version 6.3 or higher")]
	public class SearchablePreparedRecipientLookupProvider : LookupProvider
	{
		private readonly IWorkflow _workflow;
		private readonly IWorkflowActivity _activity;

		public SearchablePreparedRecipientLookupProvider(IWorkflow workflow, IWorkflowActivity activity) : base()
		{
			_workflow = workflow;
			_activity = activity;
			SetServiceCaller();
		}

		/// <summary>
		/// Called from the constructor and again per fetch, replacing any earlier caller.
		/// </summary>
		private void SetServiceCaller()
		{
			ServiceCaller = Pager.AsPager(OrderRepository.Instance.GetSearchablePreparedRecipientsLookup(_workflow.ObjectId, _activity.ObjectId));
		}

		public override async Task<IEnumerable<IObjectModel>> FetchLookupCollection()
		{
			// Rebuilt here so this fetch runs a new query rather than reusing the caller made in
			// the constructor.
			SetServiceCaller();
			ServiceCallResult<IEnumerable<IObjectModel>> results = await ServiceCaller.ExecuteAsync();
			return results.Result;
		}

		public override async Task<IObjectModel> FetchItemAsync(HiXObjectReference hiXObjectReference)
		{
			// Null or void references return null without calling the repository; here the
			// reference comes before the two ids in the argument list.
			if (hiXObjectReference != null && !hiXObjectReference.IsVoid)
			{
				return await OrderRepository.Instance.GetSpecificPreparedRecipientFromLookup(hiXObjectReference, _workflow.ObjectId, _activity.ObjectId);
			}

			return null;
		}

		public override Task<IList> FetchSelectedItemsAsync(List<HiXObjectReference> hiXObjectReferences)
		{
			throw new System.NotImplementedException("Multiselect has not been implemented for SearchablePreparedRecipientLookupProvider");
		}
	}
}
