using System;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.MacAllan;

namespace ZenreNor.Tests.Core
{
    /// <summary>A controller of the test module, registered by the controller registry like a module's controller.</summary>
    public class WardController : ActionController
    {
        public ActionResult<string> Admit(string patient, int bed) => new ActionResult<string>(patient + " in bed " + bed);

        public async Task<ActionResult<int>> FreeBedsAsync(int total, int taken)
        {
            await Task.Yield();
            return new ActionResult<int>(total - taken);
        }
    }

    /// <summary>
    /// MacAllan action links as the app uses them: "Controller/Action" parsed by <see cref="ActionLinkFactory"/>, prepared and
    /// executed on the controller that the mobile bridge finds through the controller registry.
    /// </summary>
    [Collection(CoreApp.Collection)]
    public class MacAllanTests
    {
        public MacAllanTests() => CoreApp.EnsureStarted();

        [Fact]
        public async Task LinkRunsTheControllerActionWithItsParameters()
        {
            ActionLink admit = ActionLinkFactory.Create("Ward/Admit", "Jansen", 12).Prepare();

            Assert.Equal("Ward/Admit", admit.Uri);
            Assert.Equal("Jansen in bed 12", await admit.ExecuteAsync<string>());
            Assert.Equal(8, await ActionLinkFactory.ExecuteAsync<int>("Ward/FreeBedsAsync", 20, 12));
        }

        [Fact]
        public void UnknownControllerOrActionIsRefused()
        {
            Assert.Throws<InvalidOperationException>(() => ActionLinkFactory.Create("Pharmacy/Admit"));
            Assert.Throws<ActionException>(() => ActionLinkFactory.Create("Ward/Discharge"));
            Assert.False(ActionLinkFactory.TryCreate(out _, "Ward/Discharge"));
            Assert.Throws<ArgumentException>(() => ActionLinkFactory.Create("Ward/Admit", "Jansen", 12, "extra"));
            Assert.Throws<ArgumentException>(() => ActionLinkFactory.Create("WardAdmit"));
        }
    }
}
