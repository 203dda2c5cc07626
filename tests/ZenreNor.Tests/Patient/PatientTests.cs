/*
 * Drives the running app through AppFixture to check patient search, recent patients, scanning,
 * the emergency procedure, patient switching and the patient pages. Open and Run open a view by
 * its route; Do sends screen commands (taps by text or by a "[n]" number, "wait N text" steps) and
 * returns the screen text; OnLoop runs a task on the app's loop and hands back its result. Each
 * test starts with no patient authorized and ends on the home page, so tests in the shared
 * collection don't see each other's selection. PatientSearchCacheTests skips the screens and
 * writes and reads the download cache directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.ViewModels;
using ZenreNor.Mobile.Modules.Patient.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Patient.ViewModels;
using ZenreNor.Tests.Core;

namespace ZenreNor.Tests.Patient
{
    /// <summary>Patient search (number, service number, scan), recent patients, the emergency procedure and the patient page.</summary>
    [Collection(AppFixture.Collection)]
    public sealed class PatientTests : IDisposable
    {
        /// <summary>
        /// Shared by every test in the collection, so the app's state carries over from one test to
        /// the next.
        /// </summary>
        private readonly AppFixture _app;

        public PatientTests(AppFixture app)
        {
            _app = app;
            // A test that authorized a patient without opening its pages leaves it selected; the lists then open nothing.
            _app.OnLoop(async () => { await Service<IPatientAuthorizationService>().ClearAuthorizationAsync(); return 0; });
        }

        /// <summary>
        /// Back to the home page after each test, so the next one starts its navigation from there.
        /// </summary>
        public void Dispose() => _app.Home();

        /// <summary>
        /// Resolves services from the app's own locator, so asserts read the same instances that
        /// the screens use.
        /// </summary>
        private static T Service<T>() => ServiceLocator.Default.GetService<T>();

        /// <summary>
        /// Waits for the recent patients heading, so the view model's first load is done before a
        /// test searches.
        /// </summary>
        private SelectPatientByMruViewModel OpenSearch()
        {
            var search = _app.Open<SelectPatientByMruViewModel>("Patient/GetSelectMruOrSearchPatientView");
            _app.Do("wait 15 Recent patients");
            return search;
        }

        /// <summary>
        /// Sets the criteria and runs the command on the app's loop, then waits for the given text
        /// to show that the results are in.
        /// </summary>
        private string Search(SelectPatientByMruViewModel search, string text, string wait)
        {
            _app.OnLoop(() => { search.SearchCriteria = text; search.SearchCommand.Execute(null); return Task.FromResult(0); });
            return _app.Do("wait 15 " + wait);
        }

        /// <summary>
        /// Turns the search's data source into (group title, comma-joined patient numbers) pairs,
        /// in list order; a group of 1000001 and 1000002 gives "1000001,1000002".
        /// </summary>
        private static List<(string Title, string Patients)> Groups(SelectPatientByMruViewModel search) =>
            ((IEnumerable<PatientMruModelGroup>)search.DataProvider.DataSource).Select(g => (g.Title, string.Join(",", g.Cast<IPatientInfo>().Select(p => p.PatientNumber)))).ToList();

        /// <summary>
        /// Reads the title texts from the "Patient" resources, so the checks hold in any language
        /// the resources give.
        /// </summary>
        private static string Title(string key) => Service<IResourceService>().GetResource("Patient", key);

        /// <summary>
        /// Reads the binding context of the current view on the app's loop, which is the view model
        /// of the shown page.
        /// </summary>
        private object Shown() => _app.OnLoop(() => Task.FromResult(((BindableObject)Service<INavigationService>().CurrentView).BindingContext));

        /// <summary>
        /// Finds the "[n]" tap number of the first screen line whose text contains the given text;
        /// "[13] Jansen, P. | 1000001" with "Jansen" gives "13", and no match gives an empty
        /// string.
        /// </summary>
        private string Number(string text) => Regex.Match(_app.Screen, @"\[(\d+)\][^\n]*" + Regex.Escape(text)).Groups[1].Value;

        [Fact]
        public void RecentPatientsListAnOpenedPatient()
        {
            // Selecting the patient puts it into the recent list that the search view shows.
            _app.SelectPatient("1000001");
            _app.Home();
            // Single fails unless the search view shows exactly one group.
            var (title, patients) = Groups(OpenSearch()).Single();
            Assert.Equal(Title("RecentPatients_Title"), title);
            // The numbers are sorted, so the list's own order doesn't matter; all three patients
            // must be there.
            Assert.Equal(new[] { "1000001", "1000002", "1000003" }, patients.Split(',').OrderBy(p => p));
        }

        [Fact]
        public void SearchByPatientNumberFindsThePatient()
        {
            var search = OpenSearch();
            Search(search, "1000001", "Jansen");
            // The first group is titled as a patient number result and holds only 1000001.
            Assert.Equal((Title("SearchResult_Title_PatientNumber"), "1000001"), Groups(search)[0]);
        }

        [Fact]
        public void SearchByServiceNumberFindsThePatientOfTheBsn()
        {
            var search = OpenSearch();
            // Waits for the service number group title, since a service number search has no
            // patient name to wait for.
            Search(search, "123456782", Title("SearchResult_Title_ServiceNumber"));
            Assert.Equal((Title("SearchResult_Title_ServiceNumber"), "1000002"), Groups(search)[0]);
        }

        /// <summary>
        /// With a camera the launcher's scanner reads a typed "FORMAT:CODE" by a format's name only: "12:XQ7" is the code
        /// "12:XQ7" (a number took it as format 12 and read "XQ7"), and the read is searched. Without one the entry screen
        /// searches the typed number.
        /// </summary>
        [Fact]
        public void ScannedPatientNumberIsSearched()
        {
            var search = OpenSearch();
            string image = System.IO.Path.GetTempFileName();
            // Writes the fixed image bytes to a temporary file that the camera command then feeds
            // to the scanner.
            System.IO.File.WriteAllBytes(image, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            try
            {
                // The "camera" command gives the device a camera, so Scan opens the launcher's
                // barcode scanner.
                _app.Do("camera " + image, "Scan", "wait 15 barcode scanner");
                // The read runs the scanner's command: the search takes the code and searches it (no patient has it).
                string searched = string.Format(Title("PatientSearchFailed"), "12:XQ7");
                _app.Do($"type {Number("barcode scanner")} 12:XQ7", "wait 15 " + searched);
                Assert.Equal(searched, Groups(search)[0].Title);
            }
            finally
            {
                // In finally, so the camera is turned off and the file deleted even when an assert
                // fails, and later tests see no camera.
                _app.Do("camera off");
                System.IO.File.Delete(image);
            }

            // With the camera off, Scan opens the entry screen for a typed number.
            _app.Do("Scan", "wait 15 Scan patient number");
            // Types into the field that Number finds on the "entry" line, then confirms.
            _app.Do($"type {Number("entry")} 1000001", "OK", "wait 15 Jansen");
            Assert.Equal((Title("SearchResult_Title_PatientNumber"), "1000001"), Groups(search)[0]);
        }

        [Fact]
        public void PatientScannerOpensTheScannedPatient()
        {
            var scanner = _app.Open<PatientScannerViewModel>("Patient/GetPatientScannerViewModelPair");
            // Sets the result text and runs the scan command on the app's loop, as a scan would.
            _app.OnLoop(() => { scanner.ScanResultText = "1000001"; scanner.ScanResultCommand.Execute(null); return Task.FromResult(0); });
            _app.Do("wait 20 Jansen, P. | 1000001");
            // The scanner authorizes the scanned patient, not only shows it.
            Assert.Equal("1000001", Service<IPatientAuthorizationService>().Patient.PatientNumber);
        }

        [Fact]
        public void EmergencyProcedureGivesAccessWithAReason()
        {
            OpenSearch();
            // Tapping Visser's row opens the emergency procedure, whose reasons list is ready once
            // "Reanimatie" shows.
            _app.Do(Number("Visser, T."), "wait 15 Reanimatie");
            var reasons = (IEnumerable<IEmergencyReasonObject>)((EmergencyProcedureViewModel)Shown()).DataProvider.DataSource;
            // The reasons come in server order; each description is read from the object model's
            // "Description" field.
            Assert.Equal(new[] { "Spoedeisende behandeling", "Reanimatie" }, reasons.Select(r => ((ObjectModel)r)["Description"].DisplayValue));
            _app.Do("Reanimatie", "wait 20 Visser, T. | 1000003");
            Assert.Equal("1000003", Service<IPatientAuthorizationService>().Patient.PatientNumber);
        }

        [Fact]
        public void PatientPageTitleFromAClinicRowAndAnAgendaRowNamesThePatientAndItsNumber()
        {
            // Tab 1 lists the clinic rows, where Bakker-de Wit's row shows the bed "K14" and not
            // the patient number.
            _app.Do("1", "wait 15 Bakker-de Wit");
            string clinic = _app.Do(Number("Bakker-de Wit, M. | K14"), "wait 20 X (button)");
            _app.Home();
            _app.Run("Agenda/SelectPatientByAgendaView");
            // Picks the tap number of the filter button, whose image name starts with "ic_filter".
            string filters = Regex.Match(_app.Do("wait 5 ic_filter"), @"\[(\d+)\] \[ic_filter\w*\.png\] \(button\)").Groups[1].Value;
            // Chooses the "Hartfalen poli" sub-agenda and then Dr. Smit's consultation, then
            // applies and waits for Jansen's appointment.
            _app.Do(filters, "wait 5 Sub-agenda", "1", "wait 5 Hartfalen poli", "1", "wait 5 Sub-agenda", "2", "wait 5 Spreekuur Dr. Smit", "1", "wait 5 Sub-agenda", "Apply", "wait 15 Jansen, P. | 09:00");
            string agenda = _app.Do("Jansen, P. | 09:00 | Spreekuur Dr. Smit", "wait 20 X (button)");

            // From either row, the page title names the patient with its number, directly above
            // the close button.
            Assert.Matches(@"Bakker-de Wit, M\. \| 1000002\s+\[\d+\] X \(button\)", clinic);
            Assert.Matches(@"Jansen, P\. \| 1000001\s+\[\d+\] X \(button\)", agenda);
        }

        [Fact]
        public void PatientPageShowsTitlePhotoAndContacts()
        {
            _app.SelectPatient("1000002");
            // Asks the application service for the title view that the patient page shows and
            // reads its view model.
            var title = (PatientNavigationPageTitleViewModel)_app.OnLoop(() => Service<IApplicationService>().GetNavigationPageTitleViewAsync()).ViewModel;
            Assert.Equal("1000002", title.Patient.PatientNumber);
            // The photo comes through the image repository, cast to the patient photo repository
            // for its patient photo call.
            var photo = _app.OnLoop(async () => (await ((IPatientPhotoRepository)Service<IRepositoryService>().GetRepository<IImageRepository>()).GetPatientPhotoByViewServiceCallDefinition().ExecuteAsync()).Result.PatientPhoto);
            // The first four bytes are the PNG signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, photo.Data.Take(4));
            _app.Do("Bakker-de Wit, M. | 1000002", "wait 15 Contacts", "Contacts", "wait 15 Echtgenoot");
            var contacts = (IEnumerable<IPatientContact>)((PatientDetailContactViewModel)Shown()).DataProvider.DataSource;
            // Each contact reads as "name (relation)", in the order the data source holds them.
            Assert.Equal(new[] { "Bakker, J. (Echtgenoot)", "Bakker, L. (Dochter)" }, contacts.Select(c => $"{c.Name} ({c.Relation})"));
        }

        /// <summary>The patient info lists its own patient's core data, and the References tab its references: 1000002 has none of 1000001's.</summary>
        [Fact]
        public void PatientInfoAndReferencesAreThePatientsOwn()
        {
            _app.SelectPatient("1000001");
            // The info page of 1000001 shows its core data, with Reanimeren "No" and Isolatie
            // "Yes".
            Assert.Matches(@"Reanimeren\s+No\s+Isolatie\s+Yes", _app.Do("Jansen, P. | 1000001", "wait 15 Isolatie"));
            _app.SelectPatient("1000002");
            // Switching to 1000002 must drop 1000001's references, such as Dr. Smit.
            Assert.DoesNotContain("Dr. Smit", _app.Do("References", "wait 15 References*"));
            Assert.DoesNotContain("Reanimeren", _app.Do("Bakker-de Wit, M. | 1000002", "wait 15 Contacts"));
        }

        /// <summary>
        /// A patient switch that failed (a patient that the server doesn't know: its selection status, NoPatient, is none
        /// that the switch handles) leaves the next switch free: it authorizes its patient.
        /// </summary>
        [Fact]
        public void ASwitchThatFailedLeavesTheNextSwitchFree()
        {
            // Each call authorizes 1000002 and loads it by number, so the two calls give two
            // separate patient objects.
            IPatientInfo Load() => _app.OnLoop(async () =>
            {
                await Service<IPatientAuthorizationService>().AuthorizeForPatientAsync("1000002");
                return (IPatientInfo)(await Service<IRepositoryService>().GetRepository<IPatientRepository>().PatientsByNumberServiceCaller("1000002").ExecuteAsync()).Result.Single();
            });
            var unknown = Load();
            // Only the first object changes, to a number that the server doesn't know.
            unknown.PatientNumber = "9999999";
            var patient = Load();
            // No patient is authorized when the two switches run.
            _app.OnLoop(async () => { await Service<IPatientAuthorizationService>().ClearAuthorizationAsync(); return 0; });

            // Record.Exception keeps the failed switch's exception for the assert instead of
            // ending the test there.
            var failed = Record.Exception(() => _app.OnLoop(() => Service<IPatientAuthorizationService>().SetPatientAsync(unknown)));
            // Bounded, so that a switch that waits for the failed one's lock fails the test instead of hanging it.
            bool authorized = _app.OnLoop(() => Service<IPatientAuthorizationService>().SetPatientAsync(patient, new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(20)).Token));

            // The failed switch surfaces as an InvalidOperationException.
            Assert.IsType<InvalidOperationException>(failed);
            Assert.True(authorized);
            Assert.Equal("1000002", Service<IPatientAuthorizationService>().Patient.PatientNumber);
        }

        /// <summary>
        /// The patient info's Maps, confirmed, hands the patient's address to the maps app, whole also where it holds an ampersand; the
        /// intent flag stays raised for the pause that the hand-off causes, which clears it.
        /// </summary>
        [Fact]
        public void PatientInfoMapsHandsTheWholeAddressToTheMapsAppAndItsPauseTakesTheIntentFlag()
        {
            _app.SelectPatient("1000001");
            _app.Do("Jansen, P. | 1000001", "wait 15 Isolatie", "Maps", "wait 10 Yes", "Yes", "wait 10 Isolatie");
            // Read right after the confirmed Maps, while the hand-off is still going.
            bool raised = _app.OnLoop(() => Task.FromResult(ApplicationInfo.IntentStarting));
            // Calls the maps service directly with an address holding an ampersand.
            _app.OnLoop(() => { Service<IMapsService>().OpenMaps("Kerkplein 2 & 3, Utrecht"); return Task.FromResult(0); });
            // "home" then "open" sends the app to the background and back, the pause that clears
            // the flag.
            _app.Do("home", "open", "wait 15 Isolatie");
            bool afterPause = _app.OnLoop(() => Task.FromResult(ApplicationInfo.IntentStarting));
            // Opened with FileShare.ReadWrite, since the device may still be writing its log.
            using var reader = new System.IO.StreamReader(new System.IO.FileStream(AppFixture.Device + ".log", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite));
            // The maps app reads the address from the query's q.
            var addresses = Regex.Matches(reader.ReadToEnd(), @"\[opens geo:0,0\?([^\]]*)\]").Select(m => System.Web.HttpUtility.ParseQueryString(m.Groups[1].Value)["q"]);

            // The last two hand-offs, in order: first the patient info's address, then the direct
            // call's; ParseQueryString decodes q, so "2 & 3" must come back whole.
            Assert.Equal(new[] { "Coolsingel 40, Rotterdam", "Kerkplein 2 & 3, Utrecht" }, addresses.TakeLast(2));
            Assert.True(raised);
            Assert.False(afterPause);
        }
    }

    /// <summary>A patient search is kept in the download cache under its patient number, view and data template.</summary>
    [Collection(CoreApp.Collection)]
    public sealed class PatientSearchCacheTests
    {
        /// <summary>
        /// Each test makes sure the core app is running before it reaches its services.
        /// </summary>
        public PatientSearchCacheTests() => CoreApp.EnsureStarted();

        [Fact]
        public async Task SearchIsCachedPerNumberViewAndTemplate()
        {
            var download = ServiceLocator.Default.GetService<ICacheService>().Download;
            var context = new ServiceCallContext { PatientId = "1000001" };
            // Builds the call definition that serves as the cache key; the template defaults to
            // null.
            ISupportsCache Search(string number, string view, string template = null) => new PatientsByNumberServiceCallDefinition(number, view, template);

            // One write, under 1000001, the PatientsByNumber view and no template.
            await download.WriteAsync(Search("1000001", "/AppV1/PatientsByNumber"), "Jansen, P.", context);

            Assert.Equal("Jansen, P.", await download.ReadAsync(Search("1000001", "/AppV1/PatientsByNumber"), context));
            // Each miss changes one part of the key: the number, then the view, then the template;
            // a cache miss throws NoCachedDataPresentException.
            await Assert.ThrowsAsync<NoCachedDataPresentException>(() => download.ReadAsync(Search("1000002", "/AppV1/PatientsByNumber"), context));
            await Assert.ThrowsAsync<NoCachedDataPresentException>(() => download.ReadAsync(Search("1000001", "/AppV1/HomecarePatientByNumber"), context));
            await Assert.ThrowsAsync<NoCachedDataPresentException>(() => download.ReadAsync(Search("1000001", "/AppV1/PatientsByNumber", "Detail"), context));
        }
    }
}
