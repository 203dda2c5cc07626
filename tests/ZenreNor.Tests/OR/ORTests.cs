using System;
using Xunit;

namespace ZenreNor.Tests.OR
{
    /// <summary>The surgery schedule of the start page's More tab on the stand-in's surgeries (today: Jansen and Bakker-de Wit; three days on: Visser).</summary>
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
        public void NextAndPreviousDayJumpToTheServersSurgeryDays()
        {
            Schedule();
            string next = AppFixture.Day(2026, 12, 16).ToString("d-M-yyyy"), today = DateTime.Today.ToString("d-M-yyyy");

            string schedule = _app.Do("Next day", "wait 10 " + next, "wait 10 Visser, T. | 1000003");
            Assert.DoesNotContain("Bakker-de Wit", schedule);
            Assert.Contains("Bakker-de Wit, M. | 1000002", _app.Do("Previous day", "wait 10 " + today, "wait 10 Bakker-de Wit, M. | 1000002"));
            // From a day that the server has no earlier surgery day for, a calendar day back.
            Assert.Contains(AppFixture.Day(2026, 12, 12).ToString("d-M-yyyy"), _app.Do("Previous day", "wait 10 " + AppFixture.Day(2026, 12, 12).ToString("d-M-yyyy")));
        }

        [Fact]
        public void ShowActionOpensTheScheduleWhoseFilterNamesItsOptions()
        {
            _app.Run("OR/ShowSelectPatientByMySurgeryScheduleView");

            Assert.Contains("Bakker-de Wit, M. | 1000002", _app.Do("wait 15 Bakker-de Wit, M. | 1000002"));
            // The options read the fields that the filter shows: location code, room short description, specialist list name.
            _app.Do("Location", "wait 10 Apply", "1", "HL1", "2", "OK 2", "3", "Vries, A. de", "4", "INT");
            Assert.Contains("HL1 | OK 2 | AVRIES | INT", _app.Do("Apply", "wait 10 HL1 | OK 2"));
            // The schedule lists the surgeries that the filter names: none of INT; of CARD, OK 2's.
            Assert.DoesNotContain("Bakker-de Wit", _app.Do("wait 10 No planned surgical procedures"));
            string room = _app.Do("Location", "wait 10 Apply", "4", "CARD", "Apply", "wait 10 OK 2 | AVRIES | CARD", "wait 10 Bakker-de Wit, M. | 1000002");
            Assert.Contains("Bakker-de Wit, M. | 1000002", room);
            Assert.DoesNotContain("Jansen", room);
            // OK 2's next surgery day is none (it was Visser's, of OK 1), so Next day steps a calendar day.
            string tomorrow = AppFixture.Day(2026, 12, 14).ToString("d-M-yyyy");
            Assert.Contains("No planned surgical procedures", _app.Do("Next day", "wait 10 " + tomorrow, "wait 10 No planned surgical procedures"));
            _app.Do("Previous day", "wait 10 " + DateTime.Today.ToString("d-M-yyyy"), "wait 10 Bakker-de Wit, M. | 1000002");
            // Opened again, the schedule reads with the saved room (its load never read the rooms, so the room was lost: both listed).
            Assert.DoesNotContain("Jansen", _app.Do("back", "wait 10 tabs: [1]", "5", "Surgeries", "wait 15 OK 2 | AVRIES | CARD", "wait 15 Bakker-de Wit, M. | 1000002"));
            // Without a room chosen (OK 2 tapped off), the day's surgeries again, as the other tests find them.
            Assert.Contains("Jansen, P. | 1000001", _app.Do("Location", "wait 10 Apply", "2", "2", "Apply", "wait 10 Jansen, P. | 1000001"));
        }
    }
}
