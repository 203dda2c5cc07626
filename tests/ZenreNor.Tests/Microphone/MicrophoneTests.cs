using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Tests.Microphone
{
    /// <summary>Recording a voice memo for patient 1000001 with the stand-in's audio action (Spraakmemo), from the patient form that records it.</summary>
    [Collection(AppFixture.Collection)]
    public sealed class MicrophoneTests : IDisposable
    {
        private readonly AppFixture _app;

        public MicrophoneTests(AppFixture app)
        {
            _app = app;
            _app.SelectPatient("1000001");
        }

        public void Dispose()
        {
            _app.Home();
            _app.Do("1");
        }

        [Fact]
        public void TheVoiceMemoFormRecordsAndSavesTheMemoThatTheMultimediaShowsNext()
        {
            // The memos of the patient's one Audio group: groups and documents.
            const string Audio = @"\] Audio\n((?: +\[\d+\] .+ \(button\)\n)+)";
            Func<string, (int Groups, int Documents)> memos = screen => (Regex.Matches(screen, Audio).Count,
                Regex.Matches(screen, Audio).Sum(group => Regex.Matches(group.Groups[1].Value, @"\(button\)\n").Count));
            // The patient's multimedia (More, Multimedia), read before the memos are saved.
            var menu = Regex.Match(_app.Do("wait 15 Consult", "5", "wait 15 Multimedia | "), @"\[(\d+)\] Multimedia \| (\d+)");
            string entry = menu.Groups[1].Value;
            var before = memos(_app.Do(entry, "wait 15 Verwijsbrief (button)"));
            // The patient form "Spraakmemo opnemen" (a composite form screen) runs the recording for the form's patient.
            string start = _app.Do("back", "wait 15 Spraakmemo opnemen", "Spraakmemo opnemen", "wait 15 New audio recording");
            string stopped = _app.Do("Record", "wait 10 Stop", "Stop", "wait 10 Save");
            string saved = _app.Do("Save", "wait 10 < Spraakmemo opnemen");
            // A second memo is a document of its own: it replaces none before it.
            _app.Do("back", "wait 15 Spraakmemo opnemen", "Spraakmemo opnemen", "wait 15 New audio recording", "Record", "wait 10 Stop", "Stop", "wait 10 Save", "Save", "wait 10 < Spraakmemo opnemen");
            // The More entry counts the patient's groups again after the saves (the Audio group too).
            _app.Do("back", "wait 15 Multimedia | " + (int.Parse(menu.Groups[2].Value) + 1 - before.Groups));
            // The list read before is read again without a refresh: the memos' saves dropped it from the read cache.
            _app.Run("Multimedia/GetDocumentsView", ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient, null);
            string read = _app.Do("wait 15 Verwijsbrief (button)");

            Assert.Contains("0:00:00", start);
            Assert.Contains("Audio recording", stopped);
            Assert.DoesNotContain("Save", saved);
            // Both memos join the patient's one Audio group, each a document of its own.
            Assert.Equal((1, before.Documents + 2), memos(read));
        }
    }
}
