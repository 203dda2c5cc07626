using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Lab.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.ViewModels;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Lab
{
    /// <summary>The lab overview of a patient, a result and the filter on the stand-in's records (data.json, block "// Lab").</summary>
    [Collection(AppFixture.Collection)]
    public class LabTests : IDisposable
    {
        private readonly AppFixture _app;

        public LabTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        private PatientLabOverviewViewModel Overview()
        {
            _app.SelectPatient("1000002");
            var patient = _app.OnLoop(async () => (await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientRepository>().PatientsByNumberServiceCaller("1000002").ExecuteAsync()).Result.Single());
            var overview = _app.Open<PatientLabOverviewViewModel>("Lab/PatientLabOverview", patient, null);
            _app.Do("wait 15 Leukocyten");
            return overview;
        }

        [Fact]
        public void OverviewPutsEachTestsResultsUnderTheirExaminations()
        {
            var overview = Overview();

            Assert.Equal(new[] { new DateTime(2024, 5, 1, 8, 30, 0), new DateTime(2024, 5, 3, 9, 15, 0) }, overview.ExaminationHeaders.Select(e => e.ExtractionDateTime));
            var group = Assert.Single(overview.LabRows);
            Assert.Equal("Hematologie", group.Key);
            Assert.Equal(new[] { "Hemoglobine", "Leukocyten" }, group.Select(t => t.Description));
            Assert.Equal(new[] { "8.1", "6.9" }, group.First().Results.Select(r => r.Result));
            Assert.Equal(new[] { "", "L" }, group.First().Results.Select(r => r.LimitFlag));
            Assert.Equal(new[] { "12.4", " - " }, group.Last().Results.Select(r => r.Result));
        }

        [Fact]
        public void OverviewCountsTheExaminationsRetrieved()
        {
            var overview = Overview();

            Assert.Equal(" 2", overview.ProgressText);
            Assert.Contains("List of results\n      2\n", _app.Screen);
        }

        [Fact]
        public void ShowPatientLabOverviewShowsTheExaminations()
        {
            _app.SelectPatient("1000002");
            var patient = _app.OnLoop(async () => (await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientRepository>().PatientsByNumberServiceCaller("1000002").ExecuteAsync()).Result.Single());
            _app.Run("Lab/ShowPatientLabOverview", patient, null);

            Assert.Contains("Hemoglobine", _app.Do("wait 15 Leukocyten"));
            // Another patient's overview holds none of 1000002's examinations.
            _app.SelectPatient("1000001");
            var other = _app.OnLoop(async () => (await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientRepository>().PatientsByNumberServiceCaller("1000001").ExecuteAsync()).Result.Single());
            var none = _app.Open<PatientLabOverviewViewModel>("Lab/PatientLabOverview", other, null);
            _app.SelectPatient("1000002");
            _app.Run("Lab/ShowPatientLabOverview", patient, null);
            _app.Do("wait 15 Leukocyten");
            Assert.Empty(none.ExaminationHeaders ?? new System.Collections.ObjectModel.ObservableCollection<IExamination>());
        }

        [Fact]
        public void ResultViewShowsTheTappedResult()
        {
            var cell = Overview().LabRows.Single().Last().Results.First();

            Assert.NotNull(cell.ResultObject);
            _app.Do("12.4", "wait 10 4.0-10.0");
            Assert.Contains("12.4", _app.Screen);
            var result = _app.Open<ResultViewModel>("Lab/GetResultView", cell.ResultObject);
            Assert.Equal("H", ((LabObject)result.CurrentObject).LimitFlag);
        }

        [Fact]
        public void FilterViewListsTheTemplates()
        {
            var filter = _app.Open<PatientLabFilterViewModel>("Lab/PatientLabFilterView", new LabFilterOptions { MaxNumberOfExaminations = 10 });
            _app.Do("wait 15 Nierfunctie");

            Assert.Equal(new[] { "Bloedbeeld", "Nierfunctie" }, ((IEnumerable)filter.DataProvider.DataSource).Cast<Template>().Select(t => t.Name));
            Assert.Equal(10, filter.NumberOfExaminations);
        }

        /// <summary>
        /// The patient page's More list opens the composite form whose screen is the cumulative view: the tests under their group,
        /// a column per examination with its date and the result of each test; a tapped result opens it.
        /// </summary>
        [Fact]
        public void CumulativeViewPutsEachExaminationsResultBesideItsTest()
        {
            _app.SelectPatient("1000002");
            string screen = _app.Do("5", "wait 15 Labuitslagen cumulatief", "Labuitslagen cumulatief", "wait 15 8.1 (button)");

            Assert.Contains("Cumulatief overzicht\n      [6] Filter (button)\n      [7] 01-05-2024 08:30 (button) (disabled)\n        Hematologie\n"
                + "          Hemoglobine\n          7.5-10.0 mmol/l\n      - \n          [8] 8.1 (button)", screen);
            Assert.Contains("Hemoglobine\n    01-05-2024 08:30\n      8.1", _app.Do("8.1", "wait 10 == < =="));
        }

        [Fact]
        public void FilterAppliesTheChosenTemplate()
        {
            _app.SelectPatient("1000002");
            var cumulative = _app.Open<PatientCumulativeViewModel>("Request/CumulativeView", new HiXObjectReference("PATIENT_PATIENT", "1000002"), null);
            _app.Do("wait 15 Hemoglobine", "Filter", "wait 15 Nierfunctie", "Nierfunctie", "Save", "wait 15 Nierfunctie (button)");
            // The applied template is kept for the user: the other tests start without it.
            _app.OnLoop(() => Task.FromResult(ServiceLocator.Default.GetService<IPersistencyService>().ReleaseCollection<Template, HiXObjectReference>()));

            Assert.Equal("Nierfunctie", cumulative.FilterTitle);
        }

        [Fact]
        public void LabOrderViewShowsTheOrderWithItsExtractionMomentsAndAsksForACitoReason()
        {
            _app.SelectPatient("1000002");
            var order = _app.Open<LabOrderViewModel>("LabOrder/GetLabOrderView", new HiXObjectReference("ORDERCOM_ORDER", "WF1"), new HiXObjectReference("ORDERLAB_LABORDER", "LO1"));
            string screen = _app.Do("wait 15 Material");

            Assert.Contains(AppFixture.Moved("date: 14-12-2026"), screen);
            Assert.Equal(new[] { "Ochtendronde", "Middagronde" }, order.ExtractMoments.Select(m => ((ExtractMoment)m).Description));
            Assert.True(order.ShowCitoIndication);
        }

        /// <summary>An order whose extraction time has no value yet shows no time; a time picked on it is kept on the order's date.</summary>
        [Fact]
        public void LabOrderWithoutAnExtractionTimeTakesOne()
        {
            _app.SelectPatient("1000002");
            var order = _app.Open<LabOrderViewModel>("LabOrder/GetLabOrderView", new HiXObjectReference("ORDERCOM_ORDER", "WF1"), new HiXObjectReference("ORDERLAB_LABORDER", "LO3"));
            string screen = _app.Do("wait 15 Material");

            var labOrder = (LabOrder)order.LabOrder;
            Assert.Null(labOrder.ExtractionTime);
            _app.Do("type " + Regex.Match(screen, @"\[(\d+)\] time:").Groups[1].Value + " 09:30");
            Assert.Equal(new TimeSpan(9, 30, 0), labOrder.ExtractionTime);
            Assert.Equal(AppFixture.Day(2026, 12, 14, 9, 30), labOrder["Afnametijd"].Value);
        }

        /// <summary>
        /// An order whose client step has a lab-order definition shows a new lab order; a chosen extraction moment is answered
        /// with its time, and so is the next one; its Save keeps the typed origin supplement and opens the order's request tree;
        /// Hemoglobine added there and the tree closed, another moment reads the order that asks for a cito reason, typed on the step;
        /// its Save opens the tree again, where Leukocyten is added and Hemoglobine removed under Selected and added again; its OK
        /// asks for the cito reason, whose Save places the order; the order read again has the moment, supplement and reason, and
        /// takes another extraction moment; the next order placed is a new one, without them, placed without a cito reason once Hemoglobine is removed.
        /// </summary>
        [Fact]
        public void AnOrdersLabOrderStepSavesTheOrderAndItsTestsAndCitoReasonAndPlacesIt()
        {
            _app.SelectPatient("1000002");
            var patient = _app.OnLoop(async () => (await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientRepository>().PatientsByNumberServiceCaller("1000002").ExecuteAsync()).Result.Single());
            var creator = new ExchangeObjectCreator();
            var key = creator.CreateObjectKey(new HiXObjectReference("ORDERCOM_ORDDEF", "ODL"));
            creator.SetFieldValue(key, "field:Omschrijving", true, ExchangeFieldValueType.String, "Labaanvraag");
            var definition = (IOrderDefinition)ObjectModel.For(creator.CreateRootObject(key));
            _app.Run("Order/TryPlaceOrderAsync", definition, patient);
            Assert.Contains("Extraction moment\n        [2] Ochtendronde", _app.Do("wait 15 Bloed"));
            Assert.Contains("[2] Middagronde\n        [3] date:", _app.Do("Ochtendronde", "wait 5 Middagronde", "Middagronde", "wait 15 13:00"));
            Assert.Contains(AppFixture.Moved("[2] Ochtendronde\n        [3] date: 14-12-2026\n        [4] time: 07:00"),
                _app.Do("Middagronde", "wait 5 Ochtendronde", "Ochtendronde", "wait 15 07:00"));
            Assert.Contains("Hematologie\n        [3] [ ] (checkbox) (disabled)\n        [4] Hemoglobine (button)", _app.Do("type 6 Kamer 3", "Save", "wait 15 Hemoglobine"));
            _app.Do("Hemoglobine", "X", "wait 15 Extraction moment", "Ochtendronde", "wait 5 Middagronde", "Middagronde", "wait 15 13:00", "type 8 Nachtdienst Q9", "Save", "wait 15 Leukocyten");
            Assert.Contains("[3] Leukocyten\n    [4] Remove (button)", _app.Do("Leukocyten", "Selected", "wait 15 Remove"));
            string selected = _app.Do("2");
            Assert.Matches(@"Leukocyten\s+\[\d+\] Remove \(button\)", selected);
            Assert.DoesNotContain("Hemoglobine", selected);
            // Closed and opened again, Selected reads the order's tests: the removed one is gone.
            Assert.DoesNotContain("Hemoglobine", _app.Do("X", "wait 15 Selected", "Selected", "wait 15 Remove"));
            // Added again, Hemoglobine keeps the reason typed on the step.
            Assert.Contains("editor: \"Nachtdienst Q9\"", _app.Do("X", "wait 15 Selected", "Hemoglobine", "OK", "wait 15 Cito indication"));
            // Dismissed, the step's Save asks for the cito reason again (it placed the order without it).
            Assert.Contains("editor: \"Nachtdienst Q9\"", _app.Do("X", "wait 15 Extraction moment", "Save", "wait 15 editor:"));
            _app.Do("Save");
            Assert.Contains("ORDER_ADDSUCCESFULLMESSAGE", _app.Do("wait 15 ORDER_ADDSUCCESFULLMESSAGE"));
            _app.Run("LabOrder/GetLabOrderView", new HiXObjectReference("ORDERCOM_ORDER_DFT", "DFTL"), new HiXObjectReference("ORDERLAB_LABORDER", "LO2"));
            Assert.Contains(AppFixture.Moved("Middagronde\n    [7] date: 14-12-2026\n    [8] time: 13:00"), _app.Do("wait 15 Bloed"));
            Assert.Contains("entry: \"Kamer 3\"", _app.Screen);
            Assert.Contains("entry: \"Nachtdienst Q9\"", _app.Screen);
            Assert.Contains("[6] Ochtendronde\n    [7] date:", _app.Do("Middagronde", "wait 5 Ochtendronde", "Ochtendronde", "wait 15 07:00"));
            _app.Run("Order/TryPlaceOrderAsync", definition, patient);
            string next = _app.Do("wait 15 Bloed");
            Assert.Contains("[6] entry: (empty)", next);
            Assert.DoesNotContain("Nachtdienst Q9", next);
            string tree = _app.Do("Save", "wait 15 Leukocyten");
            Assert.Contains("Hematologie", tree);
            // Its tree ticks none of the first order's tests.
            Assert.DoesNotContain("[x]", tree);
            // The tree's search finds the test that holds the typed text, and no other; tapped, it is added.
            Assert.DoesNotContain("Hemoglobine", _app.Do("Search", "wait 5 search", "type 1 euko", "enter 1", "wait 15 Leukocyten"));
            // Hemoglobine removed in Selected, the order asks no cito reason for Leukocyten and is placed.
            string added = _app.Do("Leukocyten", "wait 15 has been added", "Hemoglobine", "Selected", "wait 15 Remove");
            Assert.Contains("ORDER_ADDSUCCESFULLMESSAGE", _app.Do(Regex.Match(added, @"Hemoglobine\s+\[(\d+)\] Remove").Groups[1].Value, "OK", "wait 15 ORDER_ADDSUCCESFULLMESSAGE"));
        }

        /// <summary>Each lab order is placed from a draft of its own as an order of its own (each was drafted as PD2/DFTL and placed as ORD13).</summary>
        [Fact]
        public void EachLabOrderIsPlacedAsAnOrderOfItsOwn()
        {
            _app.SelectPatient("1000002");
            var creator = new ExchangeObjectCreator();
            var key = creator.CreateObjectKey(new HiXObjectReference("ORDERCOM_ORDDEF", "ODL"));
            creator.SetFieldValue(key, "field:Omschrijving", true, ExchangeFieldValueType.String, "Labaanvraag");
            var definition = (IOrderDefinition)ObjectModel.For(creator.CreateRootObject(key));
            HiXObjectReference Place()
            {
                var placing = _app.OnLoop(() => Task.FromResult(ActionLinkFactory.Create("Order/PlaceOrderAsync", definition, null).ExecuteAsync<IWorkflow>()));
                _app.Do("wait 15 Bloed", "Save", "wait 15 Leukocyten", "Leukocyten", "wait 15 [x]", "OK", "wait 15 ORDER_ADDSUCCESFULLMESSAGE");
                return placing.Result.ObjectId;
            }

            Assert.NotEqual(Place(), Place());
        }

        [Fact]
        public void CitoIndicationViewEditsTheOrdersReason()
        {
            _app.SelectPatient("1000002");
            var order = _app.Open<LabOrderViewModel>("LabOrder/GetLabOrderView", new HiXObjectReference("ORDERCOM_ORDER", "WF1"), new HiXObjectReference("ORDERLAB_LABORDER", "LO1"));
            _app.Do("wait 15 Material");
            _app.Run("LabOrder/GetCitoIndicationView", order.LabOrder);
            _app.Do("wait 15 Cito indication", "type 6 Spoedopname");

            Assert.Equal("Spoedopname", order.LabOrder.CitoIndication);
        }
    }
}
