using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.GenericBalance.Repositories;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Measurements
{
    /// <summary>
    /// The measurements jobs on the Measurements records of data.json: the tabular overview of the patient page's More
    /// list, a new and an existing measurement, the day's events, an action, fluid registrations with their details and
    /// definition searches, and the inserted materials. Each leaves the app on the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class MeasurementsTests : IDisposable
    {
        private readonly AppFixture _app;

        public MeasurementsTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        /// <summary>Selects the patient and returns it as the patient page hands it to the module's links.</summary>
        private IPatientInfo Patient(string id)
        {
            _app.SelectPatient(id);
            return _app.OnLoop(async () => (IPatientInfo)(await ServiceLocator.Default.GetService<IRepositoryService>()
                .GetRepository<IPatientRepository>().PatientsByNumberServiceCaller(id).ExecuteAsync()).Result.Single());
        }

        private string Open(string waitFor, string link, params object[] parameters)
        {
            _app.Run(link, parameters);
            return _app.Do("wait 15 " + waitFor);
        }

        /// <summary>
        /// A patient without measurements (Visser, opened from the Emergency room after its reason) reads "No data available" on its More line (it read that the date could not be fetched),
        /// until one is added for it: opened again, its line tells the new one's age.
        /// </summary>
        [Fact]
        public void APatientWithoutMeasurementsSaysSoOnItsMoreLineUntilOneIsAdded()
        {
            _app.Run("EmergencyRoom/ShowRegistrationsOverviewView");
            _app.Do("wait 15 Visser, T. | 1000003", "Visser, T. | 1000003", "wait 20 Emergency reason", "1", "wait 20 + (button)");
            Assert.Contains("Measurements | No data available\n", _app.Do("5", "wait 15 Measurements |"));

            string add = Open("Temperatuur", "Measurements/Add", new HiXObjectReference("METINGEN_PARSJABL", "VIT"), "PAT", Patient("1000003"));
            _app.Do("type " + Regex.Match(add, @"\[(\d+)\] entry:").Groups[1].Value + " 36,4", "Save", "wait 10 == Consultverslag aanmaken ==");
            _app.SelectPatient("1000003");
            // (the new measurement's time, that of its add)
            Assert.Matches(@"Measurements \| (Just now|\d+ \w+ ago)\n", _app.Do("wait 20 Emergency reason", "1", "wait 20 + (button)", "5", "wait 15 Measurements |"));
        }

        /// <summary>
        /// The overview shows the first template; its pulse opens to edit, and a saved pulse shows in its column and in the edit opened again;
        /// its More offers the other templates and shows the one chosen; its EMV score opens to edit,
        /// and a saved score shows in its column and in the edit opened again. A moment chosen on the nursing report's edit of it and discarded there does not move its column.
        /// </summary>
        [Fact]
        public void PatientMoreListOpensTheTabularOverviewOfTheFirstTemplateAndMoreTheOthers()
        {
            _app.SelectPatient("1000001");
            string report = _app.Do(Regex.Match(_app.Do("5", "wait 15 Verslag |"), @"\[(\d+)\] Verslag \|").Groups[1].Value, "wait 15 Zoeken");
            var moment = Regex.Match(_app.Do(Regex.Match(report, @"\[(\d+)\] \+ \(button\)").Groups[1].Value, "wait 15 Save"), @"Edit measurement - Vitale functies\s+Vitale functies\s+\[(\d+)\] date: .*\s+\[(\d+)\] time:");
            _app.Do($"type {moment.Groups[1].Value} {AppFixture.Moved("09-12-2026")}", $"type {moment.Groups[2].Value} 23:55", "X", "wait 15 Discard changes", "Discard changes", "wait 15 Zoeken");
            _app.SelectPatient("1000001");
            string entry = Regex.Match(_app.Do("5", "wait 15 ago"), @"\[(\d+)\] Measurements \| \d+ \w+ ago").Groups[1].Value;
            string screen = _app.Do(entry, "wait 15 37,2");

            Assert.Contains(AppFixture.Moved("12-12-2026 08:00\n          Temperatuur\n          [6] 37,2 (button)\n          Pols\n          [7] 72 (button)"), screen);
            string pulse = Regex.Match(_app.Do("72", "wait 15 entry: \"72\""), @"\[(\d+)\] entry: ""72""").Groups[1].Value;
            screen = _app.Do($"type {pulse} 83", "Save", "wait 15 83 (button)");
            Assert.Contains(AppFixture.Moved("12-12-2026 08:00\n          Temperatuur\n          [6] 37,2 (button)\n          Pols\n          [7] 83 (button)"), screen);
            Assert.Contains("entry: \"83\"", _app.Do("83", "wait 15 entry: \"83\""));
            _app.Do("back", "wait 15 83 (button)");
            Assert.Contains(AppFixture.Moved("12-12-2026 06:00\n        EMV-score\n        [6] E4M6V5 (button)"),
                _app.Do(Regex.Match(screen, @"\[(\d+)\] More \(button\)").Groups[1].Value, "wait 15 Neurologische controle", "Neurologische controle", "wait 15 E4M6V5"));
            Assert.Contains(AppFixture.Moved("12-12-2026 06:00\n        EMV-score\n        [6] E3M5V4 (button)"),
                _app.Do("E4M6V5", "wait 15 entry: \"E4M6V5\"", "type 9 E3M5V4", "Save", "wait 15 E3M5V4 (button)"));
            Assert.Contains("entry: \"E3M5V4\"", _app.Do("E3M5V4", "wait 15 entry: \"E3M5V4\""));
        }

        [Fact]
        public void AddOpensADraftOfTheTemplateTitledWithItsDescription()
        {
            string screen = Open("Temperatuur", "Measurements/Add", new HiXObjectReference("METINGEN_PARSJABL", "VIT"), "PAT", Patient("1000001"));

            Assert.Contains("Add measurement - Vitale functies", screen);
            Assert.Contains("Temperatuur | C\n        [9] entry: (empty)", screen);
        }

        /// <summary>
        /// Save sends the typed value and closes the draft; the patient's overview shows the value in a column of its own, at the time of the add
        /// (it read 09:00 of today).
        /// </summary>
        [Fact]
        public void SaveSendsTheTypedValueAndClosesTheDraft()
        {
            DateTime added = DateTime.Now;
            Open("Temperatuur", "Measurements/Add", new HiXObjectReference("METINGEN_PARSJABL", "VIT"), "PAT", Patient("1000001"));

            Assert.DoesNotContain("Add measurement", _app.Do("type 9 37,6", "Save", "wait 10 == Consultverslag aanmaken =="));
            Assert.InRange(ColumnTime(RefreshedOverview("1000001", "37,6"), "37,6"), added.AddMinutes(-1), DateTime.Now);
        }

        /// <summary>The time of the overview's column whose temperature is the value.</summary>
        private static DateTime ColumnTime(string screen, string value) =>
            DateTime.ParseExact(Regex.Match(screen, @"(\d\d-\d\d-\d{4} \d\d:\d\d)\s+Temperatuur\s+\[\d+\] " + value).Groups[1].Value, "dd-MM-yyyy HH:mm", CultureInfo.InvariantCulture);

        /// <summary>A temperature outside its range (35..42; only 99 was refused) keeps the draft with the server's message.</summary>
        [Fact]
        public void AValueOutOfRangeKeepsTheDraftWithTheServersMessage()
        {
            Open("Temperatuur", "Measurements/Add", new HiXObjectReference("METINGEN_PARSJABL", "VIT"), "PAT", Patient("1000001"));

            string screen = _app.Do("type 9 42,5", "Save", "wait 15 buiten");
            Assert.Contains("Temperatuur buiten bereik", screen);
            Assert.Contains("Add measurement", screen);
        }

        [Fact]
        public void EditOpensTheMeasurementWithItsValue()
        {
            string screen = Open("37,2", "Measurements/Edit", new HiXObjectReference("METINGEN_METINGEN", "M1"), Patient("1000001"));

            Assert.Contains("Edit measurement - Vitale functies", screen);
            Assert.Contains("entry: \"37,2\"", screen);
        }

        [Fact]
        public void EventsOverviewGroupsTheDaysEventsPerType()
        {
            string screen = Open("Wondverzorging", "Events/Overview", Patient("1000001"));

            Assert.Contains("Zorg\n          [6] Mobilisatie (button)\n          07:30\n          [7] Wondverzorging (button)\n          06:15", screen);
        }

        [Fact]
        public void EventDetailsShowTheEventItsActionAndItsIntervals()
        {
            string screen = Open("07:50", "Events/Show", new HiXObjectReference("METINGEN_EVENTS", "E1"));

            Assert.Contains("Patient opnieuw mobiliseren", screen);
            Assert.Contains(AppFixture.Moved("13-12-2026 07:50"), screen);
            // An event without an answer set (E2) shows its details too.
            Assert.Matches(@"Wondverzorging\s+Time\s+" + AppFixture.Moved("13-12-2026 06:15"), Open("06:15", "Events/Show", new HiXObjectReference("METINGEN_EVENTS", "E2")));
        }

        [Fact]
        public void ActionShowsItsDescriptionAndFixedTime()
        {
            string screen = Open("mobiliseren", "Actions/Action", new HiXObjectReference("METINGEN_SESSACTI", "AC1"));

            Assert.Contains(AppFixture.Moved("Over 2 uur\n    Patient opnieuw mobiliseren\n    13-12-2026 10:00"), screen);
        }

        [Fact]
        public void FluidAdministrationDetailsShowTheRegistration()
        {
            string screen = Open("Insteekopening", "FluidAdministration/ShowDetailsTab", new HiXObjectReference("METINGEN_FLUIDIN", "FI1"));

            Assert.Contains("Glucose 5%\n      Glucose\n      Intraveneus\n      Volume: 500\n      Via perifeer infuus\n      Infuuscontrole", screen);
        }

        [Fact]
        public void FluidLossDetailsShowTheRegistrationAndItsAction()
        {
            string screen = Open("Helder", "FluidLoss/ShowDetailsTab", new HiXObjectReference("METINGEN_FLUIDOUT", "FO1"));

            Assert.Contains("Urine\n        Katheter\n        Volume: 300\n        Helder", screen);
            Assert.Contains("Measurement settings\n        Over 2 uur\n        Patient opnieuw mobiliseren", screen);
        }

        /// <summary>Opens patient 1000002's fluid balance (More) of today, taps In or Out and the item with the text, and returns its registration's details.</summary>
        private string BalanceItemDetails(string side, string item, string waitFor)
        {
            BalanceSide(side, item);
            return _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] " + Regex.Escape(item)).Groups[1].Value, "wait 15 " + waitFor);
        }

        /// <summary>Patient 1000002's fluid balance (More) of today, its side (9 In, 10 Out) opened once it lists the item.</summary>
        private string BalanceSide(string side, string item)
        {
            Balance();
            return _app.Do(side, "wait 10 " + item);
        }

        /// <summary>Opens patient 1000002's fluid balance (More) of today and returns it.</summary>
        private string Balance()
        {
            _app.SelectPatient("1000002");
            string more = _app.Do("5", "wait 15 Fluid balance");
            return _app.Do(Regex.Match(more, @"\[(\d+)\] Fluid balance \| [+-]?\d").Groups[1].Value, "wait 10 Vochtbalans", "type 7 Starting 00:00", "Refresh", "wait 10 ml");
        }

        /// <summary>
        /// The typed volume and comment are kept; the new answer set opens with its question, and the questionnaires' Save posts the answer, which
        /// the registration's details show; a second registration is one of its own, whose answer set opens without the first's answers.
        /// </summary>
        [Fact]
        public void RegisteringAnAdministrationSavesItAndOpensItsQuestionnaires()
        {
            Open("Glucose", "FluidAdministration/Register", Patient("1000002"));

            Assert.Contains("Glucose 5%\n        [9] Intraveneus\n        Volume\n        [10] entry: \"250\"", _app.Do("Glucose 5%", "wait 15 Volume"));
            string comment = Regex.Match(_app.Screen, @"\[(\d+)\] entry: \(Comment\)").Groups[1].Value;
            // Letters are no number of its numeric keyboard: refused (the command fails), the volume keeps its value.
            Assert.Contains("[10] entry: \"250\"", Assert.Throws<InvalidOperationException>(() => _app.Do("type 10 2x5")).Message);
            Assert.Contains("Questionnaire for input registration Glucose 5% ==\n", _app.Do("type 10 330", $"type {comment} Via centrale lijn", "Save", "wait 15 Infuuscontrole"));
            string answer = _app.Do("Infuuscontrole", "wait 15 Insteekopening");
            _app.Do("type " + Regex.Match(answer, @"Insteekopening\s+\[(\d+)\] entry:").Groups[1].Value + " Licht rood", "Save", "wait 15 Questionnaire for input", "Save", "wait 15 Specialismen");
            Assert.Matches(@"Glucose 5%\s+Glucose\s+Intraveneus\s+Volume: 330\s+Via centrale lijn\s+Infuuscontrole\s+\[\d+\] Insteekopening \| Licht rood",
                BalanceItemDetails("9", "Glucose 5% | 330", "Licht rood"));

            Open("Glucose", "FluidAdministration/Register", Patient("1000002"));
            _app.Do("Glucose 5%", "wait 15 Volume", "type 10 270", "Save", "wait 15 Infuuscontrole");
            Assert.Matches(@"Insteekopening\s+\[\d+\] entry: \(empty\)", _app.Do("Infuuscontrole", "wait 15 Insteekopening"));
        }

        /// <summary>
        /// The typed volume and comment are kept; the new answer set opens with its question, and the questionnaires' Save posts the answer, which
        /// the registration's details show; a second registration is one of its own, whose answer set opens without the first's answers; the balance lists both.
        /// </summary>
        [Fact]
        public void RegisteringALossSavesItAndOpensItsQuestionnaires()
        {
            Open("Drain", "FluidLoss/Register", Patient("1000002"));
            string screen = _app.Do("Drain", "wait 15 Volume");
            string volume = Regex.Match(screen, @"\[(\d+)\] entry: ""0""").Groups[1].Value;
            string comment = Regex.Match(screen, @"\[(\d+)\] entry: \(Comment\)").Groups[1].Value;

            string list = _app.Do($"type {volume} 135", $"type {comment} Helder rood", "Save", "wait 15 Draincontrole");
            Assert.Contains("Draincontrole", list);
            Assert.DoesNotContain("AnswerSet", list);
            string answer = _app.Do("Draincontrole", "wait 15 Aspect");
            _app.Do("type " + Regex.Match(answer, @"Aspect\s+\[(\d+)\] entry:").Groups[1].Value + " Licht troebel", "Save", "wait 15 Questionnaire for output", "Save", "wait 15 Specialismen");
            Assert.Matches(@"Drain\s+Volume: 135\s+Helder rood\s+Draincontrole\s+\[\d+\] Aspect \| Licht troebel", BalanceItemDetails("10", "Drain | 135", "Licht troebel"));

            Open("Drain", "FluidLoss/Register", Patient("1000002"));
            _app.Do("Drain", "wait 15 Volume", $"type {volume} 85", "Save", "wait 15 Draincontrole");
            Assert.Matches(@"Aspect\s+\[\d+\] entry: \(empty\)", _app.Do("Draincontrole", "wait 15 Aspect"));
            Assert.Matches(@"\[\d+\] Drain \| 135 ml\s+\[\d+\] Drain \| 85 ml", BalanceSide("10", "Drain | 85"));
        }

        /// <summary>
        /// Inputs and outputs of each definition registered for patient 1000002 (Glucose 5%, NaCl 0,9% with its method; Drain, Urine) show in its fluid balance
        /// with their names and volumes, counted in its totals and in the More list's line read again; FO1's "Draincontrole" shows its answers.
        /// </summary>
        [Fact]
        public void RegisteredInputAndOutputShowInTheFluidBalance()
        {
            // Other fluid tests register for 1000002 in the same stand-in too: the totals are checked by what these registrations add.
            var before = BalanceTotals(Balance());
            Open("Glucose", "FluidAdministration/Register", Patient("1000002"));
            _app.Do("Glucose 5%", "wait 15 Volume", "type 10 300", "Save", "wait 15 Infuuscontrole");
            Open("NaCl", "FluidAdministration/Register", Patient("1000002"));
            _app.Do("NaCl 0,9%", "wait 15 Volume", "9", "wait 10 Intraveneus", "Intraveneus", "wait 10 Volume", "type 10 215,5", "Save", "wait 15 Infuuscontrole");
            Open("Drain", "FluidLoss/Register", Patient("1000002"));
            string volume = Regex.Match(_app.Do("Drain", "wait 15 Volume"), @"\[(\d+)\] entry: ""0""").Groups[1].Value;
            _app.Do($"type {volume} 155", "Save", "wait 15 Draincontrole");
            Open("Urine", "FluidLoss/Register", Patient("1000002"));
            string screen = _app.Do("Urine", "wait 15 Volume");
            string comment = Regex.Match(screen, @"\[(\d+)\] entry: \(Comment\)").Groups[1].Value;
            _app.Do("type " + Regex.Match(screen, @"\[(\d+)\] entry: ""0""").Groups[1].Value + " 165", $"type {comment} Donker geel", "Save", "wait 15 Draincontrole");

            _app.SelectPatient("1000002");
            string total = (before.Total + 195.5).ToString("+0.#;-0.#", new System.Globalization.CultureInfo("nl-NL")) + " ml";
            // The current fluid balance's line (in - out, without a sign) counts them too.
            string current = (before.Total + 195.5).ToString("0.#", new System.Globalization.CultureInfo("nl-NL")) + " ml";
            Assert.Contains("Fluid balance | " + current, _app.Do("5", "wait 15 Fluid balance | " + total, "wait 15 Fluid balance | " + current));
            screen = _app.Do("Fluid balance | " + total, "wait 10 Vochtbalans", "type 7 Starting 00:00", "Refresh", "wait 10 Infuus");
            var after = BalanceTotals(screen);
            Assert.Equal((before.Total + 195.5, before.In + 515.5, before.Drain + 155, before.Urine + 165), (after.Total, after.In, after.Drain, after.Urine));
            // A period of days ago (1000001's latest verification's; 1000002 has none to pick) holds none of them; today's does.
            var past = _app.OnLoop(async () => (await BalanceRepository.Instance.GetPatientBalanceServiceCaller(new HiXObjectReference("BALANCE_COMPDEF", "CD1"),
                AppFixture.Day(2026, 12, 11, 7, 0), AppFixture.Day(2026, 12, 12, 7, 0)).ExecuteAsync()).Result);
            Assert.Equal((0.0, 0.0), (past.TotalItemsIn, past.TotalItemsOut));
            Assert.Contains("NaCl 0,9% | 215,5 ml", _app.Do("type 7 Starting 00:00", "Refresh", "wait 10 Infuus", "9", "wait 10 NaCl 0,9% | 215"));
            Assert.Contains("Glucose 5% | 300", _app.Screen);
            // 1000002's balance holds its own registrations only, none of patient 1000001's items (Morfine, Katheter).
            Assert.DoesNotContain("Morfine", _app.Screen);
            Assert.Contains("Drain | 155", _app.Do("back", "wait 10 Infuus", "10", "wait 10 Urine | 165"));
            Assert.DoesNotContain("Katheter", _app.Screen);
            Assert.Matches(@"Urine\s+Volume: 165\s+Donker geel", _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] Urine \| 165").Groups[1].Value, "wait 15 Donker geel"));
            _app.Home();
            Assert.Contains("Draincontrole\n            [6] Aspect | Helder", Open("Aspect", "FluidLoss/ShowDetailsTab", new HiXObjectReference("METINGEN_FLUIDOUT", "FO1")));
        }

        /// <summary>The fluid balance screen's total, its Infuus, its Drain (0 without one) and its Urine, in ml.</summary>
        private static (double Total, double In, double Drain, double Urine) BalanceTotals(string screen)
        {
            double Ml(string pattern) => double.Parse(Regex.Match(screen, pattern + @"\s+([+-]?[\d,]+) ml") is var m && m.Success ? m.Groups[1].Value : "0", new System.Globalization.CultureInfo("nl-NL"));
            return (Ml("Total"), Ml("Infuus"), Ml("Drain"), Ml("Urine"));
        }

        [Fact]
        public void AMandatoryMethodLeftOpenIsNotSaved()
        {
            Open("NaCl", "FluidAdministration/Register", Patient("1000002"));

            Assert.Contains("No administration method selected", _app.Do("NaCl 0,9%", "wait 15 Volume", "Save", "wait 15 No administration"));
        }

        [Fact]
        public void RegisteringALossWithoutVolumeIsNotSaved()
        {
            Open("Drain", "FluidLoss/Register", Patient("1000002"));

            Assert.Contains("The volume is too low.", _app.Do("Drain", "wait 15 Volume", "Save", "wait 15 too low"));
        }

        /// <summary>Visser (opened from the Emergency room) has no admittance: its "+", "Add input" offers no definitions.</summary>
        [Fact]
        public void RegisterWithoutAdmittanceOffersNoDefinitions()
        {
            _app.Run("EmergencyRoom/ShowRegistrationsOverviewView");
            _app.Do("wait 15 Visser, T. | 1000003", "Visser, T. | 1000003", "wait 20 Emergency reason", "1", "wait 20 + (button)");
            string screen = _app.Do("+", "wait 10 Add input", "Add input", "wait 15 Register  Input");

            Assert.DoesNotContain("NaCl", screen);
        }

        /// <summary>Patient 1000001's admission (the Clinic list's OP1) offers the definitions in its "+", "Add input" and "Add output" (it had no admission: none).</summary>
        [Fact]
        public void RegisterForTheAdmittedPatientOffersTheDefinitions()
        {
            _app.SelectPatient("1000001");
            Assert.Contains("[6] NaCl 0,9% (button)\n      [7] Glucose 5% (button)", _app.Do("+", "wait 10 Add input", "Add input", "wait 15 Register  Input"));
            Assert.Contains("[6] Urine (button)\n      [7] Drain (button)", _app.Do("back", "wait 10 + (button)", "+", "wait 10 Add output", "Add output", "wait 15 Register  Output"));
        }

        [Fact]
        public void DefinitionSearchesListTheDefinitions()
        {
            Assert.Contains("[6] NaCl 0,9%\n  [7] Glucose 5%", Open("Glucose", "FluidAdministrationDefinition/SearchView", new HiXObjectReference("OPNAME_OPNAME", "OPN1")));
            _app.Home();
            Assert.Contains("[6] Urine\n  [7] Drain", Open("Drain", "FluidLossDefinition/SearchView"));
        }

        /// <summary>The patient page's More list opens the composite form whose screens are the inserted materials widget and region.</summary>
        [Fact]
        public void InsertedMaterialsWidgetAndRegionListThePatientsMaterials()
        {
            _app.SelectPatient("1000001");
            string screen = _app.Do("5", "wait 15 Ingebrachte materialen", "Ingebrachte materialen", "wait 15 Per regio", "wait 15 [9] Blaaskatheter");

            Assert.Contains("Actief ingebracht\n        [6] Perifeer infuus links\n        [7] Blaaskatheter\n      Per regio\n        [8] Perifeer infuus links\n        [9] Blaaskatheter", screen);
        }

        [Fact]
        public void PatientMoreListOpensTheDaysEventsAndAnEventsDetails()
        {
            _app.SelectPatient("1000001");
            _app.Do("5", "wait 15 Output registrations", "Output registrations", "wait 15 Wondverzorging");

            Assert.Contains("Patient opnieuw mobiliseren", _app.Do("Mobilisatie", "wait 15 mobiliseren"));
        }

        /// <summary>Opens the patient's tabular overview and refreshes it past the app's read cache (pull to refresh); returns the screen once it shows the text.</summary>
        private string RefreshedOverview(string id, string text)
        {
            var overview = _app.Run("Measurements/TabularOverview", Patient(id));
            _app.Do("wait 15 Temperatuur");
            _app.OnLoop(async () => { await ((ISupportsRefresh)overview).RefreshAsync(); return 0; });
            return _app.Do("wait 15 " + text);
        }

        [Fact]
        public void AddedMeasurementShowsInTheTabularOverview()
        {
            // The first at a moment chosen in its add view (the date and time were labels), which opening it posts nothing for (X closes it without asking).
            DateTime added = DateTime.Today.AddDays(-1).AddHours(9).AddMinutes(47);
            Open("Temperatuur", "Measurements/Add", new HiXObjectReference("METINGEN_PARSJABL", "VIT"), "PAT", Patient("1000002"));
            _app.Do("back", "wait 10 == Consultverslag aanmaken ==");
            Open("Temperatuur", "Measurements/Add", new HiXObjectReference("METINGEN_PARSJABL", "VIT"), "PAT", Patient("1000002"));
            _app.Do($"type 6 {added:dd-MM-yyyy}", "type 7 09:47", "type 9 38,6", "Save", "wait 10 == Consultverslag aanmaken ==");
            // A second add is one of its own: the first keeps its column.
            Open("Temperatuur", "Measurements/Add", new HiXObjectReference("METINGEN_PARSJABL", "VIT"), "PAT", Patient("1000002"));
            _app.Do("type 9 38,3", "Save", "wait 10 == Consultverslag aanmaken ==");

            Assert.Equal(added, ColumnTime(RefreshedOverview("1000002", "38,3"), "38,6"));
            // The first's value opens its edit with it, at its own date and time (it read 08:30, then the time it was opened); a time chosen there moves its column.
            Assert.Matches($@"date: {added:dd-MM-yyyy}\s+\[7\] time: 09:47\s[\s\S]*entry: ""38,6""", _app.Do("38,6", "wait 15 entry: \"38,6\""));
            Assert.Equal(added.AddMinutes(28), ColumnTime(_app.Do("type 7 10:15", "Save", "wait 15 38,6 (button)"), "38,6"));
            // The More list's entry tells the age of this last measurement, of now.
            _app.SelectPatient("1000002");
            Assert.Matches(@"Measurements \| (Just now|\d+ (sec|min)\w* ago)\n", _app.Do("5", "wait 15 Measurements |"));
            // It is 1000002's: 1000001's overview does not show it.
            var other = _app.Run("Measurements/TabularOverview", Patient("1000001"));
            _app.OnLoop(async () => { await ((ISupportsRefresh)other).RefreshAsync(); return 0; });
            Assert.DoesNotContain("38,6", _app.Do("wait 15 37,2"));
        }

        /// <summary>
        /// The More list's entry tells the last measurement's age; Save on the pushed edit goes back to the overview, which shows the new value;
        /// the edit opens again with it, and a second save, at another time, moves the same column there (a third, at another date and time only, too). A measurement added from the nursing report's scores (a report
        /// added to Valrisico brings a score without one) is one of its own: the overview refreshed shows each in a column of its own, at the time of its add (it read 08:30), which opens to edit with it.
        /// </summary>
        [Fact]
        public void EditingAValueOfTheOverviewSavesItAndGoesBackToTheOverview()
        {
            _app.SelectPatient("1000002");
            string entry = Regex.Match(_app.Do("5", "wait 15 ago"), @"\[(\d+)\] Measurements \| \d+ \w+ ago").Groups[1].Value;
            string field = Regex.Match(_app.Do(entry, "wait 15 36,8", "36,8", "wait 15 Edit measurement"), @"\[(\d+)\] entry: ""36,8""").Groups[1].Value;
            string screen = _app.Do($"type {field} 39,5", "Save", "wait 15 39,5 (button)");

            Assert.Matches(AppFixture.Moved("12-12-2026 10:00") + @"\s+Temperatuur\s+\[\d+\] 39,5 \(button\)", screen);
            Assert.Contains("More (button)", screen);
            field = Regex.Match(_app.Do("39,5", "wait 15 Edit measurement"), @"\[(\d+)\] entry: ""39,5""").Groups[1].Value;
            screen = _app.Do($"type {field} 37,4", "type 7 10:15", "Save", "wait 15 37,4 (button)");
            Assert.Matches(AppFixture.Moved("12-12-2026 10:15") + @"\s+Temperatuur\s+\[\d+\] 37,4 \(button\)", screen);
            Assert.Matches(AppFixture.Moved("11-12-2026 11:20") + @"\s+Temperatuur\s+\[\d+\] 37,4 \(button\)", _app.Do("37,4", "wait 15 Edit measurement", $"type 6 {AppFixture.Moved("11-12-2026")}", "type 7 11:20", "Save", "wait 15 11:20"));
            // A moment chosen and discarded is not kept: the next save stays at the moment last saved.
            field = Regex.Match(_app.Do("37,4", "wait 15 Edit measurement", $"type 6 {AppFixture.Moved("10-12-2026")}", "type 7 06:45", "back", "wait 15 Discard changes", "Yes",
                                        "wait 15 37,4 (button)", "37,4", "wait 15 Edit measurement"), @"\[(\d+)\] entry: ""37,4""").Groups[1].Value;
            Assert.Matches(AppFixture.Moved("11-12-2026 11:20") + @"\s+Temperatuur\s+\[\d+\] 38,1 \(button\)", _app.Do($"type {field} 38,1", "Save", "wait 15 38,1 (button)"));
            Assert.DoesNotContain("39,5", screen);

            DateTime added = DateTime.Now;
            string report = _app.Do(Regex.Match(_app.Do("back", "wait 15 ago"), @"\[(\d+)\] Verslag \|").Groups[1].Value, "wait 15 Valrisico (button)");
            _app.Do(Regex.Match(report, @"\[(\d+)\] Valrisico \(button\)").Groups[1].Value, "wait 15 editor:");
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor: \(empty\)").Groups[1].Value + " Koorts gemeten", "Save", "wait 15 Zoeken (button)");
            var entries = Regex.Matches(_app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] \+ \(button\)").Groups[1].Value, "wait 15 Add measurement", "wait 15 Save"), @"\[(\d+)\] entry: \(empty\)").TakeLast(1).ToList();
            // A value typed into the added reports' score IS2 only (IS3's add view stays for the nursing tests).
            var typed = new[] { "37,3" };
            _app.Do(entries.Select((e, i) => $"type {e.Groups[1].Value} {typed[i]}").Append("Save").Append("wait 15 Zoeken (button)").ToArray());
            _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] Valrisico \(button\)").Groups[1].Value, "wait 15 editor: (empty)");
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor: \(empty\)").Groups[1].Value + " Koorts gezakt", "Save", "wait 15 Zoeken (button)");
            // The reports read again, after a report added later, show IS2 once with the value typed for it (IS2, a score not yet stored, was
            // linked to IS3; the later report put the not stored one back in its place).
            screen = _app.Do(typed.Select(value => $"wait 15 entry: \"{value}\"").Prepend(Regex.Match(_app.Screen, @"\[(\d+)\] \+ \(button\)").Groups[1].Value).ToArray());
            Assert.DoesNotContain("Add measurement", screen.Substring(screen.LastIndexOf("-- Valrisico --")));
            Assert.Matches(string.Join(@"[\s\S]*", typed.Select(value => $"entry: \"{value}\"")), screen);
            _app.Do("X", "wait 15 Discard changes", "Discard changes", "wait 15 Zoeken (button)");
            screen = RefreshedOverview("1000002", typed[0]);
            foreach (string value in typed)
            {
                Assert.InRange(ColumnTime(screen, value), added.AddMinutes(-1), DateTime.Now);
            }

            Assert.Contains("entry: \"37,3\"", _app.Do("37,3", "wait 15 entry: \"37,3\""));
        }

        [Fact]
        public void AddViewEditViewAndTabularOverviewOpenTheirScreens()
        {
            Assert.Contains("Add measurement - Vitale functies", Open("Temperatuur", "Measurements/AddView", new HiXObjectReference("METINGEN_PARSJABL", "VIT"), "PAT", Patient("1000001")));
            Assert.Contains("Edit measurement - Vitale functies", Open("37,2", "Measurements/EditView", new HiXObjectReference("METINGEN_METINGEN", "M1"), Patient("1000001")));
            Assert.Contains("37,2", Open("37,2", "Measurements/TabularOverview", Patient("1000001")));
        }

        /// <summary>A list parameter's value with a chosen item, and the server's copy of it with the item cleared.</summary>
        private static ParameterValueExtended ListValue(bool withItem)
        {
            var creator = new ExchangeObjectCreator();
            var item = creator.CreateObjectKey(new HiXObjectReference("VRLIJST_KEUZELST", "K1"));
            creator.SetFieldValue(item, "field:Omschrijving", true, ExchangeFieldValueType.String, "Helder");
            var list = creator.CreateObjectKey(new HiXObjectReference("VRLIJST_KEUZEDEF", "KL1"));
            creator.SetFieldValue(list, "field:KeuzeItemsZonderVervallen", true, ExchangeFieldValueType.Collection, new[] { item });
            var parameter = creator.CreateObjectKey(new HiXObjectReference("METINGEN_PARAMS", "P1"));
            creator.SetFieldValue(parameter, "field:ParamTypeCode", true, ExchangeFieldValueType.String, "L");
            creator.SetFieldValue(parameter, "field:KeuzeLijst", true, ExchangeFieldValueType.Object, list);
            var value = creator.CreateObjectKey(new HiXObjectReference("METINGEN_PARVALEXT", "PV1"));
            creator.SetFieldValue(value, "field:IsCalculation", true, ExchangeFieldValueType.Boolean, false);
            creator.SetFieldValue(value, "field:ParameterObject", true, ExchangeFieldValueType.Object, parameter);
            if (withItem)
            {
                creator.SetFieldValue(value, "field:ExtraInfoObject", true, ExchangeFieldValueType.Object, item);
            }
            return new ParameterValueExtended(creator.CreateRootObject(value));
        }

        /// <summary>The server's copy clears the chosen item: the update runs through and the value takes the copy's validation level and message.</summary>
        [Fact]
        public async Task AServerUpdateThatClearsTheChosenItemTakesItsValidation()
        {
            var value = ListValue(true);
            Assert.Equal(new HiXObjectReference("VRLIJST_KEUZELST", "K1"), value.ExtraInfoObject.ObjectId);

            await value.Update(ListValue(false), MeasurementParameterValidationLevel.Warning, "Controleer de keuze");

            Assert.Equal(MeasurementParameterValidationLevel.Warning, value.ErrorLevel);
            Assert.Equal("Controleer de keuze", value.ErrorMessage);
        }

        /// <summary>A value of a parameter of the given type code without an option list, with the given chosen item and Data1 (null: none).</summary>
        private static ParameterValueExtended ValueWithoutOptionList(string typeCode, string itemId, string data1)
        {
            var creator = new ExchangeObjectCreator();
            var parameter = creator.CreateObjectKey(new HiXObjectReference("METINGEN_PARAMS", "P1"));
            creator.SetFieldValue(parameter, "field:ParamTypeCode", true, ExchangeFieldValueType.String, typeCode);
            var value = creator.CreateObjectKey(new HiXObjectReference("METINGEN_PARVALEXT", "PV1"));
            creator.SetFieldValue(value, "field:IsCalculation", true, ExchangeFieldValueType.Boolean, false);
            creator.SetFieldValue(value, "field:ParameterObject", true, ExchangeFieldValueType.Object, parameter);
            if (itemId != null)
            {
                var item = creator.CreateObjectKey(new HiXObjectReference("VRLIJST_KEUZELST", itemId));
                creator.SetFieldValue(value, "field:ExtraInfoObject", true, ExchangeFieldValueType.Object, item);
            }
            if (data1 != null)
            {
                creator.SetFieldValue(value, "field:DATA1", true, ExchangeFieldValueType.String, data1);
            }
            return new ParameterValueExtended(creator.CreateRootObject(value));
        }

        /// <summary>A parameter without an option list: the server's copy chooses another item, and the value takes it with the copy's validation.</summary>
        [Fact]
        public async Task AServerUpdateOfAnItemWithoutOptionListTakesTheItem()
        {
            var value = ValueWithoutOptionList("L", "K1", null);
            Assert.Equal(new HiXObjectReference("VRLIJST_KEUZELST", "K1"), value.ExtraInfoObject.ObjectId);

            await value.Update(ValueWithoutOptionList("L", "K2", null), MeasurementParameterValidationLevel.Warning, "Controleer de keuze");

            Assert.Equal(new HiXObjectReference("VRLIJST_KEUZELST", "K2"), value.ExtraInfoObject.ObjectId);
            Assert.Equal("Controleer de keuze", value.ErrorMessage);
        }

        /// <summary>A formula parameter whose Data1 is still empty takes the server's Data1 and validation.</summary>
        [Fact]
        public async Task AServerUpdateOfAnEmptyFormulaTakesItsValue()
        {
            var value = ValueWithoutOptionList("F", null, null);

            await value.Update(ValueWithoutOptionList("F", null, "12,5"), MeasurementParameterValidationLevel.Warning, "Controleer de formule");

            Assert.Equal("12,5", value.Data1);
            Assert.Equal("Controleer de formule", value.ErrorMessage);
        }

        /// <summary>A number typed into an empty number field is rolled back, as a failed send does, to the empty field.</summary>
        [Fact]
        public void ANumberTypedIntoAnEmptyFieldIsRolledBack()
        {
            var value = ValueWithoutOptionList("H", null, null);
            value.Float1 = 5;

            value.CancelChange("FLOAT1", value.PendingValueChanges.Peek().OldValue);

            Assert.Equal(2147482624d, value.Float1);
        }

        /// <summary>A parameter's value made read-only disables its option list as a bound view sees it: the command says its can-execute changed, and it cannot execute.</summary>
        [Fact]
        public void MakingAValueReadOnlyDisablesItsOptionList()
        {
            var creator = new ExchangeObjectCreator();
            var options = creator.CreateObjectKey(new HiXObjectReference("METINGEN_PRMDISPINP", "D1"));
            foreach (var field in new[] { "field:OnlySaveWithValue", "field:ArterieCalcMean", "field:AutoCalcMean" })
                creator.SetFieldValue(options, field, true, ExchangeFieldValueType.Boolean, false);
            var value = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IMeasurementsRepository>()
                .GetParameterValueFromParameterAndDisplayOptions(ValueWithoutOptionList("H", null, null).ParameterObject, new ParameterDisplayOptions(creator.CreateRootObject(options)));
            var command = ((ParameterValue)value).OptionListCommand;
            bool enabled = command.CanExecute(null);
            command.CanExecuteChanged += (sender, e) => enabled = command.CanExecute(null);

            value.MakeReadonly();

            Assert.False(enabled);
        }

        [Theory]
        [InlineData("Actions/ActionView", "METINGEN_SESSACTI", "AC1", "Patient opnieuw mobiliseren")]
        [InlineData("Events/EventDetailsTabView", "METINGEN_EVENTS", "E1", "07:50")]
        [InlineData("FluidAdministration/DetailsTabView", "METINGEN_FLUIDIN", "FI1", "Infuuscontrole")]
        [InlineData("FluidLoss/DetailsTabView", "METINGEN_FLUIDOUT", "FO1", "Helder")]
        [InlineData("ActiveInsertedMaterialsWidget/CollectionWidget", "PATIENT_PATIENT", "1000001", "Blaaskatheter")]
        public void ViewActionsOpenWhatTheirShowActionsOpen(string link, string classId, string id, string text)
        {
            Patient("1000001");
            Assert.Contains(text, Open(text, link, new HiXObjectReference(classId, id)));
        }

        /// <summary>The screens of a details tab (an event, a fluid registration) open on their own with the tab's model.</summary>
        [Theory]
        [InlineData("Events/Show", "METINGEN_EVENTS", "E1", "EventModel", "Events/EventView", "Mobilisatie")]
        [InlineData("Events/Show", "METINGEN_EVENTS", "E1", "EventModel", "Events/Event", "Mobilisatie")]
        [InlineData("Events/Show", "METINGEN_EVENTS", "E1", "EventModel", "Events/EventIntervalsView", "07:50")]
        [InlineData("Events/Show", "METINGEN_EVENTS", "E1", "EventModel", "Events/EventIntervals", "07:50")]
        [InlineData("FluidAdministration/ShowDetailsTab", "METINGEN_FLUIDIN", "FI1", "SessionFluidAdministration", "FluidAdministration/DetailsView", "Infuuscontrole")]
        [InlineData("FluidAdministration/ShowDetailsTab", "METINGEN_FLUIDIN", "FI1", "SessionFluidAdministration", "FluidAdministration/ShowDetails", "Infuuscontrole")]
        [InlineData("FluidLoss/ShowDetailsTab", "METINGEN_FLUIDOUT", "FO1", "SessionFluidLoss", "FluidLoss/DetailsView", "Helder")]
        [InlineData("FluidLoss/ShowDetailsTab", "METINGEN_FLUIDOUT", "FO1", "SessionFluidLoss", "FluidLoss/ShowDetails", "Helder")]
        public void TabScreensOpenWithTheTabsModel(string tabLink, string classId, string id, string property, string link, string text)
        {
            var tab = _app.Run(tabLink, new HiXObjectReference(classId, id));
            _app.Do("wait 15 " + text);
            var model = tab.GetType().GetProperty(property).GetValue(tab);
            _app.Home();

            Assert.Contains(text, Open(text, link, model));
        }
    }
}
