/*
 * Drives the running app through the shared fixture to check the report generator's actions. Each
 * report test takes the work context's one report of an execution type from the report repository
 * and runs an action link with it. It then waits for a text the screen must show and reads either
 * the view model's data source or the screen text. Open ties the run to that wait so Rows and
 * Items read a filled data source. Dispose sends the app Home after each test, so every test
 * starts from the start page. Calls into view models and services go through _app.OnLoop, as the
 * fixture's other calls do.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.ReportGenerator.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.Mobile.Modules.ReportGenerator.ViewModels;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.ReportGenerator
{
    /// <summary>
    /// The report generator on the ReportGenerator records of data.json: the user's reports by execution type (Opnames
    /// vandaag, Patienten op afdeling, Opnamehistorie), their results, and patient 1000001's references.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public sealed class ReportGeneratorTests : IDisposable
    {
        /// <summary>
        /// Patient 1000001's reference, passed with the report to the patient-oriented actions; its
        /// id matches the number the tests select with SelectPatient.
        /// </summary>
        private static readonly HiXObjectReference Patient = new HiXObjectReference("PATIENT_PATIENT", "1000001");

        private readonly AppFixture _app;

        /// <summary>
        /// With the class in the fixture's collection, xUnit hands every test instance the same
        /// AppFixture, so app state carries over between tests.
        /// </summary>
        public ReportGeneratorTests(AppFixture app) => _app = app;

        /// <summary>
        /// xUnit disposes the class after each test, pass or fail, so Home runs every time.
        /// </summary>
        public void Dispose() => _app.Home();

        /// <summary>
        /// Single throws unless the repository's result holds exactly one report of that execution
        /// type, so each type used here must match one report in the data.
        /// </summary>
        private IReport Report(ReportExecutionType executionType) => _app.OnLoop(async () =>
            (await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IReportRepository>()
                .GetReportsFromWorkContextByExecutionType<IReport, Report>(executionType).ExecuteAsync()).Result.Single());

        /// <summary>Runs the action and waits for its screen's rows (the text of one).</summary>
        private T Open<T>(string wait, string actionLink, params object[] parameters) where T : ViewModel
        {
            // The action's view model is cast straight to T, so an action that opens another view
            // model fails here with an InvalidCastException.
            var viewModel = (T)_app.Run(actionLink, parameters);
            // Run can return before the rows are loaded; waiting for a text from a row makes
            // DataSource filled by the time the caller reads it.
            _app.Do("wait 15 " + wait);
            return viewModel;
        }

        /// <summary>
        /// The binding context of the navigation service's current view is the view model of the
        /// screen now shown.
        /// </summary>
        private object Shown() => _app.OnLoop(() => Task.FromResult(((BindableObject)ServiceLocator.Default.GetService<INavigationService>().CurrentView).BindingContext));

        /// <summary>
        /// Executes the selection command with the result row, as a tap on that row would; the
        /// returned true only gives OnLoop a task to await.
        /// </summary>
        private void Select(ReportViewModel report, object result) =>
            _app.OnLoop(() => { report.SelectedReportResultCommand.Execute(result); return Task.FromResult(true); });

        /// <summary>
        /// Read from the authorization service, so a test that passes it must call SelectPatient
        /// first.
        /// </summary>
        private static IPatientInfo PatientInfo => ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;

        /// <summary>
        /// A missing DataProvider or DataSource yields an empty array rather than a
        /// NullReferenceException, so the count assertions fail cleanly.
        /// </summary>
        private static object[] Items(ViewModel viewModel) => ((IEnumerable)viewModel.DataProvider?.DataSource)?.Cast<object>().ToArray() ?? new object[0];

        /// <summary>
        /// Each row is an ObjectModel; Field1 is the field that the report's captions name
        /// "Patient", so this returns each row's patient name in data order.
        /// </summary>
        private static string[] Rows(ViewModel viewModel) => Items(viewModel).Select(row => ((ObjectModel)row)["Field1"].DisplayValue).ToArray();

        [Fact]
        public void PatientPagesSecondTabIsTheReferenceOverview()
        {
            _app.SelectPatient("1000001");

            // "2" taps the patient page's second tab, and Do returns the screen text once the
            // waited-for name appears.
            Assert.Contains("Dr. Bos", _app.Do("2", "wait 15 Dr. Bos"));
        }

        [Fact]
        public void ReferenceOverviewShowsAHeaderOnlyWhereTheAnswerChanges()
        {
            _app.SelectPatient("1000001");
            var overview = Open<PatientReferenceOverviewViewModel>("Dr. Bos", "ReportGenerator/GetPatientReferenceOverviewView", PatientInfo, null);

            // Each item is a List<object> whose first element flags a header row: for three
            // references, true, false, true means the second shares the first's answer and the
            // third starts a new one.
            Assert.Equal(new[] { true, false, true }, Items(overview).Select(item => (bool)((List<object>)item)[0]));
        }

        [Fact]
        public void SelectingAReferenceOpensIt()
        {
            _app.SelectPatient("1000001");
            var overview = Open<PatientReferenceOverviewViewModel>("Dr. Bos", "ReportGenerator/GetPatientReferenceOverviewView", PatientInfo, null);
            // Setting SelectedReference on the loop stands in for a tap; index 2 is the third
            // item, the second header row.
            _app.OnLoop(() => Task.FromResult(overview.SelectedReference = (List<object>)Items(overview)[2]));

            Assert.Contains("Consult", _app.Do("wait 15 Consult"));
        }

        [Fact]
        public void ReportViewListsTheReportsResults()
        {
            // The None execution type is the report titled "Opnames vandaag"; the waited-for text
            // is the last row's screen line.
            var report = Open<ReportViewModel>("Patient | Bakker-de Wit, M.", "ReportGenerator/GetReportView", Report(ReportExecutionType.None), null);

            Assert.Equal("Opnames vandaag", report.FilterViewTitle);
            // Rows keep the order of the result, two patients here.
            Assert.Equal(new[] { "Jansen, P.", "Bakker-de Wit, M." }, Rows(report));
        }

        [Fact]
        public void ShowReportViewOpensTheReport()
        {
            // The Show action must open the same rows as the Get action.
            Assert.Equal(new[] { "Jansen, P.", "Bakker-de Wit, M." }, Rows(Open<ReportViewModel>("Patient | Bakker-de Wit, M.", "ReportGenerator/ShowReportView", Report(ReportExecutionType.None), null)));
        }

        [Fact]
        public void PatientSelectionReportListsThePatients()
        {
            // The List type is the patient selection report; the trailing false is passed on as
            // the action's third parameter.
            var report = Open<PatientSelectionReportViewModel>("Bakker-de Wit, M. | Afdeling", "ReportGenerator/GetPatientSelectionReportView", Report(ReportExecutionType.List), null, false);

            Assert.Equal(new[] { "Bakker-de Wit, M." }, Rows(report));
        }

        [Fact]
        public void ShowPatientSelectionReportViewOpensTheReport()
        {
            Assert.Equal(new[] { "Bakker-de Wit, M." }, Rows(Open<PatientSelectionReportViewModel>("Bakker-de Wit, M. | Afdeling", "ReportGenerator/ShowPatientSelectionReportView", Report(ReportExecutionType.List), null, false)));
        }

        [Fact]
        public void PatientOrientedReportListsThePatientsResults()
        {
            _app.SelectPatient("1000001");
            // The patient-oriented report takes the patient reference as its second parameter and
            // lists only that patient's result.
            var report = Open<PatientOrientedReportViewModel>("Patient | Jansen, P.", "ReportGenerator/GetPatientOrientedReportView", Report(ReportExecutionType.Patient), Patient);

            Assert.Equal(new[] { "Jansen, P." }, Rows(report));
        }

        [Fact]
        public void ShowPatientOrientedReportViewOpensTheReport()
        {
            _app.SelectPatient("1000001");

            Assert.Single(Rows(Open<PatientOrientedReportViewModel>("Patient | Jansen, P.", "ReportGenerator/ShowPatientOrientedReportView", Report(ReportExecutionType.Patient), Patient)));
        }

        [Fact]
        public void ReportsFromWorkContextListsTheReports()
        {
            // The explicit array passes one null parameter; a bare null would bind to the params
            // array itself and pass no parameters.
            var reports = Open<ReportsViewModel>("Opnames vandaag", "ReportGenerator/GetReportsFromWorkContextView", new object[] { null });

            // The list's items are the reports themselves, so the single item is cast to IReport.
            Assert.Equal("Opnames vandaag", ((IReport)Items(reports).Single()).Description);
        }

        [Fact]
        public void ShowReportsFromWorkContextViewOpensTheList()
        {
            Assert.Single(Items(Open<ReportsViewModel>("Opnames vandaag", "ReportGenerator/ShowReportsFromWorkContextView", new object[] { null })));
        }

        [Fact]
        public void PatientSelectionReportsFromWorkContextListsTheReports()
        {
            var reports = Open<PatientSelectionReportsViewModel>("afdeling", "ReportGenerator/GetPatientSelectionReportsFromWorkContextView", new object[] { null });

            Assert.Equal("Patienten op afdeling", ((IReport)Items(reports).Single()).Description);
        }

        [Fact]
        public void ShowPatientSelectionReportsFromWorkContextViewOpensTheList()
        {
            Assert.Single(Items(Open<PatientSelectionReportsViewModel>("afdeling", "ReportGenerator/ShowPatientSelectionReportsFromWorkContextView", new object[] { null })));
        }

        [Fact]
        public void PatientOrientedReportsFromWorkContextListsTheReports()
        {
            _app.SelectPatient("1000001");
            var reports = Open<PatientOrientedReportsViewModel>("Opnamehistorie", "ReportGenerator/GetPatientOrientedReportsFromWorkContextView", Patient);

            Assert.Equal("Opnamehistorie", ((IReport)Items(reports).Single()).Description);
        }

        [Fact]
        public void ShowPatientOrientedReportsFromWorkContextViewOpensTheList()
        {
            _app.SelectPatient("1000001");

            Assert.Single(Items(Open<PatientOrientedReportsViewModel>("Opnamehistorie", "ReportGenerator/ShowPatientOrientedReportsFromWorkContextView", Patient)));
        }

        [Fact]
        public void ReportDetailGetsTheResultWithTheReportsCaptions()
        {
            var report = Open<ReportViewModel>("Patient | Bakker-de Wit, M.", "ReportGenerator/GetReportView", Report(ReportExecutionType.None), null);
            // Row 0 and the report's captions are handed to the detail action with two false
            // flags.
            var detail = _app.Open<ReportResultDetailsViewModel>("ReportGenerator/GetReportDetailView", Items(report)[0], report.Captions, false, false);

            // Captions are keyed by field name, so Field1 keeps its report caption in the detail.
            Assert.Equal("Patient", detail.Captions["Field1"]);
            Assert.False(detail.IsPatientSelection);
        }

        /// <summary>The rows and the detail show the fields of the report's result view (ReportResultView/RPT-OPN) with the report's captions.</summary>
        [Fact]
        public void TheReportsRowsShowTheirFieldsAndARowItsDetail()
        {
            Open<ReportViewModel>("Patient | Bakker-de Wit, M.", "ReportGenerator/GetReportView", Report(ReportExecutionType.None), null);
            // In the list, each row shows caption and value pairs joined by " | ".
            Assert.Contains("Patient | Bakker-de Wit, M. | Afdeling | Longziekten", _app.Do("wait 15 Bakker-de Wit"));

            // Tapping the row's text opens the detail, where captions and values stand on separate
            // lines, hence the whitespace pattern.
            Assert.Matches(@"Patient\s+Bakker-de Wit, M\.\s+Afdeling\s+Longziekten", _app.Do("Patient | Bakker-de Wit, M. | Afdeling | Longziekten", "wait 15 Longziekten"));
            Assert.IsType<ReportResultDetailsViewModel>(Shown());
        }

        [Fact]
        public void SelectingAPatientSelectionResultOpensThatPatient()
        {
            var report = Open<PatientSelectionReportViewModel>("Bakker-de Wit, M. | Afdeling", "ReportGenerator/GetPatientSelectionReportView", Report(ReportExecutionType.List), null, false);
            // Selecting the first result navigates to its patient, whose page shows number
            // 1000002.
            Select(report, Items(report)[0]);

            Assert.Contains("Bakker-de Wit, M. | 1000002", _app.Do("wait 15 1000002"));
        }
    }
}
