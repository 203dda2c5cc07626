/*
 * A shell "more" option that opens the personalize view for one shell section. It is offered only
 * when the personalization service allows personalization.
 */
using ZenreNor.Mobile.Core.Services.Interface;

using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application.Shell.Options
{
    internal sealed class PersonalizeOption : ShellAction, IShellMoreOption
    {
        private readonly IShellSection _shellSection;
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        public PersonalizeOption(IShellSection shellSection)
            : base(_ => { }, "PersonalizeOption")
        {
            // The section is kept for ExecuteAsync, which passes it along with the personalize
            // link.
            _shellSection = shellSection;
            Title = ResourceService.GetResource("Application/Personalize_Title");
        }

        /// <inheritdoc />
        protected override Task ExecuteAsync()
        {
            // The link carries this option's title, which the personalize page shows.
            var link = MacAllan.ActionLinkFactory.Create("App/ShowShellPersonalizeView", _shellSection);
            link.Text = Title;
            return link.ExecuteAsync();
        }

        protected override Task<T> ExecuteAsync<T>()
        {
            // Only the non-generic ExecuteAsync is supported. The typed variant always throws.
            throw new System.NotSupportedException();
        }

        protected override Task InitializeAsync()
        {
            return Task.CompletedTask;
        }

        protected async override Task<bool> IsAvailableAsync()
        {
            // Availability is checked again on every call, so it follows the current
            // personalization permission.
            return await ServiceLocator.Default.GetService<IPersonalizationService>().CanPersonalizeAsync();
        }
    }
}
