using System;
using Xunit;

namespace ZenreNor.Tests.OR
{
    /// <summary>The surgery schedule of the start page's More tab on the stand-in's surgeries (OK 1: Jansen, OK 2: Bakker-de Wit).</summary>
    [Collection(AppFixture.Collection)]
    public sealed class ORTests : IDisposable
    {
        private readonly AppFixture _app;

        public ORTests(AppFixture app) => _app = app;

        public void Dispose()
        {
            _app.Home();
            _app.Do("1");
        }

        private string Schedule()
        {
            _app.Run("OR/SelectPatientByMySurgeryScheduleView");
            return _app.Do("wait 15 Bakker-de Wit, M. | 1000002");
        }

        [Fact]
        public void MoreTabListsTheDaysSurgeriesAndOpensTheirPatient()
        {
            string schedule = _app.Do("5", "Surgeries", "wait 15 Bakker-de Wit, M. | 1000002");
            string patient = _app.Do("Jansen, P. | 1000001", "wait 15 ] X (button)", "wait 15 tabs: [1]");

            Assert.Contains("[13] Jansen, P. | 1000001\n  [14] Bakker-de Wit, M. | 1000002", schedule);
            Assert.Contains(DateTime.Today.ToString("d-M-yyyy"), schedule);
            Assert.Contains("] Jansen, P.", patient);
        }

        [Fact]
        public void NextDayJumpsToTheServersNextSurgeryDay()
        {
            Schedule();

            Assert.Contains("7-1-2030", _app.Do("Next day", "wait 10 7-1-2030"));
        }

        [Fact]
        public void ShowActionOpensTheSchedule()
        {
            _app.Run("OR/ShowSelectPatientByMySurgeryScheduleView");

            Assert.Contains("Bakker-de Wit, M. | 1000002", _app.Do("wait 15 Bakker-de Wit, M. | 1000002"));
        }
    }
}
