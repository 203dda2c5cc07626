/*
 * Supplies lookup data for choosing a requesting physician on a workflow. The pager built in the
 * constructor from the workflow's id backs FetchLookupCollection, while FetchItemAsync asks the
 * repository for a single physician. The workflow argument cannot be null, as its ObjectId is read
 * during construction.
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
	public class RequestingPhysicianLookupProvider : LookupProvider
	{
		public RequestingPhysicianLookupProvider(IWorkflow workflow)
		{
			Workflow = workflow;
			ServiceCaller = Pager.AsPager(OrderRepository.GetPhysiciansLookupForWorkflow(Workflow.ObjectId, null));
		}

		public IWorkflow Workflow { get; set; }

		/// <summary>
		/// Resolved anew from the service locator on each access.
		/// </summary>
		private IOrderRepository OrderRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IOrderRepository>();

		public override async Task<IObjectModel> FetchItemAsync(HiXObjectReference hiXObjectReference)
		{
			// A missing or void reference yields null and skips the repository.
			if (hiXObjectReference != null && !hiXObjectReference.IsVoid)
			{
				return await OrderRepository.GetSpecificPhysicianFromLookup(Workflow.ObjectId, hiXObjectReference, null);
			}

			return null;
		}

		public override Task<IList> FetchSelectedItemsAsync(List<HiXObjectReference> hiXObjectReferences)
		{
			throw new System.NotImplementedException("Multiselect not implemented for RequestingPhysicianLookupProvider");
		}
		public override async Task<IEnumerable<IObjectModel>> FetchLookupCollection()
		{
			// Executes the same pager on every call, since nothing here replaces the caller set in
			// the constructor.
			ServiceCallResult<IEnumerable<IObjectModel>> results = await ServiceCaller.ExecuteAsync();
			return results.Result;
		}
	}
}
