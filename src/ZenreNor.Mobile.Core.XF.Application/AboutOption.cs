/*
 * A More-list entry that opens the About page. Its title is read from the resources once, at
 * construction. Running it only starts the navigation link, with no initialization work and no
 * extra availability check.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.XF.Application
{
    internal sealed class AboutOption : ShellAction, IShellMoreOption
    {
        public AboutOption() : base(a => { }, nameof(AboutOption))
        {
            Title = ResourceService.GetResource("Commands/AboutCommand");
        }

        protected override Task ExecuteAsync()
        {
            // Navigate to page.
            return MacAllan.ActionLink.ExecuteAsync("App/ShowAboutViewModel");
        }

        /// <summary>
        /// Only the untyped run is meaningful here; asking for a typed result always throws.
        /// </summary>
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

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
    }
}
