using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Constants;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Authentication.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Authentication.ViewModels
{
    /// <summary>
    /// ViewModel for the SelectContextFilterRole screen.
    /// </summary>
    internal class SelectContextFilterRolesViewModel : ViewModel
    {
        private string _title;
        private IContextFilterRole _selectedContextFilterRole;

        /// <summary>
        /// Title of the view.
        /// </summary>
        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// The selectable <see cref="IContextFilterRole"/> instances.
        /// </summary>
        public IEnumerable<IObjectModel> ContextFilterRoles { get; }

        /// <summary>
        /// Command that selects a <see cref="IContextFilterRole"/> and closes the view.
        /// </summary>
        public ICommand SelectAndCloseContextFilterRole { get; private set; }

        private IColorSchemeService _colorService = ServiceLocator.Default.GetOptionalService<IColorSchemeService>();

        /// <summary>
        /// Initializes an instance of the <see cref="SelectContextFilterRolesViewModel"/>.
        /// </summary>
        /// <param name="contextFilterRoles">The selectable <see cref="IContextFilterRole"/> instances</param>
        public SelectContextFilterRolesViewModel(IEnumerable<IObjectModel> contextFilterRoles)
        {

            _colorService.SetCachedColorScheme();
            IsUserAuthenticationRequired = false;
            Title = ResourceService.GetResource(AuthenticationConstants.Resource.Group, AuthenticationConstants.Resource.ContextFilterRoles.ChooseContextFilterRoleTitle);
            ContextFilterRoles = contextFilterRoles;
            // A parameter that is not an IContextFilterRole arrives as null and is stored as the
            // selection.
            SelectAndCloseContextFilterRole = new AsyncCommand(selectedContextFilterRole => SelectAndCloseContextFilterRoles(selectedContextFilterRole as IContextFilterRole), obj => true);
        }

        /// <summary>
        /// Writing the role through the service also clears its cached context filter and raises
        /// its change event before the view closes.
        /// </summary>
        private Task SelectAndCloseContextFilterRoles(IContextFilterRole contextFilterRole)
        {
            _selectedContextFilterRole = contextFilterRole;
            // The cast needs the registered service to be the concrete ContextFilterService, or
            // this throws.
            var contextFilterRoleService = (ContextFilterService)ServiceLocator.Default.GetService<IContextFilterService>();
            contextFilterRoleService.SelectedContextFilterRole = _selectedContextFilterRole;
            return CommitAndCloseAsync();
        }

        /// <summary>
        /// Returns the selected <see cref="IContextFilterRole"/> from this view model when committed.
        /// </summary>
        protected override object DetermineCommitResult() => _selectedContextFilterRole;
    }
}
