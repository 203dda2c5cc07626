/*
 * Asks the MDC service whether another answer set may be added to one registration. The detail
 * view model turns the bool result into the visibility of its preparation button.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.MDC;
using ZenreNor.PlatformServices.MDC.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;
using ClientActionHelperLevel = ZenreNor.Mobile.Core.Data.ClientActionHelperLevel;

namespace ZenreNor.Mobile.Modules.MDC.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IMdcServiceAsync), nameof(IMdcServiceAsync.CanAddMdcAnswerSetAsync))]
	public class CanAddMdcAnswerSetServiceCallDefinition : HasServiceCallDefinition<IMdcServiceAsync, bool>
	{
		private readonly HiXObjectReference _mdcRegistrationId;

		public CanAddMdcAnswerSetServiceCallDefinition(HiXObjectReference mdcRegistrationId)
		{
			_mdcRegistrationId = mdcRegistrationId;
		}

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Component;

		protected override string ResultClassId => string.Empty;

		/// <summary>
		/// The stored registration reference goes to the service as given, with no check here for a
		/// void reference.
		/// </summary>
		protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context) =>
			await GetService(context).CanAddMdcAnswerSetAsync(_mdcRegistrationId);
	}
}
