/*
 * Adds a nursing activity to My Shift through IMyShiftServiceAsync.AddActivityToMyShiftAsync and
 * returns the single exchange object the service sends back. The activity reference is fixed at
 * construction. ExecuteCallAsync builds view options from the context alone, with no data template
 * or view named.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.MyShift
{
	[RequiresHasOperation(typeof(IMyShiftServiceAsync), "AddActivityToMyShiftAsync")]
	public class AddActivityToMyShiftServiceCallDefinition : HasObjectServiceCallDefinition<IMyShiftServiceAsync>
	{
		protected readonly HiXObjectReference _nursingActivityId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Create;

		public AddActivityToMyShiftServiceCallDefinition(HiXObjectReference nursingActivityId)
		{
			_nursingActivityId = nursingActivityId;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// Only the context is passed, so template, view and data options are left to whatever
			// CreateViewOptions chooses when given nothing else.
			var serviceViewOptions = CreateViewOptions(context);
			return await GetService(context).AddActivityToMyShiftAsync(_nursingActivityId, serviceViewOptions).ConfigureAwait(false);
		}
	}
}
