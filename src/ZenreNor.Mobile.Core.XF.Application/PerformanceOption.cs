/*
 * A More-list entry that opens the performance page. It is offered only when the application runs
 * in the BusinessCase or Test user mode, and its localized title is set once at construction.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.XF.Application
{
    internal sealed class PerformanceOption : ShellAction, IShellMoreOption
    {
        public PerformanceOption() : base(a => { }, nameof(PerformanceOption))
        {
            Title = ResourceService.GetResource("Commands/PerformanceCommand");
        }

        protected override Task ExecuteAsync()
        {
            // Navigate to page.
            return MacAllan.ActionLink.ExecuteAsync("Performance/ShowPerformanceViewModel");
        }

        /// <summary>
        /// Typed execution always throws.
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
            // The mode is read on each call and not cached; every mode other than these two hides
            // the entry.
            return Task.FromResult(ApplicationInfo.ApplicationUserMode == ApplicationUserMode.BusinessCase ||
                                   ApplicationInfo.ApplicationUserMode == ApplicationUserMode.Test);
        }

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
    }
}
