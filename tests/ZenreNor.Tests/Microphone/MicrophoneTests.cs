using System;
using Xunit;

namespace ZenreNor.Tests.Microphone
{
    /// <summary>Recording a voice memo for patient 1000001 with the stand-in's audio action (Spraakmemo).</summary>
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
        public void RecordAudioRecordsAndSavesTheMemoForThePatient()
        {
            _app.Run("MultimediaAudioRecording/RecordAudioAsync");
            string start = _app.Do("wait 15 New audio recording");
            string stopped = _app.Do("Record", "wait 10 Stop", "Stop", "wait 10 Save");
            string saved = _app.Do("Save", "wait 10 tabs: [1]");

            Assert.Contains("0:00:00", start);
            Assert.Contains("Audio recording", stopped);
            Assert.DoesNotContain("Save", saved);
        }
    }
}
