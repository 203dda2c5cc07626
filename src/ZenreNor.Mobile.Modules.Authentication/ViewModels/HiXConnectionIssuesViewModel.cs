using System.Collections.Generic;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Authentication.Constants;

namespace ZenreNor.Mobile.Modules.Authentication.ViewModels
{
    /// <summary>
    /// Tips for when the app cannot reach the hospital's server.
    /// </summary>
    internal sealed class HiXConnectionIssuesViewModel : ViewModel
    {
        /// <summary>
        /// Shown from the sign-in screen, so no user authentication is required.
        /// </summary>
        public HiXConnectionIssuesViewModel()
        {
            IsUserAuthenticationRequired = false;
            Title = GetText("ConnectionIssuesTitle");
            SubTitle = GetText("ConnectionIssuesSubTitle");
            Issues = new List<string> { GetText("ConnectionIssuesOne"), GetText("ConnectionIssuesTwo"), GetText("ConnectionIssuesThree") };
            FinalText = GetText("ConnectionIssuesFinalText");
        }

        /// <summary>
        /// The screen's title.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// The introduction under the title.
        /// </summary>
        public string SubTitle { get; }

        /// <summary>
        /// The possible issues, one text each.
        /// </summary>
        public IReadOnlyList<string> Issues { get; }

        /// <summary>
        /// The closing advice.
        /// </summary>
        public string FinalText { get; }

        private string GetText(string key) => ResourceService.GetResource(AuthenticationConstants.Resource.Group, key);
    }
}
