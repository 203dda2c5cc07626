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
    /// The patient page's "+" (patient 1000001): the add actions of the app that the server offers, its search, and the shift
    /// report's save right after sign-in. Each other action's screen and save are tested with its module (Billing, Agenda,
    /// Consult, Nursing).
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
        public void PlusOpensTheAddActionsAndItsSearchFindsThemAndAShiftReportWrittenFromItShowsOnTheNextRead()
        {
            // A new sign-in: no nursing screen has asked the report rights that the shift's add view needs.
            _app.Home();
            _app.Do("5", "wait 15 Log off", "Log off", "wait 15 Password", "type 1 anna-pass", "Log on", "wait 15 Choose a role", "Cardioloog", "wait 15 tabs:", "1", "wait 15 Clinic");
            _app.SelectPatient("1000001");
            string menu = _app.Do("wait 15 + (button)", "+", "wait 15 Record audio");
            Assert.Equal(new[]
            {
                "Consult toevoegen (Normaal)", "Consult toevoegen (Second opinion)", "New appointment", "Add acts", "Verslag toevoegen",
                "Verslag toevoegen", "Activiteit toevoegen", "Add input", "Add output", "Photo", "Record audio",
            }, Actions(menu));

            string found = _app.Do("type 1 toevoegen", "wait 5 Activiteit toevoegen");
            Assert.Equal(new[] { "<", "Consult toevoegen (Normaal)", "Consult toevoegen (Second opinion)", "Verslag toevoegen", "Verslag toevoegen", "Activiteit toevoegen" }, Actions(found));

            // The first "Verslag toevoegen" adds the nursing reports of the current shift: the shift's report RAP1 takes the new text.
            string report = Regex.Match(found, @"\[(\d+)\] Verslag toevoegen").Groups[1].Value;
            Assert.Contains(DateTime.Today.ToString("dd-MM-yyyy"), _app.Do(report, "wait 15 " + DateTime.Today.ToString("dd-MM-yyyy"), "wait 15 Loopt met rollator"));
            try
            {
                WriteShiftReport("Loopt met rollator naar de gang");

                _app.Run("NursingReport/GetNursingReportView");
                Assert.Matches(@"\[\d+\] Loopt met rollator naar de gang", _app.Do("wait 15 naar de gang"));
            }
            finally
            {
                // The stand-in keeps the update for every patient: the report's text is put back for the other tests.
                _app.Home();
                _app.SelectPatient("1000001");
                _app.Plus("Verslag toevoegen");
                _app.Do("wait 15 Loopt met rollator");
                WriteShiftReport("Loopt met rollator, niet gevallen");
            }
        }

        /// <summary>In the shift's add view: types the text into the report's editor and saves (back on the patient page).</summary>
        private void WriteShiftReport(string text) =>
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor: ""Loopt met rollator").Groups[1].Value + " " + text, "Save", "wait 15 + (button)");
    }
}
