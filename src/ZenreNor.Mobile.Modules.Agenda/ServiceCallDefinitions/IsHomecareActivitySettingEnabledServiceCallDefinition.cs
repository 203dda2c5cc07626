/*
 * Returns the agenda service's bool from IsHomecareActivitySettingEnabledAsync, leaves
 * ResultClassId null, has no cache support and implements IPerformLiveCallDuringOfflineMode.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Agenda.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IAgendaServiceAsync), "IsHomecareActivitySettingEnabledAsync")]
	internal class IsHomecareActivitySettingEnabledServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, bool>, IPerformLiveCallDuringOfflineMode
	{
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SmartAction;

		protected override string ResultClassId { get; }

		protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
		{
			return GetService(context).IsHomecareActivitySettingEnabledAsync();
		}
	}
}
