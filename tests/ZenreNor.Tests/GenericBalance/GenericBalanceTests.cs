using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.GenericBalance.Models;
using ZenreNor.Mobile.Modules.GenericBalance.ViewModels;

namespace ZenreNor.Tests.GenericBalance
{
    [Collection(AppFixture.Collection)]
    public class GenericBalanceTests
    {
        private readonly AppFixture _app;

        public GenericBalanceTests(AppFixture app) => _app = app;

        /// <summary>Opens the balance of patient 1000001 and loads the chosen period (the picker and Refresh).</summary>
        private BalanceViewModel Balance(int period, string link = "Balance/GetBalanceView")
        {
            _app.SelectPatient("1000001");
            var model = _app.Open<BalanceViewModel>(link);
            return _app.OnLoop(async () =>
            {
                model.CurrentPeriod = model.PeriodOptions[period];
                await ((ISupportsRefresh)model).RefreshAsync();
                return model;
            });
        }

        [Fact]
        public void BalanceShowsTotalsAndComponents()
        {
            var model = Balance(4);
            _app.Home();

            Assert.Equal("Vochtbalans", model.CurrentComponentDefinition["Name"].DisplayValue);
            Assert.Equal("+1000 ml", model.CurrentObject.TotalDescriptionDisplayValue);
            Assert.Equal((75.0, 25.0), (model.InPercentage, model.OutPercentage));
            Assert.Equal("Infuus 1500 ml", model.InGroups.Single().Component["Name"].DisplayValue + " " + model.InGroups.Single().Component.TotalString);
            Assert.Equal(new[] { "Katheter 500 ml" }, model.OutGroups.Single().Select(item => item["Name"].DisplayValue + " " + item.ValueString));
        }

        [Fact]
        public void PeriodsAreTheDefaultsThenValidationMomentsNewestFirst()
        {
            var model = Balance(0, "Balance/ShowObject");
            _app.Home();

            Assert.Equal(7, model.PeriodOptions.Count);
            Assert.Equal(new[] { new DateTime(2026, 12, 11, 7, 0, 0), new DateTime(2026, 12, 10, 7, 0, 0) }, model.PeriodOptions.Skip(5).Select(option => option.StartDateTime));
            Assert.Equal(new DateTime(2026, 12, 12, 7, 0, 0), model.PeriodOptions[5].EndDateTime);
            Assert.InRange((model.PeriodOptions[0].EndDateTime - model.PeriodOptions[0].StartDateTime).TotalHours, 3.99, 4.01);
        }

        [Fact]
        public void ComponentsOpenGroupedPerComponent()
        {
            var model = Balance(4);
            var components = _app.Open<BalanceComponentViewModel>("BalanceComponent/ShowObject", model.InGroups);
            var outComponents = _app.Open<BalanceComponentViewModel>("BalanceComponent/GetBalanceComponentView", model.OutGroups);
            _app.Home();

            var group = Assert.Single((IEnumerable<BalanceItemComponentGroup>)components.DataProvider.DataSource);
            Assert.Equal("Urine", Assert.Single((IEnumerable<BalanceItemComponentGroup>)outComponents.DataProvider.DataSource).Component["Name"].DisplayValue);
            Assert.Equal(new[] { "NaCl 0,9% 1000 ml", "Glucose 5% 500 ml" }, group.Select(item => item["Name"].DisplayValue + " " + item.ValueString));
        }
    }
}
