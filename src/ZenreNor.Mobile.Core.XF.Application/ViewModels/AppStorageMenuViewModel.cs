using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.ViewModels;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
	/// <summary>
	/// Every action except Exit calls into another service. Exit commits with result true.
	/// </summary>
	internal class AppStorageMenuViewModel : ViewModel
    {
        public AppStorageMenuViewModel()
        {
            IsUserAuthenticationRequired = false;

            // Both reset commands go through the versioning service with a title and disclaimer.
            // The final true argument is passed unchanged to the service.
            ResetAppDataCommand = new AsyncCommand(async _ => 
            {
                await ResetAppDataAsync(false);
            });

            ResetAppDataKeepEnrollmentsCommand = new AsyncCommand(async _ => 
            {
                await ResetAppDataAsync(true);
            });

            ShowSecureStorageDataCommand = new AsyncCommand(async _ =>
            {
                await ActionLink.ExecuteAsync("App/ShowSecureStorageDataView");
            });

            ShowPersistencyServiceDataCommand = new AsyncCommand(async _ =>
            {
                await ActionLink.ExecuteAsync("App/ShowPersistencyServiceDataView");
            });

            ExitStorageMenuCommand = new AsyncCommand(async _ => await CommitAndCloseAsync());
        }

        #region View Commands

        /// <summary>
        /// Command which can be performed by the user to start the menu option.
        /// </summary>
        public ICommand ResetAppDataCommand { private set; get; }

        /// <summary>
        /// Command which can be performed by the user to start the menu option.
        /// </summary>
        public ICommand ResetAppDataKeepEnrollmentsCommand { private set; get; }

        /// <summary>
        /// The command to navigate to the <see cref="SecureStorageView"/>.
        /// </summary>
        public ICommand ShowSecureStorageDataCommand { private set; get; }

		/// <summary>
        /// The command to navigate to the <see cref="PersistencyServiceView"/>.
        /// </summary>
        public ICommand ShowPersistencyServiceDataCommand { private set; get; }

        /// <summary>
        /// Command which can be performed by the user to start the menu option.
        /// </summary>
        public ICommand ExitStorageMenuCommand { private set; get; }

        #endregion

        /// <inheritdoc/>
        protected override object DetermineCommitResult()
        {
            return true;
        }

        /// <summary>
        /// The actual action which is performed after confirmation by the user.
        /// </summary>
        private Task ResetAppDataAsync(bool keepEnrollments)
        {
            // Resources are looked up with a single "Group/Key" path here, unlike the two-argument
            // form used in the other views.
            var menuItemMsg = keepEnrollments
                ? _resourceService.GetResource("Application/ClearStorageKeepEnrollmentsTitle")
                : _resourceService.GetResource("Application/ClearStorageTitle");

            var disclaimer = keepEnrollments
                ? _resourceService.GetResource("Application/ClearStorageKeepEnrollmentsDisclaimer")
                : _resourceService.GetResource("Application/ClearStorageDisclaimer");

            return _dataVersioningService.ResetAppDataAsync(keepEnrollments, menuItemMsg, disclaimer, true);
        }

        /// <summary>
        /// These fields are initialized before the constructor body runs, so the commands can use
        /// them from the start.
        /// </summary>
        private readonly IDataVersioningService _dataVersioningService = ServiceLocator.Default.GetService<IDataVersioningService>();
        private readonly IResourceService _resourceService = ServiceLocator.Default.GetService<IResourceService>();
    }
}
