using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Modules.Authentication.ViewModels;

namespace ZenreNor.Tests.SignIn
{
    /// <summary>
    /// The log-on group choice as the sign-in asks for it: the log-on view model's GetSelectedLogOnGroupAsync (which the Azure
    /// sign-in calls when the app's settings enable log-on groups; HiXSettings leaves them off, so the password sign-in never
    /// asks) loads anna's groups from the stand-in and shows them in the LogOnGroup picker.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class LogOnGroupTests : IDisposable
    {
        private readonly AppFixture _app;

        public LogOnGroupTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        /// <summary>Starts the choice on the main loop, taps the entry; returns the picker's screen and the chosen group.</summary>
        private (string Screen, IObjectModel Chosen) Choose(string entry)
        {
            Task<IObjectModel> chosen = null;
            // The picker closes to the page it was shown over (its title).
            string start = Regex.Match(_app.Screen, "^== .+ ==$", RegexOptions.Multiline).Value;
            _app.OnLoop(() =>
            {
                chosen = ((IAuthenticationViewModel)new HiXAuthenticationViewModel()).GetSelectedLogOnGroupAsync();
                return Task.FromResult(true);
            });
            string screen = _app.Do("wait 15 Intensive care");
            _app.Do(entry, "wait 15 " + start);
            return (screen, _app.OnLoop(() => chosen));
        }

        [Fact]
        public void PickerListsTheUsersGroupsAndReturnsTheChosenOne()
        {
            var (screen, chosen) = Choose("3");

            Assert.Contains("Cardiologie, polikliniek", screen);
            Assert.Equal("IC", chosen.ObjectId.ObjectIds[0]);
        }

        [Fact]
        public void NoneEntryChoosesNoGroup()
        {
            var (_, chosen) = Choose("1");

            Assert.Null(chosen);
        }
    }
}
