/*
 * Wraps the deletion of one DCR registration as a service call definition. The constructor stores
 * the registration reference, and ExecuteCallAsync resolves the registration service from the call
 * context and passes that reference to DeleteDcrRegistrationAsync. The class also carries
 * IPerformLiveCallDuringOfflineMode.
 */
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DCR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions
{
	/// <summary>
	/// <see cref="ServiceCallDefinition{TResult}"/> that calls the <see cref="IDcrRegistrationServiceAsync.DeleteDcrRegistrationAsync"/> service method.
	/// </summary>
	[RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), nameof(IDcrRegistrationServiceAsync.DeleteDcrRegistrationAsync))]
	public class DeleteRegistrationServiceCallDefinition : HasServiceCallDefinition<IDcrRegistrationServiceAsync, bool>,
		IPerformLiveCallDuringOfflineMode
	{
		private readonly HiXObjectReference _dcrRegistrationId;

		/// <inheritdoc/>
		public DeleteRegistrationServiceCallDefinition(HiXObjectReference dcrRegistrationId)
		{
			_dcrRegistrationId = dcrRegistrationId;
		}

		/// <inheritdoc/>
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewModel;

		/// <inheritdoc/>
		protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
		{
			// The service task is returned without being awaited, so any fault in it reaches
			// whoever awaits the returned task.
			return GetService(context).DeleteDcrRegistrationAsync(_dcrRegistrationId);
		}
	}
}
