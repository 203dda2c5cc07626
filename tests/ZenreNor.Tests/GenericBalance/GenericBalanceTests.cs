using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.GenericBalance.Models;
using ZenreNor.Mobile.Modules.GenericBalance.ViewModels;
using ZenreNor.Server;

namespace ZenreNor.Tests.GenericBalance
{
    [Collection(AppFixture.Collection)]
    public class GenericBalanceTests
    {
        private readonly AppFixture _app;

        public GenericBalanceTests(AppFixture app) => _app = app;

        /// <summary>Opens the patient's balance (1000001's) through the link and loads a period as its picker and Refresh do.</summary>
        private BalanceViewModel Balance(string link, int period, string patient = "1000001")
        {
            _app.SelectPatient(patient);
            var model = _app.Open<BalanceViewModel>(link);
            return _app.OnLoop(async () =>
            {
                model.CurrentPeriod = model.PeriodOptions[period];
                await ((ISupportsRefresh)model).RefreshAsync();
                return model;
            });
        }

        [Fact]
        public void PatientMenuOpensTheBalanceWithTotalsAndShares()
        {
            _app.SelectPatient("1000001");
            string menu = _app.Do("5", "wait 10 +1000,5 ml");
            string screen = _app.Do("Fluid balance | +1000,5 ml", "wait 10 Vochtbalans", "type 7 Starting 00:00", "Refresh", "wait 10 Infuus");
            _app.Home();

            Assert.Contains("Fluid balance | +1000,5 ml", menu);
            Assert.Contains("+1000,5 ml\n", screen);
            Assert.Contains("picker Period: Starting 00:00", screen);
            Assert.Contains("75 %\n      Infuus\n      1500,5 ml", screen);
            Assert.Contains("25 %\n      Urine\n      500 ml", screen);
        }

        [Fact]
        public void InOpensTheItemsGroupedPerComponent()
        {
            Balance("Balance/GetBalanceView", 4);
            string screen = _app.Do("In", "wait 10 NaCl");
            _app.Home();

            Assert.Contains("-- Infuus | 1500,5 ml --\n    [6] NaCl 0,9% | 1000 ml\n    [7] Glucose 5% | 500 ml", screen);
        }

        /// <summary>An item opens its source: the infusion action, the fluid administration with its first answer set, the fluid loss,
        /// and an administration, which (opened by its id, ShowObject, without a list item) shows what it holds itself.</summary>
        [Theory]
        [InlineData("In", "NaCl 0,9% | 1000 ml", "Start infusie", "Start infusie NaCl 0,9% 500 ml")]
        [InlineData("In", "Glucose 5% | 500 ml", "Insteekopening", "Volume: 500\n      Via perifeer infuus\n      Infuuscontrole\n          [6] Insteekopening | Rustig")]
        [InlineData("In", "Morfine 10 mg/ml | 0,5 ml", "Notes", "Morfine 10 mg/ml injectie\n    10:00\n    Dosage: 5")]
        [InlineData("Out", "Katheter | 500 ml", "Helder", "Urine\n        Katheter\n        Volume: 300\n        Helder")]
        public void AnItemOpensItsSource(string side, string item, string waitFor, string text)
        {
            Balance("Balance/GetBalanceView", 4);
            string screen = _app.Do(side, "wait 10 " + item, item, "wait 15 " + waitFor);
            _app.Home();

            Assert.Contains(text, screen);
        }

        /// <summary>A period holds the items of its time: the last 4 hours (the tests run from noon, before 14:00) leave out the Glucose of 07:00 and the Katheter of 08:00 that the day holds.</summary>
        [Fact]
        public void TheLastHoursLeaveOutTheItemsOfEarlierHours()
        {
            var balance = Balance("Balance/GetBalanceView", 0).CurrentObject;
            _app.Home();

            Assert.Equal(0.0, balance.TotalItemsOut);
            Assert.InRange(balance.TotalItemsIn, 0.5, 1000.5); // NaCl (09:00) leaves it at 13:00
        }

        [Fact]
        public void ComponentViewListsTheGroupsItIsGiven()
        {
            var balance = Balance("Balance/GetBalanceView", 4);
            var model = _app.Open<BalanceComponentViewModel>("BalanceComponent/GetBalanceComponentView", balance.OutGroups);
            _app.Home();

            var group = Assert.Single((IEnumerable<BalanceItemComponentGroup>)model.DataProvider.DataSource);
            Assert.Equal("Urine 500 ml", group.Component["Name"].DisplayValue + " " + group.Component.TotalString);
            Assert.Equal(new[] { "Katheter 500 ml" }, group.Select(item => item["Name"].DisplayValue + " " + item.ValueString));
        }

        /// <summary>The stand-in's computed fields ("sum"): the balance's totals are worked out from the values its object holds when the answer is built.</summary>
        [Fact]
        public void StandInSumsTheValuesTheAnswersObjectHolds()
        {
            using var json = JsonDocument.Parse(@"{ ""id"": ""B"", ""Items"": [ { ""id"": ""I1"", ""Value"": ""0,5"" }, { ""id"": ""I2"", ""Value"": 250 } ], ""Out"": { ""id"": ""O"", ""Value"": ""1000"" },
                ""Total"": { ""sum"": ""Items.Value"" }, ""In"": { ""type"": ""Float"", ""sum"": ""Items.Value"" }, ""Net"": { ""sum"": [ ""Items.Value"", ""-Out.Value"" ], ""format"": ""+0.# ml;-0.# ml"" } }");
            var balance = Store.BuildObject(Store.ToObject(json.RootElement, "BALANCE_BALANCE"));

            Assert.Equal("250,5", balance.GetValue<string>("field:Total"));
            Assert.Equal(250.5, balance.GetValue<double>("field:In"));
            Assert.Equal("-749,5 ml", balance.GetValue<string>("field:Net"));
        }

        [Fact]
        public void PeriodsAreRollingWindowsThenValidationMomentsNewestFirst()
        {
            var model = Balance("Balance/ShowObject", 0);
            _app.Home();

            Assert.Equal(7, model.PeriodOptions.Count);
            Assert.InRange((model.PeriodOptions[0].EndDateTime - model.PeriodOptions[0].StartDateTime).TotalHours, 3.99, 4.01);
            Assert.Equal(new[] { AppFixture.Day(2026, 12, 11, 7, 0), AppFixture.Day(2026, 12, 10, 7, 0) }, model.PeriodOptions.Skip(5).Select(option => option.StartDateTime));
            Assert.Equal(AppFixture.Day(2026, 12, 12, 7, 0), model.PeriodOptions[5].EndDateTime);
        }

        /// <summary>Another patient's periods are the rolling windows only: 1000001's validation moments are not its own.</summary>
        [Fact]
        public void AnotherPatientsPeriodsHaveNoValidationMoments()
        {
            var model = Balance("Balance/ShowObject", 0, "1000002");
            _app.Home();

            Assert.Equal(5, model.PeriodOptions.Count);
        }
    }
}
