using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ZenreNor.Tests.Shell
{
    /// <summary>The patient page's floating action menu ("+"), as a user opens it.</summary>
    internal static class Fab
    {
        /// <summary>
        /// On a patient page: taps "+", waits for the add action and taps it (the nth of that text); returns the screen.
        /// </summary>
        public static string Plus(this AppFixture app, string action, int nth = 0)
        {
            app.Do("wait 15 + (button)", "+", "wait 15 " + action);
            return app.Do(Regex.Matches(app.Screen, @"\[(\d+)\] " + Regex.Escape(action) + @" \(button\)")[nth].Groups[1].Value);
        }
    }

    /// <summary>
    /// The patient page's "+" (patient 1000001): the add actions of the app that the server offers, and its search. Each
    /// action's screen and save are tested with its module (Billing, Agenda, Consult, Nursing).
    /// </summary>
    [Collection(AppFixture.Collection)]
    public sealed class FabTests : IDisposable
    {
        private readonly AppFixture _app;

        public FabTests(AppFixture app)
        {
            _app = app;
            _app.SelectPatient("1000001");
        }

        public void Dispose() => _app.Home();

        private static string[] Actions(string screen) =>
            Regex.Matches(screen, @"\[\d+\] (.+) \(button\)").Select(match => match.Groups[1].Value).ToArray();

        [Fact]
        public void PlusOpensTheAddActionsAndItsSearchFindsThem()
        {
            string menu = _app.Do("wait 15 + (button)", "+", "wait 15 Record audio");
            Assert.Equal(new[]
            {
                "Consult toevoegen (Normaal)", "Consult toevoegen (Second opinion)", "New appointment", "Add acts", "Verslag toevoegen",
                "Verslag toevoegen", "Activiteit toevoegen", "Add input", "Add output", "Photo", "Record audio",
            }, Actions(menu));

            string found = _app.Do("type 1 toevoegen", "wait 5 Activiteit toevoegen");
            Assert.Equal(new[] { "<", "Consult toevoegen (Normaal)", "Consult toevoegen (Second opinion)", "Verslag toevoegen", "Verslag toevoegen", "Activiteit toevoegen" }, Actions(found));

            // The first "Verslag toevoegen" adds the nursing reports of the current shift.
            string report = Regex.Match(found, @"\[(\d+)\] Verslag toevoegen").Groups[1].Value;
            Assert.Contains(DateTime.Today.ToString("dd-MM-yyyy"), _app.Do(report, "wait 15 " + DateTime.Today.ToString("dd-MM-yyyy")));
            _app.Do("X", "wait 5 Discard changes", "Discard changes");
        }
    }
}
