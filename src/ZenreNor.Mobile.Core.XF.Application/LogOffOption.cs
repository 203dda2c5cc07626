/*
 * A More-list entry that signs the user out. Its title is localized and its Detail shows the
 * string stored under "mutationUser" for the current user, both read once at construction. Running
 * it invalidates the current session through the authentication service.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.XF.Application
{
    internal sealed class LogOffOption : ShellAction, IShellMoreOption
    {
        public LogOffOption() : base(a => { }, nameof(LogOffOption))
        {
            Title = ResourceService.GetResource("Commands/LogOffCommand");
            // Read only here, so a value stored later is not shown until a new instance is built.
            Detail = PersistencyService.GetObjectForCurrentUser<PersistedWrapper, string>("mutationUser");
        }

        protected override Task ExecuteAsync()
        {
            return AuthenticationService.InvalidateCurrentSessionAsync("");
        }

        protected override Task<T> ExecuteAsync<T>()
        {
            throw new NotSupportedException();
        }

        protected override Task InitializeAsync()
        {
            return Task.CompletedTask;
        }

        protected override Task<bool> IsAvailableAsync()
        {
            return Task.FromResult(true);
        }

        private IAuthenticationService AuthenticationService => ServiceLocator.Default.GetService<IAuthenticationService>();

        private IPersistencyService PersistencyService => ServiceLocator.Default.GetService<IPersistencyService>();

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
    }
}
