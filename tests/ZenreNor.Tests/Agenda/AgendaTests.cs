using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.ViewModels;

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

        /// <summary>Opens the agenda and picks the agenda and sub-agenda (by their place in the option sheets) in its filters.</summary>
        private SelectPatientByMyAppointmentViewModel AgendaOf(string subAgenda)
        {
            var viewModel = _app.Open<SelectPatientByMyAppointmentViewModel>("Agenda/SelectPatientByAgendaView");
            string filters = Regex.Match(_app.Do("wait 5"), @"\[(\d+)\]  \(button\)").Groups[1].Value;
            _app.Do(filters, "wait 5 Agenda", "1", "wait 5", "1", "wait 5", "2", "wait 5", subAgenda, "wait 5", "Apply", "wait 5");
            return viewModel;
        }

        private static List<T> Groups<T>(object dataSource) => ((IEnumerable<T>)dataSource).ToList();

        [Fact]
        public void AgendaShowsTheDaysAppointmentsGroupedByLocation()
        {
            var groups = Groups<IGrouping<string, IAppointmentSlot>>(AgendaOf("1").DataProvider.DataSource);

            Assert.Equal(new[] { "Poli A", "Poli B" }, groups.Select(group => group.Key));
            Assert.Equal(new[] { "Visser, T.", "Hartrevalidatie (groep)" }, groups[1].Select(slot => slot.PatientListName));
            Assert.Contains("Jansen, P. | 09:00 | Spreekuur Dr. Smit", _app.Screen);
        }

        [Fact]
        public void AgendaWithoutAppointmentsSaysSo()
        {
            var viewModel = AgendaOf("2");

            Assert.True(viewModel.NoDataFound);
            Assert.Contains("No appointments found.", _app.Screen);
        }

        [Fact]
        public void PatientAppointmentTabsSortTheirDays()
        {
            _app.SelectPatient("1000001");
            var upcoming = _app.Open<UpcomingPatientAppointmentsTabViewModel>("PatientAppointments/UpcomingPatientAppointmentsTabView", new object[] { null });
            var past = _app.Open<PastPatientAppointmentsTabViewModel>("PatientAppointments/PastPatientAppointmentsTabView", new object[] { null });
            var waiting = _app.Open<WaitingListPatientAppointmentsTabViewModel>("PatientAppointments/WaitingListPatientAppointmentsTabView", new object[] { null });
            _app.Do("wait 5");

            Assert.Equal(new[] { new DateTime(2026, 12, 13), new DateTime(2027, 1, 20) }, Groups<IGrouping<DateTime, IAppointment>>(upcoming.DataProvider.DataSource).Select(group => group.Key));
            Assert.Equal(new[] { new DateTime(2026, 6, 2), new DateTime(2025, 11, 5) }, Groups<IGrouping<DateTime, IAppointment>>(past.DataProvider.DataSource).Select(group => group.Key));
            Assert.Equal(new DateTime(2026, 11, 30, 8, 45, 0), Groups<IGrouping<DateTime, IWaitingListAppointment>>(waiting.DataProvider.DataSource).Single().Key);
        }

        [Fact]
        public void PatientAppointmentsPageOpensAnAppointmentsDetails()
        {
            _app.SelectPatient("1000001");
            _app.Run("PatientAppointments/PatientAppointmentsTabView");
            Assert.Contains("Waiting list", _app.Do("wait 10 Fietstest"));

            string details = _app.Do("ECG", "wait 10 Cancel appointment");

            Assert.Contains("20-01-2027", details);
            Assert.Contains("Edit (button)", details);
        }

        [Fact]
        public void HomecareOverviewListsTheRoutesAndTheirActivities()
        {
            var overviews = _app.Open<HomecareActivityOverviewViewModel>("HomecareActivityOverview/HomecareActivityOverviewsView");
            _app.Do("wait 5");
            var overview = ((IEnumerable<IHomecareActivitiesOverview>)overviews.DataProvider.DataSource).Single();
            var past = _app.Open<PastHomecareAppointmentsViewModel>("HomecareActivityOverview/PastHomecareAppointmentsView", overview);
            _app.Do("wait 5");

            Assert.Equal(new DateTime(2026, 12, 11), overview.Date);
            Assert.Equal("Wijkzorg", ((IEnumerable<IAppointmentSlot>)past.DataProvider.DataSource).Single().SubAgendaName);
        }

        [Fact]
        public void CancellationReasonsAreListed()
        {
            _app.Run("Appointment/AppointmentCancellationReasonsModal");

            Assert.Contains("Arts afwezig", _app.Do("wait 5 Patiënt ziek"));
        }

        [Fact]
        public void HomecareFormsRefuseAnEndNotAfterTheStart()
        {
            _app.Run("IndirectTime/AddIndirectTimeView", null, new TimeWindow(DateTime.Today), false);
            Assert.Contains("Choose an activity type and an end after the start.", _app.Do("wait 5", "Save", "wait 5 end after"));
            _app.Home();
            _app.Run("NonClientActivities/AddNonClientActivityView", null, new TimeWindow(DateTime.Today), false);
            Assert.Contains("Choose an activity and a contract, and an end after the start.", _app.Do("wait 5", "Save", "wait 5 end after"));
            _app.Home();
            _app.Run("Appointment/HomecarePatientArrrivalAndDepartureTimeSelectionView", TimeSpan.FromHours(9), TimeSpan.FromHours(8));
            Assert.Contains("The departure time is before the arrival time.", _app.Do("wait 5", "Save", "wait 5 departure time is"));
        }

        [Fact]
        public void NewAppointmentWithoutItsFieldsGivesTheAppsMessage()
        {
            _app.Open<AddAppointmentViewModel>("Appointment/AddAppointmentView");

            Assert.Contains("Fill in all required fields.", _app.Do("wait 5", "Save", "wait 5 required"));
        }
    }
}
