using Xunit;
using ZenreNor.Mobile.Modules.MDC.Constants;
using ZenreNor.Mobile.Modules.MDC.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.MDC
{
    [Collection(AppFixture.Collection)]
    public class MdcTests
    {
        private readonly AppFixture _app;

        public MdcTests(AppFixture app) => _app = app;

        [Fact]
        public void MorePageListsThePatientsInTheUsersMdcPlanningThatOpenTheirPatientAndRegistration()
        {
            _app.Home();
            string screen = _app.Do("5", "MDC patients", "wait 10 Hartteam");
            string patient = _app.Do("Bakker-de Wit, M. | Hartteam", "wait 15 1000002");
            // Its own registrations list none of patient 1000001's (they listed 1000001's Hartteam for every patient).
            string registrations = _app.Do("5", "MDC registrations", "wait 10 No data found");
            _app.Home();
            _app.Do("1", "wait 10 Clinic");

            Assert.Contains("Bakker-de Wit, M. | Hartteam", screen);
            Assert.Contains("Bakker-de Wit, M. | 1000002", patient);
            Assert.DoesNotContain("Hartteam", registrations);
        }

        [Fact]
        public void PatientMenuListsThePatientsRegistrationsThatOpenTheirDetails()
        {
            _app.SelectPatient("1000001");
            string list = _app.Do("5", "MDC registrations", "wait 10 Hartteam");
            string detail = _app.Do("Hartteam", "wait 10 Preparation");
            // Preparation opens the user's preparation form (it threw a NullReferenceException); its Save lists the typed answer.
            string prepared = _app.Do("Preparation", "wait 10 Vraagstelling", "type 6 Mdo-Vraag-73", "Save", "wait 10 Mdo-Vraag-73");
            _app.Home();

            Assert.Contains("[7] Hartteam", list);
            Assert.Contains("Preparation (button)", detail);
            Assert.Contains("Hartteam", detail);
            Assert.Contains("Voorbereiding MDO", prepared);
            Assert.Contains("Mdo-Vraag-73", prepared);
        }

        [Fact]
        public void RegistrationsFilterNamesTheMdcTypes()
        {
            _app.SelectPatient("1000001");
            string list = _app.Do("5", "MDC registrations", "wait 10 Hartteam");
            string button = System.Text.RegularExpressions.Regex.Match(list, @"\[(\d+)\] \[ic_filter\w*\.png\] \(button\)").Groups[1].Value;
            string filter = _app.Do(button, "wait 10 MDC types");
            _app.Do("X");
            // Closed, the filter is kept: the next opening restores its MDC types and reads the list with them.
            _app.SelectPatient("1000001");
            string again = _app.Do("5", "MDC registrations", "wait 10 Hartteam", button, "wait 10 MDC types");
            _app.Home();

            Assert.Matches(@"MDC types\n\s+\[1\] Hartteam\n", filter);
            Assert.Matches(@"MDC types\n\s+\[1\] Hartteam\n", again);
        }

        [Fact]
        public void ARegistrationReadByItsIdShowsItsPatientAndDefinition()
        {
            _app.Run("Mdc/GetAndShowMdcRegistrationDetailView", new HiXObjectReference("MDC_REGISTRATION", "MR2"));
            string detail = _app.Do("wait 10 Preparation");
            _app.Home();
            // Shown while the server is down, its read again fails: the page still shows its answer sets or that it has none (its null read threw, the list stayed busy).
            var registration = _app.OnLoop(async () => (await MdcRepository.Instance.GetMdcRegistrationServiceCaller(new HiXObjectReference("MDC_REGISTRATION", "MR2"), "MdcRegistrationTemplate", Views.MdcRegistrationForPatientView).ExecuteAsync()).Result);
            _app.Server(false);
            string offline;
            try
            {
                _app.Run("Mdc/ShowMdcRegistrationDetailView", registration);
                offline = _app.Do("wait 10 Hartteam");
            }
            finally
            {
                _app.Server(true);
                _app.Home();
            }

            Assert.Contains("Jansen, P.", detail);
            Assert.Contains("Hartteam", detail);
            Assert.Matches(@"Hartteam\n  (No data found|\[\d+\] )", offline);
        }
    }
}
