/*
 * Supplies a searchable lookup of requesting physicians for a workflow through the OrderRepository
 * singleton. Its paged service caller is created in the constructor and replaced before each
 * collection fetch, so every FetchLookupCollection call runs a new query; FetchItemAsync looks up
 * one physician by reference. Multiselect is not supported.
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
	public class SearchableRequestingPhysicianLookupProvider : LookupProvider
	{
		private readonly IWorkflow _workflow;

		public SearchableRequestingPhysicianLookupProvider(IWorkflow workflow) : base()
		{
			_workflow = workflow;
			SetServiceCaller();
		}

		/// <summary>
		/// Passes null as the second argument of the searchable query.
		/// </summary>
		private void SetServiceCaller()
		{
			ServiceCaller = Pager.AsPager(OrderRepository.Instance.GetSearchablePhysiciansLookup(_workflow.ObjectId, null));
		}

		public override async Task<IEnumerable<IObjectModel>> FetchLookupCollection()
		{
			// Rebuilt here so this fetch does not reuse the caller set in the constructor.
			SetServiceCaller();
			ServiceCallResult<IEnumerable<IObjectModel>> results = await ServiceCaller.ExecuteAsync();
			return results.Result;
		}

		public override async Task<IObjectModel> FetchItemAsync(HiXObjectReference hiXObjectReference)
		{
			// Null or void references return null with no repository call.
			if (hiXObjectReference != null && !hiXObjectReference.IsVoid)
			{
				return await OrderRepository.Instance.GetSpecificPhysicianFromLookup(_workflow.ObjectId, hiXObjectReference, null);
			}

			return null;
		}

		public override Task<IList> FetchSelectedItemsAsync(List<HiXObjectReference> hiXObjectReferences)
		{
			throw new System.NotImplementedException("Multiselect has not been implemented for SearchableRequestingPhysicianLookupProvider");
		}
	}
}
