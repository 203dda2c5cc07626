using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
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
            Task counted = null;
            _app.OnLoop(() => { counted = Counted(performance, count); command.Execute(null); return Task.FromResult(0); });
            counted.Wait(TimeSpan.FromSeconds(30));
            _app.OnLoop(() => { counted = Counted(performance, 1); command.Execute(null); return Task.FromResult(0); });
            counted.Wait(TimeSpan.FromSeconds(15));
        }

        /// <summary>Completes when a run sets the shown measurement count to at least the count (a start's reset to 0 is no run).</summary>
        private static Task Counted(PerformanceViewModel performance, int count)
        {
            var counted = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            PropertyChangedEventHandler changed = null;
            changed = (sender, e) =>
            {
                if (e.PropertyName == nameof(PerformanceViewModel.MeasurementCount) && performance.MeasurementCount >= count)
                {
                    performance.PropertyChanged -= changed;
                    counted.TrySetResult(true);
                }
            };
            performance.PropertyChanged += changed;
            return counted.Task;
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
            // Back returns to the start page on the tab it was left on (its title).
            string start = Regex.Match(_app.Screen, "^== .+ ==$", RegexOptions.Multiline).Value;
            var first = _app.Open<PerformanceViewModel>("Performance/GetPerformanceViewModelPair");
            Measure(first, first.MeasurePerformanceWithPingCommand, 1);
            _app.Do("back", "wait 15 " + start);

            var second = _app.Open<PerformanceViewModel>("Performance/GetPerformanceViewModelPair");

            Assert.True(first.MeasurementCount >= 1);
            Assert.NotSame(first, second);
            Assert.Equal(0, second.MeasurementCount);
        }
    }
}
