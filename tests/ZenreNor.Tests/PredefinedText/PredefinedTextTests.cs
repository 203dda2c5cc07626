/*
 * Drives the predefined-text overview of a memo field through the app fixture, calling view models
 * on the app loop and also using scripted screen commands. OpenOverview loads a keyword library
 * for an appointment's memo and records in _executed whichever executor the library's callback
 * receives. It then hands the library to the patient page as the focused smart text and opens the
 * overview from the library's info. The tests check the listed sentences, filtering by typed word
 * or short code, and that picking a text runs an executor or writes the text into the memo.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Models;
using ZenreNor.Mobile.Modules.PredefinedText.Utilities;
using ZenreNor.Mobile.Modules.PredefinedText.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.PredefinedText
{
    /// <summary>The predefined text overview of a memo field on the stand-in's executors (data.json, block "// PredefinedText").</summary>
    [Collection(AppFixture.Collection)]
    public class PredefinedTextTests : IDisposable
    {
        private readonly AppFixture _app;
        /// <summary>
        /// Set by the library's callback; read after a pick to see which keyword ran.
        /// </summary>
        private IPredefinedTextExecutor _executed;

        public PredefinedTextTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        /// <summary>On a patient's page, loads the memo field's keywords and opens their overview as the page's command does, with the typed word.</summary>
        private PredefinedTextOverviewViewModel OpenOverview(string typedWord)
        {
            var page = (ViewModel)_app.SelectPatient("1000001");
            // The library work runs on the app loop through OnLoop, which hands the library back
            // to the test thread.
            var keywords = _app.OnLoop(async () =>
            {
                var library = ServiceLocator.Default.GetService<IPredefinedTextService>()
                    .CreateDefaultKeywords((executor, info) => _executed = (IPredefinedTextExecutor)executor);
                // Sets an appointment reference and the memo field as the service caller, then
                // reloads the keywords for them.
                library.SetGetServiceCaller(new HiXObjectReference("AGENDA_AFSPRAAK", "1"), "Memo");
                await library.ReloadAsync();
                // The typed word becomes the overview's starting filter; the empty string used
                // below lists all four texts.
                library.LastTypedWord = typedWord;
                page.SmartTextFocussedHandler(library, true);
                return library;
            });
            // The command opens the overview from the library's OverviewInfo, as the page would.
            _app.OnLoop(() => { page.OpenPredefinedTextOverviewPageCommand.Execute(((PredefinedTextLibrary)keywords).OverviewInfo); return Task.FromResult(0); });
            _app.Do("wait 15 Pijnstilling gegeven");
            // Once the last sentence is on screen, the overview's view model is taken from the
            // current view's binding context.
            return _app.OnLoop(() => Task.FromResult((PredefinedTextOverviewViewModel)((Xamarin.Forms.BindableObject)ServiceLocator.Default.GetService<INavigationService>().CurrentView).BindingContext));
        }

        /// <summary>
        /// Sentences in display order, read from the data provider's source.
        /// </summary>
        private static string[] Items(ViewModel overview) => ((IEnumerable)overview.DataProvider.DataSource).Cast<IKeyword>().Select(k => k.Sentence).ToArray();

        [Fact]
        public void OverviewListsTheOwnTextsBeforeTheGlobalOnesAndPicksOne()
        {
            var overview = OpenOverview("");

            Assert.Equal(new[] { "Anamnese afgenomen", "Patient mobiliseert", "Pijnscore genoteerd", "Pijnstilling gegeven" }, Items(overview));
            _app.Do("5", "wait 15 Specialismen");
            // Choosing screen item 5 ran the executor with short code pst and left the overview.
            Assert.Equal("pst", _executed.ShortCode);
            Assert.DoesNotContain("Anamnese afgenomen", _app.Screen);
        }

        [Fact]
        public void TheAppointmentMemoOpensItsTextsAndAChosenTextLandsInTheMemo()
        {
            _app.SelectPatient("1000001");
            _app.Do("5", "wait 10 Patient appointments", "Patient appointments", "wait 10 Fietstest", "ECG", "wait 10 Cancel appointment", "Edit", "wait 10 Select time slot");
            // The memo's control number is read from its "[n] editor:" label in the screen dump,
            // so text can be typed into it.
            string memo = Regex.Match(_app.Screen, @"\[(\d+)\] editor:").Groups[1].Value;

            string overview = _app.Do("type " + memo + " Pijn", "wait 10 Predefined texts", "Predefined texts", "wait 15 Pijnstilling gegeven");
            Assert.Contains("Pijnscore genoteerd | pijn", overview);
            // Picks the text by the number shown before it and waits for its longer text to appear
            // in the memo.
            Assert.Contains("paracetamol 1 g.\"", _app.Do(Regex.Match(overview, @"\[(\d+)\] Pijnstilling gegeven").Groups[1].Value, "wait 10 paracetamol"));
        }

        [Fact]
        public void OverviewFiltersOnSentenceOrShortCodeAndWidensAgain()
        {
            // An upper-case typed word still keeps the two Pijn texts, so matching ignores case.
            var overview = OpenOverview("PIJ");
            Assert.Equal(new[] { "Pijnscore genoteerd", "Pijnstilling gegeven" }, Items(overview));

            // Typing a short code into the search field (control 1) and confirming narrows the
            // list to the one text with that code.
            _app.Do("type 1 pst", "enter 1", "wait 15 [2] Pijnstilling gegeven");
            Assert.Equal(new[] { "Pijnstilling gegeven" }, Items(overview));

            // Typing a blank filter and confirming widens the list back to all four texts.
            _app.Do("type 1 ", "enter 1", "wait 15 Anamnese afgenomen");
            Assert.Equal(4, Items(overview).Length);
        }
    }
}
