/*
 * A More-list entry that opens the Help page, with a localized title set once at construction. It
 * builds the navigation link itself so that it can pass that title along.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.XF.Application
{
    internal sealed class HelpOption : ShellAction, IShellMoreOption
    {
        public HelpOption() : base(a => { }, nameof(HelpOption))
        {
            Title = ResourceService.GetResource("Commands/HelpCommand");
        }

        protected override Task ExecuteAsync()
        {
            // Navigate to page; the link carries this option's title, which the page shows.
            var link = ActionLinkFactory.Create("App/ShowHelpViewModel");
            link.Text = Title;
            return link.ExecuteAsync();
        }

        /// <summary>
        /// Typed execution always throws; only the untyped run is used for this entry.
        /// </summary>
        protected override Task<T> ExecuteAsync<T>()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// There is nothing to prepare, so initialization completes at once.
        /// </summary>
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
