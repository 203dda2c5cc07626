/*
 * Drives the DDR answer-set screens through the shared AppFixture: each test starts on patient
 * 1000001, selected in the constructor, and ends at home through Dispose. Views are opened either
 * by action link with _app.Run, whose returned view model Shown casts, or by screen commands
 * passed to _app.Do. Helpers build those commands by finding an entry's bracketed number in the
 * screen text with a regex. The view model on screen is read from the navigation service's current
 * view on the UI loop, and view-model commands are executed there too. The test that edits AS1
 * types its answers 3 and Borst back, since other tests assert them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Repositories;
using ZenreNor.Mobile.Modules.DDR.ViewModels;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.DDR
{
    /// <summary>
    /// The DDR jobs on patient 1000001: the answer overview "Pijnmeting" (template BS1) of the patient page's More list with the
    /// answer sets AS1 (pain 3, chest) and AS2 of questionnaire "Pijnscore"; saves are kept for the whole run (AS2's answers,
    /// the new sets), so the lists are read by their first two.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public sealed class DdrTests : IDisposable
    {
        /// <summary>
        /// The tests compare only the object id of these references, read as ObjectIds[0], with the
        /// ids found in lists.
        /// </summary>
        private static readonly HiXObjectReference Template = new HiXObjectReference("VRLIJST_BEASJAB", "BS1");
        private static readonly HiXObjectReference AnswerSet1 = new HiXObjectReference("VRLIJST_LSTOPSLG", "AS1");
        private static readonly HiXObjectReference AnswerSet2 = new HiXObjectReference("VRLIJST_LSTOPSLG", "AS2");

        /// <summary>
        /// Shared by the collection; every screen command, action link and UI-loop call goes
        /// through it.
        /// </summary>
        private readonly AppFixture _app;

        public DdrTests(AppFixture app)
        {
            _app = app;
            // Selecting here gives every test the same patient page; tests that switch to 1000002
            // select 1000001 again only where they read it afterwards.
            _app.SelectPatient("1000001");
        }

        /// <summary>
        /// Returning home leaves the next test a known starting screen, even after a failed
        /// assertion.
        /// </summary>
        public void Dispose() => _app.Home();

        /// <summary>
        /// Runs the action link, casts the returned view model to T and then waits for the text, so
        /// the cast throws before any wait when the link returns another type.
        /// </summary>
        private T Shown<T>(string actionLink, string text, params object[] parameters)
        {
            var viewModel = (T)_app.Run(actionLink, parameters);
            _app.Do("wait 15 " + text);
            return viewModel;
        }

        /// <summary>
        /// On the UI loop, takes the navigation service's current view as a BindableObject and
        /// returns its BindingContext as T; it throws if the view is not bindable or the context is
        /// another type.
        /// </summary>
        private T Current<T>() => _app.OnLoop(() => Task.FromResult((T)((Xamarin.Forms.BindableObject)ServiceLocator.Default.GetService<INavigationService>().CurrentView).BindingContext));

        /// <summary>Taps the list entry that starts with the text (its detail follows it).</summary>
        private string Tap(string text) => _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] " + Regex.Escape(text)).Groups[1].Value);

        /// <summary>
        /// Answer descriptions in question order, so AS1 reads as { "3", "Borst" }.
        /// </summary>
        private static string[] Answers(AnswerSetResultViewModel result) => result.AnswerSet.AnswerList.Select(answer => answer.AnswerDescription).ToArray();

        /// <summary>
        /// Casts each item to IAnswerSet and takes its first object id; items of another type
        /// throw.
        /// </summary>
        private static string[] Ids(object dataSource) => ((IEnumerable<object>)dataSource).Select(set => ((IAnswerSet)set).ObjectId.ObjectIds[0]).ToArray();

        /// <summary>Types the answers into the open answer set's questions.</summary>
        private void Answer(string pain, string location)
        {
            // Once Locatie shows, each regex takes the bracketed number after a label, so a screen
            // line "Pijn (0-10) [7] entry:" with pain "5" yields the command "type 7 5".
            string screen = _app.Do("wait 15 Locatie");
            _app.Do("type " + Regex.Match(screen, @"Pijn \(0-10\)\s+\[(\d+)\] entry:").Groups[1].Value + " " + pain,
                "type " + Regex.Match(screen, @"Locatie\s+\[(\d+)\] entry:").Groups[1].Value + " " + location);
        }

        /// <summary>Saves the open answer set as its commit button does; waits until the page it returns to shows its text.</summary>
        private void Save(string shown)
        {
            // Waiting for Save ensures the answer set's view is the current one before Current
            // reads it.
            _app.Do("wait 15 Save");
            var answerSet = Current<AnswerSetViewModel>();
            // The commit command runs on the UI loop; the lambda returns a completed task because
            // OnLoop takes a task-returning function.
            _app.OnLoop(() => { answerSet.CommitCommand.Execute(null); return Task.FromResult(true); });
            _app.Do("wait 15 " + shown);
        }

        /// <summary>
        /// Executes the template's answer-set caller on the UI loop and materialises the result
        /// into a list, so the view gets items already read.
        /// </summary>
        private IEnumerable<IAnswerSet> AnswerSets() => _app.OnLoop(async () =>
            (await PatientStatusRepository.Instance.GetAnswerSetsForTemplateServiceCaller(Template, null, new Dictionary<string, PostValue>()).ExecuteAsync()).Result.Cast<IAnswerSet>().ToList());

        [Fact]
        public void PatientStatusViewShowsTheTemplatesAnswerSets()
        {
            // Same steps as Pijnmeting(): entry 5 of the patient page, then the Pijnmeting entry,
            // then wait for the questionnaire name.
            _app.Do("5", "wait 15 Pijnmeting");
            Tap("Pijnmeting");
            _app.Do("wait 15 Pijnscore");
            var status = Current<PatientStatusViewModel>();
            // Each group holds one answer set; only the first two ids are compared.
            Assert.Equal(new[] { "AS1", "AS2" }, Ids(((IEnumerable<AnswerSetGroup>)status.DataProvider.DataSource).Select(group => group.AnswerSet)).Take(2));

            // Tapped open, shut and open again while its first read is out, AS2 lists each of its records once (it listed them twice).
            var answerSet2 = ((IEnumerable<AnswerSetGroup>)status.DataProvider.DataSource).ElementAt(1);
            // All three toggles run in one UI-loop call, before any read they start can finish; an
            // odd number of taps leaves the group expanded.
            int shown = _app.OnLoop(async () =>
            {
                for (int tap = 0; tap < 3; tap++)
                    answerSet2.ToggleExpandCommand.Execute(null);
                // Polls for up to 100 × 100 ms until records show, then waits 2 s more so a later
                // read has time to add its records before counting.
                for (int wait = 0; wait < 100 && answerSet2.VisibleAnswerSetRecordObjects.Count == 0; wait++)
                    await Task.Delay(100);
                await Task.Delay(2000);
                return answerSet2.VisibleAnswerSetRecordObjects.Count;
            });
            // The visible record count must equal the answer set's own records, one each.
            Assert.Equal(answerSet2.AnswerSetObject.AnswerSetRecords.Count(), shown);
        }

        [Fact]
        public void AnotherPatientsPijnmetingListsNoneOfTheFirstPatientsAnswerSets()
        {
            _app.SelectPatient("1000002");
            // For this patient the Pijnmeting line is expected to show "-" instead of a date.
            _app.Do("5", "wait 15 Pijnmeting | -");
            Tap("Pijnmeting");
            _app.Do("wait 15 Answer overview");
            var status = Current<PatientStatusViewModel>();
            Assert.DoesNotContain(Ids(((IEnumerable<AnswerSetGroup>)status.DataProvider.DataSource).Select(group => group.AnswerSet)), id => id == "AS1" || id == "AS2");
            // A new answer set ("+", Pijnscore) and a copy of it are for the patient that the call posts (they were for 1000001).
            _app.Do("+", "wait 15 Pijnscore", "Pijnscore", "wait 15 Save");
            // The new answer set's related object must be the selected patient.
            Assert.Equal("1000002", Current<AnswerSetViewModel>().AnswerSet.QuestionnaireResultModel.RelatedObjectId.ObjectIds[0]);
            Answer("1", "Grote teen");
            // Saves the first new set, then adds another and answers Yes to copying, which opens
            // the list of sets to copy from.
            _app.Do("Save", "wait 15 Answer overview", "+", "wait 15 Pijnscore", "Pijnscore", "wait 15 copy the answers", "Yes", "wait 15 Copy questionnaire");
            Tap(AppFixture.Moved("Pijnscore | 13-12-2026"));
            _app.Do("wait 15 entry: \"Grote teen\"");
            Assert.Equal("1000002", Current<AnswerSetViewModel>().AnswerSet.QuestionnaireResultModel.RelatedObjectId.ObjectIds[0]);
            // The More list's line dates the saved set (it read "-").
            _app.SelectPatient("1000002");
            // Reselecting reloads the patient page, whose Pijnmeting line must now read Today.
            _app.Do("5", "wait 15 Pijnmeting | Today");
        }

        [Fact]
        public void AnswerSetsViewListsTheAnswerSets()
        {
            // The view gets the list read by AnswerSets() as its parameter.
            var sets = Shown<AnswerSetsViewModel>("AnswerSet/GetAnswerSetsView", "Pijnscore", AnswerSets());
            Assert.Equal(new[] { "AS1", "AS2" }, Ids(sets.DataProvider.DataSource).Take(2));
        }

        [Fact]
        public void ShowAnswerSetsViewOpensAnAnswerSetsResult()
        {
            Shown<AnswerSetsViewModel>("AnswerSet/ShowAnswerSetsView", "Pijnscore", AnswerSets());
            // Waiting for Borst, AS1's location, confirms that the tapped entry opened AS1's
            // result.
            Tap(AppFixture.Moved("Pijnscore | 12-12-2026"));
            var screen = _app.Do("wait 15 Borst");
            Assert.Contains("Pijn (0-10)", screen);
        }

        [Fact]
        public void CopyAnswerSetsViewListsTheHistory()
        {
            // History of the object VL1, wrapped as a pager that the copy view reads.
            var pager = AnswerSetRepository.Instance.GetHistoricalAnswerSetsForAnswerSetServiceCaller(new HiXObjectReference("VRLIJST_LIJSTDEF", "VL1"), null).AsPager();
            var copy = Shown<CopyAnswerSetsViewModel>("AnswerSet/GetCopyAnswerSetsView", "Pijnscore", pager);
            Assert.Equal(new[] { "AS1", "AS2" }, Ids(copy.DataProvider.DataSource).Take(2));
        }

        [Fact]
        public void SelectQuestionnaireViewListsTheQuestionnairesToAdd()
        {
            // The view calls this with its search text; each call makes a new caller for the
            // template.
            Func<string, IServiceCaller<IEnumerable<Questionnaire>>> questionnaires = search => PatientStatusRepository.Instance.GetQuestionnairesForAddingAnswerSetsServiceCaller(Template, search);
            // The two flags are passed to the action as they stand.
            var select = Shown<SelectQuestionnaireViewModel>("AnswerSet/GetSelectectQuestionnaireView", "Pijnscore", questionnaires, true, false);
            Assert.Equal(new[] { "Pijnscore" }, ((IEnumerable<object>)select.DataProvider.DataSource).Select(questionnaire => ((Questionnaire)questionnaire).Name));
        }

        [Fact]
        public void ShowAnswerSetResultViewShowsAnEditableResult()
        {
            var result = Shown<AnswerSetResultViewModel>("AnswerSet/ShowAnswerSetResultView", "Borst", AnswerSet1);
            Assert.Equal(new[] { "3", "Borst" }, Answers(result));
            // Opened by ShowAnswerSetResultView, the result allows editing; opened by answer-set
            // id, as in the next test, it does not.
            Assert.True(result.CanEdit);
        }

        [Fact]
        public void ResultForAnswerSetIdShowsItsAnswersReadOnly()
        {
            var result = Shown<AnswerSetResultViewModel>("AnswerSet/GetAnswerSetResultForAnswerSetIdView", "Borst", AnswerSet1);
            Assert.Equal(new[] { "3", "Borst" }, Answers(result));
            Assert.False(result.CanEdit);
        }

        [Fact]
        public void ResultForServiceCallerShowsWhatTheCallerReads()
        {
            var result = Shown<AnswerSetResultViewModel>("AnswerSet/GetAnswerSetResultForServiceCallerView", "Borst", AnswerSetRepository.Instance.GetAnswerSetServiceCaller(AnswerSet1));
            Assert.Equal(new[] { "3", "Borst" }, Answers(result));
        }

        [Fact]
        public void ResultViewShowsTheGivenAnswerSet()
        {
            // Reads the answer set on the UI loop first, so the view gets the object instead of a
            // reference or caller.
            var answerSet = _app.OnLoop(async () => (await AnswerSetRepository.Instance.GetAnswerSetServiceCaller(AnswerSet1).ExecuteAsync()).Result);
            var result = Shown<AnswerSetResultViewModel>("AnswerSet/GetAnswerSetResultView", "Borst", answerSet);
            Assert.Equal(new[] { "3", "Borst" }, Answers(result));
        }

        /// <summary>AS1 opens to edit; its save keeps the typed answers, which its result reads (then its own answers are saved back for the other tests).</summary>
        [Fact]
        public void AnswerSetViewOpensTheAnswerSetToEdit()
        {
            // Opens AS1 to edit; the test then checks that the view holds AS1 before typing.
            var answerSet = (AnswerSetViewModel)_app.Run("LegacyAnswerSet/EditAnswerSetAsync", AnswerSet1, true);
            _app.Do("wait 15 Save");
            Assert.Equal("AS1", answerSet.AnswerSet.ObjectId.ObjectIds[0]);
            Answer("5", "Schouder");
            // After the commit the app returns to a page showing Specialismen.
            Save("Specialismen");
            var result = Shown<AnswerSetResultViewModel>("AnswerSet/GetAnswerSetResultForAnswerSetIdView", "Schouder", AnswerSet1);
            Assert.Equal(new[] { "5", "Schouder" }, Answers(result));

            // AS1's answers are typed back to 3 and Borst, which the result tests assert.
            _app.Home();
            _app.Run("LegacyAnswerSet/EditAnswerSetAsync", AnswerSet1, true);
            Answer("3", "Borst");
            Save("== Clinic ==");
        }

        [Fact]
        public void AnAnswerSetThatTheServerDoesNotConfirmStaysOpenWithItsMessage()
        {
            var answerSet = (AnswerSetViewModel)_app.Run("LegacyAnswerSet/EditAnswerSetAsync", AnswerSet1, true);
            // With the network off, the commit gets no server confirmation, so the view must stay
            // open with its message.
            _app.Do("wait 15 Save", "network off");
            _app.OnLoop(() => { answerSet.CommitCommand.Execute(null); return Task.FromResult(true); });
            try
            {
                Assert.Contains("There was a problem saving the completed answers", _app.Do("wait 15 problem saving"));
                // The answer set is not marked committed when the save fails.
                Assert.False(answerSet.AnswerSet.IsComitted);
            }
            finally
            {
                // In finally, so later tests get the network back even when an assertion fails.
                _app.Do("network on");
            }
        }

        /// <summary>Opens "Pijnmeting" from the patient page's More list.</summary>
        private PatientStatusViewModel Pijnmeting()
        {
            _app.Do("5", "wait 15 Pijnmeting");
            Tap("Pijnmeting");
            _app.Do("wait 15 Pijnscore");
            return Current<PatientStatusViewModel>();
        }

        /// <summary>Taps the group header of the answer set of that text (the list's first group, AS1, starts expanded), so it expands to its records (and its edit button).</summary>
        private string Expand(string header) =>
            _app.Do(Regex.Matches(_app.Screen, @"\[(\d+)\] " + Regex.Escape(header)).Last().Groups[1].Value);

        /// <summary>
        /// AS2 is the set whose header carries this date.
        /// </summary>
        private string ExpandAnswerSet2() => Expand(AppFixture.Moved("Pijnscore | 05-12-2026"));

        [Fact]
        public void AnAnswerSetOfPijnmetingOpensToEditAndShowsItsSavedAnswersOnTheNextRead()
        {
            Pijnmeting();
            var screen = ExpandAnswerSet2();
            // The regex takes the Edit button on the line after AS2's header, for example "[12]
            // Edit" gives 12.
            _app.Do(Regex.Match(screen, Regex.Escape(AppFixture.Moved("] Pijnscore | 05-12-2026")) + @"[^\n]*\n\s+\[(\d+)\] Edit").Groups[1].Value, "wait 15 Save");
            Assert.Equal("AS2", Current<AnswerSetViewModel>().AnswerSet.ObjectId.ObjectIds[0]);
            Answer("7", "Rechterknie");
            _app.Do("Save");

            // Reselecting the patient and reopening Pijnmeting reads the list again, so the record
            // line shows what was saved.
            _app.SelectPatient("1000001");
            Pijnmeting();
            screen = ExpandAnswerSet2();
            Assert.Contains("Pijnscore | Pijn (0-10): 7 | Locatie: Rechterknie", screen);

            // Edit again opens the saved answers in their questions.
            screen = _app.Do(Regex.Match(screen, Regex.Escape(AppFixture.Moved("] Pijnscore | 05-12-2026")) + @"[^\n]*\n\s+\[(\d+)\] Edit").Groups[1].Value, "wait 15 entry: \"Rechterknie\"");
            // Both entries must hold the saved values 7 and Rechterknie.
            Assert.Matches(@"Pijn \(0-10\)\s+\[\d+\] entry: ""7""\s+Locatie\s+\[\d+\] entry: ""Rechterknie""", screen);

            // A new answer set that copies it opens with its saved answers (it opened empty).
            _app.Do("back", "wait 15 Answer overview", "+", "wait 15 Pijnscore", "Pijnscore", "wait 15 copy the answers", "Yes", AppFixture.Moved("wait 15 05-12-2026"));
            Tap(AppFixture.Moved("Pijnscore | 05-12-2026"));
            Assert.Matches(@"Pijn \(0-10\)\s+\[\d+\] entry: ""7""\s+Locatie\s+\[\d+\] entry: ""Rechterknie""", _app.Do("wait 15 entry: \"Rechterknie\""));
        }

        [Fact]
        public void PlusAddsANewAnswerSetThatIsKeptOnSave()
        {
            var status = Pijnmeting();
            // Answering No starts an empty new answer set.
            _app.Do("+", "wait 15 Pijnscore", "Pijnscore", "wait 15 copy the answers", "No", "wait 15 Save");
            string first = Current<AnswerSetViewModel>().AnswerSet.ObjectId.ObjectIds[0];
            Answer("9", "Rechterschouder");
            _app.Do("Save", "wait 15 Answer overview");
            // A second new answer set is one of its own; the first keeps its answers.
            _app.Do("+", "wait 15 Pijnscore", "Pijnscore", "wait 15 copy the answers", "No", "wait 15 Save");
            string second = Current<AnswerSetViewModel>().AnswerSet.ObjectId.ObjectIds[0];
            // It is dated now (it was dated 10:00 today).
            DateTime dated = Current<AnswerSetViewModel>().AnswerSet.FormDateTime;
            // Accepts a FormDateTime within the last minute before the assertion.
            Assert.InRange(dated, DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.NotEqual(first, second);
            Answer("6", "Linkerheup");

            _app.Do("Save");
            // The status view model's list holds both new sets once they are saved.
            Assert.Contains(first, Ids(((IEnumerable<AnswerSetGroup>)status.DataProvider.DataSource).Select(group => group.AnswerSet)));
            Assert.Contains(second, Ids(((IEnumerable<AnswerSetGroup>)status.DataProvider.DataSource).Select(group => group.AnswerSet)));
            // The header shows the form time as day-month-year hours:minutes, so the same format
            // finds the second set's group.
            Expand("Pijnscore | " + dated.ToString("dd-MM-yyyy HH:mm"));
            Assert.Contains("Pijnscore | Pijn (0-10): 6 | Locatie: Linkerheup", _app.Do("wait 15 Linkerheup"));
            // Its Edit reads the saved answers back (it offered none), and a second save keeps the changed ones (it failed).
            string edit = Regex.Match(_app.Screen, @"Locatie: Linkerheup\n\s+\[\d+\] [^\n]*\n\s+\[(\d+)\] Edit").Groups[1].Value;
            Assert.Matches(@"Pijn \(0-10\)\s+\[\d+\] entry: ""6""\s+Locatie\s+\[\d+\] entry: ""Linkerheup""", _app.Do(edit, "wait 15 entry: \"Linkerheup\""));
            Answer("2", "Kuit");
            _app.Do("Save", "wait 15 Answer overview");
            Expand("Pijnscore | " + dated.ToString("dd-MM-yyyy HH:mm"));
            Assert.Contains("Pijnscore | Pijn (0-10): 2 | Locatie: Kuit", _app.Do("wait 15 Kuit"));
            // The first new set keeps 9 and Rechterschouder after the second set is saved twice.
            var result = Shown<AnswerSetResultViewModel>("AnswerSet/GetAnswerSetResultForAnswerSetIdView", "Rechterschouder", new HiXObjectReference("VRLIJST_LSTOPSLG", first));
            Assert.Equal(new[] { "9", "Rechterschouder" }, Answers(result));
        }

        [Fact]
        public void AddingAnAnswerSetCopiesAnEarlierOneWhenTheUserSaysYes()
        {
            var status = Pijnmeting();
            _app.Do("+", "wait 15 Pijnscore", "Pijnscore", "wait 15 copy the answers", "Yes", AppFixture.Moved("wait 15 12-12-2026"));
            Tap(AppFixture.Moved("Pijnscore | 12-12-2026"));
            // A copy of AS1 opens with AS1's answers (no copy was made of it, and AS1's answers were unknown until its result was read).
            Assert.Matches(@"Pijn \(0-10\)\s+\[\d+\] entry: ""\S+""\s+Locatie\s+\[\d+\] entry: ""\S+""", _app.Do("wait 15 Save"));
            string copy = Current<AnswerSetViewModel>().AnswerSet.ObjectId.ObjectIds[0];
            // The copy's list header, built the same way as in the list, to find it again later.
            string copied = "Pijnscore | " + Current<AnswerSetViewModel>().AnswerSet.FormDateTime.ToString("dd-MM-yyyy HH:mm");
            Answer("8", "Linkerenkel");

            Save("Answer overview");
            Assert.Contains(copy, Ids(((IEnumerable<AnswerSetGroup>)status.DataProvider.DataSource).Select(group => group.AnswerSet)));
            // The next "+" offers the saved copy (dated today) to copy.
            Assert.Contains(copied, _app.Do("+", "wait 15 Pijnscore", "Pijnscore", "wait 15 copy the answers", "Yes", AppFixture.Moved("wait 15 12-12-2026")));
            // Going back twice leaves the new answer set unsaved.
            _app.Do("back", "wait 15 Locatie", "back", "wait 15 Answer overview");
            Expand(copied);
            Assert.Contains("Pijnscore | Pijn (0-10): 8 | Locatie: Linkerenkel", _app.Do("wait 15 Linkerenkel"));
            var result = Shown<AnswerSetResultViewModel>("AnswerSet/GetAnswerSetResultForAnswerSetIdView", "Linkerenkel", new HiXObjectReference("VRLIJST_LSTOPSLG", copy));
            Assert.Equal(new[] { "8", "Linkerenkel" }, Answers(result));
        }

        [Fact]
        public void AnAnswerSetSavedFromTheListShowsItsAnswersOnTheNextRead()
        {
            Shown<AnswerSetsViewModel>("AnswerSet/GetAnswerSetsView", "Pijnscore", AnswerSets());
            Tap(AppFixture.Moved("Pijnscore | 05-12-2026"));
            // Waiting for this text means the answer set's result is on screen before Current
            // reads it.
            _app.Do("wait 15 == < ==");
            var result = Current<AnswerSetResultViewModel>();
            // Runs the result's edit command on the UI loop, as its edit button would.
            _app.OnLoop(() => { result.EditAnswerSetCommand.Execute(null); return Task.FromResult(true); });
            Answer("4", "Onderrug");
            // The commit returns to a page showing Questionnaires.
            Save("Questionnaires");
            // The commit inside the patient page (a modal) closes the whole modal, as its navigation says.
            _app.SelectPatient("1000001");
            Shown<AnswerSetsViewModel>("AnswerSet/GetAnswerSetsView", "Pijnscore", AnswerSets());
            Tap(AppFixture.Moved("Pijnscore | 05-12-2026"));
            _app.Do("wait 15 Onderrug");
            Assert.Equal(new[] { "4", "Onderrug" }, Answers(Current<AnswerSetResultViewModel>()));
        }

        [Fact]
        public void ASavedAnswerSetShowsItsAnswersOnTheNextRead()
        {
            // Edits AS2; the test that reads AS2's records does not assert their values.
            _app.Run("LegacyAnswerSet/EditAnswerSetAsync", AnswerSet2, true);
            Answer("2", "Nek");
            Save("Specialismen");
            var result = Shown<AnswerSetResultViewModel>("AnswerSet/GetAnswerSetResultForAnswerSetIdView", "Nek", AnswerSet2);
            Assert.Equal(new[] { "2", "Nek" }, Answers(result));
        }

        /// <summary>An RTF memo control holding a memo saved earlier (its XML document as the server gives it).</summary>
        private sealed class SavedRtfMemo : RtfMemoControlViewModel
        {
            /// <summary>
            /// Sets the inherited _answerWrapper to the registry's wrapper for a memo value holding
            /// the saved XML, then SetGivenAnswer applies it to the control.
            /// </summary>
            public SavedRtfMemo(string saved)
            {
                _answerWrapper = AnswerWrapperRegistry.Instance.Get(new MemoValue { Value = saved });
                SetGivenAnswer();
            }
        }

        [Fact]
        public void AnRtfMemoSavedEarlierShowsItsText()
        {
            // Built on the UI loop; the XML declaration is prefixed to XMLUtil's document, as the
            // saved memo is given.
            var memo = _app.OnLoop(() => Task.FromResult(new SavedRtfMemo("<?xml version=\"1.0\"?>" + XMLUtil.GetXmlFromPlainText("Pijn bij bewegen"))));
            Assert.Equal("Pijn bij bewegen", memo.CurrentValue);
        }
    }
}
