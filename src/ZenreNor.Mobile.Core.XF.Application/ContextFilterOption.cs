/*
 * A More-list entry for choosing the active context-filter role. The list of roles and the current
 * role are read from the context-filter service once, in the constructor. ExecuteAsync shows a
 * modal picker over that same list and stores the chosen role, and its change notification
 * refreshes the Detail text. The entry is offered only when there is at least one role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Application
{
    internal sealed class ContextFilterOption : ShellAction, IShellMoreOption
    {
        private readonly IEnumerable<IObjectModel> _contextFilterRoles;
        private IObjectModel _currentContextFilterRole;

        public ContextFilterOption() : base(a => { }, nameof(ContextFilterOption))
        {
            _contextFilterRoles = ServiceLocator.Default.GetService<IContextFilterService>().GetContextFilterRoles();
            CurrentContextFilterRole = ServiceLocator.Default.GetService<IContextFilterService>().GetCurrentContextFilterRole();

            Title = ResourceService.GetResource("Authentication/ContextFilterRolesTitle");
            // The binding path indexes the current role with "Name" and then reads DisplayValue,
            // so Detail shows that field's display value and follows each change of
            // CurrentContextFilterRole.
            SetBinding(DetailProperty, new Binding($"{nameof(CurrentContextFilterRole)}[Name].{nameof(IObjectModelField.DisplayValue)}", source: this));
        }

        public IObjectModel CurrentContextFilterRole
        {
            get => _currentContextFilterRole;

            private set
            {
                _currentContextFilterRole = value;
                OnPropertyChanged(nameof(CurrentContextFilterRole));
            }
        }

        protected override async Task ExecuteAsync()
        {
            var contextFilterRole =
                    await MacAllan.ActionLink.ExecuteAsync<IObjectModel>("ContextFilter/DoSelectContextFilterRole",
                            _contextFilterRoles, ShowViewMode.Modal);
            // A null result leaves the current role as it was.
            if (contextFilterRole != null)
                CurrentContextFilterRole = contextFilterRole;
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
            // A null or empty role list hides the entry.
            return Task.FromResult(_contextFilterRoles != null && _contextFilterRoles.Any());
        }

        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
    }
}
