/*
 * Drives the emergency room screens through the shared AppFixture in two ways: opening a view
 * model by its action name and reading its data provider, or sending screen commands with Do and
 * matching the text it returns. Each "wait N text" step follows the step that should bring that
 * text up. The tests share one app through the xUnit collection, and Dispose returns it to the
 * start page after each test.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;
using ZenreNor.Mobile.Modules.EmergencyRoom.ViewModels;

namespace ZenreNor.Tests.EmergencyRoom
{
    /// <summary>
    /// EmergencyRoom on the EmergencyRoom records of data.json: the active registrations of the default location, grouped
    /// by status, and a registration opening its patient. Each leaves the app on the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class EmergencyRoomTests : IDisposable
    {
        private readonly AppFixture _app;

        public EmergencyRoomTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        [Fact]
        public void RegistrationsOverviewGroupsTheDefaultLocationsRegistrationsByStatus()
        {
            var overview = _app.Open<RegistrationsOverviewViewModel>("EmergencyRoom/GetRegistrationsOverviewView");

            Assert.Contains("In behandeling", _app.Do("wait 15 In behandeling"));
            // The data source holds one grouping per status, keyed by IStatus; Cast throws if any
            // item is not such a grouping.
            var groups = ((IEnumerable)overview.DataProvider.DataSource).Cast<ObservableGrouping<IStatus, IRegistration>>().ToList();
            // The key is cast to the concrete Status to read Description, and the asserted order
            // is the group order: waiting room first.
            Assert.Equal(new[] { "Wachtkamer", "In behandeling" }, groups.Select(group => ((ZenreNor.Mobile.Modules.EmergencyRoom.Models.Status)group.Key).Description));
            // groups[0] is the Wachtkamer group, and its registrations are compared in list order
            // by patient number.
            Assert.Equal(new[] { "1000003", "1000001" }, groups[0].Select(registration => registration.PatientNumber));
            // The test sets no filter, so SEH1 is the location the overview's filter starts with.
            Assert.Equal("SEH1", overview.Filter.LocationId.ObjectIds[0]);
        }

        [Fact]
        public void ShowRegistrationsOverviewViewShowsTheRegistrations()
        {
            Assert.IsType<RegistrationsOverviewViewModel>(_app.Run("EmergencyRoom/ShowRegistrationsOverviewView"));
            Assert.Contains("Bakker-de Wit", _app.Do("wait 15 Bakker-de Wit"));
        }

        [Fact]
        public void TheStatusesFilterNamesTheStatusesAndListsTheChosenOnesRegistrations()
        {
            _app.Run("EmergencyRoom/ShowRegistrationsOverviewView");
            string list = _app.Do("wait 15 Bakker-de Wit");
            // \w* lets the pattern match the filter icon whether or not it carries a suffix such
            // as "_active", and the captured entry number is what gets tapped.
            _app.Do(System.Text.RegularExpressions.Regex.Match(list, @"\[(\d+)\] \[ic_filter\w*\.png\]").Groups[1].Value, "wait 10 Apply");
            // Option 4 opens the status choice, whose listing is kept for the assertion below.
            string statuses = _app.Do("4", "wait 5 In behandeling");
            // Choosing "In behandeling" and applying leaves only that status's group on the screen
            // that is kept.
            string screen = _app.Do("In behandeling", "wait 15 Apply", "Apply", "wait 15 Bakker-de Wit");
            // The filter is kept: the status is chosen off again.
            _app.Do("[ic_filter_active.png]", "wait 10 Apply", "4", "wait 5 In behandeling", "2", "wait 15 Apply", "Apply", "wait 15 Wachtkamer");

            Assert.Matches(@"\[1\] Wachtkamer\s+\[2\] In behandeling", statuses);
            // Group headers appear between "--" marks, so this checks the chosen status's group is
            // shown.
            Assert.Contains("-- In behandeling --", screen);
            Assert.DoesNotContain("Wachtkamer", screen);
        }

        [Fact]
        public void ARegistrationOpensItsPatient()
        {
            _app.Do("5", "wait 5 Emergency room", "Emergency room", "wait 15 Bakker-de Wit");

            // Opening the registration lands on the patient page, whose header shows the patient
            // with a close (X) button.
            Assert.Matches(@"Bakker-de Wit, M\. \| 1000002\s+\[\d+\] X \(button\)", _app.Do("Bakker-de Wit, M. | 1000002", "wait 15 X (button)"));
            _app.Home();
            _app.Do("1");
        }

        [Fact]
        public void ARegistrationsPatientIsNamedOnItsAdministrationsApprovalAndAnotherPatientsCodeIsNotRead()
        {
            // The patient page's patient is the registration, which the approval names by its patient's Schrijfnaam;
            // ADM4 is Jansen's (REG3) dose, which Visser's page does not read, also once approved.
            _app.Do("5", "wait 5 Emergency room", "Emergency room", "wait 15 Visser", "Visser, T. | 1000003", "wait 20 Emergency reason", "1", "wait 20 X (button)");
            // Visser's page is given the code of Jansen's dose, so the scan ends in the read
            // error.
            var other = _app.Do("More", "wait 15 Administrations", "Administrations", "wait 15 Scan", "Scan", "wait 10 Barcode", "type 1 ADBCRADM4", "OK", "wait 10 could not be read");
            _app.Home();
            _app.Do("5", "wait 5 Emergency room", "Emergency room", "wait 15 Jansen", "Jansen, P. | 1000001", "wait 20 X (button)");
            // The same code scanned on Jansen's own page reaches Approve.
            var approval = _app.Do("More", "wait 15 Administrations", "Administrations", "wait 15 Scan", "Scan", "wait 10 Barcode", "type 1 ADBCRADM4", "OK", "wait 10 Approve");
            _app.Do("Approve", "wait 10 Scan medication");
            _app.Home();
            _app.Do("5", "wait 5 Emergency room", "Emergency room", "wait 15 Visser", "Visser, T. | 1000003", "wait 20 Emergency reason", "1", "wait 20 X (button)");
            // Once approved, the code is still not read on Visser's page.
            var approved = _app.Do("More", "wait 15 Administrations", "Administrations", "wait 15 Scan", "Scan", "wait 10 Barcode", "type 1 ADBCRADM4", "OK", "wait 10 could not be read");

            Assert.Contains("The approval code could not be read.", other);
            Assert.Contains("The approval code could not be read.", approved);
            // Only the text before the Administration header is checked, so the patient must be
            // named in the approval's heading.
            Assert.Contains("Jansen, P. | 1000001\n", approval.Split("-- Administration --")[0]);
        }
    }
}
