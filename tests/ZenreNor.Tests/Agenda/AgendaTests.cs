using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Agenda.ViewModels;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Tests.Shell;

namespace ZenreNor.Tests.Agenda
{
    /// <summary>
    /// The agenda module's jobs on the fixture's app, on the agenda records of stubs/Server/data.json. Each leaves the
    /// app on the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class AgendaTests : IDisposable
    {
        private readonly AppFixture _app;

        public AgendaTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        /// <summary>Opens the agenda and picks the agenda and sub-agenda (by their place in the option sheets) and the day (else today) in its filters, then waits for a text it shows (else the day's group appointment or the empty list's text).</summary>
        private SelectPatientByMyAppointmentViewModel AgendaOf(string subAgenda, string day = null, string shows = null)
        {
            var viewModel = _app.Open<SelectPatientByMyAppointmentViewModel>("Agenda/SelectPatientByAgendaView");
            // Tapped by its image's name: the day's list may still arrive and number the screen anew.
            string filters = Regex.Match(_app.Do("wait 5 ic_filter"), @"\[ic_filter\w*\.png\](?= \(button\))").Value;
            _app.Do(filters, "wait 5 Sub-agenda", "1", "wait 5 Hartfalen poli", "1", "wait 5 Sub-agenda", "2", "wait 5 Spreekuur Dr. Smit", subAgenda, "wait 5 Sub-agenda");
            _app.Do((day == null ? new string[0] : new[] { "type 3 " + day }).Concat(new[] { "Apply", "wait 5 " + (shows ?? (subAgenda == "1" ? "Hartrevalidatie" : "No appointments found.")) }).ToArray());
            return viewModel;
        }

        /// <summary>Opens my homecare route (as the form "Wijkzorg" shows it) and runs the commands on it.</summary>
        private string Route(params string[] commands)
        {
            _app.Run("Appointment/ShowHomecareAppointmentsView");
            return _app.Do(commands);
        }

        /// <summary>Opens the visit AF8's homecare start page (under More once the user's tab order was saved), then runs the commands.</summary>
        private string Visit(params string[] commands)
        {
            if (Route("wait 15 Medicatie toedienen", "00:00 | Medicatie toedienen", "wait 15 Jansen, P. | 1000001").Contains("tabs: [1] Consultverslag aanmaken"))
                _app.Do("5", "wait 10 Start page", "Start page");
            return _app.Do(commands);
        }

        private static List<T> Groups<T>(object dataSource) => ((IEnumerable<T>)dataSource).ToList();

        /// <summary>The slots of the first sub-agenda's day: Jansen, Visser and the group appointment.</summary>
        private List<IAppointmentSlot> Slots() => Groups<IGrouping<string, IAppointmentSlot>>(AgendaOf("1").DataProvider.DataSource).SelectMany(group => group).ToList();

        [Fact]
        public void AgendaShowsTheDaysAppointmentsGroupedByLocation()
        {
            var groups = Groups<IGrouping<string, IAppointmentSlot>>(AgendaOf("1").DataProvider.DataSource);

            Assert.Equal(new[] { "Poli A", "Poli B" }, groups.Select(group => group.Key));
            Assert.Equal(new[] { "Visser, T.", "Hartrevalidatie (groep)" }, groups[1].Select(slot => slot.PatientListName));
            Assert.Contains("Jansen, P. | 09:00 | Spreekuur Dr. Smit", _app.Screen);
            // ">" lists the next day (none: the stock slots are today's), "<" today's again.
            Assert.DoesNotContain("Visser, T.", _app.Do(">", "wait 5 No appointments found."));
            Assert.Contains("Visser, T.", _app.Do("<", "wait 5 Hartrevalidatie"));
        }

        /// <summary>A failed re-read of my route (HomecareAppointmentsViewModel's toast) says that the download failed; the download's question keeps its own text.</summary>
        [Fact]
        public void AFailedRouteRefreshToastSaysTheDownloadFailed()
        {
            var resources = ServiceLocator.Default.GetService<ZenreNor.Mobile.Core.Services.Interface.IResourceService>();

            Assert.Equal("Download failed", resources.GetResource("Errors", "DownloadFailed_Short"));
            Assert.Equal("Download again?", resources.GetResource("Errors", "DownloadError_Title"));
        }

        [Fact]
        public void AgendaWithoutAppointmentsSaysSo()
        {
            var viewModel = AgendaOf("2");

            Assert.True(viewModel.NoDataFound);
            Assert.Contains("No appointments found.", _app.Screen);
        }

        /// <summary>Another agenda in the filters leaves no sub-agenda of the first chosen (Dr. Smit stayed and his day was listed under Hartfalen poli).</summary>
        [Fact]
        public void AnotherAgendaClearsTheSubAgendaOfTheFirst()
        {
            AgendaOf("1");
            string filters = Regex.Match(_app.Screen, @"\[(\d+)\] \[ic_filter\w*\.png\] \(button\)").Groups[1].Value;

            Assert.DoesNotContain("Spreekuur Dr. Smit", _app.Do(filters, "wait 5 Sub-agenda", "1", "wait 5 Hartfalen poli", "Hartfalen poli", "wait 5 Sub-agenda"));
            Assert.Contains("Select an agenda and a sub-agenda.", _app.Do("Apply", "wait 5 Select an agenda"));
        }

        [Fact]
        public void PatientAppointmentTabsSortTheirDays()
        {
            _app.SelectPatient("1000001");
            var upcoming = _app.Open<UpcomingPatientAppointmentsTabViewModel>("PatientAppointments/UpcomingPatientAppointmentsTabView", new object[] { null });
            _app.Do("wait 5 Controle");
            var past = _app.Open<PastPatientAppointmentsTabViewModel>("PatientAppointments/PastPatientAppointmentsTabView", new object[] { null });
            _app.Do("wait 5 Echo");
            var waiting = _app.Open<WaitingListPatientAppointmentsTabViewModel>("PatientAppointments/WaitingListPatientAppointmentsTabView", new object[] { null });
            _app.Do("wait 5 Fietstest");

            Assert.Equal(new[] { AppFixture.Day(2026, 12, 13), AppFixture.Day(2027, 1, 20) }, Groups<IGrouping<DateTime, IAppointment>>(upcoming.DataProvider.DataSource).Select(group => group.Key));
            Assert.Equal(new[] { AppFixture.Day(2026, 6, 2), AppFixture.Day(2025, 11, 5) }, Groups<IGrouping<DateTime, IAppointment>>(past.DataProvider.DataSource).Select(group => group.Key));
            Assert.Equal(AppFixture.Day(2026, 11, 30), Groups<IGrouping<DateTime, IWaitingListAppointment>>(waiting.DataProvider.DataSource).Single().Key);
        }

        [Fact]
        public void PatientAppointmentsPageOpensAnAppointmentsDetailsAndItsEdit()
        {
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            Assert.Contains("Waiting list", _app.Do("wait 10 Fietstest"));

            string details = _app.Do("ECG", "wait 10 Cancel appointment");

            Assert.Contains(AppFixture.Moved("20-01-2027"), details);
            string edit = _app.Do("Edit", "wait 10 15 min");
            Assert.Contains("picker Agenda: Cardiologie poli", edit);
            Assert.Contains("15 min (button)", edit);
            // A past appointment of the other agenda (AG2) opens with its sub-agenda, code, location and plan.
            string intake = _app.Do("back", "wait 10 Cancel appointment", "back", "wait 10 Intake", "Intake", "wait 10 Cancel appointment", "Edit", "wait 10 Location: Poli A");
            Assert.Contains("picker Sub-agenda: Hartfalenspreekuur", intake);
            Assert.Contains("45 min (button)", intake);
        }

        /// <summary>Visser (opened from the Emergency room) lists its appointment of the agenda, AF2, in its patient appointments (it had none).</summary>
        [Fact]
        public void AnotherPatientsAppointmentsListItsAppointmentOfTheAgenda()
        {
            _app.Run("EmergencyRoom/ShowRegistrationsOverviewView");
            _app.Do("wait 15 Visser, T. | 1000003", "Visser, T. | 1000003", "wait 20 Emergency reason", "1", "wait 20 + (button)");
            Assert.Contains("[7] Eerste consult\n", _app.Do("5", "wait 15 Patient appointments", "Patient appointments", "wait 15 Waiting list"));
        }

        /// <summary>Visser's appointment authorized from the agenda stays Visser's: it joins no other patient's appointments (1000001's Future listed it as "Unknown").</summary>
        [Fact]
        public void AnAuthorizedAppointmentStaysItsPatients()
        {
            AgendaOf("1");
            // Visser's row by its place (another test moves its time).
            _app.Do("hold " + Regex.Match(_app.Screen, @"\[(\d+)\] Visser, T\.").Groups[1].Value, "Authorize appointment", "wait 10 Spoedeisende behandeling", "Spoedeisende behandeling", "wait 10 min (button)", "Authorize", "wait 10 Poli B");
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");

            Assert.DoesNotContain("Unknown", _app.Do("wait 10 Fietstest"));
        }

        [Fact]
        public void HomecareOverviewListsTheRoutesAndTheirActivities()
        {
            var overviews = _app.Open<HomecareActivityOverviewViewModel>("HomecareActivityOverview/HomecareActivityOverviewsView");
            _app.Do(AppFixture.Moved("wait 5 11-12-2026"));
            var overview = ((IEnumerable<IHomecareActivitiesOverview>)overviews.DataProvider.DataSource).Single();
            var past = _app.Open<PastHomecareAppointmentsViewModel>("HomecareActivityOverview/PastHomecareAppointmentsView", overview);
            _app.Do("wait 5 | Wijkzorg");

            Assert.Equal(AppFixture.Day(2026, 12, 11), overview.Date);
            Assert.Equal("Wijkzorg", ((IEnumerable<IAppointmentSlot>)past.DataProvider.DataSource).Single().SubAgendaName);
        }

        [Fact]
        public void CancellationReasonsAreListed()
        {
            _app.Run("Appointment/AppointmentCancellationReasonsModal");

            Assert.Contains("Arts afwezig", _app.Do("wait 5 Patiënt ziek"));
        }

        /// <summary>Marking an appointment not complete without a reason still names the appointment (in its cache key, as in its call).</summary>
        [Fact]
        public void NotCompleteWithoutAReasonKeepsItsAppointment()
        {
            var appointment = new HiXObjectReference("AGENDA_AFSPRAAK", "AF8");
            ISupportsCache call = new MarkAppointmentAsNotCompleteWithReasonServiceCallDefinition(appointment, null);

            Assert.Equal(appointment, call.Inputs.First().UntypedValue);
        }

        /// <summary>An agenda's mutation reasons downloaded for two mutation types are read offline each for its own type.</summary>
        [Fact]
        public void OfflineMutationReasonsAreTheDownloadedOnesOfTheirType()
        {
            string Reasons(IAgenda agenda, AppointmentMutationReasonType type, bool offline) => _app.OnLoop(async () =>
            {
                var caller = CancelReasonRepository.Instance.GetMutationReasonsOfTypeForAgenda(agenda, type);
                var context = offline ? new ServiceCallContext { IsOffline = true } : new ServiceCallContext { IsOffline = false, UseCache = true };
                context.Seal();
                caller.Context = context;
                return string.Join(", ", (await caller.ExecuteAsync()).Result.Select(reason => reason.Description));
            });
            var agenda = _app.OnLoop(async () => (await ServiceLocator.Default.GetService<ZenreNor.Mobile.Core.Services.Interface.IRepositoryService>()
                .GetRepository<ZenreNor.Mobile.Modules.Agenda.Publics.Repositories.IAgendaRepository>().MyAgendasServiceCaller().ExecuteAsync()).Result.First(a => a.ObjectId.ObjectIds.Single() == "AG1"));

            Assert.Equal("Verhinderd, Opgenomen", Reasons(agenda, AppointmentMutationReasonType.Cancel, false));
            Assert.Equal("Op verzoek patiënt, Spreekuur verzet", Reasons(agenda, AppointmentMutationReasonType.Movement, false));
            Assert.Equal("Verhinderd, Opgenomen", Reasons(agenda, AppointmentMutationReasonType.Cancel, true));
        }

        [Fact]
        public void HomecareFormsRefuseAnEndNotAfterTheStart()
        {
            _app.Run("IndirectTime/AddIndirectTimeView", null, new TimeWindow(DateTime.Today), false);
            string picker = Regex.Match(_app.Do("wait 5 Activity type"), @"\[(\d+)\] picker Activity type").Groups[1].Value;
            Assert.Contains("Reistijd", _app.Do(picker, "wait 5 Administratie"));
            Assert.Contains("Choose an activity type and an end after the start.", _app.Do("Cancel", "Save", "wait 5 end after"));
            _app.Home();
            _app.Run("NonClientActivities/AddNonClientActivityView", null, new TimeWindow(DateTime.Today), false);
            Assert.Contains("Choose an activity and a contract, and an end after the start.", _app.Do("wait 5 New activity", "Save", "wait 5 end after"));
            _app.Home();
            _app.Run("Appointment/HomecarePatientArrrivalAndDepartureTimeSelectionView", TimeSpan.FromHours(9), TimeSpan.FromHours(8));
            Assert.Contains("The departure time is before the arrival time.", _app.Do("wait 5 Departure", "Save", "wait 5 departure time is"));
        }

        [Fact]
        public void NewAppointmentWithoutItsFieldsGivesTheAppsMessage()
        {
            _app.Open<AddAppointmentViewModel>("Appointment/AddAppointmentView");

            Assert.Contains("Fill in all required fields.", _app.Do("wait 5 Smit", "Save", "wait 5 required"));
        }

        /// <summary>
        /// Tapping the group appointment on the agenda (no patient chosen) lists the group's appointments. Its authorization lists the
        /// group's patients, not the patient opened last; a patient's DBC and reason saved there show on the next read. Its edit
        /// form shows its plan, and its save keeps the group's row.
        /// </summary>
        [Fact]
        public void GroupAppointmentListsItsPatients()
        {
            _app.SelectPatient("1000002");
            _app.Home();
            AgendaOf("1");

            string patients = _app.Do("hold Hartrevalidatie (groep) | 11:00 | Spreekuur Dr. Smit", "Authorize appointment", "wait 5 min (button)");
            Assert.Contains("1000001 (button)", patients);
            Assert.Contains("1000002 (button)", patients);
            // Each patient's own DBCs (1000002's too) are offered; 1000001's values stay after 1000002's save (read in 1000002's context).
            _app.Do("1000001", "wait 5 DBC", "type 2 Hartfalen", "type 3 Opgenomen", "Save", "wait 5 Resources",
                "1000002", "wait 5 DBC", "type 2 Hartklepgebrek", "1", "Save", "wait 5 Resources", "X", "wait 5 Poli A");
            Assert.Contains("picker Reason: Opgenomen", _app.Do("hold Hartrevalidatie (groep) | 11:00 | Spreekuur Dr. Smit", "Authorize appointment", "wait 5 min (button)", "1000001", "wait 5 DBC"));
            // The group's own authorization: its code (its physician is the group's), kept for the next read.
            _app.Do("X", "wait 5 Resources", "type 1 Controle uitgebreid", "Authorize", "wait 5 Poli A");
            Assert.Contains("picker Appointment code: Controle uitgebreid", _app.Do("hold Hartrevalidatie (groep) | 11:00 | Spreekuur Dr. Smit", "Authorize appointment", "wait 5 min (button)"));
            _app.Do("X", "wait 5 Poli A");
            // Its edit form shows its plan; a saved description keeps the group's row (its slot is no patient's).
            string edit = _app.Do("hold Hartrevalidatie (groep) | 11:00 | Spreekuur Dr. Smit", "Appointment details", "wait 5 Groepsles", "Edit", "wait 10 Poli B");
            Assert.Contains("time: 11:00\n", edit);
            Assert.Contains("45 min (button)", edit);
            _app.Do("type 11 Groepsles hart", "Save", "wait 10 Groepsles hart", "X", "wait 5 Poli A");

            Assert.Contains("1000002 | Groepsles Bakker-de Wit", _app.Do("Hartrevalidatie (groep) | 11:00 | Spreekuur Dr. Smit", "wait 5 Bakker"));
        }

        /// <summary>
        /// A long press offers the appointment's details (of its patient; its edit form shows its plan) and its authorization: the patient's DBC and reason
        /// (SetPatientAuthorizationValues) and the resource's direct time (SetResourceAuthorizationValues) save, as does the code that
        /// Authorize posts (AuthorizeAppointment), each shown on the next read.
        /// </summary>
        [Fact]
        public void AuthorizeAppointmentOpensFromALongPressWithItsPatientsAndResourcesAndSaves()
        {
            AgendaOf("1");
            Assert.Contains("Controle", _app.Do("hold Jansen, P. | 09:00 | Spreekuur Dr. Smit", "Appointment details", "wait 5 Nuchter komen."));
            // Its edit form (the agenda's appointment) shows its plan.
            string edit = _app.Do("Edit", "wait 10 Poli A");
            Assert.Contains("date: " + AppFixture.Moved("13-12-2026") + "\n", edit);
            Assert.Contains("time: 09:00\n", edit);
            Assert.Contains("15 min (button)", edit);
            // Visser's (by the emergency procedure) too, and a moved time saves with its move reason.
            edit = _app.Do("X", "wait 5 Cancel appointment", "X", "wait 5 Jansen", "hold Visser, T. | 09:30 | Spreekuur Dr. Smit", "Appointment details",
                "wait 10 Spoedeisende behandeling", "Spoedeisende behandeling", "wait 10 Eerste consult", "Edit", "wait 10 Poli B");
            Assert.Contains("time: 09:30\n", edit);
            Assert.Matches(@"-- Poli B --\n\s+\[\d+\] Visser, T\. \| 09:40 \| Spreekuur Dr\. Smit\n", _app.Do("type 7 09:40", "Save", "wait 5 Op verzoek patiënt", "Op verzoek patiënt", "Save",
                "wait 10 09:40", "X", "wait 5 Jansen"));
            _app.Do("hold Jansen, P. | 09:00 | Spreekuur Dr. Smit", "Authorize appointment", "wait 5 20 min");

            string patient = _app.Do("1000001", "wait 5 DBC");
            Assert.Contains("picker DBC: Hartfalen", patient);
            Assert.Contains("picker Reason: Opgenomen", patient);
            Assert.Contains("25 min", _app.Do("type 2 Pijn op de borst", "type 3 Verhinderd", "Save", "wait 5 20 min", "20 min", "wait 5 Time validated", "type 1 25", "Save", "wait 5 25 min"));

            // The next read shows the saved values.
            Assert.Contains("25 min", _app.Do("X", "wait 5 Jansen", "hold Jansen, P. | 09:00 | Spreekuur Dr. Smit", "Authorize appointment", "wait 5 min (button)"));
            patient = _app.Do("1000001", "wait 5 DBC");
            Assert.Contains("picker DBC: Pijn op de borst", patient);
            Assert.Contains("picker Reason: Verhinderd", patient);
            Assert.Contains("Poli A", _app.Do("X", "wait 5 Resources", "type 1 Controle uitgebreid", "Authorize", "wait 5 Poli A"));
            Assert.Contains("picker Appointment code: Controle uitgebreid", _app.Do("hold Jansen, P. | 09:00 | Spreekuur Dr. Smit", "Authorize appointment", "wait 5 min (button)"));

            // The appointment's edit form offers the authorized code among its sub-agenda's codes.
            _app.Home();
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            edit = _app.Do("wait 10 Fietstest", "Controle", "wait 10 Cancel appointment", "Edit", "wait 10 Poli A");
            Assert.Contains("picker Appointment code: Controle uitgebreid", edit);
            // Its memo is the agenda's; an edited one is kept.
            Assert.Contains("editor: \"Nuchter komen.\"", edit);
            Assert.Contains("Zonder bril komen", _app.Do("type 12 Zonder bril komen", "Save", "wait 10 Zonder bril komen"));

            // The agenda's appointment shows it too after another patient was opened.
            _app.SelectPatient("1000002");
            _app.Home();
            AgendaOf("1");
            Assert.Contains("Zonder bril komen", _app.Do("hold Jansen, P. | 09:00 | Spreekuur Dr. Smit", "Appointment details", "wait 5 Controle", "wait 5 komen"));
        }

        /// <summary>
        /// Cancelling asks the agenda's cancel reasons (its settings register one); the chosen reason is saved with the
        /// cancel (CancelAppointment) and the appointment leaves the upcoming list; the next cancel offers the reasons again.
        /// </summary>
        [Fact]
        public void CancelledAppointmentLeavesTheUpcomingList()
        {
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            Assert.Contains("Opgenomen", _app.Do("wait 10 Fietstest", "Uitslaggesprek", "wait 10 Cancel appointment", "Cancel appointment", "wait 5 Verhinderd"));

            string appointments = _app.Do("Verhinderd", "Save", "wait 5 Fietstest");

            Assert.Contains("Controle", appointments);
            Assert.DoesNotContain("Uitslaggesprek", appointments);
            Assert.Contains("Verhinderd", _app.Do("Controle", "wait 10 Cancel appointment", "Cancel appointment", "wait 5 Opgenomen"));
        }

        /// <summary>The edit form's time slots are grouped under their day; a chosen slot fills the form's date and time.</summary>
        [Fact]
        public void ChosenTimeSlotFillsTheEditForm()
        {
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            string slots = _app.Do("wait 10 Fietstest", "ECG", "wait 10 Cancel appointment", "Edit", "wait 10 15 min", "wait 5 Functieafdeling", "type 2 Spreekuur Dr. Smit", "wait 5 Location: (Location)",
                "Select time slot", AppFixture.Moved("wait 5 15-12-2026"));
            Assert.Contains(AppFixture.Moved("-- 14-12-2026 --"), slots);

            string slot = Regex.Match(slots, @"\[(\d+)\] " + AppFixture.Moved("14-12-2026") + " 10:00").Groups[1].Value;
            string form = _app.Do(slot, "wait 5 time: 10:00", "wait 5 Poli A");
            Assert.Contains(AppFixture.Moved("date: 14-12-2026"), form);
            Assert.Contains("picker Appointment code: Controle", form);
            Assert.Contains("picker Location: Poli A", form);
        }

        /// <summary>ECG's time slots are its own free ones also after its save stored its booked slot, which joins no free slots list, nor does Intake's (Hartfalenspreekuur has none).</summary>
        [Fact]
        public void BookedSlotJoinsNoFreeSlots()
        {
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            string slots = _app.Do("wait 10 Fietstest", "ECG", "wait 10 Cancel appointment", "Edit", "wait 10 15 min", "wait 5 Functieafdeling", "Save", "wait 10 Cancel appointment",
                "Edit", "wait 10 15 min", "wait 5 Functieafdeling", "Select time slot", AppFixture.Moved("wait 5 16-12-2026 08:30"));
            Assert.Contains(AppFixture.Moved("16-12-2026 08:30") + " | ECG", slots);
            Assert.Contains("No data found", _app.Do("X", "wait 5 Edit appointment", "back", "wait 10 Cancel appointment", "back", "wait 10 Intake", "Intake", "wait 10 Cancel appointment",
                "Edit", "wait 10 Location: Poli A", "Save", "wait 10 Cancel appointment", "Edit", "wait 10 Location: Poli A", "Select time slot", "wait 5 No data found"));
        }

        /// <summary>A time slot that ECG's edit books leaves its free slots; ECG moved back (to its data's time, for the other tests), the slot is free again.</summary>
        [Fact]
        public void BookedTimeLeavesTheFreeSlotsUntilMovedAway()
        {
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            string slots = _app.Do("wait 10 Fietstest", "ECG", "wait 10 Cancel appointment", "Edit", "wait 10 15 min", "wait 5 Functieafdeling", "Select time slot", AppFixture.Moved("wait 5 16-12-2026 08:45"));
            _app.Do(Regex.Match(slots, @"\[(\d+)\] " + AppFixture.Moved("16-12-2026") + " 08:45").Groups[1].Value, "wait 5 time: 08:45", "Save", "wait 5 Op verzoek patiënt", "Op verzoek patiënt", "Save",
                "wait 10 Cancel appointment", "Edit", "wait 10 15 min", "wait 5 Functieafdeling");
            Assert.DoesNotContain("08:45 | ECG", _app.Do("Select time slot", AppFixture.Moved("wait 5 16-12-2026 08:30")));
            _app.Do("X", "wait 5 Edit appointment", "type 6 " + AppFixture.Moved("20-01-2027"), "type 7 14:15", "Save", "wait 5 Op verzoek patiënt", "Op verzoek patiënt", "Save", "wait 10 Cancel appointment");
            Assert.Contains("08:45 | ECG", _app.Do("Edit", "wait 10 15 min", "wait 5 Functieafdeling", "Select time slot", AppFixture.Moved("wait 5 16-12-2026 08:45")));
        }

        /// <summary>
        /// The edit form keeps its sub-agenda, location and description; its duration picker shows its title, and the
        /// keyboard's enter on a typed text searches it.
        /// </summary>
        [Fact]
        public void DurationPickerShowsItsTitleAndSearchesOnEnter()
        {
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            string form = _app.Do("wait 10 Fietstest", "ECG", "wait 10 Cancel appointment", "Edit", "wait 10 15 min", "wait 5 Functieafdeling");
            Assert.Contains("picker Sub-agenda: ECG", form);
            Assert.Contains("entry: \"ECG\"", form);
            Assert.Contains("== Duration ==", _app.Do("15 min", "wait 5 45 min"));

            Assert.Contains("search: \"abc\"", _app.Do("type 1 abc", "enter 1"));
            Assert.DoesNotContain("An error occurred", _app.Screen);
            Assert.Contains("picker Location: Functieafdeling", _app.Do("X", "wait 5 Edit appointment"));
        }

        [Fact]
        public void WaitingListAppointmentDetailsShowTheRegistration()
        {
            _app.SelectPatient("1000001");
            var waiting = _app.Open<WaitingListPatientAppointmentsTabViewModel>("PatientAppointments/WaitingListPatientAppointmentsTabView", new object[] { null });
            _app.Do("wait 5 Fietstest");
            _app.Run("PatientAppointments/ShowWaitingListPatientAppointmentTabDetailsView", Groups<IGrouping<DateTime, IWaitingListAppointment>>(waiting.DataProvider.DataSource).Single().Single());

            Assert.Contains(AppFixture.Moved("30-11-2026"), _app.Do(AppFixture.Moved("wait 5 30-11-2026")));
        }

        [Fact]
        public void HomecareStartPagesShowTheVisit()
        {
            var overviews = _app.Open<HomecareActivityOverviewViewModel>("HomecareActivityOverview/HomecareActivityOverviewsView");
            _app.Do(AppFixture.Moved("wait 5 11-12-2026"));
            var past = _app.Open<PastHomecareAppointmentsViewModel>("HomecareActivityOverview/PastHomecareAppointmentsView", ((IEnumerable<IHomecareActivitiesOverview>)overviews.DataProvider.DataSource).Single());
            _app.Do("wait 5 | Wijkzorg");
            var visit = ((IEnumerable<IAppointmentSlot>)past.DataProvider.DataSource).Single();
            _app.Home();

            _app.Run("HomecareActivityOverview/GetPatientActionStartPageView", visit);
            Assert.Contains("Departure 09:05", _app.Do("wait 5 Departure"));
            _app.Home();
            _app.Run("HomecareActivityOverview/GetPatientStartPageView", visit);
            Assert.Contains("More (button)", _app.Do("wait 5 More"));
            _app.Home();
            Assert.IsType<HomecarePatientRestrictedStartPageViewModel>(_app.Run("HomecareActivityOverview/GetPatientRestrictedStartPageView", visit, new ServiceCallContext()));
        }

        /// <summary>A physician's route of the day lists the visit and the non-client activity, and each opens in its form; the visit checks in on its start page; an activity added there is saved.</summary>
        [Fact]
        public void PhysiciansRouteOpensItsActivities()
        {
            // A patient's appointments answer the agenda AG1 for that patient; the route's writes that name AG1 stay the user's (listed in my route below).
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            _app.Do("wait 10 Fietstest");
            _app.Home();
            var physicians = _app.Open<SelectPhysicianByHomecareActivitiesOverviewViewModel>("HomecareActivityOverview/SelectPhysicianByHomecareActivitiesOverviewView");
            _app.Do("wait 5 ic_filter", "6", "wait 5 Apply", "1", "wait 3 Hartfalen poli", "1", "wait 3 Date", "Apply", AppFixture.Moved("wait 5 13-12-2026"));
            var details = _app.Open<HomecareActivitiesOverviewDetailsViewModel>("HomecareActivityOverview/HomecareActivitiesOverviewDetailsView",
                ((IEnumerable<IHomecareActivitiesOverview>)physicians.DataProvider.DataSource).Single(), physicians.SelectedAgenda);
            _app.Do("wait 10 ] 14:00");
            var route = ((IEnumerable<IObjectModel>)details.DataProvider.DataSource).ToList();
            var visit = route.OfType<IHomecareAppointment>().Single();
            Assert.Equal(AppFixture.Day(2026, 12, 13, 8, 30), visit.StartDateTime);
            var activity = route.OfType<IProgramPart>().Single().Program;
            // Its "Add activity" saves the user's activity with the route's agenda (AddNonClientActivityWithAgendaAndScheduleGroup); my route lists it (below).
            string At(int hour, int minute) => DateTime.Today.AddHours(hour).AddMinutes(minute).ToString("dd-MM-yyyy HH:mm:ss");
            _app.Do("Add activity", "wait 10 Contract", "type 1 Teamoverleg", "type 2 Wijkverpleging 32 uur", "type 3 Team Centrum",
                "type 4 " + At(17, 50), "type 5 " + At(18, 20), "type 6 Casuistiek bespreking", "Save", "wait 10 Add activity (button)");
            // The visit (AF6) opens on its homecare start page (under More once the user's tab order was saved) and checks in.
            if (!_app.Do("08:30 | Steunkousen", "wait 15 Bakker-de Wit, M. | 1000002").Contains("Check in"))
                _app.Do("5", "wait 10 Start page", "Start page");
            // Its patient's attentions and isolation indications: none of patient 1000001's (AF8's).
            Assert.DoesNotContain("Sleutel bij de buren", _app.Do("wait 10 No data found"));
            Assert.Contains("Check out (button)\n", _app.Do("wait 10 Check in", "Check in", "wait 10 Check out (button)\n"));
            _app.Home();

            _app.Run("NonClientActivities/EditNonClientActivityView", null, new TimeWindow(DateTime.Now), activity, false);
            Assert.Contains(AppFixture.Moved("13-12-2026 15:00:00"), _app.Do("wait 5 Scholing"));
            // Saved, the physician's activity (HO2's NC2) stays out of my route (HO3's list takes only activities that no route of the data holds).
            _app.Do("type 8 Scholing regio Noord", "Save", "wait 5 Clinic");
            _app.Home();
            _app.Run("IndirectTime/EditIndirectTimeView", null, new TimeWindow(DateTime.Now), visit, false);
            Assert.Contains(AppFixture.Moved("13-12-2026 09:00:00"), _app.Do("wait 5 Delete"));
            _app.Home();
            _app.Run("HomecareActivityOverview/HomecareTakeOnAppointmentsFromRoutesSelectionView", new List<IHomecareAppointment> { visit });
            Assert.Contains("08:30", _app.Do("wait 5 Take on"));
            _app.Home();

            Assert.DoesNotContain("] 14:00", Route("wait 15 ] 17:50"));
            Assert.Contains("editor: \"Casuistiek bespreking\"", _app.Do("17:50", "wait 10 Edit activity"));
            _app.Do("Delete", "wait 5 Yes", "Yes", "wait 10 Add activity (button)");
        }

        [Fact]
        public void ShowActionsOpenTheirViews()
        {
            Assert.IsType<SelectPatientByMyAppointmentViewModel>(_app.Run("Agenda/ShowSelectPatientByAgendaView"));
            _app.Home();
            var overviews = Assert.IsType<HomecareActivityOverviewViewModel>(_app.Run("HomecareActivityOverview/ShowHomecareActivityOverviewsView"));
            _app.Do(AppFixture.Moved("wait 5 11-12-2026"));
            var overview = ((IEnumerable<IHomecareActivitiesOverview>)overviews.DataProvider.DataSource).Single();
            _app.Home();
            Assert.IsType<PastHomecareAppointmentsViewModel>(_app.Run("HomecareActivityOverview/ShowPastHomecareAppointmentsView", overview));
            _app.Home();
            Assert.IsType<SelectPhysicianByHomecareActivitiesOverviewViewModel>(_app.Run("HomecareActivityOverview/ShowSelectPhysicianByHomecareActivitiesOverviewView"));
        }

        /// <summary>
        /// The start page's More tab, the form "Wijkzorg": my route (Download and "Add activity" offered), a visit opening on its
        /// homecare start page, and a non-client activity's new times and memo saved (UpdateNonClientActivity), read again on opening the form
        /// again and on Refresh, which asks before it downloads again.
        /// </summary>
        [Fact]
        public void WijkzorgFormShowsMyRouteAndItsVisitsStartPage()
        {
            string route = _app.Do("5", "wait 5 Wijkzorg", "Wijkzorg", "wait 15 Medicatie toedienen");
            Assert.Contains("Download (button)\n", route);
            Assert.Contains("Add activity (button)", route);
            Assert.DoesNotContain("Data is being retrieved", route);

            // The patient page keeps the user's tab order once one was saved (the server keeps the profile): the start page is then under More.
            bool underMore = !_app.Do("00:00 | Medicatie toedienen", "wait 15 Jansen, P. | 1000001").Contains("Check in");
            if (underMore)
                _app.Do("5", "wait 10 Start page", "Start page");
            Assert.Contains("Check in (button)", _app.Do("wait 10 Check in"));
            if (underMore)
                _app.Do("back", "wait 10 Start page");

            _app.Do("X", "wait 5 Wijkzorg", "09:00", "wait 10 Edit activity", "type 1 " + AppFixture.Moved("13-12-2026 09:30:00"), "type 2 " + AppFixture.Moved("13-12-2026 15:00:00"),
                "type 3 Overleg wijk Oost", "Save", "wait 5 The activity has been changed");
            // Tapped again while its save's toast shows, the item is not left chosen (a chosen item takes no tap again).
            Assert.DoesNotContain("] * 09:", _app.Do("09:00", "wait 5 The activity has been changed"));
            // My route (HO3's activities) is read again, not taken from the app's read cache: when the form opens again, and on
            // Refresh (its download) after the times are set back.
            Assert.Contains("] 09:30\n", _app.Do("back", "wait 5 Wijkzorg", "Wijkzorg", "wait 15 ] 09:30"));
            Assert.Contains("editor: \"Overleg wijk Oost\"", _app.Do("09:30", "wait 10 Edit activity"));
            _app.Do("type 1 " + AppFixture.Moved("13-12-2026 09:00:00"), "type 2 " + AppFixture.Moved("13-12-2026 23:00:00"), "Save", "wait 5 Download (button)");
            Assert.Contains("] 09:00\n", _app.Do("Refresh", "wait 10 ] 09:00"));
            // Refresh over that download first asks whether to download again, which removes the data downloaded before.
            Assert.Contains("will be removed. Do you want to download again?", _app.Do("Refresh", "wait 10 Download again?"));
            _app.Do("Cancel");
            _app.Home();
            _app.Do("1", "wait 5 Clinic");
        }

        /// <summary>A visit's homecare start page (Wijkzorg, my route) shows the Dcr HOMATT attentions (with Add) and the isolation indications, each row once, and no transfers where the visit has none.</summary>
        [Fact]
        public void HomecareStartPageShowsTheAttentionsAndIsolation()
        {
            string page = Visit("wait 10 Contactisolatie");

            Assert.Matches(@"Attentions\s+\[\d+\] Add \(button\)", page);
            Assert.Single(Regex.Matches(page, @"\] Sleutel bij de buren"));
            Assert.Contains("Contactisolatie (MRSA)", page);
            Assert.DoesNotContain("Transfers", page);
        }

        /// <summary>
        /// A visit's homecare start page: Check in and Check out keep their times, the arrival and departure times are saved,
        /// "Not complete" asks a cancel reason and then offers Check in again; the visit keeps its description throughout.
        /// </summary>
        [Fact]
        public void HomecareVisitIsCheckedInAndOutAndMarkedNotComplete()
        {
            Assert.Contains("  Medicatie toedienen\n", Visit("wait 10 Check in", "Check in", "wait 5 Check out (button)\n"));
            Assert.Contains("  Medicatie toedienen\n", _app.Do("Check out", "wait 5 Arrival and departure (button)\n"));
            string times = _app.Do("Arrival and departure", "wait 5 Save", "type 1 09:10", "type 2 09:40", "Save", "wait 5 Departure 09:40");
            Assert.Contains("Arrival 09:10", times);

            string more = Regex.Match(times, @"\[(\d+)\] More \(button\)").Groups[1].Value;
            Assert.Contains("  Medicatie toedienen\n", _app.Do(more, "wait 5 Not complete", "Not complete", "wait 10 Arts afwezig", "Arts afwezig", "wait 5 Arrival 00:00"));
            Assert.Contains("[1] Check in", _app.Do(more, "wait 5 Check in"));
            _app.Do("back");
        }

        /// <summary>My route's "Add activity" offers the activities, contracts and a contract's schedule groups, and saves the activity, which my route then lists, also at a new start saved in its edit, until it is deleted.</summary>
        [Fact]
        public void HomecareAddActivityOffersTheActivitiesAndContracts()
        {
            string end = DateTime.Today.AddHours(DateTime.Now.Hour + 1).ToString("dd-MM-yyyy HH:mm:ss");
            var myRoute = (HomecareAppointmentsViewModel)_app.Run("Appointment/ShowHomecareAppointmentsView");
            string added = _app.Do("wait 15 Medicatie toedienen", "Add activity", "wait 10 Contract",
                "type 1 Scholing", "type 2 Wijkverpleging 32 uur", "type 3 Team Centrum", "type 5 " + end, "Save", "wait 10 The activity has been added");

            Assert.Contains("Add activity (button)", added);
            _app.OnLoop(async () => { await ((ISupportsRefresh)myRoute).RefreshAsync(); return 0; });
            _app.Do("wait 10 " + DateTime.Today.AddHours(DateTime.Now.Hour).ToString("HH:mm"));
            Assert.Contains(Groups<IGrouping<string, IObjectModel>>(myRoute.DataProvider.DataSource).SelectMany(group => group).OfType<IProgramPart>(), part => part.Program.Description == "Scholing");

            // A second one is an activity of its own: my route read again opens it with its own activity (deleted again).
            var start = DateTime.Today.AddHours(DateTime.Now.Hour);
            HomecareAppointmentsViewModel MyRoute() { _app.Home(); var route = (HomecareAppointmentsViewModel)_app.Run("Appointment/ShowHomecareAppointmentsView"); _app.Do("wait 15 Medicatie toedienen"); return route; }
            MyRoute();
            _app.Do("Add activity", "wait 10 Contract", "type 1 Teamoverleg", "type 2 Wijkverpleging 32 uur", "type 3 Team Centrum", "type 5 " + start.AddHours(2).ToString("dd-MM-yyyy HH:mm:ss"),
                "type 4 " + start.AddHours(1).ToString("dd-MM-yyyy HH:mm:ss"), "Save", "wait 10 The activity has been added");
            MyRoute();
            Assert.Contains("    Teamoverleg\n", _app.Do(start.AddHours(1).ToString("HH:mm"), "wait 10 Edit activity"));
            _app.Do("Delete", "wait 5 Yes", "Yes", "wait 10 Add activity (button)");
            myRoute = MyRoute();

            _app.Do(start.ToString("HH:mm"), "wait 10 Edit activity", "type 1 " + start.AddMinutes(25).ToString("dd-MM-yyyy HH:mm:ss"), "Save", "wait 10 The activity has been changed");
            _app.OnLoop(async () => { await ((ISupportsRefresh)myRoute).RefreshAsync(); return 0; });
            Assert.Contains("] " + start.AddMinutes(25).ToString("HH:mm"), _app.Do("wait 10 ] " + start.AddMinutes(25).ToString("HH:mm")));

            // Deleted (DeleteNonClientActivity), my route read again no longer lists it.
            string time = start.AddMinutes(25).ToString("HH:mm");
            _app.Home();
            string route = _app.Do("5", "wait 5 Wijkzorg", "Wijkzorg", "wait 15 ] " + time);
            _app.Do(Regex.Match(route, @"\[(\d+)\] " + time).Groups[1].Value, "wait 10 Edit activity", "Delete", "wait 5 Yes", "Yes", "wait 10 Add activity (button)");
            Assert.DoesNotContain("] " + time, Route("wait 15 Medicatie toedienen"));
        }

        /// <summary>
        /// Where non-client activities can't be changed (role "Poliklinisch arts"), my route offers "Add indirect time" (its activity
        /// types): the added entry is listed with its type; it and the entry IT1 open to edit and save, the added one listed at its new time until it is deleted;
        /// a physician's route offers it too.
        /// </summary>
        [Fact]
        public void HomecareIndirectTimeIsAddedAndEditedWhereTheCodeAllowsIt()
        {
            _app.Do("back", "Log off", "wait 15 Password", "type 1 anna-pass", "Log on", "wait 15 Choose a role", "Poliklinisch arts", "wait 15 Clinic");
            try
            {
                string route = Route("wait 15 Administratie");
                Assert.Contains("Add indirect time (button)\n", route);
                string At(int hour, int minute) => DateTime.Today.AddHours(hour).AddMinutes(minute).ToString("dd-MM-yyyy HH:mm:ss");
                _app.Do("Add indirect time", "wait 10 Activity type", "type 1 Reistijd", "type 2 " + At(11, 0), "type 3 " + At(11, 30), "Save", "wait 10 11:00 | Reistijd");

                string edit = _app.Do("10:00 | Administratie", "wait 10 Delete");
                Assert.Contains("picker Activity type: Administratie", edit);
                _app.Do("type 4 Rapportage", "Save", "wait 10 Add indirect time");
                Assert.Contains("11:10 | Reistijd", _app.Do("11:00 | Reistijd", "wait 10 Delete", "type 2 " + At(11, 10), "Save", "wait 10 11:10 | Reistijd"));
                // Opened again, it shows its saved start; deleted (DeleteBlockade), it leaves my route.
                Assert.Contains("[2] entry: \"" + At(11, 10) + "\"", _app.Do("11:10 | Reistijd", "wait 10 Delete"));
                Assert.DoesNotContain("11:10 | Reistijd", _app.Do("Delete", "wait 5 Yes", "Yes", "wait 10 Add indirect time (button)"));

                // A physician's route offers it with its agenda's activity types; the entry saved there is listed in my route (deleted again).
                var physicians = _app.Open<SelectPhysicianByHomecareActivitiesOverviewViewModel>("HomecareActivityOverview/SelectPhysicianByHomecareActivitiesOverviewView");
                _app.Do("wait 5 ic_filter", "6", "wait 5 Apply", "1", "wait 3 Hartfalen poli", "1", "wait 3 Date", "Apply", AppFixture.Moved("wait 5 13-12-2026"));
                _app.Open<HomecareActivitiesOverviewDetailsViewModel>("HomecareActivityOverview/HomecareActivitiesOverviewDetailsView",
                    ((IEnumerable<IHomecareActivitiesOverview>)physicians.DataProvider.DataSource).Single(), physicians.SelectedAgenda);
                _app.Do("wait 10 Steunkousen", "Add indirect time", "wait 10 Activity type", "type 1 Reistijd", "type 2 " + At(19, 10), "type 3 " + At(19, 40),
                    "Save", "wait 10 The indirect time has been added");
                _app.Home();
                Route("wait 15 19:10 | Reistijd", "19:10 | Reistijd", "wait 10 Delete", "Delete", "wait 5 Yes", "Yes", "wait 10 Add indirect time (button)");
            }
            finally
            {
                _app.Home();
                _app.Do("back", "Log off", "wait 15 Password", "type 1 anna-pass", "Log on", "wait 15 Choose a role", "Cardioloog", "wait 15 Clinic");
            }
        }

        /// <summary>
        /// The launcher's "network off" takes the device's network away: my route can't download (its Refresh says why) and an activity's save fails; "network on" gives it back.
        /// With the server stopped, Refresh's download fails: my route says so and keeps its visits, and the form "Wijkzorg" says the server cannot be reached.
        /// </summary>
        [Fact]
        public void WithoutTheDevicesNetworkMyRouteCannotDownloadOrSave()
        {
            try
            {
                Route("wait 15 Medicatie toedienen", "network off", "wait 5 Download (button) (disabled)");
                string refresh = _app.Do("Refresh", "wait 5 Close");
                _app.Do("Close", "wait 5 Download (button) (disabled)");
                Assert.Contains("Cannot download\n  There is no internet connection; the data cannot be downloaded.", refresh);
                Assert.Contains("The activity could not be saved", _app.Do("09:00", "wait 10 Edit activity", "Save", "wait 10 could not be saved"));
            }
            finally
            {
                _app.Do("network on");
            }

            Assert.Contains("Download (button)\n", _app.Do("Cancel", "wait 10 Download (button)\n"));

            // Over an earlier download, Refresh first asks whether to download again.
            bool asks = _app.OnLoop(() => ServiceLocator.Default.GetService<ZenreNor.Mobile.Core.Services.Interface.ISessionService>().HasActiveSessionForUserAsync());
            _app.Server(false);
            try
            {
                string failed = _app.Do(asks ? new[] { "Refresh", "wait 10 Download again?", "Download", "wait 15 Download failed" } : new[] { "Refresh", "wait 15 Download failed" });
                Assert.Contains("Download failed\n", failed);
                Assert.Contains("Medicatie toedienen", failed);
                _app.Home();
                Assert.Contains("The server cannot be reached.", _app.Do("5", "wait 5 Wijkzorg", "Wijkzorg", "wait 15 cannot be reached"));
            }
            finally
            {
                // The restarted server knows no session of the app: log on again.
                _app.Server(true);
                _app.Home();
                _app.Do("back", "Log off", "wait 15 Password", "type 1 anna-pass", "Log on", "wait 15 Choose a role", "Cardioloog", "wait 15 Clinic", "1", "wait 10 == Clinic ==");
            }
        }

        /// <summary>My route groups the visits of the time window around now under their day; the weekend duty NC0, begun two days ago and running into this morning, is listed with them.</summary>
        [Fact]
        public void HomecareAppointmentsShowTheRouteByDay()
        {
            var viewModel = Assert.IsType<HomecareAppointmentsViewModel>(_app.Run("Appointment/ShowHomecareAppointmentsView"));

            Assert.Contains("Medicatie toedienen", _app.Do("wait 15 Medicatie toedienen"));
            var today = Groups<IGrouping<string, IObjectModel>>(viewModel.DataProvider.DataSource).Single();
            Assert.Equal("Today", today.Key);
            Assert.Contains(today.OfType<IProgramPart>(), part => part.Program.Description == "Weekenddienst");
        }

        /// <summary>A physician's route (chosen in the physicians' routes, of the day asked: another day has none) lists the visits of its executer and day.</summary>
        [Fact]
        public void HomecareActivitiesListTheExecutersVisitsOfTheDay()
        {
            var physicians = _app.Open<SelectPhysicianByHomecareActivitiesOverviewViewModel>("HomecareActivityOverview/SelectPhysicianByHomecareActivitiesOverviewView");
            Assert.Contains("No data found", _app.Do("wait 5 ic_filter", "6", "wait 5 Apply", "1", "wait 3 Hartfalen poli", "1", "wait 3 Date", "type 2 " + AppFixture.Moved("14-12-2026"), "Apply"));
            _app.Do("6", "wait 5 Apply", "type 2 " + AppFixture.Moved("13-12-2026"), "Apply", AppFixture.Moved("wait 5 13-12-2026"));
            var overview = ((IEnumerable<IHomecareActivitiesOverview>)physicians.DataProvider.DataSource).Single();
            _app.Home();

            Assert.IsType<HomecareActivitiesViewModel>(_app.Run("Appointment/ShowHomecareActivitiesView", overview, physicians.SelectedAgenda));
            Assert.Contains("Steunkousen", _app.Do("wait 10 Steunkousen"));
        }

        /// <summary>
        /// An edited appointment is saved (UpdateAppointment) and its details show the change on the next read, listed
        /// under the upcoming appointments still; a new time asks the agenda's movement reason first. A time slot of another
        /// sub-agenda keeps its sub-agenda, code and location, shown by the agenda's day and the next read's edit form (whose save of ECG's undoes it).
        /// </summary>
        [Fact]
        public void EditedAppointmentIsSavedAndShown()
        {
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            string slots = _app.Do("wait 10 Fietstest", "ECG", "wait 10 Cancel appointment", "Edit", "wait 10 15 min", "wait 5 Functieafdeling",
                "type 12 Met inspanning", "type 2 Spreekuur Dr. Smit", "Select time slot", "wait 5 11:30");
            string slot = Regex.Match(slots, @"\[(\d+)\] " + AppFixture.Moved("15-12-2026") + " 11:30").Groups[1].Value;
            string saved = _app.Do(slot, "wait 5 Poli A", "Save", "wait 5 Op verzoek patiënt", "Op verzoek patiënt", "Save", "wait 5 Met inspanning");
            Assert.Matches(@"\n\s+ECG\n", saved);
            Assert.Contains(AppFixture.Moved("15-12-2026"), saved);
            Assert.Contains("Spreekuur Dr. Smit", saved);
            _app.Home();
            // The agenda lists it on its new day under its new sub-agenda and location (then back to today, whose stock slots the other tests read).
            AgendaOf("1", AppFixture.Moved("15-12-2026"), "11:30");
            Assert.Matches(@"-- Poli A --\n(\s+\[\d+\] .*\n)*\s+\[\d+\] Jansen, P\. \| 11:30 \| Spreekuur Dr\. Smit(\n|$)", _app.Screen);
            _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] \[ic_filter\w*\.png\] \(button\)").Groups[1].Value, "wait 5 Sub-agenda", "type 3 " + DateTime.Today.ToString("dd-MM-yyyy"), "Apply", "wait 10 Hartrevalidatie");
            _app.Home();

            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            string appointments = _app.Do("wait 10 Fietstest");
            Assert.Matches(Regex.Escape(AppFixture.Moved("-- 15-12-2026 --")) + @"\s+\[\d+\] ECG", appointments.Substring(0, appointments.IndexOf("Past\n")));
            string details = _app.Do("ECG", "wait 10 Met inspanning");
            Assert.Contains("11:30", details);
            Assert.Contains("Met inspanning", details);

            string form = _app.Do("Edit", "wait 10 15 min", "wait 5 Poli A");
            Assert.Contains("picker Sub-agenda: Spreekuur Dr. Smit", form);
            Assert.Contains("picker Appointment code: Controle", form);
            // The data file's sub-agenda, code, location, date and time are saved back for the other tests that read AF3.
            _app.Do("type 2 ECG", "wait 5 Location: (Location)", "type 3 ECG rust", "type 4 Functieafdeling", "type 6 " + AppFixture.Moved("20-01-2027"), "type 7 14:15",
                "Save", "wait 5 Op verzoek patiënt", "Op verzoek patiënt", "Save", "wait 5 Cancel appointment");
        }

        /// <summary>A moved stock appointment (Controle, today's) leaves its old day in the agenda, as a new one does; then it is moved back for the other tests.</summary>
        [Fact]
        public void MovedStockAppointmentLeavesItsOldDay()
        {
            foreach (var (day, time) in new[] { (DateTime.Today.AddDays(5), "11:00"), (DateTime.Today, "09:00") })
            {
                _app.SelectPatient("1000001");
                _app.Run("PatientAppointments/PatientAppointmentsTabView");
                _app.Do("wait 10 Fietstest", "Controle", "wait 10 Cancel appointment", "Edit", "wait 10 15 min", "type 6 " + day.ToString("dd-MM-yyyy"), "type 7 " + time,
                    "Save", "wait 5 Op verzoek patiënt", "Op verzoek patiënt", "Save", "wait 10 Cancel appointment");
                _app.Home();
                AgendaOf("1");
                Assert.Equal(day == DateTime.Today, _app.Screen.Contains("Jansen, P. | " + time));
                _app.Home();
            }
        }

        /// <summary>
        /// A new appointment (its date typed as the form shows dates; sub-agenda Spreekuur Dr. Smit) is saved (AddAppointment) and the patient's appointments show it
        /// on the next read, where its date puts it, with its sub-agenda; its edit form shows its date, time and duration (its plan), offers the free time slots and saves a new day and time;
        /// the agenda lists it on that day (its ">" from the day before) under its location, with that time, also after another patient was opened, and authorizes it (its patient's DBC and reason, its resource's direct time and its code,
        /// each shown on the next read); cancelled there, it leaves the agenda.
        /// </summary>
        [Fact]
        public void AddedAppointmentIsSavedAndShown()
        {
            _app.SelectPatient("1000001");
            _app.Plus("New appointment");
            string entry = Regex.Match(_app.Do("wait 5 Smit"), @"\[(\d+)\] entry").Groups[1].Value;
            // A typed text that is no date is refused (the command fails) and the date keeps its value.
            Assert.Contains("[6] date: " + DateTime.Today.ToString("dd-MM-yyyy"), Assert.Throws<InvalidOperationException>(() => _app.Do("type 6 31-02-2027")).Message);
            _app.Do("type 1 Cardiologie poli", "type 2 Spreekuur Dr. Smit", "type 3 Controle", "type 4 Poli B");
            // So is an item that the picker lacks: the picker keeps its item.
            Assert.Contains("[4] picker Location: Poli B", Assert.Throws<InvalidOperationException>(() => _app.Do("type 4 Poli Z")).Message);
            _app.Do("type 6 " + AppFixture.Moved("21-12-2026"), "type 7 11:40", "type 10 12:05", "type " + entry + " Holter", "Save", "wait 10 + (button)");
            _app.Home();
            // My homecare route takes in no patient's new appointment: its header names its own sub-agenda only.
            Assert.Matches(@"\n\s+Wijkzorg\n\s+\[\d+\] Download", Route("wait 15 Medicatie toedienen"));
            _app.Home();

            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            string screen = _app.Do("wait 10 Holter");

            // Under its day in "Future" only, not under "Past".
            Assert.Matches(Regex.Escape(AppFixture.Moved("-- 21-12-2026 --")) + @"\s+\[\d+\] Holter", screen.Substring(0, screen.IndexOf("Past\n")));
            Assert.DoesNotContain("Holter", screen.Substring(screen.IndexOf("Past\n")));
            Assert.Contains("Spreekuur Dr. Smit", _app.Do("Holter", "wait 10 Spreekuur Dr. Smit"));

            string form = _app.Do("Edit", "wait 10 25 min");
            Assert.Contains("date: " + AppFixture.Moved("21-12-2026"), form);
            Assert.Contains("time: 11:40", form);
            Assert.Contains("picker Location: Poli B", form);
            // Its time slots are the free ones (its own booked slot is none of them).
            Assert.Contains(AppFixture.Moved("15-12-2026") + " 11:30 | Spreekuur Dr. Smit", _app.Do("Select time slot", AppFixture.Moved("wait 10 15-12-2026 11:30")));
            _app.Do("X", "wait 5 Edit appointment");
            Assert.Contains(AppFixture.Moved("22-12-2026"), _app.Do("type 6 " + AppFixture.Moved("22-12-2026"), "type 7 13:35", "Save", "wait 5 Op verzoek patiënt", "Op verzoek patiënt", "Save", "wait 5 13:35"));

            // The agenda (the user's, whichever patient was opened last) lists it on its new day under its location, without the stock slots of another day; cancelled there (CancelAppointment), it leaves the agenda.
            _app.SelectPatient("1000002");
            _app.Home();
            AgendaOf("1", AppFixture.Moved("21-12-2026"), "No appointments found.");
            _app.Do(">", "wait 5 Jansen, P. | 13:35");
            Assert.DoesNotContain("Visser, T.", _app.Screen);
            Assert.Matches(@"-- Poli B --\n(\s+\[\d+\] .*\n)*\s+\[\d+\] Jansen, P\. \| 13:35 \| Spreekuur Dr\. Smit(\n|$)", _app.Screen);
            // Its authorization lists its patient and resource; the DBC, reason, direct time and code saved show on the next read.
            _app.Do("hold Jansen, P. | 13:35 | Spreekuur Dr. Smit", "Authorize appointment", "wait 5 0 min", "1000001", "wait 5 DBC", "type 2 Pijn op de borst", "type 3 Verhinderd", "Save",
                "wait 5 0 min", "0 min", "wait 5 Time validated", "type 1 35", "Save", "wait 5 35 min", "type 1 Controle uitgebreid", "Authorize", "wait 5 Poli B");
            Assert.Contains("picker Appointment code: Controle uitgebreid", _app.Do("hold Jansen, P. | 13:35 | Spreekuur Dr. Smit", "Authorize appointment", "wait 5 35 min"));
            string patient = _app.Do("1000001", "wait 5 DBC");
            Assert.Contains("picker DBC: Pijn op de borst", patient);
            Assert.Contains("picker Reason: Verhinderd", patient);
            _app.Do("X", "wait 5 Resources", "X", "wait 5 Poli B");
            Assert.DoesNotContain("13:35", _app.Do("hold Jansen, P. | 13:35 | Spreekuur Dr. Smit", "Appointment details", "wait 10 Holter", "Cancel appointment", "wait 5 Verhinderd",
                "Verhinderd", "Save", "wait 10 ic_filter_active"));
            // The agenda's filter keeps its day: back to today, whose stock slots the other tests read.
            _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] \[ic_filter\w*\.png\] \(button\)").Groups[1].Value, "wait 5 Sub-agenda", "type 3 " + DateTime.Today.ToString("dd-MM-yyyy"), "Apply", "wait 10 Hartrevalidatie");
        }

        /// <summary>A new appointment on another agenda (Hartfalen poli) is listed in the patient's Future too (it was not: only the data's agenda was); cancelled, it leaves.</summary>
        [Fact]
        public void AddedAppointmentOnAnotherAgendaIsListed()
        {
            _app.SelectPatient("1000001");
            _app.Plus("New appointment");
            string entry = Regex.Match(_app.Do("wait 5 Smit"), @"\[(\d+)\] entry").Groups[1].Value;
            _app.Do("type 1 Hartfalen poli", "type 2 Hartfalenspreekuur", "type 3 Intake", "type 4 Poli A", "type 6 " + AppFixture.Moved("22-12-2026"), "type 7 10:00", "type 10 10:20",
                "type " + entry + " Hartecho", "Save", "wait 10 + (button)");
            _app.Home();
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            // Its agenda asks no cancel reason.
            Assert.DoesNotContain("Hartecho", _app.Do("wait 10 Hartecho", "Hartecho", "wait 10 Cancel appointment", "Cancel appointment", "wait 10 Future"));
        }

        /// <summary>
        /// The ticket tabs (a care portal's) show the upcoming and past tab; they ask each HAS context of the session's
        /// portals, and this app's single server session has none, so they send no call and find nothing.
        /// </summary>
        [Fact]
        public void TicketTabsShowTheUpcomingAndPastTab()
        {
            _app.Run("PatientAppointments/PatientAppointmentsTicketTabView");

            Assert.Matches(@"Upcoming\s+No data found\s+Past\s+No data found", _app.Do("wait 5 Past"));
        }
    }
}
