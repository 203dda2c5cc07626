/*
 * Asks the agenda service whether the mobile blockade-mutation setting is enabled for the current
 * user and returns its bool unchanged. ResultClassId has no initializer, so it stays null. Inputs
 * is null, so no cache inputs are given, and DataAccessMode keeps the base class value.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Agenda.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IAgendaServiceAsync), "IsMobileMutateBlockadeSettingEnabledForUserAsync")]
	internal class IsCanMutateIndirectTimeEnabledServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, bool>, ISupportsCache
	{
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SmartAction;

		protected override string ResultClassId { get; }

		public IEnumerable<CacheInput> Inputs => null;

		protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
		{
			return GetService(context).IsMobileMutateBlockadeSettingEnabledForUserAsync();
		}
	}
}
