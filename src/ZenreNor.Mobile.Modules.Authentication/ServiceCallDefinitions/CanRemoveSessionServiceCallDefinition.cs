/*
 * Asks the mobile service, at user level, whether the signed-in user may remove another user's
 * local session, and returns its yes-or-no answer unchanged as the call's result.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Mobile.Contracts;

namespace ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions
{
    /// <summary>
    /// Whether the signed-in user may remove the local session of another user.
    /// </summary>
    [RequiresHasOperation(typeof(IMobileServiceAsync), nameof(IMobileServiceAsync.CanRemoveSessionOfOtherUserAsync))]
    internal sealed class CanRemoveSessionServiceCallDefinition : HasServiceCallDefinition<IMobileServiceAsync, bool>
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <inheritdoc />
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The call takes nothing from the context but the service itself, and the task is
            // returned without awaiting, so any failure reaches whoever runs this definition.
            return GetService(context).CanRemoveSessionOfOtherUserAsync();
        }
    }
}
