/*
 * Tests the medication screens through the shared AppFixture, which drives the running app, runs
 * work on its UI loop with OnLoop, and returns the rendered screen text from Do, Screen and the
 * "wait" steps. Each test picks or authorizes a patient, opens a screen by route or by tapping
 * through its text, and captures both screen text and view model state. The assertions come after
 * the app is back on the start page. The helpers Patient, Current, Administrations and
 * PrescriptionLists wrap the steps the tests repeat. All tests share one fixture through the xUnit
 * collection, so paused, moved, administered or new items persist between tests, and several tests
 * undo their own changes so the others read the data as they expect.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Services;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Utils;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Medication
{
    /// <summary>
    /// The medication jobs on the stand-in's medication records: prescriptions, prescribing from a template, stopping,
    /// and the administration overview. Each leaves the app on the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class MedicationTests
    {
        /// <summary>
        /// Shared across the whole collection: every step, screen read and UI-loop call goes
        /// through this one fixture instance.
        /// </summary>
        private readonly AppFixture _app;

        /// <summary>
        /// xUnit injects the collection's fixture, so each test class instance drives the same
        /// running app.
        /// </summary>
        public MedicationTests(AppFixture app) => _app = app;

        /// <summary>
        /// Runs entirely on the app's loop: it authorizes the number, searches by it, and then
        /// makes the single match the current patient. The default number is the one whose
        /// prescriptions and administrations most tests assert on.
        /// </summary>
        private IPatientInfo Patient(string id = "1000001") => _app.OnLoop(async () =>
        {
            // The search by number runs on the patient's token, so the patient is authorized first, as the app's lists do; the patient
            // is then the app's current one, as a chosen patient is (the lists are the patient's own).
            await ServiceLocator.Default.GetService<IPatientAuthorizationService>().AuthorizeForPatientAsync(id);
            // Single fails the calling test if the search by number answers no patient or more
            // than one.
            var patient = (IPatientInfo)(await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientRepository>().PatientsByNumberServiceCaller(id).ExecuteAsync()).Result.Single();
            // Setting the current patient after the search makes later routes that take no patient
            // argument work for this one.
            await ServiceLocator.Default.GetService<IPatientAuthorizationService>().SetPatientAsync(patient);
            return patient;
        });

        /// <summary>
        /// Waits for the given text and then returns the binding context of the navigation
        /// service's current view, which is the view model the tests cast and read. The result is
        /// null if there is no current view.
        /// </summary>
        private object Current(string waitFor)
        {
            // The wait comes first so the view that shows the text is the current one when its
            // binding context is read.
            _app.Do("wait 15 " + waitFor);
            // The cast throws if the current view is not a Xamarin.Forms BindableObject; a null
            // view gives null through the conditional access.
            return _app.OnLoop(() => Task.FromResult(((BindableObject)ServiceLocator.Default.GetService<INavigationService>().CurrentView)?.BindingContext));
        }

        /// <summary>Patient 1000001's administrations (another patient has none).</summary>
        private AdministrationsViewModel Administrations()
        {
            // Called only for its side effect of authorizing and selecting the patient; the
            // returned patient is not needed here.
            Patient();
            return _app.Open<AdministrationsViewModel>("Administration/AdministrationsView");
        }

        /// <summary>The prescriptions view's lists as a refresh reads them (past the app's read cache), or as the view reads them.</summary>
        private string PrescriptionLists(string patient = "1000001", bool refresh = true, string waitFor = "Omeprazol")
        {
            // The view model is kept so its tabs can be refreshed below; null is the route's
            // second argument.
            var prescriptions = _app.Open<PrescriptionsViewModel>("Prescription/PrescriptionsView", Patient(patient), null);
            // Waiting for a known item ensures the tabs have loaded before they are refreshed.
            _app.Do("wait 15 " + waitFor);
            // With refresh false, the screen is captured as the view first read it, which may come
            // from the read cache.
            if (refresh)
                _app.OnLoop(async () =>
                {
                    // Each tab's view model is refreshed in turn; the cast throws if a tab's view
                    // model does not support refreshing.
                    foreach (var tab in prescriptions.PrescriptionsTabs)
                        await ((ISupportsRefresh)tab.ViewModel).RefreshAsync();
                    // OnLoop needs a result, so a dummy zero is returned.
                    return 0;
                });
            // This second wait captures the screen after the refresh has run.
            var lists = _app.Do("wait 15 " + waitFor);
            // The helper returns to the start page itself, so callers can continue from there.
            _app.Home();
            return lists;
        }

        [Fact]
        public void PrescriptionsViewShowsActivePlannedAndStoppedRegions()
        {
            // The route takes the patient and a null second argument.
            var prescriptions = _app.Open<PrescriptionsViewModel>("Prescription/PrescriptionsView", Patient(), null);
            var screen = _app.Do("wait 15 Omeprazol");
            // Home runs before the assertions, so a failing assertion still leaves the app on the
            // start page.
            _app.Home();

            // Item counts per tab, in tab order: two active, one planned, one stopped or
            // completed.
            Assert.Equal(new[] { 2, 1, 1 }, prescriptions.PrescriptionsTabs.Select(tab => ((ViewModel)tab.ViewModel).DataProvider.ItemCount));
            // Each heading must come before its medicine in the screen text, which places the item
            // in that heading's region.
            Assert.True(screen.IndexOf("Active") < screen.IndexOf("Metoprolol") && screen.IndexOf("Planned") < screen.IndexOf("Amoxicilline")
                        && screen.IndexOf("Stopped and completed") < screen.IndexOf("Omeprazol"));
        }

        [Fact]
        public void ActualPrescriptionsWidgetListsActiveAndPlanned()
        {
            // The widget of 1000001's page: the stand-in answers the patient that the app works for last.
            Patient();
            // The widget takes a patient object reference rather than the patient info.
            var widget = _app.Open<WidgetActualPrescriptionsViewModel>("Prescription/ActualPrescriptionsWidget", new HiXObjectReference("PATIENT_PATIENT", "1000001"));
            _app.Do("wait 15 Amoxicilline");
            _app.Home();

            // Three items, which is the two active plus the one planned prescription counted in
            // the regions test.
            Assert.Equal(3, widget.DataProvider.ItemCount);
        }

        [Fact]
        public void PrescriptionShowsItsWarningAndPausingTogglesIt()
        {
            // Opens RX1 by reference for the selected patient.
            _app.Run("Prescription/GetAndShowPrescription", Patient(), new HiXObjectReference("MEDICAT_RECDEEL", "RX1"));
            // The warning text appears on RX1's page, so waiting for it also confirms that the
            // prescription has loaded.
            var prescription = (PrescriptionViewModel)Current("Dubbelmedicatie");
            // Show opens the warning's text; Close dismisses it before pausing.
            var warning = _app.Do("Show", "wait 5 thuismedicatie");
            _app.Do("Close");
            // After Pause the page shows the paused status and offers Resume instead.
            var paused = _app.Do("Pause", "wait 10 Gepauzeerd");
            // X closes the prescription back to the clinic page.
            _app.Do("X", "wait 10 Clinic");
            var lists = PrescriptionLists();
            // Resume turns the stored pause over (and leaves RX1 active for the other tests).
            _app.Run("Prescription/GetAndShowPrescription", Patient(), new HiXObjectReference("MEDICAT_RECDEEL", "RX1"));
            // A new opening gives a new view model, distinct from the paused one captured above.
            var resumed = (PrescriptionViewModel)Current("Resume");
            // Resume turns the page back to its active status.
            var active = _app.Do("Resume", "wait 10 Actief");
            _app.Home();

            // The paused prescription stays under "Active".
            Assert.True(lists.IndexOf("Paracetamol") > 0 && lists.IndexOf("Paracetamol") < lists.IndexOf("Planned"), lists);
            // The Pause button returning shows that the resume took effect.
            Assert.Contains("Pause", active);
            // The resumed view model's object no longer carries the pause.
            Assert.False(resumed.CurrentObject.Paused);

            Assert.Contains("Paracetamol staat ook in de thuismedicatie.", warning);
            // Stopping stays available while the prescription is paused.
            Assert.True(prescription.StopPrescriptionCommand.CanExecute(null));
            // This is the first opening's view model, so its object still shows the pause even
            // though the prescription was resumed later.
            Assert.True(prescription.CurrentObject.Paused);
            Assert.Contains("Resume", paused);
        }

        [Fact]
        public void ADeletedPrescriptionIsGoneOnTheNextRead()
        {
            // The same reference is used for the delete and the reread, so the reread targets the
            // deleted item.
            var diclofenac = new HiXObjectReference("MEDICAT_RECDEEL", "RX6");
            _app.Run("Prescription/GetAndShowPrescription", Patient(), diclofenac);
            // The delete asks for confirmation; Yes confirms it and returns to the clinic page.
            _app.Do("wait 15 Diclofenac", "Delete", "wait 10 Delete this prescription?", "Yes", "wait 10 Clinic");
            _app.Run("Prescription/GetAndShowPrescription", Patient(), diclofenac);
            // Rereading the deleted id is expected to show the load failure message.
            var reread = _app.Do("wait 10 could not be loaded");
            _app.Home();

            Assert.Contains("The prescription could not be loaded.", reread);
        }

        [Fact]
        public void StopViewOffersTheStopMomentsAndStopsAtTheFixedMoment()
        {
            // Paracetamol (RX1) is stopped from the list, which the read cache then holds.
            _app.Open<PrescriptionsViewModel>("Prescription/PrescriptionsView", Patient(), null);
            // Taps the Paracetamol row by its list text, waits for its warning on the prescription
            // page, and then opens the stop view.
            _app.Do("wait 15 Omeprazol", "Paracetamol 500 mg tablet | 4 dd 1 tablet", "wait 15 Dubbelmedicatie", "Stop");
            // The stop view is ready when its fixed-moment option is shown.
            var stop = (PatientMedicationStopViewModel)Current("Vast moment");
            // Captures whether the default definition is a fixed moment before the selection is
            // changed.
            var fixedMoment = stop.DateDefinitionIsFixed;
            // The selection is a bound property, so it is set on the UI loop; the last definition
            // carries the after-last-administration policy.
            _app.OnLoop(() => Task.FromResult(stop.SelectedDateDefinition = stop.DateDefinitions.Last()));
            // Waits until the view shows the policy of the new selection.
            _app.Do("wait 10 Stop policy: Na de laatste toediening");
            // The description is read through the selection's link; conditional access gives null
            // when there is no link.
            var policy = _app.OnLoop(() => Task.FromResult((stop.DateDefinitionIsFixed, stop.SelectedDateDefinitionLink?["Omschrijving"].DisplayValue)));
            // Restores the default, fixed definition so the stop itself happens at the fixed
            // moment.
            _app.OnLoop(() => Task.FromResult(stop.SelectedDateDefinition = stop.DefaultDateDefinition));
            // Stopping returns to the prescriptions list.
            _app.Do("Stop", "wait 15 Omeprazol");
            _app.Home();
            // Rereads RX1 by reference to check the status that was stored.
            _app.Run("Prescription/GetAndShowPrescription", Patient(), new HiXObjectReference("MEDICAT_RECDEEL", "RX1"));
            var reread = (PrescriptionViewModel)Current("Dubbelmedicatie");
            _app.Home();
            // Read without a refresh, so the lists show what the next ordinary read returns after
            // the stop.
            var lists = PrescriptionLists(refresh: false);
            // The other patient has no Omeprazol, so the helper waits for the region heading
            // instead.
            var other = PrescriptionLists("1000002", waitFor: "Stopped and completed");

            // On the next read (the stop drops the prescriptions from the read cache) Paracetamol is listed once, under "Stopped and
            // completed"; 1000002's lists hold none of 1000001's prescriptions.
            Assert.True(lists.IndexOf("Paracetamol") > lists.IndexOf("Stopped and completed") && lists.IndexOf("Paracetamol") == lists.LastIndexOf("Paracetamol"), lists);
            Assert.DoesNotContain("Paracetamol", other);

            // The reread prescription carries the stopped status in its virtual status field.
            Assert.Equal("Gestopt", reread.CurrentObject["StatusVirtueel"].DisplayValue);
            Assert.True(fixedMoment);
            // A non-fixed definition with the after-last-administration description, as captured
            // before the default was restored.
            Assert.Equal((false, "Na de laatste toediening"), policy);
            // The stop view's object is cast to the Data ObjectModel so its status field can be
            // read by name.
            Assert.Equal("Gestopt", ((ZenreNor.Mobile.Core.Data.ObjectModel)stop.CurrentObject)["StatusVirtueel"].DisplayValue);
        }

        [Fact]
        public void PrescribingFromATemplateAsksToHandleTheRequiredWarning()
        {
            // The patient is kept to open its prescriptions by reference later in the test.
            var patient = Patient();
            // Sets the patient as current again before the template route, which takes no patient
            // argument.
            _app.OnLoop(() => ServiceLocator.Default.GetService<IPatientAuthorizationService>().SetPatientAsync(patient));
            _app.Run("Prescription/SelectTemplateAndAddPrescription");
            // Picks the template and taps Prescribe with the interaction warning still unhandled;
            // the captured screen holds the refusal message.
            var refused = _app.Do("wait 15 Ibuprofen", "Ibuprofen 400 mg, 3 dd 1 tablet", "wait 15 Interactie", "Prescribe", "wait 5 warnings");
            // The confirm view model stays on screen after the refusal.
            var confirm = (PrescriptionConfirmViewModel)Current("Interactie");
            // Dispatch opens the warning's choices; picking one fills the warning's entry, which
            // the last wait checks.
            _app.Do("Dispatch", "wait 10 Bewust", "Bewust voorgeschreven", "wait 10 entry: \"Bewust");
            // Single expects exactly one warning on the draft.
            var handled = confirm.CurrentObject.Warnings.Single().InputDispatchText;
            // With the warning handled, Prescribe succeeds and the page returns to the clinic.
            var done = _app.Do("wait 10 [5] Jansen, P. | 1000001", "Prescribe", "wait 10 Clinic");
            _app.Home();
            // A second draft, from the clinic row (an admission, not a patient record): a new one, naming the patient.
            _app.Do(AppFixture.Moved("Jansen, P. | K12 | 2 | 10-12-2026 14:00 | Cardiologie"), "wait 20 X (button)", "4", "wait 15 Prescribe", "Prescribe", "wait 15 Ibuprofen");
            // The confirm page of this draft is captured to check that it names the patient.
            var again = _app.Do("Ibuprofen 400 mg, 3 dd 1 tablet", "wait 15 Interactie");
            _app.Home();
            // The V2 list's route (a server without drafts) hands on the clinic row as its patient: its confirm page names the patient too.
            _app.Do(AppFixture.Moved("Jansen, P. | K12 | 2 | 10-12-2026 14:00 | Cardiologie"), "wait 20 X (button)");
            // The current patient here is the clinic row opened just above, and it is passed as
            // the route's patient.
            _app.Run("Prescription/SelectTemplateAndConfirmPrescription", ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient);
            var picked = _app.Do("wait 15 Ibuprofen", "Ibuprofen 400 mg, 3 dd 1 tablet", "wait 15 Interactie");
            _app.Home();
            // Reads RX5 by id; the wait expects it to be the Ibuprofen prescription saved above.
            _app.Run("Prescription/GetAndShowPrescription", patient, new HiXObjectReference("MEDICAT_RECDEEL", "RX5"));
            var saved = _app.Do("wait 15 Ibuprofen 400 mg tablet");
            _app.Home();
            // Stopping another prescription answers only that one (the stop view takes its single object).
            _app.Run("Prescription/GetAndShowPrescription", patient, new HiXObjectReference("MEDICAT_RECDEEL", "RX1"));
            // Stops RX1 from its page through the stop view's default fixed moment.
            _app.Do("wait 15 Dubbelmedicatie", "Stop", "wait 15 Vast moment", "Stop");
            // The screen after the stop is checked for error text.
            var stopped = _app.Do("wait 15 Clinic");
            var lists = PrescriptionLists();

            // The new prescription (active) is listed once, under "Active".
            Assert.True(lists.IndexOf("Ibuprofen") > 0 && lists.IndexOf("Ibuprofen") < lists.IndexOf("Planned") && lists.IndexOf("Ibuprofen") == lists.LastIndexOf("Ibuprofen"), lists);

            Assert.Contains("Actief", saved);
            // The screen text indents page lines by four spaces, so the patient line directly
            // above the product line is matched.
            Assert.Contains("    Jansen, P.\n    Ibuprofen 400 mg tablet\n", again);
            Assert.Contains("    Jansen, P.\n    Ibuprofen 400 mg tablet\n", picked);
            Assert.Contains("    3 dd 1 tablet\n    Nieuw\n", again);
            // The text that LINQ puts in its exceptions for an empty or multi-element sequence
            // must not appear after the stop.
            Assert.DoesNotContain("Sequence contains", stopped);
            Assert.Contains("Handle the required warnings first.", refused);
            Assert.Equal("Bewust voorgeschreven", handled);
            Assert.DoesNotContain("Interactie", done);
        }

        [Fact]
        public void AdministrationsGroupDosageMomentsAndAnAdministrationCanBeEdited()
        {
            // Opens the first patient's administrations.
            var administrations = Administrations();
            // Waits until the later dosage moment is listed, so the whole group has loaded.
            _app.Do("wait 15 14:00");
            // Captures the first group of the first category while the list is loaded.
            var group = administrations.PatientHolder.Categories.First().Groups.First();
            // Taps the 08:00 administration to open its page.
            _app.Do("08:00");
            // The administration page is ready once its Notes section shows.
            var administration = (AdministrationViewModel)Current("Notes");
            // Captures the screen before the dosage edit to check its buttons.
            string buttons = _app.Screen;
            // A "type N text" step enters text into the field numbered N on the screen, as the
            // entries show it; OK confirms the new dosage.
            _app.Do("Edit dosage", "wait 10 Dosage", "type 1 2", "OK", "wait 10 Amount: 2");
            // Both commands are read after the edit, on the same administration.
            var canAdminister = administration.AdministerCommand.CanExecute(null);
            var canUndo = administration.UndoWithConfirmCommand.CanExecute(null);
            _app.Home();

            Assert.Equal(new[] { "Toe te dienen", "Infusies" }, administrations.PatientHolder.Categories.Select(category => category.Title));
            // The group's items are the two dosage moments, in time order.
            Assert.Equal(new[] { "08:00", "14:00" }, group.Items.Select(item => item.TimeText));
            Assert.Equal(2.0, administration.CurrentObject.Amount);
            Assert.True(canAdminister);
            Assert.False(canUndo);
            // A bracketed number followed by an empty caption would be a button without a label.
            Assert.DoesNotContain("]  (button)", buttons);
        }

        [Fact]
        public void AnotherPatientsAdministrationsAreItsOwnAndItsScanOpens()
        {
            // Patient 1000002 has no administrations (it had 1000001's); its Scan reads its empty categories.
            _app.SelectPatient("1000002");
            // Taps tab 5, then opens Administrations from there and waits for its Scan button.
            string screen = _app.Do("5", "wait 15 Administrations", "Administrations", "wait 15 Scan");
            // Scan opens the medication scan page even with no administrations listed.
            string scan = _app.Do("Scan", "wait 10 Scan medication");
            _app.Home();

            // The category shown for the first patient's administrations must not appear for this
            // patient.
            Assert.DoesNotContain("Toe te dienen", screen);
            Assert.Contains("Scan medication", scan);
        }

        [Fact]
        public void AdministeringWithAnEditedDosageIsKept()
        {
            Administrations();
            // Opens the 14:00 administration and sets its dosage to 3.
            _app.Do("wait 15 14:00", "14:00", "wait 10 Notes", "Edit dosage", "wait 10 Dosage", "type 1 3", "OK", "wait 10 Amount: 3");
            // Enters the batch number into field 2, administers without a scan, and reopens the
            // same moment.
            _app.Do("type 2 CH-5822", "Administer", "wait 10 Administer without scan", "Administer without scan", "wait 10 Infusies", "14:00");
            // Reread from a fresh opening after the administration was stored.
            var reread = (AdministrationViewModel)Current("Notes");
            _app.Home();

            Assert.True(reread.CurrentObject.IsAdministered);
            Assert.Equal(3.0, reread.CurrentObject.Amount);
            // The batch number entered before administering is kept.
            Assert.Equal("CH-5822", reread.CurrentObject.BatchNumber);
        }

        [Fact]
        public void ANotePickedFromTheMotivationsIsKept()
        {
            Administrations();
            // Adds a note picked from the offered motivations, then a typed one that is picked
            // after Enter, both on 08:00, and a typed note on 14:00.
            _app.Do("wait 15 14:00", "08:00", "wait 10 Notes", "Add note", "wait 10 Patient nuchter", "Patient nuchter", "wait 10 Notes",
                "Add note", "wait 10 Patient nuchter", "type 1 Koorts na de lunch", "enter 1", "wait 10 Koorts na de lunch", "Koorts na de lunch", "wait 10 Notes", "X", "wait 10 Infusies",
                "14:00", "wait 10 Notes", "Add note", "wait 10 Patient nuchter", "type 1 Slaapt onrustig", "enter 1", "wait 10 Slaapt onrustig", "Slaapt onrustig", "wait 10 Notes", "X", "wait 10 Infusies");
            // Reopening 08:00 shows the notes it has stored.
            var reread = _app.Do("08:00", "wait 10 Patient nuchter");
            // The 14:00 page is captured separately to check that its note stayed on that
            // administration.
            var other = _app.Do("X", "wait 10 Infusies", "14:00", "wait 10 Notes");
            _app.Home();

            Assert.Contains("Patient nuchter\n        AVRIES", reread);
            Assert.Contains("Koorts na de lunch\n        AVRIES", reread);
            Assert.Contains("Slaapt onrustig", other);
        }

        [Fact]
        public void TheShowActionsOpenTheirScreens()
        {
            var patient = Patient();
            // Each entry holds a route, its arguments, and a text that shows the screen has
            // opened.
            var shown = new[]
            {
                ("Prescription/ShowPrescriptions", new object[] { patient, null }, "Omeprazol"),
                ("Prescription/ShowActivePrescriptionsRegion", new object[] { patient }, "Metoprolol"),
                ("Prescription/ShowPlannedPrescriptionsRegion", new object[] { patient }, "Amoxicilline"),
                ("Prescription/ShowStoppedCompletedPrescriptionsRegion", new object[] { patient }, "Omeprazol"),
                ("Prescription/ShowActualPrescriptionsWidget", new object[] { new HiXObjectReference("PATIENT_PATIENT", "1000001") }, "Amoxicilline"),
                ("Prescription/ShowPrescriptionTemplates", new object[0], "Morfine"),
                ("Administration/ShowAdministrations", new object[0], "Infusies"),
            };
            // ToList runs every route in order right away, capturing each screen and returning
            // home before the assertions.
            var screens = shown.Select(show =>
            {
                _app.Run(show.Item1, show.Item2);
                var screen = _app.Do("wait 15 " + show.Item3);
                _app.Home();
                return screen;
            }).ToList();

            // Zip pairs each route with its captured screen, so each wait text is checked against
            // its own screen.
            Assert.All(shown.Zip(screens), show => Assert.Contains(show.First.Item3, show.Second));
        }

        /// <summary>
        /// Reads infusion action AA1 read-only on the UI loop; the cast assumes the call answers an
        /// AdministerAction.
        /// </summary>
        private AdministerAction InfusionAction() => _app.OnLoop(async () =>
            (AdministerAction)await AdministerActionRepository.Instance.GetReadOnlyAdministerAction(new HiXObjectReference("MEDICAT_INFADMACT", "AA1")).ExecuteAsync());

        /// <summary>
        /// Reads administration ADM1 read-only on the UI loop, for the routes that take an
        /// administration.
        /// </summary>
        private Administration ReadOnlyAdministration() => _app.OnLoop(async () =>
            (Administration)await AdministrationRepository.Instance.GetReadOnlyAdministration(new HiXObjectReference("MEDICAT_DEELLST", "ADM1")).ExecuteAsync());

        [Fact]
        public void AnAdministeredInfusionActionShowsItsDetails()
        {
            // "Infusion" on the NaCl item shows its actions in the page's action sheet (the project's CoreContentPageRenderer).
            _app.SelectPatient("1000001");
            // The screen captured when the sheet opens shows the action sheet as a dialog with a
            // Details entry.
            string sheet = _app.Do("5", "wait 15 Administrations", "Administrations", "wait 15 Infusies", "Infusion", "wait 15 Details");
            // Details shows the action, its note and its rate.
            var details = _app.Do("Details", "wait 15 Infuus loopt goed");
            // Types the batch number into field 1 of the details.
            var batch = _app.Do("type 1 CH-77");
            // Administer posts the batch number; the details read it back.
            var reread = _app.Do("Administer", "wait 10 Infusies", "Infusion", "wait 10 Details", "Details", "wait 15 Infuus loopt goed");
            // Opening the 09:00 administration shows its amount.
            var administration = _app.Do("X", "wait 10 Infusies", "09:00", "wait 10 Notes");
            _app.Home();

            Assert.Contains("[1] entry: \"CH-77\"", batch);
            Assert.Contains("[1] entry: \"CH-77\"", reread);
            Assert.Contains("Notes", administration);
            Assert.Contains("Amount: 1", administration);
            // A newline is appended so the pattern also matches when Details is the last line of
            // the screen.
            Assert.Contains("+-- dialog\n  [1] Details\n", sheet + "\n");
            Assert.Contains("Start infusie NaCl 0,9% 500 ml", details);
            Assert.Contains("50 ml/u", details);
        }

        [Fact]
        public void StoppingTheInfusionAdministersItsActionAfterTheDoubleApproval()
        {
            // The running (continuous) infusion's action sheet offers Stop.
            Administrations();
            // Opens the infusion's action sheet and picks Stop.
            _app.Do("wait 15 Infusies", "Infusion", "wait 10 Stop", "Stop");
            // The stop action's view model is ready when the volume shows.
            var stop = (AdministerActionViewModel)Current("300 ml");
            var action = _app.Screen;
            // The first Administer shows the double approval code of the action's draft.
            var code = _app.Do("Administer", "wait 10 AACTDBCRDRFTAA2");
            // Administering again before the second check is refused with the server's message.
            var refused = _app.Do("Administer", "wait 10 tweede controle");
            // Approve completes the double approval and returns to the list.
            var done = _app.Do("Approve", "wait 10 Infusies");
            _app.Home();

            Assert.Contains("Stop infusie NaCl 0,9% 500 ml", action);
            Assert.Contains("Let a second nurse scan this code", code);
            Assert.Contains("De tweede controle ontbreekt nog.", refused);
            // The draft's code is gone from the screen after approval.
            Assert.DoesNotContain("AACTDBCRDRFTAA2", done);
            // The result object carries the approval.
            Assert.True(stop.ResultObject.IsApproved);
        }

        [Fact]
        public void AnAdministrationThatNeedsADoubleApprovalShowsItsCodeAndAWrongCodeSaysSo()
        {
            Administrations();
            // Opens the 10:00 Morfine administration and administers it without a scan.
            _app.Do("wait 15 Morfine", "10:00", "wait 10 Notes", "Administer", "wait 10 Administer without scan");
            // This administration needs a double approval, so its code is shown.
            var code = _app.Do("Administer without scan", "wait 10 ADBCRADM4");
            // Closes the code page, the scan question and the administration in turn, back to the
            // list.
            _app.Do("X", "wait 10 Administer without scan", "X", "wait 10 Notes", "X", "wait 10 Infusies");
            // Scanning a code for an id other than the one shown is expected to fail with the read
            // error.
            var wrong = _app.Do("Scan", "wait 10 Barcode", "type 1 ADBCRADM9", "OK", "wait 10 could not be read");
            _app.Home();

            Assert.Contains("Let a second nurse scan this code", code);
            // The code screen offers Administer for the approved dose (the server checks the approval when it is tapped).
            Assert.DoesNotContain("Administer (button) (disabled)", code);
            // The wrong code gives the read failure rather than opening an approval.
            Assert.Contains("The approval code could not be read.", wrong);
        }

        [Fact]
        public void AnAdministrationsDoubleApprovalIsApprovedOnItsCodeAndByScanningIt()
        {
            Administrations();
            // The amount typed before the approval is posted, and kept: the page and the approval (the second nurse checks it) show it.
            _app.Do("wait 15 Morfine", "10:00", "wait 10 Notes", "Edit dosage", "wait 10 Dosage", "type 1 3", "OK", "wait 10 Amount: 3");
            // Administering without a scan shows the double approval code.
            _app.Do("Administer", "wait 10 Administer without scan", "Administer without scan", "wait 10 ADBCRADM4");
            // Approving on the code page returns to the list.
            var approved = _app.Do("Approve", "wait 10 Infusies");
            // Reopens 10:00 to check that the amount typed before the approval was kept.
            var reread = _app.Do("10:00", "wait 10 Notes");
            // Scanning the same code opens its approval page, which shows the amount in its table.
            var approval = _app.Do("X", "wait 10 Infusies", "Scan", "wait 10 Barcode", "type 1 ADBCRADM4", "OK", "wait 10 Approve");
            // Approving from the scan closes the approval page back to the scan page.
            var scanned = _app.Do("Approve", "wait 10 Scan medication");
            _app.Home();

            Assert.Contains("Infusies", approved);
            Assert.Contains("Amount: 3", reread);
            Assert.Contains("Amount | 3", approval);
            // The approval page is closed, so no Approve remains on the screen.
            Assert.DoesNotContain("Approve", scanned);
        }

        [Fact]
        public void AnAdministrationsApprovalFromAClinicRowNamesThePatientAndItsNumber()
        {
            // The patient page's patient is the clinic row (an admission period), not a patient record.
            _app.Do("1", "wait 15 Jansen", AppFixture.Moved("Jansen, P. | K12 | 2 | 10-12-2026 14:00 | Cardiologie"), "wait 20 X (button)");
            // More leads to Administrations from the patient page; the scanned code opens the
            // approval.
            var approval = _app.Do("More", "wait 15 Administrations", "Administrations", "wait 15 Scan", "Scan", "wait 10 Barcode", "type 1 ADBCRADM4", "OK", "wait 10 Approve");
            _app.Home();

            // The text before the administration section header is the patient part, which must
            // show the patient's name and number.
            Assert.Contains("Jansen, P. | 1000001\n", approval.Split("-- Administration --")[0]);
            // The part after the header lists the administration's product.
            Assert.Contains("] Morfine 10 mg/ml injectie | ", approval.Split("-- Administration --")[1]);
        }

        [Fact]
        public void AnInfusionActionsApprovalByScanNamesThePatientAndItsNumber()
        {
            // Scan of an infusion action's code (AACTDBCR and its id) opens its approval; the patient is a patient record.
            Administrations();
            // Scanning an infusion action's code opens its approval directly from the
            // administrations list.
            var approval = _app.Do("wait 15 Scan", "Scan", "wait 10 Barcode", "type 1 AACTDBCRAA1", "OK", "wait 10 Approve");
            _app.Home();

            Assert.Contains("Jansen, P. | 1000001\n", approval.Split("-- Administration --")[0]);
        }

        [Fact]
        public void EachListedPrescriptionOpens()
        {
            // Opened from the clinic list, whose row (an admission) is the patient page's patient, not a patient record.
            _app.Do("1", "wait 15 Jansen", AppFixture.Moved("Jansen, P. | K12 | 2 | 10-12-2026 14:00 | Cardiologie"), "wait 20 X (button)");
            // Tab 4 is the prescriptions list of the patient opened from the clinic row.
            _app.Do("4", "wait 15 Omeprazol");
            // Each row's list text is paired with the status its page shows.
            var rows = new[] { ("Metoprolol 50 mg tablet | 1 dd 1 tablet", "Actief"), ("Amoxicilline 500 mg capsule | 3 dd 1 capsule", "Gepland"), ("Omeprazol 20 mg capsule | 1 dd 1 capsule", "Gestopt") };
            var shown = rows.Select(row =>
            {
                // Taps the row and waits for its status on the prescription page.
                var screen = _app.Do(row.Item1, "wait 10 " + row.Item2);
                // X closes the page back to the list, whose last heading shows that it has
                // reloaded.
                _app.Do("X", "wait 10 Stopped and completed");
                return screen;
            }).ToList();
            _app.Home();

            // The trailing newline makes the status match as a whole line.
            Assert.All(rows.Zip(shown), row => Assert.Contains(row.First.Item2 + "\n", row.Second));
            // The first line names the patient, as the patient title does.
            Assert.All(rows.Zip(shown), row => Assert.Contains("Jansen, P.\n    " + row.First.Item1.Split(" | ")[0] + "\n", row.Second));
        }

        [Fact]
        public void InfusionActionApprovalApprovesTheDraft()
        {
            _app.SelectPatient("1000001");
            // Opens the approval view for action AA1, read beforehand through InfusionAction.
            var approval = _app.Open<AdministerActionApprovalViewModel>("AdministerAction/ShowAdministerActionApprovalView", InfusionAction());
            // The screen is captured before approving to check the action's text and moment.
            var screen = _app.Do("wait 10 Approve");
            // Approving leads on to the page whose text the wait names.
            _app.Do("Approve", "wait 10 Consultverslag aanmaken");
            _app.Home();

            Assert.Contains(AppFixture.Moved("Start infusie NaCl 0,9% 500 ml | 13-12-2026 09:00:00"), screen);
            // The view model's result object carries the approval.
            Assert.True(approval.ResultObject.IsApproved);
        }

        [Fact]
        public void InfusionActionDoubleApprovalCodeAdministersAndFinalizes()
        {
            // Opens the double approval code view for action AA1.
            var code = _app.Open<AdministerActionDoubleApprovalCodeViewModel>("AdministerAction/ShowAdministerActionDoubleApprovalCodeView", InfusionAction());
            // The code shown is the draft's code.
            var screen = _app.Do("wait 10 AACTDBCRDRFTAA1");
            // Administering from the code view returns to the clinic page.
            _app.Do("Administer", "wait 10 Clinic");
            _app.Home();

            Assert.Contains("AACTDBCRDRFTAA1", screen);
            // The result object is administered after the tap.
            Assert.True(code.ResultObject.IsAdministered);
        }

        [Fact]
        public void AnAdministrationOpensByItsId()
        {
            // ShowObject leaves the location and scan type out (null).
            _app.Run("Administration/ShowObject", new HiXObjectReference("MEDICAT_DEELLST", "ADM1"));
            // ADM1's page shows its amount once loaded.
            var administration = (AdministrationViewModel)Current("Amount: 1");
            _app.Home();

            // The view model's object is the one named by the reference, with a single id.
            Assert.Equal("ADM1", administration.CurrentObject.ObjectId.ObjectIds.Single());
        }

        [Fact]
        public void AnInfusionsRateIsEditedWhileItsDosageIsNotSet()
        {
            // ADM5's dosage and total dosage are empty; the edit sends them as unset, with the new rate.
            _app.Run("Administration/ShowObject", new HiXObjectReference("MEDICAT_DEELLST", "ADM5"));
            // ADM5's page is ready when its Notes section shows.
            var administration = (AdministrationViewModel)Current("Notes");
            // Passes the Rate field as the command's parameter, so the dosage editor edits the
            // rate.
            _app.OnLoop(() => { administration.EditDosageCommand.Execute(administration.CurrentObject["Rate"]); return Task.FromResult(0); });
            // Enters 60 in the editor and confirms.
            _app.Do("wait 10 Dosage", "type 1 60", "OK", "wait 10 Notes");
            // The rate is read on the UI loop after the edit is confirmed.
            var rate = _app.OnLoop(() => Task.FromResult(administration.CurrentObject.Rate));
            _app.Home();

            Assert.Equal(60.0, rate);
        }

        [Fact]
        public void MovingAnAdministrationStoresTheNewMomentAndClosesIt()
        {
            Administrations();
            // Opens the 08:00 administration and taps Move.
            _app.Do("wait 15 14:00", "08:00", "wait 10 Notes", "Move");
            // The move view is ready when its Note field shows.
            var move = (MoveAdministrationViewModel)Current("Note");
            // The new time goes into field 2; OK stores the move and closes back to the list.
            _app.Do("type 2 11:30", "OK", "wait 10 Infusies");
            // The list is captured once the moved time appears as a button.
            var list = _app.Do("wait 10 11:30 (button)");
            // Reopening the moved item gives a fresh view model to compare with the move's object.
            _app.Do("11:30");
            var reread = (AdministrationViewModel)Current("Notes");
            // Both the move's object and the reread's object hold the administration moment.
            var times = (move.CurrentObject["ToedienDatumTijd"].Value, reread.CurrentObject["ToedienDatumTijd"].Value);
            // Moving it back to 08:00 leaves the list as the other tests read it.
            var back = _app.Do("Move", "wait 10 Note", "type 2 08:00", "OK", "wait 10 Infusies", "wait 10 08:00 (button)");
            _app.Home();

            // Today at 11.5 hours is 11:30, matching the typed time; the expected values are boxed
            // so they compare with the object-typed field values.
            Assert.Equal(((object)System.DateTime.Today.AddHours(11.5), (object)System.DateTime.Today.AddHours(11.5)), times);
            // The old time is gone from the list after the move.
            Assert.DoesNotContain("08:00", list);
            Assert.DoesNotContain("11:30", back);
        }

        [Fact]
        public void ScanningAnAdministrationsDoubleApprovalCodeOpensItsApproval()
        {
            Administrations();
            // Opens the scan page from the administrations list.
            _app.Do("wait 15 Infusies", "Scan", "wait 10 Barcode");
            // A code of no known form is reported as not recognised.
            var unknown = _app.Do("type 1 XYZ-1", "OK", "wait 10 not recognised");
            // A double approval code for ADM1 opens its approval page.
            var approval = _app.Do("type 1 ADBCRADM1", "OK", "wait 10 Approve");
            // Approving closes the approval page, leaving the scan page.
            var approved = _app.Do("Approve", "wait 10 Scan medication");
            _app.Home();

            Assert.Contains("The barcode was not recognised.", unknown);
            // The section after the administration header lists the product of ADM1.
            Assert.Contains("] Paracetamol 500 mg tablet | ", approval.Split("-- Administration --")[1]);
            Assert.Contains("Amount | 1", approval);
            Assert.DoesNotContain("Approve", approved);
        }

        [Fact]
        public void AdministrationDoubleApprovalCodeAdministersWhenApproved()
        {
            // Passes ADM1, read read-only, and a scan type reference with id N.
            _app.Run("Administration/ShowAdministrationDoubleApprovalCode", ReadOnlyAdministration(), new HiXObjectReference("MEDICAT_SCANTYPE", "N"));
            // The code shown is the one for ADM1.
            var screen = _app.Do("wait 10 ADBCRADM1");
            // Administering from the code view returns to the clinic page.
            _app.Do("Administer", "wait 10 Clinic");
            // The stand-in keeps ADM1 given; undone, it is as the other tests read it.
            _app.OnLoop(async () => await AdministrationRepository.Instance.UndoAdministration(new HiXObjectReference("MEDICAT_DEELLST", "ADM1")).ExecuteAsync());
            _app.Home();

            Assert.Contains("ADBCRADM1", screen);
        }

        [Fact]
        public void AScannedBarcodeWithoutResultIsKeptAsBatchNumber()
        {
            // The scan route takes no patient, so the patient is selected first.
            Patient();
            // The scan view model is kept to read the batch number it stored.
            var scan = _app.Open<AdministrationScanViewModel>("Administration/ShowAdministrationScan", ReadOnlyAdministration());
            // An unknown barcode leads to the question whether to keep it as a batch number.
            var question = _app.Do("wait 10 Barcode", "type 1 CH-4711", "OK", "wait 10 chargenummer");
            // Ja answers the question and returns to the clinic page.
            _app.Do("Ja", "wait 10 Clinic");
            // The administration reads back given with that batch number; its Undo leaves it as the other tests read it.
            Administrations();
            // Reopens 08:00 to read the stored batch number.
            var reread = _app.Do("wait 15 14:00", "08:00", "wait 10 Notes");
            // Undo asks for confirmation and reverts the administration.
            _app.Do("Undo", "wait 10 Undo this", "Yes", "wait 10 Infusies");
            _app.Home();

            Assert.Contains("Geen resultaat gevonden", question);
            Assert.Equal("CH-4711", scan.CurrentObject.BatchNumber);
            Assert.Contains("entry: \"CH-4711\"", reread);
            // Administered, the 08:00 administration shows its Administer button disabled.
            Assert.Contains("Administer (button) (disabled)", reread);
        }

        [Fact]
        public void PrescribingWithFreeInputKeepsTheTypedValuesAndListsTheNewPrescription()
        {
            // Patient 1000002: the stand-in keeps the new prescription in that patient's lists only.
            _app.SelectPatient("1000002");
            // Opens tab 4 of the patient, starts a prescription, and picks the free-input product.
            _app.Do("wait 15 Bakker", "4", "wait 10 Prescribe", "Prescribe", "wait 10 vrije invoer", "Morfine 10 mg/ml injectie, vrije invoer", "wait 15 Frequency");
            // The edit view is ready when its maximum field shows.
            var edit = (PrescriptionEditViewModel)Current("Maximale");
            // Leaving each entry sends its value (AlterStartTime, AlterStartDate, AlterAsNeeded, AlterFrequency, AlterDosageAmount, AlterNote); the draft that
            // comes back keeps them. The draft's stop is read-only.
            var start = AppFixture.Moved("20-12-2026");
            // Enters the time, the date, the frequency, the dosage (with a decimal comma) and the
            // note; the last wait confirms the note was sent.
            var typed = _app.Do("type 2 14:35", "type 1 " + start, "5", "type 6 3", "type 7 7,5", "type 8 Bij pijn", "type 7 7,5", "wait 10 entry: \"Bij pijn\"");
            // Reads back the frequency amount, dosage and note from the draft's schema on the UI
            // loop.
            var kept = _app.OnLoop(() => Task.FromResult((edit.EditableObjectModel.Schema.Frequency["FrequencyAmount"].Value, edit.EditableObjectModel.Schema["DosageAmount"].Value, edit.EditableObjectModel.Schema["Note"].Value)));
            // Prescribe saves and returns to the list, which shows the new prescription.
            var done = _app.Do("Prescribe", "wait 10 Stopped and completed");
            // Refreshed, 1000002's lists (the data file has none of its own) hold it once, under "Active".
            var lists = PrescriptionLists("1000002", waitFor: "Morfine");
            // Selecting the patient again returns to its page for the delete below.
            _app.SelectPatient("1000002");
            // The stand-in keeps the new prescription: deleting it leaves the other tests' lists as they were.
            _app.Do("4", "wait 10 Morfine", "Morfine 10 mg/ml injectie | 3 dd 7.5 mg");
            // The prescription's schema field holds the stored schema as an object model.
            var schema = (ObjectModel)((PrescriptionViewModel)Current("Delete")).CurrentObject["Schema"].Value;
            // Deleting the new prescription restores the lists the other tests read.
            var deleted = _app.Do("Delete", "wait 10 Delete this prescription?", "Yes", "wait 10 Stopped and completed");
            _app.Home();

            // The regex checks the entered start date and time, the disabled stop date and time,
            // the as-needed switch, and the frequency, in screen order.
            Assert.Matches($"\\[1] date: {start}\n +Start time\n +\\[2] time: 14:35\n +Stop date\n +\\[3] date: .* \\(disabled\\)\n +Stop time\n +\\[4] time: .* \\(disabled\\)\n +As needed\n +\\[5] switch: off\n +Frequency\n +\\[6] entry: \"3\"", typed);
            // The stored date and time are formatted to match the typed date plus the time; the
            // as-needed flag is boxed to compare with the object value.
            Assert.Equal((start + " 14:35", (object)false), (((DateTime)schema["StartDate"].Value).ToString("dd-MM-yyyy") + ((DateTime)schema["StartTime"].Value).ToString(" HH:mm"), schema["AsNeeded"].Value));
            // The expected values are boxed to match the object-typed field values.
            Assert.Equal(((object)3.0, (object)7.5, (object)"Bij pijn"), kept);
            Assert.DoesNotContain("An error occurred", done);
            Assert.Contains("Morfine 10 mg/ml injectie | 3 dd 7.5 mg", done);
            // The new item is listed once, before the Planned heading, and the other patient's
            // Omeprazol is absent.
            Assert.True(lists.IndexOf("Morfine") < lists.IndexOf("Planned") && lists.IndexOf("Morfine") == lists.LastIndexOf("Morfine") && !lists.Contains("Omeprazol"), lists);
            Assert.DoesNotContain("Morfine", deleted);
        }

        [Fact]
        public void FreeInputPrescriptionsWithTheOfferedDosageAreEachTheirOwnAndKeptForTheirPatient()
        {
            // The offered dosage (5) left as it is; the call answers the draft, and each prescription is 1000002's own.
            _app.SelectPatient("1000002");
            // Prescribes the free-input product twice, once per frequency, keeping the offered
            // dosage.
            foreach (var frequency in new[] { "4", "2" })
                _app.Do("wait 15 Bakker", "4", "wait 10 Prescribe", "Prescribe", "wait 10 vrije invoer", "Morfine 10 mg/ml injectie, vrije invoer", "wait 15 Frequency", "type 6 " + frequency, "Prescribe", "wait 10 Stopped and completed");
            // The screen after both prescriptions shows this patient's list.
            var lists = _app.Screen;
            // The first patient's refreshed lists are expected to hold neither new prescription.
            var first = PrescriptionLists();
            // Deleting them leaves the other tests' lists as they were.
            _app.SelectPatient("1000002");
            // Deletes each new prescription by its list text so the lists go back to what the
            // other tests read.
            foreach (var frequency in new[] { "4", "2" })
                _app.Do("4", "wait 10 Morfine", "Morfine 10 mg/ml injectie | zo nodig " + frequency + " dd 5 mg", "wait 10 Delete", "Delete", "wait 10 Delete this prescription?", "Yes", "wait 10 Stopped and completed");
            _app.Home();

            // Each frequency gives its own list entry with the offered 5 mg dosage.
            Assert.Contains("Morfine 10 mg/ml injectie | zo nodig 4 dd 5 mg", lists);
            Assert.Contains("Morfine 10 mg/ml injectie | zo nodig 2 dd 5 mg", lists);
            // None of the new prescriptions is listed for the first patient.
            Assert.DoesNotContain("Morfine", first);
        }

        [Fact]
        public void AnAdministrationIconTakesTheOpacityOfItsStyle()
        {
            // A fixed base64 image payload is used as the icon's image bytes.
            var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
            // A plain image field under the status icon name, holding that image with an image
            // key.
            var field = new ZenreNor.Tests.Core.PlainField("StatusIcon", ExchangeFieldValueType.Image, new HiXImageValue(new HiXImageKey("IMAGELIB_ICON", "Status"), png));

            // The icon is built on the UI loop from the field and a style whose opacity is 0.4.
            var icon = _app.OnLoop(() => Task.FromResult(IconCreator.FromField(field, new IconStyle { Opacity = 0.4 })));

            // The icon's opacity comes from the style.
            Assert.Equal(0.4, icon.Opacity);
        }
    }
}
