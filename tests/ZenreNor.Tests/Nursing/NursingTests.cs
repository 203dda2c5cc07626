using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.ViewModels.GoalReport;
using ZenreNor.Mobile.Modules.Nursing.ViewModels.MyShift;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Tests.Shell;

namespace ZenreNor.Tests.Nursing
{
    /// <summary>
    /// Nursing on the Nursing records of data.json, with patient 1000001 chosen: the problem registrations, the search
    /// history, the nursing report, goal report and activity screens and my shift's annotation. Each leaves the app on
    /// the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class NursingTests : IDisposable
    {
        private readonly AppFixture _app;

        public NursingTests(AppFixture app)
        {
            _app = app;
            _app.SelectPatient("1000001");
        }

        public void Dispose() => _app.Home();

        [Fact]
        public void ThePatientsMoreListOffersTheNursingFormWithEachNursingScreenAndTheLastReportsTime()
        {
            string more = _app.Do("5", "wait 10 Verpleegkundig overzicht");
            Assert.Contains("Verslag | Today", more);

            var form = new Regex(@"Activiteitenplan[\s\S]*Drinken aanbieden[\s\S]*Doelrapportage\s+\[\d+\] Patient valt niet[\s\S]*Mijn dienst\s+\[\d+\] Jansen, P\. \| Let op: valrisico 's nachts \| Mobiliseren"
                                 + @"\s+Dienstnotitie\s+Let op: valrisico 's nachts[\s\S]*Probleemregistraties[\s\S]*Valrisico\s+Actieve problemen\s+\[\d+\] Valrisico\s+\[\d+\] Decubitus \| True");
            Assert.Matches(form, _app.Do("Verpleegkundig overzicht", "wait 15 Decubitus | True"));
        }

        /// <summary>Visser (1000003, from the Emergency room) is shown none of 1000001's nursing data: no last report, no problem registration or report in its nursing report and shift, no activity, goal report or problem registration in its form.</summary>
        [Fact]
        public void AnotherPatientsNursingScreensShowNoneOfTheFirstPatientsData()
        {
            _app.Home();
            _app.Run("EmergencyRoom/ShowRegistrationsOverviewView");
            _app.Do("wait 15 Visser, T. | 1000003", "Visser, T. | 1000003", "wait 20 Emergency reason", "1", "wait 20 + (button)");
            string more = _app.Do("5", "wait 15 Verslag |");
            Assert.Contains("Verslag | -\n", more);
            string report = _app.Do(Regex.Match(more, @"\[(\d+)\] Verslag \|").Groups[1].Value, "wait 15 Zoeken");
            Assert.Matches(@"Zoeken \(button\)\s+\[\d+\] \+ \(button\)\s+No data found", report);
            Assert.Matches(@"\d\d-\d\d-\d{4}\s+\[\d+\] Save \(button\)", _app.Do(Regex.Match(report, @"\[(\d+)\] \+ \(button\)").Groups[1].Value, "wait 15 Save"));
            _app.Do("X", "Discard changes", "back", "wait 15 Verpleegkundig overzicht");
            Assert.Matches(@"Alle diensten\s+\[\d+\] \+ \(button\)\s+Doelrapportage\s+\[\d+\] \.\.\. \(button\)\s+No data found[\s\S]*Probleemregistraties\s+No data found",
                           _app.Do("Verpleegkundig overzicht", "wait 15 Actieve problemen"));
        }

        /// <summary>Another patient's More line "Verslag" (1000002's: "-" without a report) follows a report added for it: "Today" when the patient is opened again.</summary>
        [Fact]
        public void AnotherPatientsLastReportTimeFollowsAReportAddedForIt()
        {
            _app.SelectPatient("1000002");
            _app.Do(Regex.Match(OpenReport("Valrisico (button)"), @"\[(\d+)\] Valrisico \(button\)").Groups[1].Value, "wait 15 editor:");
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor: \(empty\)").Groups[1].Value + " Matras gewisseld", "Save", "wait 15 Zoeken (button)");

            _app.SelectPatient("1000002");
            Assert.Contains("Verslag | Today\n", _app.Do("5", "wait 15 Verslag |"));
        }

        [Fact]
        public void MyShiftBedOccupationsViewListsMyBedsWithTheirActivitiesAndAnnotation()
        {
            Assert.IsType<MyShiftBedOccupationsViewModel>(_app.Run("MyShift/GetMyShiftBedOccupationsView"));

            Assert.Contains("Jansen, P. | Let op: valrisico 's nachts | Mobiliseren", _app.Do("wait 15 Mobiliseren"));
        }

        [Fact]
        public void ActiveProblemsViewListsThePatientsProblemRegistrationsMarkingTheStoppedOnes()
        {
            var problems = _app.Open<ActiveProblemsViewModel>("ProblemRegistration/ActiveProblemsView", new HiXObjectReference("PATIENT_PATIENT", "1000001"), null, null, null);

            string screen = _app.Do("wait 15 Decubitus");
            Assert.Contains("Valrisico", screen);
            Assert.Contains("Decubitus | True", screen);
            Assert.Equal(new[] { false, true }, ((IEnumerable)problems.DataProvider.DataSource).Cast<ProblemRegistration>().Select(problem => problem.IsStopped));
        }

        [Fact]
        public void SearchHistoryViewListsTheUsersSearchTerms()
        {
            Assert.IsType<SearchInReportSearchHistoryViewModel>(_app.Run("NursingReport/GetSearchHistoryView", ""));

            Assert.Matches(@"\[\d+\] Wondzorg\s+\[\d+\] Mobiliteit", _app.Do("wait 15 Mobiliteit"));
        }

        /// <summary>The report's search lists only the reports whose text holds the term ("No data found" for none); the term joins the user's search history, at once on the same page (the search closed and opened again) and on another patient's page too.</summary>
        [Fact]
        public void TheReportsSearchListsTheReportsThatHoldTheTermAndTheTermJoinsTheUsersHistory()
        {
            OpenReport();
            Assert.Contains("No data found", Search("qqqonbekend"));
            Assert.Contains("Loopt met rollator, niet gevallen", Search("ROLLATOR"));
            Assert.Contains("ROLLATOR", _app.Do("X", "wait 15 Zoeken", "Zoeken", "wait 15 Mobiliteit"));
            _app.SelectPatient("1000002");
            _app.Run("NursingReport/GetSearchHistoryView", "");
            Assert.Contains("qqqonbekend", _app.Do("wait 15 Mobiliteit"));
        }

        [Fact]
        public void NursingReportViewOpensWithTheSearchAndAddButtons()
        {
            Assert.IsType<GroupedNursingReportViewModel>(_app.Run("NursingReport/GetNursingReportView"));

            string screen = _app.Do("wait 15 Zoeken");
            Assert.Contains("Zoeken (button)", screen);
            Assert.Contains("+ (button)", screen);
            // A search's X clears it: the search button reads "Zoeken" again.
            Search("xyzonbekend");
            Assert.Matches(@"\[\d+\] Zoeken \(button\)", _app.Do("X", "wait 15 Dagdienst"));
            // The search bar's clear button X is no close button: back to the patient page first.
            _app.Do("back");
        }

        [Fact]
        public void GoalReportViewShowsTheActiveGoalRegistrationsAndAGoalOpensItsReport()
        {
            var report = Assert.IsType<GoalReportViewModel>(_app.Run("GoalReports/GetGoalReportView"));

            Assert.Contains("Patient valt niet (button)", _app.Do("wait 15 Patient valt niet"));
            Assert.Equal("Patient valt niet", Assert.Single(report.GoalRegistrationDataProvider.GoalRegistrations)["Description"].DisplayValue);
            Assert.Matches(@"Patient valt niet\s+Valrisico\s+\S+\s+\[\d+\] Valt niet, doel loopt", _app.Do("Patient valt niet", "wait 15 Valrisico", "wait 15 Valt niet, doel loopt"));
        }

        /// <summary>
        /// "+", the second "Verslag toevoegen": a new goal report asks its evaluation; saved empty, it is listed without a text
        /// (no "$name" of the record that the call doesn't carry); a second new report is one of its own, its typed text kept and listed in the patient's goal report after the first,
        /// and it opens again to edit with it (Wijzigen) and keeps a changed one.
        /// </summary>
        [Fact]
        public void ANewGoalReportFromThePatientPagesPlusKeepsItsTypedEvaluation()
        {
            _app.Plus("Verslag toevoegen", 1);
            _app.Do("wait 15 Evaluatie", "Save", "wait 15 Specialismen");
            _app.Run("GoalReports/GetGoalReportView");
            string empty = _app.Do("wait 15 doel loopt");
            _app.SelectPatient("1000001");
            _app.Plus("Verslag toevoegen", 1);
            _app.Do("wait 15 Evaluatie", "type " + Regex.Match(_app.Screen, @"Evaluatie\s+\[(\d+)\] entry:").Groups[1].Value + " Loopt zelfstandig, doel bereikt", "Save", "wait 15 Specialismen");

            _app.Run("GoalReports/GetGoalReportView");
            Assert.Matches(@"\[\d+\] Valt niet, doel loopt\s+\[\d+\] \n\s+\[\d+\] Loopt zelfstandig, doel bereikt", _app.Do("wait 15 doel bereikt"));
            Assert.DoesNotContain("$", empty);
            // Its Wijzigen opens it with its evaluation (it could not be opened: no result model), and a changed one is kept.
            _app.Run("GoalReports/GetGoalReportView");
            _app.Do("hold " + Regex.Match(_app.Do("wait 15 doel bereikt"), @"\[(\d+)\] Loopt zelfstandig, doel bereikt").Groups[1].Value, "Wijzigen", "wait 15 Evaluatie");
            _app.Do("type " + Regex.Match(_app.Screen, @"Evaluatie\s+\[(\d+)\] entry: ""Loopt zelfstandig, doel bereikt""").Groups[1].Value + " Loopt zelfstandig naar buiten", "Save", "wait 15 == < Verslag ==");
            _app.SelectPatient("1000001");
            _app.Run("GoalReports/GetGoalReportView");
            Assert.Contains("Loopt zelfstandig naar buiten", _app.Do("wait 15 naar buiten"));
        }

        [Fact]
        public void AllGoalsShowsEveryGoalRegistrationAndAGoalOpensItsReport()
        {
            _app.Run("GoalReports/GetGoalReportView");
            string goals = _app.Do("wait 15 Patient valt niet", "...", "wait 15 Huid intact");

            Assert.Matches(@"-- Active goals --\s+\[\d+\] Patient valt niet[\s\S]*-- Completed goals --\s+\[\d+\] Huid intact", goals);
            Assert.Contains(AppFixture.Moved("Huid intact | Decubitus | 01-11-2026 | 30-11-2026"), goals);
            string goal = _app.Do(Regex.Match(goals, @"Huid intact.*\n\s*\[(\d+)\] >").Groups[1].Value, AppFixture.Moved("wait 15 30-11-2026"));
            Assert.Matches(AppFixture.Moved(@"Huid intact\s+Decubitus\s+30-11-2026"), goal);
        }

        [Fact]
        public void AddTextOrderActivityViewOffersTheTextAndOrderSwitch()
        {
            Assert.Equal("AddTextActivityViewModel", _app.Run("ActivityPlan/GetAddTextOrderActivityView", new object[] { null }).GetType().Name);

            string screen = _app.Do("wait 15 switch");
            Assert.Contains("editor: (empty)", screen);
            Assert.Contains("switch: on", screen);
        }

        [Fact]
        public void ActivityPlanViewOpensOnTodayWithTheAddButtonAndItsShifts()
        {
            Assert.Equal("ActivityPlanViewModel", _app.Run("ActivityPlan/GetActivityPlanView").GetType().Name);

            string screen = _app.Do("wait 15 Alle diensten");
            Assert.Contains("date: " + DateTime.Today.ToString("dd-MM-yyyy"), screen);
            Assert.Contains("+ (button)", screen);
            // The shift picker shows the filter's shift and offers the shifts.
            Assert.Matches(@"✓ Alle diensten\s+\[\d+\] Dagdienst\s+\[\d+\] Avonddienst", _app.Do(Regex.Match(screen, @"\[(\d+)\] Alle diensten").Groups[1].Value, "wait 5 Avonddienst"));
            _app.Do("Cancel");
        }

        [Fact]
        public void AReportWrittenInTheAddViewOfTodaysShiftShowsOnTheNextRead()
        {
            try
            {
                // "+" on the nursing report: the reports of today's shift, Save.
                string report = OpenReport();
                string add = _app.Do(Regex.Match(report, @"\[(\d+)\] \+ \(button\)").Groups[1].Value, "wait 15 " + DateTime.Today.ToString("dd-MM-yyyy"), "wait 15 Save");
                // The problem's indicator score (Mobiliteit, scored by measurement M1) shows its measurement's edit view with the value's entry.
                Assert.Matches(@"Edit measurement - Vitale functies[\s\S]*Temperatuur \| C\s+\[\d+\] entry: ""37,2""", add);
                _app.Do("type " + Regex.Match(add, @"\[(\d+)\] entry: ""37,2""").Groups[1].Value + " 37,9",
                    "type " + Regex.Match(add, @"\[(\d+)\] editor: ""Loopt met rollator").Groups[1].Value + " Loopt met rollator naar het toilet", "Save");

                // The report reads the shift's reports again; the shift's reports show the measurement's new value, which is put back.
                string read = _app.Do("wait 15 naar het toilet");
                Assert.Matches(@"\[\d+\] Loopt met rollator naar het toilet", read);
                string again = _app.Do(Regex.Match(read, @"\[(\d+)\] \+ \(button\)").Groups[1].Value, "wait 15 naar het toilet");
                Assert.Contains("entry: \"37,9\"", again);
                _app.Do("type " + Regex.Match(again, @"\[(\d+)\] entry: ""37,9""").Groups[1].Value + " 37,2", "Save", "wait 15 naar het toilet");
            }
            finally
            {
                // The stand-in keeps the update for every patient: the report's text is put back for the other tests.
                _app.SelectPatient("1000001");
                EditReport("Loopt met rollator naar het toilet", "Loopt met rollator, niet gevallen");
            }
        }

        /// <summary>Patient 1000002's score IS3 of today's shift has no measurement: the add view of its score definition shows, and a typed value is saved: the reopened reports show it in the score's measurement.</summary>
        [Fact]
        public void AScoreWithoutMeasurementShowsTheAddViewAndSavesATypedValue()
        {
            _app.SelectPatient("1000002");
            string report = OpenReport("Valrisico (button)");
            string plus = Regex.Match(report, @"\[(\d+)\] \+ \(button\)").Groups[1].Value;
            string add = _app.Do(plus, "wait 15 Add measurement", "wait 15 Save");
            var entry = Regex.Match(add, @"Add measurement - Vitale functies[\s\S]*?Temperatuur \| C\s+\[(\d+)\] entry: \(empty\)").Groups[1].Value;
            // The shift's group lists 1000002's own score only: not 1000001's measurement M1 (its edit view, 37,2) before it, nor 1000001's report.
            Assert.Matches(@"-- Valrisico --\s+- Add measurement", add);
            Assert.DoesNotContain("Loopt met rollator", add);
            Assert.Contains("entry: \"38,1\"", _app.Do("type " + entry + " 38,1"));
            _app.Do("Save", "wait 15 Zoeken");

            string again = _app.Do(plus, "wait 15 entry: \"38,1\"");
            var edit = Regex.Match(again, @"Edit measurement - Vitale functies[\s\S]*?Temperatuur \| C\s+\[(\d+)\] entry: ""38,1""");
            Assert.True(edit.Success);
            // The score's measurement edited again keeps the new value in turn.
            _app.Do("type " + edit.Groups[1].Value + " 39,4", "Save", "wait 15 Zoeken");
            Assert.Contains("entry: \"39,4\"", _app.Do(plus, "wait 15 entry: \"39,4\""));
            _app.Do("X", "Discard changes");
        }

        [Fact]
        public void ShowAddNursingReportsOpensThemModallyAndClosingAsksToDiscard()
        {
            Assert.Equal("AddNursingReportShiftViewModel", _app.Run("NursingReport/ShowAddNursingReports").GetType().Name);

            Assert.Contains("Your changes have not been saved.", _app.Do("wait 15 " + DateTime.Today.ToString("dd-MM-yyyy"), "X"));
            _app.Do("Discard changes");
        }

        [Fact]
        public void NursingProblemRegistrationsViewOpensForThePatient()
        {
            Assert.Equal("NursingProblemRegistrationViewModel", _app.Run("NursingReport/GetNursingProblemRegistrationsView").GetType().Name);
        }

        [Fact]
        public void AProblemRegistrationOfTheReportOpensItsGroupedReportsWithANewReport()
        {
            string report = OpenReport();

            string detail = _app.Do(Regex.Match(report, @"\[(\d+)\] Valrisico \(button\)").Groups[1].Value, "wait 15 editor:");
            Assert.Matches(AppFixture.Moved(@"Valrisico\s+\[\d+\] editor: \(empty\)\s+-- 13-12-2026 \| Dagdienst --[\s\S]*Loopt met rollator"), detail);
            // Not saved while the server is down, the typed report stays on its open screen (it closed as if saved: the report lost).
            _app.Do("type " + Regex.Match(detail, @"\[(\d+)\] editor: \(empty\)").Groups[1].Value + " Bedhek omhoog gezet");
            _app.Server(false);
            string failed;
            try
            {
                failed = _app.Do("Save");
            }
            finally
            {
                _app.Server(true);
            }
            Assert.Matches(@"Valrisico\s+\[\d+\] editor: ""Bedhek omhoog gezet""", failed);
            // A report added there: the reports' "+" shows the added group with its score's measurement (1000002's score, which asked for an admission 1000001 has none of: "Could not retrieve data").
            _app.Do("Save", "wait 15 Zoeken (button)");
            Assert.Matches(@"-- Valrisico --\s+- Edit measurement[\s\S]*editor: ""Bedhek omhoog gezet""", _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] \+ \(button\)").Groups[1].Value, "wait 15 Save"));
            _app.Do("X", "wait 15 Discard changes", "Discard changes", "wait 15 Zoeken (button)");
        }

        [Fact]
        public void ATappedReportOpensItsShiftForEditing()
        {
            string report = OpenReport();

            string edit = _app.Do(Regex.Match(report, @"\[(\d+)\] Loopt met rollator").Groups[1].Value, "wait 15 X (button)");
            Assert.Contains(AppFixture.Moved("13-12-2026"), edit);
            Assert.DoesNotContain("Zoeken", edit);
            Assert.Contains("Edit measurement - Vitale functies", edit);
            _app.Do("X", "Discard changes");
        }

        [Fact]
        public void TheLegacyDetailAndUpdateViewsOpenOnTheReportsProblemAndReport()
        {
            var report = _app.Open<GroupedNursingReportViewModel>("NursingReport/GetNursingReportView");
            _app.Do("wait 15 niet gevallen");
            var problem = report.NursingReportHandler.NursingProblemRegistrationCategories.First().First();
            var holder = ((IEnumerable)report.DataProvider.DataSource).Cast<IEnumerable>().SelectMany(group => group.OfType<ReportHolder>()).Single();

            Assert.Equal("NursingReportProblemRegistrationDetailViewModel", _app.Run("NursingReport/GetNursingReportProblemRegistrationDetailView", problem, report.CurrentNursingView).GetType().Name);
            Assert.Contains("Valrisico", _app.Do("wait 15 Valrisico"));
            _app.Do("back");
            Assert.Equal("UpdateNursingReportViewModel", _app.Run("NursingReport/GetUpdateReportView", holder.Report).GetType().Name);
            Assert.Contains("Loopt met rollator", _app.Do("wait 15 Loopt met rollator"));
        }

        [Fact]
        public void TheShiftAnnotationIsReadAndAnEditShowsOnTheNextRead()
        {
            // Read first: the edit below stays in the app's cache after it puts the text back.
            var original = _app.Open<MyShiftAnnotationViewModel>("MyShift/GetMyShiftAnnotationView", false);
            _app.Do("wait 15 Let op: valrisico 's nachts");
            Assert.Equal("Let op: valrisico 's nachts", original.MyShiftAnnotation?.AnnotationValue);
            _app.SelectPatient("1000001");
            try
            {
                _app.Run("MyShift/GetMyShiftAnnotationView", true);
                _app.Do("wait 15 Save", "type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor:").Groups[1].Value + " Bed laag zetten", "Save", "wait 15 Specialismen");

                var annotation = _app.Open<MyShiftAnnotationViewModel>("MyShift/GetMyShiftAnnotationView", false);
                Assert.Contains("Bed laag zetten", _app.Do("wait 15 Bed laag zetten"));
                Assert.Equal("Bed laag zetten", annotation.MyShiftAnnotation.AnnotationValue);

                // Another patient's annotation is its own (none in the data), not the first patient's saved text.
                _app.SelectPatient("1000002");
                _app.Run("MyShift/GetMyShiftAnnotationView", true);
                Assert.Contains("editor: (empty)", _app.Do("wait 15 Save"));
            }
            finally
            {
                // The stand-in keeps the post: the annotation is put back for the other tests.
                _app.SelectPatient("1000001");
                _app.Run("MyShift/GetMyShiftAnnotationView", true);
                _app.Do("wait 15 Save", "type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor:").Groups[1].Value + " Let op: valrisico 's nachts", "Save", "wait 15 Specialismen");
            }
        }

        [Fact]
        public void TwoAddedReportsShowOnTheNextReadAndTheFirstEditsAgain()
        {
            // Patient 1000002 (no report of its own): the added reports are kept for that patient only.
            _app.SelectPatient("1000002");
            string report = OpenReport("Valrisico (button)");
            _app.Do(Regex.Match(report, @"\[(\d+)\] Valrisico \(button\)").Groups[1].Value, "wait 15 editor:");
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor: \(empty\)").Groups[1].Value + " Bed laag gezet", "Save", "wait 15 Zoeken (button)");
            // A second added report is one of its own, kept beside the first.
            _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] Valrisico \(button\)").Groups[1].Value, "wait 15 editor: (empty)");
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor: \(empty\)").Groups[1].Value + " Sensormat bij bed", "Save", "wait 15 Zoeken (button)");

            _app.SelectPatient("1000002");
            report = OpenReport("Sensormat bij bed");
            Assert.Matches(@"\[\d+\] Bed laag gezet\s+\[\d+\] Sensormat bij bed", report);
            // The first added report edited again keeps its new text beside the second; its shift's scores are 1000002's own (not 1000001's measurement M1, 37,2).
            Assert.DoesNotContain("entry: \"37,2\"", EditReport("Bed laag gezet", "Bed laag, hek omhoog"));
            _app.SelectPatient("1000002");
            Assert.Matches(@"\[\d+\] Bed laag, hek omhoog\s+\[\d+\] Sensormat bij bed", OpenReport("hek omhoog"));
        }

        /// <summary>A text order activity added with the plan's "+" shows on the next read of its patient's plan only; 1000002's plan has no activities (no group): its "+" adds as on a plan without categories (it threw).</summary>
        [Fact]
        public void ATextOrderActivityAddedFromThePlanShowsOnTheNextRead()
        {
            foreach (var (patient, shown, text) in new[] { ("1000002", "Alle diensten", "Bed verschonen"), ("1000001", "Drinken aanbieden", "Extra water geven") })
            {
                _app.SelectPatient(patient);
                _app.Run("ActivityPlan/GetActivityPlanView");
                _app.Do(Regex.Match(_app.Do("wait 15 " + shown), @"\[(\d+)\] \+ \(button\)").Groups[1].Value, "wait 15 switch");
                _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor:").Groups[1].Value + " " + text, "Save", "wait 15 | " + text);
            }

            _app.SelectPatient("1000001");
            _app.Run("ActivityPlan/GetActivityPlanView");
            Assert.DoesNotContain("Bed verschonen", _app.Do("wait 15 Extra water geven"));
        }

        [Fact]
        public void AGoalReportEditedFromTheGoalReportShowsOnTheNextRead()
        {
            var report = _app.Open<GoalReportViewModel>("GoalReports/GetGoalReportView");
            _app.Do("wait 15 Valt niet, doel loopt");
            var goalReport = ((IEnumerable)report.DataProvider.DataSource).Cast<IObjectModel>().Single(answerSet => answerSet.ObjectId.ObjectIds[0] == "AS5");
            _app.OnLoop(() => { report.GoalRegistrationItemActions[0].Execute(goalReport); return Task.FromResult(true); });
            // It opens with its evaluation, which is changed.
            string screen = _app.Do("wait 15 Evaluatie");
            _app.Do("type " + Regex.Match(screen, @"Evaluatie\s+\[(\d+)\] entry: ""Valt niet, doel loopt""").Groups[1].Value + " Zelfstandig naar het toilet");
            var answerSet = _app.OnLoop(() => Task.FromResult((AnswerSetViewModel)((Xamarin.Forms.BindableObject)ServiceLocator.Default.GetService<INavigationService>().CurrentView).BindingContext));
            _app.OnLoop(() => { answerSet.CommitCommand.Execute(null); return Task.FromResult(true); });
            _app.Do("wait 15 == < Verslag ==");

            _app.SelectPatient("1000001");
            _app.Run("GoalReports/GetGoalReportView");
            Assert.Contains("Zelfstandig naar het toilet", _app.Do("wait 15 Zelfstandig naar het toilet"));
            // Saved for its goal, it is listed under that goal and not under the completed goal.
            string goals = _app.Do("...", "wait 15 Huid intact");
            _app.Do(Regex.Match(goals, @"Patient valt niet.*\n\s*\[(\d+)\] >").Groups[1].Value, "wait 15 Zelfstandig naar het toilet", "back", "wait 15 Huid intact");
            Assert.DoesNotContain("toilet", _app.Do(Regex.Match(goals, @"Huid intact.*\n\s*\[(\d+)\] >").Groups[1].Value, "wait 15 No data found"));
        }

        /// <summary>Opens the report's shift for editing from the nursing report, types the report's new text and saves; returns the shift's edit screen as it opened.</summary>
        private string EditReport(string text, string newText)
        {
            string report = OpenReport(text);
            string edit = _app.Do(Regex.Match(report, @"\[(\d+)\] " + Regex.Escape(text)).Groups[1].Value, "wait 15 X (button)", "wait 15 " + text);
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor: """ + Regex.Escape(text)).Groups[1].Value + " " + newText, "Save", "wait 15 Zoeken (button)");
            return edit;
        }

        /// <summary>Types the text in the search history that the report's search button (its first) opens and searches with it; returns the report's screen.</summary>
        private string Search(string text)
        {
            _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] [^\n]*\(button\)").Groups[1].Value, "wait 15 entry:");
            return _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] entry:").Groups[1].Value + " " + text, "Zoeken", "wait 15 " + text + " (button)");
        }

        /// <summary>Opens the nursing report with its shift's report; returns the screen.</summary>
        private string OpenReport(string text = "niet gevallen")
        {
            _app.Run("NursingReport/GetNursingReportView");
            return _app.Do("wait 15 " + text);
        }

        [Fact]
        public void ATextActivityAddedFromThePatientPagesPlusAsksForItsTextAndShowsOnTheNextRead()
        {
            _app.Plus("Activiteit toevoegen");

            // The pickers show the activity view's category and its input subcategory.
            Assert.Matches(@"\[\d+\] Voeding\s+\[\d+\] Extra drinken", _app.Do("wait 15 switch"));
            Assert.Contains("Vul een tekst in.", _app.Do("Save", "wait 5 Vul een tekst in."));
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor:").Groups[1].Value + " Thee aanbieden", "Save");
            // A second activity, a note (the switch off), is one of its own: both show.
            _app.SelectPatient("1000001");
            _app.Plus("Activiteit toevoegen");
            _app.Do("wait 15 switch", "type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor:").Groups[1].Value + " Water aanbieden",
                    Regex.Match(_app.Screen, @"\[(\d+)\] switch: on").Groups[1].Value, "Save");

            _app.SelectPatient("1000001");
            var plan = (BaseActivityPlanViewModel)_app.Run("ActivityPlan/GetActivityPlanView");
            Assert.Contains("Thee aanbieden", _app.Do("wait 15 Water aanbieden"));
            // Each is kept under the category it was added to (the text order's answered Voeding).
            var added = ((IEnumerable)plan.DataProvider.DataSource).Cast<IEnumerable>().SelectMany(group => group.Cast<ActivityHolder>()).Select(holder => holder.Activity)
                .Where(activity => activity["Description"].DisplayValue.EndsWith(" aanbieden") && activity["Description"].DisplayValue != "Drinken aanbieden");
            Assert.Equal(new[] { "Extra drinken", "Extra drinken" }, added.Select(activity => activity.ActivityViewItem.Description));
        }
    }
}
