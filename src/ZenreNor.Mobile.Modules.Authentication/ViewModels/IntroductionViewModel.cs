using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Authentication.ViewModels
{
    /// <summary>
    /// The first screen while the app holds no enrollment; it leads to the enrollment request.
    /// </summary>
    internal sealed class IntroductionViewModel : ViewModel
    {
        /// <summary>
        /// Shown before any sign-in, so no user authentication is required.
        /// </summary>
        public IntroductionViewModel()
        {
            IsUserAuthenticationRequired = false;
            ApplicationTitle = ApplicationInfo.ApplicationTitle;
            EnrollCommand = new AsyncCommand(_ => ActionLink.ExecuteAsync("Enrollment/ShowRequestEnrollment"));
            AboutCommand = new AsyncCommand(_ => ActionLink.ExecuteAsync("App/ShowAboutViewModel"));
        }

        /// <summary>
        /// The application's title.
        /// </summary>
        public string ApplicationTitle { get; }

        /// <summary>
        /// Opens the enrollment request.
        /// </summary>
        public ICommand EnrollCommand { get; }

        /// <summary>
        /// Opens the about screen.
        /// </summary>
        public ICommand AboutCommand { get; }
    }
}
