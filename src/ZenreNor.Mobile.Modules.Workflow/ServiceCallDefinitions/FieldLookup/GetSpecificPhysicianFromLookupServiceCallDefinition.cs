/*
 * Narrows the inherited physician lookup to a single physician by replacing only its filter.
 * Workflow id, view and all other query behaviour come from the base class.
 */
using ZenreNor.Mobile.Core.Data.Has;
using Has = ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.FieldLookup
{
	[Has.RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetPhysiciansLookupForWorkflowAsync))]
	[Has.RequiresHasDataTemplate("PhysicianTemplate")]
	internal class GetSpecificPhysicianFromLookupServiceCallDefinition : GetPhysiciansLookupServiceCallDefinition
	{
		private HiXObjectReference _specificItem;

		public GetSpecificPhysicianFromLookupServiceCallDefinition(HiXObjectReference workflowId, HiXObjectReference specificItem, string view = null) : base(workflowId, view)
		{
			_specificItem = specificItem;
		}

		/// <summary>
		/// The filter matches the "Artscode" field against the first object id of the specific
		/// item. That item must therefore carry at least one object id.
		/// </summary>
		protected override FilterSet GetFilter()
		{
			return new FilterSet(FilterType.Intersection)
			{
				Filters =
				{
					new FilterExpression("Artscode", FilterOperator.Equal, new FilterStringValue(_specificItem.ObjectIds[0]))
				}
			};
		}
	}
}
