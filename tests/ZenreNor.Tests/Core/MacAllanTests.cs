using System;
using System.Collections.ObjectModel;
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

    /// <summary>A controller whose rounds are dynamic actions, as a module's forms are; an old round name is looked up as its current one.</summary>
    public class RoundController : ActionController
    {
        protected internal override Collection<MacAction> GetDynamicActions() =>
            new Collection<MacAction> { CreateAction(typeof(ActionResult<string>), "MorningRound", "Rounds", "Morning round", _ => new ActionResult<string>("Morning round")) };

        protected internal override async Task<MacAction> GetDynamicActionByNameAsync(string actionName) =>
            actionName == "EarlyRound" ? await GetActionAsync("MorningRound") : await base.GetDynamicActionByNameAsync(actionName);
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
        public async Task DynamicActionsAreFoundAfterARefreshAndThroughAnotherAction()
        {
            Assert.True(ActionControllerFactory.Instance.CreateControllerByName("Round").HasAction("MorningRound"));
            ActionController.RefreshDynamicAction("Round/MorningRound");
            Assert.True(ActionControllerFactory.Instance.CreateControllerByName("Round").HasAction("MorningRound"));

            Task<MacAction> earlyRound = ActionControllerFactory.ActionFromUriAsync("Round/EarlyRound");
            Assert.Same(earlyRound, await Task.WhenAny(earlyRound, Task.Delay(TimeSpan.FromSeconds(10))));
            Assert.Equal("MorningRound", (await earlyRound).Name);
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
