/*
 * Supplies lookup data for choosing a requesting department on a workflow. The constructor builds
 * a paged service call from the order repository for the workflow's id, FetchLookupCollection
 * executes it, and FetchItemAsync fetches one department by reference. The workflow passed in must
 * be non-null, because the constructor reads its ObjectId straight away.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models.LookupProviders
{
	public class RequestingDepartmentLookupProvider : LookupProvider
	{
		public RequestingDepartmentLookupProvider(IWorkflow workflow)
		{
			Workflow = workflow;
			ServiceCaller = Pager.AsPager(OrderRepository.GetRequestingDepartmentsLookupForWorkflow(Workflow.ObjectId, null));
		}

		public IWorkflow Workflow { get; set; }

		/// <summary>
		/// Looked up through the service locator on every use.
		/// </summary>
		private IOrderRepository OrderRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IOrderRepository>();

		public override async Task<IObjectModel> FetchItemAsync(HiXObjectReference hiXObjectReference)
		{
			// Null or void references short-circuit to null without a repository call.
			if (hiXObjectReference != null && !hiXObjectReference.IsVoid)
			{
				return await OrderRepository.GetSpecificRequestingDepartmentFromLookup(Workflow.ObjectId, hiXObjectReference, null);
			}

			return null;
		}

		public override Task<IList> FetchSelectedItemsAsync(List<HiXObjectReference> hiXObjectReferences)
		{
			throw new System.NotImplementedException("Multiselect not implemented for RequestingPhysicianLookupProvider");
		}

		public override async Task<IEnumerable<IObjectModel>> FetchLookupCollection()
		{
			// Reuses the service caller made in the constructor; the query is not rebuilt per
			// call, and only the Result of the service call is returned.
			ServiceCallResult<IEnumerable<IObjectModel>> results = await ServiceCaller.ExecuteAsync();
			return results.Result;
		}
	}
}
