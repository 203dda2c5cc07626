using System;
using System.Threading.Tasks;
using BindableObject = Xamarin.Forms.BindableObject;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Performance.ViewModels;

namespace ZenreNor.Tests.Performance
{
    /// <summary>The performance page: the More page's option (Test and BusinessCase modes) and its data and ping measurements (data.json, block "// Performance").</summary>
    [Collection(AppFixture.Collection)]
    public class PerformanceTests : IDisposable
    {
        private readonly AppFixture _app;

        public PerformanceTests(AppFixture app) => _app = app;

        public void Dispose()
        {
            Mode(ApplicationUserMode.User);
            _app.Home();
        }

        private void Mode(ApplicationUserMode mode) => _app.OnLoop(() => { ApplicationInfo.ApplicationUserMode = mode; return Task.FromResult(0); });

        /// <summary>Presses the button's command, lets the measurement run until it has the count and presses it again; waits for the last run.</summary>
        private void Measure(PerformanceViewModel performance, Command command, int count)
        {
            _app.OnLoop(() => { command.Execute(null); return Task.FromResult(0); });
            for (int i = 0; i < 30 && performance.MeasurementCount < count; i++)
                _app.Do("wait 1");
            _app.OnLoop(() => { command.Execute(null); return Task.FromResult(0); });
            _app.Do("wait 2");
        }

        [Fact]
        public void MoreOptionOpensThePerformancePageInTestModeOnly()
        {
            Assert.DoesNotContain("Performance", _app.Do("5", "wait 10 Log off"));

            // The More page lists a changed mode's options when it refreshes (its options group is a copy).
            Mode(ApplicationUserMode.Test);
            _app.OnLoop(async () => { await ((ISupportsRefresh)((BindableObject)ServiceLocator.Default.GetService<INavigationService>().CurrentView).BindingContext).RefreshAsync(); return 0; });
            _app.Do("wait 10 Performance", "Performance", "wait 10 Performance info");

            Assert.Contains("Start measuring data holidays", _app.Screen);
            _app.Home();
            _app.Do("1", "wait 10 Clinic");
        }

        [Fact]
        public void MeasurementsCountTheHolidaysAndEachStartResetsTheDurations()
        {
            var performance = _app.Open<PerformanceViewModel>("Performance/ShowPerformanceViewModel");
            _app.Do("wait 10 Performance info");

            Measure(performance, performance.MeasurePerformanceWithDataCommand, 3);
            Assert.Equal(3, performance.ItemCount);
            Assert.False(performance.IsMeasuringData);
            Assert.Equal(Math.Round((double)performance.SumDuration / performance.MeasurementCount, 1), performance.MeanDuration);
            Assert.InRange(performance.MeanDuration, performance.MinDuration, performance.MaxDuration);

            _app.OnLoop(() => { performance.MeasurePerformanceWithPingCommand.Execute(null); return Task.FromResult(0); });
            Assert.Equal(0, performance.MeasurementCount);
            Assert.Equal(0, performance.SumDuration);
            Measure(performance, performance.MeasurePerformanceWithPingCommand, 1);
            Assert.True(performance.MinDuration >= 1);
            Assert.Equal(3, performance.ItemCount);
        }

        [Fact]
        public void ViewModelPairIsANewMeasurementEachTime()
        {
            var first = _app.Open<PerformanceViewModel>("Performance/GetPerformanceViewModelPair");
            Measure(first, first.MeasurePerformanceWithPingCommand, 1);
            _app.Do("back", "wait 15 AVRIES");

            var second = _app.Open<PerformanceViewModel>("Performance/GetPerformanceViewModelPair");

            Assert.True(first.MeasurementCount >= 1);
            Assert.NotSame(first, second);
            Assert.Equal(0, second.MeasurementCount);
        }
    }
}
