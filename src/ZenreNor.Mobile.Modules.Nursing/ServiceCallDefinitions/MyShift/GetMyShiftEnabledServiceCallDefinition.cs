/*
 * Asks whether My Shift is enabled by calling IMyShiftServiceAsync.GetMyShiftEnabledServiceAsync
 * and returns its boolean unchanged; no options, data template or result class are set.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.MyShift
{
	[RequiresHasOperation(typeof(IMyShiftServiceAsync), "GetMyShiftEnabledServiceAsync")]
	public class GetMyShiftEnabledServiceCallDefinition : HasServiceCallDefinition<IMyShiftServiceAsync, bool>
	{
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Bo;

		protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
		{
			return await GetService(context).GetMyShiftEnabledServiceAsync().ConfigureAwait(false);
		}
	}
}
