using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Constants;
using ZenreNor.Mobile.Modules.Authentication.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Authentication.ViewModels
{
    /// <summary>
    /// This class represents the possible logon groups for the user (create by server side scripting)
    /// </summary>
    public class SelectLogOnGroupViewModel : ViewModel
    {
        private string _title;
        private ILogOnGroup _selectedLogOnGroups;

        /// <summary>
        /// The title that is shown in this viewmodel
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
        /// ILogOnGroups is the collection of <see cref="ILogOnGroup"/> which are show in the view as result of server side script execution
        /// </summary>
        public List<IObjectModel> LogOnGroups { get; }

        /// <summary>
        /// Selected ILogOnGroups is the <see cref="ILogOnGroup"/> which is chosen by the user in case more than one is available
        /// </summary>
        public ICommand SelectLogOnGroup { get; }

        private IColorSchemeService _colorService = ServiceLocator.Default.GetOptionalService<IColorSchemeService>();

        /// <inheritdoc />
        public SelectLogOnGroupViewModel(IEnumerable<IObjectModel> logOnGroups)
        {

            _colorService.SetCachedColorScheme();
            IsUserAuthenticationRequired = false;
            Title = ResourceService.GetResource(AuthenticationConstants.Resource.Group,
                                                AuthenticationConstants.Resource.LogOnGroup.ChooseLogOnGroupTitle);
            // Copied into a new list so that inserting the extra entry does not touch the caller's
            // collection.
            LogOnGroups = new List<IObjectModel>(logOnGroups);
            // Adds a "none" option at the top with an empty id, which the selection handler treats
            // as void.
            LogOnGroups.Insert(0, new LogOnGroup(
                                  ResourceService.GetResource(AuthenticationConstants.Resource.Group,
                                                              AuthenticationConstants.Resource.LogOnGroup.NoneOption),
                                  string.Empty));
            SelectLogOnGroup = new AsyncCommand(selectedLogOnGroup =>
                                                    SelectAndCloseLogOnGroup(
                                                        selectedLogOnGroup as ILogOnGroup),
                                                obj => true);
        }

        private Task SelectAndCloseLogOnGroup(ILogOnGroup logOnGroup)
        {
            // Choosing the void "none" entry leaves the previous selection, null unless one was
            // set earlier, as the commit result.
            if (!logOnGroup.ObjectId.IsVoid)
            {
                _selectedLogOnGroups = logOnGroup;
            }

            return CommitAndCloseAsync();
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult() => _selectedLogOnGroups;
    }
}
