/*
 * Selects patient 1000001, fetches its record through the patient repository and opens the results
 * overview with it. The screen must group cultures under Microbiology and the biopsy under
 * Pathology. Tapping the blood culture's entry, by the number read from the screen, must open a
 * report showing B-1001.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Results.ViewModels;

namespace ZenreNor.Tests.Results
{
    /// <summary>The patient page's results overview (data.json, block "// Results").</summary>
    [Collection(AppFixture.Collection)]
    public class ResultsTests : IDisposable
    {
        private readonly AppFixture _app;

        public ResultsTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        [Fact]
        public void OverviewListsThePatientsMicrobiologyAndPathologyAndOpensALabReport()
        {
            _app.SelectPatient("1000001");
            // Single fails unless exactly one patient has this number.
            var patient = _app.OnLoop(async () => (await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientRepository>().PatientsByNumberServiceCaller("1000001").ExecuteAsync()).Result.Single());

            _app.Open<PatientResultsOverviewViewModel>("Results/GetPatientResultsOverviewView", patient);
            var screen = _app.Do("wait 15 Huidbiopt");

            // Entries carry tappable numbers in brackets that vary, so the pattern matches any
            // digits.
            Assert.Matches(AppFixture.Moved(@"Microbiology\s+\[\d+\] Bloedkweek \| 01-12-2026\s+\[\d+\] Urinekweek \| 05-12-2026\s+Pathology\s+\[\d+\] Huidbiopt \| 20-11-2026"), screen);
            // The blood culture's tap number is taken from the screen for the next step.
            var item = Regex.Match(screen, @"\[(\d+)\] Bloedkweek").Groups[1].Value;
            Assert.Contains("B-1001", _app.Do(item, "wait 10 B-1001"));
        }
    }
}
