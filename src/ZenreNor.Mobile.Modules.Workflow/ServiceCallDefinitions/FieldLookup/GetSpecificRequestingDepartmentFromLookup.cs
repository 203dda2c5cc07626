/*
 * Narrows the inherited requesting-departments lookup to a single department. It filters the
 * "CSID" field on the first object id of the specific item and overrides the data template. The
 * workflow id and view pass straight through to the base class.
 */
using ZenreNor.Mobile.Core.Data.Has;
using Has = ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.FieldLookup
{
	[Has.RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetRequestingDepartmentsLookupForWorkflowAsync))]
	[Has.RequiresHasDataTemplate("PhysicianTemplate")]
	internal class GetSpecificRequestingDepartmentFromLookup : GetRequestingDepartmentsLookupForWorkflowServiceCallDefinition
	{
		private HiXObjectReference _specificItem;

		private const string DataTemplate = "PhysicianTemplate";
		private const string IdFieldName = "CSID";

		public GetSpecificRequestingDepartmentFromLookup(HiXObjectReference workflowId, HiXObjectReference specificItem, string view = null) : base(workflowId, view)
		{
			_specificItem = specificItem;
		}

		/// <summary>
		/// This returns the same template name that the class attribute declares as required, so
		/// the template requested at runtime matches the one the attribute checks.
		/// </summary>
		protected override string GetDataTemplate => DataTemplate;

		/// <summary>
		/// The intersection holds only one expression, so it acts as a plain equality test. It
		/// reads the first object id, so the specific item must carry at least one.
		/// </summary>
		protected override FilterSet GetFilter()
		{
			return new FilterSet(FilterType.Intersection)
			{
				Filters =
				{
					new FilterExpression(IdFieldName, FilterOperator.Equal, new FilterStringValue(_specificItem.ObjectIds[0]))
				}
			};
		}
	}
}
