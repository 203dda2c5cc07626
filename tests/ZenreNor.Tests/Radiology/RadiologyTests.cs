/*
 * Checks the radiology and function-examination screens of one patient, both by opening view
 * models through action links and by scripted navigation of the patient's Results tab. The
 * constructor selects patient 1000001 and loads that patient's info from the patient repository.
 * The overview and procedure views then take that info as their argument. Examinations reads the
 * Examination display value of each row in an overview's data source, so the overview tests
 * compare lists of examination names. Each action link is tried in its plain and its Show-prefixed
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Radiology
{
    /// <summary>The radiology jobs on the stand-in's procedures (MRI knie links, X-thorax) and functional examination (ECG).</summary>
    [Collection(AppFixture.Collection)]
    public sealed class RadiologyTests : IDisposable
    {
        private readonly AppFixture _app;
        private readonly IPatientInfo _patient;

        public RadiologyTests(AppFixture app)
        {
            _app = app;
            _app.SelectPatient("1000001");
            // The repository call runs on the app loop; Single requires the number to match
            // exactly one patient.
            _patient = _app.OnLoop(async () => (IPatientInfo)(await ServiceLocator.Default.GetService<IRepositoryService>()
                .GetRepository<IPatientRepository>().PatientsByNumberServiceCaller("1000001").ExecuteAsync()).Result.Single());
        }

        public void Dispose() => _app.Home();

        private string[] Examinations(string actionLink, string waitFor)
        {
            // Waiting for a known row makes sure the data source is filled before it is read.
            var overview = _app.Open<BaseTabOverviewViewModel>(actionLink, _patient);
            _app.Do("wait 15 " + waitFor);
            // Each row is cast to ObjectModel so its Examination field can be read by name.
            return ((IEnumerable<IObjectModel>)overview.DataProvider.DataSource).Select(p => ((ObjectModel)p)["Examination"].DisplayValue).ToArray();
        }

        [Theory]
        [InlineData("RadiologyProcedure/PatientRadiologyOverviewView")]
        [InlineData("RadiologyProcedure/ShowPatientRadiologyOverviewView")]
        public void RadiologyOverviewListsTheProcedures(string actionLink)
        {
            Assert.Equal(new[] { "MRI knie links", "X-thorax" }, Examinations(actionLink, "X-thorax"));
        }

        [Theory]
        [InlineData("RadiologyProcedure/PatientFunctionProceduresView")]
        [InlineData("RadiologyProcedure/ShowPatientFunctionProceduresView")]
        public void FunctionProceduresOverviewListsTheExaminations(string actionLink)
        {
            Assert.Equal(new[] { "ECG" }, Examinations(actionLink, "ECG"));
        }

        [Theory]
        [InlineData("RadiologyProcedure/PatientRadiologyProcedureView")]
        [InlineData("RadiologyProcedure/ShowPatientRadiologyProcedureView")]
        public void ProcedureViewTitlesTheProcedureWithDateAndExamination(string actionLink)
        {
            var overview = _app.Open<BaseTabOverviewViewModel>("RadiologyProcedure/PatientRadiologyOverviewView", _patient);
            _app.Do("wait 15 X-thorax");
            // The first row of the radiology overview is the MRI procedure, passed to the
            // procedure view as its argument.
            var procedure = (IRadiologyProcedure)((IEnumerable<IObjectModel>)overview.DataProvider.DataSource).First();

            // SubTitle is the procedure's date followed by a hyphen and the examination name.
            Assert.Equal("12-03-2024-MRI knie links", _app.Open<PatientRadiologyProcedureViewModel>(actionLink, _patient, procedure).SubTitle);
        }

        [Fact]
        public void ResultsTabOpensAProcedureWithItsWarningAndReportsNewestFirst()
        {
            // Selects screen items by number and label until the procedure's report view, marked
            // by Authorizer, is shown.
            var screen = _app.Do("5", "wait 15 Results", "Results", "wait 15 MRI knie links", "6", "wait 15 Authorizer");

            // The addenda warning comes first, and the addendum is listed before the older report.
            Assert.Matches(@"Er zijn addenda bij het verslag\s+Addendum\s+14-03-2024[\s\S]*Verslag\s+12-03-2024", screen);
        }

        /// <summary>Another patient's Results list none of 1000001's procedures and examinations.</summary>
        [Fact]
        public void AnotherPatientsResultsTabListsNoneOfTheFirstPatientsProcedures()
        {
            _app.SelectPatient("1000002");

            // Both the radiology section and the function-examination section show No data found
            // for this patient.
            Assert.Matches(@"Radiology\s+No data found\s+Functieonderzoeken\s+No data found", _app.Do("5", "wait 15 Results", "Results", "wait 15 Pathology"));
        }

        [Fact]
        public void FunctionRequestViewShowsTheDraftAndKeepsItWithoutItsQuestion()
        {
            // Opens the request with an order reference and a function-request reference; the
            // loaded draft carries clinical data and a picker set to Klinisch (K2).
            var request = _app.Open<FunctionRequestViewModel>("FunctionRequest/FunctionRequestView", new HiXObjectReference("ORDERCOM_ORDER", "WF1"), new HiXObjectReference("RONTGEN_RONTAADF", "FD1"));
            var screen = _app.Do("wait 15 Klinisch (K2)");

            // The clinical data field is read by name from the loaded request model.
            Assert.Equal("Pijn op de borst", ((ObjectModel)request.FunctionRequest)["KlinischeGegevens"].Value);
            Assert.Contains("picker: Klinisch (K2)", screen);
            // Without its question (a new draft has none), Proceed keeps the request.
            Assert.Contains("Proceed (button)", _app.Do("Proceed"));

            // A request that could not be loaded is not proceeded with (Proceed threw on the missing request).
            _app.Home();
            _app.Do("network off");
            try
            {
                request = _app.Open<FunctionRequestViewModel>("FunctionRequest/FunctionRequestView", new HiXObjectReference("ORDERCOM_ORDER", "WF1"), new HiXObjectReference("RONTGEN_RONTAADF", "FD1"));
                // With the network off, loading fails, yet the view still shows Proceed, which is
                // pressed.
                Assert.Contains("Proceed (button)", _app.Do("wait 15 Proceed", "Proceed"));
            }
            finally
            {
                // The network is turned back on in finally, so later tests in the shared
                // collection do not run offline.
                _app.Do("network on");
            }
            // The request that could not be loaded stays null after Proceed.
            Assert.Null(request.FunctionRequest);
        }
    }
}
